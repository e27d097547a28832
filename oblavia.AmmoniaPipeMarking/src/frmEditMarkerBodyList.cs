using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace oblavia.AmmoniaPipeMarking
{
    /// <summary>
    /// Edits the list of component names printed on component markers, one name per entry.
    /// </summary>
    public partial class frmEditMarkerBodyList : Form
    {
        private List<string> m_EditedMarkers = new List<string>();

        /// <summary>
        /// The list as edited, in the order shown. Read it after ShowDialog returned OK.
        /// </summary>
        public List<string> EditedMarkers
        {
            get
            {
                return m_EditedMarkers;
            }
        }

        /// <summary>
        /// Starts from a copy of the given entries; the caller's list is not changed here.
        /// </summary>
        public frmEditMarkerBodyList(ListBox.ObjectCollection markers)
        {
            InitializeComponent();
            foreach (object item in markers)
            {
                lbMarkers.Items.Add(item.ToString());
            }
        }

        /// <summary>
        /// Returns the typed name, or null when the box is empty.
        /// </summary>
        private string BuildEntry()
        {
            string name = txtName.Text.Trim();
            if (name.Length == 0)
            {
                MessageBox.Show("Please enter a component name.", "Edit Components", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
            return name;
        }

        private void lbMarkers_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lbMarkers.SelectedIndex != -1)
            {
                txtName.Text = lbMarkers.SelectedItem.ToString();
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            string entry = BuildEntry();
            if (entry != null)
            {
                lbMarkers.SelectedIndex = lbMarkers.Items.Add(entry);
            }
        }

        /// <summary>
        /// Replaces the selected entry with the typed name.
        /// </summary>
        private void btnChange_Click(object sender, EventArgs e)
        {
            if (lbMarkers.SelectedIndex != -1)
            {
                string entry = BuildEntry();
                if (entry != null)
                {
                    lbMarkers.Items.RemoveAt(lbMarkers.SelectedIndex);
                    lbMarkers.SelectedIndex = lbMarkers.Items.Add(entry);
                }
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (lbMarkers.SelectedIndex != -1)
            {
                lbMarkers.Items.RemoveAt(lbMarkers.SelectedIndex);
                txtName.Clear();
            }
        }

        /// <summary>
        /// Hands the edited list back and closes with OK.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            m_EditedMarkers = new List<string>();
            foreach (object item in lbMarkers.Items)
            {
                m_EditedMarkers.Add(item.ToString());
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace oblavia.AmmoniaPipeMarking
{
    /// <summary>
    /// Edits the list of pipe abbreviations. Each entry is kept in the form the marker reads,
    /// "ABBREVIATION&lt;TAB&gt;description"; the abbreviation is the text before the first tab.
    /// </summary>
    public partial class frmEditComponentsList : Form
    {
        private List<string> m_EditedComponents = new List<string>();

        /// <summary>
        /// The list as edited, in the order shown. Read it after ShowDialog returned OK.
        /// </summary>
        public List<string> EditedComponents
        {
            get
            {
                return m_EditedComponents;
            }
        }

        /// <summary>
        /// Starts from a copy of the given entries; the caller's list is not changed here.
        /// </summary>
        public frmEditComponentsList(ListBox.ObjectCollection components)
        {
            InitializeComponent();
            foreach (object item in components)
            {
                lbComponents.Items.Add(item.ToString());
            }
        }

        /// <summary>
        /// Builds the entry from the two boxes, or returns null when no abbreviation is given.
        /// </summary>
        private string BuildEntry()
        {
            string abbreviation = txtAbbreviation.Text.Trim();
            if (abbreviation.Length == 0)
            {
                MessageBox.Show("Please enter an abbreviation.", "Edit Abbreviations", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
            // A tab in the abbreviation would split it, so tabs become spaces.
            return abbreviation.Replace('\t', ' ') + "\t" + txtDescription.Text.Trim().Replace('\t', ' ');
        }

        /// <summary>
        /// Shows the selected entry in the two boxes.
        /// </summary>
        private void lbComponents_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lbComponents.SelectedIndex != -1)
            {
                string entry = lbComponents.SelectedItem.ToString();
                int tab = entry.IndexOf('\t');
                if (tab >= 0)
                {
                    txtAbbreviation.Text = entry.Substring(0, tab);
                    txtDescription.Text = entry.Substring(tab + 1);
                }
                else
                {
                    txtAbbreviation.Text = entry;
                    txtDescription.Text = string.Empty;
                }
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            string entry = BuildEntry();
            if (entry != null)
            {
                lbComponents.SelectedIndex = lbComponents.Items.Add(entry);
            }
        }

        /// <summary>
        /// Replaces the selected entry with the text of the two boxes.
        /// </summary>
        private void btnChange_Click(object sender, EventArgs e)
        {
            if (lbComponents.SelectedIndex != -1)
            {
                string entry = BuildEntry();
                if (entry != null)
                {
                    lbComponents.Items.RemoveAt(lbComponents.SelectedIndex);
                    lbComponents.SelectedIndex = lbComponents.Items.Add(entry);
                }
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (lbComponents.SelectedIndex != -1)
            {
                lbComponents.Items.RemoveAt(lbComponents.SelectedIndex);
                txtAbbreviation.Clear();
                txtDescription.Clear();
            }
        }

        /// <summary>
        /// Hands the edited list back and closes with OK.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            m_EditedComponents = new List<string>();
            foreach (object item in lbComponents.Items)
            {
                m_EditedComponents.Add(item.ToString());
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}

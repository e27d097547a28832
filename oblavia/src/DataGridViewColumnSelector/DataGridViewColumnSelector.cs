/*
 * Lets the user show or hide grid columns from a popup. A right-click on the header row fills a
 * checked list with every column whose Name is not ignored, then shows it at the cursor. Ticking
 * an item finds the matching column by counting the non-ignored columns in the same order, and
 * sets that column's Visible. The grid must be attached through the DataGridView property before
 * any click can reach the handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DataGridViewColumnSelector
{
    class DataGridViewColumnSelector : Component
    {
        /// <summary>
        /// Upper limit, in pixels, on the popup list height; longer lists scroll.
        /// </summary>
        public int MaxHeight = 300;
        public int Width = 200;

        private DataGridView m_DataGridView = null;
        public DataGridView DataGridView {
            get
            {
                return m_DataGridView;
            }
            set
            {
                // Unhooks the previous grid before hooking the new one, so no grid keeps firing
                // into this selector and reassigning the same grid does not double the handler.
                if (m_DataGridView != null) m_DataGridView.CellMouseClick -= new DataGridViewCellMouseEventHandler(m_DataGridView_CellMouseClick);
                m_DataGridView = value;
                if (m_DataGridView != null) m_DataGridView.CellMouseClick += new DataGridViewCellMouseEventHandler(m_DataGridView_CellMouseClick);
            }
        }

        private CheckedListBox m_CheckedListBox = null;
        private ToolStripDropDown m_Popup = null;
        /// <summary>
        /// Column Names, not header texts, left out of the popup; the list is created once in the
        /// constructor and changed in place by callers.
        /// </summary>
        private List<string> m_IgnoredColumns = null;
        /// <summary>
        /// Hidden from the designer property grid; the list is filled in code.
        /// </summary>
        [Browsable(false)]
        public List<string> IgnoredColumns { get { return m_IgnoredColumns; } }

        private void m_DataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Row index -1 is the column-header row, so only a right-click on a header opens the
            // popup.
            if (e.Button == MouseButtons.Right && e.RowIndex == -1)
            {
                m_CheckedListBox.Items.Clear();
                foreach (DataGridViewColumn column in m_DataGridView.Columns)
                    if (!m_IgnoredColumns.Contains(column.Name))
                        m_CheckedListBox.Items.Add(column.HeaderText, column.Visible);
                // One font height per item plus 8 pixels of border; for example 5 items at 15
                // pixels give 83, while 30 items give 458, which is capped at 300.
                int height = m_CheckedListBox.Items.Count * m_CheckedListBox.Font.Height + 8;
                m_CheckedListBox.Height = (height < MaxHeight ? height : MaxHeight);
                m_CheckedListBox.Width = Width;
                m_Popup.Show(m_DataGridView.PointToScreen(new System.Drawing.Point(e.X, e.Y)));
            }
        }

        /// <summary>
        /// Builds the list and popup once; the host has no padding, margin or auto-size, so the
        /// popup takes the list size set on each click.
        /// </summary>
        public DataGridViewColumnSelector()
        {
            m_IgnoredColumns = new List<string>();
            m_CheckedListBox = new CheckedListBox();
            m_CheckedListBox.CheckOnClick = true;
            m_CheckedListBox.ItemCheck += new ItemCheckEventHandler(m_CheckedListBox_ItemCheck);
            ToolStripControlHost host = new ToolStripControlHost(m_CheckedListBox);
            host.Padding = Padding.Empty;
            host.Margin = Padding.Empty;
            host.AutoSize = false;

            m_Popup = new ToolStripDropDown();
            m_Popup.Padding = Padding.Empty;
            m_Popup.Items.Add(host);
        }

        public DataGridViewColumnSelector(DataGridView dgv) : this()
        {
            DataGridView = dgv;
        }

        /// <summary>
        /// The list index counts only non-ignored columns, so ignored ones are skipped before
        /// incrementing; for example, with columns A, ignored B and C, item 1 is C.
        /// </summary>
        private void m_CheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            int index = -1;
            foreach (DataGridViewColumn column in m_DataGridView.Columns)
            {
                if (!m_IgnoredColumns.Contains(column.Name) && ++index == e.Index)
                {
                    // NewValue is the state being applied, because ItemCheck fires before the
                    // change; Indeterminate hides the column.
                    column.Visible = (e.NewValue == CheckState.Checked ? true : false);
                    break;
                }
            }
        }
    }
}

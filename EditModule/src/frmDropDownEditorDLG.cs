/*
 * Edits a list of strings held one per row in the grid's single text column, and hands them back
 * through Items after OK sets the dialog result. Callers set Items before showing the dialog and
 * read it afterwards. Toolbar buttons, the context menu, Ctrl+V, Ctrl+X and the Delete key all
 * work on the rows whose first cell is selected, through shared paste, delete and move helpers.
 * The selection is saved in m_SelectedRows when the form loses focus and restored when it regains
 * it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;

namespace EditModule
{    
    public partial class frmDropDownEditorDLG : Form
    {
        /// <summary>
        /// Row indices whose cell was selected when the form was last deactivated; Activated
        /// reselects them and empties the list, so it only carries state across one
        /// deactivate/activate pair.
        /// </summary>
        List<int> m_SelectedRows = new List<int> ();

        public frmDropDownEditorDLG()
        {
            InitializeComponent();
        }

        void btnOK_Click(object sender, EventArgs e)
        {
            // Commits a cell still being edited, so the Items getter sees the typed text rather
            // than the old value.
            dgvData.EndEdit();
            DialogResult = DialogResult.OK;
        }

        public string[] Items
        {
            get
            {
                // Skips rows whose value is null, such as the trailing new row or a cell never
                // typed into, so the array can be shorter than the row count.
                List<string> items = new List<string>();
                for(int i= 0; i < dgvData.Rows.Count; i++)
                {
                    if (dgvData.Rows[i].Cells[0].Value != null)
                        items.Add((string)dgvData.Rows[i].Cells[0].Value);
                }
                return items.ToArray();
            }
            set
            {
                // Appends rows without clearing existing ones, so setting Items twice gives both
                // lists.
                foreach (string item in value)
                    dgvData.Rows.Add(new object[] { item });
            }
        }
        public bool ShowMultiline
        {
            get{ return tsbMultiLine.Visible; }
            set { tsbMultiLine.Visible = value; }
        }

        public bool MultiLine
        {
            get { return tsbMultiLine.Checked; }
            set { tsbMultiLine.Checked = value; }
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        void tsbMultiLine_CheckedChanged(object sender, EventArgs e)
        {
            if (tsbMultiLine.Checked)
            {
                // Both the column default and every existing cell's own style are set, because a
                // per-cell style overrides the column default for that cell.
                dgvData.Columns[0].DefaultCellStyle.WrapMode = DataGridViewTriState.True;

                for (int i = 0; i < dgvData.Rows.Count; i++)
                    dgvData.Rows[i].Cells[0].Style.WrapMode = DataGridViewTriState.True;
            }
            else
            {
                dgvData.Columns[0].DefaultCellStyle.WrapMode = DataGridViewTriState.False;

                for (int i = 0; i < dgvData.Rows.Count; i++)
                    dgvData.Rows[i].Cells[0].Style.WrapMode = DataGridViewTriState.False;
            }
        }

        private void tsmiPaste_Click(object sender, EventArgs e)
        {
            Paste();
        }
        private bool Paste()
        {
            // Returns false while a cell is in edit mode, so ProcessDialogKey passes Ctrl+V on and
            // the editing text box pastes normally.
            if (dgvData.SelectedCells.Count > 0 && !dgvData.SelectedCells[0].IsInEditMode)
            {
                string text = Clipboard.GetText();
                // Empty entries are dropped, so "a\r\n\r\nb" gives two lines and a blank clipboard
                // gives none, which goes to the single-value branch and writes an empty string.
                string[] lines = text.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                if (lines.Length > 1)
                {
                    int rowIndex = dgvData.SelectedCells[0].RowIndex;
                    for (int i = 0; i < lines.GetLength(0); i++)
                    {
                        // Rows.Count - 1 is taken as the new row at the bottom. Rows above it are
                        // overwritten and later lines are appended; e.g. 3 data rows, paste 3
                        // lines at row 2: row 2 is overwritten, then rows 3 and 4 are added before
                        // the new row.
                        if (rowIndex + i < dgvData.Rows.Count - 1)
                            dgvData.Rows[rowIndex + i].Cells[0].Value = lines[i];
                        else
                            dgvData.Rows.Add(new object[] { lines[i] });
                    }
                }
                else
                {
                    // A single line is written as the whole clipboard text, not as the split
                    // entry.
                    if (dgvData.SelectedCells[0].RowIndex < dgvData.Rows.Count - 1)
                        dgvData.Rows[dgvData.SelectedCells[0].RowIndex].Cells[0].Value = text;
                    else
                        dgvData.Rows.Add(new object[] { text });
                }

                return true;
            }
            return false;
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            switch (keyData)
            {
                // Returning true only when Paste acted keeps the key from also reaching the base
                // handling.
                case Keys.V | Keys.Control://ctrl+V
                    if (Paste())
                        return true;
                    break;
                case Keys.X | Keys.Control://ctrl+X
                    if (dgvData.SelectedCells.Count > 0 && !dgvData.SelectedCells[0].IsInEditMode)
                    {
                        if (dgvData.SelectedCells.Count > 1)
                        {
                            string text = string.Empty;
                            // Walks rows top to bottom, so the clipboard text follows grid order
                            // whatever order the cells were selected in; each value is followed by
                            // a newline, matching the separator Paste splits on.
                            for (int i = 0;  i < dgvData.Rows.Count; i++)
                                if (dgvData.SelectedCells.Contains(dgvData.Rows[i].Cells[0]))
                                    text += System.Convert.ToString(dgvData.Rows[i].Cells[0].Value) + Environment.NewLine;

                            Clipboard.SetText(text);
                        }
                        else
                        {
                            string text = System.Convert.ToString(dgvData.SelectedCells[0].Value);
                            if (text.Length > 0)
                                Clipboard.SetText(text);
                        }

                        // Rows are removed only after the clipboard is written, since the values
                        // are read from those rows.
                        deleteSelectedDGVRows();
                        return true;
                    }
                    break;

            }
            return base.ProcessDialogKey(keyData);
        }
        void btnDeleteItem_Click(object sender, EventArgs e)
        {
            deleteSelectedDGVRows();
        }
        void  deleteSelectedDGVRows()
        {
            if (dgvData.SelectedCells.Count > 0)
            {
                List<int> indexses = new List<int>();
                // Indices are collected in ascending row order and then removed from the end, so
                // each RemoveAt leaves the indices still to be removed unchanged.
                for (int i = 0;  i < dgvData.Rows.Count; i++)
                    if (dgvData.SelectedCells.Contains(dgvData.Rows[i].Cells[0]))
                        indexses.Add(dgvData.Rows[i].Cells[0].RowIndex);


                for (int i = indexses.Count - 1; i >=0; i--)
                {
                    // The new row cannot be removed; when it is selected and holds text, its cells
                    // are cleared instead.
                    if (dgvData.Rows[indexses[i]].IsNewRow == true)
                    {
                        if (!string.IsNullOrEmpty((string)dgvData.Rows[indexses[i]].Cells[0].Value))
                            dgvData.Rows[indexses[i]].Cells.Clear();
                    }
                    else
                    {
                        if (dgvData.Rows[indexses[i]].IsNewRow == false)
                            dgvData.Rows.RemoveAt(indexses[i]);
                    }
                }
            }
        }

        void btnDown_Click(object sender, EventArgs e)
        {
            moveItemsDownDGV();
        }
        void moveItemsUpDGV()
        {
            if (dgvData.SelectedCells.Count > 0)
            {
                // The array is sized by the selected cell count, which matches the selected row
                // count because the grid has one column.
                int[] indexses = new int[dgvData.SelectedCells.Count];

                int temp = 0;
                for (int i = 0; i < dgvData.Rows.Count; i++)
                {
                    if (dgvData.SelectedCells.Contains(dgvData.Rows[i].Cells[0]))
                    {
                        indexses[temp] = dgvData.Rows[i].Cells[0].RowIndex;
                        temp++;
                    }
                }

                dgvData.ClearSelection();

                for (int i = 0; i < indexses.GetLength(0); i++)
                {
                    if (indexses[i] != 0)
                    {
                        // Compares against the previous entry after it has already moved. For
                        // [2,3] row 2 moves to 1, and 3 is not directly below 1, so it moves to 2
                        // and the block moves together. For [0,1] row 0 stays, and 1 sits directly
                        // below it, so it stays as well.
                        if (i == 0 || (indexses[i] - 1) != indexses[i - 1])
                        {
                            string text = System.Convert.ToString(dgvData.Rows[indexses[i]].Cells[0].Value);
                            int index = indexses[i] - 1;
                            // RemoveAt then Insert one place higher swaps the row with the one
                            // above it.
                            if (dgvData.Rows[indexses[i]].Cells[0].Value != null)
                                dgvData.Rows.RemoveAt(indexses[i]);

                            dgvData.Rows.Insert(index, new object[] { text });
                            indexses[i] = index;
                        }
                    }
                }

                dgvData.ClearSelection();
                // The updated indices are reselected so repeated clicks keep moving the same
                // items.
                for (int i = 0; i < indexses.GetLength(0); i++)
                    dgvData.Rows[indexses[i]].Cells[0].Selected = true;
            }
        }
        void moveItemsDownDGV()
        {
            if (dgvData.SelectedCells.Count > 0)
            {
                int[] indexses = new int[dgvData.SelectedCells.Count];

                int temp = 0;
                for (int i = 0; i < dgvData.Rows.Count; i++)
                {
                    if (dgvData.SelectedCells.Contains(dgvData.Rows[i].Cells[0]))
                    {
                        indexses[temp] = dgvData.Rows[i].Cells[0].RowIndex;
                        temp++;
                    }
                }

                dgvData.ClearSelection();

                // Walks from the bottom so the lowest selected row moves first and rows above it
                // can follow.
                for (int i = indexses.GetLength(0) - 1; i >= 0; i--)
                {
                    // Count - 2 is the last row above the new row; rows at or below it stay. With
                    // 4 data rows, selected [2,3]: row 3 stays, and row 2 is directly above it, so
                    // it stays too.
                    if (indexses[i] < dgvData.Rows.Count - 2)
                    {
                        if (i == indexses.GetLength(0) - 1 || (indexses[i] + 1) != indexses[i + 1])
                        {
                            string text = System.Convert.ToString(dgvData.Rows[indexses[i]].Cells[0].Value);
                            // After RemoveAt, the row that was below now sits at the old index, so
                            // inserting at index + 1 places the moved row after it.
                            int index = indexses[i] + 1;
                            if(dgvData.Rows[indexses[i]].Cells[0].Value!=null)
                                 dgvData.Rows.RemoveAt(indexses[i]);

                            dgvData.Rows.Insert(index, new object[] { text });
                            indexses[i] = index;
                        }
                    }
                }

                dgvData.ClearSelection();
                for (int i = 0; i < indexses.GetLength(0); i++)
                    dgvData.Rows[indexses[i]].Cells[0].Selected = true;
            }
        }

        void btnUp_Click(object sender, EventArgs e)
        {
            moveItemsUpDGV();
        }

        private void frmDropDownEditorDLG_Activated(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvData.Rows)
                if (m_SelectedRows.Contains(row.Index))
                    row.Cells[0].Selected = true;
            m_SelectedRows.Clear();
        }

        private void frmDropDownEditorDLG_Deactivate(object sender, EventArgs e)
        {
            // Cell selection is cleared while the form is inactive and remembered here, so
            // Activated can restore it.
            foreach (DataGridViewRow row in dgvData.Rows)
            {
                if (row.Cells[0].Selected)
                {
                    m_SelectedRows.Add(row.Index);
                    row.Cells[0].Selected = false;
                }
            }
        }

        private void dgvData_KeyUp(object sender, KeyEventArgs e)
        {
            // Runs on key release, separately from the Ctrl+X path in ProcessDialogKey.
            if (e.KeyCode == Keys.Delete)
            {
                deleteSelectedDGVRows();
            }
        }
    }
}

/*
 * Runs the conflict-resolution and commit steps of a tabbed import wizard, plus the checks that
 * gate moving between its tabs and closing the form. Imported rows whose equipment id clashes with
 * the database sit in two index-aligned conflict tables, and two grids show them side by side with
 * mirrored selection, sorting and scrolling. Rename, overwrite and ignore each take rows out of
 * both conflict tables; rename and overwrite also queue the row in m_NewRecords, tagged "rename"
 * or "update". Once no conflicts remain, a background worker writes every queued row, with its PPE
 * links, inside one database transaction. The form shows success, failure or cancellation and then
 * closes.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.Data;
using System.Collections.Generic;
using System.Linq;

using DBManager;
using gpcommon;
using gpcommon.CommittedMasterData;

namespace oblavia
{
    public partial class frmPickDataSource : Form
    {
        #region methods...
        /// <summary>
        /// The check is on dgvExisting but the loop walks dgvImported; the SelectionChanged
        /// handlers keep the two selections row-for-row equal. Failures for individual rows are
        /// gathered and reported in one message after the loop.
        /// </summary>
        private void btnRename_Click(object sender, EventArgs e)
        {
            if (dgvExisting.SelectedRows.Count > 0)
            {
                cAccessQueryBuilder qb = new cAccessQueryBuilder();
                List<DataGridViewRow> conflictsToBeCleared = new List<DataGridViewRow>();
                List<DataGridViewRow> conflictsNowResolved = new List<DataGridViewRow>();
                foreach (DataGridViewRow r in dgvImported.SelectedRows)
                {
                    int id = 0;
                    string idString = string.Empty;
                    string newIdString = string.Empty;
                    try
                    {
                        id = (int)r.Cells[0].Value;
                        // The current id is read from the database-side conflict table and the
                        // proposed id from column 2 of the imported grid row, which the dialog
                        // then edits in place.
                        idString = (string)m_AflDatabaseConflicts.Rows.Find(id)[2];
                        newIdString = (string)r.Cells[2].Value;
                        // Since the equipmentid is the last item in the list, we need to 
                        // trim the last entry from the array before sending to the rename dialog
                        object[] items = new object[m_InputDataConflicts.Rows.Find(id).ItemArray.Length - 1];
                        for (int i = 1; i < m_InputDataConflicts.Rows.Find(id).ItemArray.Length - 1; i++)
                        {
                            items[i - 1] = m_InputDataConflicts.Rows.Find(id).ItemArray[i];
                        }
                        DialogResult picked = DialogResult.None;
                        string whereText = null;
                        // The dialog comes back for as long as the user presses OK with an id that
                        // is unchanged, empty, or already present in the database table, the
                        // queued records or the imported conflicts. Because newIdString is passed
                        // by ref, each retry starts from the last value typed.
                        do
                        {
                            picked = frmImportConflict.Show(this, items, "Input the new ID for this item", ref newIdString);
                            // Single quotes are doubled so an id such as O'Neil stays a valid
                            // DataTable.Select filter literal.
                            whereText = string.Format("equipmentid='{0}'", (newIdString ?? string.Empty).Replace("'", "''"));

                        } while (picked == DialogResult.OK &&
                            (newIdString == idString || string.IsNullOrEmpty(newIdString) ||
                            m_AflDatabase.Select(whereText).Length > 0 ||
                            m_NewRecords.Select(whereText).Length > 0 ||
                            m_InputDataConflicts.Select(whereText).Length > 0));

                        // Abort stops the whole batch, though rows already queued in this pass
                        // still leave the conflict tables below. Cancel only skips this row, which
                        // stays in conflict.
                        if (picked == DialogResult.Abort)
                            break;
                        if (picked == DialogResult.Cancel)
                            continue;

                        // If the accepted id equals the grid's current value, nothing is queued
                        // and the row stays in the conflict lists.
                        if (newIdString != (string)r.Cells[2].Value)
                        {
                            // Add the new row to the update list
                            object[] newValues = new object[m_NewRecords.Columns.Count];
                            // The grid's first column is the conflict id, which the new record table lacks
                            for (int i = 1; i < r.Cells.Count; i++)
                            {
                                // Grid cells 1..n-1 land in record columns 0..n-2, so the grid
                                // must have at most one more column than m_NewRecords.
                                newValues[i - 1] = r.Cells[i].Value;
                            }
                            m_NewRecords.Rows.Add(newValues);
                            m_NewRecords.Rows[m_NewRecords.Rows.Count - 1]["equipmentid"] = newIdString;
                            // Tag this new row as a rename and remove it from the conflict list.
                            m_NewRecords.Rows[m_NewRecords.Rows.Count - 1]["action"] = "rename";
                            conflictsToBeCleared.Add(r);
                        }
                    }
                    catch
                    {
                        // Any exception on this row puts the database-side id back into column 2
                        // of the imported conflict row, if it had been read, and lists the row in
                        // the warning instead of queueing it.
                        if (idString != string.Empty)
                            m_InputDataConflicts.Rows.Find(id)[2] = idString;
                        conflictsNowResolved.Add(r);
                    }
                }
                // Only the successfully queued rows leave the conflict tables; failed and
                // cancelled rows remain.
                removeConflicts(conflictsToBeCleared.ToArray());
                if (conflictsNowResolved.Count > 0)
                {
                    string msg = "The following rows' new names conflicted with other rows could not be renamed:" +
                        System.Environment.NewLine + System.Environment.NewLine;
                    foreach (DataGridViewRow r in conflictsNowResolved)
                        msg += r.Cells[2].Value + System.Environment.NewLine;
                    MessageBox.Show(msg, "New names in conflict", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    // Selections are cleared only when every row succeeded; after a failure they
                    // are kept.
                    dgvExisting.ClearSelection();
                    dgvImported.ClearSelection();
                }
            }
            else
            {
                MessageBox.Show("Please select a row from the left before clicking Rename.", "Row Required", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Returns the database's integer key for an equipment id, matched exactly. The scalar
        /// result is converted with Convert.ToInt32.
        /// </summary>
        int getEquipment_ID(string equipmentid, iAflDatabaseManager dbm)
        {
            // Builds a single-column SELECT of equipment.equipment_id with an equality
            // where-clause on the literal id.
            cQueryBuilder qb = new cQueryBuilder();
            cQueryExpression expr = new cQueryExpression();
            cQueryExpressionNode likeNode = new cQueryExpressionNode();
            likeNode.Symbol.Value = equipmentid;
            likeNode.Symbol.Type = ExpressionType.Literal;
            expr.Root = expr.BuildOperatorNode(cQueryBuilder.GetOperator("equals"),
                expr.BuildTableNode("equipment", "equipmentid"), likeNode);

            qb.Clear();
            qb.AddColumn("equipment", "equipment_id");
            qb.AddWhere("and", expr);

            return Convert.ToInt32(dbm.ScalarQuery(qb.ToString()));
        }

        void removeConflicts(DataGridViewRow[] rowsToRemove)
        {
            // Works from the last array entry back to the first. Each grid row is matched to its
            // conflict by the key in cell 0.
            for (int i = rowsToRemove.Length - 1; i >= 0; i--)
            {
                // Faster to use the IndexOf to remove from a logical table
                int position = m_InputDataConflicts.Rows.IndexOf(m_InputDataConflicts.Rows.Find(rowsToRemove[i].Cells[0].Value));
                // Delete from both Conflict tables together
                m_AflDatabaseConflicts.Rows.RemoveAt(position);
                m_InputDataConflicts.Rows.RemoveAt(position);
            }
        }

        /// <summary>
        /// Queues every selected imported row unchanged with action "update". CommitNewRecords
        /// later deletes the existing equipment row with that id before inserting this one. No
        /// duplicate-id checks are made here.
        /// </summary>
        private void btnOverwrite_Click(object sender, EventArgs e)
        {
            if (dgvExisting.SelectedRows.Count > 0)
            {
                cAccessQueryBuilder qb = new cAccessQueryBuilder();
                List<DataGridViewRow> importRows = new List<DataGridViewRow>();
                foreach (DataGridViewRow r in dgvImported.SelectedRows)
                {
                    // Add the new row to the overwrite list
                    object[] newValues = new object[m_NewRecords.Columns.Count];
                    // The grid's first column is the conflict id, which the new record table lacks
                    for (int i = 1; i < r.Cells.Count; i++)
                    {
                        newValues[i - 1] = r.Cells[i].Value;
                    }
                    m_NewRecords.Rows.Add(newValues);
                    // Tag the row add action as an overwrite
                    m_NewRecords.Rows[m_NewRecords.Rows.Count - 1]["action"] = "update";
                    importRows.Add(r);
                }
                removeConflicts(importRows.ToArray());
                dgvExisting.ClearSelection();
                dgvImported.ClearSelection();
            }
            else
            {
                MessageBox.Show("Please select a row from the left before clicking Overwrite.", "Row Required", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// A header click (row index -1) sorts the other grid on the same column index: descending
        /// when this grid reports Ascending, otherwise ascending. Both grids must therefore share
        /// their column layout.
        /// </summary>
        private void dgvImported_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                // Select all is bad because you can't use ctrl-c for this reason, so we'll sort instead
                if (dgvImported.SortOrder == SortOrder.Ascending)
                    dgvExisting.Sort(dgvExisting.Columns[e.ColumnIndex], ListSortDirection.Descending);
                else
                    dgvExisting.Sort(dgvExisting.Columns[e.ColumnIndex], ListSortDirection.Ascending);
            }
        }

        /// <summary>
        /// Mirror of dgvImported_CellClick: a header click here sorts dgvImported on the same
        /// column index.
        /// </summary>
        private void dgvExisting_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                // Select all is bad because you can't use ctrl-c for this reason, so we'll sort instead
                if (dgvExisting.SortOrder == SortOrder.Ascending)
                    dgvImported.Sort(dgvImported.Columns[e.ColumnIndex], ListSortDirection.Descending);
                else
                    dgvImported.Sort(dgvImported.Columns[e.ColumnIndex], ListSortDirection.Ascending);
            }
        }

        /// <summary>
        /// m_Selecting stops the echo: selecting rows in dgvExisting raises its own
        /// SelectionChanged, which would otherwise clear this grid and mirror back.
        /// </summary>
        private void dgvImported_SelectionChanged(object sender, EventArgs e)
        {
            if (!m_Selecting)
            {
                m_Selecting = true;
                dgvExisting.ClearSelection();
                // Rows are paired by index alone, so row 3 here selects row 3 there. Indices
                // beyond the other grid's row count are skipped.
                foreach (DataGridViewRow r in dgvImported.SelectedRows)
                {
                    // Using Contains instead of the more efficient Exists because Exists is bugged
                    if (dgvImported.Rows.Contains(r) && dgvExisting.Rows.Count > r.Index)
                        dgvExisting.Rows[r.Index].Selected = true;
                }
                // Aligns the first visible row as well. -1 means no row is displayed and is
                // skipped, as is any index past the other grid's end.
                if (dgvExisting.Rows.Count > dgvImported.FirstDisplayedScrollingRowIndex &&
                    dgvImported.FirstDisplayedScrollingRowIndex >= 0)
                {
                    dgvExisting.FirstDisplayedScrollingRowIndex = dgvImported.FirstDisplayedScrollingRowIndex;
                }
                m_Selecting = false;
            }
        }

        /// <summary>
        /// Mirror of dgvImported_SelectionChanged, with dgvExisting as the source.
        /// </summary>
        private void dgvExisting_SelectionChanged(object sender, EventArgs e)
        {
            if (!m_Selecting)
            {
                m_Selecting = true;
                dgvImported.ClearSelection();
                foreach (DataGridViewRow r in dgvExisting.SelectedRows)
                {
                    // Using Contains instead of the more efficient Exists because Exists is bugged
                    if (dgvExisting.Rows.Contains(r) && dgvImported.Rows.Count > r.Index)
                        dgvImported.Rows[r.Index].Selected = true;
                }
                if (dgvImported.Rows.Count > dgvExisting.FirstDisplayedScrollingRowIndex &&
                    dgvExisting.FirstDisplayedScrollingRowIndex >= 0)
                {
                    dgvImported.FirstDisplayedScrollingRowIndex = dgvExisting.FirstDisplayedScrollingRowIndex;
                }
                m_Selecting = false;
            }
        }

        /// <summary>
        /// m_Scroll toggles so the Scroll event raised in the other grid by this sync flips the
        /// flag back and does not scroll this grid in return.
        /// </summary>
        private void dgvImported_Scroll(object sender, ScrollEventArgs e)
        {
            if (dgvImported.FirstDisplayedScrollingRowIndex > -1)
            {
                if (m_Scroll)
                {
                    m_Scroll = false;
                    dgvExisting.HorizontalScrollingOffset = dgvImported.HorizontalScrollingOffset;
                    // On Mono, the other grid's private verticalScrollBar field is set directly to
                    // this grid's pixel offset. If that field is not found, only the horizontal
                    // offset is synced. Elsewhere the first displayed row index is copied.
                    if (MonoSupport.IsRunningOnMono)
                    {
                        System.Reflection.FieldInfo vsbProperty = typeof(DataGridView).GetField("verticalScrollBar",
                            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                        if (vsbProperty != null)
                        {
                            VScrollBar vsb = (VScrollBar)vsbProperty.GetValue(dgvExisting);
                            vsb.Value = dgvImported.VerticalScrollingOffset;
                        }
                    }
                    else
                    {
                        dgvExisting.FirstDisplayedScrollingRowIndex = dgvImported.FirstDisplayedScrollingRowIndex;
                    }
                }
                else m_Scroll = true;
            }
        }
        /// <summary>
        /// Mirror of dgvImported_Scroll, with dgvExisting as the source.
        /// </summary>
        private void dgvExisting_Scroll(object sender, ScrollEventArgs e)
        {
            if (dgvExisting.FirstDisplayedScrollingRowIndex > -1)
            {
                if (m_Scroll)
                {
                    m_Scroll = false;
                    dgvImported.HorizontalScrollingOffset = dgvExisting.HorizontalScrollingOffset;
                    if (MonoSupport.IsRunningOnMono)
                    {
                        System.Reflection.FieldInfo vsbProperty = typeof(DataGridView).GetField("verticalScrollBar",
                            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                        if (vsbProperty != null)
                        {
                            VScrollBar vsb = (VScrollBar)vsbProperty.GetValue(dgvImported);
                            vsb.Value = dgvExisting.VerticalScrollingOffset;
                        }
                    }
                    else
                    {
                        dgvImported.FirstDisplayedScrollingRowIndex = dgvExisting.FirstDisplayedScrollingRowIndex;
                    }
                }
                else m_Scroll = true;
            }
        }

        /// <summary>
        /// Finish is enabled only when no imported conflict rows are left; Rename, Overwrite and
        /// Ignore only while some remain.
        /// </summary>
        private void dgvImported_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            btnFinish.Enabled = dgvImported.Rows.Count <= 0;
            btnRename.Enabled = dgvImported.Rows.Count > 0;
            btnOverwrite.Enabled = dgvImported.Rows.Count > 0;
            btnIgnore.Enabled = dgvImported.Rows.Count > 0;
            if (m_AflDatabaseConflicts.Rows.Count > 0)
            {
                tsslSteps.Text = "(3/3) Resolve Conflicts - " + m_AflDatabaseConflicts.Rows.Count + " remaining";
                // The ratio is (m_ConflictCount - 2555 - remaining) / (m_ConflictCount - 2555) of
                // the bar's maximum. Example: if m_ConflictCount - 2555 is 20, 5 remain and the
                // maximum is 100, the bar shows 75. The text counts the database-side table and
                // the bar counts the imported one; removeConflicts keeps the two equal.
                tspbConflict.Value = (int)((float)(m_ConflictCount - 2555 -
                    m_InputDataConflicts.Rows.Count) / (float)(m_ConflictCount -
                    2555) * tspbConflict.Maximum);
            }
            else
            {
                tsslSteps.Text = "Data imported and conflicts resolved. Click Finish to apply changes to the database.";
                tspbConflict.Value = tspbConflict.Maximum;
            }
        }

        /// <summary>
        /// Same refresh as dgvImported_RowsAdded, but it also accepts m_AflDatabaseConflicts being
        /// null and then treats it as no conflicts left.
        /// </summary>
        private void dgvImported_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            btnFinish.Enabled = dgvImported.Rows.Count <= 0;
            btnRename.Enabled = dgvImported.Rows.Count > 0;
            btnOverwrite.Enabled = dgvImported.Rows.Count > 0;
            btnIgnore.Enabled = dgvImported.Rows.Count > 0;
            if (m_AflDatabaseConflicts != null && m_AflDatabaseConflicts.Rows.Count > 0)
            {
                tsslSteps.Text = "(3/3) Resolve Conflicts - " + m_AflDatabaseConflicts.Rows.Count + " remaining";
                tspbConflict.Value = (int)((float)(m_ConflictCount - 2555 -
                    m_InputDataConflicts.Rows.Count) / (float)(m_ConflictCount -
                    2555) * tspbConflict.Maximum);
            }
            else
            {
                tsslSteps.Text = "Data imported and conflicts resolved. Click Finish to apply changes to the database.";
                tspbConflict.Value = tspbConflict.Maximum;
            }
        }

        private void btnIgnore_Click(object sender, EventArgs e)
        {
            if (dgvImported.SelectedRows.Count > 0)
            {
                // The selection is copied to an array first, so removing rows does not change the
                // collection being read. Ignored rows are not queued: the database row stays as it
                // is and the imported row is dropped.
                DataGridViewRow[] rowsToRemove = new DataGridViewRow[dgvImported.SelectedRows.Count];
                dgvImported.SelectedRows.CopyTo(rowsToRemove, 0);
                removeConflicts(rowsToRemove);
                dgvExisting.ClearSelection();
                dgvImported.ClearSelection();
            }
            else
            {
                MessageBox.Show("Please select a row from the left before clicking Ignore.", "Row Required", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void frmPickDataSource_FormClosing(object sender, FormClosingEventArgs e)
        {
            // In each busy case closing is refused whatever the answer. Yes only requests
            // cancellation, so the form has to be closed again once the work stops.
            if (bgwCommitRecords.IsBusy)
            {
                if (MessageBox.Show("Closing this window will interrupt saving records to the database. Do you want to continue?", "Data commit in progress",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    if (bgwCommitRecords.IsBusy)
                        bgwCommitRecords.CancelAsync();
                }
                e.Cancel = true;
                return;
            }
            if (bgwConvertAfl.IsBusy)
            {
                if (MessageBox.Show("Data is currently being imported. Do you want to abort the process and close this window?", "Import In Progress",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    if (bgwConvertAfl.IsBusy)
                        bgwConvertAfl.CancelAsync();
                    // m_ImportConflict is set right after cancellation is requested from the
                    // import worker.
                    m_ImportConflict.Set();
                }
                e.Cancel = true;
                return;
            }
            // If the thread is active, disallow the closure.
            if (m_LoadThread != null && m_LoadThread.IsAlive)
            {
                if (m_LoadThread.IsAlive)
                    m_LoadThread.Abort();
                e.Cancel = true;
                return;
            }
            // Check for conflict error
            if (tcAflImport.SelectedTab == tpConflicts && m_AflDatabaseConflicts.Rows.Count > 0)
            {
                // There are unresolved conflicts, clean up the mess
                if (MessageBox.Show("There are still unresolved conflicts. If you abort now, "+
                    "the conflicted records will not be imported. Do you want to continue?", "Unresolved conflicts",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }
            // If the commit records array is not empty and user is on the conflicts tab, cancel the close
            else if (tcAflImport.SelectedTab == tpConflicts && m_NewRecords.Rows.Count > 0)
            {
                if (MessageBox.Show("You have not finished importing data. If you abort now,"+
                    " nothing will be imported. Do you want to continue?", "Import not finished",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        private void tcAflImport_Deselecting(object sender, TabControlCancelEventArgs e)
        {
            // Deselecting fires before Selecting, so m_PrevTab holds the page being left when
            // tcAflImport_Selecting checks it.
            m_PrevTab = e.TabPage;
        }

        private void tcAflImport_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // Each branch checks the page being left and may cancel the switch.
            if (m_PrevTab == tpPickSource)
            {
                if (string.IsNullOrEmpty(m_DataSource.DataSource))
                {
                    MessageBox.Show("You must specify a data file.", "Missing data file", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                }
            }
            else if (m_PrevTab == tpPickColumns)
            {
                if (e.TabPage == tpPickSource)
                {
                    // Going backwards is OK the first time.
                    return;
                }
                else if (string.IsNullOrEmpty(txtEquipmentid.Text))
                {
                    // Don't go to next tab unless all required fields are filled in
                    MessageBox.Show("You must specify a value for Equipment ID.", "Invalid Equipment ID", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtEquipmentid.Select();
                    e.Cancel = true;
                }
                else if (e.TabPage == tpImport)
                {
                    // Set import range to max and jump to first page.
                    txtStart.Text = "1";
                    // The import range is reset to cover every source row, from 1 to the row
                    // count.
                    txtEnd.Text = m_DataSource.Data.Rows.Count.ToString();
                    navigateFirst();
                }
            }
            else if (m_PrevTab == tpImport)
            {
                // If going to the conflicts tab, kick off the data conversion
                if (e.TabPage == tpConflicts)
                    startConvertArcFlash();
            }
            else if (m_PrevTab == tpConflicts)
            {
                // Resolve conflicts tab
                if (m_AflDatabaseConflicts != null && m_AflDatabaseConflicts.Rows.Count > 0)
                {
                    // There are unresolved conflicts, cancel the tab switch
                    MessageBox.Show("You must resolve all conflicts first.", "Unresolved conflicts", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                }
                else if (bgwConvertAfl.IsBusy)
                {
                    // If the background thread is already working, make sure it is finished
                    MessageBox.Show("Please wait while data is being imported.", "Importing data", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                }
                else if (bgwCommitRecords.IsBusy)
                {
                    // If the background thread is already working, make sure it is finished
                    MessageBox.Show("Please wait while data is being committed.", "Data being commit", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                }
            }
            // Forward jumps of more than one page are refused; backward moves pass this check.
            // Example: going from page 0 to page 2 is cancelled with a hint to use page 1.
            if (!e.Cancel && e.TabPageIndex < tcAflImport.TabPages.Count && e.TabPageIndex > tcAflImport.TabPages.IndexOf(m_PrevTab) + 1)
            {
                // This is what prevents the previous tab's code from running.
                MessageBox.Show("Please use the " + tcAflImport.TabPages[tcAflImport.TabPages.IndexOf(m_PrevTab) + 1].Text + " tab next.", "Out of order error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                e.Cancel = true;
            }
        }

        private void bgwCommitRecords_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Any exception from CommitNewRecords lands in e.Error. The transaction was begun but
            // not committed, and the count is reset so no rows are reported as saved.
            if (e.Error != null)
            {
                tsslSteps.Text = "Commit failed: " + e.Error.Message;
                // The transaction was not committed; disconnecting disposes it, which rolls it
                // back, so no record was saved.
                m_MainControl.AflDataManager.Disconnect();
                m_CommitRecordCount = 0;
                MessageBox.Show(e.Error.Message, "Commit failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Setting DialogResult closes the form when it is shown modally, so each outcome
                // ends the wizard.
                DialogResult = DialogResult.Cancel;
            }
            else if (!e.Cancelled)
            {
                tsslSteps.Text = "Commit finished successfully. Import Data completed.";
                tspbConflict.Value = tspbConflict.Maximum;
                DialogResult = DialogResult.OK;
            }
            else
            {
                // CommitNewRecords still commits after breaking out on a cancellation request, so
                // the rows counted so far are saved.
                tsslSteps.Text = "Commit process cancelled. Saved " + m_CommitRecordCount + " rows to the database.";
                DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Runs on the UI thread; UserState carries the status text passed to ReportProgress.
        /// </summary>
        private void bgwCommitRecords_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            tsslSteps.Text = e.UserState.ToString();
            tspbConflict.Value = e.ProgressPercentage;
        }

        private void bgwCommitRecords_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            CommitNewRecords();
        }

        /// <summary>
        /// Runs on the worker thread. Every queued row is written inside one transaction, so an
        /// exception before CommitTransaction leaves the database without any of them.
        /// </summary>
        private void CommitNewRecords()
        {
            cQueryBuilder qb = new cSQLiteQueryBuilder();
            string[] columnNames;
            object[] values;

            qb.Clear();
            // perform the database operation in a database transaction
            m_MainControl.AflDataManager.BeginTransaction();
            m_CommitRecordCount = 0;
            foreach (DataRow row in m_NewRecords.Rows)
            {
                // The check comes before the count increments, so m_CommitRecordCount always
                // equals the number of rows processed.
                if (bgwCommitRecords.CancellationPending)
                    break;
                m_CommitRecordCount++;
                // Example: with 40 queued rows and a bar maximum of 100, the tenth row reports 25.
                bgwCommitRecords.ReportProgress((int)((float)m_CommitRecordCount / (float)m_NewRecords.Rows.Count * tspbConflict.Maximum), "Committing record " + m_CommitRecordCount + " of " + m_NewRecords.Rows.Count + " to the database");
                // If the row is being updated, do a delete first.
                if (row["action"].ToString() == "update")
                {
                    cQueryExpression expr = new cQueryExpression();
                    cQueryExpression delete = new cQueryExpression();
                    cQueryExpressionNode ri = new cQueryExpressionNode();
                    // Only "update" rows delete first. Renamed rows carry a new id and are simply
                    // inserted.
                    ri.Symbol.Value = (string)row[1];
                    ri.Symbol.Type = ExpressionType.Literal;
                    // The delete is matched on column 1 of the queued row, compared exactly with
                    // equipmentid.
                    expr.Root = expr.BuildOperatorNode(cQueryBuilder.GetOperator("equals"), expr.BuildTableNode("equipment", cSchemaEquipment.GPEquipmentColumns.equipmentid.ToString()), ri);
                    qb.Clear();
                    qb.AddDelete("equipment");
                    qb.AddWhere("and", expr);
                    m_MainControl.AflDataManager.NonQuery(qb.ToString());
                    qb.Clear();
                }

                //cast is_ac to INT
                if (row["is_ac"] is DBNull || checkChkString(Convert.ToString(row["is_ac"])))
                {
                    row["is_ac"] = 1;
                }
                else
                {
                    row["is_ac"] = 0;
                }

                // Insert data
                columnNames = null;
                values = null;
                // Fills qb with the insert statement and returns the matching column names and
                // values for the parameterized call.
                buildArcFlashInsertionString(row, qb, out columnNames, out values);

                m_MainControl.AflDataManager.ParameterizedQuery(qb.ToString(), columnNames, values);

                // The id is read back after the insert, so the PPE links get the database's key
                // for the new row.
                int equipmentid = getEquipment_ID((string)row["equipmentid"], m_MainControl.AflDataManager);

                // PPE rows are matched on the queued row's own equipment_id and re-inserted under
                // the database key just read.
                foreach (DataRow ppe in m_NewRecords_Equipment_PPE.Select(
                   "equipment_id = " + Convert.ToString(row["equipment_id"])))
                {
                    qb.Clear();
                    qb.AddInsertField("equipment_ppe", "equipment_id", equipmentid);
                    qb.AddInsertField("equipment_ppe", "ppe_id", Convert.ToInt32(ppe["ppe_id"]));

                    m_MainControl.AflDataManager.NonQuery(qb.ToString());
                }
            }
            // apply the changes by committing the transaction
            m_MainControl.AflDataManager.CommitTransaction();

            // Queued rows are dropped only after a successful commit, so the close checks no
            // longer see unfinished work.
            m_NewRecords.Clear();
        }

        private void btnDateFormat_Click(object sender, EventArgs e)
        {
            frmImportDateFormat dateFrm = new frmImportDateFormat();
            // The sample date comes from a random source row; Next(n) returns 0 to n-1, and 0 when
            // n is 0. Without a mapped date field, today's date is used.
            Random rnd = new Random((int)DateTime.Now.Ticks);
            if (dtpDate.Text != string.Empty)
                dateFrm.OriginalDate = getTextBoxValue(rnd.Next(m_DataSource.Data.Rows.Count), dtpDate, 40);
            else
                dateFrm.OriginalDate = DateTime.Now.ToShortDateString();

            dateFrm.DateTimeFormat = m_DateFormat;
            dateFrm.DateTimeCulture = m_DateCultureInfo;

            // The chosen format and culture are kept only when the dialog returns OK.
            if (dateFrm.ShowDialog() == DialogResult.OK)
            {
                m_DateFormat = dateFrm.DateTimeFormat;
                m_DateCultureInfo = dateFrm.DateTimeCulture;
            }
        }

        /// <summary>
        /// MaxLength limits only typing, so text set in code can be longer. A label turns red with
        /// a truncation tooltip when that happens, and black otherwise; an earlier tooltip is not
        /// removed.
        /// </summary>
        private void checkSetForecolor(TextBox limitedText, Label limitedLabel)
        {
            if (limitedText.Text.Length > limitedText.MaxLength)
            {
                limitedLabel.ForeColor = Color.Red;
                ttTips.SetToolTip(limitedLabel, "Max Length " + limitedText.MaxLength + " Exceeded.  Data will be truncated");
            }
            else
                limitedLabel.ForeColor = Color.Black;
        }

        private void txtMinArcRatingPPEMapped_TextChanged(object sender, EventArgs e)
        {
            // Uses the PPE category box and the minimum arc rating label, as passed.
            checkSetForecolor(txtPPECategoryMapped, lblMinArcRatingPPEMapped);
        }

        private void txtCategoryMapped_TextChanged(object sender, EventArgs e)
        {
            // Same colour rule as checkSetForecolor, but without the tooltip.
            if (txtCategoryMapped.Text.Length > txtCategoryMapped.MaxLength)
                lblFlashHazCatMapped.ForeColor = Color.Red;
            else
                lblFlashHazCatMapped.ForeColor = Color.Black;
        }

        private void txtRatingMapped_TextChanged(object sender, EventArgs e)
        {
            checkSetForecolor(txtRatingMapped, lblIncidentEnergyMapped);
        }
        private void txtWorkingDistanceMapped_TextChanged(object sender, EventArgs e)
        {
            checkSetForecolor(txtWorkingDistanceMapped, lblIncidentEnergyAtMapped);
        }

        private void txtBoundaryMapped_TextChanged(object sender, EventArgs e)
        {
            checkSetForecolor(txtBoundaryMapped, lblFlashProtBoundaryMapped);
        }

        private void txtVacMapped_TextChanged(object sender, EventArgs e)
        {
            // This label is shared with txtConditionMapped, so whichever box changed last sets its
            // colour.
            checkSetForecolor(txtVacMapped, lblVacShockMapped);
        }

        private void txtConditionMapped_TextChanged(object sender, EventArgs e)
        {
            checkSetForecolor(txtConditionMapped, lblVacShockMapped);
        }

        private void txtLimitedMapped_TextChanged(object sender, EventArgs e)
        {
            checkSetForecolor(txtLimitedMapped, lblLimAppBoundaryMapped);
        }

        private void txtRestrictedMapped_TextChanged(object sender, EventArgs e)
        {
            checkSetForecolor(txtRestrictedMapped, lblResAppBoundaryMapped);
        }

        private void txtProhibitedMapped_TextChanged(object sender, EventArgs e)
        {
            checkSetForecolor(txtProhibitedMapped, lblProhAppBoundaryMapped);
        }

        private void txtEquipmentidMapped_TextChanged(object sender, EventArgs e)
        {
            checkSetForecolor(txtEquipmentidMapped, lblEquipmentIDMapped);
        }
        private void txtProjectMapped_TextChanged(object sender, EventArgs e)
        {
            checkSetForecolor(txtProjectMapped, lblProjectMapped);
        }

        /// <summary>
        /// Disposes the designer's component container before the base form when called from
        /// Dispose().
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}

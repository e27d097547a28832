/*
 * Edits which hazard statements a label carries, and fills in the placeholder text some statements
 * contain. The constructor copies the label's statements into a working collection. That
 * collection's CollectionChanged handler builds one row panel in the table for each added
 * statement. Load fills the checkbox list from the database for the label's language and
 * pre-checks statements already in the working set. Checking an item adds it to the set, and
 * unchecking removes its row and the item. OK writes each row's text box contents back into the
 * statement's StatementData.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace oblavia.Ghs.Core
{
    public partial class frmGhsHazardStatements : Form
    {
        /// <summary>
        /// Maximum length of each placeholder text box.
        /// </summary>
        const int STATEMENTDATA_MAX = 512;
        
        GhsLabel m_GhsLabel;

        /// <summary>
        /// Working set exposed through HazardStatements; it starts with the label's statements and
        /// follows the checkbox list.
        /// </summary>
        GhsHazardStatementCollection m_HazardStatements;

        public GhsHazardStatementCollection HazardStatements
        {
            get { return m_HazardStatements; }
            set { m_HazardStatements = value; }
        }

        IGhsDatabase m_GhsDatabase;

        public frmGhsHazardStatements(GhsLabel label, IGhsDatabase ghsDatabase)
        {
            m_GhsLabel = label;
            m_GhsDatabase = ghsDatabase;

            // The handler is subscribed before the loop below so each initial Add also builds its
            // row.
            m_HazardStatements = new GhsHazardStatementCollection(m_GhsLabel);
            m_HazardStatements.CollectionChanged += new GhsObservableCollection<GhsHazardStatement>.GhsCollectionChangedEventHandler(m_HazardStatements_CollectionChanged);

            // Must run before the adds below, because the handler uses tlpHazardStatements and
            // ttHazardStatement.
            InitializeComponent();

            foreach (GhsHazardStatement hState in m_GhsLabel.HazardStatements)
            {
                m_HazardStatements.Add(hState);
            }

        }

        /// <summary>
        /// Builds rows only for Add; row removal is done in RemoveHazardStatement.
        /// </summary>
        void m_HazardStatements_CollectionChanged(object sender, GhsCollectionChangedEventArgs<GhsHazardStatement> e)
        {
            if (e.GhsCollectionChangedType == GhsCollectionChangedType.Add)
            {
                GhsHazardStatement hState = m_HazardStatements[e.Index];

                FlowLayoutPanel p = new FlowLayoutPanel();
                // Tag links the row to its statement; RemoveHazardStatement and
                // SaveHazardStatements find statements through it.
                p.Tag = hState;

                p.Margin = Padding.Empty;
                p.Padding = Padding.Empty;

                Label lblStatementCode = new Label();
                lblStatementCode.Text = string.Format("{0}", hState.Code);
                lblStatementCode.AutoSize = true;
                lblStatementCode.Anchor = AnchorStyles.Left;
                lblStatementCode.Font = new Font(this.Font, FontStyle.Underline);

                p.Controls.Add(lblStatementCode);
                // The flow break puts the underlined code on its own line above the statement
                // text.
                p.SetFlowBreak(lblStatementCode, true);

                if (hState.Statement.Contains("<"))
                {
                    // Placeholders need at least one character inside the brackets, but saved data
                    // also matches empty "<>", so empty entries keep their position. For "Damages
                    // <organ> by <route>" with saved data "<liver><>", box 0 gets "liver" and box
                    // 1 stays empty.
                    MatchCollection matchesStatement = Regex.Matches(hState.Statement, "<[^>]+>");
                    MatchCollection matchesAlreadySavedStatementData = Regex.Matches((hState.StatementData == null ? string.Empty : hState.StatementData), "<[^>]*>");

                    int currentpos = 0;

                    for (int i = 0; i < matchesStatement.Count; i++)
                    {
                        // Literal text before a placeholder gets a label only when it is longer
                        // than one character.
                        if (matchesStatement[i].Index - currentpos > 1)
                        {
                            string s = hState.Statement.Substring(currentpos, matchesStatement[i].Index - currentpos);
                            p.Controls.Add(new Label() { Text = s, Anchor = AnchorStyles.Left, AutoSize = true });
                        }

                        // Strips the angle brackets; the name becomes the box's tooltip and its
                        // status bar text.
                        string tag = matchesStatement[i].Value.Substring(1, matchesStatement[i].Value.Length - 2);

                        TextBox t = new TextBox();
                        t.MaxLength = STATEMENTDATA_MAX;
                        t.Enter += new EventHandler(dynamicData_Enter);
                        t.Leave += new EventHandler(dynamicData_Leave);
                        t.Tag = tag;

                        if (matchesAlreadySavedStatementData.Count > i && !string.IsNullOrEmpty(matchesAlreadySavedStatementData[i].Value))
                        {
                            t.Text = matchesAlreadySavedStatementData[i].Value.Substring(1, matchesAlreadySavedStatementData[i].Value.Length - 2);
                        }

                        p.Controls.Add(t);

                        ttHazardStatement.SetToolTip(t, tag);

                        // Moves past the placeholder so the next literal text starts after '>'.
                        currentpos = matchesStatement[i].Index + matchesStatement[i].Length;
                    }

                    // Adds any text after the last placeholder as a trailing label.
                    if (currentpos < hState.Statement.Length)
                    {
                        p.Controls.Add(new Label() { Text = hState.Statement.Substring(currentpos), Anchor = AnchorStyles.Left, AutoSize = true });
                    }
                }
                else
                {
                    p.Controls.Add(new Label() { Text = hState.Statement, AutoSize = true });
                }

                if (MonoSupport.IsRunningOnMono)
                {
                    p.AutoResize();
                }
                else
                {
                    p.AutoSize = true;
                }
                
                // Appends at row RowCount and then grows the table, so rows appear in the order
                // statements were added.
                tlpHazardStatements.Controls.Add(p, 0, tlpHazardStatements.RowCount);
                tlpHazardStatements.RowCount += 1;
            }
        }

        void dynamicData_Leave(object sender, EventArgs e)
        {
            tsslStatement.Text = string.Empty;
        }

        void dynamicData_Enter(object sender, EventArgs e)
        {
            // While a box has focus, the status bar shows the placeholder name stored in its Tag.
            tsslStatement.Text = ((Control)sender).Tag.ToString();
        }

        private void frmGhsHazardStatements_Load(object sender, EventArgs e)
        {
            // Each list item's Tag holds its statement object, which AddHazardStatement and the
            // uncheck path read back.
            GhsHazardStatementCollection hStates = m_GhsDatabase.GetHazardStatements(m_GhsLabel.Language);
            
            ListViewItem li;
            foreach (GhsHazardStatement hState in hStates)
            {
                li = new ListViewItem(hState.Code);
                li.SubItems.Add(hState.Statement);
                li.Tag = hState;

                // Pre-checks statements already in the working set.
                li.Checked = m_HazardStatements.Contains(hState);

                lvHazardStatements.Items.Add(li);
            }

            lvHazardStatements.AutoResizeColumn(0, ColumnHeaderAutoResizeStyle.HeaderSize);
            lvHazardStatements.AutoResizeColumn(1, ColumnHeaderAutoResizeStyle.ColumnContent);

        }

        private void RemoveHazardStatement(GhsHazardStatement hState)
        {
            // Walks backwards so RemoveAt does not shift controls not yet visited; each removal is
            // followed by a reflow that closes the empty row.
            for (int i = tlpHazardStatements.Controls.Count - 1; i >= 0; i--)
            {
                if (hState.Equals(tlpHazardStatements.Controls[i].Tag))
                {
                    tlpHazardStatements.Controls.RemoveAt(i);
                    ReflowTlpHazardStatements();
                }
            }

            // Drops the statement from the working set after its row is gone.
            m_HazardStatements.Remove(hState);
        }

        /// <summary>
        /// Moves each control up into the first free row above it, then shrinks RowCount by
        /// the number of empty rows. For example, with four rows and row 1 empty, the control in
        /// row 2 moves to row 1 and RowCount drops from 4 to 3.
        /// </summary>
        private void ReflowTlpHazardStatements()
        {
            // Counts empty rows; RowCount shrinks by this amount at the end.
            int totalMoved = 0;

            // Index of the first free row, or -1 while no gap has been seen.
            int hole = -1;
            for (int r = 0; r < tlpHazardStatements.RowCount; r++)
            {
                Control control = tlpHazardStatements.GetControlFromPosition(0, r);

                if (null == control)
                {
                    // Track the hole
                    totalMoved += 1;
                    if (hole == -1) hole = r;
                }
                else if (hole != -1)
                {
                    // Shift the control
                    tlpHazardStatements.SetRow(control, hole);

                    // Advance the hole
                    hole += 1;
                }
            }

            // Once the controls are shifted up, the empty rows are all at the end and can be cut
            // off.
            tlpHazardStatements.RowCount -= totalMoved;
        }

        private void AddHazardStatement(int idx)
        {
            // Adding to the working set fires CollectionChanged, which builds the row.
            m_HazardStatements.Add((GhsHazardStatement)lvHazardStatements.Items[idx].Tag);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            SaveHazardStatements();

            // btnOK has no designer DialogResult, so it is set here after saving; this closes the
            // modal dialog.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Save all entered hazard statements
        /// </summary>
        private void SaveHazardStatements()
        {
            // Each table control is a row panel whose Tag is its statement.
            foreach (Control c in tlpHazardStatements.Controls)
            {
                // StatementData is rebuilt from scratch, and only for statements with
                // placeholders.
                if (((GhsHazardStatement)c.Tag).Statement.Contains("<"))
                {
                    ((GhsHazardStatement)c.Tag).StatementData = string.Empty;

                    // Text boxes are visited in the order they were added, which is placeholder
                    // order. This gives data like "<liver><>", which the regex in the Add handler
                    // reads back by position.
                    foreach (Control t in c.Controls)
                    {
                        if (t is TextBox)
                        {
                            ((GhsHazardStatement)c.Tag).StatementData += "<" + t.Text + ">";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checking adds the statement; unchecking removes the statement stored in the item's Tag.
        /// </summary>
        private void lvHazardStatements_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (e.Item.Checked)
            {
                AddHazardStatement(e.Item.Index);
            }
            else
            {
                RemoveHazardStatement((GhsHazardStatement)lvHazardStatements.Items[e.Item.Index].Tag);
            }
        }

    }
}

/*
 * Lets the user compose precautionary statement text for one language. On load, the database's
 * statements fill a read-only grid sorted by code. The add button or a row double-click appends
 * the chosen statement text to a textbox. Callers set and read that text through
 * PrecautionaryStatements, and OK closes the dialog with DialogResult.OK.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace oblavia.Ghs.Core
{
    public partial class frmPrecautionaryStatements : Form
    {
        /// <summary>
        /// Built in the Load handler and disposed along with the form.
        /// </summary>
        private DataTable m_Data = null;
        private GhsLanguage m_Language = null;
        private IGhsDatabase m_GhsDatabase = null;

        public string PrecautionaryStatements
        {
            get { return txtPrecaution.Text; }
            set { txtPrecaution.Text = value; }
        }

        public frmPrecautionaryStatements(GhsLanguage language, IGhsDatabase ghsDatabase)
        {
            this.m_Language = language;
            this.m_GhsDatabase = ghsDatabase;
            InitializeComponent();
        }

        private void frmPrecautionaryStatements_Load(Object sender, EventArgs e)
        {
            GhsPrecautionaryStatementCollection pScodes = this.m_GhsDatabase.GetPrecautionaryStatements(m_Language);

            m_Data = new DataTable("PrecautionaryStatements");
            m_Data.Columns.Add(new DataColumn("Code", Type.GetType("System.String")) { ReadOnly = true });
            m_Data.Columns.Add(new DataColumn("Statement", Type.GetType("System.String")) { ReadOnly = true });

            // With no primary key on the table, each LoadDataRow call adds a new row, and true
            // accepts it at once.
            foreach (GhsPrecautionaryStatement pScode in pScodes)
                m_Data.LoadDataRow(new object[] { pScode.Code, pScode.Statement }, true);

            dgvStatements.DataSource = m_Data;
            dgvStatements.AutoResizeColumn(0); // Resize the Precautionary Code column
            dgvStatements.Sort(dgvStatements.Columns[0], System.ComponentModel.ListSortDirection.Ascending);
        }

        private void btnOK_Click(Object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void btnAddStatement_Click(Object sender, EventArgs e)
        {
            // Walks the selection from last to first; each statement is followed by a space so
            // successive additions stay separated.
            for (int i = dgvStatements.SelectedRows.Count - 1; i >= 0; i--)
                txtPrecaution.Text += dgvStatements.SelectedRows[i].Cells["Statement"].Value.ToString() + " ";
        }

        private void dgvStatements_CellDoubleClick(Object sender, DataGridViewCellEventArgs e)
        {
            // A header double-click has RowIndex -1 and never matches, and multi-row selections
            // are left to the add button.
            if ((dgvStatements.SelectedRows.Count == 1) && (e.RowIndex == dgvStatements.SelectedRows[0].Index))
                txtPrecaution.Text += dgvStatements.SelectedRows[0].Cells["Statement"].Value.ToString() + " ";
        }
    }
}

/*
 * A wizard dialog that imports equipment hazard records from a CSV, XLS, Access or ODBC source.
 * Clicking a source type creates a cDataSource reader and lets it pick its input. A background
 * thread loads the data and passes the results back to the UI thread through the delegate fields
 * and Invoke. The user then drags column names from lbColumns onto the field text boxes, which
 * hold "[column]" mappings. The record navigation buttons move m_DataSource.RecordIndex and refill
 * the "Mapped" preview controls from those mappings through getTextBoxValue and getCheckBoxValue.
 */
using oblavia.Odbc;
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Odbc;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace oblavia
{
    public partial class frmPickDataSource : Form
    {
        #region DelegateForInvoke

        /// <summary>
        /// The loading thread passes these delegates to Invoke so that grid, cursor and message box
        /// updates run on the form's UI thread. The constructor binds m_SetTableData,
        /// m_SetFormCursor and m_ShowMessageBox, and the Load handler binds m_AddLog.
        /// </summary>
        public DelegateSetFormCursor m_SetFormCursor;
        public DelegateAddLog m_AddLog;
        public DelegateAddConflictItem m_AddConflict;
        public DelegateSetTableData m_SetTableData;
        public DelegateShowMessageBox m_ShowMessageBox;
        #endregion

        #region Attributes

        private bool m_Scroll = false;
        /// <summary>
        /// The active reader. Its Index selects the table shown in the preview, and its RecordIndex
        /// selects the record shown in the mapped preview. LoadData, running on m_LoadThread, and
        /// the navigation methods both read it.
        /// </summary>
        protected cDataSource m_DataSource = null;

        protected ImcAfl m_MainControl = null;

        #region DataTable
        // For each imported row whose equipmentid is already in the database, the database's row.
        protected DataTable m_AflDatabaseConflicts = null;
        // For each imported row whose equipmentid is already in the database, the imported row.
        protected DataTable m_InputDataConflicts = null;

        // This datatable contains the data from database
        protected DataTable m_AflDatabase = null;
        // This datatable contains the data from loaded file
        protected DataTable m_InputData = null;
        // This datatable will contain the valid rows.
        protected DataTable m_NewRecords = null;
        protected DataTable m_PPE = null;
        // This datatable will contain the valid rows + PPE using equipmentid.
        protected DataTable m_NewRecords_Equipment_PPE = null;

        #endregion

        #region PPE
        /// <summary>
        /// Holds one entry per PPE item, pairing the text box built for that item in the Load
        /// handler with the item's untranslated name.
        /// </summary>
        protected List<cPPEControl> m_PPEBoxes = null;
        #endregion

        /// <summary>
        /// Holds the text of the clicked list item, one of "MDB", "CSV", "XLS" or "ODBC", which
        /// lvDataTypes_Click switches on.
        /// </summary>
        private string m_SelectedDataType;

        protected string m_CurrentLanguage;


        /// <summary>
        /// Runs LoadData. A new thread is made each time a source type is clicked, and the previous
        /// one is aborted if it is still running.
        /// </summary>
        private System.Threading.Thread m_LoadThread;
        /// <summary>
        /// Determines if Column names are present in the first row of the incoming data source
        /// </summary>
        private bool m_LoadThreadColumnHeaders;

        // We need to remember the grid mode and return back to the tab we came from when previewing a file instead of going back to the first step and having to pick it again
        private System.Windows.Forms.TabPage m_PrevTab;

        private int m_CommitRecordCount;

        private bool m_Selecting;
        /// <summary>
        /// The formats handed to DateTime.ParseExact in setLabelValues. When this is null or empty,
        /// Convert.ToDateTime is used instead.
        /// </summary>
        private string[] m_DateFormat;

        /// <summary>
        /// Created in the signaled state, so any wait on it passes until something resets it.
        /// </summary>
        private System.Threading.ManualResetEvent m_ImportConflict = new System.Threading.ManualResetEvent(true);
        protected int m_ConflictCount = 2555;
        private BackgroundWorker bgwCommitRecords = new BackgroundWorker();
        /// <summary>
        /// The culture used with m_DateFormat when parsing the date of assessment. It defaults to
        /// the application's current culture.
        /// </summary>
        private System.Globalization.CultureInfo m_DateCultureInfo = Application.CurrentCulture;

        #endregion

        #region Controls

        private IContainer components;
        private DataGridView dgvDataSource;
        private Label lblTableSheet;
        private ComboBox cbTable;
        private Button btnCancel;
        private TabControl tcAflImport;
        private TabPage tpPickSource;
        private TabPage tpPickColumns;
        private TabPage tpImport;
        private ListView lvDataTypes;
        private ListBox lbColumns;
        protected Panel panel1;
        protected PictureBox pbSymbol;
        protected TextBox txtProhibited;
        protected TextBox txtRestricted;
        protected TextBox txtBoundary;
        protected Label lblEquipmentID;
        protected TextBox txtCondition;
        protected TextBox txtLimited;
        protected TextBox txtRating;
        protected TextBox txtCategory;
        protected Label lblResAppBoundary;
        protected Label lblShockProtection;
        protected Label lblFlashProtBoundary;
        protected Label lblFlashProtection;
        protected Label lblIncidentEnergy;
        protected Label lblFlashHazCat;
        protected Label lblLimAppBoundary;
        protected Label lblProhAppBoundary;
        protected Label lblHeading;
        protected TextBox txtVac;
        protected Label lblVacShock;
        protected TextBox txtEquipmentid;
        protected Label lblPPEChecks;
        private Label lblProject;
        private TextBox txtProject;
        protected Panel panel2;
        private Label lblProjectMapped;
        private TextBox txtProjectMapped;
        protected PictureBox pictureBox2;
        protected Label lblDangerMapped;
        protected TextBox txtProhibitedMapped;
        protected TextBox txtRestrictedMapped;
        protected TextBox txtBoundaryMapped;
        protected Label lblEquipmentIDMapped;
        protected TextBox txtConditionMapped;
        protected TextBox txtLimitedMapped;
        protected TextBox txtRatingMapped;
        protected TextBox txtCategoryMapped;
        protected Label lblResAppBoundaryMapped;
        protected Label lblShockProtectionMapped;
        protected Label lblFlashProtBoundaryMapped;
        protected Label lblFlashProtectionMapped;
        protected Label lblIncidentEnergyMapped;
        protected Label lblFlashHazCatMapped;
        protected Label lblLimAppBoundaryMapped;
        protected Label lblHeadingMapped;
        protected TextBox txtVacMapped;
        protected Label lblVacShockMapped;
        protected TextBox txtEquipmentidMapped;
        protected Label lblPPEChecksMapped;
        private ToolStrip toolStrip1;
        private ToolStripButton btnFirst;
        private ToolStripButton btnPrev;
        private ToolStripButton btnNext;
        private ToolStripButton btnLast;
        private TabPage tpConflicts;
        private StatusStrip ssReview;
        private Button btnClear;
        private Label label1;
        private TextBox txtEnd;
        private TextBox txtStart;
        private Label label2;
        private Button btnNextTab;
        private Button btnPrevTab;
        private Button btnFinish;
        private Label lblImport;
        private Label lblExisting;
        private DataGridViewEx dgvImported;
        private DataGridViewEx dgvExisting;
        private Button btnOverwrite;
        private Button btnRename;
        private StatusStrip ssConflict;
        private ToolStripProgressBar tspbConflict;
        private Button btnIgnore;
        protected Label label3;
        private CheckedListBox clbPPE;
        private Panel pPPE;
        private BackgroundWorker bgwConvertAfl;
        private ToolStripStatusLabel tsslSteps;
        private ToolTip ttTips;
        private Label lblSourceInstructions;
        protected TextBox txtVdc;
        protected Label lblVdcShock;
        protected TextBox txtPPECategory;
        protected Label lblMinArcRatingPPE;
        protected TextBox txtPPECategoryMapped;
        protected Label lblMinArcRatingPPEMapped;
        protected TextBox txtWorkingDistance;
        protected TextBox txtWorkingDistanceMapped;
        protected Label lblIncidentEnergyAtMapped;
        protected Label lblIncidentEnergyAt;
        protected Label lblDateOfAssessment;
        protected TextBox dtpDate;
        protected Label lblDateOfAssessmentMapped;
        private DateTimePicker dtpDateMapped;
        private Button btnDateFormat;
        private TextBox txtDangerLevel;
        protected Label lblProhAppBoundaryMapped;

        #endregion

        #region Properites
        /// <summary>
        /// The setter reapplies all translated texts at once, so MainControl must already be set,
        /// because setLanguageText reads its StringTable.
        /// </summary>
        public string CurrentLanguage
        {
            get { return m_CurrentLanguage; }
            set { m_CurrentLanguage = value; setLanguageText(); }
        }

        public ImcAfl MainControl
        {
            get { return m_MainControl; }
            set { m_MainControl = value; }
        }

        public int CommitRecordCount
        {
            get { return m_CommitRecordCount; }
            set { m_CommitRecordCount = value; }
        }
        #endregion

        /// <summary>
        /// Initializes new instance
        /// </summary>
        public frmPickDataSource()
        {
            InitializeComponent();
            
            // These delegates are bound here, before the Load handler runs, so they exist before
            // any load thread can Invoke them.
            m_SetTableData = new DelegateSetTableData(this.SetTableData);
            m_SetFormCursor = new DelegateSetFormCursor(this.SetFormCursor);
            m_ShowMessageBox = new DelegateShowMessageBox(this.ShowMessageBox);
        }

        private void frmPickDataSource_Load(object sender, EventArgs e)
        {
            // The form's control box is shown only when the primary monitor is taller than 700
            // pixels.
            if (SystemInformation.PrimaryMonitorSize.Height > 700)
            {
                this.ControlBox = true;
            }

            // Despite its name, this is the vertical offset of the next PPE row. Each item moves
            // it down 22 pixels, so the third item sits at Top 44.
            int left = 0;

            m_PPEBoxes = new List<cPPEControl>();

            // Create the PPE controls.
            List<string> ppeitems = m_MainControl.GetPPEItems();

            // When GetPPEItems returns null, no PPE boxes are built and clbPPE stays empty, so the
            // PPE loops elsewhere do nothing.
            if (ppeitems != null)
            {
                foreach (string name in ppeitems)
                {
                    TextBox t = new TextBox();

                    t.Font = new Font(Font.FontFamily, 8F, FontStyle.Regular);
                    // The "txt" and "lbl" prefixes matter. setLabelValues finds this box through
                    // Controls.Find("txt" + name), and setLanguageText strips the three-character
                    // prefix from the label name to get its StringTable key.
                    t.Name = "txt" + name;
                    t.Width = 70;
                    t.Height = 20;
                    t.Left = 4;
                    t.Top = left;

                    // Accepting drops, together with the three handlers, lets a column name
                    // dragged from lbColumns be dropped here as a mapping.
                    t.AllowDrop = true;

                    t.DragDrop += new System.Windows.Forms.DragEventHandler(this.txt_DragDrop);
                    t.DragEnter += new System.Windows.Forms.DragEventHandler(this.txt_DragEnter);
                    t.DragOver += new System.Windows.Forms.DragEventHandler(this.txt_DragOver);

                    Label l = new Label();
                    l.Left = 78;
                    l.Height = 20;
                    l.Top = left;
                    l.AutoSize = true;
                    l.Name = "lbl" + name;

                    pPPE.Controls.Add(t);
                    pPPE.Controls.Add(l);

                    PpeItem ppeItem = new PpeItem(name);

                    // ppeItem.Name keeps the English key, so the text can be looked up again in
                    // StringTable when the language changes.
                    ppeItem.Text = m_MainControl.StringTable[name].ToString(); // name is English, text is the translated strings

                    ppeItem.Required = false;
                    clbPPE.Items.Add(ppeItem);
                    l.Text = ppeItem.Text;

                    left += 22;

                    m_PPEBoxes.Add(new cPPEControl(t, name));
                }
            }


            // Data sources
            lvDataTypes.LargeImageList = new ImageList();
            // The image keys must match the second argument of the ListViewItem constructors
            // below, which selects each item's icon.
            lvDataTypes.LargeImageList.Images.Add("csv", oblavia.Properties.Resources.csv);
            lvDataTypes.LargeImageList.Images.Add("xls", oblavia.Properties.Resources.xls);
            lvDataTypes.LargeImageList.Images.Add("mdb", oblavia.Properties.Resources.mdb);
            lvDataTypes.LargeImageList.Images.Add("odbc", oblavia.Properties.Resources.odbc);

            // The item's text ("MDB", "CSV", "XLS", "ODBC") is the value lvDataTypes_Click
            // switches on to choose a reader.
            ListViewItem lvi = new ListViewItem("MDB", "mdb");
            lvi.ToolTipText = "Microsoft Access Database file";
            lvDataTypes.Items.Add(lvi);

            lvi = new ListViewItem("CSV", "csv");
            lvi.ToolTipText = "Comma-separated value file";
            lvDataTypes.Items.Add(lvi);

            lvi = new ListViewItem("XLS", "xls");
            lvi.ToolTipText = "Microsoft Excel Spreadsheet";
            lvDataTypes.Items.Add(lvi);

            // The ODBC source is offered only when Odbc.IsAvailable reports true.
            if (Odbc.Odbc.IsAvailable)
            {
                lvi = new ListViewItem("ODBC", "odbc");
                lvi.ToolTipText = "ODBC Data Source";
                lvDataTypes.Items.Add(lvi);
            }

            m_AddLog = new DelegateAddLog(this.addLog);

            this.btnPrevTab.Enabled = false;


            // Under Mono the form gets a fixed 836x550 size, and lbColumns repaints itself on
            // every mouse wheel event.
            if (MonoSupport.IsRunningOnMono)
            {
                this.Size = new Size(836, 550);
            }
            if (MonoSupport.IsRunningOnMono)
            {
                lbColumns.MouseWheel += new MouseEventHandler(this.ListBoxMouseWheelInvalidate);
            }
        }

        /// <summary>
        /// Forces the control that raised the wheel event to repaint.
        /// </summary>
        private void ListBoxMouseWheelInvalidate(object sender, MouseEventArgs e)
        {
            (sender as Control).Invalidate();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modally shown form closes it.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Each preview label and its "Mapped" twin get the same StringTable entry. The heading
        /// joins two entries with a space. The PPE list items and the labels built in the Load
        /// handler are then retranslated from their English names.
        /// </summary>
        protected void setLanguageText()
        {
            lblDangerMapped.Text = m_MainControl.StringTable["danger"].ToString();
            lblEquipmentIDMapped.Text = lblEquipmentID.Text = m_MainControl.StringTable["equipmentid"].ToString();
            lblFlashHazCatMapped.Text = lblFlashHazCat.Text = m_MainControl.StringTable["flashhazardcategory"].ToString();
            lblFlashProtBoundaryMapped.Text = lblFlashProtBoundary.Text = m_MainControl.StringTable["flashprotectionboundary"].ToString();
            lblFlashProtectionMapped.Text = lblFlashProtection.Text = m_MainControl.StringTable["flashprotection"].ToString();
            lblHeadingMapped.Text = lblHeading.Text = m_MainControl.StringTable["arcflashshockhazard"].ToString() + " " + m_MainControl.StringTable["appropriatepperequired"].ToString();
            lblLimAppBoundaryMapped.Text = lblLimAppBoundary.Text = m_MainControl.StringTable["limitedapproachboundary"].ToString();
            lblIncidentEnergyMapped.Text = lblIncidentEnergy.Text = m_MainControl.StringTable["incident_energy"].ToString();
            lblIncidentEnergyAtMapped.Text = lblIncidentEnergyAt.Text = m_MainControl.StringTable["incident_energy_at"].ToString();
            lblPPEChecksMapped.Text = lblPPEChecks.Text = m_MainControl.StringTable["ppe"].ToString();
            lblMinArcRatingPPEMapped.Text = lblMinArcRatingPPE.Text = m_MainControl.StringTable["min_arc_rating_ppe"].ToString();
            lblProhAppBoundaryMapped.Text = lblProhAppBoundary.Text = m_MainControl.StringTable["prohibitedapproachboundary"].ToString();
            lblResAppBoundaryMapped.Text = lblResAppBoundary.Text = m_MainControl.StringTable["restrictedapproachboundary"].ToString();
            lblShockProtectionMapped.Text = lblShockProtection.Text = m_MainControl.StringTable["shockprotection"].ToString();
            lblVacShockMapped.Text = lblVacShock.Text = m_MainControl.StringTable["vacshockhazardwhen"].ToString();
            lblVdcShock.Text = m_MainControl.StringTable["vdcshockhazardwhen"].ToString();
            lblDateOfAssessmentMapped.Text = lblDateOfAssessment.Text = m_MainControl.StringTable["date_of_assessment"].ToString();

            for (int i = 0; i < clbPPE.Items.Count; ++i)
            {
                (clbPPE.Items[i] as PpeItem).Text = m_MainControl.StringTable[(clbPPE.Items[i] as PpeItem).Name].ToString();
            }

            foreach (Control c in pPPE.Controls)
            {
                // The exact type check picks only plain Label controls, leaving the PPE text boxes
                // in pPPE untouched.
                if (c.GetType() == typeof(Label))
                {
                    c.Text = m_MainControl.StringTable[c.Name.Substring(3)].ToString();
                }
            }
        }

        /// <summary>
        /// Queries the control to select the data source
        /// </summary>
        private void lvDataTypes_Click(object sender, EventArgs e)
        {
            // Nothing happens when the click lands on no item.
            if (lvDataTypes.SelectedItems.Count > 0)
            {
                m_SelectedDataType = lvDataTypes.SelectedItems[0].Text;

                // A load still running from an earlier pick is aborted before the new thread is
                // created.
                if (m_LoadThread != null)
                {
                    if (m_LoadThread.ThreadState == System.Threading.ThreadState.Running)
                        m_LoadThread.Abort();
                }

                m_LoadThread = new System.Threading.Thread(this.LoadData);
                // The earlier reader is kept so that cancelling the new reader's picker restores
                // it.
                cDataSource previousDataSource = m_DataSource;

                // The switch has no default case, so any other text leaves m_DataSource at its
                // previous value.
                switch (m_SelectedDataType)
                {
                    case "CSV":
                        m_DataSource = new cCSVReader();
                        break;
                    case "XLS":
                        m_DataSource = new cXLSReader();
                        break;
                    case "MDB":
                        m_DataSource = new cAccessDataReader();
                        break;
                    case "ODBC":
                        m_DataSource = new OdbcDataImporter();
                        break;
                }

                if (m_DataSource != null)
                {
                    // The wait cursor stays until LoadData resets it through m_SetFormCursor, or
                    // until the cancel branch below resets it.
                    this.Cursor = Cursors.WaitCursor;
                    if (m_DataSource.PickDataSource() == DialogResult.OK)
                    {
                        // The header question is asked only for CSV and XLS. MDB and ODBC sources
                        // always load with the flag false. The flag must be set before Start,
                        // because LoadData reads it on the new thread.
                        if ((m_DataSource is cCSVReader || m_DataSource is cXLSReader)
                            && MessageBox.Show("Are the cells in the first row column headers?", "Column Headers", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            m_LoadThreadColumnHeaders = true;
                        }
                        else
                        {
                            m_LoadThreadColumnHeaders = false;
                        }

                        m_LoadThread.Start();
                    }
                    else
                    {
                        // When the picker is cancelled, the previous reader is restored and no
                        // load starts.
                        if (previousDataSource != null)
                            m_DataSource = previousDataSource;
                        this.Cursor = Cursors.Default;
                    }
                }
            }
        }

        /// <summary>
        /// Loads the data source and displays the information in the preview grid
        /// </summary>
        private void LoadData()
        {
            // Runs on m_LoadThread, so every UI change goes through Invoke. When loadData returns
            // false, no table is shown and no message appears.
            try
            {
                bool bSuccess = false;

                bSuccess = m_DataSource.loadData(m_LoadThreadColumnHeaders);

                if (bSuccess)
                {
                  this.Invoke(this.m_SetTableData);
                }
            }
            catch (System.Exception e)
            {
                // When there is no inner exception, the message ends with an empty line, for
                // example "Data loading failed: \n<message>\n".
                string msg = string.Format("Data loading failed: \n{0}\n{1}", e.Message, e.InnerException == null ? string.Empty : e.InnerException.Message);
                this.Invoke(this.m_ShowMessageBox, new object[] { msg });
            }
                // after thread is done, change cursor
                this.Invoke(this.m_SetFormCursor, new object[] { Cursors.Default });
        }

        /// <summary>
        /// Called through m_SetFormCursor so the cursor change happens on the UI thread.
        /// </summary>
        private void SetFormCursor(Cursor formCursor)
        {
            this.Cursor = formCursor;
        }

        /// <summary>
        /// Runs on the UI thread through m_SetTableData. It lists the reader's tables in cbTable
        /// and shows the data in the preview grid. Setting SelectedIndex to 0 raises
        /// cbTable_SelectedIndexChanged, which fills lbColumns and moves to the second tab.
        /// </summary>
        private void SetTableData()
        {
            cbTable.Items.Clear();
            lbColumns.Items.Clear();

            if ((m_DataSource != null) && (m_DataSource.Data != null))
            {
                cbTable.Items.AddRange(m_DataSource.DataTables.ToArray());
                cbTable.DisplayMember = "TableName";

                // Update the preview
                dgvDataSource.DataSource = m_DataSource.Data;

                for (int i = 0; i < dgvDataSource.Columns.Count; i++)
                {
                    DataGridViewColumn column = dgvDataSource.Columns[i];
                    // With sorting disabled, the preview rows stay in the source's order.
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                }

                if (cbTable.Items.Count > 0)
                    cbTable.SelectedIndex = 0;

                // The Next button is enabled only after a load that produced data.
                btnNextTab.Enabled = true;
            }

            this.Cursor = Cursors.Default;

        }


        #region drag/drop

        /// <summary>
        /// Accepting every effect while dragging over a box is what allows txt_DragDrop to run.
        /// </summary>
        private void txt_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }

        private void txt_DragEnter(object sender, DragEventArgs e)
        {
        }

        /// <summary>
        /// Replaces the box's whole text with the dropped column name in brackets. For example,
        /// dropping "Voltage" makes the text "[Voltage]".
        /// </summary>
        private void txt_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.StringFormat))
            {
                string strData = (string)e.Data.GetData(DataFormats.StringFormat);

                (sender as Control).Text = '[' + strData + ']';
            }
        }

        /// <summary>
        /// Starts a drag carrying the text of the item under the mouse. A press below the last item
        /// gives a negative index, and no drag starts.
        /// </summary>
        private void lbColumns_MouseDown(object sender, MouseEventArgs e)
        {
            if (lbColumns.Items.Count == 0)
                return;

            int index = lbColumns.IndexFromPoint(e.X, e.Y);
            if (index >= 0)
            {
                string data = lbColumns.Items[index].ToString();
                this.DoDragDrop(data, DragDropEffects.All);
            }
        }
        #endregion

        /// <summary>
        /// Points the reader at the chosen table through Index and then reads Data again, so the
        /// grid and lbColumns show that table's columns. It calls clearFields and then switches to
        /// the second tab.
        /// </summary>
        private void cbTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            lbColumns.Items.Clear();

            if (((ComboBox)sender).SelectedItem == null) return;

            // Index must be set before Data is read on the next line; otherwise Data would still
            // refer to the previous table.
            m_DataSource.Index = ((ComboBox)sender).SelectedIndex;
            dgvDataSource.DataSource = m_DataSource.Data;


            foreach (DataColumn c in m_DataSource.Data.Columns)
                lbColumns.Items.Add(c.ColumnName);


            clearFields();
            tcAflImport.SelectTab(1);
        }

        private void lbColumns_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void btnFirst_Click(object sender, EventArgs e)
        {
            navigateFirst();
        }
        /// <summary>
        /// Jumps to the first record. The record is previewed only when its mapped equipment id is
        /// non-empty; otherwise the preview is cleared and the status bar shows the missing id
        /// error. Here the third argument is the mapped box's MaxLength.
        /// </summary>
        private void navigateFirst()
        {
            if (m_DataSource != null)
            {
                m_DataSource.RecordIndex = 0;

                if (!String.IsNullOrEmpty(getTextBoxValue(0, txtEquipmentid, txtEquipmentidMapped.MaxLength)))
                {
                    setLabelValues(0);
                    updateStatus();
                }
                else
                {
                    // if equipmentid is missing, clear the fields and display an error message in the status bar
                    ClearLabelValues();
                    updateStatusMissingEquipID();
                }
            }
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            navigatePrev();
        }
        /// <summary>
        /// Steps back one record and does nothing at index 0. It uses the same equipment id test as
        /// navigateFirst, with the MaxLength of m_AflDatabase's equipmentid column.
        /// </summary>
        private void navigatePrev()
        {
            if (m_DataSource != null)
            {
                if (m_DataSource.RecordIndex > 0)
                {
                    m_DataSource.RecordIndex--;

                    if (!String.IsNullOrEmpty(getTextBoxValue(m_DataSource.RecordIndex, txtEquipmentid, m_AflDatabase.Columns["equipmentid"].MaxLength)))
                    {
                        setLabelValues(m_DataSource.RecordIndex);
                        updateStatus();
                    }
                    else
                    {
                        // if equipmentid is missing, clear the fields and display an error message in the status bar
                        ClearLabelValues();
                        updateStatusMissingEquipID();
                    }
                }
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            navigateNext();
        }
        /// <summary>
        /// Steps forward one record and stops at the last row. With 10 rows, index 9 leaves the
        /// index and display unchanged.
        /// </summary>
        private void navigateNext()
        {
            if (m_DataSource != null)
            {
                if (m_DataSource.RecordIndex < (m_DataSource.Data.Rows.Count - 1))
                {
                    m_DataSource.RecordIndex++;

                    if (!String.IsNullOrEmpty(getTextBoxValue(m_DataSource.RecordIndex, txtEquipmentid, m_AflDatabase.Columns["equipmentid"].MaxLength)))
                    {
                        setLabelValues(m_DataSource.RecordIndex);
                        updateStatus();
                    }
                    else
                    {
                        // if equipmentid is missing, clear the fields and display an error message in the status bar
                        ClearLabelValues();
                        updateStatusMissingEquipID();
                    }
                }

            }

        }

        private void btnLast_Click(object sender, EventArgs e)
        {
            navigateLast();
        }

        /// <summary>
        /// Jumps to the last row. With no rows, this sets RecordIndex to -1.
        /// </summary>
        private void navigateLast()
        {
            if (m_DataSource != null)
            {
                m_DataSource.RecordIndex = m_DataSource.Data.Rows.Count - 1;

                if (!String.IsNullOrEmpty(getTextBoxValue(m_DataSource.RecordIndex, txtEquipmentid, m_AflDatabase.Columns["equipmentid"].MaxLength)))
                {
                    setLabelValues(m_DataSource.RecordIndex);
                    updateStatus();
                }
                else
                {
                    // if equipmentid is missing, clear the fields and display an error message in the status bar
                    ClearLabelValues();
                    updateStatusMissingEquipID();
                }
            }
        }

        /// <summary>
        /// Shows the table name and a one-based position. RecordIndex 0 of 25 rows shows "Record: 1
        /// of 25".
        /// </summary>
        private void updateStatus()
        {
            ssReview.Items.Clear();

            if ((m_DataSource != null) && (m_DataSource.Data != null))
            {
                ssReview.Items.Add(m_DataSource.Data.TableName + ",");

                ssReview.Items.Add("Record: " + Convert.ToString(m_DataSource.RecordIndex + 1) + " of " + m_DataSource.Data.Rows.Count.ToString());
            }
        }

        /// <summary>
        /// The same status as updateStatus, followed by the missing equipment id error text.
        /// </summary>
        private void updateStatusMissingEquipID()
        {
            ssReview.Items.Clear();

            if ((m_DataSource != null) && (m_DataSource.Data != null))
            {
                ssReview.Items.Add(m_DataSource.Data.TableName + ",");
                ssReview.Items.Add("Record: " + Convert.ToString(m_DataSource.RecordIndex + 1) + " of " + m_DataSource.Data.Rows.Count.ToString());
                ssReview.Items.Add("ERROR - Equipment ID is missing. This record will not be imported.");
            }
        }

        private void updateStatusInvalidDate()
        {
            ssReview.Items.Clear();

            if ((m_DataSource != null) && (m_DataSource.Data != null))
            {
                ssReview.Items.Add(m_DataSource.Data.TableName + ",");
                ssReview.Items.Add("Record: " + Convert.ToString(m_DataSource.RecordIndex + 1) + " of " + m_DataSource.Data.Rows.Count.ToString());
                ssReview.Items.Add("ERROR - Date of Assessment value is invalid.");
            }
        }

        /// <summary>
        /// Fills every "Mapped" control for one record by resolving each source text box's mapping
        /// through getTextBoxValue.
        /// </summary>
        private void setLabelValues(int recordIndex)
        {
            txtBoundaryMapped.Text = getTextBoxValue(recordIndex, txtBoundary);
            txtCategoryMapped.Text = getTextBoxValue(recordIndex, txtCategory);
            txtConditionMapped.Text = getTextBoxValue(recordIndex, txtCondition);
            txtEquipmentidMapped.Text = getTextBoxValue(recordIndex, txtEquipmentid);
            txtLimitedMapped.Text = getTextBoxValue(recordIndex, txtLimited);
            txtProhibitedMapped.Text = getTextBoxValue(recordIndex, txtProhibited);
            txtProjectMapped.Text = getTextBoxValue(recordIndex, txtProject);
            txtRatingMapped.Text = getTextBoxValue(recordIndex, txtRating);
            txtWorkingDistanceMapped.Text = getTextBoxValue(recordIndex, txtWorkingDistance);
            txtRestrictedMapped.Text = getTextBoxValue(recordIndex, txtRestricted);

            // Update the date of assessment
            try
            {
                // ParseExact accepts a value that matches any one of the formats in the array.
                // Convert.ToDateTime parses with the current culture. Both read at most 40
                // characters of the mapped value, as passed to getTextBoxValue.
                if (m_DateFormat!=null && m_DateFormat.GetLength(0)>0) {
                    dtpDateMapped.Value = DateTime.ParseExact(getTextBoxValue(recordIndex, dtpDate, 40), m_DateFormat, m_DateCultureInfo,
                                               System.Globalization.DateTimeStyles.None);
                } else {
                    dtpDateMapped.Value = Convert.ToDateTime(getTextBoxValue(recordIndex, dtpDate, 40));
                }
            }
            catch (System.Exception e)
            {
                // A date that cannot be cast or parsed shows the current date and time instead.
                // Any other exception is rethrown.
                if (e is System.InvalidCastException || e is System.FormatException)
                {
                    dtpDateMapped.Value = DateTime.Now;
                }
                else throw e;
            }

            // An integer value 0, 1 or 2 selects the danger, warning or caution text, and any
            // other integer gives a blank label. A non-integer value must equal one of those
            // translated words exactly, so "7" and "Danger " both leave the label blank.
            int danger_value = 0;

            // Update the danger level
            if (int.TryParse(getTextBoxValue(recordIndex, txtDangerLevel), out danger_value))
            {
                // Take it from the spreadsheet as an int 
                switch (danger_value)
                {
                    case 0:
                        lblDangerMapped.Text = m_MainControl.StringTable["danger"].ToString();
                        break;
                    case 1:
                        lblDangerMapped.Text = m_MainControl.StringTable["warning"].ToString();
                        break;
                    case 2:
                        lblDangerMapped.Text = m_MainControl.StringTable["caution"].ToString();
                        break;
                    default:
                        lblDangerMapped.Text = string.Empty;
                        break;
                }
            }
            else
            {
                // if value is not an int
                // let's check to see if it is a valid string
                if (String.Equals(getTextBoxValue(recordIndex, txtDangerLevel), m_MainControl.StringTable["danger"].ToString()))
                {
                    lblDangerMapped.Text = m_MainControl.StringTable["danger"].ToString();
                }
                else if (String.Equals(getTextBoxValue(recordIndex, txtDangerLevel), m_MainControl.StringTable["warning"].ToString()))
                {
                    lblDangerMapped.Text = m_MainControl.StringTable["warning"].ToString();
                }
                else if (String.Equals(getTextBoxValue(recordIndex, txtDangerLevel), m_MainControl.StringTable["caution"].ToString()))
                {
                    lblDangerMapped.Text = m_MainControl.StringTable["caution"].ToString();
                }
                else
                {
                    lblDangerMapped.Text = string.Empty;
                }
            }

            // Update Vac / Vdc and its value
            if (getCheckBoxValue(recordIndex, txtVac))
            {
                lblVacShockMapped.Text = m_MainControl.StringTable["vacshockhazardwhen"].ToString();
                txtVacMapped.Text = getTextBoxValue(recordIndex, txtVac);
            }
            else
            {
                lblVacShockMapped.Text = m_MainControl.StringTable["vdcshockhazardwhen"].ToString();
                txtVacMapped.Text = getTextBoxValue(recordIndex, txtVdc);
            }

            // Update the PPE Category label and text box
            txtPPECategoryMapped.Text = getTextBoxValue(recordIndex, txtPPECategory);

            // Update the PPE check boxes.

            for (int i = 0; i < clbPPE.Items.Count; ++i)
            {
                (clbPPE.Items[i] as PpeItem).Required = getCheckBoxValue(recordIndex, pPPE.Controls.Find("txt" + (clbPPE.Items[i] as PpeItem).Name, false)[0]);
                clbPPE.SetItemChecked(i, (clbPPE.Items[i] as PpeItem).Required);
            }

        }

        /// <summary>
        /// Resets the mapped preview: text boxes are emptied, the date becomes the current time,
        /// the danger label goes back to "danger" and every PPE check is cleared.
        /// </summary>
        private void ClearLabelValues()
        {
            txtBoundaryMapped.Text = string.Empty;
            txtCategoryMapped.Text = string.Empty;
            txtConditionMapped.Text = string.Empty;
            txtEquipmentidMapped.Text = string.Empty;
            txtLimitedMapped.Text = string.Empty;
            txtProhibitedMapped.Text = string.Empty;
            txtProjectMapped.Text = string.Empty;
            txtRatingMapped.Text = string.Empty;
            txtWorkingDistanceMapped.Text = string.Empty;
            txtRestrictedMapped.Text = string.Empty;
            txtVacMapped.Text = string.Empty;
            txtPPECategoryMapped.Text = string.Empty;
            dtpDateMapped.Value = DateTime.Now;
            lblDangerMapped.Text = m_MainControl.StringTable["danger"].ToString();

            for (int i = 0; i < clbPPE.Items.Count; ++i)
                clbPPE.SetItemChecked(i, false);
        }

        /// <summary>
        /// Copies a mapping's true or false value for one record into a CheckBox.
        /// </summary>
        private void setCheckBox(int recordIndex, TextBox chkSource, CheckBox chkMapped)
        {
            chkMapped.Checked = getCheckBoxValue(recordIndex, chkSource);
        }
    }
}

/*
 * Shows a dialog that previews and prints a module's records onto die-cut label sheets. Picking a
 * sheet in the model list sets the print document's paper size and the preview's sheet. The
 * print-range radio buttons, the single-record controls and the custom list decide which records,
 * and how many copies of each, go into m_PrintRecords. The preview (PaintDie) and the printer
 * (PrintDie) both draw through DrawDie, which passes one record to the module per die and reports
 * whether more remain. Build the form with the die-sheet collection, then set Module:
 * ConfigureForModule fills the field lists and the sheet list and draws the first preview.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
namespace oblavia
{
    /// <summary>
    /// Für das physische Drucken eines Dialogs ausgelegt.
    /// SampleCode: http://msdn.microsoft.com/en-us/library/system.drawing.printing.printpreviewdialog.printpreviewcontrol(v=vs.80).aspx
    /// </summary>
    public partial class frmPrintSheet : Form
    {
        #region Member Variables
        /// <summary>
        /// Document that the print button sends to the printer. When Document is assigned on Mono,
        /// this holds a clone, while the preview keeps the assigned instance.
        /// </summary>
        private DieSheetPrintDocument m_PrintDocument = null;
        private DieSheetCollection m_DieSheets = null;
        private DieSheet m_SelectedSheet = null;
        private IPrintDieCutSheets m_Module = null;
        /// <summary>
        /// Records taken from the module. Null means the module has no data source, so only the
        /// single "Current Label" mode is offered and null records are printed.
        /// </summary>
        private RecordCollection m_RecordsCache = null;
        /// <summary>
        /// Flat list with one entry per die to fill, in print order, rebuilt by
        /// CalculatePrintRecords. It stays null until the first calculation, and PageCount and the
        /// page-count handler check for that.
        /// </summary>
        private RecordCollection m_PrintRecords = null;
        #endregion

        #region Properties
        /// <summary>
        /// Wird auch  über "tlaPreview" hinweg für den physischen Druck verwendet
        /// </summary>
        public DieSheetPrintDocument Document
        {
            // Reads the preview's document, so it yields null if the preview holds a document of
            // another type.
            get { return ppcPreview.Document as DieSheetPrintDocument; }
            set
            {
                if (MonoSupport.IsRunningOnMono)
                {
                    // On Mono the printing copy is a separate object built by ClonePrintDocument,
                    // which carries over the settings and the event handlers.
                    m_PrintDocument = (DieSheetPrintDocument)ClonePrintDocument(value);
                }
                else
                {
                    m_PrintDocument = value;
                }

                // The preview always gets the assigned instance itself, whichever branch ran
                // above.
                ppcPreview.Document = value;
            }
        }

        /// <summary>
        /// Zugriff auf jeglichen PropertyGrid des "PrintPreviewControls"
        /// </summary>
        public DieSheetPrintPreviewControl PrintPreviewControl
        {
            get { return ppcPreview; }
        }

        /// <summary>
        /// Anzahl der benötigten Seiten.
        /// WICHTIG: Setzt die Initialisierung der Menge der Datenquellen voraus
        /// </summary>
        public int PageCount
        {
            get
            {
                if (m_PrintRecords != null)
                {
                    // The preview control turns the record count into pages; this form only
                    // supplies the count.
                    return ppcPreview.CalculatePageCount(m_PrintRecords.Count);
                }
                else
                {
                    // -1 signals that no print list has been calculated yet. frmPrintPreview_Shown
                    // treats any value below 1 as a single page.
                    return -1;
                }
            }
        }
        #endregion

        public frmPrintSheet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clones a print document.
        /// 
        /// Uses reflection and Mono does not have private members of .NET framework.
        /// </summary>
        /// <param name="printDocument">Stable print document.</param>
        /// <returns>A clone of the original printDocument.</returns>
        protected object ClonePrintDocument(PrintDocument printDocument)
        {
            // Builds a fresh DieSheetPrintDocument and copies settings onto it. PrinterSettings
            // and DefaultPageSettings are cloned, so changing them on the copy leaves the source
            // untouched.
            PrintDocument result = new DieSheetPrintDocument();

            result.PrinterSettings = (PrinterSettings)printDocument.PrinterSettings.Clone();
            result.DefaultPageSettings = (PageSettings)printDocument.DefaultPageSettings.Clone();
            result.DocumentName = printDocument.DocumentName;
            result.OriginAtMargins = printDocument.OriginAtMargins;

            if (MonoSupport.IsRunningOnMono)
            {
                // Event handlers live in non-public delegate fields. Copying those fields makes
                // the handlers already attached to the source (begin, page and end printing) fire
                // on the clone as well.
                CloneEvent("BeginPrint", result, printDocument);
                CloneEvent("PrintPage", result, printDocument);
                CloneEvent("EndPrint", result, printDocument);
            }

            return result;
        }

        /// <summary>
        /// This is a workaround because Mono does not have private members of .NET framework.
        /// </summary>
        /// <param name="eventName">The event which should be cloned.</param>
        /// <param name="clone">Cloned print document.</param>
        /// <param name="source">Source document.</param>
        protected void CloneEvent(string eventName, object clone, object source)
        {
            // Looks up a non-public instance field with exactly the event's name, declared on
            // PrintDocument itself. If no such field exists, field is null and the next line
            // throws.
            FieldInfo field = typeof(PrintDocument).GetField(eventName, BindingFlags.NonPublic | BindingFlags.Instance);
            // The same delegate object is shared, not duplicated, so source and clone end up
            // calling the same handler methods.
            object eventValue = field.GetValue(source);
            field.SetValue(clone, eventValue);
        }

        #region ToolStrip Events
        /// <summary>
        /// Handles the click event of the dropdown button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tssbtnZoom_ButtonClick(object sender, EventArgs e)
        {
            // Both the split button face and the "Auto" menu item lead here (see the designer
            // wiring). The check marks below keep exactly one zoom entry ticked.
            ppcPreview.AutoZoom = true;
            tsmiZoomAuto.Checked = true;
            tsmiZoom500.Checked = false;
            tsmiZoom200.Checked = false;
            tsmiZoom150.Checked = false;
            tsmiZoom100.Checked = false;
            tsmiZoom75.Checked = false;
            tsmiZoom50.Checked = false;
            tsmiZoom25.Checked = false;
            tsmiZoom10.Checked = false;
        }

        private void tsmiZoom500_Click(object sender, EventArgs e)
        {
            // Each fixed-zoom handler sets a scale factor where 1 means 100%, so 5 is 500%. It
            // then ticks only its own menu item.
            ppcPreview.Zoom = 5;
            tsmiZoomAuto.Checked = false;
            tsmiZoom500.Checked = true;
            tsmiZoom200.Checked = false;
            tsmiZoom150.Checked = false;
            tsmiZoom100.Checked = false;
            tsmiZoom75.Checked = false;
            tsmiZoom50.Checked = false;
            tsmiZoom25.Checked = false;
            tsmiZoom10.Checked = false;
        }

        private void tsmiZoom200_Click(object sender, EventArgs e)
        {
            ppcPreview.Zoom = 2;
            tsmiZoomAuto.Checked = false;
            tsmiZoom500.Checked = false;
            tsmiZoom200.Checked = true;
            tsmiZoom150.Checked = false;
            tsmiZoom100.Checked = false;
            tsmiZoom75.Checked = false;
            tsmiZoom50.Checked = false;
            tsmiZoom25.Checked = false;
            tsmiZoom10.Checked = false;
        }

        private void tsmiZoom150_Click(object sender, EventArgs e)
        {
            ppcPreview.Zoom = 1.5;
            tsmiZoomAuto.Checked = false;
            tsmiZoom500.Checked = false;
            tsmiZoom200.Checked = false;
            tsmiZoom150.Checked = true;
            tsmiZoom100.Checked = false;
            tsmiZoom75.Checked = false;
            tsmiZoom50.Checked = false;
            tsmiZoom25.Checked = false;
            tsmiZoom10.Checked = false;
        }

        private void tsmiZoom100_Click(object sender, EventArgs e)
        {
            ppcPreview.Zoom = 1;
            tsmiZoomAuto.Checked = false;
            tsmiZoom500.Checked = false;
            tsmiZoom200.Checked = false;
            tsmiZoom150.Checked = false;
            tsmiZoom100.Checked = true;
            tsmiZoom75.Checked = false;
            tsmiZoom50.Checked = false;
            tsmiZoom25.Checked = false;
            tsmiZoom10.Checked = false;
        }

        private void tsmiZoom75_Click(object sender, EventArgs e)
        {
            ppcPreview.Zoom = .75;
            tsmiZoomAuto.Checked = false;
            tsmiZoom500.Checked = false;
            tsmiZoom200.Checked = false;
            tsmiZoom150.Checked = false;
            tsmiZoom100.Checked = false;
            tsmiZoom75.Checked = true;
            tsmiZoom50.Checked = false;
            tsmiZoom25.Checked = false;
            tsmiZoom10.Checked = false;
        }

        private void tsmiZoom50_Click(object sender, EventArgs e)
        {
            ppcPreview.Zoom = .5;
            tsmiZoomAuto.Checked = false;
            tsmiZoom500.Checked = false;
            tsmiZoom200.Checked = false;
            tsmiZoom150.Checked = false;
            tsmiZoom100.Checked = false;
            tsmiZoom75.Checked = false;
            tsmiZoom50.Checked = true;
            tsmiZoom25.Checked = false;
            tsmiZoom10.Checked = false;
        }

        private void tsmiZoom25_Click(object sender, EventArgs e)
        {
            ppcPreview.Zoom = .25;
            tsmiZoomAuto.Checked = false;
            tsmiZoom500.Checked = false;
            tsmiZoom200.Checked = false;
            tsmiZoom150.Checked = false;
            tsmiZoom100.Checked = false;
            tsmiZoom75.Checked = false;
            tsmiZoom50.Checked = false;
            tsmiZoom25.Checked = true;
            tsmiZoom10.Checked = false;
        }

        private void tsmiZoom10_Click(object sender, EventArgs e)
        {
            ppcPreview.Zoom = .1;
            tsmiZoomAuto.Checked = false;
            tsmiZoom500.Checked = false;
            tsmiZoom200.Checked = false;
            tsmiZoom150.Checked = false;
            tsmiZoom100.Checked = false;
            tsmiZoom75.Checked = false;
            tsmiZoom50.Checked = false;
            tsmiZoom25.Checked = false;
            tsmiZoom10.Checked = true;
        }

        private void nudFirstPage_ValueChanged(object sender, EventArgs e)
        {
            // The box shows 1-based page numbers while StartPage is 0-based. For example, a
            // displayed 3 makes the preview start at page index 2.
            if (nudFirstPage.Value > 0)
            {
                ppcPreview.StartPage = (int)nudFirstPage.Value - 1;
            }
        }

        private void tsbtnPagesOne_Click(object sender, System.EventArgs e)
        {
            // Columns times Rows gives the number of pages shown at once: 1x1 here, 2x1, 3x1, 2x2
            // and 3x2 for the other buttons.
            ppcPreview.Columns = 1;
            ppcPreview.Rows = 1;
        }

        private void tsbtnPagesTwo_Click(object sender, System.EventArgs e)
        {
            ppcPreview.Columns = 2;
            ppcPreview.Rows = 1;
        }

        private void tsbtnPagesThree_Click(object sender, System.EventArgs e)
        {
            ppcPreview.Columns = 3;
            ppcPreview.Rows = 1;
        }

        private void tsbtnPagesFour_Click(object sender, System.EventArgs e)
        {
            ppcPreview.Columns = 2;
            ppcPreview.Rows = 2;
        }

        private void tsbtnPagesSix_Click(object sender, System.EventArgs e)
        {
            ppcPreview.Columns = 3;
            ppcPreview.Rows = 2;
        }

        private void frmPrintPreview_Shown(object sender, EventArgs e)
        {
            // Caps the page box when the form appears. PageCount is -1 before any calculation and
            // 0 with no records, and both cases give a maximum of 1.
            nudFirstPage.Maximum = (PageCount > 0) ? PageCount : 1;
        }
        #endregion
        #region Die-Cut Sheet Printing Specific Functions

        #region Public Methods
        public IPrintDieCutSheets Module
        {
            get { return m_Module; }
            set
            {
                // Assigning a module immediately runs ConfigureForModule, which reads
                // m_Module.Records, so a null value is not usable here.
                m_Module = value as IPrintDieCutSheets;
                ConfigureForModule();
            }
        }

        /// <summary>
        /// Constructor for preview dialog
        /// </summary>
        /// <param name="dieSheets">List of DieSheets to choose to print in dialog.</param>
        public frmPrintSheet(DieSheetCollection dieSheets)
        {
            // The sheet combo is refreshed before m_PrintDocument exists. This is harmless because
            // Module is still null, so RefreshDieSheetComboBoxes only clears the list. Selecting a
            // sheet later needs the document, which is created just below.
            InitializeComponent();

            m_DieSheets = dieSheets;
            RefreshDieSheetComboBoxes();

            // Prepare print preview control
            m_PrintDocument = new DieSheetPrintDocument();
            // BeginPrint recalculates the record list before each real print run. PrintPage draws
            // the records one page at a time.
            m_PrintDocument.BeginPrint += new PrintEventHandler(SetupDieCutSheetPrint);
            m_PrintDocument.PrintPage += new PrintPageEventHandler(PrintDie);

            // The preview control calls PaintDie for each die it draws. PageCountChanged lets the
            // form keep the page box in range.
            ppcPreview.PaintDie += new DieSheetPrintPreviewControl.DieSheetPaintDieEventHandler(PaintDie);
            ppcPreview.PageCountChanged += new EventHandler(ppcPreview_PageCountChanged);

            // Add event handlers
            nudSingle.ValueChanged += new EventHandler(RefreshPreviewEventHandler);
            // rbSingle also has a designer handler that enables its panel, so a toggle runs both
            // handlers.
            rbSingle.CheckedChanged += new EventHandler(RefreshPreviewEventHandler);
            rbCustom.CheckedChanged += new EventHandler(RefreshPreviewEventHandler);
            rbAll.CheckedChanged += new EventHandler(RefreshPreviewEventHandler);
            // Changing the chosen single record or its copy count rebuilds the print list and
            // repaints the preview.
            cmbSingleName.SelectedIndexChanged += new EventHandler(RefreshPreviewEventHandler);
        }

        /// <summary>
        /// Ensures not too many pages are requested for preview.
        /// 
        /// This is because GDI+ can use up a lot of GDI objects in high page counts,
        /// and therefore crash at about 20,000 GDI objects in use. It is better,
        /// from a 1st order look, to avoid allowing more pages to be previewed than
        /// may be effectively used.
        /// </summary>
        /// <param name="sender">Object which sent the event.</param>
        /// <param name="eventArgs">Event information.</param>
        private void ppcPreview_PageCountChanged(object sender, EventArgs eventArgs)
        {
            // Nothing can be clamped until CalculatePrintRecords has produced a list.
            if (m_PrintRecords == null)
            {
                return;
            }

            int numberOfPagesRequired = ppcPreview.CalculatePageCount(m_PrintRecords.Count);
            if (numberOfPagesRequired == 0)
            {
                // Zero pages is raised to one so the page box always keeps a valid range of at
                // least 1..1.
                numberOfPagesRequired = 1;
            }

            // The value is lowered before the maximum is reduced. For example, if the box shows 5
            // and 3 pages are now needed, it becomes 3 with a maximum of 3.
            nudFirstPage.Value = Math.Min(nudFirstPage.Value, ((numberOfPagesRequired == 0) ? 1 : numberOfPagesRequired));
            nudFirstPage.Maximum = numberOfPagesRequired;
        }
        #endregion

        public void ConfigureForModule()
        {
            // Records may be null (no data source), empty, or filled, and each case takes a
            // different path below.
            m_RecordsCache = m_Module.Records;

            if (m_RecordsCache != null)
            {
                if (m_RecordsCache.Count == 0)
                {
                    // With an empty data source the method returns here, so the sheet list and the
                    // preview are not refreshed by this call.
                    return;
                }

                // Set up comboboxes current for datasource
                cmbCustomField.Items.Clear();
                cmbSingleField.Items.Clear();
                int maxFieldWidth = 0;
                // Field choices come from the public properties of the first record's runtime
                // type. This assumes every record shares that type.
                foreach (PropertyInfo propertyInfo in m_RecordsCache[0].GetType().GetProperties())
                {
                    // This is a special case reserved for DataRecord objects.
                    if (propertyInfo.Name == "Copies" || propertyInfo.Name == "Id") continue;

                    // A DisplayNameAttribute, when present, supplies the label shown to the user.
                    // The property name itself is kept as the pair's Value and is used later as a
                    // binding member.
                    DisplayNameAttribute attribute = (DisplayNameAttribute) Attribute.GetCustomAttribute(propertyInfo, typeof(DisplayNameAttribute));
                    string displayName = (attribute == null) ? propertyInfo.Name : attribute.DisplayName;
                    Size textSize = TextRenderer.MeasureText(displayName, cmbCustomField.Font);
                    // Tracks the widest label so both field combos can be sized to fit it.
                    maxFieldWidth = Math.Max(textSize.Width, maxFieldWidth);
                    cmbCustomField.Items.Add(new KeyValuePair<string, string>(displayName, propertyInfo.Name));
                    cmbSingleField.Items.Add(new KeyValuePair<string, string>(displayName, propertyInfo.Name));
                }
                cmbCustomField.DisplayMember = "Key";
                cmbCustomField.ValueMember = "Value";
                // Setting SelectedIndex fires the field combo's SelectedIndexChanged handler,
                // which binds the matching name combo to the record cache.
                cmbCustomField.SelectedIndex = 0;
                cmbCustomField.Width = maxFieldWidth;

                cmbSingleField.DisplayMember = "Key";
                cmbSingleField.ValueMember = "Value";
                cmbSingleField.SelectedIndex = 0;
                cmbSingleField.Width = maxFieldWidth;
            }
            else
            {
                // Without records, only a single record can be printed, so the field and name
                // selectors and the other range modes are switched off. The name combo gets one
                // placeholder entry.
                cmbSingleField.Enabled = cmbSingleName.Enabled = rbAll.Enabled = rbCustom.Enabled = false;
                cmbSingleName.Items.Add("Current Label");
                cmbSingleName.SelectedIndex = 0;
            }

            // Module is now set, so the sheet list can be filtered by the module's die size.
            // Selecting a sheet then makes RefreshPrintPreview do its work.
            RefreshDieSheetComboBoxes();
            RefreshPrintPreview();
        }

        /// <summary>
        /// Reloads model combobox.
        /// </summary>
        public void RefreshDieSheetComboBoxes()
        {
            cmbModel.Items.Clear();
            if (Module != null)
            {
                foreach (DieSheet dieSheet in m_DieSheets)
                {
                    // Only sheets whose first die matches the module's die size are listed. Each
                    // sheet must therefore have at least one die.
                    if (dieSheet.Dies[0].Size == Module.DieSize)
                    {
                        cmbModel.Items.Add(dieSheet);
                    }
                }
                if (cmbModel.Items.Count > 0)
                {
                    // Selecting the first sheet fires cmbModel_SelectedIndexChanged, which
                    // configures paper size, the preview sheet and the size labels.
                    cmbModel.SelectedIndex = 0;
                }

                cmbModel.DisplayMember = "Model";
            }
        }

        /// <summary>
        /// Runs as the document's BeginPrint handler, so the list reflects the form's current
        /// choices at the moment printing starts.
        /// </summary>
        public void SetupDieCutSheetPrint(object sender, PrintEventArgs e)
        {
            // We need the records to be calculated before printing starts
            //  but all of these events might not be initialized yet...
            CalculatePrintRecords();

            // Stop printing attempt if there is nothing to print
            if (m_PrintRecords.Count == 0)
            {
                // Cancelling in BeginPrint stops the print job before any page is produced.
                e.Cancel = true;
            }
        }

        private void CalculatePrintRecords()
        {
            // The list is rebuilt from scratch on every call. If none of the branches below
            // matches, it stays empty.
            m_PrintRecords = new RecordCollection();
            int i;

            // Single
            if (rbSingle.Checked && m_RecordsCache == null)
            {
                // Without a data source, nudSingle.Value null entries are added; for example, 3
                // gives three dies, each drawn with a null record.
                for (i = 0; i < nudSingle.Value; i++)
                {
                    m_PrintRecords.Add(null);
                }
                return;
            }

            // Single From Cache
            else if (rbSingle.Checked && cmbSingleName.SelectedItem != null)
            {
                // The chosen record is repeated nudSingle.Value times, filling that many dies with
                // the same data.
                DataRecord selected = cmbSingleName.SelectedItem as DataRecord;
                for (i = 0; i < nudSingle.Value; i++)
                {
                    m_PrintRecords.Add(selected);
                }
                return;
            }

            // All
            else if (rbAll.Checked)
            {
                // Every cached record is printed once, in cache order.
                foreach (DataRecord record in m_RecordsCache)
                {
                    m_PrintRecords.Add(record);
                }
                return;
            }

            // Custom
            else if (rbCustom.Checked)
            {
                foreach (DataRecord record in m_RecordsCache)
                {
                    // Each record appears as many times as its Copies value, which the custom
                    // list's number boxes write. For example, A with Copies 2 and B with 0 gives
                    // [A, A].
                    for (int j = 0; j < record.Copies; j++)
                    {
                        m_PrintRecords.Add(record);
                    }
                }
                return;
            }
        }

        private bool DrawDie(int recordIndex, Graphics g)
        {
            if (m_PrintRecords != null && recordIndex < m_PrintRecords.Count)
            {
                // The module draws one record into the die's Graphics. Any positioning on the
                // sheet happens before this call.
                Module.PrintDie(m_PrintRecords[recordIndex] as DataRecord, g);

                // Returns true only while records remain after this one. For example, with 3
                // records, index 1 returns true and index 2 returns false.
                if (recordIndex + 1 >= m_PrintRecords.Count)
                {
                    // Hide overflow page if there are multiple printed labels, but not enough label data.
                    // Otherwise every page would be hidden.
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                // An index past the end, or no list at all, draws nothing and reports no more
                // data.
                return false;
            }
        }

        private void PrintDie(object sender, PrintPageEventArgs e)
        {
            DieSheetPrintDocument document = sender as DieSheetPrintDocument;
            // The record position comes from the document's own counter. The DrawDie result
            // becomes HasMorePages, which ends the print job after the last record.
            e.HasMorePages = DrawDie(document.RecordIndex, e.Graphics);
        }
        #endregion

        #region Print Preview Event Handlers & Painters
        /// <summary>
        /// Called by DieSheetPrintPreviewControl (and this) to print to its various outlets.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public bool PaintDie(object sender, DieSheetPrintPreviewControl.DieSheetPaintDieEventArgs e)
        {
            // The preview uses the same drawing path as the printer, so the preview matches the
            // printed output die for die.
            return DrawDie(e.RecordIndex, e.Graphics);
        }

        private void DrawDieBounds(Graphics g)
        {
            if (m_SelectedSheet != null)
            {
                foreach (Die die in m_SelectedSheet.Dies)
                {
                    // Saving and restoring the graphics state keeps each die's translation and
                    // rotation from adding up across the loop.
                    System.Drawing.Drawing2D.GraphicsState gs = g.Save();
                    g.TranslateTransform(die.X, die.Y);
                    // The die's Rotation is applied with its sign reversed, about the die's own
                    // origin after the translation.
                    g.RotateTransform(-die.Rotation);
                    g.DrawRectangle(Pens.Black, 0, 0, die.Width, die.Height);
                    g.Restore(gs);
                }
            }
        }
        #endregion

        #region Print Dialog Form Event Handlers
        private void cmbModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbModel.SelectedItem != null)
            {
                // Remembering the sheet here lets ConfigureDieSheetPrintDocument and
                // RefreshPrintPreview reuse it later.
                m_SelectedSheet = cmbModel.SelectedItem as DieSheet;

                // The custom paper takes the sheet's dimensions directly, and PaperSize uses
                // hundredths of an inch. Margins are zeroed so the dies map onto the whole page.
                m_PrintDocument.DefaultPageSettings.PaperSize = new PaperSize("CUSTOM", m_SelectedSheet.Width, m_SelectedSheet.Height);
                m_PrintDocument.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
                ppcPreview.DieSheet = m_SelectedSheet;

                // Dividing by 100 turns hundredths into inches for display. For example, a Width
                // of 850 shows as 8.5".
                lblSheetSize.Text = string.Format("{0}\" x {1}\"", (m_SelectedSheet.Width / 100f), (m_SelectedSheet.Height / 100f));
                lblDieSize.Text = string.Format("{0}\" x {1}\"", (m_SelectedSheet.Dies[0].Width / 100f), (m_SelectedSheet.Dies[0].Height / 100f));
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            PrintDialog printDialog = new PrintDialog();
            // The dialog and the document share one PrinterSettings object. The page range set
            // just below therefore appears in the dialog, and the user's choices flow back to the
            // document.
            printDialog.PrinterSettings = m_PrintDocument.PrinterSettings;
            printDialog.AllowSomePages = true;

            ConfigureDieSheetPrintDocument();
            // ToPage holds the computed page count, so 0 means the current range produced nothing
            // to print.
            if (m_PrintDocument.PrinterSettings.ToPage == 0)
            {
                MessageBox.Show("No pages to print within selected print range.", "Print error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (printDialog.ShowDialog() == DialogResult.OK)
            {
                int pageCount = ppcPreview.CalculatePageCount(m_PrintRecords.Count);
                // Rejects ranges beyond the computed page count or with From after To. For
                // example, with 4 pages, choosing pages 2 to 5 is refused.
                if (m_PrintDocument.PrinterSettings.ToPage > pageCount || m_PrintDocument.PrinterSettings.FromPage > pageCount || m_PrintDocument.PrinterSettings.FromPage > m_PrintDocument.PrinterSettings.ToPage)
                {
                    MessageBox.Show("Selected pages are outside the valid page range.", "Print error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Printing goes through MonoSupport rather than calling the document directly.
                MonoSupport.Print(m_PrintDocument);
            }
        }

        private void ConfigureDieSheetPrintDocument()
        {
            m_PrintDocument.DieSheet = m_SelectedSheet;
            m_PrintDocument.DefaultPageSettings.PaperSize = new PaperSize("CUSTOM", m_SelectedSheet.Width, m_SelectedSheet.Height);
            m_PrintDocument.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
            // The document is given the same disabled-cells set the preview holds.
            m_PrintDocument.DisabledCells = ppcPreview.DisabledCells;
            m_PrintDocument.PrinterSettings.FromPage = 1;
            // The range defaults to every page: 1 up to the page count for the current record
            // list.
            m_PrintDocument.PrinterSettings.ToPage = ppcPreview.CalculatePageCount(m_PrintRecords.Count);
            m_PrintDocument.DocumentName = "DraleZo - Die-Cut Sheet Printing";
        }
        #endregion

        #region Print Preview Setup
        /// <summary>
        /// Forces preview on args change
        /// </summary>
        private void RefreshPrintPreview()
        {
            // With no sheet chosen there is nothing to lay out, so the preview is left as it is.
            if (m_SelectedSheet != null)
            {
                // The document is reassigned and the records are recalculated before the page
                // count and repaint. The preview then draws from the current list.
                ppcPreview.Document = m_PrintDocument;
                CalculatePrintRecords();
                ppcPreview.CalculatePageCount(m_PrintRecords.Count);
                // Invalidate forces a repaint, which calls PaintDie again for each die.
                ppcPreview.Invalidate();
            }
        }

        /// <summary>
        /// Why does a problem show up if I don't create my own event handler? Anyway,
        /// this is here because if you don't do this, you'll inexplicably lose the
        /// changes on the page arguments for some reason after messing with them.
        /// </summary>
        private void RefreshPreviewEventHandler(object sender, EventArgs e)
        {
            RefreshPrintPreview();
        }

        private void rbCustom_CheckedChanged(object sender, EventArgs e)
        {
            // The custom-list panel is usable only while its mode is selected. The designer starts
            // it disabled.
            tlpCustom.Enabled = rbCustom.Checked;
        }

        private void rbSingle_CheckedChanged(object sender, EventArgs e)
        {
            tlpSingleRecord.Enabled = rbSingle.Checked;
        }

        private void cmbSingleField_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Binds the name combo to the whole record cache and shows each record by the chosen
            // property. For example, a field whose Value is "Name" lists records by their Name.
            cmbSingleName.DataSource = m_RecordsCache;
            cmbSingleName.DisplayMember = ((KeyValuePair<string, string>) cmbSingleField.SelectedItem).Value;
        }

        private void cmbField_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbCustomName.DataSource = m_RecordsCache;
            cmbCustomName.DisplayMember = ((KeyValuePair<string, string>) cmbCustomField.SelectedItem).Value;
        }

        private void btnAddRecord_Click(object sender, EventArgs e)
        {
            Control thisControl = null;
            // Walks the custom list's controls looking for a number box already bound to the
            // selected record. A record is therefore listed at most once, and picking it again
            // only focuses its existing entry.
            while ((thisControl = tlpCustomList.GetNextControl(thisControl, true)) != null)
            {
                NumericUpDown thisNud = thisControl as NumericUpDown;
                if (thisNud != null && thisNud.DataBindings[0].DataSource == cmbCustomName.SelectedItem)
                {
                    thisNud.Select();
                    thisNud.Select(0, thisNud.Text.Length);
                    return;
                }
            }

            Label label = new Label();
            NumericUpDown numericUpDown = new NumericUpDown();
            Button button = new Button();

            // The list starts with one empty row. New rows are added only once the first row holds
            // controls.
            if (tlpCustomList.GetControlFromPosition(0, 0) != null)
            {
                // The first row is "autowidth", which makes styling a pain so have to add a new one for each row after the first
                tlpCustomList.RowStyles.Add(new RowStyle());
                tlpCustomList.RowCount++;
            }

            label.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            label.TextAlign = ContentAlignment.MiddleLeft;
            label.AutoEllipsis = true;
            label.Text = cmbCustomName.Text;

            numericUpDown.Anchor = AnchorStyles.Left;
            numericUpDown.AutoSize = true;

            button.AutoSizeMode = AutoSizeMode.GrowAndShrink;

            // Binds the box's Value to the record's Copies with update mode Never. The record is
            // written only when nudCustomEntry_ValueChanged calls WriteValue.
            numericUpDown.DataBindings.Add("Value", cmbCustomName.SelectedItem, "Copies", false, DataSourceUpdateMode.Never);
            numericUpDown.ValueChanged += new EventHandler(nudCustomEntry_ValueChanged);

            button.Anchor = AnchorStyles.Left;
            button.AutoSize = true;
            button.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            button.Text = "Del";
            button.Click += new EventHandler(btnCustomEntry_Click);

            // With three columns, the label, number box and Del button fill one row left to right
            // in this order. btnCustomEntry_Click relies on that order.
            tlpCustomList.Controls.Add(label);
            tlpCustomList.Controls.Add(numericUpDown);
            tlpCustomList.Controls.Add(button);

            // Cause focus to quickly leave object and select its content
            numericUpDown.Value = 1;
            label.Select();

            RefreshPrintPreview();
        }

        private void nudCustomEntry_ValueChanged(object sender, EventArgs e)
        {
            (sender as NumericUpDown).DataBindings[0].WriteValue();
            RefreshPrintPreview();
        }

        private void btnCustomEntry_Click(object sender, EventArgs e)
        {
            Button button = sender as Button;
            // Steps backward from the Del button to reach its row's number box and then its label.
            // This depends on the controls having been added in label, box, button order.
            NumericUpDown numericUpDown = (NumericUpDown) tlpCustomList.GetNextControl(button, false);
            Label label = (Label) tlpCustomList.GetNextControl(numericUpDown, false);
            // Zeroing the count first writes Copies = 0 through the ValueChanged handler, so the
            // removed record drops out of the custom print list.
            numericUpDown.Value = 0;

            tlpCustomList.Controls.Remove(label);
            tlpCustomList.Controls.Remove(numericUpDown);
            tlpCustomList.Controls.Remove(button);

            label.Dispose();
            numericUpDown.Dispose();
            button.Dispose();

            if (tlpCustomList.RowCount != 1)
            {
                // Never goes below one row, matching the single row the list starts with.
                tlpCustomList.RowCount--;
            }

            RefreshPrintPreview();
        }
        #endregion
    }
}

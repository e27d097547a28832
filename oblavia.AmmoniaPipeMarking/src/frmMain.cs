using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using oblavia.AmmoniaPipeMarking.Properties;
using oblavia.PipeMarking;

namespace oblavia.AmmoniaPipeMarking
{
    /// <summary>
    /// Implements IPipeMarkerForm for the host. Print, PrintPreview, QuickPrint and PrintSign look
    /// at the selected tab and pass the arrow wrap tab to the embedded arrowWrap control.
    /// </summary>
    public class frmMain : Form, oblavia.PipeMarking.IPipeMarkerForm
    {
        /// <summary>
        /// Shares of the body text space: 70% for the substance name and 30% for the abbreviation.
        /// The two add up to 1, so together the text boxes fill bodyW.
        /// </summary>
        private const float MARKERBODY_SIZE = 0.7f;
        private const float COMPONENTS_SIZE = 0.3f;

        /// <summary>
        /// Pixel size of each arrow icon, used for the bitmaps drawn in bgwLoadArrows_DoWork and
        /// for the image list. On Windows the tile is 6 pixels larger than this.
        /// </summary>
        private const int TILE_SIZE = 30;

        /// <summary>
        /// Fractions of the band width or label height. HPADDING and VERT_MARGIN inset the printed
        /// template and its on-screen picture. HORZ_MARGIN and VERT_MARGIN space the bands inside
        /// the marker.
        /// </summary>
        private const float BANDWIDTH_HPADDING = 0.1f;
        private const float BANDWIDTH_VPADDING = 0.05f;
        private const float BANDWIDTH_HORZ_MARGIN = 0.05f;
        private const float BANDWIDTH_VERT_MARGIN = 0.05f;

        private const string MISSING_PARAMETERS = "Values for Supply Width, Font Height, Label Length, State/Pressure Width and Arrow Width must be greater than 0.";
        private const string NO_TEMPLATE_SELECTED = "Please select a template to print for this step.";
        /// <summary>
        /// DrawLabel shows this message when either side reaches 34100 hundredths of an inch, or
        /// when the area reaches 50000000 square hundredths, which is 5000 square inches.
        /// </summary>
        private const string LABEL_TOO_LARGE = "Label Sizes Greater than 5,000 Square Inches or More Than 342 Inches on a Side Cannot Be Displayed";
        private const string LABEL_BODY_TOO_SMALL = "Label Length is too small.\nPlease try a larger value.";
        private const string FIRST_INSTRUCTIONS = "Select a preset configuration from the drop-down list.\nOR\nInput values greater than zero for each textbox.";
        private const string BELOW_IIAR_STANDARDS_WARNING = "You have specified a value below IIAR minimum standards for the selected pipe diameter.  Do you want to apply this setting?";
        private const string STEP_2_MISSING_PARAMETERS = "This step requires Stock Width and State/Pressure Width to be set.\nPlease use the first tab to configure these settings.";

        /// <summary>
        /// Folders that hold the band images and the placeholder images, under modules beside the
        /// application. bgwLoadSymbols reads liq, vap, high and low from both of them.
        /// </summary>
        private readonly string PARTS_DIR = Path.Combine(Path.Combine(Application.StartupPath, "modules"), "Parts");
        private readonly string PLACEHOLDERS_DIR = Path.Combine(Path.Combine(Application.StartupPath, "modules"), "Placeholders");

        /// <summary>
        /// The host control, which supplies the printer X and Y offsets. It stays null when the
        /// form is built with the parameterless constructor, and then print pages get no offset.
        /// </summary>
        private MainControl m_Main = null;
        private string[] m_Args = null;

        /// <summary>
        /// Marker background colour. It is filled behind the label, swapped in for white in the
        /// arrow images, and given to the arrow wrap control as its background.
        /// </summary>
        private Color m_MarkerBackColor = Color.FromArgb(255, 207, 114, 19);

        /// <summary>
        /// Holds the chosen family and style. The draw methods swap in a copy sized to m_FontSize
        /// while they draw, then put this one back.
        /// </summary>
        private Font m_Font = null;
        /// <summary>
        /// Vertical offset returned by reference from FontSupport.GetFontInInches. The text Y is
        /// lowered by this amount so that capitals sit centred on the label.
        /// </summary>
        private int m_VerticalFontOffset = 0;
        /// <summary>
        /// Label height in hundredths of an inch, taken from the Supply Width box. m_DocWidth is
        /// the whole label length with its arrows, and m_BodyWidth is the length box alone.
        /// </summary>
        private int m_DocHeight = 0;
        private int m_DocWidth = 0;
        private int m_BodyWidth = 0;
        private int m_ArrowWidth = 0;
        private int m_BandWidth = 0;
        /// <summary>
        /// The letter height in hundredths of an inch, from the Font Height box. It is not a point
        /// size: 2.5 inches is stored as 250.
        /// </summary>
        private int m_FontSize = 0;
        /// <summary>
        /// Arrow images held in the same order as the image list and the list view items. Index 0
        /// is the blank "No Arrow" entry.
        /// </summary>
        private List<SvgImage> m_Arrows;
        private ImageList m_IconImageList = null;
        /// <summary>
        /// The unit the size boxes were last written in. It stays null until
        /// cbUnits_SelectedIndexChanged has run once.
        /// </summary>
        private MeasurementUnit m_PreviousUnit = null;
        /// <summary>
        /// Rebuilt for each job by the SetUp methods and by NewSignPrintDocument, each of which
        /// disposes the old document. The printer name is carried from one document to the next.
        /// </summary>
        private PrintDocument m_PrintDocument = null;
        /// <summary>
        /// Raised in frmMain_FormClosing so that the below-minimum prompts in the Leave handlers
        /// stay silent while the form closes.
        /// </summary>
        private bool m_IsClosing = false;
        /// <summary>
        /// Copies still to print in the callers' do-while loops. Each loop decrements it after a
        /// full pass over the tiles, or after one document.
        /// </summary>
        private int m_SpecialCopies = 1;
        /// <summary>
        /// The template images shown on the templates tab and printed from there. The Ph fields
        /// below are placeholders, drawn inside the marker bands and as the wrap direction
        /// pictures. All of them stay null until bgwLoadSymbols finds their files.
        /// </summary>
        private SvgImage m_SvgLiquid = null;
        private SvgImage m_SvgVapor = null;
        private SvgImage m_SvgHigh = null;
        private SvgImage m_SvgLow = null;
        private SvgImage m_SvgLiqPh = null;
        private SvgImage m_SvgVapPh = null;
        private SvgImage m_SvgHighPh = null;
        private SvgImage m_SvgLowPh = null;
        private SvgImage m_SvgLeftPh = null;
        private SvgImage m_SvgRightPh = null;
        /// <summary>
        /// Size of one sign page in hundredths. m_SupplyWidth is the stock width, which runs across
        /// the label height. m_SupplyHeight is the piece length, or the widest letter when printing
        /// letters.
        /// </summary>
        private int m_SupplyHeight = 0;
        private int m_SupplyWidth = 0;
        /// <summary>
        /// The strip that neighbouring tiles repeat, in hundredths. PrintMaxLengthPart subtracts it
        /// once per column.
        /// </summary>
        private int m_PrintSignOverlap = 0;
        /// <summary>
        /// The size of the tile grid: columns run along the label length and rows run across its
        /// height. m_CurrentPrintRow and m_CurrentPrintCol point at the next tile to print.
        /// </summary>
        private int m_NumRows = 0;
        private int m_NumColumns = 0;
        private int m_CurrentPrintRow = 0;
        private int m_CurrentPrintCol = 0;
        /// <summary>
        /// Raised by the page handlers when a real print stops after a row, so the caller's loop
        /// calls Print again for the next row.
        /// </summary>
        private bool m_PrintSignHasMoreRows = false;
        /// <summary>
        /// The letters of a page-per-letter sign, set by SetupPrintLetter.
        /// </summary>
        private string m_SignText = String.Empty;
        /// <summary>
        /// True between BeginPrint and EndPrint of any document, previews included. While it is
        /// set, drawing leaves out colour unless PrintFullColor is on, scales the text metrics and
        /// does not clip.
        /// </summary>
        private bool m_IsPrinting = false;
        /// <summary>
        /// Set at the start of each page handler from the print controller and cleared at its end,
        /// so drawing can tell a preview page from a paper page.
        /// </summary>
        private bool m_IsPreview = false;

        /// <summary>
        /// Minimum sizes for the selected diameter, taken from IiarSizes at the same index as
        /// cbDiameter. The Leave handlers compare the box values against it.
        /// </summary>
        private AmmoniaPipeMarkerSize m_IiarRecommendation = null;
        /// <summary>
        /// How deeply SuspendPnlPreview calls are nested. It is null while the Paint handler is
        /// hooked.
        /// </summary>
        private int? m_PnlPreviewSuspensions = null;

        private global::System.ComponentModel.IContainer components = null;

        private TabControl tcSteps;
        private TabPage tabBaseLabel;
        private TabPage tabTemplates;
        /// <summary>
        /// txtStockWidth is the Supply Width box and feeds m_DocHeight, the label height. txtLength
        /// feeds m_BodyWidth.
        /// </summary>
        private TextBox txtStockWidth;
        private Label lblStockWidth;
        private TextBox txtFontHeight;
        private Label lblFontHeight;
        private ComboBox cbUnits;
        private Label lblTextHeader;
        private ListBox lbComponents;
        private RadioButton rbPressureLow;
        private RadioButton rbPressureHigh;
        private RadioButton rbStateBoth;
        private RadioButton rbStateVapor;
        private RadioButton rbStateLiquid;
        private TextBox txtArrowWidth;
        private Label lblArrowHeight;
        private Label lblConversion;
        private GroupBox gbState;
        private GroupBox gbPressure;
        private ComboBox cbDiameter;
        private Label lblDiameter;
        private TextBox txtLength;
        private Label lblLength;
        private GroupBox gbArrows;
        private RadioButton rbArrowsRight;
        private RadioButton rbArrowsLeft;
        private RadioButton rbArrowsBoth;
        private Button btnEditCompList;
        private PictureBoxEx pbLow;
        private PictureBoxEx pbHigh;
        private PictureBoxEx pbVapor;
        private PictureBoxEx pbLiquid;
        private GroupBox gbMarkerType;
        private RadioButton rbMarkerComp;
        private RadioButton rbMarkerPipe;
        private ListBox lbMarkers;
        private Panel pnlStates;
        private GroupBox gbFlow;
        private PictureBoxEx pbFlowRightPH;
        private PictureBoxEx pbFlowLeftPH;
        private RadioButton rbFlowRight;
        private RadioButton rbFlowLeft;
        private RadioButton rbBaseArrowsNone;
        private RadioButton rbBaseArrowsBlank;
        private RadioButton rbBaseArrowsArrows;
        private Panel pnlArrowControls;
        private RadioButton rbTemplatePressure;
        private RadioButton rbTemplateVap;
        private RadioButton rbTemplateLiquid;
        private Label lblTemplateDimensions;
        private TextBox txtBandWidth;
        private Label lblBandWidth;
        private Panel pnlLiquid;
        private Panel pnlPressure;
        private Panel pnlVapor;
        private Panel pnlTemplateRadioButtons;
        private Label lblRatio;
        private Panel pnlPreview;
        private GroupBox gbArrowPrintOptions;
        private Label lblDisclaimer;
        private Label lblUnits;
        private TabPage tabArrowWrapping;
        private ArrowWrap arrowWrap;
        private ListView lvArrows;
        private System.ComponentModel.BackgroundWorker bgwLoadSymbols;
        private System.ComponentModel.BackgroundWorker bgwLoadArrows;

        /// <summary>
        /// Setting a font saves its family as the default, then rebuilds it at the current size. It
        /// tries bold first, then bold italic, then regular, because some families do not support
        /// every style and throw.
        /// </summary>
        public Font CurrentFont
        {
            get
            {
                // The font as chosen. Its size is replaced whenever the Font Height box changes.
                return m_Font;
            }
            set
            {
                // The family name is saved before the font is rebuilt. The new font keeps m_Font's
                // current size until setFontHeight resizes it below.
                Settings.Default.defaultFont = value.FontFamily.Name;
                if (MonoSupport.IsRunningOnMono)
                {
                    Settings.Default.SaveMono();
                }
                else
                {
                    Settings.Default.Save();
                }

                try
                {
                    m_Font = new Font(value.FontFamily, m_Font.Size, FontStyle.Bold);
                }
                catch
                {
                    try
                    {
                        m_Font = new Font(value.FontFamily, m_Font.Size, FontStyle.Bold | FontStyle.Italic);
                    }
                    catch
                    {
                        m_Font = new Font(value.FontFamily, m_Font.Size);
                    }
                }
                // Resizes the new family to the height typed in the box, so the preview shows the
                // typed height and not the font's old size.
                setFontHeight();
                pnlPreview.Refresh();
            }
        }

        /// <summary>
        /// No files are opened or saved here: Open, Save and SaveAs all return false, in line with
        /// MainControl's OpensFiles.
        /// </summary>
        public bool Open()
        {
            return false;
        }

        public bool Save()
        {
            return false;
        }

        public bool SaveAs()
        {
            return false;
        }

        #region Constructors
        /// <summary>
        /// Every constructor ends in InitializeInterface. This one leaves m_Args null.
        /// </summary>
        public frmMain(MainControl mc) : base()
        {
            m_Main = mc;
            InitializeInterface();
        }

        /// <summary>
        /// Without a MainControl, m_Main stays null and printed pages get no host offset.
        /// </summary>
        public frmMain() : base()
        {
            InitializeInterface();
        }

        /// <summary>
        /// The constructor that MainControl.Load uses. It keeps the host and the start-up
        /// arguments.
        /// </summary>
        public frmMain(MainControl mc, string[] args) : base()
        {
            m_Args = args;
            m_Main = mc;
            InitializeInterface();
        }
        #endregion

        #region Initialization and Load Methods
        /// <summary>
        /// Builds the font, the controls and the first print document, selects the saved unit,
        /// fills both lists from the data files and starts the symbol loader. frmMain_Load does the
        /// remaining setup once the form loads.
        /// </summary>
        private void InitializeInterface()
        {
            try
            {
                // The saved family is tried in bold first, then in italic if bold is not
                // available.
                m_Font = new Font(Settings.Default.defaultFont, 10, FontStyle.Bold);
            }
            catch
            {
                m_Font = new Font(Settings.Default.defaultFont, 10, FontStyle.Italic);
            }
            
            m_PreviousUnit = null;
            
            InitializeComponent();

            // A new PrintDocument starts on the system default printer. Its name is read just
            // below, before the preferred printer is applied.
            m_PrintDocument = new PrintDocument();
            // The preferred printer is applied on top of the system default, and that printer also
            // starts the arrow wrap document.
            string defaultPrinterName = m_PrintDocument.PrinterSettings.PrinterName;
            if (MonoSupport.IsRunningOnMono)
            {
                // Under Mono, the template radio captions start on a new line so they sit below
                // the check marks.
                rbTemplateLiquid.Text = Environment.NewLine + rbTemplateLiquid.Text;
                rbTemplatePressure.Text = Environment.NewLine + rbTemplatePressure.Text;
                rbTemplateVap.Text = Environment.NewLine + rbTemplateVap.Text;
            }

            MonoSupport.AssignPreferredPrinter(m_PrintDocument.PrinterSettings, Settings.Default.preferredprinter);

            // The arrow wrap control is given the same presets as the diameter list, the printer
            // in effect after the preference is applied, and the marker colour.
            arrowWrap.PipeMarkerSizes = AmmoniaPipeMarkerSize.DraleZoSizes;
            arrowWrap.InitializePrintDocument(m_PrintDocument.PrinterSettings.PrinterName);
            arrowWrap.WrapBackColor = m_MarkerBackColor;

            // The saved unit is matched by name because the list holds fresh unit objects.
            cbUnits.DataSource = MeasurementUnit.GetStandardUnits();
            if (oblavia.Properties.Settings.Default.defaultUnit != null)
            {
                // The standard units are fresh objects, so the saved unit is found by comparing
                // names. Selecting the match runs cbUnits_SelectedIndexChanged, which rereads the
                // size boxes and rewrites them in that unit.
                foreach (MeasurementUnit mUnit in cbUnits.Items)
                {
                    if (string.Equals(mUnit.Name, oblavia.Properties.Settings.Default.defaultUnit.Name))
                    {
                        cbUnits.SelectedItem = mUnit;
                        break;
                    }
                }
            }
            else
            {
                cbUnits.SelectedIndex = 0;
            }

            // These are the same files that MainControl copies the starting lists into and that
            // frmMain_FormClosing writes back.
            string COMP_FILE = Path.Combine(PathSupport.DraleZoDataPath, "apm_comp.cfg");
            string MARK_FILE = Path.Combine(PathSupport.DraleZoDataPath, "apm_mark.cfg");
            string tmpStr = Environment.NewLine;
            TextReader tr;
            String contents = String.Empty;

            // fills components listbox and sorts
            if (File.Exists(COMP_FILE))
            {
                // Each line of the file becomes one entry, empty lines included. The text is used
                // unchanged, so abbreviation entries keep their tab separator.
                using (tr = new StreamReader(COMP_FILE))
                {
                    while ((contents = tr.ReadLine()) != null)
                    {
                        lbComponents.Items.Add(contents);
                    }
                }
            }

            // fills markers listbox and sorts
            if (File.Exists(MARK_FILE))
            {
                using (tr = new StreamReader(MARK_FILE))
                {
                    while ((contents = tr.ReadLine()) != null)
                    {
                        lbMarkers.Items.Add(contents);
                    }
                }
            }

            // State and placeholder symbols load in the background. Until they arrive, the preview
            // draws without them.
            bgwLoadSymbols.RunWorkerAsync();

            if (MonoSupport.IsRunningOnMono)
            {
                // Under Mono the list boxes are repainted after wheel scrolling.
                lbComponents.MouseWheel += ListBoxMouseWheelInvalidate;
                lbMarkers.MouseWheel += ListBoxMouseWheelInvalidate;
            }
        }

        /// <summary>
        /// Hooked only under Mono, where it repaints the list box that was scrolled with the wheel.
        /// </summary>
        private void ListBoxMouseWheelInvalidate(object sender, MouseEventArgs e)
        {
            (sender as Control).Invalidate();
        }

        #endregion

        #region Printing and Print Preview

        /// <summary>
        /// Previews the current tab. For the base label, a printer that supports extended print
        /// gets the tiled document, and any other printer gets a single page.
        /// </summary>
        public void PrintPreview()
        {
            // The arrow wrap control runs its own preview.
            if (tcSteps.SelectedTab == tabArrowWrapping)
            {
                arrowWrap.PrintPreview();
            }
            else
            {
                // A new preview window is made for each call and disposed when it closes.
                using (frmPrintPreview currentPrintPreview = new frmPrintPreview())
                {
                    currentPrintPreview.Text = "Print Preview";

                    if (tcSteps.SelectedTab == tabBaseLabel)
                    {
                        // IsSupported is given the printer name and the label length m_DocWidth.
                        if (ExtendedPrint.IsSupported(m_PrintDocument.PrinterSettings.PrinterName, m_DocWidth))
                        {
                            // The tiled document replaces m_PrintDocument. It uses the label
                            // height as the stock width and the extended print defaults as the
                            // piece length and overlap. In preview every row goes into one
                            // document, because PrintSignMaxLength continues to the next row when
                            // m_IsPreview is set.
                            currentPrintPreview.Document = SetupPrintMaxLength(
                                m_DocHeight,
                                ExtendedPrint.DefaultMaxLength,
                                ExtendedPrint.DefaultOverlap,
                                m_PrintDocument.PrinterSettings);

                            ExtendedPrint.ConfigureForExtendedPrint(m_PrintDocument.PrinterSettings);
                        }
                        else
                        {
                            // The current printer name is read from the old document before it is
                            // disposed, so the rebuilt document keeps the same printer.
                            SetUpPrintDocumentForBaseLabel(m_PrintDocument.PrinterSettings.PrinterName);
                            currentPrintPreview.Document = m_PrintDocument;
                        }
                    }
                    else if (tcSteps.SelectedTab == tabTemplates)
                    {
                        // A template preview shows the selected template on one band-wide page.
                        SetUpPrintDocumentForParts(m_PrintDocument.PrinterSettings.PrinterName);
                        currentPrintPreview.Document = m_PrintDocument;
                    }

                    // The preview window is sized to the page plus an 80-pixel border. A page that
                    // fits inside the host is shown at 100%, and one that does not is clamped to
                    // the host's size.
                    currentPrintPreview.Width = currentPrintPreview.Document.DefaultPageSettings.Bounds.Width + 80;
                    currentPrintPreview.Height = currentPrintPreview.Document.DefaultPageSettings.Bounds.Height + 80;
                    if (currentPrintPreview.Document.DefaultPageSettings.Bounds.Height + 80 < this.Parent.Height && currentPrintPreview.Document.DefaultPageSettings.Bounds.Width + 80 < this.Parent.Width)
                    {
                        currentPrintPreview.PrintPreviewControl.Zoom = 1;
                    }
                    else
                    {
                        if (currentPrintPreview.Document.DefaultPageSettings.Bounds.Width + 80 > this.Parent.Width)
                        {
                            currentPrintPreview.Width = this.Parent.Width;
                        }
                        if (currentPrintPreview.Document.DefaultPageSettings.Bounds.Height + 80 > this.Parent.Height)
                        {
                            currentPrintPreview.Height = this.Parent.Height;
                        }
                    }
                    // Modal, so the preview is closed before the window is disposed.
                    currentPrintPreview.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Builds a new single-page document for the base label. If the named printer is not valid,
        /// the system default is used, and any change is saved as the preferred printer.
        /// </summary>
        public void SetUpPrintDocumentForBaseLabel(String printerName)
        {
            // The caller reads printerName from the old document before the call, so disposing the
            // document here loses nothing the rebuild needs.
            if (m_PrintDocument != null)
            {
                m_PrintDocument.Dispose();
                m_PrintDocument = null;
            }
            m_PrintDocument = new PrintDocument();
            try
            {
                m_PrintDocument.PrinterSettings.PrinterName = printerName;
            }
            catch (NullReferenceException)
            {
                ErrorLog.WriteToLog("Caught NullReferenceException while attempting to set printer name. This can occur on Linux when a printer matching the provided name does not exist.");
            }
            // A name that matches no installed printer leaves IsValid false, and the fallback
            // below handles it.
            if (!m_PrintDocument.PrinterSettings.IsValid)
            {
                // A new PrintDocument starts on the system default printer, so its name is used as
                // the fallback.
                m_PrintDocument.PrinterSettings.PrinterName = new PrintDocument().PrinterSettings.PrinterName;
            }
            // A valid printer that differs from the saved preference becomes the new preference
            // and is saved at once. Under Mono the saving goes through SaveMono instead.
            if (m_PrintDocument.PrinterSettings.PrinterName != Settings.Default.preferredprinter && m_PrintDocument.PrinterSettings.IsValid)
            {
                Settings.Default.preferredprinter = m_PrintDocument.PrinterSettings.PrinterName;
                if (MonoSupport.IsRunningOnMono)
                {
                    Settings.Default.SaveMono();
                }
                else
                {
                    Settings.Default.Save();
                }
            }
            // One page handler serves both base labels and templates. It picks what to draw from
            // the selected tab when each page is printed.
            m_PrintDocument.PrintPage += m_PrintDocument_PrintPage;
            m_PrintDocument.BeginPrint += m_PrintDocument_BeginPrint;
            m_PrintDocument.EndPrint += m_PrintDocument_EndPrint;
            // The job name seen in the print queue.
            m_PrintDocument.DocumentName = "DraleZo - " + Resources.modulename + " - Base Label";
            if (!MonoSupport.IsRunningOnMono)
            {
                m_PrintDocument.DefaultPageSettings.Landscape = true;
            }
            
            // PaperSize takes hundredths of an inch. Height and width are given in that order so
            // that, with Landscape, the label length runs across the page.
            m_PrintDocument.DefaultPageSettings.PaperSize = new PaperSize("CUSTOM", m_DocHeight, m_DocWidth);
            // The printer settings' own default paper is the label height by one band width, while
            // the page itself uses the full label size above.
            m_PrintDocument.PrinterSettings.DefaultPageSettings.PaperSize = new PaperSize("CUSTOM", m_DocHeight, m_BandWidth);
            m_PrintDocument.PrinterSettings.Copies = 1;
            // Margins are zero so that the whole custom page is available to the label.
            m_PrintDocument.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
        }

        /// <summary>
        /// Builds the template document the same way as the base label document. Only the job name
        /// and the page size differ.
        /// </summary>
        public void SetUpPrintDocumentForParts(String printerName)
        {
            if (m_PrintDocument != null)
            {
                m_PrintDocument.Dispose();
                m_PrintDocument = null;
            }
            m_PrintDocument = new PrintDocument();
            try
            {
                m_PrintDocument.PrinterSettings.PrinterName = printerName;
            }
            catch (NullReferenceException)
            {
                ErrorLog.WriteToLog("Caught NullReferenceException while attempting to set printer name. This can occur on Linux when a printer matching the provided name does not exist.");
            }
            if (!m_PrintDocument.PrinterSettings.IsValid)
            {
                m_PrintDocument.PrinterSettings.PrinterName = new PrintDocument().PrinterSettings.PrinterName;
            }
            if (m_PrintDocument.PrinterSettings.PrinterName != Settings.Default.preferredprinter && m_PrintDocument.PrinterSettings.IsValid)
            {
                Settings.Default.preferredprinter = m_PrintDocument.PrinterSettings.PrinterName;
                if (MonoSupport.IsRunningOnMono)
                {
                    Settings.Default.SaveMono();
                }
                else
                {
                    Settings.Default.Save();
                }
            }
            m_PrintDocument.PrintPage += m_PrintDocument_PrintPage;
            m_PrintDocument.BeginPrint += m_PrintDocument_BeginPrint;
            m_PrintDocument.EndPrint += m_PrintDocument_EndPrint;
            m_PrintDocument.DocumentName = "DraleZo - " + Resources.modulename + " - Physical State/Pressure Template";
            if (!MonoSupport.IsRunningOnMono)
            {
                m_PrintDocument.DefaultPageSettings.Landscape = true;
            }

            // A template page is one band wide and one label high.
            m_PrintDocument.DefaultPageSettings.PaperSize = new PaperSize("CUSTOM", m_DocHeight, m_BandWidth);
            m_PrintDocument.DefaultPageSettings.PrinterSettings.Copies = 1;
            m_PrintDocument.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
        }

        /// <summary>
        /// Raised for previews as well as for paper, because a preview also runs the document's
        /// print events.
        /// </summary>
        private void m_PrintDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            m_IsPrinting = true;
        }

        /// <summary>
        /// Under Mono, EndPrint waits for MonoSupport.PrintDelay before it returns, which also
        /// delays the next pass of the callers' copy and row loops.
        /// </summary>
        private void m_PrintDocument_EndPrint(object sender, PrintEventArgs e)
        {
            m_IsPrinting = false;
            if (MonoSupport.IsRunningOnMono)
            {
                Thread.Sleep(MonoSupport.PrintDelay);
            }
        }

        /// <summary>
        /// Page handler for one-page documents: a base label or a template, chosen by the selected
        /// tab. The graphics state is saved first and restored last, so the transforms set here do
        /// not carry over.
        /// </summary>
        private void m_PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            GraphicsState origState = e.Graphics.Save();
            // Read from the print controller on every page, because the same handler draws both
            // into a preview and onto paper.
            m_IsPreview = ((PrintDocument)sender).PrintController.IsPreview;
            // A portrait page is rotated -90 degrees about its bottom edge so the label's length
            // still runs along the page's long side. Under Mono, real printing also needs the
            // translate correction factor.
            if (!e.PageSettings.Landscape)
            {
                if (MonoSupport.IsRunningOnMono && !m_IsPreview)
                {
                    e.Graphics.SetTranslateFactor(MonoSupport.TranslateCorrection);
                    e.Graphics.TranslateTransform(0, e.PageBounds.Height * MonoSupport.TranslateCorrection, MatrixOrder.Prepend);
                }
                else
                {
                    e.Graphics.TranslateTransform(0, e.PageBounds.Height, MatrixOrder.Prepend);
                }
                // Because both transforms are prepended, points are rotated by -90 degrees first
                // and then moved down by the page height. Label x then runs up from the page's
                // bottom edge.
                e.Graphics.RotateTransform(-90, MatrixOrder.Prepend);
            }

            // The user's printer offsets from the host control are applied before drawing so every
            // page moves by the same amount.
            if (m_Main != null)
            {
                // Under Mono on paper, only the X offset is scaled by the correction factor.
                if (MonoSupport.IsRunningOnMono && !m_IsPreview)
                {
                    e.Graphics.TranslateTransform(m_Main.XOffset * MonoSupport.TranslateCorrection, m_Main.YOffset, MatrixOrder.Prepend);
                }
                else
                {
                    e.Graphics.TranslateTransform(m_Main.XOffset, m_Main.YOffset, MatrixOrder.Prepend);
                }
            }

            // A label with zero width or height is not drawn. The error message is shown and the
            // job is cancelled.
            if (m_DocWidth != 0 && m_DocHeight != 0)
            {
                if (tcSteps.SelectedTab == tabBaseLabel)
                {
                    if (rbMarkerPipe.Checked)
                    {
                        // Print graphics measure in hundredths of an inch by default, so the label
                        // is drawn at its true size from the page corner, and DrawPipeMarker's
                        // scale works out to 1.
                        if (e.PageSettings.Landscape)
                            DrawPipeMarker(e.Graphics, new Rectangle(e.PageBounds.Location, new Size(m_DocWidth, m_DocHeight)));
                        else
                            DrawPipeMarker(e.Graphics, new Rectangle(e.PageBounds.Location, new Size(m_DocWidth, m_DocHeight)));
                    }
                    else
                    {
                        if (e.PageSettings.Landscape)
                            DrawComponentMarker(e.Graphics, new Rectangle(e.PageBounds.Location, new Size(m_DocWidth, m_DocHeight)));
                        else
                            DrawComponentMarker(e.Graphics, new Rectangle(e.PageBounds.Location, new Size(m_DocWidth, m_DocHeight)));
                    }
                }
                else if (tcSteps.SelectedTab == tabTemplates)
                {
                    // Templates are drawn only while the templates tab is selected.
                    PrintParts(e);
                }
            }
            else
            {
                MessageBox.Show(MISSING_PARAMETERS, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
            // A base label or template is always a single page, so the flag is cleared and
            // m_IsPreview is reset for the next draw.
            e.HasMorePages = false;
            m_IsPreview = false;
            e.Graphics.Restore(origState);
        }

        /// <summary>
        /// Picks the picture box of the selected template. The pressure template follows the High
        /// or Low choice on the base tab, and the image in that picture box is what gets printed.
        /// </summary>
        private void PrintParts(PrintPageEventArgs e)
        {
            PictureBoxEx toPrint = null;
            if (rbTemplateLiquid.Checked)
            {
                toPrint = pbLiquid;
            }
            else if (rbTemplateVap.Checked)
            {
                toPrint = pbVapor;
            }
            else if (rbTemplatePressure.Checked && rbPressureLow.Checked)
            {
                toPrint = pbLow;
            }
            else if (rbTemplatePressure.Checked && rbPressureHigh.Checked)
            {
                toPrint = pbHigh;
            }

            if (toPrint != null)
            {
                // With full colour, the whole page is first filled with the template's background
                // colour.
                if (oblavia.Properties.Settings.Default.PrintFullColor)
                {
                    e.Graphics.Clear(toPrint.BackColor);
                }
                // The template image fills the band, less the padding on each side. The same
                // padding constants are applied on screen in tcSteps_SelectedIndexChanged, so the
                // print matches the on-screen template.
                e.Graphics.DrawImage(toPrint.Image, m_BandWidth * BANDWIDTH_HPADDING, m_DocHeight * BANDWIDTH_VERT_MARGIN, m_BandWidth * (1 - (2 * BANDWIDTH_HPADDING)), m_DocHeight * (1 - (2 * BANDWIDTH_VERT_MARGIN)));
            }
            else
            {
                // This happens when no template radio button is checked, or when none of the
                // checked combinations matches.
                MessageBox.Show(NO_TEMPLATE_SELECTED, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Shows the print dialog and prints the current tab. The arrow wrap tab prints through its
        /// own control.
        /// </summary>
        public void Print()
        {
            if (tcSteps.SelectedTab == tabArrowWrapping)
            {
                arrowWrap.Print();
            }
            else
            {
                using (PrintDialog printDialog = new PrintDialog())
                {
                    // Asks for the newer style of print dialog.
                    printDialog.UseEXDialog = true;

                    // The document is rebuilt before the dialog opens, so the dialog edits the
                    // document that will be printed.
                    if (tcSteps.SelectedTab == tabBaseLabel)
                    {
                        SetUpPrintDocumentForBaseLabel(m_PrintDocument.PrinterSettings.PrinterName);
                    }
                    else if (tcSteps.SelectedTab == tabTemplates)
                    {
                        SetUpPrintDocumentForParts(m_PrintDocument.PrinterSettings.PrinterName);
                    }

                    printDialog.Document = m_PrintDocument;
                    
                    // The dialog's default paper is set to the label size so it opens with the
                    // custom page already chosen.
                    printDialog.PrinterSettings.DefaultPageSettings.PaperSize = new PaperSize(m_PrintDocument.DefaultPageSettings.PaperSize.PaperName, m_PrintDocument.DefaultPageSettings.PaperSize.Width, m_PrintDocument.DefaultPageSettings.PaperSize.Height);
                    
                    // If the dialog leaves the printer's first paper size unchanged, the document
                    // takes the dialog's default paper size. The next line copies that size so the
                    // dialog starts with the label size.
                    PaperSize oldSize = m_PrintDocument.PrinterSettings.PaperSizes[0];
                    if (printDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        if (oldSize.Width == m_PrintDocument.PrinterSettings.PaperSizes[0].Width && oldSize.Height == m_PrintDocument.PrinterSettings.PaperSizes[0].Height)
                        {
                            m_PrintDocument.DefaultPageSettings.PaperSize = m_PrintDocument.PrinterSettings.DefaultPageSettings.PaperSize;
                        }
                        // After OK, a changed and valid printer becomes the saved preference, as
                        // in the SetUp methods.
                        if (m_PrintDocument.PrinterSettings.PrinterName != Settings.Default.preferredprinter && m_PrintDocument.PrinterSettings.IsValid)
                        {
                            Settings.Default.preferredprinter = m_PrintDocument.PrinterSettings.PrinterName;
                            if (MonoSupport.IsRunningOnMono)
                            {
                                Settings.Default.SaveMono();
                            }
                            else
                            {
                                Settings.Default.Save();
                            }
                        }
                        // A base label on an extended print printer is swapped for the tiled
                        // document built from the dialog's printer settings. NewSignPrintDocument
                        // takes the copy count and print range from those settings.
                        if (tcSteps.SelectedTab == tabBaseLabel
                            && ExtendedPrint.IsSupported(m_PrintDocument.PrinterSettings.PrinterName, m_DocWidth))
                        {
                            SetupPrintMaxLength(
                                m_DocHeight,
                                ExtendedPrint.DefaultMaxLength,
                                ExtendedPrint.DefaultOverlap,
                                printDialog.PrinterSettings);
                            ExtendedPrint.ConfigureForExtendedPrint(m_PrintDocument.PrinterSettings);

                            // If printer supports extended print, enable loop print
                            do
                            {
                                // Each Print call prints one row of tiles. The loop goes on while
                                // rows remain, and once more for each extra copy. For 2 copies of
                                // a one-row sign, the loop prints twice.
                                MonoSupport.Print(m_PrintDocument);
                            } while (m_PrintSignHasMoreRows || (--m_SpecialCopies > 0));
                        }
                        else if (ExtendedPrint.IsPrinterSupported(m_PrintDocument.PrinterSettings.PrinterName)
                            && Environment.OSVersion.Platform != PlatformID.Unix)
                        {
                            // For supported printers outside Unix, copies are printed as separate
                            // jobs rather than by the driver's copy count.
                            m_SpecialCopies = m_PrintDocument.PrinterSettings.Copies;
                            // The driver is told to print one copy, and the loop prints the
                            // document once for each copy asked for. With 3 copies, Print runs 3
                            // times.
                            m_PrintDocument.PrinterSettings.Copies = 1;
                            do
                            {
                                MonoSupport.Print(m_PrintDocument);
                            } while (--m_SpecialCopies > 0);
                        }
                        else
                        {
                            // Other printers, and all printers on Unix, print once with the
                            // driver's own copy count.
                            MonoSupport.Print(m_PrintDocument);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Compares width and height only. The paper names and kinds are not compared.
        /// </summary>
        public bool PaperSizesEqual(PaperSize a, PaperSize b)
        {
            if (a.Width == b.Width && a.Height == b.Height)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Prints the current tab without a dialog, on the printer the current document already
        /// holds.
        /// </summary>
        public void QuickPrint()
        {
            if (tcSteps.SelectedTab == tabBaseLabel)
            {
                // The tiled path takes its copy count and range from m_PrintDocument's own
                // settings, so the copy count becomes the number of tile passes.
                if (ExtendedPrint.IsSupported(m_PrintDocument.PrinterSettings.PrinterName, m_DocWidth))
                {
                    SetupPrintMaxLength(
                        m_DocHeight,
                        ExtendedPrint.DefaultMaxLength,
                        ExtendedPrint.DefaultOverlap,
                        m_PrintDocument.PrinterSettings);
                    ExtendedPrint.ConfigureForExtendedPrint(m_PrintDocument.PrinterSettings);

                    // If printer supports extended print, enable loop print
                    do
                    {
                        MonoSupport.Print(m_PrintDocument);
                    } while (m_PrintSignHasMoreRows || (--m_SpecialCopies > 0));
                }
                else
                {
                    // The base label document is rebuilt on every quick print, so any size change
                    // since the last print is picked up.
                    SetUpPrintDocumentForBaseLabel(m_PrintDocument.PrinterSettings.PrinterName);
                    if (ExtendedPrint.IsPrinterSupported(m_PrintDocument.PrinterSettings.PrinterName)
                        && Environment.OSVersion.Platform != PlatformID.Unix)
                    {
                        m_SpecialCopies = m_PrintDocument.PrinterSettings.Copies;
                        m_PrintDocument.PrinterSettings.Copies = 1;
                        do
                        {
                            MonoSupport.Print(m_PrintDocument);
                        } while (--m_SpecialCopies > 0);
                    }
                    else
                    {
                        MonoSupport.Print(m_PrintDocument);
                    }
                }
            }
            else if (tcSteps.SelectedTab == tabTemplates)
            {
                // Templates take the same copy handling as the base label.
                SetUpPrintDocumentForParts(m_PrintDocument.PrinterSettings.PrinterName);
                if (ExtendedPrint.IsPrinterSupported(m_PrintDocument.PrinterSettings.PrinterName)
                    && Environment.OSVersion.Platform != PlatformID.Unix)
                {
                    m_SpecialCopies = m_PrintDocument.PrinterSettings.Copies;
                    m_PrintDocument.PrinterSettings.Copies = 1;
                    do
                    {
                        MonoSupport.Print(m_PrintDocument);
                    } while (--m_SpecialCopies > 0);
                }
                else
                {
                    MonoSupport.Print(m_PrintDocument);
                }
            }
            else if (tcSteps.SelectedTab == tabArrowWrapping)
            {
                arrowWrap.QuickPrint();
            }
        }

        /// <summary>
        /// Prints the base label in tiles. The supply form sets the stock width, the piece length
        /// and the overlap, and then SetupPrintMaxLength builds the tiled document.
        /// </summary>
        public void PrintSign()
        {
            if (tcSteps.SelectedTab == tabBaseLabel)
            {
                // NewWidth starts at the label height, so by default one width of stock covers the
                // whole label and there is one row.
                frmSupplySize supplySizeForm = new frmSupplySize();
                supplySizeForm.NewWidth = m_DocHeight;
                supplySizeForm.DocHeight = m_DocHeight;
                supplySizeForm.DocWidth = m_DocWidth;
                // Both setup methods are handed to the form as delegates, so the form can build
                // the documents itself.
                supplySizeForm.SetupPrintLetter = SetupPrintLetter;
                supplySizeForm.SetupPrintMaxLength = SetupPrintMaxLength;
                // The extended print defaults for piece length and overlap are filled in only when
                // the form's printer supports extended print.
                if (ExtendedPrint.IsPrinterSupported(supplySizeForm.PrinterSettings.PrinterName))
                {
                    supplySizeForm.NewLength = ExtendedPrint.DefaultMaxLength;
                    supplySizeForm.NewOverlap = ExtendedPrint.DefaultOverlap;
                }
                if (supplySizeForm.ShowDialog() == DialogResult.OK)
                {
                    // The printer chosen in the form becomes the saved preference.
                    if (supplySizeForm.PrinterSettings != null)
                    {
                        Settings.Default.preferredprinter = supplySizeForm.PrinterSettings.PrinterName;
                        if (MonoSupport.IsRunningOnMono)
                        {
                            Settings.Default.SaveMono();
                        }
                        else
                        {
                            Settings.Default.Save();
                        }
                    }
                    // Letter printing puts one character on each page. Otherwise the label is cut
                    // into overlapping pieces.
                    if (supplySizeForm.Method == frmSupplySize.SignPrintMethod.Letter)
                    {
                        SetupPrintLetter(supplySizeForm.NewWidth, supplySizeForm.NewLength, supplySizeForm.NewOverlap, supplySizeForm.PrinterSettings);
                    }
                    else
                    {
                        SetupPrintMaxLength(supplySizeForm.NewWidth, supplySizeForm.NewLength, supplySizeForm.NewOverlap, supplySizeForm.PrinterSettings);
                    }
                    // Each call prints one row. The loop continues while rows remain and then
                    // repeats the whole set for each extra copy.
                    do
                    {
                        // Both setup methods reset the tile cursor, so the loop starts at the
                        // first tile.
                        MonoSupport.Print(m_PrintDocument);
                    } while (m_PrintSignHasMoreRows || (--m_SpecialCopies > 0));
                }
            }
            else if (tcSteps.SelectedTab == tabArrowWrapping)
            {
                arrowWrap.PrintSign();
            }
            else
            {
                // The templates tab has no sign printing.
                MessageBox.Show("Sign printing is not supported for this type of label.", "Print Sign Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Starts a new sign print document on the chosen printer (the default one when that is not
        /// valid), for its print range, at one copy per document.
        /// </summary>
        private void NewSignPrintDocument(PrinterSettings settings)
        {
            if (m_PrintDocument != null)
            {
                m_PrintDocument.Dispose();
                m_PrintDocument = null;
            }
            m_PrintDocument = new PrintDocument();
            try
            {
                m_PrintDocument.PrinterSettings.PrinterName = settings.PrinterName;
            }
            catch (NullReferenceException)
            {
                ErrorLog.WriteToLog("Caught NullReferenceException while attempting to set printer name. This can occur on Linux when a printer matching the provided name does not exist.");
            }
            // The print range is taken from the chosen settings. The name and copy count are
            // handled on the lines around it.
            m_PrintDocument.PrinterSettings.PrintRange = settings.PrintRange;
            // The requested copy count is kept here and the printer is set to one copy. The
            // callers' loops print the whole tile set once per copy, so the tiles of each copy
            // stay together.
            m_SpecialCopies = settings.Copies;
            m_PrintDocument.PrinterSettings.Copies = 1;
            // Validity is checked after the range and the copies are set, and the fallback changes
            // only the printer name.
            if (!m_PrintDocument.PrinterSettings.IsValid)
            {
                m_PrintDocument.PrinterSettings.PrinterName = new PrintDocument().PrinterSettings.PrinterName;
            }
        }

        /// <summary>
        /// Overload for callers that do not need the grid size.
        /// </summary>
        public PrintDocument SetupPrintMaxLength(
            int width, int length, int overlap, PrinterSettings settings)
        {
            int rows, cols;
            return SetupPrintMaxLength(width, length, overlap, settings, out rows, out cols);
        }

        /// <summary>
        /// Builds the tiled base label document. width is the stock width across the label height,
        /// length is the longest piece the printer takes, and overlap is the strip repeated between
        /// pieces, all in hundredths. The returned document is also the new m_PrintDocument, and
        /// its page handler is PrintSignMaxLength.
        /// </summary>
        public PrintDocument SetupPrintMaxLength(
            int width, int length, int overlap, PrinterSettings settings, out int rows, out int cols)
        {
            NewSignPrintDocument(settings);
            // A changed and valid printer is saved as the preference, as in the other setup
            // methods.
            if (m_PrintDocument.PrinterSettings.PrinterName != Settings.Default.preferredprinter && m_PrintDocument.PrinterSettings.IsValid)
            {
                Settings.Default.preferredprinter = m_PrintDocument.PrinterSettings.PrinterName;
                if (MonoSupport.IsRunningOnMono)
                {
                    Settings.Default.SaveMono();
                }
                else
                {
                    Settings.Default.Save();
                }
            }
            // Each call starts from a new document, so the handlers are hooked only once per
            // document.
            m_PrintDocument.PrintPage += PrintSignMaxLength;
            m_PrintDocument.BeginPrint += m_PrintDocument_BeginPrint;
            m_PrintDocument.EndPrint += m_PrintDocument_EndPrint;
            m_PrintDocument.QueryPageSettings += PrintSignMaxLengthPageSettings;
            m_PrintDocument.DocumentName = "DraleZo - " + Resources.modulename + " - Base Label";

            // Calculate ideal length based on a stock length of 
            int stockLength = m_DocWidth;
            // Splits the label length into the fewest pieces of at most the requested length, with
            // neighbours overlapping, and then spreads any slack evenly so every piece is the same
            // length. For example, a length of 4000 with pieces of 1200 and an overlap of 100
            // gives numLabels = ceil(2800 / 1100) = 3 extra pieces.
            int numLabels = (int)Math.Ceiling((double)(stockLength - length) / (length - overlap));
            // This is the stock left after the first piece and numLabels overlapped pieces. It is
            // usually negative. In the example it is 4000 - (1200 + 1100 * 3) = -500.
            int usedStockLength = stockLength - (length + (length - overlap) * numLabels);
            // The slack is shared across all numLabels + 1 pieces. In the example that is -500 / 4
            // = -125, so each piece is 1075, and 1075 + 3 * 975 = 4000 exactly.
            int remainder = usedStockLength / (numLabels + 1);
            // Adding the negative share shortens the requested piece: 1200 - 125 = 1075 in the
            // example. A label shorter than one piece gives numLabels 0, and the piece shrinks to
            // the label: a 1000 label with 1200 pieces gives one piece of 1000.
            int newLength = length + remainder;

            // These feed the page size below, the grid counts, and the shifts in
            // PrintMaxLengthPart.
            m_SupplyHeight = newLength;
            m_SupplyWidth = width;
            m_PrintSignOverlap = overlap;

            // The label's length is m_DocWidth and its height is m_DocHeight. On the sign, the
            // label height runs across the stock.
            int pipeWrapLength = m_DocWidth;
            int pipeWrapWidth = m_DocHeight;
            // Columns run along the label length and rows across its height. Each column after the
            // first adds the piece length less the overlap. In the example there are
            // ceil((4000 - 100) / 975) = 4 columns, and a 400 high label on 400 wide stock has 1 row.
            m_NumColumns = (int)Math.Ceiling((double)(pipeWrapLength - m_PrintSignOverlap) / (double)(m_SupplyHeight - m_PrintSignOverlap));
            // A label 500 high on stock 400 wide needs 2 rows, and the second row is drawn shifted
            // up by 400.
            m_NumRows = (int)Math.Ceiling((double)pipeWrapWidth / (double)m_SupplyWidth);

            m_SupplyHeight = newLength;

            if (!MonoSupport.IsRunningOnMono)
            {
                m_PrintDocument.DefaultPageSettings.Landscape = true;
            }
            
            // The page is the stock width by the shortened piece length, in hundredths of an inch.
            // Landscape on Windows turns it so the length runs across the page.
            m_PrintDocument.DefaultPageSettings.PaperSize = new PaperSize("DS_SignPrint", width, newLength);
            m_PrintDocument.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
            // Margins are zeroed on both the page defaults and the printer defaults, so every tile
            // starts at the page corner.
            m_PrintDocument.PrinterSettings.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);

            // The tile cursor starts at the first tile because PrintSignMaxLength advances it
            // across separate Print calls.
            m_CurrentPrintRow = 0;
            m_CurrentPrintCol = 0;

            // The out parameters report the grid, so the supply form can show the number of
            // pieces.
            rows = m_NumRows;
            cols = m_NumColumns;
            return m_PrintDocument;
        }

        /// <summary>
        /// Overload for callers that do not need the grid size.
        /// </summary>
        public PrintDocument SetupPrintLetter(
            int width, int length, int overlap, PrinterSettings settings)
        {
            int rows, cols;
            return SetupPrintLetter(width, length, overlap, settings, out rows, out cols);
        }

        /// <summary>
        /// Sets up a sign printed one letter per page: the marker's text (the abbreviation and
        /// "AMMONIA", or the component name) at the marker's font height, in black. Each page is
        /// the supply width by the widest letter; a label taller than the supply width takes more
        /// rows. Length and overlap are not used.
        /// </summary>
        public PrintDocument SetupPrintLetter(
            int width, int length, int overlap, PrinterSettings settings, out int rows, out int cols)
        {
            // Starts a new document on the chosen printer and takes its copy count from the chosen
            // settings.
            NewSignPrintDocument(settings);
            m_PrintDocument.PrintPage += PrintSignLetter;
            m_PrintDocument.BeginPrint += m_PrintDocument_BeginPrint;
            m_PrintDocument.EndPrint += m_PrintDocument_EndPrint;
            m_PrintDocument.DocumentName = "DraleZo - " + Resources.modulename + " - Base Label";

            // The text is rebuilt from the current selection on every call, so the sign follows
            // the list choice made before setup.
            m_SignText = String.Empty;
            if (rbMarkerPipe.Checked && lbComponents.SelectedIndex != -1)
            {
                // Only the part of the entry before the tab is used, and an entry with no tab is
                // used whole. An entry "ABC" followed by a tab and a description gives "ABC
                // AMMONIA".
                int tab = lbComponents.Text.IndexOf('\t');
                m_SignText = ((tab >= 0 ? lbComponents.Text.Substring(0, tab) : lbComponents.Text) + " AMMONIA").Trim();
            }
            else if (rbMarkerComp.Checked && lbMarkers.SelectedIndex != -1)
            {
                // Component names are upper-cased, as DrawComponentMarker prints them.
                m_SignText = lbMarkers.Text.ToUpper();
            }

            // Letters are measured in pixels at the marker's font height and turned into the
            // page's hundredths of an inch by the resolution (Mono's MeasureString ignores
            // PageUnit).
            int letterLength = 0;
            // The font size in points is the letter height in hundredths times 72 / 100, so a
            // height of 250 gives 180 points.
            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font signFont = new Font(m_Font.FontFamily, (float)(m_FontSize / 100.0 * 72), m_Font.Style, GraphicsUnit.Point))
            {
                foreach (char c in m_SignText)
                {
                    // Each letter's width is turned from pixels into hundredths and rounded up:
                    // 150 pixels at 96 dpi gives ceil(156.25) = 157. Spaces count too, and the
                    // widest character sets the page length for every page.
                    letterLength = Math.Max(letterLength, (int)Math.Ceiling(g.MeasureString(c.ToString(), signFont, PointF.Empty, StringFormat.GenericTypographic).Width / g.DpiX * 100));
                }
            }

            // The page is the stock width by the widest letter. There is one column per character,
            // spaces included.
            m_SupplyWidth = width;
            m_SupplyHeight = letterLength;
            m_NumColumns = m_SignText.Length;
            // Rows cover the label height in stock widths, rounded up: a label 500 high on stock
            // 400 wide takes 2.
            m_NumRows = (int)Math.Ceiling((double)m_DocHeight / m_SupplyWidth);

            if (!MonoSupport.IsRunningOnMono)
            {
                m_PrintDocument.DefaultPageSettings.Landscape = true;
            }
            // Page size in hundredths, in the same width-by-length order as the tiled document.
            m_PrintDocument.DefaultPageSettings.PaperSize = new PaperSize("DS_SignPrint", width, letterLength);
            m_PrintDocument.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
            m_PrintDocument.PrinterSettings.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);

            // The letter cursor starts at the first letter of the first row.
            m_CurrentPrintRow = 0;
            m_CurrentPrintCol = 0;

            rows = m_NumRows;
            cols = m_NumColumns;
            return m_PrintDocument;
        }

        /// <summary>
        /// Prints the current letter, moved up by one supply width per row, and advances through
        /// the letters, then the rows, as PrintSignMaxLength does with its tiles.
        /// </summary>
        private void PrintSignLetter(object sender, PrintPageEventArgs e)
        {
            // Read from the print controller, because the row handling below differs between
            // preview and paper.
            m_IsPreview = ((PrintDocument)sender).PrintController.IsPreview;
            GraphicsState origState = e.Graphics.Save();
            if (!e.PageSettings.Landscape)
            {
                // Turns the page the same way as the other page handlers do, so the letter's width
                // runs along the page length.
                TurnPortraitPage(e);
            }
            // The host offsets move every letter page by the same amount.
            if (m_Main != null)
            {
                e.Graphics.TranslateTransform(m_Main.XOffset, m_Main.YOffset);
            }
            // Each row moves the drawing up by one stock width, so row 1 shows the part of the
            // letter that lies between one and two stock widths from the top.
            e.Graphics.TranslateTransform(0, -m_SupplyWidth * m_CurrentPrintRow);

            // An empty sign text gives zero columns. The single page is then left blank and the
            // cursor resets.
            if (m_CurrentPrintCol < m_SignText.Length)
            {
                using (Font signFont = new Font(m_Font.FontFamily, (float)(m_FontSize / 100.0 * 72), m_Font.Style, GraphicsUnit.Point))
                {
                    string letter = m_SignText[m_CurrentPrintCol].ToString();
                    SizeF size = e.Graphics.MeasureString(letter, signFont, PointF.Empty, StringFormat.GenericTypographic);
                    // The letter is centred across the page length (m_SupplyHeight) and down the
                    // full label height (m_DocHeight). The row shift above picks which strip of it
                    // lands on the page.
                    e.Graphics.DrawString(letter, signFont, Brushes.Black,
                        (m_SupplyHeight - size.Width) / 2, (m_DocHeight - size.Height) / 2, StringFormat.GenericTypographic);
                }
            }
            // The state is restored before the cursor moves, so the next page starts from an
            // untransformed graphics.
            e.Graphics.Restore(origState);

            // Advances the cursor the same way as PrintSignMaxLength: along the columns, then to
            // the next row, with a paper print ending after each row.
            m_CurrentPrintCol++;
            if (m_CurrentPrintCol < m_NumColumns)
            {
                e.HasMorePages = true;
            }
            else
            {
                m_CurrentPrintRow++;
                if (m_CurrentPrintRow < m_NumRows)
                {
                    m_CurrentPrintCol = 0;
                    if (m_IsPreview)
                    {
                        e.HasMorePages = true;
                    }
                    else
                    {
                        m_PrintSignHasMoreRows = true;
                        e.HasMorePages = false;
                    }
                }
                else
                {
                    m_PrintSignHasMoreRows = false;
                    e.HasMorePages = false;
                    m_CurrentPrintRow = 0;
                    m_CurrentPrintCol = 0;
                }
            }
            m_IsPreview = false;
        }

        /// <summary>
        /// Turns the drawing by -90 degrees on a page that is not landscape, so the label's length
        /// runs up the page, as m_PrintDocument_PrintPage does.
        /// </summary>
        private void TurnPortraitPage(PrintPageEventArgs e)
        {
            // Under Mono on paper, the translate factor is set on the graphics and the page height
            // is scaled by the same correction.
            if (MonoSupport.IsRunningOnMono && !m_IsPreview)
            {
                e.Graphics.SetTranslateFactor(MonoSupport.TranslateCorrection);
                e.Graphics.TranslateTransform(0, e.PageBounds.Height * MonoSupport.TranslateCorrection, MatrixOrder.Prepend);
            }
            else
            {
                e.Graphics.TranslateTransform(0, e.PageBounds.Height, MatrixOrder.Prepend);
            }
            // The rotation is prepended after the translation, so points are rotated first and
            // then moved down by the page height.
            e.Graphics.RotateTransform(-90, MatrixOrder.Prepend);
        }

        private void PrintSignMaxLengthPageSettings(object sender, QueryPageSettingsEventArgs e)
        {
        }

        /// <summary>
        /// Advances through the grid of tiles, columns first. Preview shows every row in one
        /// document. A real print ends the job after each row and sets m_PrintSignHasMoreRows, so
        /// the caller's loop calls Print again for the next row.
        /// </summary>
        private void PrintSignMaxLength(object sender, PrintPageEventArgs e)
        {
            // Read on each page, because preview and paper treat the end of a row differently.
            m_IsPreview = ((PrintDocument)sender).PrintController.IsPreview;

            // Draws the current tile before the cursor moves.
            PrintMaxLengthPart(sender, e);

            m_CurrentPrintCol++;
            if (m_CurrentPrintCol < m_NumColumns)
            {
                // Further columns in the same row always continue within the same job.
                e.HasMorePages = true;
            }
            else
            {
                m_CurrentPrintRow++;
                if (m_CurrentPrintRow < m_NumRows)
                {
                    // A preview keeps going, so it shows every tile. On paper the job stops here,
                    // and the caller's loop prints again with the cursor already on the next row.
                    m_CurrentPrintCol = 0;
                    if (m_IsPreview)
                    {
                        e.HasMorePages = true;
                    }
                    else
                    {
                        m_PrintSignHasMoreRows = true;
                        e.HasMorePages = false;
                    }
                }
                else
                {
                    // After the last row the cursor resets, so the next copy in the caller's loop
                    // starts again from the first tile.
                    m_PrintSignHasMoreRows = false;
                    e.HasMorePages = false;
                    m_CurrentPrintRow = 0;
                    m_CurrentPrintCol = 0;
                }
            }
            m_IsPreview = false;
        }

        /// <summary>
        /// Draws the whole label shifted so that only the current tile falls on the page. Each
        /// column moves left by the page width, less the driver's rounding error, and then back by
        /// the overlap, so neighbouring tiles repeat that strip.
        /// </summary>
        private void PrintMaxLengthPart(object sender, PrintPageEventArgs e)
        {
            // Saved so that the turn and the tile shift are undone after the tile is drawn.
            GraphicsState origState = e.Graphics.Save();

            // A page that is not landscape (on Mono the page keeps its orientation) is turned as
            // in m_PrintDocument_PrintPage, and its length is then its height.
            int pageLength = e.PageBounds.Width;
            // A landscape page keeps its width as the length, because Landscape already runs the
            // length across the page.
            if (!e.PageSettings.Landscape)
            {
                TurnPortraitPage(e);
                pageLength = e.PageBounds.Height;
            }

            // ExtendedPrint gives the driver's rounding error for this printer and page length,
            // and it is taken off each column's advance.
            double roundError = ExtendedPrint.CalculateRoundingError(
                e.PageSettings.PrinterSettings.PrinterName,
                pageLength);

            // The shift grows with the column: column 2 on a 1075 page with a 100 overlap moves
            // left by 2 * 1075 - 2 * 100 = 1950, before the rounding correction.
            e.Graphics.TranslateTransform(
                -((pageLength - (float)roundError) * m_CurrentPrintCol
                    - m_PrintSignOverlap * m_CurrentPrintCol),
                -m_SupplyWidth * m_CurrentPrintRow);
            // The whole label is drawn at full size from the shifted origin, and whatever falls
            // outside the page is not printed.
            if (rbMarkerPipe.Checked)
            {
                DrawPipeMarker(e.Graphics, new RectangleF(0, 0, m_DocWidth, m_DocHeight));
            }
            else
            {
                DrawComponentMarker(e.Graphics, new RectangleF(0, 0, m_DocWidth, m_DocHeight));
            }

            e.Graphics.Restore(origState);
        }
        #endregion

        #region Label Drawing
        /// <summary>
        /// Public way to repaint the preview from outside the form.
        /// </summary>
        public void refreshLabel()
        {
            pnlPreview.Refresh();
        }

        /// <summary>
        /// Draws the preview in priority order: an instruction screen while any required size is
        /// zero or less (the arrow width only for a pipe marker with arrows; a component marker
        /// has none), a size warning for labels too large, a warning when the pipe body cannot
        /// fit its bands, and otherwise the marker itself.
        /// </summary>
        private void DrawLabel(Graphics g, RectangleF destRect)
        {
            // All sizes are hundredths of an inch, so any box left at 0 (for example, with the
            // Custom preset) shows the instructions instead of a label.
            if (m_DocHeight <= 0 || m_BodyWidth <= 0 || m_BandWidth <= 0 || m_FontSize <= 0 || (m_ArrowWidth <= 0 && !rbBaseArrowsNone.Checked && rbMarkerPipe.Checked))
            {
                StringFormat format = new StringFormat();
                format.LineAlignment = StringAlignment.Center;
                format.Alignment = StringAlignment.Center;
                g.Clear(SystemColors.GrayText);
                // The instructions are centred on the whole panel, not on destRect.
                g.DrawString(FIRST_INSTRUCTIONS, new Font("Arial", 22), Brushes.Black, pnlPreview.ClientRectangle, format);
            }
            else if (m_DocHeight >= 34100 || m_DocWidth >= 34100 || (m_DocHeight * m_DocWidth >= 50000000))
            {
                StringFormat format = new StringFormat();
                format.LineAlignment = StringAlignment.Center;
                format.Alignment = StringAlignment.Center;
                // The panel is stretched down to the disclaimer label to make room for the
                // message.
                pnlPreview.Height = lblDisclaimer.Top - pnlPreview.Top;
                g.Clear(SystemColors.GrayText);
                g.DrawString(LABEL_TOO_LARGE, new Font("Arial", 30), Brushes.Black, pnlPreview.ClientRectangle, format);
                g.Dispose();
            }
            else
            {
                // The body-size check applies only to pipe markers. Component markers go straight
                // to drawing.
                if (rbMarkerPipe.Checked)
                {
                    // The body must be wider than the bands it holds: two bands (state and
                    // pressure), or three when both states are shown. For example, a 300 band with
                    // "Both" needs a body over 900.
                    if (m_BodyWidth <= (rbStateBoth.Checked ? m_BandWidth * 3 : m_BandWidth * 2))
                    {
                        StringFormat format = new StringFormat();
                        format.LineAlignment = StringAlignment.Center;
                        format.Alignment = StringAlignment.Center;
                        pnlPreview.Height = lblDisclaimer.Top - pnlPreview.Top;
                        g.Clear(SystemColors.GrayText);
                        g.DrawString(LABEL_BODY_TOO_SMALL, new Font("Arial", 30), Brushes.Black, pnlPreview.ClientRectangle, format);
                        g.Dispose();
                    }
                    else
                    {
                        // destRect is the aspect-fitted rectangle that pnlPreview_Paint works out.
                        DrawPipeMarker(g, destRect);
                    }
                }
                else
                {
                    DrawComponentMarker(g, destRect);
                }
            }

        }

        /// <summary>
        /// Lays out a pipe marker from left to right: left arrow, component abbreviation, one or
        /// two state bands, "AMMONIA", pressure band, right arrow. All coordinates are hundredths
        /// of an inch, scaled to rect.
        /// </summary>
        private void DrawPipeMarker(Graphics g, RectangleF rect)
        {
            // Nothing is drawn until an abbreviation is selected.
            if (lbComponents.SelectedIndex != -1)
            {
                // Saved so that the translate and scale below do not affect the caller's graphics.
                GraphicsState origState = g.Save();
                Font origFont = m_Font;
                int origVOffset = m_VerticalFontOffset;
                // m_Font is swapped for a font sized to the requested height in inches. The
                // original font and vertical offset are restored at the end, so this draw does not
                // change later sizing.
                m_Font = FontSupport.GetFontInInches(g, m_Font, Convert.ToDouble(m_FontSize / 100.0), ref m_VerticalFontOffset);

                ColorMap[] map = null;
                Brush backBrush = null;
                // Colour is used on screen always, and on paper only when PrintFullColor is set.
                // Otherwise map and backBrush stay null, and arrows and background print without
                // the marker colour.
                if (!m_IsPrinting || oblavia.Properties.Settings.Default.PrintFullColor)
                {
                    // White in the arrow images is mapped to the marker colour so the arrows blend
                    // into the label background.
                    ColorMap whiteForWindows = new ColorMap();
                    whiteForWindows.OldColor = Color.White;
                    whiteForWindows.NewColor = m_MarkerBackColor;
                    map = new ColorMap[] { whiteForWindows };
                    backBrush = new SolidBrush(m_MarkerBackColor);
                }

                // Moves to rect's corner and scales label hundredths to rect. A 2400 x 400 label
                // fitted to 754 x 125.7 pixels is scaled by 0.314 both ways.
                g.TranslateTransform(rect.X * GraphicsExtensions.GetTranslateFactor(g), rect.Y * GraphicsExtensions.GetTranslateFactor(g), MatrixOrder.Prepend);
                g.ScaleTransform(rect.Width / m_DocWidth, rect.Height / m_DocHeight, MatrixOrder.Prepend);

                // Determine component abbreviation
                string component = String.Empty;
                if (lbComponents.SelectedIndices.Count != 0)
                {
                    // Component entries have the form "abbreviation<tab>description". An entry
                    // without a tab makes IndexOf return -1, and Substring then throws.
                    component = lbComponents.Text.Substring(0, lbComponents.Text.IndexOf('\t'));
                }

                /*
                 * Arrow variables:
                 * arrowH: arrow glyph height (keep 10% clearance vertically in selected minimum height)
                 * arLT: recommended top location of arrows
                 * arLL: horizontal inset of arrows
                 * arLW: width of arrows
                 */
                float arrowH = m_DocHeight * 0.9f;
                // For a label 400 high with arrows 400 wide, the arrow box is 360 x 360 at (20,
                // 20).
                float arLT = m_DocHeight * 0.05f;
                float arLL = m_ArrowWidth * 0.05f;
                float arLW = m_ArrowWidth * 0.9f;
                /*
                 * Physical state and pressure variables
                 * hzSpacer: horizontal space between controls
                 * vtSpacer: vertical space between controls
                 */
                float hzSpacer = m_BandWidth * BANDWIDTH_HORZ_MARGIN;
                // With a band of 300 and a height of 400, the spacers are 15 across and 20 down.
                float vtSpacer = m_DocHeight * BANDWIDTH_VERT_MARGIN;

                /*
                 * Body variables:
                 * bodyW: width of body
                 * detailW: width of details (component abbreviation or "POL")
                 * mbodyW: width of the substance name
                 * textH: number of pixels high required to draw text
                 * ascent: minimum 'y' location for text
                 * textIn: number of pixels to place text in from body of marker
                 * textY: 'y' location of where to draw
                 */
                float bodyW = m_BodyWidth - (m_BandWidth * 2);
                // With both states shown, a second band takes room from the text, except for "PO",
                // where no bands are drawn.
                if (rbStateBoth.Checked && component != "PO")
                {
                    bodyW -= m_BandWidth;
                }

                // The remaining body width is shared between the text fields: 30% for the
                // abbreviation and 70% for the name. For example, a body of 2000 with bands of 300
                // leaves 1400, giving 420 and 980.
                float detailW = bodyW * COMPONENTS_SIZE;
                float mbodyW = bodyW * MARKERBODY_SIZE;

                // The metrics of a capital M, measured under the current transform, give the text
                // height and position for both text boxes.
                GlyphMetrics capMetrics = MeasureText.MeasureCharacter(g, 'M', m_Font, FontSupport.MeasureMethod);
                // 1.0416666 is 100/96. When printing, the measured height is scaled by this ratio
                // because the page is laid out in hundredths of an inch rather than 96-per-inch
                // screen units.
                float textH = capMetrics.Height * (m_IsPrinting ? 1.0416666f : 1);
                float ascent = capMetrics.Ascent;
                float textIn = capMetrics.HorizontalBearingY;
                // Text is centred vertically on the height of "M" and then raised by the font's
                // vertical offset, so capital letters sit in the middle of the label.
                float textY = ((m_DocHeight - textH) / 2) - (m_VerticalFontOffset * (m_IsPrinting ? 1.0416666f : 1));

                if (MonoSupport.IsRunningOnMono && m_IsPrinting && !m_IsPreview)
                {
                    // Under Mono on paper, the text Y is scaled by the same correction as the
                    // page.
                    textY *= MonoSupport.TranslateCorrection;
                }

                // With no left arrow, the arrow rectangle has no width at x = 1, so the
                // abbreviation starts at the left edge.
                RectangleF leftR = (!rbBaseArrowsNone.Checked && (rbArrowsLeft.Checked || rbArrowsBoth.Checked)) ? new RectangleF(arLL, arLT, arLW, arrowH) : new RectangleF(1, 1, 0, 0);
                // Example, with a body of 2000, band 300, one state and a 400 right arrow: the
                // abbreviation box runs 1-421, the band 436-706, the name 721-1701, pressure
                // 1716-1986 and the arrow 2006-2366, inside a label 2400 long.
                RectangleF firstR = new RectangleF(leftR.Right, textY, detailW, textH);
                // Each band is the band width less one spacer on each side, and the full height
                // less the vertical spacers. othR is the first state band, right after the
                // abbreviation.
                RectangleF othR = new RectangleF(firstR.Right + hzSpacer, vtSpacer, m_BandWidth - (hzSpacer * 2), m_DocHeight - (vtSpacer * 2));
                // With a single state, secondR is the same rectangle as othR, so the name follows
                // directly after the first band.
                RectangleF secondR = (rbStateBoth.Checked && component != "PO") ? new RectangleF(othR.Right + hzSpacer, vtSpacer, m_BandWidth - (hzSpacer * 2), m_DocHeight - (vtSpacer * 2)) : othR;
                // The name box follows the last state band after one spacer.
                RectangleF centerR = new RectangleF(secondR.Right + hzSpacer, textY, mbodyW, textH);
                // The pressure band sits after the name.
                RectangleF rightR = new RectangleF(centerR.Right + hzSpacer, vtSpacer, m_BandWidth - (hzSpacer * 2), m_DocHeight - (vtSpacer * 2));
                // The right arrow is inset from the pressure band by the same amount as the left
                // arrow is from the label edge.
                RectangleF arRight = new RectangleF(rightR.Right + arLL, arLT, arLW, arrowH);

                if (MonoSupport.IsRunningOnMono && m_IsPrinting && !m_IsPreview)
                {
                    // Only X is corrected here, because the text Y was corrected above.
                    firstR.Location = new PointF(firstR.X * MonoSupport.TranslateCorrection, firstR.Y);
                    centerR.Location = new PointF(centerR.X * MonoSupport.TranslateCorrection, centerR.Y);
                }

                if (!m_IsPrinting || oblavia.Properties.Settings.Default.PrintFullColor)
                {
                    // backBrush is not null here, because the same condition created it.
                    g.FillRectangle(backBrush, new Rectangle(0, 0, m_DocWidth, m_DocHeight));
                }

                // Arrows are drawn only when an arrow is chosen in the list or placeholder mode is
                // on.
                if (!rbBaseArrowsNone.Checked && (lvArrows.SelectedItems.Count != 0 || rbBaseArrowsBlank.Checked))
                {
                    // ImageIndex 0 is the "No Arrow" entry, so no arrow is drawn when it is
                    // selected. Placeholder mode ignores the list.
                    if (rbBaseArrowsBlank.Checked || lvArrows.SelectedItems[0].ImageIndex != 0)
                    {
                        // "Left" and "Both" draw at the left end, "Right" and "Both" at the right
                        // end.
                        if (rbArrowsLeft.Checked || rbArrowsBoth.Checked)
                        {
                            if (rbBaseArrowsBlank.Checked)
                            {
                                // Placeholders on both ends use the direction chosen in the flow
                                // group, not the end of the label they sit on.
                                g.DrawImage(rbFlowLeft.Checked ? m_SvgLeftPh : m_SvgRightPh, leftR, map);
                            }
                            else
                            {
                                // The list view's ImageIndex picks the matching entry in m_Arrows,
                                // because the two lists are kept in the same order.
                                g.DrawImage(m_Arrows[lvArrows.SelectedItems[0].ImageIndex], leftR, map);
                            }
                        }
                        if (rbArrowsRight.Checked || rbArrowsBoth.Checked)
                        {
                            if (rbBaseArrowsBlank.Checked)
                            {
                                g.DrawImage(rbFlowLeft.Checked ? m_SvgLeftPh : m_SvgRightPh, arRight, map);
                            }
                            else
                            {
                                g.DrawImage(m_Arrows[lvArrows.SelectedItems[0].ImageIndex], arRight, map);
                            }
                        }
                    }
                }

                // An abbreviation of exactly "PO" gets no state or pressure bands. The band spaces
                // stay in the layout, and only the second state band is left out.
                if (component != "PO")
                {
                    if (rbStateVapor.Checked)
                    {
                        // The band placeholders are drawn without the colour map.
                        g.DrawImage(m_SvgVapPh, othR);
                    }
                    else if (rbStateLiquid.Checked)
                    {
                        g.DrawImage(m_SvgLiqPh, othR);
                    }
                    // "Both" is checked apart from the single-state branch above. With "Both",
                    // othR always receives liquid and secondR receives vapour.
                    if (rbStateBoth.Checked)
                    {
                        g.DrawImage(m_SvgLiqPh, othR);
                        g.DrawImage(m_SvgVapPh, secondR);
                    }
                    // Any pressure other than High, Low included, draws the low placeholder.
                    if (rbPressureHigh.Checked)
                    {
                        g.DrawImage(m_SvgHighPh, rightR);
                    }
                    else
                    {
                        g.DrawImage(m_SvgLowPh, rightR);
                    }
                }

                // Clipping to the label applies only on screen. The clip is given in the label's
                // units, so it follows the preview's offset and scale (libgdiplus too).
                if (!m_IsPrinting)
                {
                    g.Clip = new Region(new Rectangle(0, 0, m_DocWidth, m_DocHeight));
                }

                // Each text is stretched or squeezed to fill its box, so the box widths decide the
                // text widths.
                DrawText(g, component, m_Font, firstR);
                DrawText(g, "AMMONIA", m_Font, centerR);

                // The original font is put back before the graphics state is restored, so later
                // sizing starts from the unsized font.
                m_Font = origFont;
                m_VerticalFontOffset = origVOffset;
                // The brush was made only when colour was in use.
                if (backBrush != null)
                {
                    backBrush.Dispose();
                }

                g.Restore(origState);
            }
        }

        /// <summary>
        /// Stretches or squeezes the text horizontally to fill destRect's width exactly. The height
        /// is left at the font's own height.
        /// </summary>
        private void DrawText(Graphics g, String text, Font font, RectangleF destRect)
        {
            GraphicsState origState = g.Save();
            // The text is measured at its natural width, and the X scale below maps that width
            // onto the box. Text 500 wide in a box 980 wide is stretched by a factor of 1.96.
            SizeF textSize = g.MeasureString(text, font);
            // Both transforms are prepended, so text coordinates are scaled first and then moved
            // to the box.
            g.TranslateTransform(destRect.X, destRect.Y, MatrixOrder.Prepend);
            g.ScaleTransform(destRect.Width / textSize.Width, 1.0f, MatrixOrder.Prepend);

            if (MonoSupport.IsRunningOnMono)
            {
                // libgdiplus does not stretch a string with the transform: the scale is undone and
                // the string's outline is stretched to the width instead.
                g.ScaleTransform(textSize.Width / destRect.Width, 1.0f, MatrixOrder.Prepend);
                // StretchedText draws the outline already stretched to destRect.Width.
                StretchedText.Draw(g, text, font, Brushes.Black, destRect.Width);
            }
            else
            {
                // Drawn at the origin, where the transform both places it and stretches it.
                g.DrawString(text, font, Brushes.Black, 0, 0);
            }
            g.Restore(origState);
        }

        /// <summary>
        /// Lays out a component marker: the marker name across the label less one band, then a
        /// single pressure band on the right.
        /// </summary>
        private void DrawComponentMarker(Graphics g, RectangleF rect)
        {
            // Draws only when the sizes are non-zero and a component name is selected.
            if (m_DocWidth != 0 && m_DocHeight != 0 &&  m_FontSize != 0 && lbMarkers.SelectedIndex != -1)
            {
                GraphicsState origState = g.Save();

                ColorMap[] map = null;
                Brush backBrush = null;
                if (!m_IsPrinting || oblavia.Properties.Settings.Default.PrintFullColor)
                {
                    ColorMap whiteForWindows = new ColorMap();
                    whiteForWindows.OldColor = Color.White;
                    whiteForWindows.NewColor = m_MarkerBackColor;
                    map = new ColorMap[] { whiteForWindows };
                    backBrush = new SolidBrush(m_MarkerBackColor);
                }

                Font origFont = m_Font;
                int origVOffset = m_VerticalFontOffset;
                // Sized the same way as the pipe marker, and restored at the end.
                m_Font = FontSupport.GetFontInInches(g, m_Font, Convert.ToDouble(m_FontSize / 100.0), ref m_VerticalFontOffset);

                g.TranslateTransform(rect.X * GraphicsExtensions.GetTranslateFactor(g), rect.Y * GraphicsExtensions.GetTranslateFactor(g), MatrixOrder.Prepend);
                g.ScaleTransform(rect.Width / m_DocWidth, rect.Height / m_DocHeight, MatrixOrder.Prepend);

                GlyphMetrics capMetrics = MeasureText.MeasureCharacter(g, 'M', m_Font, FontSupport.MeasureMethod);
                float textH = capMetrics.Height * (m_IsPrinting ? 1.0416666f : 1);
                // For a label 400 high with an M 180 high and no offset, the text starts at Y =
                // 110.
                float textY = ((m_DocHeight - textH) / 2) - (m_VerticalFontOffset * (m_IsPrinting ? 1.0416666f : 1));
                if (MonoSupport.IsRunningOnMono && m_IsPrinting && !m_IsPreview)
                {
                    textY *= MonoSupport.TranslateCorrection;
                }

                float hzSpacer = m_BandWidth * BANDWIDTH_HORZ_MARGIN;
                float vtSpacer = m_DocHeight * BANDWIDTH_VERT_MARGIN;

                // The name starts at x = 1 and takes the full label width less one band. Spacing
                // inside the band comes from secondR.
                RectangleF firstR = new RectangleF(1, textY, m_DocWidth - m_BandWidth, textH);
                // For a label 4000 long with a 250 band, the name box runs from 1 to 3751, and the
                // band starts at 3763.5 and is 225 wide.
                RectangleF secondR = new RectangleF(firstR.Right + hzSpacer, vtSpacer, m_BandWidth - (hzSpacer * 2), m_DocHeight - (vtSpacer * 2));

                if (MonoSupport.IsRunningOnMono && m_IsPrinting && !m_IsPreview)
                {
                    firstR.Location = new PointF(firstR.X * MonoSupport.TranslateCorrection, firstR.Y);
                    secondR.Location = new PointF(secondR.X, secondR.Y);
                }

                if (!m_IsPrinting || oblavia.Properties.Settings.Default.PrintFullColor)
                {
                    g.FillRectangle(backBrush, new Rectangle(0, 0, m_DocWidth, m_DocHeight));
                }

                if (!m_IsPrinting)
                {
                    g.Clip = new Region(new Rectangle(0, 0, m_DocWidth, m_DocHeight));
                }

                // The name is printed in capitals.
                DrawText(g, lbMarkers.Text.ToUpper(), m_Font, firstR);
                // The band shows the high or the low placeholder, following the pressure radio
                // button.
                g.DrawImage(rbPressureHigh.Checked ? m_SvgHighPh : m_SvgLowPh, secondR, map);

                m_Font = origFont;
                m_VerticalFontOffset = origVOffset;
                if (backBrush != null)
                {
                    backBrush.Dispose();
                }

                g.Restore(origState);
            }
        }
        #endregion

        /// <summary>
        /// Reads the font height box and rebuilds m_Font at that height. A value that does not
        /// parse, or is zero or less, leaves the font as it was.
        /// </summary>
        private void setFontHeight()
        {
            double h = 0;
            double.TryParse(txtFontHeight.Text, out h);
            if (h > 0)
            {
                // m_FontSize is updated from the box before the font is resized to it.
                if (cbUnits.SelectedIndex != -1)
                {
                    convertFontHeight((MeasurementUnit)cbUnits.SelectedItem);
                }
                try
                {
                    // GetFontInInches also updates m_VerticalFontOffset through its ref parameter.
                    m_Font = FontSupport.GetFontInInches(pnlPreview.CreateGraphics(), m_Font, Convert.ToDouble(m_FontSize / 100.0), ref m_VerticalFontOffset);
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }

        /// <summary>
        /// m_Arrows and the image list must stay index-aligned, because the list view's ImageIndex
        /// is used to pick the SVG from m_Arrows. Index 0 is the blank "No Arrow" entry added
        /// before loading starts.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            // Under Mono the tile is exactly the icon size.
            if (MonoSupport.IsRunningOnMono)
            {
                lvArrows.TileSize = new Size(TILE_SIZE, TILE_SIZE);
            }
            else
            {
                // On Windows the tile is 6 pixels larger than the icon to leave room for the
                // 2-pixel inset used in lvArrows_DrawItem.
                lvArrows.TileSize = new Size(TILE_SIZE + 6, TILE_SIZE + 6);
            }

            // The image list holds the arrow icons at TILE_SIZE, in the same order as m_Arrows.
            m_IconImageList = new ImageList();
            m_IconImageList.ImageSize = new System.Drawing.Size(TILE_SIZE, TILE_SIZE);
            m_IconImageList.ColorDepth = ColorDepth.Depth32Bit;
            lvArrows.LargeImageList = m_IconImageList;
            lvArrows.SmallImageList = m_IconImageList;
            m_Arrows = new List<SvgImage>();

            // A blank bitmap takes index 0 in the list view, in m_Arrows and in the image list.
            Image temp = new Bitmap(TILE_SIZE, TILE_SIZE);
            lvArrows.Items.Add("No Arrow", 0);
            m_Arrows.Add((SvgImage)temp);
            m_IconImageList.Images.Add("Blank", temp);

            // The arrows load after the blank has been added, so the loaded arrows start at index
            // 1.
            bgwLoadArrows.RunWorkerAsync();

            // Fills the diameter list with the presets.
            AddDraleZoSizes();
            // Choosing the first preset runs cbDiameter_SelectedIndexChanged, which loads that
            // preset's sizes and IIAR minimums.
            cbDiameter.SelectedIndex = 0;
        }

        /// <summary>
        /// Each edit rereads the box into m_DocHeight in the selected unit and repaints.
        /// </summary>
        private void txtStockWidth_TextChanged(object sender, EventArgs e)
        {
            if (cbUnits.SelectedIndex != -1)
            {
                convertHeight((MeasurementUnit)cbUnits.SelectedItem);
            }
            pnlPreview.Refresh();

        }

        private void txtStockWidth_Leave(object sender, EventArgs e)
        {
            // Index 0 is skipped because no diameter preset has been chosen. Declining the warning
            // restores the IIAR minimum and rewrites the box in the current unit.
            if (cbDiameter.SelectedIndex != 0
                && ((m_DocHeight / 100.0) < m_IiarRecommendation.LabelHeightInches)
                && !m_IsClosing
                && MessageBox.Show(
                        BELOW_IIAR_STANDARDS_WARNING,
                        "Confirm Supply Width Setting",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning) == DialogResult.No)
            {
                // The minimum is converted to hundredths of an inch and truncated. For example,
                // 2.5 inches becomes 250.
                m_DocHeight = (int)(m_IiarRecommendation.LabelHeightInches * 100);
                // Rewriting the box fires its TextChanged handler, which parses the value back
                // into m_DocHeight.
                convertHeightToCurrentUnit();
            }
        }

        private void txtFontHeight_TextChanged(object sender, EventArgs e)
        {
            // Rebuilds the font at the typed height before the repaint.
            setFontHeight();
            pnlPreview.Refresh();
        }

        private void txtFontHeight_Leave(object sender, EventArgs e)
        {
            // Font height, length and band width are checked only for pipe markers. The Supply
            // Width check runs for both marker types.
            if (cbDiameter.SelectedIndex != 0
                && rbMarkerPipe.Checked
                && ((m_FontSize / 100.0) < m_IiarRecommendation.FontHeightInches)
                && !m_IsClosing
                && MessageBox.Show(
                        BELOW_IIAR_STANDARDS_WARNING,
                        "Confirm Font Height Setting",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning) == DialogResult.No)
            {
                // A minimum of 2.5 inches becomes 250 hundredths, and the box is rewritten in the
                // current unit.
                m_FontSize = (int)(m_IiarRecommendation.FontHeightInches * 100);
                convertFontToCurrentUnit();
            }
        }

        private void txtLength_TextChanged(object sender, EventArgs e)
        {
            // Parsing the length also recomputes m_DocWidth.
            if (cbUnits.SelectedIndex != -1)
            {
                convertWidth((MeasurementUnit)cbUnits.SelectedItem);
            }
            pnlPreview.Refresh();
        }

        private void txtLength_Leave(object sender, EventArgs e)
        {
            if (cbDiameter.SelectedIndex != 0
                && rbMarkerPipe.Checked
                && ((m_BodyWidth / 100.0) < m_IiarRecommendation.MinLength)
                && !m_IsClosing
                && MessageBox.Show(
                        BELOW_IIAR_STANDARDS_WARNING,
                        "Confirm Label Length Setting",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning) == DialogResult.No)
            {
                // For an 8-inch minimum, m_BodyWidth becomes 800, and m_DocWidth follows when the
                // rewritten box is parsed again.
                m_BodyWidth = (int)(m_IiarRecommendation.MinLength * 100);
                convertWidthToCurrentUnit();
            }
        }

        private void txtBandWidth_TextChanged(object sender, EventArgs e)
        {
            if (cbUnits.SelectedIndex != -1)
            {
                convertBandWidth((MeasurementUnit)cbUnits.SelectedItem);
            }
            pnlPreview.Refresh();
        }
        private void txtBandWidth_Leave(object sender, EventArgs e)
        {
            if (cbDiameter.SelectedIndex != 0
                && rbMarkerPipe.Checked
                && ((m_BandWidth / 100.0) < m_IiarRecommendation.MinBandWidth)
                && !m_IsClosing
                && MessageBox.Show(
                        BELOW_IIAR_STANDARDS_WARNING,
                        "Confirm Band Width Setting",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning) == DialogResult.No)
            {
                // The minimum is truncated to hundredths and written back to the box.
                m_BandWidth = (int)(m_IiarRecommendation.MinBandWidth * 100);
                convertBandWidthToCurrentUnit();
            }
        }

        /// <summary>
        /// The arrow width has no minimum check. Each edit is only parsed and used for the document
        /// width.
        /// </summary>
        private void txtArrowWidth_TextChanged(object sender, EventArgs e)
        {
            if (cbUnits.SelectedIndex != -1)
            {
                convertArrowWidth((MeasurementUnit)cbUnits.SelectedItem);
            }
            pnlPreview.Refresh();
        }

        private void rbBaseArrowsNone_CheckedChanged(object sender, EventArgs e)
        {
            // The controls change only for the radio button being checked. The width update below
            // runs for both the checking and the clearing events.
            if (rbBaseArrowsNone.Checked)
            {
                // The arrow list stays visible but disabled, so the chosen arrow is kept for
                // later.
                lvArrows.Visible = true;
                lvArrows.Enabled = false;
                if (MonoSupport.IsRunningOnMono)
                {
                    lvArrows.BackColor = SystemColors.InactiveBorder;
                }
                gbFlow.Visible = false;
                gbArrows.Enabled = false;
            }
            // The document width is the body plus one arrow width, or two for "Both". Component
            // markers and "no arrows" use the body alone. The same rule is repeated in every arrow
            // and width handler and must stay in step.
            if (rbBaseArrowsNone.Checked || rbMarkerComp.Checked)
            {
                m_DocWidth = m_BodyWidth;
            }
            else
            {
                // For example, a body of 2000 with arrows of 400 on both sides gives a document
                // 2800 wide.
                m_DocWidth = m_BodyWidth + (rbArrowsBoth.Checked ? m_ArrowWidth * 2 : m_ArrowWidth);
            }
            pnlPreview.Refresh();
        }

        private void rbBaseArrowsBlank_CheckedChanged(object sender, EventArgs e)
        {
            // Placeholder mode hides the arrow list and shows the flow direction choice.
            if (rbBaseArrowsBlank.Checked)
            {
                lvArrows.Visible = false;
                lvArrows.Enabled = false;
                gbFlow.Visible = true;
                gbArrows.Enabled = true;
            }
            if (rbBaseArrowsNone.Checked || rbMarkerComp.Checked)
            {
                m_DocWidth = m_BodyWidth;
            }
            else
            {
                m_DocWidth = m_BodyWidth + (rbArrowsBoth.Checked ? m_ArrowWidth * 2 : m_ArrowWidth);
            }
            pnlPreview.Refresh();
        }

        private void rbBaseArrowsArrows_CheckedChanged(object sender, EventArgs e)
        {
            // Arrow mode shows and enables the arrow list and hides the flow choice.
            if (rbBaseArrowsArrows.Checked)
            {
                lvArrows.Visible = true;
                lvArrows.Enabled = true;
                if (MonoSupport.IsRunningOnMono)
                {
                    lvArrows.BackColor = SystemColors.Window;
                }
                gbFlow.Visible = false;
                gbArrows.Enabled = true;
            }
            if (rbBaseArrowsNone.Checked || rbMarkerComp.Checked)
            {
                m_DocWidth = m_BodyWidth;
            }
            else
            {
                m_DocWidth = m_BodyWidth + (rbArrowsBoth.Checked ? m_ArrowWidth * 2 : m_ArrowWidth);
            }
            pnlPreview.Refresh();
        }

        /// <summary>
        /// These state handlers do not test Checked, so they also run when their radio button is
        /// cleared.
        /// </summary>
        private void rbStateLiquid_CheckedChanged(object sender, EventArgs e)
        {
            pbLiquid.Show();
            rbTemplateLiquid.Show();
            // Vapor is hidden for liquid-only markers, so its template choice moves to liquid and
            // the templates tab never prints a hidden part.
            if (rbTemplateVap.Checked)
            {
                rbTemplateLiquid.Checked = true;
            }
            pbVapor.Hide();
            rbTemplateVap.Hide();
            pnlPreview.Refresh();
        }

        /// <summary>
        /// Shows only vapour. A liquid template choice moves to vapour.
        /// </summary>
        private void rbStateVapor_CheckedChanged(object sender, EventArgs e)
        {
            pbLiquid.Hide();
            rbTemplateLiquid.Hide();
            pbVapor.Show();
            rbTemplateVap.Show();
            if (rbTemplateLiquid.Checked)
            {
                rbTemplateVap.Checked = true;
            }
            pnlPreview.Refresh();
        }

        /// <summary>
        /// Shows both state templates and keeps the current template choice.
        /// </summary>
        private void rbStateBoth_CheckedChanged(object sender, EventArgs e)
        {
            pbLiquid.Show();
            rbTemplateLiquid.Show();
            pbVapor.Show();
            rbTemplateVap.Show();
            pnlPreview.Refresh();
        }

        /// <summary>
        /// Only the picture of the current pressure is shown, matching the template that PrintParts
        /// prints.
        /// </summary>
        private void rbPressureHigh_CheckedChanged(object sender, EventArgs e)
        {
            pbHigh.Show();
            pbLow.Hide();
            pnlPreview.Refresh();
        }

        private void rbPressureLow_CheckedChanged(object sender, EventArgs e)
        {
            pbHigh.Hide();
            pbLow.Show();
            pnlPreview.Refresh();
        }

        /// <summary>
        /// Fits the label into the panel with its aspect ratio kept, centred on the axis that has
        /// room to spare.
        /// </summary>
        private void pnlPreview_Paint(object sender, PaintEventArgs e)
        {
            RectangleF resized = Rectangle.Empty;

            // heightRatio is the width the label would need at the panel's full height. A 2400 x
            // 400 label in a 754 x 143 panel would need 858, which is too wide, so it is fitted to
            // the width: 754 by 125.7, with 8.7 above it.
            float heightRatio = (pnlPreview.Height * ((float)m_DocWidth / (float)m_DocHeight));
            float widthRatio = (pnlPreview.Width * ((float)m_DocHeight / (float)m_DocWidth));
            if (heightRatio <= pnlPreview.Width)
            {
                resized = new RectangleF((pnlPreview.Width - heightRatio) / 2, 0, heightRatio, pnlPreview.Height);
            }
            else
            {
                resized = new RectangleF(0, (pnlPreview.Height - widthRatio) / 2, pnlPreview.Width, widthRatio);
            }

            // 0.96 converts hundredths of an inch to 96-per-inch screen pixels, so the scale shows
            // the preview pixels per true-size pixel.
            lblRatio.Text = String.Format("Scale: {0:0.000}:{1:0.000}", pnlPreview.Height / (m_DocHeight * 0.96f), pnlPreview.Width / (m_DocWidth * 0.96f));
            // With a zero size the ratios are not finite numbers, and DrawLabel then shows the
            // instructions instead of the label.
            DrawLabel(e.Graphics, resized);
        }

        /// <summary>
        /// A new selection only changes the drawn text, so a repaint is enough.
        /// </summary>
        private void lbComponents_SelectedIndexChanged(object sender, EventArgs e)
        {
            pnlPreview.Refresh();
        }

        private void lbMarkers_SelectedIndexChanged(object sender, EventArgs e)
        {
            pnlPreview.Refresh();
        }

        /// <summary>
        /// Every change of arrow position recomputes m_DocWidth: Left and Right add one arrow
        /// width, and Both adds two.
        /// </summary>
        private void rbArrowsLeft_CheckedChanged(object sender, EventArgs e)
        {
            if (rbBaseArrowsNone.Checked || rbMarkerComp.Checked)
            {
                m_DocWidth = m_BodyWidth;
            }
            else
            {
                m_DocWidth = m_BodyWidth + (rbArrowsBoth.Checked ? m_ArrowWidth * 2 : m_ArrowWidth);
            }
            pnlPreview.Refresh();
        }

        private void rbArrowsBoth_CheckedChanged(object sender, EventArgs e)
        {
            if (rbBaseArrowsNone.Checked || rbMarkerComp.Checked)
            {
                m_DocWidth = m_BodyWidth;
            }
            else
            {
                m_DocWidth = m_BodyWidth + (rbArrowsBoth.Checked ? m_ArrowWidth * 2 : m_ArrowWidth);
            }
            pnlPreview.Refresh();
        }

        private void rbArrowsRight_CheckedChanged(object sender, EventArgs e)
        {
            if (rbBaseArrowsNone.Checked || rbMarkerComp.Checked)
            {
                m_DocWidth = m_BodyWidth;
            }
            else
            {
                m_DocWidth = m_BodyWidth + (rbArrowsBoth.Checked ? m_ArrowWidth * 2 : m_ArrowWidth);
            }
            pnlPreview.Refresh();
        }

        /// <summary>
        /// The selected arrow is read when the label is drawn, so only a repaint is needed.
        /// </summary>
        private void lvArrows_SelectedIndexChanged(object sender, EventArgs e)
        {
            pnlPreview.Refresh();
        }

        /// <summary>
        /// The flow direction decides which placeholder image is drawn.
        /// </summary>
        private void rbFlowLeft_CheckedChanged(object sender, EventArgs e)
        {
            pnlPreview.Refresh();
        }

        private void rbFlowRight_CheckedChanged(object sender, EventArgs e)
        {
            pnlPreview.Refresh();
        }

        /// <summary>
        /// Re-reads each box in the unit it was typed in, then rewrites it in the new unit, so the
        /// stored hundredths stay the same. A size still at zero is read in the first unit.
        /// </summary>
        private void cbUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Does nothing while no unit is selected.
            if (cbUnits.SelectedIndex != -1)
            {
                // Painting is suspended so that each text box rewrite does not redraw the preview
                // with half-converted sizes.
                SuspendPnlPreview(pnlPreview);

                // Shows the unit's PointsPerInch, the factor that every conversion below uses.
                lblConversion.Text = ((MeasurementUnit)cbUnits.SelectedItem).PointsPerInch.ToString() + " Per Inch";
                if (m_DocHeight == 0)
                {
                    convertHeight((MeasurementUnit)cbUnits.Items[0]);
                }
                else if (m_PreviousUnit != null)
                {
                    // Example: 2.5 typed in a unit of 1 per inch is read as 250. After switching
                    // to a unit of 25.4 per inch, the box shows 63.5.
                    convertHeight(m_PreviousUnit);
                }
                if (m_BodyWidth == 0)
                {
                    convertWidth((MeasurementUnit)cbUnits.Items[0]);
                }
                else if (m_PreviousUnit != null)
                {
                    convertWidth(m_PreviousUnit);
                }
                if (m_FontSize == 0)
                {
                    convertFontHeight((MeasurementUnit)cbUnits.Items[0]);
                }
                else if (m_PreviousUnit != null)
                {
                    convertFontHeight(m_PreviousUnit);
                }
                if (m_ArrowWidth == 0)
                {
                    convertArrowWidth((MeasurementUnit)cbUnits.Items[0]);
                }
                else if (m_PreviousUnit != null)
                {
                    convertArrowWidth(m_PreviousUnit);
                }
                if (m_BandWidth == 0)
                {
                    convertBandWidth((MeasurementUnit)cbUnits.Items[0]);
                }
                else if (m_PreviousUnit != null)
                {
                    convertBandWidth(m_PreviousUnit);
                }

                // Rewriting the boxes fires their TextChanged handlers, which parse the text again
                // in the newly selected unit. The values should come back unchanged.
                convertFontToCurrentUnit();
                convertHeightToCurrentUnit();
                convertWidthToCurrentUnit();
                convertArrowWidthToCurrentUnit();
                convertBandWidthToCurrentUnit();

                // The unit is remembered so the next change can read the boxes in the unit they
                // were written in.
                m_PreviousUnit = (MeasurementUnit)cbUnits.SelectedItem;
                ResumePnlPreview(pnlPreview);
            }
        }

        /// <summary>
        /// Updates the data model dimensions with the values of the text box, in the current unit
        /// </summary>
        /// <param name="mUnit">The current unit to return height in</param>
        /// <returns></returns>
        private bool convertHeight(MeasurementUnit mUnit)
        {
            // Does nothing while no unit is selected, and then returns false.
            if (cbUnits.SelectedIndex != -1)
            {
                float h = 0;
                // Text that does not parse reads as 0, and Math.Abs drops any minus sign.
                float.TryParse(txtStockWidth.Text, out h);
                h = Math.Abs(h);
                // Example: 63.5 with 25.4 per inch is 2.5 inches, which is stored as 250.
                h = (h / mUnit.PointsPerInch) * 100;
                try
                {
                    // Convert.ToInt32 rounds to the nearest integer and throws on overflow. The
                    // method then returns false and keeps the previous height.
                    m_DocHeight = Convert.ToInt32(h);
                }
                catch
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Updates a text box with the data model's height, in the current unit
        /// </summary>
        /// <returns></returns>
        private bool convertHeightToCurrentUnit()
        {
            if (cbUnits.SelectedIndex != -1)
            {
                try
                {
                    // Setting the text fires txtStockWidth_TextChanged, which parses it back into
                    // m_DocHeight.
                    txtStockWidth.Text = ((m_DocHeight / 100.0f) * ((MeasurementUnit)cbUnits.SelectedItem).PointsPerInch).ToString();
                }
                catch
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Updates the data model dimensions with the values of the text box, in the current unit
        /// </summary>
        /// <param name="mUnit">The current unit to return width in</param>
        /// <returns></returns>
        private bool convertWidth(MeasurementUnit mUnit)
        {
            // Like convertHeight, but for the label length box.
            if (cbUnits.SelectedIndex != -1)
            {
                float w = 0;
                float.TryParse(txtLength.Text, out w);
                w = Math.Abs(w);
                w = (w / mUnit.PointsPerInch) * 100;
                try
                {
                    // m_BodyWidth holds the length without arrows.
                    m_BodyWidth = Convert.ToInt32(w);
                    // The document width depends on the body, so it is recomputed together with
                    // it.
                    if (rbBaseArrowsNone.Checked || rbMarkerComp.Checked)
                    {
                        m_DocWidth = m_BodyWidth;
                    }
                    else
                    {
                        m_DocWidth = m_BodyWidth + (rbArrowsBoth.Checked ? m_ArrowWidth * 2 : m_ArrowWidth);
                    }
                }
                catch
                {
                    return false;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Updates a text box with the data model's width, in the current unit
        /// </summary>
        /// <returns></returns>
        private bool convertWidthToCurrentUnit()
        {
            if (cbUnits.SelectedIndex != -1)
            {
                try
                {
                    // Setting the text fires txtLength_TextChanged, which parses it back and
                    // recomputes m_DocWidth.
                    txtLength.Text = ((m_BodyWidth / 100.0f) * ((MeasurementUnit)cbUnits.SelectedItem).PointsPerInch).ToString();
                }
                catch
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Updates the data model dimensions with the values of the text box, in the current unit
        /// </summary>
        /// <param name="mUnit">The current unit to return font height in</param>
        /// <returns></returns>
        private bool convertFontHeight(MeasurementUnit mUnit)
        {
            // Like convertHeight, but for the Font Height box.
            if (cbUnits.SelectedIndex != -1)
            {
                float fh = 0;
                float.TryParse(txtFontHeight.Text, out fh);
                fh = Math.Abs(fh);
                fh = (fh / mUnit.PointsPerInch) * 100;
                try
                {
                    // Letter height in hundredths: 1.25 inches is 125.
                    m_FontSize = Convert.ToInt32(fh);
                }
                catch
                {
                    return false;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Updates a text box with the data model's font height, in the current unit
        /// </summary>
        /// <returns></returns>
        private bool convertFontToCurrentUnit()
        {
            if (cbUnits.SelectedIndex != -1)
            {
                try
                {
                    // Setting the text fires txtFontHeight_TextChanged, which rebuilds the font at
                    // that height.
                    txtFontHeight.Text = ((m_FontSize / 100.0f) * ((MeasurementUnit)cbUnits.SelectedItem).PointsPerInch).ToString();
                }
                catch
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Updates the data model dimensions with the values of the text box, in the current unit
        /// </summary>
        /// <param name="mUnit">The current unit to return arrow width in</param>
        /// <returns></returns>
        private bool convertArrowWidth(MeasurementUnit mUnit)
        {
            if (cbUnits.SelectedIndex != -1)
            {
                float fh = 0;
                float.TryParse(txtArrowWidth.Text, out fh);
                fh = Math.Abs(fh);
                fh = (fh / mUnit.PointsPerInch) * 100;
                try
                {
                    // A new arrow width also recomputes m_DocWidth, as the length does.
                    m_ArrowWidth = Convert.ToInt32(fh);
                    if (rbBaseArrowsNone.Checked || rbMarkerComp.Checked)
                    {
                        m_DocWidth = m_BodyWidth;
                    }
                    else
                    {
                        m_DocWidth = m_BodyWidth + (rbArrowsBoth.Checked ? m_ArrowWidth * 2 : m_ArrowWidth);
                    }
                }
                catch
                {
                    return false;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Updates a text box with the data model's arrow width, in the current unit
        /// </summary>
        /// <returns></returns>
        private bool convertArrowWidthToCurrentUnit()
        {
            if (cbUnits.SelectedIndex != -1)
            {
                try
                {
                    // Setting the text fires txtArrowWidth_TextChanged, which parses it back.
                    txtArrowWidth.Text = ((m_ArrowWidth / 100.0f) * ((MeasurementUnit)cbUnits.SelectedItem).PointsPerInch).ToString();
                }
                catch
                {
                    return false;
                }
                return true;
            }
            return false;
        }


        /// <summary>
        /// Updates the data model dimensions with the values of the text box, in the current unit
        /// </summary>
        /// <param name="mUnit">The current unit to return band width in</param>
        /// <returns></returns>
        private bool convertBandWidth(MeasurementUnit mUnit)
        {
            if (cbUnits.SelectedIndex != -1)
            {
                float fh = 0;
                float.TryParse(txtBandWidth.Text, out fh);
                fh = Math.Abs(fh);
                fh = (fh / mUnit.PointsPerInch) * 100;
                try
                {
                    // The band width does not enter m_DocWidth, so only m_BandWidth changes.
                    m_BandWidth = Convert.ToInt32(fh);
                }
                catch
                {
                    return false;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Updates a text box with the data model's band width, in the current unit
        /// </summary>
        /// <returns></returns>
        private bool convertBandWidthToCurrentUnit()
        {
            if (cbUnits.SelectedIndex != -1)
            {
                try
                {
                    // Setting the text fires txtBandWidth_TextChanged, which parses it back.
                    txtBandWidth.Text = ((m_BandWidth / 100.0f) * ((MeasurementUnit)cbUnits.SelectedItem).PointsPerInch).ToString();
                }
                catch
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        private void AddDraleZoSizes()
        {
            // Each read of DraleZoSizes builds a new collection, so the list holds its own preset
            // objects.
            cbDiameter.DataSource = AmmoniaPipeMarkerSize.DraleZoSizes;
            // The list shows each preset's PipeDiameterInch text.
            cbDiameter.DisplayMember = "PipeDiameterInch";
        }

        /// <summary>
        /// Loads the preset sizes and the matching IIAR minimums. The IIAR list is indexed by the
        /// same position as the preset list, so both lists must keep the same order.
        /// </summary>
        private void cbDiameter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Painting is held while the preset rewrites five boxes, each of which would otherwise
            // repaint.
            SuspendPnlPreview(pnlPreview);
            SetDraleZoSize();
            // Index 0 is Custom, whose minimums are all zero. The Leave handlers skip it by its
            // index.
            m_IiarRecommendation = (AmmoniaPipeMarkerSize)AmmoniaPipeMarkerSize.IiarSizes[cbDiameter.SelectedIndex];
            ResumePnlPreview(pnlPreview);
            pnlPreview.Refresh();
        }

        private void SetDraleZoSize()
        {
            if (cbDiameter.SelectedIndex != -1)
            {
                // Preset inches become hundredths: the 2 1/2" - 6" preset gives a length of 1200,
                // letters of 125, a height of 225 and bands of 225.
                m_BodyWidth = Convert.ToInt32(((AmmoniaPipeMarkerSize)cbDiameter.SelectedItem).MinLength * 100);
                m_FontSize = Convert.ToInt32(((AmmoniaPipeMarkerSize)cbDiameter.SelectedItem).FontHeightInches * 100);
                m_DocHeight = Convert.ToInt32(((AmmoniaPipeMarkerSize)cbDiameter.SelectedItem).LabelHeightInches * 100);
                m_BandWidth = Convert.ToInt32(((AmmoniaPipeMarkerSize)cbDiameter.SelectedItem).MinBandWidth * 100);
                // Each rewrite fires the box's TextChanged handler, which parses the text back
                // into the matching field.
                convertFontToCurrentUnit();
                convertHeightToCurrentUnit();
                // The arrow width is set equal to the label height, giving square arrow areas. It
                // is set before the other boxes are rewritten so their handlers use this width in
                // the document width.
                m_ArrowWidth = m_DocHeight;
                convertWidthToCurrentUnit();
                convertBandWidthToCurrentUnit();
                convertArrowWidthToCurrentUnit();
            }
        }

        private void btnEditCompList_Click(object sender, EventArgs e)
        {
            // Pipe markers edit abbreviations, and component markers edit component names.
            if (rbMarkerPipe.Checked)
            {
                frmEditComponentsList ecl = new frmEditComponentsList(this.lbComponents.Items);

                if (ecl.ShowDialog() == DialogResult.OK)
                {
                    // On OK, the list box is bound to the edited list that the dialog returns.
                    this.lbComponents.DataSource = ecl.EditedComponents;
                }
            }
            else
            {
                frmEditMarkerBodyList emb = new frmEditMarkerBodyList(this.lbMarkers.Items);

                if (emb.ShowDialog() == DialogResult.OK)
                {
                    this.lbMarkers.DataSource = emb.EditedMarkers;
                }
            }
        }

        /// <summary>
        /// Writes both lists back to the files loaded at start-up, one entry per line, overwriting
        /// each file. m_IsClosing stops the below-minimum prompts when focus leaves a box during
        /// close.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {

            // The same files that InitializeInterface reads at start-up.
            String COMP_FILE = Path.Combine(PathSupport.DraleZoDataPath, "apm_comp.cfg");
            String MARK_FILE = Path.Combine(PathSupport.DraleZoDataPath, "apm_mark.cfg");

            // Set before anything else, because focus can leave a size box while the form closes.
            m_IsClosing = true;

            // Each entry is written as one line with its tab kept, so the file reads back the same
            // way at the next start.
            TextWriter tw = new StreamWriter(COMP_FILE);

            foreach (String s in this.lbComponents.Items)
            {
                tw.WriteLine(s);
            }

            tw.Close();

            tw = new StreamWriter(MARK_FILE);

            foreach (String s in this.lbMarkers.Items)
            {
                tw.WriteLine(s);
            }

            tw.Close();
        }

        private void tcSteps_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The scale label moves to whichever of the first two tabs is shown.
            if (tcSteps.SelectedTab == tabBaseLabel)
            {
                tabTemplates.Controls.Remove(lblRatio);
                tabBaseLabel.Controls.Add(lblRatio);
            }
            else if (tcSteps.SelectedTab == tabTemplates)
            {
                tabBaseLabel.Controls.Remove(lblRatio);
                tabTemplates.Controls.Add(lblRatio);
                // Converts the band width and label height to the current unit for display. Zero
                // in either means the base tab has not been filled in.
                float labelBandWidth = m_BandWidth / 100.0f * ((MeasurementUnit)cbUnits.SelectedItem).PointsPerInch;
                // Band width and label height in the current unit, for the dimensions text.
                float labelDocHeight = m_DocHeight / 100.0f * ((MeasurementUnit)cbUnits.SelectedItem).PointsPerInch;
                if (labelBandWidth <= 0 || labelDocHeight <= 0)
                {
                    lblTemplateDimensions.Text = STEP_2_MISSING_PARAMETERS;
                    lblTemplateDimensions.Left = (tabTemplates.Width - lblTemplateDimensions.Width) / 2;
                    pnlStates.Visible = false;
                    pnlPressure.Visible = false;
                    pnlTemplateRadioButtons.Visible = false;
                }
                else
                {
                    lblTemplateDimensions.Text = "Dimensions: " + labelBandWidth + " x " + labelDocHeight + " " + cbUnits.Text;
                    lblTemplateDimensions.Left = (tabTemplates.Width - lblTemplateDimensions.Width) / 2;
                    // State templates are shown only for pipe markers.
                    pnlStates.Visible = rbMarkerPipe.Checked;
                    pnlPressure.Visible = true;
                    pnlTemplateRadioButtons.Visible = true;

                    // The template pictures keep the band's width to height ratio. The wider side
                    // is fixed to the panel and the other is scaled. For example, 300 by 400 in a
                    // 131-pixel panel gives a 98 by 131 picture.
                    float ratio = (float)(m_BandWidth) / (float)(m_DocHeight);

                    if (m_BandWidth > m_DocHeight)
                    {
                        int pwidth = pnlLiquid.Width;
                        int pheight = (int)(pnlLiquid.Width / ratio);
                        int paddwidth = (int)(pwidth * BANDWIDTH_HPADDING);
                        // These padding values use the same factors as PrintParts, so the
                        // on-screen template matches the printed one.
                        int paddheight = (int)(pheight * BANDWIDTH_VERT_MARGIN);
                        Padding paddSides = new Padding(paddwidth, paddheight, paddwidth, paddheight);
                        pbLiquid.Width = pbVapor.Width = pbHigh.Width = pbLow.Width = pnlLiquid.Width;
                        pbLiquid.Height = pbVapor.Height = pbHigh.Height = pbLow.Height = pheight;
                        pbLiquid.Padding = pbVapor.Padding = pbHigh.Padding = pbLow.Padding = paddSides;
                    }
                    else
                    {
                        int pheight = pnlLiquid.Height;
                        // A 300 x 400 band in a 131-pixel panel gives a picture 98 wide, with
                        // padding of 9 across and 6 down.
                        int pwidth = (int)(pnlLiquid.Height * ratio);
                        int paddwidth = (int)(pwidth * BANDWIDTH_HPADDING);
                        int paddheight = (int)(pheight * BANDWIDTH_VERT_MARGIN);
                        Padding paddSides = new Padding(paddwidth, paddheight, paddwidth, paddheight);
                        pbLiquid.Width = pbVapor.Width = pbHigh.Width = pbLow.Width = pwidth;
                        pbLiquid.Height = pbVapor.Height = pbHigh.Height = pbLow.Height = pnlLiquid.Height;
                        pbLiquid.Padding = pbVapor.Padding = pbHigh.Padding = pbLow.Padding = paddSides;
                    }
                    // Each picture is centred in its panel. The two pressure pictures share
                    // pnlPressure.
                    pbLiquid.Top = (pnlLiquid.Height - pbLiquid.Height) / 2;
                    pbVapor.Top = (pnlVapor.Height - pbVapor.Height) / 2;
                    pbHigh.Top = (pnlPressure.Height - pbHigh.Height) / 2;
                    pbLow.Top = (pnlPressure.Height - pbLow.Height) / 2;
                    pbLiquid.Left = (pnlLiquid.Width - pbLiquid.Width) / 2;
                    pbVapor.Left = (pnlVapor.Width - pbVapor.Width) / 2;
                    pbHigh.Left = (pnlPressure.Width - pbHigh.Width) / 2;
                    pbLow.Left = (pnlPressure.Width - pbLow.Width) / 2;
                }
            }

            // The arrow wrap tab has its own preview, so the label preview is hidden there.
            pnlPreview.Visible = (tcSteps.SelectedTab != tabArrowWrapping);
        }

        /// <summary>
        /// Component markers have no arrows, state bands or diameter presets. The arrow wrap tab is
        /// removed and the sizes are reset to fixed defaults in the first unit.
        /// </summary>
        private void rbMarkerComp_CheckedChanged(object sender, EventArgs e)
        {
            if (rbMarkerComp.Checked)
            {
                SuspendPnlPreview(pnlPreview);

                pnlArrowControls.Visible = false;
                rbTemplateLiquid.Visible = false;
                rbTemplateVap.Visible = false;
                // Pressure is the only template a component marker has.
                rbTemplatePressure.Checked = true;
                gbState.Visible = false;
                txtArrowWidth.Visible = false;
                lblArrowHeight.Visible = false;

                cbDiameter.Visible = false;
                cbDiameter.Enabled = false;
                // Selecting Custom zeroes the sizes before the fixed defaults are typed in below.
                cbDiameter.SelectedIndex = 0;
                // The defaults below are read in the first unit.
                cbUnits.SelectedIndex = 0;
                lblDiameter.Visible = false;

                lbMarkers.Visible = true;
                lbComponents.Visible = false;

                pnlStates.Visible = false;

                lblTextHeader.Text = "Components";

                // The arrow wrap tab is removed for component markers.
                tcSteps.Controls.Remove(tabArrowWrapping);

                // Typing into the boxes runs their TextChanged handlers: length 40, height 4,
                // letters 2.5 and band 2.5, in the first unit.
                txtLength.Text = "40";
                txtStockWidth.Text = "4";
                txtFontHeight.Text = "2.5";
                txtBandWidth.Text = "2.5";

                ResumePnlPreview(pnlPreview);
            }
        }

        /// <summary>
        /// Suspensions nest. Only the first one unhooks Paint, and only the matching last resume
        /// hooks it back and invalidates, so nested callers do not paint too early.
        /// </summary>
        private void SuspendPnlPreview(Control control)
        {
            if (m_PnlPreviewSuspensions.HasValue)
            {
                m_PnlPreviewSuspensions = m_PnlPreviewSuspensions + 1;
            }
            else
            {
                m_PnlPreviewSuspensions = 1;
                // Only the first suspension unhooks Paint.
                pnlPreview.Paint -= pnlPreview_Paint;
            }
        }

        private void ResumePnlPreview(Control control)
        {
            // A resume without a matching suspend is ignored because the counter is null.
            if (m_PnlPreviewSuspensions.HasValue)
            {
                m_PnlPreviewSuspensions = m_PnlPreviewSuspensions - 1;
                if (m_PnlPreviewSuspensions <= 0)
                {
                    m_PnlPreviewSuspensions = null;
                    pnlPreview.Paint += pnlPreview_Paint;
                    // Invalidate queues one repaint that uses the final sizes.
                    control.Invalidate();
                }
            }
        }

        /// <summary>
        /// Restores the pipe controls and reloads the first preset. The arrow wrap tab added back
        /// here was removed by rbMarkerComp_CheckedChanged.
        /// </summary>
        private void rbMarkerPipe_CheckedChanged(object sender, EventArgs e)
        {
            if (rbMarkerPipe.Checked)
            {
                SuspendPnlPreview(pnlPreview);

                pnlArrowControls.Visible = true;
                // The template radio buttons are shown to match the current state choice.
                if (rbStateBoth.Checked)
                {
                    rbTemplateLiquid.Visible = true;
                    rbTemplateVap.Visible = true;
                }
                else if (rbStateLiquid.Checked)
                {
                    rbTemplateLiquid.Visible = true;
                }
                else
                {
                    rbTemplateVap.Visible = true;
                }
                gbState.Visible = true;
                txtArrowWidth.Visible = true;
                lblArrowHeight.Visible = true;

                cbDiameter.Visible = true;
                cbDiameter.Enabled = true;
                // When the index is already 0 no SelectedIndexChanged may fire, so SetDraleZoSize
                // is also called directly below.
                cbDiameter.SelectedIndex = 0;
                cbUnits.SelectedIndex = 0;
                SetDraleZoSize();
                lblDiameter.Visible = true;

                lbMarkers.Visible = false;
                lbComponents.Visible = true;

                pnlStates.Visible = true;

                lblTextHeader.Text = "Abbreviations";

                // Add appends, so the arrow wrap tab comes back as the last tab.
                tcSteps.Controls.Add(tabArrowWrapping);

                ResumePnlPreview(pnlPreview);
            }
        }

        #region Image Clicks
        /// <summary>
        /// Clicking a picture selects its radio button.
        /// </summary>
        private void pbFlowLeftPH_Click(object sender, EventArgs e)
        {
            rbFlowLeft.Checked = true;
        }

        private void pbFlowRightPH_Click(object sender, EventArgs e)
        {
            rbFlowRight.Checked = true;
        }

        private void pbLiquid_Click(object sender, EventArgs e)
        {
            rbTemplateLiquid.Checked = true;
        }

        private void pbVapor_Click(object sender, EventArgs e)
        {
            rbTemplateVap.Checked = true;
        }

        /// <summary>
        /// Both pressure pictures select the pressure template. The pressure radio button on the
        /// base tab decides which one prints.
        /// </summary>
        private void pbLow_Click(object sender, EventArgs e)
        {
            rbTemplatePressure.Checked = true;
        }

        private void pbHigh_Click(object sender, EventArgs e)
        {
            rbTemplatePressure.Checked = true;
        }
        #endregion

        private void lvArrows_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            // Selected, focused tiles are drawn by hand with a translucent highlight over the
            // icon. Every other state uses the default drawing.
            if ((e.State & ListViewItemStates.Selected) == ListViewItemStates.Selected && (e.State & ListViewItemStates.Focused) == ListViewItemStates.Focused)
            {
                e.DrawDefault = false;

                // An alpha of 96 out of 255 lets the icon show through the highlight.
                Color selectedColor = Color.FromArgb(96, SystemColors.Highlight);

                Brush brush = new SolidBrush(selectedColor);

                if (MonoSupport.IsRunningOnMono)
                {
                    // Under Mono the icon sits at the tile's corner and the highlight covers the
                    // whole tile.
                    e.Graphics.DrawImage(e.Item.ImageList.Images[e.Item.ImageIndex], e.Bounds.Location);
                    e.Graphics.FillRectangle(brush, e.Bounds);
                }
                else
                {
                    // The 2-pixel inset matches the 6-pixel larger tile size set in frmMain_Load.
                    e.Graphics.DrawImage(e.Item.ImageList.Images[e.Item.ImageIndex], e.Bounds.X + 2, e.Bounds.Y + 2);
                    e.Graphics.FillRectangle(brush, e.Bounds.X + 2, e.Bounds.Y + 2, TILE_SIZE, TILE_SIZE);
                }
            }
            else
            {
                e.DrawDefault = true;
            }
        }

        private void bgwLoadArrows_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            string[] svgFiles = null;

            // Every file in this folder is loaded as an SVG and named after its file name without
            // the extension.
            string ARROWS_DIR = Path.Combine(Path.Combine(Application.StartupPath, "modules"), "APMArrows");
            if (Directory.Exists(ARROWS_DIR))
            {
                svgFiles = Directory.GetFiles(ARROWS_DIR);
            }

            // Each SVG is added to m_Arrows on the worker thread. Its icon is added to the image
            // list only in ProgressChanged, so list view items are created in the same order and
            // the indexes stay aligned.
            foreach (string svgFile in svgFiles)
            {
                string name = Path.GetFileNameWithoutExtension(svgFile);
                SvgImage svg = new SvgImage(svgFile);
                // The icons are drawn on white so that white-to-marker-colour mapping treats them
                // the same way as the label arrows.
                Image img = new Bitmap(TILE_SIZE, TILE_SIZE);
                using (Graphics g = Graphics.FromImage(img))
                {
                    g.Clear(Color.White);
                    g.DrawImage(svg, 0, 0, img.Width, img.Height);
                }
                m_Arrows.Add(svg);
                // The name and the icon go to the UI thread through ReportProgress.
                bgwLoadArrows.ReportProgress(0, new object[] { name, img });
            }
        }

        private void bgwLoadArrows_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            object[] args = (object[])e.UserState;
            // Appending gives the new icon the index Count - 1, the same position its SVG took in
            // m_Arrows.
            m_IconImageList.Images.Add((string)args[0], (Image)args[1]);
            lvArrows.Items.Add((string)args[0], m_IconImageList.Images.Count - 1);
            // Refreshes the list view after each arrow is added.
            lvArrows.Refresh();
        }

        /// <summary>
        /// Once loading ends, the arrow named "aarrow_right" is selected by default if it exists.
        /// </summary>
        private void bgwLoadArrows_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after the last arrow has been added.
            foreach (ListViewItem item in lvArrows.Items)
            {
                if (item.Text == "aarrow_right")
                {
                    item.Selected = true;
                    break;
                }
            }
        }

        /// <summary>
        /// A missing SVG leaves its field null. Drawing code that uses these fields then has no
        /// image to draw.
        /// </summary>
        private void bgwLoadSymbols_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Parts
            string liqPath = Path.Combine(PARTS_DIR, "liq.svg");
            // The file names are the same in both folders: Parts holds the template images and
            // Placeholders holds the images drawn on the marker.
            string vapPath = Path.Combine(PARTS_DIR, "vap.svg");
            string highPath = Path.Combine(PARTS_DIR, "high.svg");
            string lowPath = Path.Combine(PARTS_DIR, "low.svg");

            // Placeholders
            string liqPhPath = Path.Combine(PLACEHOLDERS_DIR, "liq.svg");
            string vapPhPath = Path.Combine(PLACEHOLDERS_DIR, "vap.svg");
            string highPhPath = Path.Combine(PLACEHOLDERS_DIR, "high.svg");
            string lowPhPath = Path.Combine(PLACEHOLDERS_DIR, "low.svg");
            string leftPhPath = Path.Combine(PLACEHOLDERS_DIR, "wrap_left.svg");
            string rightPhPath = Path.Combine(PLACEHOLDERS_DIR, "wrap_right.svg");

            // State/Pressure
            if (File.Exists(liqPath))
            {
                // The template part images are shown in the picture boxes.
                m_SvgLiquid = new SvgImage(liqPath);
            }
            // Each progress report runs Refresh on the UI thread, so parts that have loaded appear
            // as they arrive.
            bgwLoadSymbols.ReportProgress(10);
            if (File.Exists(vapPath))
            {
                m_SvgVapor = new SvgImage(vapPath);
            }
            bgwLoadSymbols.ReportProgress(20);
            if (File.Exists(highPath))
            {
                m_SvgHigh = new SvgImage(highPath);
            }
            bgwLoadSymbols.ReportProgress(30);
            if (File.Exists(lowPath))
            {
                m_SvgLow = new SvgImage(lowPath);
            }
            bgwLoadSymbols.ReportProgress(40);

            // Placeholders
            if (File.Exists(liqPhPath))
            {
                // The placeholder images are drawn inside the marker's bands.
                m_SvgLiqPh = new SvgImage(liqPhPath);
            }
            bgwLoadSymbols.ReportProgress(50);
            if (File.Exists(vapPhPath))
            {
                m_SvgVapPh = new SvgImage(vapPhPath);
            }
            bgwLoadSymbols.ReportProgress(60);
            if (File.Exists(highPhPath))
            {
                m_SvgHighPh = new SvgImage(highPhPath);
            }
            bgwLoadSymbols.ReportProgress(70);
            if (File.Exists(lowPhPath))
            {
                m_SvgLowPh = new SvgImage(lowPhPath);
            }
            bgwLoadSymbols.ReportProgress(80);
            if (File.Exists(leftPhPath))
            {
                // The wrap direction placeholders, drawn as the arrows in placeholder mode and
                // shown in the flow group.
                m_SvgLeftPh = new SvgImage(leftPhPath);
            }
            bgwLoadSymbols.ReportProgress(90);
            if (File.Exists(rightPhPath))
            {
                m_SvgRightPh = new SvgImage(rightPhPath);
            }
            // The final report shows the last images.
            bgwLoadSymbols.ReportProgress(100);
        }

        private void bgwLoadSymbols_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // All six pictures are reassigned at every report, so each newly loaded image appears.
            // The band placeholders are read directly by the drawing code.
            pbLiquid.Image = m_SvgLiquid;
            pbVapor.Image = m_SvgVapor;
            pbHigh.Image = m_SvgHigh;
            pbLow.Image = m_SvgLow;
            pbFlowLeftPH.Image = m_SvgLeftPh;
            pbFlowRightPH.Image = m_SvgRightPh;
            // Repaints the whole form, the preview included.
            Refresh();
        }

        /// <summary>
        /// Disposes the designer components, the font, the icon list and the print document. The
        /// arrow list is only emptied.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (m_Font != null)
                {
                    m_Font.Dispose();
                }
                if (m_Arrows != null)
                {
                    m_Arrows.Clear();
                }
                if (m_IconImageList != null)
                {
                    m_IconImageList.Dispose();
                }
                if (m_PrintDocument != null)
                {
                    m_PrintDocument.Dispose();
                }
            }
            // The base Form then disposes its controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It builds the three tabs and the preview panel beside them, sets the
        /// defaults (pipe marker, liquid, high pressure, right arrow, arrows printed, flow to the
        /// right) and wires every handler used above.
        /// </summary>
        private void InitializeComponent()
        {
            this.tcSteps = new System.Windows.Forms.TabControl();
            this.tabBaseLabel = new System.Windows.Forms.TabPage();
            this.lblUnits = new System.Windows.Forms.Label();
            this.lblDisclaimer = new System.Windows.Forms.Label();
            this.lblRatio = new System.Windows.Forms.Label();
            this.lblBandWidth = new System.Windows.Forms.Label();
            this.txtBandWidth = new System.Windows.Forms.TextBox();
            this.pnlArrowControls = new System.Windows.Forms.Panel();
            this.lvArrows = new System.Windows.Forms.ListView();
            this.gbArrowPrintOptions = new System.Windows.Forms.GroupBox();
            this.rbBaseArrowsNone = new System.Windows.Forms.RadioButton();
            this.rbBaseArrowsArrows = new System.Windows.Forms.RadioButton();
            this.rbBaseArrowsBlank = new System.Windows.Forms.RadioButton();
            this.gbFlow = new System.Windows.Forms.GroupBox();
            this.pbFlowRightPH = new oblavia.PictureBoxEx();
            this.pbFlowLeftPH = new oblavia.PictureBoxEx();
            this.rbFlowRight = new System.Windows.Forms.RadioButton();
            this.rbFlowLeft = new System.Windows.Forms.RadioButton();
            this.gbArrows = new System.Windows.Forms.GroupBox();
            this.rbArrowsRight = new System.Windows.Forms.RadioButton();
            this.rbArrowsLeft = new System.Windows.Forms.RadioButton();
            this.rbArrowsBoth = new System.Windows.Forms.RadioButton();
            this.lbComponents = new System.Windows.Forms.ListBox();
            this.lbMarkers = new System.Windows.Forms.ListBox();
            this.gbMarkerType = new System.Windows.Forms.GroupBox();
            this.rbMarkerComp = new System.Windows.Forms.RadioButton();
            this.rbMarkerPipe = new System.Windows.Forms.RadioButton();
            this.btnEditCompList = new System.Windows.Forms.Button();
            this.txtLength = new System.Windows.Forms.TextBox();
            this.lblLength = new System.Windows.Forms.Label();
            this.cbDiameter = new System.Windows.Forms.ComboBox();
            this.lblDiameter = new System.Windows.Forms.Label();
            this.gbPressure = new System.Windows.Forms.GroupBox();
            this.rbPressureLow = new System.Windows.Forms.RadioButton();
            this.rbPressureHigh = new System.Windows.Forms.RadioButton();
            this.gbState = new System.Windows.Forms.GroupBox();
            this.rbStateBoth = new System.Windows.Forms.RadioButton();
            this.rbStateVapor = new System.Windows.Forms.RadioButton();
            this.rbStateLiquid = new System.Windows.Forms.RadioButton();
            this.lblConversion = new System.Windows.Forms.Label();
            this.txtArrowWidth = new System.Windows.Forms.TextBox();
            this.lblArrowHeight = new System.Windows.Forms.Label();
            this.lblTextHeader = new System.Windows.Forms.Label();
            this.cbUnits = new System.Windows.Forms.ComboBox();
            this.txtStockWidth = new System.Windows.Forms.TextBox();
            this.lblStockWidth = new System.Windows.Forms.Label();
            this.txtFontHeight = new System.Windows.Forms.TextBox();
            this.lblFontHeight = new System.Windows.Forms.Label();
            this.tabTemplates = new System.Windows.Forms.TabPage();
            this.pnlTemplateRadioButtons = new System.Windows.Forms.Panel();
            this.rbTemplatePressure = new System.Windows.Forms.RadioButton();
            this.rbTemplateVap = new System.Windows.Forms.RadioButton();
            this.rbTemplateLiquid = new System.Windows.Forms.RadioButton();
            this.pnlPressure = new System.Windows.Forms.Panel();
            this.pbLow = new oblavia.PictureBoxEx();
            this.pbHigh = new oblavia.PictureBoxEx();
            this.lblTemplateDimensions = new System.Windows.Forms.Label();
            this.pnlStates = new System.Windows.Forms.Panel();
            this.pnlVapor = new System.Windows.Forms.Panel();
            this.pbVapor = new oblavia.PictureBoxEx();
            this.pnlLiquid = new System.Windows.Forms.Panel();
            this.pbLiquid = new oblavia.PictureBoxEx();
            this.tabArrowWrapping = new System.Windows.Forms.TabPage();
            this.arrowWrap = new oblavia.ArrowWrap();
            this.pnlPreview = new System.Windows.Forms.Panel();
            this.bgwLoadSymbols = new System.ComponentModel.BackgroundWorker();
            this.bgwLoadArrows = new System.ComponentModel.BackgroundWorker();
            this.tcSteps.SuspendLayout();
            this.tabBaseLabel.SuspendLayout();
            this.pnlArrowControls.SuspendLayout();
            this.gbArrowPrintOptions.SuspendLayout();
            this.gbFlow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbFlowRightPH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFlowLeftPH)).BeginInit();
            this.gbArrows.SuspendLayout();
            this.gbMarkerType.SuspendLayout();
            this.gbPressure.SuspendLayout();
            this.gbState.SuspendLayout();
            this.tabTemplates.SuspendLayout();
            this.pnlTemplateRadioButtons.SuspendLayout();
            this.pnlPressure.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHigh)).BeginInit();
            this.pnlStates.SuspendLayout();
            this.pnlVapor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbVapor)).BeginInit();
            this.pnlLiquid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLiquid)).BeginInit();
            this.tabArrowWrapping.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcSteps
            // 
            this.tcSteps.Controls.Add(this.tabBaseLabel);
            this.tcSteps.Controls.Add(this.tabTemplates);
            this.tcSteps.Controls.Add(this.tabArrowWrapping);
            this.tcSteps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcSteps.Location = new System.Drawing.Point(0, 0);
            this.tcSteps.Name = "tcSteps";
            this.tcSteps.SelectedIndex = 0;
            this.tcSteps.Size = new System.Drawing.Size(780, 453);
            this.tcSteps.TabIndex = 0;
            this.tcSteps.SelectedIndexChanged += new System.EventHandler(this.tcSteps_SelectedIndexChanged);
            // 
            // tabBaseLabel
            // 
            this.tabBaseLabel.BackColor = System.Drawing.SystemColors.GrayText;
            this.tabBaseLabel.Controls.Add(this.lblUnits);
            this.tabBaseLabel.Controls.Add(this.lblDisclaimer);
            this.tabBaseLabel.Controls.Add(this.lblRatio);
            this.tabBaseLabel.Controls.Add(this.lblBandWidth);
            this.tabBaseLabel.Controls.Add(this.txtBandWidth);
            this.tabBaseLabel.Controls.Add(this.pnlArrowControls);
            this.tabBaseLabel.Controls.Add(this.lbComponents);
            this.tabBaseLabel.Controls.Add(this.lbMarkers);
            this.tabBaseLabel.Controls.Add(this.gbMarkerType);
            this.tabBaseLabel.Controls.Add(this.btnEditCompList);
            this.tabBaseLabel.Controls.Add(this.txtLength);
            this.tabBaseLabel.Controls.Add(this.lblLength);
            this.tabBaseLabel.Controls.Add(this.cbDiameter);
            this.tabBaseLabel.Controls.Add(this.lblDiameter);
            this.tabBaseLabel.Controls.Add(this.gbPressure);
            this.tabBaseLabel.Controls.Add(this.gbState);
            this.tabBaseLabel.Controls.Add(this.lblConversion);
            this.tabBaseLabel.Controls.Add(this.txtArrowWidth);
            this.tabBaseLabel.Controls.Add(this.lblArrowHeight);
            this.tabBaseLabel.Controls.Add(this.lblTextHeader);
            this.tabBaseLabel.Controls.Add(this.cbUnits);
            this.tabBaseLabel.Controls.Add(this.txtStockWidth);
            this.tabBaseLabel.Controls.Add(this.lblStockWidth);
            this.tabBaseLabel.Controls.Add(this.txtFontHeight);
            this.tabBaseLabel.Controls.Add(this.lblFontHeight);
            this.tabBaseLabel.Location = new System.Drawing.Point(4, 23);
            this.tabBaseLabel.Name = "tabBaseLabel";
            this.tabBaseLabel.Padding = new System.Windows.Forms.Padding(3);
            this.tabBaseLabel.Size = new System.Drawing.Size(772, 426);
            this.tabBaseLabel.TabIndex = 0;
            this.tabBaseLabel.Text = "Base Label";
            // 
            // lblUnits
            // 
            this.lblUnits.AutoSize = true;
            this.lblUnits.Location = new System.Drawing.Point(677, 6);
            this.lblUnits.Name = "lblUnits";
            this.lblUnits.Size = new System.Drawing.Size(31, 14);
            this.lblUnits.TabIndex = 121;
            this.lblUnits.Text = "Units";
            // 
            // lblDisclaimer
            // 
            this.lblDisclaimer.AutoSize = true;
            this.lblDisclaimer.Location = new System.Drawing.Point(198, 407);
            this.lblDisclaimer.Name = "lblDisclaimer";
            this.lblDisclaimer.Size = new System.Drawing.Size(386, 14);
            this.lblDisclaimer.TabIndex = 120;
            this.lblDisclaimer.Text = "Use of this software is not a substitute for the review of applicable standards.";
            // 
            // lblRatio
            // 
            this.lblRatio.AutoSize = true;
            this.lblRatio.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRatio.Location = new System.Drawing.Point(4, 236);
            this.lblRatio.Name = "lblRatio";
            this.lblRatio.Size = new System.Drawing.Size(63, 22);
            this.lblRatio.TabIndex = 102;
            this.lblRatio.Text = "Scale:";
            // 
            // lblBandWidth
            // 
            this.lblBandWidth.AutoSize = true;
            this.lblBandWidth.Location = new System.Drawing.Point(487, 6);
            this.lblBandWidth.Name = "lblBandWidth";
            this.lblBandWidth.Size = new System.Drawing.Size(109, 14);
            this.lblBandWidth.TabIndex = 119;
            this.lblBandWidth.Text = "State/Pressure Width";
            // 
            // txtBandWidth
            // 
            this.txtBandWidth.Location = new System.Drawing.Point(490, 23);
            this.txtBandWidth.Name = "txtBandWidth";
            this.txtBandWidth.Size = new System.Drawing.Size(102, 20);
            this.txtBandWidth.TabIndex = 5;
            this.txtBandWidth.TextChanged += new System.EventHandler(this.txtBandWidth_TextChanged);
            this.txtBandWidth.Leave += new System.EventHandler(this.txtBandWidth_Leave);
            // 
            // pnlArrowControls
            // 
            this.pnlArrowControls.Controls.Add(this.lvArrows);
            this.pnlArrowControls.Controls.Add(this.gbArrowPrintOptions);
            this.pnlArrowControls.Controls.Add(this.gbFlow);
            this.pnlArrowControls.Controls.Add(this.gbArrows);
            this.pnlArrowControls.Location = new System.Drawing.Point(418, 48);
            this.pnlArrowControls.Name = "pnlArrowControls";
            this.pnlArrowControls.Size = new System.Drawing.Size(344, 188);
            this.pnlArrowControls.TabIndex = 12;
            this.pnlArrowControls.TabStop = true;
            // 
            // lvArrows
            // 
            this.lvArrows.HideSelection = false;
            this.lvArrows.Location = new System.Drawing.Point(7, 80);
            this.lvArrows.MultiSelect = false;
            this.lvArrows.Name = "lvArrows";
            this.lvArrows.OwnerDraw = true;
            this.lvArrows.Size = new System.Drawing.Size(330, 105);
            this.lvArrows.TabIndex = 122;
            this.lvArrows.UseCompatibleStateImageBehavior = false;
            this.lvArrows.View = System.Windows.Forms.View.Tile;
            this.lvArrows.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.lvArrows_DrawItem);
            this.lvArrows.SelectedIndexChanged += new System.EventHandler(this.lvArrows_SelectedIndexChanged);
            // 
            // gbArrowPrintOptions
            // 
            this.gbArrowPrintOptions.Controls.Add(this.rbBaseArrowsNone);
            this.gbArrowPrintOptions.Controls.Add(this.rbBaseArrowsArrows);
            this.gbArrowPrintOptions.Controls.Add(this.rbBaseArrowsBlank);
            this.gbArrowPrintOptions.Location = new System.Drawing.Point(7, 3);
            this.gbArrowPrintOptions.Name = "gbArrowPrintOptions";
            this.gbArrowPrintOptions.Size = new System.Drawing.Size(200, 70);
            this.gbArrowPrintOptions.TabIndex = 12;
            this.gbArrowPrintOptions.TabStop = false;
            this.gbArrowPrintOptions.Text = "Arrow Print Options";
            // 
            // rbBaseArrowsNone
            // 
            this.rbBaseArrowsNone.AutoSize = true;
            this.rbBaseArrowsNone.Location = new System.Drawing.Point(6, 13);
            this.rbBaseArrowsNone.Name = "rbBaseArrowsNone";
            this.rbBaseArrowsNone.Size = new System.Drawing.Size(121, 18);
            this.rbBaseArrowsNone.TabIndex = 1;
            this.rbBaseArrowsNone.Text = "Do Not Print Arrows";
            this.rbBaseArrowsNone.UseVisualStyleBackColor = true;
            this.rbBaseArrowsNone.CheckedChanged += new System.EventHandler(this.rbBaseArrowsNone_CheckedChanged);
            // 
            // rbBaseArrowsArrows
            // 
            this.rbBaseArrowsArrows.AutoSize = true;
            this.rbBaseArrowsArrows.Checked = true;
            this.rbBaseArrowsArrows.Location = new System.Drawing.Point(6, 49);
            this.rbBaseArrowsArrows.Name = "rbBaseArrowsArrows";
            this.rbBaseArrowsArrows.Size = new System.Drawing.Size(158, 18);
            this.rbBaseArrowsArrows.TabIndex = 3;
            this.rbBaseArrowsArrows.TabStop = true;
            this.rbBaseArrowsArrows.Text = "Print Arrows on Base Label";
            this.rbBaseArrowsArrows.UseVisualStyleBackColor = true;
            this.rbBaseArrowsArrows.CheckedChanged += new System.EventHandler(this.rbBaseArrowsArrows_CheckedChanged);
            // 
            // rbBaseArrowsBlank
            // 
            this.rbBaseArrowsBlank.AutoSize = true;
            this.rbBaseArrowsBlank.Location = new System.Drawing.Point(6, 31);
            this.rbBaseArrowsBlank.Name = "rbBaseArrowsBlank";
            this.rbBaseArrowsBlank.Size = new System.Drawing.Size(191, 18);
            this.rbBaseArrowsBlank.TabIndex = 2;
            this.rbBaseArrowsBlank.Text = "Print Placeholders for Arrow Wrap";
            this.rbBaseArrowsBlank.UseVisualStyleBackColor = true;
            this.rbBaseArrowsBlank.CheckedChanged += new System.EventHandler(this.rbBaseArrowsBlank_CheckedChanged);
            // 
            // gbFlow
            // 
            this.gbFlow.Controls.Add(this.pbFlowRightPH);
            this.gbFlow.Controls.Add(this.pbFlowLeftPH);
            this.gbFlow.Controls.Add(this.rbFlowRight);
            this.gbFlow.Controls.Add(this.rbFlowLeft);
            this.gbFlow.Location = new System.Drawing.Point(7, 80);
            this.gbFlow.Name = "gbFlow";
            this.gbFlow.Size = new System.Drawing.Size(330, 105);
            this.gbFlow.TabIndex = 15;
            this.gbFlow.TabStop = false;
            this.gbFlow.Text = "Arrow Wrap Placeholder Direction";
            this.gbFlow.Visible = false;
            // 
            // pbFlowRightPH
            // 
            this.pbFlowRightPH.BackColor = System.Drawing.SystemColors.Window;
            this.pbFlowRightPH.Location = new System.Drawing.Point(207, 19);
            this.pbFlowRightPH.Name = "pbFlowRightPH";
            this.pbFlowRightPH.Size = new System.Drawing.Size(80, 57);
            this.pbFlowRightPH.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbFlowRightPH.TabIndex = 3;
            this.pbFlowRightPH.TabStop = false;
            this.pbFlowRightPH.Click += new System.EventHandler(this.pbFlowRightPH_Click);
            // 
            // pbFlowLeftPH
            // 
            this.pbFlowLeftPH.BackColor = System.Drawing.SystemColors.Window;
            this.pbFlowLeftPH.Location = new System.Drawing.Point(36, 19);
            this.pbFlowLeftPH.Name = "pbFlowLeftPH";
            this.pbFlowLeftPH.Size = new System.Drawing.Size(80, 57);
            this.pbFlowLeftPH.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbFlowLeftPH.TabIndex = 2;
            this.pbFlowLeftPH.TabStop = false;
            this.pbFlowLeftPH.Click += new System.EventHandler(this.pbFlowLeftPH_Click);
            // 
            // rbFlowRight
            // 
            this.rbFlowRight.AutoSize = true;
            this.rbFlowRight.Checked = true;
            this.rbFlowRight.Location = new System.Drawing.Point(240, 82);
            this.rbFlowRight.Name = "rbFlowRight";
            this.rbFlowRight.Size = new System.Drawing.Size(14, 13);
            this.rbFlowRight.TabIndex = 1;
            this.rbFlowRight.TabStop = true;
            this.rbFlowRight.UseVisualStyleBackColor = true;
            this.rbFlowRight.CheckedChanged += new System.EventHandler(this.rbFlowRight_CheckedChanged);
            // 
            // rbFlowLeft
            // 
            this.rbFlowLeft.AutoSize = true;
            this.rbFlowLeft.Location = new System.Drawing.Point(69, 82);
            this.rbFlowLeft.Name = "rbFlowLeft";
            this.rbFlowLeft.Size = new System.Drawing.Size(14, 13);
            this.rbFlowLeft.TabIndex = 0;
            this.rbFlowLeft.UseVisualStyleBackColor = true;
            this.rbFlowLeft.CheckedChanged += new System.EventHandler(this.rbFlowLeft_CheckedChanged);
            // 
            // gbArrows
            // 
            this.gbArrows.Controls.Add(this.rbArrowsRight);
            this.gbArrows.Controls.Add(this.rbArrowsLeft);
            this.gbArrows.Controls.Add(this.rbArrowsBoth);
            this.gbArrows.Location = new System.Drawing.Point(214, 3);
            this.gbArrows.Name = "gbArrows";
            this.gbArrows.Size = new System.Drawing.Size(123, 70);
            this.gbArrows.TabIndex = 13;
            this.gbArrows.TabStop = false;
            this.gbArrows.Text = "Arrow Locations";
            // 
            // rbArrowsRight
            // 
            this.rbArrowsRight.AutoSize = true;
            this.rbArrowsRight.Checked = true;
            this.rbArrowsRight.Location = new System.Drawing.Point(6, 49);
            this.rbArrowsRight.Name = "rbArrowsRight";
            this.rbArrowsRight.Size = new System.Drawing.Size(49, 18);
            this.rbArrowsRight.TabIndex = 3;
            this.rbArrowsRight.TabStop = true;
            this.rbArrowsRight.Text = "Right";
            this.rbArrowsRight.UseVisualStyleBackColor = true;
            this.rbArrowsRight.CheckedChanged += new System.EventHandler(this.rbArrowsRight_CheckedChanged);
            // 
            // rbArrowsLeft
            // 
            this.rbArrowsLeft.AutoSize = true;
            this.rbArrowsLeft.Location = new System.Drawing.Point(6, 13);
            this.rbArrowsLeft.Name = "rbArrowsLeft";
            this.rbArrowsLeft.Size = new System.Drawing.Size(44, 18);
            this.rbArrowsLeft.TabIndex = 1;
            this.rbArrowsLeft.Text = "Left";
            this.rbArrowsLeft.UseVisualStyleBackColor = true;
            this.rbArrowsLeft.CheckedChanged += new System.EventHandler(this.rbArrowsLeft_CheckedChanged);
            // 
            // rbArrowsBoth
            // 
            this.rbArrowsBoth.AutoSize = true;
            this.rbArrowsBoth.Location = new System.Drawing.Point(6, 31);
            this.rbArrowsBoth.Name = "rbArrowsBoth";
            this.rbArrowsBoth.Size = new System.Drawing.Size(47, 18);
            this.rbArrowsBoth.TabIndex = 2;
            this.rbArrowsBoth.Text = "Both";
            this.rbArrowsBoth.UseVisualStyleBackColor = true;
            this.rbArrowsBoth.CheckedChanged += new System.EventHandler(this.rbArrowsBoth_CheckedChanged);
            // 
            // lbComponents
            // 
            this.lbComponents.FormattingEnabled = true;
            this.lbComponents.ItemHeight = 14;
            this.lbComponents.Location = new System.Drawing.Point(8, 117);
            this.lbComponents.Name = "lbComponents";
            this.lbComponents.Size = new System.Drawing.Size(300, 116);
            this.lbComponents.Sorted = true;
            this.lbComponents.TabIndex = 10;
            this.lbComponents.SelectedIndexChanged += new System.EventHandler(this.lbComponents_SelectedIndexChanged);
            // 
            // lbMarkers
            // 
            this.lbMarkers.FormattingEnabled = true;
            this.lbMarkers.ItemHeight = 14;
            this.lbMarkers.Location = new System.Drawing.Point(8, 117);
            this.lbMarkers.Name = "lbMarkers";
            this.lbMarkers.Size = new System.Drawing.Size(300, 116);
            this.lbMarkers.Sorted = true;
            this.lbMarkers.TabIndex = 115;
            this.lbMarkers.Visible = false;
            this.lbMarkers.SelectedIndexChanged += new System.EventHandler(this.lbMarkers_SelectedIndexChanged);
            // 
            // gbMarkerType
            // 
            this.gbMarkerType.Controls.Add(this.rbMarkerComp);
            this.gbMarkerType.Controls.Add(this.rbMarkerPipe);
            this.gbMarkerType.Location = new System.Drawing.Point(50, 51);
            this.gbMarkerType.Name = "gbMarkerType";
            this.gbMarkerType.Size = new System.Drawing.Size(217, 43);
            this.gbMarkerType.TabIndex = 8;
            this.gbMarkerType.TabStop = false;
            this.gbMarkerType.Text = "Marker Type";
            // 
            // rbMarkerComp
            // 
            this.rbMarkerComp.AutoSize = true;
            this.rbMarkerComp.Location = new System.Drawing.Point(93, 19);
            this.rbMarkerComp.Name = "rbMarkerComp";
            this.rbMarkerComp.Size = new System.Drawing.Size(115, 18);
            this.rbMarkerComp.TabIndex = 1;
            this.rbMarkerComp.Text = "Component Marker";
            this.rbMarkerComp.UseVisualStyleBackColor = true;
            this.rbMarkerComp.CheckedChanged += new System.EventHandler(this.rbMarkerComp_CheckedChanged);
            // 
            // rbMarkerPipe
            // 
            this.rbMarkerPipe.AutoSize = true;
            this.rbMarkerPipe.Checked = true;
            this.rbMarkerPipe.Location = new System.Drawing.Point(6, 19);
            this.rbMarkerPipe.Name = "rbMarkerPipe";
            this.rbMarkerPipe.Size = new System.Drawing.Size(81, 18);
            this.rbMarkerPipe.TabIndex = 0;
            this.rbMarkerPipe.TabStop = true;
            this.rbMarkerPipe.Text = "Pipe Marker";
            this.rbMarkerPipe.UseVisualStyleBackColor = true;
            this.rbMarkerPipe.CheckedChanged += new System.EventHandler(this.rbMarkerPipe_CheckedChanged);
            // 
            // btnEditCompList
            // 
            this.btnEditCompList.Location = new System.Drawing.Point(233, 97);
            this.btnEditCompList.Name = "btnEditCompList";
            this.btnEditCompList.Size = new System.Drawing.Size(75, 20);
            this.btnEditCompList.TabIndex = 9;
            this.btnEditCompList.Text = "Edit List";
            this.btnEditCompList.UseVisualStyleBackColor = true;
            this.btnEditCompList.Click += new System.EventHandler(this.btnEditCompList_Click);
            // 
            // txtLength
            // 
            this.txtLength.Location = new System.Drawing.Point(409, 23);
            this.txtLength.Name = "txtLength";
            this.txtLength.Size = new System.Drawing.Size(66, 20);
            this.txtLength.TabIndex = 4;
            this.txtLength.TextChanged += new System.EventHandler(this.txtLength_TextChanged);
            this.txtLength.Leave += new System.EventHandler(this.txtLength_Leave);
            // 
            // lblLength
            // 
            this.lblLength.AutoSize = true;
            this.lblLength.Location = new System.Drawing.Point(406, 6);
            this.lblLength.Name = "lblLength";
            this.lblLength.Size = new System.Drawing.Size(69, 14);
            this.lblLength.TabIndex = 110;
            this.lblLength.Text = "Label Length";
            // 
            // cbDiameter
            // 
            this.cbDiameter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDiameter.FormattingEnabled = true;
            this.cbDiameter.Location = new System.Drawing.Point(11, 23);
            this.cbDiameter.Name = "cbDiameter";
            this.cbDiameter.Size = new System.Drawing.Size(200, 22);
            this.cbDiameter.TabIndex = 1;
            this.cbDiameter.SelectedIndexChanged += new System.EventHandler(this.cbDiameter_SelectedIndexChanged);
            // 
            // lblDiameter
            // 
            this.lblDiameter.AutoSize = true;
            this.lblDiameter.Location = new System.Drawing.Point(8, 6);
            this.lblDiameter.Name = "lblDiameter";
            this.lblDiameter.Size = new System.Drawing.Size(203, 14);
            this.lblDiameter.TabIndex = 108;
            this.lblDiameter.Text = "Outside Pipe Diameter Including Covering";
            // 
            // gbPressure
            // 
            this.gbPressure.Controls.Add(this.rbPressureLow);
            this.gbPressure.Controls.Add(this.rbPressureHigh);
            this.gbPressure.Location = new System.Drawing.Point(314, 163);
            this.gbPressure.Name = "gbPressure";
            this.gbPressure.Size = new System.Drawing.Size(101, 70);
            this.gbPressure.TabIndex = 14;
            this.gbPressure.TabStop = false;
            this.gbPressure.Text = "Pressure Level";
            // 
            // rbPressureLow
            // 
            this.rbPressureLow.AutoSize = true;
            this.rbPressureLow.Location = new System.Drawing.Point(6, 44);
            this.rbPressureLow.Name = "rbPressureLow";
            this.rbPressureLow.Size = new System.Drawing.Size(47, 18);
            this.rbPressureLow.TabIndex = 2;
            this.rbPressureLow.Text = "Low";
            this.rbPressureLow.UseVisualStyleBackColor = true;
            this.rbPressureLow.CheckedChanged += new System.EventHandler(this.rbPressureLow_CheckedChanged);
            // 
            // rbPressureHigh
            // 
            this.rbPressureHigh.AutoSize = true;
            this.rbPressureHigh.Checked = true;
            this.rbPressureHigh.Location = new System.Drawing.Point(6, 19);
            this.rbPressureHigh.Name = "rbPressureHigh";
            this.rbPressureHigh.Size = new System.Drawing.Size(46, 18);
            this.rbPressureHigh.TabIndex = 1;
            this.rbPressureHigh.TabStop = true;
            this.rbPressureHigh.Text = "High";
            this.rbPressureHigh.UseVisualStyleBackColor = true;
            this.rbPressureHigh.CheckedChanged += new System.EventHandler(this.rbPressureHigh_CheckedChanged);
            // 
            // gbState
            // 
            this.gbState.Controls.Add(this.rbStateBoth);
            this.gbState.Controls.Add(this.rbStateVapor);
            this.gbState.Controls.Add(this.rbStateLiquid);
            this.gbState.Location = new System.Drawing.Point(314, 51);
            this.gbState.Name = "gbState";
            this.gbState.Size = new System.Drawing.Size(101, 92);
            this.gbState.TabIndex = 11;
            this.gbState.TabStop = false;
            this.gbState.Text = "Physical State";
            // 
            // rbStateBoth
            // 
            this.rbStateBoth.AutoSize = true;
            this.rbStateBoth.Location = new System.Drawing.Point(6, 65);
            this.rbStateBoth.Name = "rbStateBoth";
            this.rbStateBoth.Size = new System.Drawing.Size(47, 18);
            this.rbStateBoth.TabIndex = 3;
            this.rbStateBoth.Text = "Both";
            this.rbStateBoth.UseVisualStyleBackColor = true;
            this.rbStateBoth.CheckedChanged += new System.EventHandler(this.rbStateBoth_CheckedChanged);
            // 
            // rbStateVapor
            // 
            this.rbStateVapor.AutoSize = true;
            this.rbStateVapor.Location = new System.Drawing.Point(6, 43);
            this.rbStateVapor.Name = "rbStateVapor";
            this.rbStateVapor.Size = new System.Drawing.Size(54, 18);
            this.rbStateVapor.TabIndex = 2;
            this.rbStateVapor.Text = "Vapor";
            this.rbStateVapor.UseVisualStyleBackColor = true;
            this.rbStateVapor.CheckedChanged += new System.EventHandler(this.rbStateVapor_CheckedChanged);
            // 
            // rbStateLiquid
            // 
            this.rbStateLiquid.AutoSize = true;
            this.rbStateLiquid.Checked = true;
            this.rbStateLiquid.Location = new System.Drawing.Point(6, 19);
            this.rbStateLiquid.Name = "rbStateLiquid";
            this.rbStateLiquid.Size = new System.Drawing.Size(53, 18);
            this.rbStateLiquid.TabIndex = 1;
            this.rbStateLiquid.TabStop = true;
            this.rbStateLiquid.Text = "Liquid";
            this.rbStateLiquid.UseVisualStyleBackColor = true;
            this.rbStateLiquid.CheckedChanged += new System.EventHandler(this.rbStateLiquid_CheckedChanged);
            // 
            // lblConversion
            // 
            this.lblConversion.AutoSize = true;
            this.lblConversion.Location = new System.Drawing.Point(704, 6);
            this.lblConversion.Name = "lblConversion";
            this.lblConversion.Size = new System.Drawing.Size(55, 14);
            this.lblConversion.TabIndex = 103;
            this.lblConversion.Text = "? per Inch";
            // 
            // txtArrowWidth
            // 
            this.txtArrowWidth.Location = new System.Drawing.Point(605, 23);
            this.txtArrowWidth.Name = "txtArrowWidth";
            this.txtArrowWidth.Size = new System.Drawing.Size(58, 20);
            this.txtArrowWidth.TabIndex = 6;
            this.txtArrowWidth.TextChanged += new System.EventHandler(this.txtArrowWidth_TextChanged);
            // 
            // lblArrowHeight
            // 
            this.lblArrowHeight.AutoSize = true;
            this.lblArrowHeight.Location = new System.Drawing.Point(602, 6);
            this.lblArrowHeight.Name = "lblArrowHeight";
            this.lblArrowHeight.Size = new System.Drawing.Size(69, 14);
            this.lblArrowHeight.TabIndex = 102;
            this.lblArrowHeight.Text = "Arrow Width";
            // 
            // lblTextHeader
            // 
            this.lblTextHeader.AutoSize = true;
            this.lblTextHeader.Location = new System.Drawing.Point(8, 100);
            this.lblTextHeader.Name = "lblTextHeader";
            this.lblTextHeader.Size = new System.Drawing.Size(74, 14);
            this.lblTextHeader.TabIndex = 33;
            this.lblTextHeader.Text = "Abbreviations";
            // 
            // cbUnits
            // 
            this.cbUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUnits.FormattingEnabled = true;
            this.cbUnits.ItemHeight = 14;
            this.cbUnits.Location = new System.Drawing.Point(680, 23);
            this.cbUnits.Name = "cbUnits";
            this.cbUnits.Size = new System.Drawing.Size(82, 22);
            this.cbUnits.TabIndex = 7;
            this.cbUnits.SelectedIndexChanged += new System.EventHandler(this.cbUnits_SelectedIndexChanged);
            // 
            // txtStockWidth
            // 
            this.txtStockWidth.Location = new System.Drawing.Point(257, 23);
            this.txtStockWidth.Name = "txtStockWidth";
            this.txtStockWidth.Size = new System.Drawing.Size(58, 20);
            this.txtStockWidth.TabIndex = 2;
            this.txtStockWidth.TextChanged += new System.EventHandler(this.txtStockWidth_TextChanged);
            this.txtStockWidth.Leave += new System.EventHandler(this.txtStockWidth_Leave);
            // 
            // lblStockWidth
            // 
            this.lblStockWidth.AutoSize = true;
            this.lblStockWidth.Location = new System.Drawing.Point(254, 6);
            this.lblStockWidth.Name = "lblStockWidth";
            this.lblStockWidth.Size = new System.Drawing.Size(70, 14);
            this.lblStockWidth.TabIndex = 29;
            this.lblStockWidth.Text = "Supply Width";
            // 
            // txtFontHeight
            // 
            this.txtFontHeight.Location = new System.Drawing.Point(333, 23);
            this.txtFontHeight.Name = "txtFontHeight";
            this.txtFontHeight.Size = new System.Drawing.Size(58, 20);
            this.txtFontHeight.TabIndex = 3;
            this.txtFontHeight.TextChanged += new System.EventHandler(this.txtFontHeight_TextChanged);
            this.txtFontHeight.Leave += new System.EventHandler(this.txtFontHeight_Leave);
            // 
            // lblFontHeight
            // 
            this.lblFontHeight.AutoSize = true;
            this.lblFontHeight.Location = new System.Drawing.Point(330, 6);
            this.lblFontHeight.Name = "lblFontHeight";
            this.lblFontHeight.Size = new System.Drawing.Size(61, 14);
            this.lblFontHeight.TabIndex = 28;
            this.lblFontHeight.Text = "Font Height";
            // 
            // tabTemplates
            // 
            this.tabTemplates.BackColor = System.Drawing.SystemColors.GrayText;
            this.tabTemplates.Controls.Add(this.pnlTemplateRadioButtons);
            this.tabTemplates.Controls.Add(this.pnlPressure);
            this.tabTemplates.Controls.Add(this.lblTemplateDimensions);
            this.tabTemplates.Controls.Add(this.pnlStates);
            this.tabTemplates.Location = new System.Drawing.Point(4, 23);
            this.tabTemplates.Name = "tabTemplates";
            this.tabTemplates.Padding = new System.Windows.Forms.Padding(3);
            this.tabTemplates.Size = new System.Drawing.Size(772, 426);
            this.tabTemplates.TabIndex = 1;
            this.tabTemplates.Text = "Physical State/Pressure Templates";
            // 
            // pnlTemplateRadioButtons
            // 
            this.pnlTemplateRadioButtons.Controls.Add(this.rbTemplatePressure);
            this.pnlTemplateRadioButtons.Controls.Add(this.rbTemplateVap);
            this.pnlTemplateRadioButtons.Controls.Add(this.rbTemplateLiquid);
            this.pnlTemplateRadioButtons.Location = new System.Drawing.Point(122, 178);
            this.pnlTemplateRadioButtons.Name = "pnlTemplateRadioButtons";
            this.pnlTemplateRadioButtons.Size = new System.Drawing.Size(528, 41);
            this.pnlTemplateRadioButtons.TabIndex = 10;
            // 
            // rbTemplatePressure
            // 
            this.rbTemplatePressure.AutoSize = true;
            this.rbTemplatePressure.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.rbTemplatePressure.Location = new System.Drawing.Point(391, 3);
            this.rbTemplatePressure.Name = "rbTemplatePressure";
            this.rbTemplatePressure.Size = new System.Drawing.Size(133, 31);
            this.rbTemplatePressure.TabIndex = 7;
            this.rbTemplatePressure.TabStop = true;
            this.rbTemplatePressure.Text = "Select Pressure Template";
            this.rbTemplatePressure.UseVisualStyleBackColor = true;
            // 
            // rbTemplateVap
            // 
            this.rbTemplateVap.AutoSize = true;
            this.rbTemplateVap.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.rbTemplateVap.Location = new System.Drawing.Point(217, 3);
            this.rbTemplateVap.Name = "rbTemplateVap";
            this.rbTemplateVap.Size = new System.Drawing.Size(118, 31);
            this.rbTemplateVap.TabIndex = 6;
            this.rbTemplateVap.Text = "Select Vapor Template";
            this.rbTemplateVap.UseVisualStyleBackColor = true;
            this.rbTemplateVap.Visible = false;
            // 
            // rbTemplateLiquid
            // 
            this.rbTemplateLiquid.AutoSize = true;
            this.rbTemplateLiquid.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.rbTemplateLiquid.Checked = true;
            this.rbTemplateLiquid.Location = new System.Drawing.Point(34, 3);
            this.rbTemplateLiquid.Name = "rbTemplateLiquid";
            this.rbTemplateLiquid.Size = new System.Drawing.Size(117, 31);
            this.rbTemplateLiquid.TabIndex = 5;
            this.rbTemplateLiquid.TabStop = true;
            this.rbTemplateLiquid.Text = "Select Liquid Template";
            this.rbTemplateLiquid.UseVisualStyleBackColor = true;
            // 
            // pnlPressure
            // 
            this.pnlPressure.Controls.Add(this.pbLow);
            this.pnlPressure.Controls.Add(this.pbHigh);
            this.pnlPressure.Location = new System.Drawing.Point(514, 46);
            this.pnlPressure.Name = "pnlPressure";
            this.pnlPressure.Size = new System.Drawing.Size(131, 131);
            this.pnlPressure.TabIndex = 9;
            // 
            // pbLow
            // 
            this.pbLow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(116)))), ((int)(((byte)(77)))));
            this.pbLow.Location = new System.Drawing.Point(38, 0);
            this.pbLow.Name = "pbLow";
            this.pbLow.Size = new System.Drawing.Size(55, 131);
            this.pbLow.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbLow.TabIndex = 6;
            this.pbLow.TabStop = false;
            this.pbLow.Visible = false;
            this.pbLow.Click += new System.EventHandler(this.pbLow_Click);
            // 
            // pbHigh
            // 
            this.pbHigh.BackColor = System.Drawing.Color.Red;
            this.pbHigh.Location = new System.Drawing.Point(38, 0);
            this.pbHigh.Name = "pbHigh";
            this.pbHigh.Size = new System.Drawing.Size(55, 131);
            this.pbHigh.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbHigh.TabIndex = 5;
            this.pbHigh.TabStop = false;
            this.pbHigh.Click += new System.EventHandler(this.pbHigh_Click);
            // 
            // lblTemplateDimensions
            // 
            this.lblTemplateDimensions.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblTemplateDimensions.AutoSize = true;
            this.lblTemplateDimensions.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTemplateDimensions.Location = new System.Drawing.Point(286, 17);
            this.lblTemplateDimensions.Name = "lblTemplateDimensions";
            this.lblTemplateDimensions.Size = new System.Drawing.Size(89, 16);
            this.lblTemplateDimensions.TabIndex = 8;
            this.lblTemplateDimensions.Text = "Dimensions: ";
            this.lblTemplateDimensions.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlStates
            // 
            this.pnlStates.Controls.Add(this.pnlVapor);
            this.pnlStates.Controls.Add(this.pnlLiquid);
            this.pnlStates.Location = new System.Drawing.Point(127, 36);
            this.pnlStates.Name = "pnlStates";
            this.pnlStates.Size = new System.Drawing.Size(362, 182);
            this.pnlStates.TabIndex = 7;
            // 
            // pnlVapor
            // 
            this.pnlVapor.Controls.Add(this.pbVapor);
            this.pnlVapor.Location = new System.Drawing.Point(206, 10);
            this.pnlVapor.Name = "pnlVapor";
            this.pnlVapor.Size = new System.Drawing.Size(131, 131);
            this.pnlVapor.TabIndex = 9;
            // 
            // pbVapor
            // 
            this.pbVapor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(179)))), ((int)(((byte)(227)))));
            this.pbVapor.Location = new System.Drawing.Point(38, 0);
            this.pbVapor.Name = "pbVapor";
            this.pbVapor.Size = new System.Drawing.Size(55, 131);
            this.pbVapor.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbVapor.TabIndex = 4;
            this.pbVapor.TabStop = false;
            this.pbVapor.Visible = false;
            this.pbVapor.Click += new System.EventHandler(this.pbVapor_Click);
            // 
            // pnlLiquid
            // 
            this.pnlLiquid.Controls.Add(this.pbLiquid);
            this.pnlLiquid.Location = new System.Drawing.Point(25, 11);
            this.pnlLiquid.Name = "pnlLiquid";
            this.pnlLiquid.Size = new System.Drawing.Size(131, 131);
            this.pnlLiquid.TabIndex = 9;
            // 
            // pbLiquid
            // 
            this.pbLiquid.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(208)))), ((int)(((byte)(0)))));
            this.pbLiquid.Location = new System.Drawing.Point(38, 0);
            this.pbLiquid.Name = "pbLiquid";
            this.pbLiquid.Size = new System.Drawing.Size(55, 131);
            this.pbLiquid.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbLiquid.TabIndex = 3;
            this.pbLiquid.TabStop = false;
            this.pbLiquid.Click += new System.EventHandler(this.pbLiquid_Click);
            // 
            // tabArrowWrapping
            // 
            this.tabArrowWrapping.BackColor = System.Drawing.SystemColors.GrayText;
            this.tabArrowWrapping.Controls.Add(this.arrowWrap);
            this.tabArrowWrapping.Location = new System.Drawing.Point(4, 23);
            this.tabArrowWrapping.Name = "tabArrowWrapping";
            this.tabArrowWrapping.Padding = new System.Windows.Forms.Padding(3);
            this.tabArrowWrapping.Size = new System.Drawing.Size(772, 426);
            this.tabArrowWrapping.TabIndex = 2;
            this.tabArrowWrapping.Text = "Arrow Wrap";
            // 
            // arrowWrap
            // 
            this.arrowWrap.BackColor = System.Drawing.SystemColors.GrayText;
            this.arrowWrap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.arrowWrap.Location = new System.Drawing.Point(3, 3);
            this.arrowWrap.Name = "arrowWrap";
            this.arrowWrap.Size = new System.Drawing.Size(766, 420);
            this.arrowWrap.TabIndex = 0;
            this.arrowWrap.WrapBackColor = System.Drawing.Color.White;
            this.arrowWrap.WrapForeColor = System.Drawing.Color.Black;
            // 
            // pnlPreview
            // 
            this.pnlPreview.BackColor = System.Drawing.SystemColors.GrayText;
            this.pnlPreview.Location = new System.Drawing.Point(12, 284);
            this.pnlPreview.Name = "pnlPreview";
            this.pnlPreview.Size = new System.Drawing.Size(754, 143);
            this.pnlPreview.TabIndex = 103;
            this.pnlPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlPreview_Paint);
            // 
            // bgwLoadSymbols
            // 
            this.bgwLoadSymbols.WorkerReportsProgress = true;
            this.bgwLoadSymbols.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwLoadSymbols_DoWork);
            this.bgwLoadSymbols.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwLoadSymbols_ProgressChanged);
            // 
            // bgwLoadArrows
            // 
            this.bgwLoadArrows.WorkerReportsProgress = true;
            this.bgwLoadArrows.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwLoadArrows_DoWork);
            this.bgwLoadArrows.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwLoadArrows_ProgressChanged);
            this.bgwLoadArrows.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwLoadArrows_RunWorkerCompleted);
            // 
            // frmMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.GrayText;
            this.ClientSize = new System.Drawing.Size(780, 453);
            this.ControlBox = false;
            this.Controls.Add(this.pnlPreview);
            this.Controls.Add(this.tcSteps);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMain";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Ammonia Pipe Marking Labeler";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.tcSteps.ResumeLayout(false);
            this.tabBaseLabel.ResumeLayout(false);
            this.tabBaseLabel.PerformLayout();
            this.pnlArrowControls.ResumeLayout(false);
            this.gbArrowPrintOptions.ResumeLayout(false);
            this.gbArrowPrintOptions.PerformLayout();
            this.gbFlow.ResumeLayout(false);
            this.gbFlow.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbFlowRightPH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFlowLeftPH)).EndInit();
            this.gbArrows.ResumeLayout(false);
            this.gbArrows.PerformLayout();
            this.gbMarkerType.ResumeLayout(false);
            this.gbMarkerType.PerformLayout();
            this.gbPressure.ResumeLayout(false);
            this.gbPressure.PerformLayout();
            this.gbState.ResumeLayout(false);
            this.gbState.PerformLayout();
            this.tabTemplates.ResumeLayout(false);
            this.tabTemplates.PerformLayout();
            this.pnlTemplateRadioButtons.ResumeLayout(false);
            this.pnlTemplateRadioButtons.PerformLayout();
            this.pnlPressure.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbLow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHigh)).EndInit();
            this.pnlStates.ResumeLayout(false);
            this.pnlVapor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbVapor)).EndInit();
            this.pnlLiquid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbLiquid)).EndInit();
            this.tabArrowWrapping.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

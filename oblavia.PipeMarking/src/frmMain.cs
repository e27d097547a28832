/*
 * Builds pipe-marker labels from text, an optional arrow symbol, colors and sizes, draws them live
 * in a preview panel, and prints them as one page, as overlapping tiles, or one letter per page.
 * The label's length along the text (m_DocWidth), its height across (m_DocHeight) and the font
 * height (m_FontSize) are kept in hundredths of an inch. The text boxes show them in the selected
 * unit, and the convert methods move values between the two. Most edits run autoResize and then
 * pnlPreview.Refresh, whose Paint handler scales the panel and calls DrawLabel, which hands off to
 * DrawLabelLandscape or DrawLabelPortrait. Printing rewires the shared m_PrintDocument:
 * SetUpPrintDocument, SetupPrintMaxLength or SetupPrintLetter each removes the page handlers and
 * attaches its own, and callers repeat the print job while m_PrintSignHasMoreRows or
 * m_SpecialCopies say more is due. Label settings are saved to and loaded from XML elements named
 * after the controls on tpPipeMarker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

using oblavia.PipeMarking.Properties;

namespace oblavia.PipeMarking
{
    /// <summary>
    /// The form behind the Pipe Marker and Arrow Wrap tabs. Print, QuickPrint, PrintPreview and
    /// PrintSign work on the marker drawn here when tab 0 is selected, and pass the call to the
    /// arrowWrap control when the Arrow Wrap tab is selected.
    /// </summary>
    public class frmMain : Form, IPipeMarkerForm
    {
        /// <summary>
        /// Pixel size of each arrow thumbnail and of the icon image list. On Mono it is also the
        /// list view tile size.
        /// </summary>
        private const int TILE_SIZE = 30;
        /// <summary>
        /// Extra gap added between stacked characters in portrait layout and in vertical text
        /// measurement. It is also subtracted from an arrow's square so the drawn arrow sits inside
        /// its slot.
        /// </summary>
        private const int VCHAR_SPACING = 20;

        /// <summary>
        /// Color and word pairs read from pipeContents.xml, upper-cased. InitializeInterface sorts
        /// them into the colored combo boxes by color name.
        /// </summary>
        private List<ColorWord> m_Words;
        /// <summary>
        /// The label font. setFontHeight resizes it to m_FontSize for the screen, and the print
        /// handlers swap in a printer-sized copy for each page and then put this one back.
        /// </summary>
        private Font m_Font;
        /// <summary>
        /// Full path of the file last saved or opened. The parameterless Save writes to it again
        /// while the file still exists.
        /// </summary>
        private string m_CurrentLabelFileName = string.Empty;
        /// <summary>
        /// Used for every text measurement on the label. The constructors that take a MainControl
        /// add MeasureTrailingSpaces, so trailing blanks count toward measured width and therefore
        /// toward the autosized length.
        /// </summary>
        private StringFormat m_TrailingSpacesSF = StringFormat.GenericDefault;
        /// <summary>
        /// Fraction of the widest glyph's width used as the page length in per-letter sign
        /// printing. SetupPrintLetter sets it to 0.7 or 0.8, and PrintLetterPart uses the same
        /// value to center each glyph.
        /// </summary>
        private float m_CharacterShrink = 0.8f;
        /// <summary>
        /// File name without its folder, appended to the print job's document name.
        /// </summary>
        private string m_filename = string.Empty;
        /// <summary>
        /// Text and arrow color of the marker. Changing the text resets it to black, and choosing a
        /// word in a colored combo box takes that combo box's ForeColor.
        /// </summary>
        private Color m_MarkerForeColor = Color.Black;
        /// <summary>
        /// Backdrop color of the marker, reset to white on text change and otherwise taken from the
        /// chosen combo box's BackColor.
        /// </summary>
        private Color m_MarkerBackColor = Color.White;
        /// <summary>
        /// Filled by FontSupport.GetFontInInches through its ref argument. The landscape drawing
        /// and the per-letter printing subtract it when placing text vertically.
        /// </summary>
        private int m_VerticalFontOffset;
        /// <summary>
        /// Arrow images in the same order as the lvSymbols items. Index 0 is a blank bitmap for "No
        /// arrow", so an item's ImageIndex picks its arrow here directly.
        /// </summary>
        private List<SvgImage> m_Arrows;
        private ImageList m_IconImageList;
        /// <summary>
        /// The single print document shared by every print path. SetUpPrintDocument replaces it
        /// outright, while the sign setups reconfigure it in place.
        /// </summary>
        private PrintDocument m_PrintDocument;
        /// <summary>
        /// Host control that supplies the printer X and Y offsets. It stays null when the form is
        /// built with the parameterless constructor, and PrintLetterPart then skips the offset.
        /// </summary>
        private MainControl m_Main;
        /// <summary>
        /// Label height across the text, in hundredths of an inch. It is shown in txtHeight, whose
        /// caption reads Supply Width.
        /// </summary>
        private int m_DocHeight;
        /// <summary>
        /// Label length along the text, in hundredths of an inch, shown in txtLength. Label To Text
        /// mode recomputes it in autoResize.
        /// </summary>
        private int m_DocWidth;
        /// <summary>
        /// Font height in hundredths of an inch. It is kept as a double so a third of the label
        /// height in pipe wrap mode is not rounded.
        /// </summary>
        private double m_FontSize;
        /// <summary>
        /// Unit that the text boxes were showing before the latest unit change.
        /// cbUnits_SelectedIndexChanged reads the old text with it before rewriting the boxes in
        /// the new unit.
        /// </summary>
        private MeasurementUnit m_PreviousUnit;
        /// <summary>
        /// Width of one tile of sign stock across the label, taken from the supply-size dialog or
        /// from the label height.
        /// </summary>
        private int m_SupplyWidth;
        /// <summary>
        /// Length of one tile along the label after SetupPrintMaxLength spreads leftover length
        /// among the tiles.
        /// </summary>
        private int m_SupplyHeight;
        /// <summary>
        /// Row of the tile or letter now printing. The page handlers advance it and reset it to 0
        /// after the last row.
        /// </summary>
        private int m_CurrentPrintRow;
        /// <summary>
        /// Column of the tile now printing in max-length sign printing.
        /// </summary>
        private int m_CurrentPrintCol;
        /// <summary>
        /// Command-line arguments. On Shown, the first one that opens as a label file is loaded.
        /// </summary>
        private string[] m_Args;
        /// <summary>
        /// Rows of supply stacked to cover the label height in per-letter printing: the height
        /// divided by the supply width, rounded up.
        /// </summary>
        private int m_MaxPrintRows;
        /// <summary>
        /// Page position within a row in per-letter printing. Positions 0 and text length plus one
        /// are the arrow slots before and after the text.
        /// </summary>
        private int m_LetterIndex;
        /// <summary>
        /// Size of the widest single character of the text, measured in SetupPrintLetter. It sets
        /// the per-letter page length and the centering of each glyph.
        /// </summary>
        private SizeF m_LetterSize;
        /// <summary>
        /// Pages in one row: tiles along the label in max-length printing, or letters plus arrow
        /// slots in per-letter printing.
        /// </summary>
        private int m_NumColumns;
        /// <summary>
        /// Length by which neighbouring tiles cover the same part of the label.
        /// </summary>
        private int m_PrintSignOverlap;
        /// <summary>
        /// Tile rows needed to cover the label in max-length printing.
        /// </summary>
        private int m_NumRows;
        /// <summary>
        /// Resize option to restore when Text To Label is refused in portrait.
        /// </summary>
        private RadioButton m_LastCheckedSizeOption;
        /// <summary>
        /// Font height saved when pipe wrap is turned on with no pipe size chosen, and restored
        /// when pipe wrap is turned off.
        /// </summary>
        private double m_NonPipeWrapHeight;
        /// <summary>
        /// Set by the sign page handlers when a real print job ends at the end of a row with more
        /// rows still due. Every sign print loop starts another job while it is true.
        /// </summary>
        private bool m_PrintSignHasMoreRows;
        private object m_Lock = new object();
        /// <summary>
        /// Signalled by the background arrow loader when it finishes. frmMain_Load waits on it when
        /// arguments were passed, so a label opened from the command line finds its arrows.
        /// </summary>
        private ManualResetEvent m_Waiter = new ManualResetEvent(false);
        /// <summary>
        /// Copies still to print when copies are counted by separate print jobs instead of being
        /// left to the printer.
        /// </summary>
        private int m_SpecialCopies = 1;
        /// <summary>
        /// True between BeginPrint and EndPrint, which also fire for print preview. The drawing
        /// code then uses the print color rule and scales measured offsets by 1.0416666.
        /// </summary>
        private bool m_IsPrinting;
        /// <summary>
        /// Set at the start of each page from the print controller and cleared at its end.
        /// Mono-specific translation is used only for real printing, not for preview.
        /// </summary>
        private bool m_IsPreview;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cbToxicCorrosive;
        private System.Windows.Forms.ComboBox cbCombustable;
        private System.Windows.Forms.Label lblDiameter;
        private System.Windows.Forms.Label lblFontHeight;
        private System.Windows.Forms.Label lblLength;
        private System.Windows.Forms.ComboBox cbDiameter;
        private System.Windows.Forms.TextBox txtFontHeight;
        private System.Windows.Forms.TextBox txtLength;
        private System.Windows.Forms.TextBox txtText;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListView lvSymbols;
        private System.Windows.Forms.Label lblConversion;
        private System.Windows.Forms.Label lblUnits;
        private System.Windows.Forms.ComboBox cbUnits;
        /// <summary>
        /// Holds the label height in the current unit. Its handler converts the text into
        /// m_DocHeight.
        /// </summary>
        private System.Windows.Forms.TextBox txtHeight;
        private System.Windows.Forms.Label lblHeight;
        private System.Windows.Forms.Label lblScaledRatio;
        private System.Windows.Forms.Label lblRatio;
        private System.Windows.Forms.Label lbldbubw;
        private System.Windows.Forms.Label lbldbuwb;
        private System.Windows.Forms.Label lbldbuwp;
        private System.Windows.Forms.Label lbldbuwg;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbLandscape;
        private System.Windows.Forms.RadioButton rbPortrait;
        private System.Windows.Forms.CheckBox cbPipeWrap;
        private System.Windows.Forms.CheckBox cbTopPipe;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.ComboBox cbFlammable;
        private System.Windows.Forms.ComboBox cbFireQuenching;
        private System.Windows.Forms.ComboBox cbOtherWater;
        private System.Windows.Forms.ComboBox cbCompressedAir;
        private System.Windows.Forms.GroupBox gbResize;
        private System.Windows.Forms.RadioButton rbNone;
        private System.Windows.Forms.RadioButton rbLabelToText;
        private System.Windows.Forms.RadioButton rbTextToLabel;
        private System.Windows.Forms.GroupBox gbArrows;
        private System.Windows.Forms.RadioButton rbRight;
        private System.Windows.Forms.RadioButton rbLeft;
        private System.Windows.Forms.RadioButton rbBoth;
        private System.Windows.Forms.TabControl tcPipeMarking;
        private System.Windows.Forms.TabPage tpPipeMarker;
        private System.Windows.Forms.TabPage tpArrowWrap;
        /// <summary>
        /// Arrow Wrap tab content. It shares the marker's colors and receives the print calls when
        /// its tab is selected.
        /// </summary>
        private ArrowWrap arrowWrap;
        /// <summary>
        /// Loads the arrow files off the UI thread and reports each thumbnail back so it can be
        /// added to lvSymbols.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bgwLoadArrows;
        /// <summary>
        /// Preview surface. Its Paint handler scales the label to fit the panel and draws it.
        /// </summary>
        private System.Windows.Forms.Panel pnlPreview;

        /// <summary>
        /// The label font. Setting it keeps the current size but takes the new family, and the
        /// family is saved in settings for the next start.
        /// </summary>
        public Font CurrentFont
        {
            get
            {
                return m_Font;
            }
            set
            {
                // Only the family name is stored. InitializeInterface rebuilds a 10-point font
                // from it when the form is next created.
                Settings.Default.defaultFont = value.FontFamily.Name;
                // Mono saves the settings through SaveMono, and other platforms use the standard
                // Save. The same choice repeats wherever the preferred printer is saved.
                if (MonoSupport.IsRunningOnMono)
                {
                    Settings.Default.SaveMono();
                }
                else
                {
                    Settings.Default.Save();
                }

                // A family that lacks a style makes the Font constructor throw, so Bold is tried
                // first, then Bold Italic, then the family's regular style.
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

                // setFontHeight must resize the font before autoResize, because autoResize
                // measures the text with m_Font to work out the label length.
                setFontHeight();
                autoResize(CreateGraphics());
                pnlPreview.Refresh();
            }
        }

        /// <summary>
        /// Constructor used when the form is hosted. The trailing-space flag is set before
        /// InitializeInterface, because handlers fired during setup measure text with it.
        /// </summary>
        public frmMain(MainControl mc)
        {
            m_TrailingSpacesSF.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            m_Main = mc;
            InitializeInterface();
        }

        /// <summary>
        /// Leaves m_Main and m_Args null, so there are no printer offsets in PrintLetterPart and no
        /// file is opened on Shown.
        /// </summary>
        public frmMain()
        {
            InitializeInterface();
        }

        /// <summary>
        /// Like the hosted constructor, but also keeps the command-line arguments for frmMain_Load
        /// and frmMain_Shown.
        /// </summary>
        public frmMain(MainControl mc, string[] args)
        {
            m_Args = args;
            m_TrailingSpacesSF.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            m_Main = mc;
            InitializeInterface();
        }

        /// <summary>
        /// Builds the font, the legends, the controls, the print document and the unit list, in an
        /// order the control handlers depend on.
        /// </summary>
        private void InitializeInterface()
        {
            try
            {
                // Bold is tried first. A family without bold makes the constructor throw, and
                // italic is tried instead.
                m_Font = new Font(Settings.Default.defaultFont, 10, FontStyle.Bold);
            }
            catch
            {
                m_Font = new Font(Settings.Default.defaultFont, 10, FontStyle.Italic);
            }

            // Must run before the combo fill loop below, which goes through m_Words.
            loadLabelLegends();
            // With no previous unit, the first unit selection rewrites the text boxes without
            // reading them back in an earlier unit.
            m_PreviousUnit = null;
            InitializeComponent();

            if (MonoSupport.IsRunningOnMono)
            {
                // On Mono the symbol list is owner drawn, so lvSymbols_DrawItem paints the
                // selected tile.
                lvSymbols.OwnerDraw = true;
            }

            // Created before the unit list is bound below, because a unit change sets the text
            // boxes, and their handlers run autoResize and redraws that can reach the print
            // document.
            m_PrintDocument = new PrintDocument();
            m_PrintDocument.PrintPage += m_PDoc_PrintPage;
            m_PrintDocument.BeginPrint += m_PrintDocument_BeginPrint;
            m_PrintDocument.EndPrint += m_PrintDocument_EndPrint;
            // Labels default to landscape, matching the checked rbLandscape.
            m_PrintDocument.DefaultPageSettings.Landscape = true;

            // Applies the saved preferred printer to the new document's printer settings.
            MonoSupport.AssignPreferredPrinter(m_PrintDocument.PrinterSettings, Settings.Default.preferredprinter);

            // The arrow wrap tab gets the same ANSI size table and the same preferred printer as
            // the marker.
            arrowWrap.PipeMarkerSizes = PipeMarkerSize.AnsiSizes;
            arrowWrap.InitializePrintDocument(Settings.Default.preferredprinter);

            // Binding the list selects a unit and fires cbUnits_SelectedIndexChanged, which fills
            // the size text boxes in that unit.
            cbUnits.DataSource = MeasurementUnit.GetStandardUnits();
            // The saved unit is matched by Name against the bound list. If no name matches, the
            // selection made by binding stays.
            if (global::oblavia.Properties.Settings.Default.defaultUnit != null)
            {
                foreach (MeasurementUnit mu in cbUnits.Items)
                {
                    if (string.Equals(mu.Name, (global::oblavia.Properties.Settings.Default.defaultUnit).Name))
                    {
                        cbUnits.SelectedItem = mu;
                        break;
                    }
                }
            }
            else
            {
                cbUnits.SelectedIndex = 0;
            }

            // Words whose color is not one of the four names are skipped. Each word joins the
            // combo box of its color in file order, so the first word of a color becomes that
            // box's index 0, the entry that cbColor_SelectedIndexChanged ignores.
            foreach (ColorWord cw in m_Words)
            {
                switch (cw.Color)
                {
                    case "red":
                        cbFireQuenching.Items.Add(cw.Word);
                        break;
                    case "yellow":
                        cbFlammable.Items.Add(cw.Word);
                        break;
                    case "green":
                        cbOtherWater.Items.Add(cw.Word);
                        break;
                    case "blue":
                        cbCompressedAir.Items.Add(cw.Word);
                        break;
                }
            }
        }

        /// <summary>
        /// Clears the printing flag once printing has ended.
        /// On Mono, waits a moment so the printer can finish.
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
        /// Sets flag to indicate that the application is printing.
        /// </summary>
        private void m_PrintDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            m_IsPrinting = true;
        }

        /// <summary>
        /// Reads pipeContents.xml from the program folder into m_Words. Each element other than the
        /// ColorCodes root gives a pair: the element name is the color and the text after it,
        /// upper-cased, is the word. A missing file leaves the list empty.
        /// </summary>
        private void loadLabelLegends()
        {
            string file = Path.Combine(Application.StartupPath, "pipeContents.xml");
            m_Words = new List<ColorWord>();
            if (File.Exists(file))
            {
                XmlTextReader reader = new XmlTextReader(file);
                // With no resolver, the reader does not fetch external resources such as DTDs
                // named in the file.
                reader.XmlResolver = null;
                while (reader.Read())
                {
                    XmlNodeType nType = reader.NodeType;
                    if (nType == XmlNodeType.Element && reader.Name != "ColorCodes")
                    {
                        string color = reader.Name;
                        string word = string.Empty;
                        // The Read after a start tag normally lands on its text node. Its Value
                        // becomes the word.
                        if (reader.Read())
                        {
                            word = reader.Value.ToUpper();
                            m_Words.Add(new ColorWord(color, word));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Prints the current marker. If the selected tab is the Pipe Marker,
        /// the standard Pipe Marker print is run. Otherwise, the Arrow Wrap print is run.
        /// </summary>
        public void Print()
        {
            // Tab 0 is tpPipeMarker, the first page added to tcPipeMarking in InitializeComponent.
            if (tcPipeMarking.SelectedIndex == 0)
            {
                PrintDialog dialog = new PrintDialog();
                dialog.UseEXDialog = true;

                // The document is rebuilt for the current printer before the dialog opens, so the
                // dialog starts from the label's paper size, orientation and zero margins.
                SetUpPrintDocument(m_PrintDocument.PrinterSettings.PrinterName);
                dialog.Document = m_PrintDocument;
                // The dialog's printer settings get copies of the label's paper size, orientation
                // and margins, so the page shown in the dialog matches the label.
                dialog.PrinterSettings.DefaultPageSettings.PaperSize = new PaperSize(m_PrintDocument.DefaultPageSettings.PaperSize.PaperName,
                                                                                     m_PrintDocument.DefaultPageSettings.PaperSize.Width,
                                                                                     m_PrintDocument.DefaultPageSettings.PaperSize.Height);
                dialog.PrinterSettings.DefaultPageSettings.Landscape = m_PrintDocument.DefaultPageSettings.Landscape;
                dialog.PrinterSettings.DefaultPageSettings.Margins.Left = m_PrintDocument.DefaultPageSettings.Margins.Left;
                dialog.PrinterSettings.DefaultPageSettings.Margins.Top = m_PrintDocument.DefaultPageSettings.Margins.Top;
                dialog.PrinterSettings.DefaultPageSettings.Margins.Right = m_PrintDocument.DefaultPageSettings.Margins.Right;
                dialog.PrinterSettings.DefaultPageSettings.Margins.Bottom = m_PrintDocument.DefaultPageSettings.Margins.Bottom;

                // The first listed paper size and the printer name are remembered, so the code can
                // tell afterwards whether the dialog changed the printer.
                PaperSize originalPaperSize = m_PrintDocument.PrinterSettings.PaperSizes[0];
                string originalPrinter = m_PrintDocument.PrinterSettings.PrinterName;

                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // A valid printer that differs from the saved one becomes the new preferred
                    // printer.
                    if (m_PrintDocument.PrinterSettings.PrinterName != Settings.Default.preferredprinter &&
                        m_PrintDocument.PrinterSettings.IsValid)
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

                    // Take over the printer's paper size when the printer changed or its paper sizes did not.
                    if (m_PrintDocument.PrinterSettings.PrinterName != originalPrinter)
                    {
                        m_PrintDocument.DefaultPageSettings.PaperSize = m_PrintDocument.PrinterSettings.DefaultPageSettings.PaperSize;
                    }
                    if (originalPaperSize.Width == m_PrintDocument.PrinterSettings.PaperSizes[0].Width && originalPaperSize.Height == m_PrintDocument.PrinterSettings.PaperSizes[0].Height)
                    {
                        m_PrintDocument.DefaultPageSettings.PaperSize = m_PrintDocument.PrinterSettings.DefaultPageSettings.PaperSize;
                    }

                    // When the printer supports extended printing for this label length, the label
                    // is tiled with the default tile length and overlap, and each tile spans the
                    // full label height because the height is passed as the supply width.
                    if (tcPipeMarking.SelectedIndex == 0 && ExtendedPrint.IsSupported(m_PrintDocument.PrinterSettings.PrinterName, m_DocWidth))
                    {
                        this.SetupPrintMaxLength(m_DocHeight, ExtendedPrint.DefaultMaxLength, ExtendedPrint.DefaultOverlap, m_PrintDocument.PrinterSettings);
                        ExtendedPrint.ConfigureForExtendedPrint(m_PrintDocument.PrinterSettings);

                        // Each pass runs one print job. The page handler keeps the loop going
                        // while rows remain, and the copy count drops only on a job that finishes
                        // the last row. Example: 2 rows and 2 copies give 4 jobs: row 0, row 1,
                        // then row 0 and row 1 again.
                        do
                        {
                            MonoSupport.Print(m_PrintDocument);
                        } while (m_PrintSignHasMoreRows || (--m_SpecialCopies) > 0);
                    }
                    else
                    {
                        // On a supported printer without extended length, copies are printed as
                        // separate one-copy jobs. Example: Copies 3 gives three jobs.
                        if (!MonoSupport.IsRunningOnMono && ExtendedPrint.IsPrinterSupported(m_PrintDocument.PrinterSettings.PrinterName))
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
                            // Any other printer receives one job and handles the copy count
                            // itself.
                            MonoSupport.Print(m_PrintDocument);
                        }
                    }
                }
                else if (originalPaperSize.Width == m_PrintDocument.PrinterSettings.PaperSizes[0].Width && originalPaperSize.Height == m_PrintDocument.PrinterSettings.PaperSizes[0].Height)
                {
                    m_PrintDocument.DefaultPageSettings.PaperSize = m_PrintDocument.PrinterSettings.DefaultPageSettings.PaperSize;
                }
            }
            else if (tcPipeMarking.SelectedIndex == 1)
            {
                // Arrow Wrap tab: its control runs its own print.
                arrowWrap.Print();
            }
        }

        /// <summary>
        /// Initializes print document and sets all standard printing properties on print document.
        /// </summary>
        private void SetUpPrintDocument(string printerName)
        {
            // Disposes the old document and builds a new one, so handlers and settings from an
            // earlier sign print cannot carry over.
            if (m_PrintDocument != null)
            {
                m_PrintDocument.Dispose();
                m_PrintDocument = null;
            }

            m_PrintDocument = new PrintDocument();

            // The exception is logged, and the validity check below still picks a printer.
            try
            {
                m_PrintDocument.PrinterSettings.PrinterName = printerName;
            }
            catch (NullReferenceException)
            {
                ErrorLog.WriteToLog("Caught NullReference exception when attempting to set printer name.");
            }

            // A new PrintDocument names the system default printer, which replaces a name that
            // does not resolve to a valid printer.
            if (!m_PrintDocument.PrinterSettings.IsValid)
            {
                m_PrintDocument.PrinterSettings.PrinterName = new PrintDocument().PrinterSettings.PrinterName;
            }

            if (m_PrintDocument.PrinterSettings.PrinterName != Settings.Default.preferredprinter &&
                m_PrintDocument.PrinterSettings.IsValid)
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

            // Removing a handler that is not attached has no effect, so these calls leave exactly
            // the handlers added below.
            UnregisterAllPrintPageHandlers();
            UnregisterAllQueryPageSettingsHandlers();

            // Removing and then adding BeginPrint and EndPrint keeps each attached only once.
            m_PrintDocument.BeginPrint -= m_PrintDocument_BeginPrint;
            m_PrintDocument.EndPrint -= m_PrintDocument_EndPrint;

            m_PrintDocument.PrintPage += m_PDoc_PrintPage;
            m_PrintDocument.BeginPrint += m_PrintDocument_BeginPrint;
            m_PrintDocument.EndPrint += m_PrintDocument_EndPrint;

            // The job name gets the file name when a label file is open.
            if (m_filename == string.Empty)
            {
                m_PrintDocument.DocumentName = "DraleZo - " + Resources.modulename;
            }
            else
            {
                m_PrintDocument.DocumentName = "DraleZo - " + Resources.modulename + " - " + m_filename;
            }

            // On Mono a landscape label leaves the new document's own orientation, and
            // m_PDoc_PrintPage turns the drawing when the page is not landscape. Portrait always
            // sets the orientation to false.
            if (!MonoSupport.IsRunningOnMono && rbLandscape.Checked)
            {
                m_PrintDocument.DefaultPageSettings.Landscape = true;
            }
            else if (rbPortrait.Checked)
            {
                m_PrintDocument.DefaultPageSettings.Landscape = false;
            }

            // Paper width is the label height and paper height is the label length. Example: a
            // 1000 by 200 label gives PaperSize(200, 1000), turned by the landscape setting.
            m_PrintDocument.DefaultPageSettings.PaperSize = new PaperSize("CUSTOM", m_DocHeight, m_DocWidth);
            // One copy is set on both settings objects. Repeated copies come from the callers'
            // print loops.
            m_PrintDocument.PrinterSettings.Copies = 1;
            m_PrintDocument.DefaultPageSettings.PrinterSettings.Copies = 1;
            // Zero margins put the drawing origin at the page corner, with only the printer
            // offsets from m_Main added.
            m_PrintDocument.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
        }

        /// <summary>
        /// Send the current marker to the default printer.
        /// </summary>
        public void QuickPrint()
        {
            // Prints to the current printer without a dialog, following the same three paths as
            // Print.
            if (tcPipeMarking.SelectedIndex == 0)
            {
                // The tiling path reconfigures the existing document in place and does not rebuild
                // it.
                if (ExtendedPrint.IsSupported(m_PrintDocument.PrinterSettings.PrinterName, m_DocWidth))
                {
                    this.SetupPrintMaxLength(m_DocHeight, ExtendedPrint.DefaultMaxLength, ExtendedPrint.DefaultOverlap, m_PrintDocument.PrinterSettings);
                    ExtendedPrint.ConfigureForExtendedPrint(m_PrintDocument.PrinterSettings);

                    do
                    {
                        MonoSupport.Print(m_PrintDocument);
                    } while (m_PrintSignHasMoreRows || (--m_SpecialCopies) > 0);
                }
                else
                {
                    // The document is rebuilt before the non-tiled paths, as in Print.
                    SetUpPrintDocument(m_PrintDocument.PrinterSettings.PrinterName);

                    if (!MonoSupport.IsRunningOnMono && ExtendedPrint.IsPrinterSupported(m_PrintDocument.PrinterSettings.PrinterName))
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
            else if (tcPipeMarking.SelectedIndex == 1)
            {
                arrowWrap.QuickPrint();
            }
        }

        /// <summary>
        /// Opens a preview of the print output to the user.
        /// </summary>
        public void PrintPreview()
        {
            // Sets up the document as Print would, then sizes a preview window to the page.
            if (tcPipeMarking.SelectedIndex == 0)
            {
                frmPrintPreview f = new frmPrintPreview();

                if (ExtendedPrint.IsSupported(m_PrintDocument.PrinterSettings.PrinterName, m_DocWidth))
                {
                    this.SetupPrintMaxLength(m_DocHeight, ExtendedPrint.DefaultMaxLength, ExtendedPrint.DefaultOverlap, m_PrintDocument.PrinterSettings);
                    ExtendedPrint.ConfigureForExtendedPrint(m_PrintDocument.PrinterSettings);
                    // The preview shows the tiled pages, so the sign page handler runs as it does
                    // for printing.
                    f.Document = m_PrintDocument;
                }
                else
                {
                    SetUpPrintDocument(m_PrintDocument.PrinterSettings.PrinterName);
                    f.Document = m_PrintDocument;
                }

                // The window is the page bounds plus 80 for borders and buttons. Zoom 1 shows
                // actual size when that fits inside the parent. Otherwise each side that does not
                // fit is cut down to the parent's size.
                if (rbLandscape.Checked)
                {
                    f.Width = f.Document.DefaultPageSettings.Bounds.Width + 80;
                    f.Height = f.Document.DefaultPageSettings.Bounds.Height + 80;
                    if (f.Document.DefaultPageSettings.Bounds.Height + 80 < Parent.Height &&
                        f.Document.DefaultPageSettings.Bounds.Width + 80 < Parent.Width)
                    {
                        //The preview for the label is small enough that we can use actual size
                        f.PrintPreviewControl.Zoom = 1;
                    }
                    else
                    {
                        //If the label plus 80 units of room for borders and buttons is larger than the parent control, limit the form to the size of the main window.
                        if (f.Document.DefaultPageSettings.Bounds.Width + 80 > Parent.Width)
                        {
                            f.Width = Parent.Width;
                        }
                        if (f.Document.DefaultPageSettings.Bounds.Height + 80 > Parent.Height)
                        {
                            f.Height = Parent.Height;
                        }
                    }
                }
                else //Portrait
                {
                    f.Width = f.Document.DefaultPageSettings.Bounds.Width + 80;
                    f.Height = f.Document.DefaultPageSettings.Bounds.Height + 80;
                    if (f.Document.DefaultPageSettings.Bounds.Height + 80 < Parent.Height &&
                        f.Document.DefaultPageSettings.Bounds.Width + 80 < Parent.Width)
                    {
                        //The preview for the label is small enough that we can use actual size
                        f.PrintPreviewControl.Zoom = 1;
                    }
                    else
                    {
                        //If the height of the label, plus 80 units of room for borders and buttons is greater than the parent control, set the form's height to that of the main window.
                        if (f.Document.DefaultPageSettings.Bounds.Height + 80 > Parent.Height)
                        {
                            f.Height = Parent.Height;
                        }
                        // The width follows the page's aspect ratio at the window height. Example:
                        // bounds 200 by 1000 with a window height of 500 give a width of 100.
                        f.Width = Convert.ToInt32((((float)f.Document.DefaultPageSettings.Bounds.Width / f.Document.DefaultPageSettings.Bounds.Height)) * f.Height);
                    }
                }

                // A page with no area is reported instead of being previewed.
                if (f.Document.DefaultPageSettings.Bounds.Width <= 0 ||
                    f.Document.DefaultPageSettings.Bounds.Height <= 0)
                {
                    MessageBox.Show("Nothing to print.", "Print preview error");
                }
                else
                {
                    f.ShowDialog();
                }
            }
            else if (tcPipeMarking.SelectedIndex == 1)
            {
                arrowWrap.PrintPreview();
            }
        }

        /// <summary>
        /// Method fired when the document needs to print the pages.
        /// </summary>
        private void m_PDoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            // The preview flag comes from the print controller, so the Mono translation is used
            // only on real printer pages.
            m_IsPreview = ((PrintDocument)sender).PrintController.IsPreview;

            // A landscape label on a page reported as portrait is moved down by the page height
            // and turned -90 degrees, so the label's length runs up the page. Prepend applies
            // these before the transforms already set.
            if (!e.PageSettings.Landscape && rbLandscape.Checked)
            {
                if (MonoSupport.IsRunningOnMono && !m_IsPreview)
                {
                    MonoSupport.PrintTranslate(e.Graphics, 0, e.PageBounds.Height);
                }
                else
                {
                    e.Graphics.TranslateTransform(0f, e.PageBounds.Height, System.Drawing.Drawing2D.MatrixOrder.Prepend);
                }

                e.Graphics.RotateTransform(-90f, System.Drawing.Drawing2D.MatrixOrder.Prepend);
            }

            //Apply the printer offsets
            if (MonoSupport.IsRunningOnMono && !m_IsPreview)
            {
                // The host's X and Y offsets shift the whole drawing.
                MonoSupport.PrintTranslate(e.Graphics, m_Main.XOffset, m_Main.YOffset);
            }
            else
            {
                e.Graphics.TranslateTransform(m_Main.XOffset, m_Main.YOffset);
            }

            // Both branches swap in a font sized on the printer graphics to m_FontSize / 100
            // inches, draw at ratio 1, then restore the screen font and offset so the preview is
            // unchanged. Example: m_FontSize 150 gives 1.5 inches.
            if (rbLandscape.Checked)
            {
                Font original = m_Font;
                int originalOffset = m_VerticalFontOffset;
                m_Font = FontSupport.GetFontInInches(e.Graphics, m_Font, Convert.ToDouble((m_FontSize / 100)), ref m_VerticalFontOffset);

                DrawLabelLandscape(e.Graphics, 1);
                m_Font = original;
                m_VerticalFontOffset = originalOffset;
            }
            else
            {
                Font original = m_Font;
                int originalOffset = m_VerticalFontOffset;
                m_Font = FontSupport.GetFontInInches(e.Graphics, m_Font, Convert.ToDouble((m_FontSize / 100)), ref m_VerticalFontOffset);

                DrawLabelPortrait(e.Graphics, 1);

                m_Font = original;
                m_VerticalFontOffset = originalOffset;
            }

            // Cleared so later screen drawing is not treated as preview.
            m_IsPreview = false;
        }

        /// <summary>
        /// Prints Pipe Marker without overlap or margin space between each letter.
        /// </summary>
        public void PrintSign()
        {
            // Opens the supply-size dialog and prints the marker as tiles on narrower stock,
            // either one letter per page or tiles of a maximum length.
            if (tcPipeMarking.SelectedTab == tpPipeMarker)
            {
                frmSupplySize ft = new frmSupplySize();
                ft.PrinterSettings.DefaultPageSettings.Landscape = rbLandscape.Checked;
                // The dialog starts with the label height as the stock width and gets both label
                // sizes for its calculations.
                ft.NewWidth = this.m_DocHeight;
                ft.DocHeight = this.m_DocHeight;
                ft.DocWidth = this.m_DocWidth;

                // The dialog gets both setup methods, so it can work out the rows and columns for
                // the stock it offers.
                ft.SetupPrintLetter = SetupPrintLetter;
                ft.SetupPrintMaxLength = SetupPrintMaxLength;

                // Extended printers start with the default tile length and overlap.
                if (ExtendedPrint.IsPrinterSupported(ft.PrinterSettings.PrinterName))
                {
                    ft.NewLength = ExtendedPrint.DefaultMaxLength;
                    ft.NewOverlap = ExtendedPrint.DefaultOverlap;
                }

                if (ft.ShowDialog() == DialogResult.OK)
                {
                    // The printer chosen in the dialog becomes the preferred printer.
                    if (ft.PrinterSettings != null)
                    {
                        Settings.Default.preferredprinter = ft.PrinterSettings.PrinterName;

                        if (MonoSupport.IsRunningOnMono)
                        {
                            Settings.Default.SaveMono();
                        }
                        else
                        {
                            Settings.Default.Save();
                        }
                    }

                    if (ft.Method == frmSupplySize.SignPrintMethod.Letter)
                    {
                        // A null document means the letter setup refused the label, as it does for
                        // pipe wrap, so nothing prints.
                        if (this.SetupPrintLetter(ft.NewWidth, ft.NewLength, ft.NewOverlap, ft.PrinterSettings) == null)
                        {
                            return;
                        }

                        // Same job loop as in Print: more rows keep it going, and copies count
                        // down only after the last row.
                        do
                        {
                            MonoSupport.Print(m_PrintDocument);
                        } while (m_PrintSignHasMoreRows || (--m_SpecialCopies) > 0);
                    }
                    else
                    {
                        // Tiles of at most the chosen length, overlapping by the chosen amount,
                        // cover the label.
                        this.SetupPrintMaxLength(ft.NewWidth, ft.NewLength, ft.NewOverlap, ft.PrinterSettings);
                        do
                        {
                            MonoSupport.Print(m_PrintDocument);
                        } while (m_PrintSignHasMoreRows || (--m_SpecialCopies) > 0);
                    }
                }
            }
            else if (tcPipeMarking.SelectedTab == tpArrowWrap)
            {
                arrowWrap.PrintSign();
            }
        }

        /// <summary>
        /// For setting up the signs with no overlap and no margin space.
        /// </summary>
        public PrintDocument SetupPrintMaxLength(int width, int length, int overlap, PrinterSettings settings)
        {
            int rows;
            int cols;
            return SetupPrintMaxLength(width, length, overlap, settings, out rows, out cols);
        }

        /// <summary>
        /// For setting up the signs with no overlap and no margin space.
        /// This method also outputs the number of rows and columns that will be printed.
        /// </summary>
        public PrintDocument SetupPrintMaxLength(int width, int length, int overlap, PrinterSettings settings, out int rows, out int cols)
        {
            // Copies move into m_SpecialCopies and the printer is held at one copy. The caller's
            // loop then prints a full set of tiles per copy rather than repeating each page.
            // As in SetUpPrintDocument, the page keeps its orientation on Mono, and the page
            // handler turns the drawing.
            if (MonoSupport.IsRunningOnMono)
            {
                m_PrintDocument.DefaultPageSettings.Landscape = false;
            }
            // The dialog's printer and print range are copied onto the shared document.
            m_PrintDocument.PrinterSettings.PrinterName = settings.PrinterName;
            m_PrintDocument.PrinterSettings.PrintRange = settings.PrintRange;
            m_SpecialCopies = settings.Copies;
            m_PrintDocument.PrinterSettings.Copies = 1;

            // An invalid printer name falls back to the system default, as in SetUpPrintDocument.
            if (!m_PrintDocument.PrinterSettings.IsValid)
            {
                m_PrintDocument.PrinterSettings.PrinterName = new PrintDocument().PrinterSettings.PrinterName;
            }

            if (m_PrintDocument.PrinterSettings.PrinterName != Settings.Default.preferredprinter &&
                m_PrintDocument.PrinterSettings.IsValid)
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

            // Only PrintSignMaxLength draws pages after this swap.
            UnregisterAllPrintPageHandlers();
            UnregisterAllQueryPageSettingsHandlers();

            m_PrintDocument.BeginPrint -= m_PrintDocument_BeginPrint;
            m_PrintDocument.EndPrint -= m_PrintDocument_EndPrint;

            m_PrintDocument.PrintPage += PrintSignMaxLength;
            m_PrintDocument.BeginPrint += m_PrintDocument_BeginPrint;
            m_PrintDocument.EndPrint += m_PrintDocument_EndPrint;

            m_PrintDocument.QueryPageSettings += PrintSignMaxLengthPageSettings;

            if (m_filename == string.Empty)
            {
                m_PrintDocument.DocumentName = "DraleZo - " + Resources.modulename;
            }
            else
            {
                m_PrintDocument.DocumentName = "DraleZo - " + Resources.modulename + " - " + m_filename;
            }

            // numOverlapTotal counts the tiles needed after the first. The leftover length is then
            // spread evenly, so every tile has the same length. Example: a label 1000 long, length
            // 400 and overlap 50 give ceil(600 / 350) = 2. Three tiles would span 1100, so the
            // leftover is -100 and each tile shrinks by 33 to 367.
            int numOverlapTotal =
                (int)Math.Ceiling((double)(m_DocWidth - length) / (length - overlap));
            int amountTakenByLengths = length + ((length - overlap) * numOverlapTotal);
            int amountLeftToUse = m_DocWidth - amountTakenByLengths;
            int spacingNeeded = amountLeftToUse / (numOverlapTotal + 1);
            int lengthWithSpace = length + spacingNeeded;

            m_SupplyHeight = lengthWithSpace;
            m_SupplyWidth = width;
            m_PrintSignOverlap = overlap;

            int docWidth = this.m_DocWidth;
            int docHeight = this.m_DocHeight;

            // In landscape the tile length runs along the label and the supply width across it;
            // portrait swaps them. Each tile after the first adds its length less the overlap.
            // Example: a 1000 by 200 label with 367-long tiles, overlap 50, on 100-wide stock
            // gives ceil(950 / 317) = 3 columns and 2 rows in landscape.
            if (rbLandscape.Checked)
            {
                m_NumColumns = (int)Math.Ceiling((double)(docWidth - m_PrintSignOverlap) / (m_SupplyHeight - m_PrintSignOverlap));
                m_NumRows = (int)Math.Ceiling((double)(docHeight) / m_SupplyWidth);
            }
            else
            {
                m_NumRows = (int)Math.Ceiling((double)(docWidth - m_PrintSignOverlap) / (m_SupplyHeight - m_PrintSignOverlap));
                m_NumColumns = (int)Math.Ceiling((double)(docHeight) / m_SupplyWidth);
            }

            m_SupplyHeight = lengthWithSpace;

            // Each page is the stock width by one tile length.
            m_PrintDocument.DefaultPageSettings.PaperSize = new PaperSize("DS_SignPrint", width, lengthWithSpace);
            m_PrintDocument.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
            // Counters start at the first tile, so a new setup prints from the beginning.
            m_CurrentPrintRow = 0;
            m_CurrentPrintCol = 0;

            rows = m_NumRows;
            cols = m_NumColumns;

            return m_PrintDocument;
        }

        /// <summary>
        /// This is called before each page is printed.
        /// </summary>
        private void PrintSignMaxLengthPageSettings(object sender, QueryPageSettingsEventArgs e)
        {
        }

        /// <summary>
        /// Prints each window of the current portion of the label that is being printed.
        /// </summary>
        private void PrintSignMaxLength(object sender, PrintPageEventArgs e)
        {
            // Walks the tiles one page at a time. In landscape the columns run along the label
            // inside a row. In portrait the rows run along the label inside a column.
            m_IsPreview = ((PrintDocument)sender).PrintController.IsPreview;
            if (rbLandscape.Checked)
            {
                PrintMaxLengthPart(sender, e);
                m_CurrentPrintCol = m_CurrentPrintCol + 1;

                // More tiles in this row stay in the same print job.
                if (m_CurrentPrintCol < m_NumColumns)
                {
                    //Keep printing
                    e.HasMorePages = true;
                }
                else
                {
                    m_CurrentPrintRow = m_CurrentPrintRow + 1;
                    if (m_CurrentPrintRow < m_NumRows)
                    {
                        m_CurrentPrintCol = 0;

                        // Preview must show every page in one pass, so it moves to the next row as
                        // more pages. Real printing ends the job here and sets
                        // m_PrintSignHasMoreRows, so the caller's loop prints the next row as a
                        // new job.
                        if (m_IsPreview)
                        {
                            //If in preview mode propagate the print page events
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
                        // After the last tile, both counters return to 0, so the next copy starts
                        // at the first tile.
                        m_PrintSignHasMoreRows = false;

                        //We are finished printing
                        e.HasMorePages = false;
                        this.m_CurrentPrintRow = 0;
                        this.m_CurrentPrintCol = 0;
                    }
                }
            }
            else
            {
                // Portrait walks rows along the label within each column and otherwise follows the
                // landscape logic.
                PrintMaxLengthPart(sender, e);
                this.m_CurrentPrintRow = this.m_CurrentPrintRow + 1;
                if (this.m_CurrentPrintRow < this.m_NumRows)
                {
                    //Keep printing
                    e.HasMorePages = true;
                }
                else
                {
                    m_CurrentPrintCol = m_CurrentPrintCol + 1;

                    if (this.m_CurrentPrintCol < m_NumColumns)
                    {
                        this.m_CurrentPrintRow = 0;

                        if (m_IsPreview)
                        {
                            //If in preview mode propagate the print page events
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

                        //We are finished printing
                        e.HasMorePages = false;
                        this.m_CurrentPrintCol = 0;
                        this.m_CurrentPrintRow = 0;
                    }
                }
            }

            m_IsPreview = false;
        }

        /// <summary>
        /// Set up the label to be printed out or drawn onto a graphics object.
        /// </summary>
        private void PrintMaxLengthPart(object sender, PrintPageEventArgs e)
        {
            // Each tile's translation is made inside a saved state and undone, so offsets do not
            // build up from page to page.
            System.Drawing.Drawing2D.GraphicsState state = e.Graphics.Save();
            if (rbLandscape.Checked)
            {
                // A page that is not landscape (on Mono the page keeps its orientation) is turned
                // as in m_PDoc_PrintPage, and its length is then its height.
                int pageLength = e.PageBounds.Width;
                if (!e.PageSettings.Landscape)
                {
                    TurnPortraitPage(e);
                    pageLength = e.PageBounds.Height;
                }
                // The printer-specific rounding correction shortens each step along the label.
                double offset = ExtendedPrint.CalculateRoundingError(e.PageSettings.PrinterSettings.PrinterName, pageLength);
                // Shifts the label left by col × (page length − correction − overlap) and up by
                // row × stock width. Example: page length 367, correction 0, overlap 50 and column
                // 2 shift it left by 634.
                e.Graphics.TranslateTransform(-((pageLength - (float)offset) * this.m_CurrentPrintCol - (this.m_PrintSignOverlap * this.m_CurrentPrintCol)), -(m_SupplyWidth * this.m_CurrentPrintRow));
                this.DrawLabelLandscape(e.Graphics, 1);
            }
            else
            {
                // The portrait label runs down the page. Row 0 shows its far end, and each later
                // row moves back toward the start. Example: label length 1000, page height 367,
                // correction 0: row 0 translates by -633, row 1 by -316 and row 2 by +1.
                double rotOffset = ExtendedPrint.CalculateRoundingError(e.PageSettings.PrinterSettings.PrinterName, e.PageBounds.Height);
                float doubleRow = m_CurrentPrintRow;
                float leftEdge = (e.PageBounds.Height - (float)rotOffset) * (doubleRow + 1);
                float overlap = this.m_PrintSignOverlap * doubleRow;
                // Each column moves a full page width across the label height.
                e.Graphics.TranslateTransform(-this.m_CurrentPrintCol * e.PageBounds.Width, -m_DocWidth + leftEdge - overlap);
                this.DrawLabelPortrait(e.Graphics, 1);
            }
            e.Graphics.Restore(state);
        }

        /// <summary>
        /// Turns the drawing of a landscape label by -90 degrees on a page that is not landscape, so
        /// the label's length runs up the page, as m_PDoc_PrintPage does.
        /// </summary>
        private void TurnPortraitPage(PrintPageEventArgs e)
        {
            // On Mono, real printing uses MonoSupport.PrintTranslate, and preview uses the
            // ordinary transform.
            if (MonoSupport.IsRunningOnMono && !m_IsPreview)
            {
                MonoSupport.PrintTranslate(e.Graphics, 0, e.PageBounds.Height);
            }
            else
            {
                e.Graphics.TranslateTransform(0f, e.PageBounds.Height, System.Drawing.Drawing2D.MatrixOrder.Prepend);
            }

            e.Graphics.RotateTransform(-90f, System.Drawing.Drawing2D.MatrixOrder.Prepend);
        }

        /// <summary>
        /// For setting up the signs with an overlap of one character.
        /// </summary>
        public PrintDocument SetupPrintLetter(int width, int length, int overlap, PrinterSettings settings)
        {
            // Overload for callers that need no row or column counts.
            int rows = 0;
            int cols = 0;
            return SetupPrintLetter(width, length, overlap, settings, out rows, out cols);
        }

        /// <summary>
        /// For setting up the signs with an overlap of one character.
        /// This method also outputs the number of rows and columns that will be printed.
        /// </summary>
        public PrintDocument SetupPrintLetter(int width, int length, int overlap, PrinterSettings settings, out int rows, out int cols)
        {
            // Pipe wrap labels are refused. The null return tells PrintSign to stop.
            if (cbPipeWrap.Checked)
            {
                MessageBox.Show("Page Per Letter sign printing does not support the Pipe Wrap option.", "Print Sign Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                rows = 0;
                cols = 0;
                return null;
            }

            // Sets the stock width before the page size and row count below use it.
            m_SupplyWidth = width;
            // As in SetUpPrintDocument, the page keeps its orientation on Mono, and the page
            // handler turns the drawing.
            if (MonoSupport.IsRunningOnMono)
            {
                m_PrintDocument.DefaultPageSettings.Landscape = false;
            }
            m_PrintDocument.PrinterSettings.PrinterName = settings.PrinterName;
            m_PrintDocument.PrinterSettings.PrintRange = settings.PrintRange;
            m_PrintDocument.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
            m_SpecialCopies = settings.Copies;
            m_PrintDocument.PrinterSettings.Copies = 1;

            if (!m_PrintDocument.PrinterSettings.IsValid)
            {
                m_PrintDocument.PrinterSettings.PrinterName = new PrintDocument().PrinterSettings.PrinterName;
            }

            if (m_PrintDocument.PrinterSettings.PrinterName != Settings.Default.preferredprinter &&
                m_PrintDocument.PrinterSettings.IsValid)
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

            UnregisterAllPrintPageHandlers();
            UnregisterAllQueryPageSettingsHandlers();

            // Attaches the per-letter page handler. Any earlier page handler was removed just
            // above.
            m_PrintDocument.PrintPage += PrintSignLetter;
            m_PrintDocument.QueryPageSettings += PrintSignLetterPageSettings;

            if (m_filename == string.Empty)
            {
                m_PrintDocument.DocumentName = "DraleZo - " + Resources.modulename;
            }
            else
            {
                m_PrintDocument.DocumentName = "DraleZo - " + Resources.modulename + " - " + m_filename;
            }

            // Each character is measured alone, and the size of the widest is kept. Empty text
            // leaves the size at zero.
            m_LetterSize = new SizeF(0, 0);
            for (int i = 0; i < txtText.Text.Length; i++)
            {
                string temp = Convert.ToString(txtText.Text[i]);
                SizeF tempSize = this.CreateGraphics().MeasureString(temp, m_Font, 0, m_TrailingSpacesSF);
                if (tempSize.Width > m_LetterSize.Width)
                {
                    m_LetterSize = tempSize;
                }
            }

            if (!txtText.Text.Contains("W"))
            {
                m_CharacterShrink = 0.7f;
            }
            else
            {
                m_CharacterShrink = 0.8f;
            }

            // Every page is the supply width by one letter's length. Mono fixes the printed page
            // size from DefaultPageSettings when the job starts, so it is set here, as in
            // SetupPrintMaxLength. Page length is the widest glyph cut by m_CharacterShrink in
            // landscape, or the glyph height cut to 75% in portrait. Example: a widest glyph of
            // 120 gives 84, or 96 when the text has a W.
            int letterLength = 0;
            if (rbLandscape.Checked)
            {
                letterLength = Convert.ToInt32(m_LetterSize.Width * m_CharacterShrink);
            }
            else
            {
                letterLength = Convert.ToInt32(m_LetterSize.Height * 0.75);
            }
            m_PrintDocument.DefaultPageSettings.PaperSize = new PaperSize("LetterSize", m_SupplyWidth, letterLength);

            m_PrintDocument.PrinterSettings.Copies = 1;
            // Rows are the label height divided by the stock width, rounded up. Example: 250 over
            // 100 gives 2 with 50 left, so 3 rows.
            m_MaxPrintRows = m_DocHeight / m_SupplyWidth;
            if (m_DocHeight % m_SupplyWidth > 0)
            {
                m_MaxPrintRows++;
            }

            // With an arrow chosen, a row has a page before and after the text. Without one, the
            // first slot is skipped inside PrintLetterPart, so a row still prints one page per
            // character.
            if (lvSymbols.SelectedItems.Count > 0 && lvSymbols.SelectedItems[0].Index > 0)
            {
                m_NumColumns = txtText.Text.Length + 2;
            }
            else
            {
                m_NumColumns = txtText.Text.Length + 1;
            }

            m_CurrentPrintRow = 0;
            m_LetterIndex = 0;
            rows = m_MaxPrintRows;

            // The reported column count is the pages per row: text length plus two with an arrow,
            // text length without one.
            if (lvSymbols.SelectedItems.Count > 0 && lvSymbols.SelectedItems[0].Index > 0)
            {
                cols = m_NumColumns;
            }
            else
            {
                cols = txtText.Text.Length;
            }

            return m_PrintDocument;
        }

        /// <summary>
        /// This is called before each page is printed.
        /// </summary>
        private void PrintSignLetterPageSettings(object sender, QueryPageSettingsEventArgs e)
        {
        }

        /// <summary>
        /// Prints each letter of the current portion of the label that is being printed.
        /// </summary>
        public void PrintSignLetter(object sender, PrintPageEventArgs e)
        {
            // Moves to the next letter page. At the end of a row it moves to the next row the same
            // way PrintSignMaxLength does: one print job per row when printing, continuous pages
            // in preview.
            m_IsPreview = ((PrintDocument)sender).PrintController.IsPreview;
            PrintLetterPart(sender, e);
            m_LetterIndex++;
            if (m_LetterIndex < this.m_NumColumns)
            {
                //Keep printing
                e.HasMorePages = true;
            }
            else
            {
                m_CurrentPrintRow++;

                // After the last row, the counters return to 0 so another copy starts from the
                // first letter.
                if (m_CurrentPrintRow < m_MaxPrintRows)
                {
                    m_LetterIndex = 0;

                    if (m_IsPreview)
                    {
                        //If in preview mode propagate the print page events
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
                    //We are finished printing
                    e.HasMorePages = false;
                    m_PrintSignHasMoreRows = false;
                    m_CurrentPrintRow = 0;
                    m_LetterIndex = 0;
                }
            }

            m_IsPreview = false;
        }

        /// <summary>
        /// Sets up the letter to be printed out or drawn onto a graphics object.
        /// </summary>
        public void PrintLetterPart(object sender, PrintPageEventArgs e)
        {
            // The saved state is restored after drawing so the turn and the row translation do
            // not carry over to the next page.
            System.Drawing.Drawing2D.GraphicsState state = e.Graphics.Save();
            // Same turn as m_PDoc_PrintPage when a landscape label meets a page reported as
            // portrait.
            if (rbLandscape.Checked && !e.PageSettings.Landscape)
            {
                TurnPortraitPage(e);
            }

            if (m_Main != null)
            {
                e.Graphics.TranslateTransform(m_Main.XOffset, m_Main.YOffset);
            }

            // Each row of stock shows the next band of the label: up by the stock width in
            // landscape, left in portrait.
            if (rbLandscape.Checked)
            {
                e.Graphics.TranslateTransform(0, -1 * m_SupplyWidth * m_CurrentPrintRow);
            }
            else
            {
                e.Graphics.TranslateTransform(-1 * m_SupplyWidth * m_CurrentPrintRow, 0);
            }

            Point location = new Point();
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;

            location.X = 0;
            location.Y = 0;

            // Slot 0 and the slot after the last letter are arrow positions. Without an arrow the
            // index steps past slot 0, so the first page already prints the first character. These
            // slots get no glyph here.
            if (m_LetterIndex == 0 || m_LetterIndex == txtText.Text.Length + 1)
            {
                if (!(lvSymbols.SelectedItems.Count > 0 && lvSymbols.SelectedItems[0].Index > 0))
                {
                    //Increment the index because no symbol was used.
                    m_LetterIndex++;
                }
            }
            if (m_LetterIndex != 0 && m_LetterIndex < txtText.Text.Length + 1)
            {
                if (rbLandscape.Checked)
                {
                    // The measured vertical offset is scaled by 1.0416666 only while printing, as
                    // in the landscape drawing.
                    int offset = Convert.ToInt32(m_VerticalFontOffset * (m_IsPrinting ? 1.0416666f : 1));
                    // The glyph is centered in the widest-glyph cell, then moved left by half the
                    // width cut off by m_CharacterShrink. Example: widest 120, shrink 0.7, glyph
                    // 80: −18.75 + 20 = 1.25, rounded to 1.
                    location.X = Convert.ToInt32(m_LetterSize.Width * (1 - m_CharacterShrink) * .5f * -1.0416667f + (m_LetterSize.Width - CreateGraphics().MeasureString(Convert.ToString(txtText.Text[m_LetterIndex - 1]), m_Font, 0, m_TrailingSpacesSF).Width) / 2);
                    // Centers the font height in the label height, then raises it by the font
                    // offset and by 1.5% of the font size. Example: height 200 and font 150 give
                    // 25 − offset − 2.
                    location.Y = Convert.ToInt32((m_DocHeight - m_FontSize) / 2) - offset - Convert.ToInt32((float)m_FontSize * 0.015f);

                    e.Graphics.DrawString(Convert.ToString(txtText.Text[m_LetterIndex - 1]), m_Font, Brushes.Black, location);
                }
                else
                {
                    // Portrait pages take characters from the end of the text, so page 1 prints
                    // the last character, and each glyph is centered across the label height.
                    location.Y = Convert.ToInt32((e.PageSettings.PaperSize.Height - m_FontSize) / 2) + Convert.ToInt32((e.PageBounds.Height - m_LetterSize.Height) / 2);
                    Rectangle letterBounds = new Rectangle(location, new Size(m_DocHeight, Convert.ToInt32(m_LetterSize.Height)));
                    e.Graphics.DrawString(Convert.ToString(txtText.Text[txtText.Text.Length - m_LetterIndex]), m_Font, Brushes.Black, letterBounds, format);
                }
            }
            e.Graphics.Restore(state);
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            // Label To Text is the designer's starting option, so it is recorded as the last one
            // used.
            m_LastCheckedSizeOption = rbLabelToText;
            if (MonoSupport.IsRunningOnMono)
            {
                lvSymbols.TileSize = new Size(TILE_SIZE, TILE_SIZE);
            }
            else
            {
                lvSymbols.TileSize = new Size(36, 36);
            }

            m_IconImageList = new ImageList();
            m_IconImageList.ImageSize = new Size(TILE_SIZE, TILE_SIZE);
            m_IconImageList.ColorDepth = ColorDepth.Depth32Bit;
            m_Arrows = new List<SvgImage>();

            // A blank bitmap takes item 0 and index 0 of both lists, keeping arrow list indexes in
            // step with list view image indexes.
            Image tempImage = new Bitmap(TILE_SIZE, TILE_SIZE);
            lvSymbols.Items.Add("No arrow", 0);
            m_Arrows.Add((SvgImage)tempImage);
            m_IconImageList.Images.Add("Blank", tempImage);

            // On Mono with arguments, the arrows load on the UI thread before anything is opened.
            // Otherwise the background worker loads them.
            if (MonoSupport.IsRunningOnMono && m_Args != null && m_Args.Length > 0)
            {
                loadArrows();
            }
            else
            {
                bgwLoadArrows.RunWorkerAsync();

                if (m_Args != null && m_Args.Length > 0)
                {
                    // Since the arrows should be loaded quickly, we allow the UI thread to block for, at max,
                    // ten seconds before we try to print.
                    m_Waiter.WaitOne(10000, false);
                }
            }

            // Binding the sizes and selecting index 0 runs setAnsiSize. resetCBText(null) then
            // puts all four color boxes on index 0, which needs at least one word of each color.
            addAnsiSizes();
            cbDiameter.SelectedIndex = 0;
            resetCBText(null);
        }

        /// <summary>
        /// Adds a list of all ANSI standard pipe sizes to the ANSI drop down list.
        /// </summary>
        private void addAnsiSizes()
        {
            // DisplayMember shows each size's PipeDiameterInch in the list.
            cbDiameter.DataSource = PipeMarkerSize.AnsiSizes;
            this.cbDiameter.DisplayMember = "PipeDiameterInch";
        }

        /// <summary>
        /// Handles the event of a user clicking to select a new ANSI pipe size.
        /// </summary>
        private void cbDiameter_SelectedIndexChanged(object sender, EventArgs e)
        {
            setAnsiSize();
        }

        /// <summary>
        /// Finds the currently selected ANSI size using defined rules and sets the length and font to its values.
        /// </summary>
        private void setAnsiSize()
        {
            // Sizes come in inches and are stored ×100. With pipe wrap the label is three font
            // heights tall. Example: a font of 1.25 inches gives m_FontSize 125 and a wrap height
            // of 375.
            if (cbDiameter.SelectedIndex != -1)
            {
                m_DocWidth = Convert.ToInt32((((PipeMarkerSize)cbDiameter.SelectedItem).MinLength) * 100);
                m_FontSize = Convert.ToInt32((((PipeMarkerSize)cbDiameter.SelectedItem).FontHeightInches) * 100);
                if (cbPipeWrap.Checked)
                {
                    m_DocHeight = Convert.ToInt32((((PipeMarkerSize)cbDiameter.SelectedItem).FontHeightInches) * 100 * 3);
                }
                else
                {
                    m_DocHeight = Convert.ToInt32((((PipeMarkerSize)cbDiameter.SelectedItem).LabelHeightInches) * 100);
                }

                // autoResize may lengthen the label past the minimum. The three writes then show
                // the values in the current unit, and writing the boxes fires their text handlers.
                autoResize(CreateGraphics());
                convertFontToCurrentUnit();
                convertHeightToCurrentUnit();
                convertWidthToCurrentUnit();
            }
        }

        /// <summary>
        /// Resizes the label and redraws the preview when the text in the main prtion of
        /// the label changes.
        /// </summary>
        private void txtText_TextChanged(object sender, EventArgs e)
        {
            // Reset the marker colors to black on white whenever the text changes.
            m_MarkerForeColor = arrowWrap.WrapForeColor = Color.Black;
            // The arrow wrap tab is reset with the marker, since both share these colors.
            m_MarkerBackColor = arrowWrap.WrapBackColor = Color.White;
            autoResize(CreateGraphics());
            pnlPreview.Refresh();
        }

        /// <summary>
        /// Changes the size of the label depending on what is selected.
        /// </summary>
        /// <param name="g">The graphics to use.</param>
        private void autoResize(Graphics g)
        {
            // Only Label To Text changes the size: the label length becomes the text plus room for
            // arrows.
            if (rbLabelToText.Checked)
            {
                int symbolHeight = 0;
                // With an arrow, each one needs one font height in pipe wrap, or a square as tall
                // as the label otherwise. Both doubles that room.
                if (lvSymbols.SelectedItems.Count > 0)
                {
                    if (lvSymbols.SelectedItems[0].Index > 0)
                    {
                        if (cbPipeWrap.Checked)
                        {
                            symbolHeight = this.CurrentFont.Height;
                        }
                        else
                        {
                            symbolHeight = m_DocHeight;
                        }
                    }
                    if (rbBoth.Checked)
                    {
                        symbolHeight = symbolHeight * 2;
                    }
                }

                if (rbLandscape.Checked)
                {
                    // Landscape length is the text width × 1.0416666 plus arrow room, with 3 more
                    // in pipe wrap. Example: text width 480 and two 200 arrows give 900.
                    SizeF text = g.MeasureString(txtText.Text, m_Font, 0, m_TrailingSpacesSF);
                    if (cbPipeWrap.Checked)
                    {
                        m_DocWidth = Convert.ToInt32(text.Width * 1.0416666f + symbolHeight + 3);
                    }
                    else
                    {
                        m_DocWidth = Convert.ToInt32(text.Width * 1.0416666f + symbolHeight);
                    }
                }
                else
                {
                    // Portrait length is the height of the stacked characters. Mono measures on
                    // screen graphics with all font metrics. Other platforms measure on the
                    // printer's graphics with the maximum metrics, matching DrawLabelPortrait's
                    // method.
                    if (MonoSupport.IsRunningOnMono)
                    {
                        m_DocWidth = Convert.ToInt32(MeasureText.MeasureVerticalText(g, txtText.Text, this.CurrentFont, MeasureTextMethod.VCharSpacingAllFontMetrics, VCHAR_SPACING).Height * 1.0416666f + symbolHeight);
                    }
                    else
                    {
                        m_DocWidth = Convert.ToInt32(MeasureText.MeasureVerticalText(this.m_PrintDocument.PrinterSettings.CreateMeasurementGraphics(), txtText.Text, this.CurrentFont, MeasureTextMethod.VCharSpacingMaxFontMetrics, VCHAR_SPACING).Height + symbolHeight);
                    }
                }

                // A chosen pipe size (index above 0) sets a minimum length the text cannot shrink
                // below.
                if (cbDiameter.SelectedIndex > 0 && ((PipeMarkerSize)cbDiameter.SelectedItem).MinLength * 100 > m_DocWidth)
                {
                    m_DocWidth = Convert.ToInt32((((PipeMarkerSize)cbDiameter.SelectedItem).MinLength) * 100);
                }

                convertWidthToCurrentUnit();
            }
        }

        /// <summary>
        /// Forces the image to be redrawn.
        /// </summary>
        public void refreshLabel()
        {
            pnlPreview.Refresh();
        }

        /// <summary>
        /// Draws the label if it's dimensions are not too big.
        /// </summary>
        private void DrawLabel(Graphics g, float ratio)
        {
            // Draws only labels with positive sides, each side under 34100 and an area under
            // 50,000,000. In hundredths of an inch these are 341 inches a side and 5,000 square
            // inches.
            if (m_DocHeight > 0 && m_DocWidth > 0 &&
                m_DocHeight < 34100 && m_DocWidth < 34100 && m_DocHeight * m_DocWidth < 50000000)
            {
                try
                {
                    if (rbLandscape.Checked)
                    {
                        DrawLabelLandscape(g, ratio);
                    }
                    else
                    {
                        DrawLabelPortrait(g, ratio);
                    }
                }
                catch (Exception ex)
                {
                    // If drawing throws, the panel is cleared and the size message is drawn
                    // instead.
                    StringFormat center = new StringFormat();
                    center.LineAlignment = StringAlignment.Center;
                    center.Alignment = StringAlignment.Center;
                    MessageBox.Show(ex.StackTrace, ex.Message);
                    g.Clear(Color.White);
                    g.DrawString("Label Sizes Greater than 5,000 Square Inches or More Than 342 Inches on a Side Cannot Be Displayed",
                                 new Font("arial", 30), Brushes.Black, pnlPreview.ClientRectangle, center);
                }
            }
            else if (m_DocHeight > 0 && m_DocWidth > 0)
            {
                StringFormat center = new StringFormat();
                center.LineAlignment = StringAlignment.Center;
                center.Alignment = StringAlignment.Center;
                g.Clear(Color.White);
                try
                {
                    g.ScaleTransform(m_DocWidth / pnlPreview.ClientRectangle.Width, m_DocHeight / pnlPreview.ClientRectangle.Height);
                    g.DrawString("Label Sizes Greater than 5,000 Square Inches or More Than 342 Inches on a Side Cannot Be Displayed",
                                 new Font("arial", 30), Brushes.Black, pnlPreview.ClientRectangle, center);
                }
                catch (Exception x)
                {
                    if (!MonoSupport.IsRunningOnMono)
                    {
                        MessageBox.Show(x.Message + " Enter valid supply width.");
                    }
                    else
                    {
                        g.Clear(Color.White);
                    }
                }
            }
            else
            {
                // A side of zero or less leaves an empty white panel.
                g.Clear(Color.White);
            }
        }

        /// <summary>
        /// Draw the given text at the position specified.
        /// </summary>
        private void DrawText(Graphics g, string text, Font font, Brush brush, RectangleF destRect)
        {
            // Stretches or squeezes the text across destRect's width. It moves to the rectangle's
            // corner and scales x by the target width over the measured width. Example: measured
            // 400 and target 800 give a scale of 2.
            System.Drawing.Drawing2D.GraphicsState state = g.Save();
            SizeF size = g.MeasureString(text, font);

            if (MonoSupport.IsRunningOnMono && m_IsPrinting && !m_IsPreview)
            {
                MonoSupport.PrintTranslate(g, destRect.X, destRect.Y, System.Drawing.Drawing2D.MatrixOrder.Prepend);
            }
            else
            {
                g.TranslateTransform(destRect.X, destRect.Y, System.Drawing.Drawing2D.MatrixOrder.Prepend);
            }
            g.ScaleTransform(destRect.Width / size.Width, 1, System.Drawing.Drawing2D.MatrixOrder.Prepend);

            // On Mono, Label To Text clips to the rectangle, and other modes remove the clip.
            if (MonoSupport.IsRunningOnMono)
            {
                if (rbLabelToText.Checked)
                {
                    g.Clip = new System.Drawing.Region(new RectangleF(0, 0, destRect.Width, destRect.Height));
                }
                else
                {
                    g.ResetClip();
                }
            }

            if (MonoSupport.IsRunningOnMono)
            {
                // libgdiplus does not stretch a string with the transform: the scale is undone and
                // the string's outline is stretched to the width instead.
                g.ScaleTransform(size.Width / destRect.Width, 1, System.Drawing.Drawing2D.MatrixOrder.Prepend);
                StretchedText.Draw(g, text, font, brush, destRect.Width);
            }
            else
            {
                g.DrawString(text, font, brush, 0, 0);
            }
            g.Restore(state);
        }

        /// <summary>
        /// Draw the given text at the center of the destination rectangle.
        /// </summary>
        private void DrawTextCentered(Graphics g, string text, Font font, Brush brush, RectangleF destRect)
        {
            // Draws the text at its natural width, moved right by half the spare width of
            // destRect. Example: width 600 and text 400 start 100 in.
            System.Drawing.Drawing2D.GraphicsState state = g.Save();
            SizeF size = g.MeasureString(text, font);
            // libgdiplus measures and draws a string under a stretching transform (the landscape
            // preview) wrongly, so there the string's outline is measured and drawn instead.
            bool outline = MonoSupport.IsRunningOnMono && StretchedText.IsStretched(g);
            if (outline)
            {
                size.Width = StretchedText.Width(g, text, font);
            }

            // Mono printing translates through MonoSupport, as in DrawText.
            if (MonoSupport.IsRunningOnMono && m_IsPrinting && !m_IsPreview)
            {
                MonoSupport.PrintTranslate(g, destRect.X + (destRect.Width - size.Width) / 2, destRect.Y, System.Drawing.Drawing2D.MatrixOrder.Prepend);
            }
            else
            {
                g.TranslateTransform(destRect.X + (destRect.Width - size.Width) / 2, destRect.Y, System.Drawing.Drawing2D.MatrixOrder.Prepend);
            }
            if (outline)
            {
                StretchedText.Draw(g, text, font, brush, size.Width);
            }
            else
            {
                g.DrawString(text, font, brush, 0, 0);
            }
            g.Restore(state);
        }

        /// <summary>
        /// Draws a horizontal label on the given graphics image at the given ratio.
        /// </summary>
        private void DrawLabelLandscape(Graphics g, float ratio)
        {
            // The state is saved first, so the ratio scale, rotations and translations end when
            // the method does.
            System.Drawing.Drawing2D.GraphicsState state = g.Save();

            if (ratio != 1)
            {
                g.ScaleTransform(ratio, ratio, System.Drawing.Drawing2D.MatrixOrder.Prepend);
            }

            int topPipeSymbolSize = 0;
            Brush fontBrush = null;
            Brush backdropBrush = null;

            // While Mono prints for real, translations go through MonoSupport.TranslateCorrection,
            // which is why the rotated copies below scale their translation by the same factor.
            if (MonoSupport.IsRunningOnMono && m_IsPrinting && !m_IsPreview)
            {
                g.SetTranslateFactor(MonoSupport.TranslateCorrection);
            }

            ColorMap[] attrs = null;

            // The screen preview, or the PrintFullColor setting, fills the backdrop and maps white
            // and black arrow pixels to the marker colors. Otherwise printing draws black text
            // with no backdrop, and the arrows are left as drawn.
            if (!m_IsPrinting || oblavia.Properties.Settings.Default.PrintFullColor)
            {
                fontBrush = new SolidBrush(m_MarkerForeColor);
                backdropBrush = new SolidBrush(m_MarkerBackColor);
                attrs = new ColorMap[] {
                    new ColorMap { OldColor = Color.White, NewColor = m_MarkerBackColor },
                    new ColorMap { OldColor = Color.Black, NewColor = m_MarkerForeColor },
                };

                g.FillRectangle(backdropBrush, new RectangleF(0, 0, m_DocWidth, m_DocHeight));
            }
            else
            {
                fontBrush = new SolidBrush(Color.Black);
                backdropBrush = new SolidBrush(Color.White);
            }

            // Pipe wrap puts a copy of the text in a top band and a bottom band. Arrows go at the
            // matching corners: left pair for Left or Both, right pair for Right or Both.
            if (cbPipeWrap.Checked)
            {
                if (lvSymbols.SelectedItems.Count > 0 && lvSymbols.SelectedItems[0].Index > 0)
                {
                    // Each wrap arrow slot is one font height. The image is that size less 20 and
                    // is inset by 10.
                    topPipeSymbolSize = this.CurrentFont.Height;

                    if (rbBoth.Checked || rbLeft.Checked)
                    {
                        g.DrawImage(m_Arrows[lvSymbols.SelectedItems[0].ImageIndex], new Rectangle(10, 10, topPipeSymbolSize - VCHAR_SPACING, topPipeSymbolSize - VCHAR_SPACING), attrs);
                        g.DrawImage(m_Arrows[lvSymbols.SelectedItems[0].ImageIndex], new Rectangle(10, m_DocHeight - topPipeSymbolSize + 10, topPipeSymbolSize - VCHAR_SPACING, topPipeSymbolSize - VCHAR_SPACING), attrs);
                    }

                    if (rbBoth.Checked || rbRight.Checked)
                    {
                        g.DrawImage(m_Arrows[lvSymbols.SelectedItems[0].ImageIndex], new Rectangle(m_DocWidth - (topPipeSymbolSize - 10), 10, topPipeSymbolSize - VCHAR_SPACING, topPipeSymbolSize - VCHAR_SPACING), attrs);
                        g.DrawImage(m_Arrows[lvSymbols.SelectedItems[0].ImageIndex], new Rectangle(m_DocWidth - (topPipeSymbolSize - 10), m_DocHeight - topPipeSymbolSize + 10, topPipeSymbolSize - VCHAR_SPACING, topPipeSymbolSize - VCHAR_SPACING), attrs);
                    }
                }

                PointF center = new PointF();
                SizeF size = g.MeasureString(txtText.Text, m_Font, 0, m_TrailingSpacesSF);

                // Without text fitting, the upright copy starts at the left edge unless only the
                // left arrows are shown.
                if (rbBoth.Checked || rbRight.Checked)
                {
                    center.X = 0;
                }
                else
                {
                    if (rbLeft.Checked)
                    {
                        center.X = topPipeSymbolSize;
                    }
                }

                // With Top checked, the upright copy sits in the bottom band and the turned copy
                // in the top band; unchecked, the other way round. The bottom band mirrors the
                // top one by the capitals' height and offset: the font's line is taller than half
                // the label, so a line set on the bottom edge put the upright copy over the turned
                // one where libgdiplus draws the capitals at the line's top.
                if (cbTopPipe.Checked)
                {
                    float capHeight = MeasureText.MeasureCharacter(g, 'M', m_Font, FontSupport.MeasureMethod).Height * (m_IsPrinting ? 1.0416666f : 1);
                    center.Y = m_DocHeight - capHeight - 2 * m_VerticalFontOffset * (m_IsPrinting ? 1.0416666f : 1);
                }
                else
                {
                    center.Y = 0;
                }

                // Text To Label stretches each copy to the width left by the arrows.
                if (rbTextToLabel.Checked)
                {
                    if (txtText.Text != string.Empty) // Prevent an empty size error message for empty strings.
                    {
                        if (rbBoth.Checked || rbLeft.Checked)
                        {
                            center.X = topPipeSymbolSize;
                        }
                        else
                        {
                            center.X = 0;
                        }

                        if (rbBoth.Checked)
                        {
                            DrawText(g, txtText.Text, m_Font, fontBrush, new RectangleF(center, new SizeF(m_DocWidth - (topPipeSymbolSize * 2), size.Height)));
                        }
                        else
                        {
                            DrawText(g, txtText.Text, m_Font, fontBrush, new RectangleF(center, new SizeF(m_DocWidth - topPipeSymbolSize, size.Height)));
                        }

                        // Turning 180 degrees about the origin and moving by the label size puts
                        // the second copy upside down in the other band.
                        g.RotateTransform(180);
                        if (!MonoSupport.IsRunningOnMono)
                        {
                            g.TranslateTransform(-m_DocWidth, -m_DocHeight);
                        }
                        else if (MonoSupport.IsRunningOnMono && m_IsPrinting && !m_IsPreview)
                        {
                            g.TranslateTransform(-m_DocWidth * MonoSupport.TranslateCorrection, -m_DocHeight * MonoSupport.TranslateCorrection);
                        }
                        else
                        {
                            g.TranslateTransform(-m_DocWidth, -m_DocHeight);
                        }

                        // After the turn, left and right swap, so the start offset swaps too.
                        if (rbLeft.Checked)
                        {
                            center.X = 0;
                        }
                        else if (rbRight.Checked)
                        {
                            center.X = topPipeSymbolSize;
                        }
                        if (rbBoth.Checked)
                        {
                            DrawText(g, txtText.Text, m_Font, fontBrush, new RectangleF(center, new SizeF(m_DocWidth - (topPipeSymbolSize * 2), size.Height)));
                        }
                        else
                        {
                            DrawText(g, txtText.Text, m_Font, fontBrush, new RectangleF(center, new SizeF(m_DocWidth - topPipeSymbolSize, size.Height)));
                        }
                    }
                }
                else
                {
                    if (rbBoth.Checked)
                    {
                        DrawTextCentered(g, txtText.Text, m_Font, fontBrush, new RectangleF(center, new SizeF(m_DocWidth, this.CurrentFont.Height)));
                    }
                    else
                    {
                        // Centers the text in the width left beside one arrow set. Example: length
                        // 900, arrow 200 and text 500 add 100.
                        center.X = center.X + ((m_DocWidth - topPipeSymbolSize - g.MeasureString(txtText.Text, m_Font, 0, m_TrailingSpacesSF).Width) / 2);
                        DrawTextCentered(g, txtText.Text, m_Font, fontBrush, new RectangleF(center, new SizeF(size.Width, this.CurrentFont.Height)));
                    }

                    g.RotateTransform(180);
                    if (!MonoSupport.IsRunningOnMono)
                    {
                        g.TranslateTransform(-m_DocWidth, -m_DocHeight);
                    }
                    else if (MonoSupport.IsRunningOnMono && m_IsPrinting && !m_IsPreview)
                    {
                        g.TranslateTransform(-m_DocWidth * MonoSupport.TranslateCorrection, -m_DocHeight * MonoSupport.TranslateCorrection);
                    }
                    else
                    {
                        g.TranslateTransform(-m_DocWidth, -m_DocHeight);
                    }

                    if (rbLeft.Checked)
                    {
                        center.X = 0;
                    }
                    else if (rbRight.Checked)
                    {
                        center.X = topPipeSymbolSize;
                    }

                    if (rbBoth.Checked)
                    {
                        DrawTextCentered(g, txtText.Text, m_Font, fontBrush, new RectangleF(center, new SizeF(m_DocWidth, this.CurrentFont.Height)));
                    }
                    else
                    {
                        center.X = center.X + ((m_DocWidth - topPipeSymbolSize - g.MeasureString(txtText.Text, m_Font, 0, m_TrailingSpacesSF).Width) / 2);
                        DrawTextCentered(g, txtText.Text, m_Font, fontBrush, new RectangleF(center, new SizeF(size.Width, this.CurrentFont.Height)));
                    }
                }
            }
            else
            {
                // Without pipe wrap, each arrow is a square as tall as the label, drawn 20 smaller
                // with a 10 inset.
                if (lvSymbols.SelectedItems.Count > 0 && lvSymbols.SelectedItems[0].Index > 0)
                {
                    topPipeSymbolSize = Convert.ToInt32(m_DocHeight);

                    if (rbBoth.Checked || rbLeft.Checked)
                    {
                        g.DrawImage(m_Arrows[lvSymbols.SelectedItems[0].ImageIndex], new Rectangle(10, 10, topPipeSymbolSize - VCHAR_SPACING, topPipeSymbolSize - VCHAR_SPACING), attrs);
                    }

                    if (rbBoth.Checked || rbRight.Checked)
                    {
                        g.DrawImage(m_Arrows[lvSymbols.SelectedItems[0].ImageIndex], new Rectangle(m_DocWidth - (topPipeSymbolSize - 10), 10, topPipeSymbolSize - VCHAR_SPACING, topPipeSymbolSize - VCHAR_SPACING), attrs);
                    }
                }

                PointF center = new PointF();
                // Vertical placement uses the height of 'M' as the capital height. Example: label
                // 200, capital 100 and offset 5 give a top of 45.
                GlyphMetrics firstCharacter = MeasureText.MeasureCharacter(g, 'M', m_Font, FontSupport.MeasureMethod);
                float offset = firstCharacter.Height * (m_IsPrinting ? 1.0416666f : 1);
                center.Y = (m_DocHeight - offset) / 2 - (m_VerticalFontOffset * (m_IsPrinting ? 1.0416666f : 1));

                if (rbBoth.Checked || rbLeft.Checked)
                {
                    center.X = topPipeSymbolSize;
                }
                else
                {
                    center.X = 0;
                }

                if (txtText.Text != string.Empty)
                {
                    if (rbTextToLabel.Checked)
                    {
                        SizeF textSize = g.MeasureString(txtText.Text, m_Font, 0, m_TrailingSpacesSF);
                        if (rbBoth.Checked)
                        {
                            // Nothing is drawn when the arrows leave no width for the text.
                            if (m_DocWidth - (topPipeSymbolSize * 2) > 0)
                            {
                                DrawText(g, txtText.Text, m_Font, fontBrush, new RectangleF(center, new SizeF(m_DocWidth - (topPipeSymbolSize * 2), textSize.Height)));
                            }
                        }
                        else
                        {
                            if (m_DocWidth - topPipeSymbolSize > 0)
                            {
                                DrawText(g, txtText.Text, m_Font, fontBrush, new RectangleF(center, new SizeF(m_DocWidth - topPipeSymbolSize, textSize.Height)));
                            }
                        }
                    }
                    else
                    {
                        // Label To Text and None center the text in the space beside the arrows.
                        RectangleF destRect = RectangleF.Empty;
                        if (rbBoth.Checked)
                        {
                            destRect = new RectangleF(center, new SizeF(m_DocWidth - (2 * topPipeSymbolSize), m_DocHeight));
                        }
                        else
                        {
                            destRect = new RectangleF(center, new SizeF(m_DocWidth - topPipeSymbolSize, m_DocHeight));
                        }

                        DrawTextCentered(g, txtText.Text, m_Font, fontBrush, destRect);
                    }
                }
            }

            // The brushes are made here on every draw, so they are disposed before returning.
            backdropBrush.Dispose();
            fontBrush.Dispose();

            g.Restore(state);
        }

        /// <summary>
        /// Draws a vertical (up and down) label on the given graphics image at the given ratio. 
        /// </summary>
        private void DrawLabelPortrait(Graphics g, float ratio)
        {
            // Draws the label upright: x runs across its height and y along its length, with one
            // character below another.
            System.Drawing.Drawing2D.GraphicsState state = g.Save();

            if (ratio != 1)
            {
                g.ScaleTransform(ratio, ratio, System.Drawing.Drawing2D.MatrixOrder.Prepend);
            }

            Brush fontBrush = null;
            Brush backdropBrush = null;

            if (MonoSupport.IsRunningOnMono && m_IsPrinting && !m_IsPreview)
            {
                g.SetTranslateFactor(MonoSupport.TranslateCorrection);
            }

            ColorMap[] attrs = null;

            if (!m_IsPrinting || oblavia.Properties.Settings.Default.PrintFullColor)
            {
                fontBrush = new SolidBrush(m_MarkerForeColor);
                backdropBrush = new SolidBrush(m_MarkerBackColor);
                attrs = new ColorMap[] {
                    new ColorMap { OldColor = Color.White, NewColor = m_MarkerBackColor },
                    new ColorMap { OldColor = Color.Black, NewColor = m_MarkerForeColor },
                };

                // The backdrop is height wide and length tall, since portrait swaps the axes.
                g.FillRectangle(backdropBrush, new Rectangle(0, 0, m_DocHeight, m_DocWidth));
            }
            else
            {
                fontBrush = new SolidBrush(Color.Black);
                backdropBrush = new SolidBrush(Color.White);
            }

            // The measuring method matches the one autoResize uses on each platform, so the stack
            // of characters fills the length it was sized for.
            MeasureTextMethod measureMethod;

            if (!MonoSupport.IsRunningOnMono)
            {
                measureMethod = MeasureTextMethod.VCharSpacingMaxFontMetrics;
            }
            else
            {
                measureMethod = MeasureTextMethod.VCharSpacingAllFontMetrics;
            }

            PointF center = PointF.Empty;
            int topPipeSymbolSize = 0;
            if (cbPipeWrap.Checked)
            {
                // In portrait, Left (shown as Top) puts arrows at both top corners and Right
                // (shown as Bottom) at both bottom corners.
                if (lvSymbols.SelectedItems.Count > 0 && lvSymbols.SelectedItems[0].Index > 0)
                {
                    topPipeSymbolSize = this.CurrentFont.Height;
                    if (rbBoth.Checked || rbLeft.Checked)
                    {
                        g.DrawImage(m_Arrows[lvSymbols.SelectedItems[0].ImageIndex], new Rectangle(10, 10, topPipeSymbolSize - VCHAR_SPACING, topPipeSymbolSize - VCHAR_SPACING), attrs);
                        g.DrawImage(m_Arrows[lvSymbols.SelectedItems[0].ImageIndex], new Rectangle(m_DocHeight - (topPipeSymbolSize - 10), 10, topPipeSymbolSize - VCHAR_SPACING, topPipeSymbolSize - VCHAR_SPACING), attrs);
                    }

                    if (rbBoth.Checked || rbRight.Checked)
                    {
                        g.DrawImage(m_Arrows[lvSymbols.SelectedItems[0].ImageIndex], new Rectangle(10, m_DocWidth - (topPipeSymbolSize - 10), topPipeSymbolSize - VCHAR_SPACING, topPipeSymbolSize - VCHAR_SPACING), attrs);
                        g.DrawImage(m_Arrows[lvSymbols.SelectedItems[0].ImageIndex], new Rectangle(m_DocHeight - (topPipeSymbolSize - 10), m_DocWidth - (topPipeSymbolSize - 10), topPipeSymbolSize - VCHAR_SPACING, topPipeSymbolSize - VCHAR_SPACING), attrs);
                    }
                }

                SizeF textHeight = MeasureText.MeasureVerticalText(g, txtText.Text, this.CurrentFont, measureMethod, VCHAR_SPACING);
                // The stack is centered in the length left by the arrows. Example: length 1000,
                // arrow 100 and stack 600 start at 250 for top arrows, 200 for both or none, and
                // 150 for bottom arrows.
                if (lvSymbols.SelectedItems.Count > 0 && lvSymbols.SelectedItems[0].Index != 0)
                {
                    if (rbLeft.Checked)
                    {
                        center.Y = (m_DocWidth + topPipeSymbolSize - textHeight.Height) / 2;
                    }
                    else if (rbBoth.Checked)
                    {
                        center.Y = topPipeSymbolSize + (m_DocWidth - (topPipeSymbolSize * 2) - textHeight.Height) / 2;
                    }
                    else
                    {
                        center.Y = (m_DocWidth - topPipeSymbolSize - textHeight.Height) / 2;
                    }
                }
                else
                {
                    center.Y = (m_DocWidth - textHeight.Height) / 2;
                }

                // A blank character takes the height of '[' as its step and draws nothing.
                foreach (char c in txtText.Text)
                {
                    if (Char.IsWhiteSpace(c))
                    {
                        // Just regular space
                        GlyphMetrics spaceMetrics = MeasureText.MeasureCharacter(g, '[', m_Font, measureMethod);
                        center.Y += spaceMetrics.Height;
                    }
                    else
                    {
                        // Draw
                        GlyphMetrics m = MeasureText.MeasureCharacter(g, c, m_Font, measureMethod);

                        // Adjust by ascent which is the distance from base line to the top of the glyph.
                        // The distance returned is the max font ascent from the font metrics, so we have
                        // to subtract the horizontal bearingy value.
                        center.Y -= (m.Ascent - m.HorizontalBearingY);

                        // Draw the letter horizontally centered, vertically centered in each pair of pipe
                        // arrow symbols.
                        DrawTextCentered(g, c.ToString(), m_Font, fontBrush,
                            new RectangleF(center, new SizeF(m_DocHeight / 2.0f, m.Height)));
                        // Pipe wrap draws each character twice, once in each half of the label
                        // height.
                        DrawTextCentered(g, c.ToString(), m_Font, fontBrush,
                            new RectangleF(new PointF(m_DocHeight / 2.0f, center.Y), new SizeF(m_DocHeight / 2.0f, m.Height)));


                        // The next character starts below this one: its height, its ascent
                        // adjustment added back, and the 20 spacing.
                        center.Y = center.Y + m.Height + (m.Ascent - m.HorizontalBearingY) + VCHAR_SPACING;
                    }
                }
            }
            else
            {
                if (lvSymbols.SelectedItems.Count > 0 && lvSymbols.SelectedItems[0].Index > 0)
                {
                    topPipeSymbolSize = Convert.ToInt32(m_DocHeight);
                    if (rbBoth.Checked || rbLeft.Checked)
                    {
                        g.DrawImage(m_Arrows[lvSymbols.SelectedItems[0].ImageIndex], new Rectangle(10, 10, topPipeSymbolSize - VCHAR_SPACING, topPipeSymbolSize - VCHAR_SPACING), attrs);
                    }

                    if (rbBoth.Checked || rbRight.Checked)
                    {
                        g.DrawImage(m_Arrows[lvSymbols.SelectedItems[0].ImageIndex], new Rectangle(10, m_DocWidth - (topPipeSymbolSize - 10), topPipeSymbolSize - VCHAR_SPACING, topPipeSymbolSize - VCHAR_SPACING), attrs);
                    }
                }

                SizeF textHeight = MeasureText.MeasureVerticalText(g, txtText.Text, this.CurrentFont, measureMethod, VCHAR_SPACING);
                if (lvSymbols.SelectedItems.Count > 0 && lvSymbols.SelectedItems[0].Index != 0)
                {
                    if (rbLeft.Checked)
                    {
                        center.Y = (m_DocWidth + topPipeSymbolSize - textHeight.Height) / 2;
                    }
                    else if (rbBoth.Checked)
                    {
                        center.Y = topPipeSymbolSize + (m_DocWidth - (topPipeSymbolSize * 2) - textHeight.Height) / 2;
                    }
                    else
                    {
                        center.Y = (m_DocWidth - topPipeSymbolSize - textHeight.Height) / 2;
                    }
                }
                else
                {
                    center.Y = (m_DocWidth - textHeight.Height) / 2;
                }

                foreach (char c in txtText.Text)
                {
                    if (Char.IsWhiteSpace(c))
                    {
                        // Just regular space.
                        GlyphMetrics spaceMetrics = MeasureText.MeasureCharacter(g, '[', m_Font, measureMethod);
                        center.Y += spaceMetrics.Height;
                    }
                    else
                    {
                        // Draw
                        GlyphMetrics m = MeasureText.MeasureCharacter(g, c, m_Font, measureMethod);

                        // Adjust by ascent which is the distance from base line to the top of the glyph.
                        // The distance returned is the max font ascent from the font metrics, so we have
                        // to subtract the horizontal bearingy value.
                        center.Y -= (m.Ascent - m.HorizontalBearingY);

                        // Without pipe wrap, each character is centered across the full label
                        // height.
                        DrawTextCentered(g, c.ToString(), m_Font, fontBrush, new RectangleF(center, new SizeF(m_DocHeight, m.Height)));
                        center.Y = center.Y + m.Height + (m.Ascent - m.HorizontalBearingY) + VCHAR_SPACING;
                    }
                }
            }

            backdropBrush.Dispose();
            fontBrush.Dispose();
            g.Restore(state);
        }

        /// <summary>
        /// Resizes the label and redraws the preview when the font height is changed.
        /// </summary>
        private void txtFontHeight_TextChanged(object sender, EventArgs e)
        {
            setFontHeight();
            autoResize(CreateGraphics());
            pnlPreview.Refresh();
        }

        /// <summary>
        /// Sets font height to a new font.
        /// </summary>
        private void setFontHeight()
        {
            // Text that does not parse, or a height of zero or less, leaves the font unchanged.
            double newHeight = 0;
            double.TryParse(txtFontHeight.Text, out newHeight);

            if (newHeight > 0)
            {
                if (cbUnits.SelectedIndex != -1)
                {
                    // Reads the box in the selected unit into m_FontSize, in hundredths of an
                    // inch.
                    convertFontHeight((MeasurementUnit)cbUnits.SelectedItem);
                }
                try
                {
                    // The screen font is sized from m_FontSize / 96, while printing uses
                    // m_FontSize / 100. Example: 150 gives 1.5625 here and 1.5 on paper.
                    m_Font = FontSupport.GetFontInInches(CreateGraphics(), m_Font, Convert.ToDouble(m_FontSize / 96), ref m_VerticalFontOffset);
                }
                catch (Exception ex)
                {
                    throw (ex);
                }
            }
        }

        /// <summary>
        /// Resizes the label and redraws the preview when the text length
        /// is changed.
        /// </summary>
        private void txtLength_TextChanged(object sender, EventArgs e)
        {
            // Converts the typed length into m_DocWidth. In Label To Text mode autoResize may then
            // replace it.
            if (cbUnits.SelectedIndex != -1)
            {
                convertWidth((MeasurementUnit)cbUnits.SelectedItem);
            }
            autoResize(CreateGraphics());
            pnlPreview.Refresh();
        }

        /// <summary>
        /// Resize the label and redraws the preview when the unit is changed.
        /// </summary>
        private void cbUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Re-reads the three boxes in the unit they were showing, then rewrites them in the
            // new unit. The caption shows the new unit's count per inch.
            if (cbUnits.SelectedIndex != -1)
            {
                this.lblConversion.Text = ((MeasurementUnit)cbUnits.SelectedItem).PointsPerInch + " Per Inch";
                // A value still at zero is read in the first listed unit. Otherwise the previous
                // unit is used. Example: "36" in a unit with 72 per inch gives 50, shown as 50 in
                // a unit with 100 per inch.
                if (m_DocHeight == 0)
                {
                    convertHeight((MeasurementUnit)cbUnits.Items[0]);
                }
                else if (m_PreviousUnit != null)
                {
                    convertHeight(m_PreviousUnit);
                }

                if (m_DocWidth == 0)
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

                convertFontToCurrentUnit();
                convertHeightToCurrentUnit();
                convertWidthToCurrentUnit();

                // Remembered so the next change reads the boxes in this unit.
                m_PreviousUnit = (MeasurementUnit)cbUnits.SelectedItem;
            }
        }

        /// <summary>
        /// Converts the current height value to the specified unit value.
        /// </summary>
        private bool convertHeight(MeasurementUnit mUnit)
        {
            // Parses txtHeight in mUnit and stores hundredths of an inch. Text that does not parse
            // counts as 0, and a negative value counts as positive. Example: "36" in a 72-per-inch
            // unit gives 50. An overflow returns false and keeps the old value.
            if (cbUnits.SelectedIndex != -1)
            {
                float _docHeight;
                float.TryParse(txtHeight.Text, out _docHeight);
                _docHeight = Math.Abs(_docHeight) / mUnit.PointsPerInch * 100;
                try
                {
                    m_DocHeight = Convert.ToInt32(_docHeight);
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
        /// Converts the current height value from the standard value to the currently selected unit value.
        /// </summary>
        private bool convertHeightToCurrentUnit()
        {
            // Shows m_DocHeight in the selected unit. Example: 50 in a 72-per-inch unit gives
            // "36". Writing the box fires txtHeight_TextChanged, which converts it back.
            if (cbUnits.SelectedIndex != -1)
            {
                try
                {
                    txtHeight.Text = ((float)m_DocHeight / 100 * ((MeasurementUnit)cbUnits.SelectedItem).PointsPerInch).ToString();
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
        /// Converts the current length value to the specified unit value.
        /// </summary>
        private bool convertWidth(MeasurementUnit mUnit)
        {
            // Same conversion as convertHeight, from txtLength into m_DocWidth.
            if (cbUnits.SelectedIndex != -1)
            {
                float _docWidth;
                float.TryParse(txtLength.Text, out _docWidth);

                _docWidth = Math.Abs(_docWidth) / mUnit.PointsPerInch * 100;
                try
                {
                    m_DocWidth = Convert.ToInt32(_docWidth);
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
        /// Converts the current width value from the standard value to the currently selected unit value.
        /// </summary>
        private bool convertWidthToCurrentUnit()
        {
            // Shows m_DocWidth in the selected unit. The box's handler then converts it back and
            // may run autoResize.
            if (cbUnits.SelectedIndex != -1)
            {
                try
                {
                    txtLength.Text = ((float)m_DocWidth / 100 * ((MeasurementUnit)cbUnits.SelectedItem).PointsPerInch).ToString();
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
        /// Converts the current font value to the specified unit value.
        /// </summary>
        private bool convertFontHeight(MeasurementUnit mUnit)
        {
            // Same conversion as convertHeight, from txtFontHeight into m_FontSize, kept as a
            // double.
            if (cbUnits.SelectedIndex != -1)
            {
                float _docFontHeight;
                float.TryParse(txtFontHeight.Text, out _docFontHeight);
                _docFontHeight = Math.Abs(_docFontHeight) / mUnit.PointsPerInch * 100;
                try
                {
                    m_FontSize = Convert.ToDouble(_docFontHeight);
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
        /// Converts the current font value from the standard value to the currently selected unit value.
        /// </summary>
        private bool convertFontToCurrentUnit()
        {
            // Shows m_FontSize in the selected unit. The box's handler then resizes the font and
            // the label.
            if (cbUnits.SelectedIndex != -1)
            {
                try
                {
                    txtFontHeight.Text = ((float)m_FontSize / 100 * ((MeasurementUnit)cbUnits.SelectedItem).PointsPerInch).ToString();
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
        /// Causes the label to be drawn again whenever the selected symbol
        /// in the top left group is changed.
        /// </summary>
        private void lvSymbols_SelectedIndexChanged(object sender, EventArgs e)
        {
            autoResize(CreateGraphics());
            pnlPreview.Refresh();
        }

        /// <summary>
        /// Resizes the label and redraws the preview when the label
        /// height is changed.
        /// </summary>
        private void txtHeight_TextChanged(object sender, EventArgs e)
        {
            if (cbUnits.SelectedIndex != -1)
            {
                convertHeight((MeasurementUnit)cbUnits.SelectedItem);
            }
            autoResize(CreateGraphics());
            pnlPreview.Refresh();
        }

        /// <summary>
        /// Draws the preview of the label whenever the preview form needs
        /// to be repainted.
        /// </summary>
        private void pnlPreview_Paint(object sender, PaintEventArgs e)
        {
            // The panel is cleared to black, so areas the label does not cover stay black.
            e.Graphics.Clear(Color.Black);
            if (m_DocWidth > 0 && m_DocHeight > 0)
            {
                if (!rbLandscape.Checked) //Portrait
                {
                    // Portrait scales both axes by panel height over label length, so the label
                    // keeps its shape, and centers it across the panel width.
                    e.Graphics.TranslateTransform((pnlPreview.Width - ((float)m_DocHeight * pnlPreview.Height) / m_DocWidth) / 2 + pnlPreview.Left, 0);
                    e.Graphics.ScaleTransform((float)pnlPreview.Height / (float)m_DocWidth, (float)pnlPreview.Height / m_DocWidth);
                }
                else
                {
                    // Landscape stretches each axis on its own to fill the panel, so the shape is
                    // not kept.
                    e.Graphics.ScaleTransform((float)pnlPreview.Width / m_DocWidth, (float)pnlPreview.Height / m_DocHeight);
                }
            }
            DrawLabel(e.Graphics, 1);
            if (rbLandscape.Checked)
            {
                // Example: a 745 by 171 panel with a 900 by 200 label shows 0.828:0.855.
                lblScaledRatio.Text = String.Format("{0:0.000}:{1:0.000}", Math.Round((double)pnlPreview.Width / m_DocWidth, 3), Math.Round((double)pnlPreview.Height / m_DocHeight, 3));
            }
            else
            {
                lblScaledRatio.Text = String.Format("{0:0.000}:{1:0.000}", Math.Round((double)m_DocHeight / m_DocWidth, 3), Math.Round((double)pnlPreview.Height / m_DocWidth, 3));
            }
        }

        /// <summary>
        /// Causes the label to be drawn again whenever the orientation
        /// of the label (portrait or landscape) changes.
        /// </summary>
        private void rbPortrait_CheckedChanged(object sender, EventArgs e)
        {
            //Text to label resizing does not apply to portrait mode
            if (rbPortrait.Checked)
            {
                // Both orientation buttons use this handler, so it runs once for the button that
                // clears and once for the one that sets. Portrait with Text To Label is refused
                // and landscape is checked again.
                if (!rbTextToLabel.Checked)
                {
                    // In portrait the arrow buttons read Top and Bottom, since the arrows sit at
                    // the ends of the vertical label.
                    rbLeft.Text = "Top";
                    rbRight.Text = "Bottom";
                    m_PrintDocument.DefaultPageSettings.Landscape = rbLandscape.Checked;
                    m_PrintDocument.PrinterSettings.DefaultPageSettings.Landscape = rbLandscape.Checked;
                    autoResize(CreateGraphics());
                    pnlPreview.Refresh();
                }
                else
                {
                    MessageBox.Show("Auto size text to label does not support portrait.");
                    rbPortrait.Checked = false;
                    rbLandscape.Checked = true;
                }
                // The Top check box applies only to landscape pipe wrap, so it is hidden in
                // portrait.
                this.cbTopPipe.Visible = false;
            }
            else
            {
                rbLeft.Text = "Left";
                rbRight.Text = "Right";
                m_PrintDocument.DefaultPageSettings.Landscape = rbLandscape.Checked;
                m_PrintDocument.PrinterSettings.DefaultPageSettings.Landscape = rbLandscape.Checked;
                autoResize(CreateGraphics());
                pnlPreview.Refresh();
                this.cbTopPipe.Visible = cbPipeWrap.Checked;
            }
        }

        /// <summary>
        /// Changes the text in the main portion of the label depending on
        /// which color-word combo box changed.
        /// </summary>
        private void cbColor_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is ignored. This includes the calls made when resetCBText puts the other
            // boxes back to 0.
            if (((ComboBox)sender).SelectedIndex > 0)
            {
                resetCBText((ComboBox)sender);
                // The text is set before the colors, because txtText_TextChanged resets them to
                // black on white.
                txtText.Text = ((ComboBox)sender).SelectedItem.ToString();
                txtText.Focus();

                if (sender == this.cbFlammable)
                {
                    m_MarkerForeColor = arrowWrap.WrapForeColor = cbFlammable.ForeColor;
                    m_MarkerBackColor = arrowWrap.WrapBackColor = cbFlammable.BackColor;
                }
                else if (sender == this.cbFireQuenching)
                {
                    m_MarkerForeColor = arrowWrap.WrapForeColor = cbFireQuenching.ForeColor;
                    m_MarkerBackColor = arrowWrap.WrapBackColor = cbFireQuenching.BackColor;
                }
                else if (sender == this.cbOtherWater)
                {
                    m_MarkerForeColor = arrowWrap.WrapForeColor = cbOtherWater.ForeColor;
                    m_MarkerBackColor = arrowWrap.WrapBackColor = cbOtherWater.BackColor;
                }
                else if (sender == this.cbCompressedAir)
                {
                    m_MarkerForeColor = arrowWrap.WrapForeColor = cbCompressedAir.ForeColor;
                    m_MarkerBackColor = arrowWrap.WrapBackColor = cbCompressedAir.BackColor;
                }
                else if (sender == this.cbToxicCorrosive)
                {
                    m_MarkerForeColor = arrowWrap.WrapForeColor = cbToxicCorrosive.ForeColor;
                    m_MarkerBackColor = arrowWrap.WrapBackColor = cbToxicCorrosive.BackColor;
                }
                else if (sender == this.cbCombustable)
                {
                    m_MarkerForeColor = arrowWrap.WrapForeColor = cbCombustable.ForeColor;
                    m_MarkerBackColor = arrowWrap.WrapBackColor = cbCombustable.BackColor;
                }

                // Invalidate asks for a repaint with the new colors.
                pnlPreview.Invalidate();
            }
        }

        /// <summary>
        /// Sets the current color-word combo box to the default before
        /// changing a different one.
        /// </summary>
        private void resetCBText(ComboBox current)
        {
            // Puts the four visible color boxes back to index 0, except the one passed in. Null
            // resets all four.
            if (cbCompressedAir != current)
            {
                cbCompressedAir.SelectedIndex = 0;
            }
            if (cbFireQuenching != current)
            {
                cbFireQuenching.SelectedIndex = 0;
            }
            if (cbOtherWater != current)
            {
                cbOtherWater.SelectedIndex = 0;
            }
            if (cbFlammable != current)
            {
                cbFlammable.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Resizes the label and redraws the preview when the pipe wrap
        /// check box is changed.
        /// </summary>
        private void cbPipeWrap_CheckedChanged(object sender, EventArgs e)
        {
            // With a pipe size chosen (index above 0), setAnsiSize derives the height again.
            // Otherwise the font becomes a third of the label height, and the earlier size is kept
            // in m_NonPipeWrapHeight for unchecking. Example: a height of 300 gives 100.
            if (cbDiameter.SelectedIndex > 0)
            {
                setAnsiSize();
                pnlPreview.Refresh();
            }
            else
            {
                if (cbPipeWrap.Checked)
                {
                    m_NonPipeWrapHeight = m_FontSize;
                    m_FontSize = m_DocHeight / 3d;
                    convertFontToCurrentUnit();

                }
                else
                {
                    m_FontSize = m_NonPipeWrapHeight;
                    convertFontToCurrentUnit();
                }
                autoResize(CreateGraphics());
                pnlPreview.Refresh();
            }

            // Top is offered only when pipe wrap is on in landscape.
            cbTopPipe.Visible = cbPipeWrap.Checked && rbLandscape.Checked;
        }

        /// <summary>
        /// Redraws the preview when the top pipe
        /// check box is changed.
        /// </summary>
        private void cbTopPipe_CheckedChanged(object sender, EventArgs e)
        {
            pnlPreview.Refresh();
        }

        /// <summary>
        /// Resets the form when the reset button is clicked.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            Reset();
        }

        /// <summary>
        /// Resets all values on the label maker form back to their defaults.
        /// </summary>
        private void Reset()
        {
            // Each assignment fires its control's handler, so sizes, units and preview update as
            // it goes. Reset runs before Open loads a file.
            rbLabelToText.Checked = true;
            setAnsiSize();
            txtText.Clear();
            cbTopPipe.Checked = false;
            rbLabelToText.Checked = true;
            rbLandscape.Checked = true;
            rbBoth.Checked = true;
            lvSymbols.SelectedIndices.Clear();
            cbFlammable.SelectedIndex = 0;
            cbFireQuenching.SelectedIndex = 0;
            cbOtherWater.SelectedIndex = 0;
            cbCompressedAir.SelectedIndex = 0;
            cbUnits.SelectedIndex = 0;
            cbDiameter.SelectedIndex = 0;
            // The job name loses the file name. m_CurrentLabelFileName is left as it was.
            m_filename = string.Empty;
            pnlPreview.Refresh();
        }

        /// <summary>
        /// Saves the label values to the given file name.
        /// </summary>
        /// <param name="fileName">The file name to save to.</param>
        /// <returns>True if the save was successful. False otherwise.</returns>
        private bool Save(string fileName)
        {
            // Writes a Specifications root with the selections first and the text boxes after.
            // Open applies them in that order, so the typed values are read in the restored unit.
            // Errors while writing return false.
            bool retVal = false;
            using (XmlWriter pipeWriter = XmlWriter.Create(fileName))
            {
                try
                {
                    pipeWriter.WriteStartDocument();
                    pipeWriter.WriteStartElement("Specifications");
                    RecurseNonText(this.tpPipeMarker, pipeWriter);
                    RecurseText(this.tpPipeMarker, pipeWriter);
                    pipeWriter.WriteEndElement();
                    pipeWriter.WriteEndDocument();
                    retVal = true;
                    m_CurrentLabelFileName = fileName;
                }
                catch (Exception)
                {
                }
            }
            return retVal;
        }

        /// <summary>
        /// Finds the parent control and writes all of its child controls to
        /// the XML specifications file non text candidate controls.
        /// </summary>
        /// <param name="parent">The parent control.</param>
        /// <param name="pipeWriter">The XML writer.</param>
        private void RecurseNonText(Control parent, XmlWriter pipeWriter)
        {
            // Visits the page's controls and one level of children, which reaches the controls
            // inside group boxes but nothing nested deeper.
            foreach (Control c in parent.Controls)
            {
                if (c.HasChildren)
                {
                    foreach (Control child in c.Controls)
                    {
                        writeControlNonText(pipeWriter, child);
                    }
                }
                else
                {
                    writeControlNonText(pipeWriter, c);
                }
            }
        }

        /// <summary>
        /// Finds the parent control and writes all of its child controls to
        /// the XML specifications file text value candidate controls.
        /// </summary>
        /// <param name="parent">The parent control.</param>
        /// <param name="pipeWriter">The XML writer.</param>
        private void RecurseText(Control parent, XmlWriter pipeWriter)
        {
            // Same walk as RecurseNonText, for text boxes only.
            foreach (Control c in parent.Controls)
            {
                if (c.HasChildren)
                {
                    foreach (Control child in c.Controls)
                    {
                        writeControlText(pipeWriter, child);
                    }
                }
                else
                {
                    writeControlText(pipeWriter, c);
                }
            }
        }

        /// <summary>
        /// Writes a control to the XML specifications file if it's a radio button, check box,
        /// combo box, or a list view.
        /// </summary>
        /// <param name="pipeWriter">The XML writer.</param>
        /// <param name="c">The control to write, if it's one of the accepted control types</param>
        private void writeControlNonText(XmlWriter pipeWriter, Control c)
        {
            // Types are matched exactly, so subclasses of these controls are not written. Only a
            // checked radio button is written, as True, and Open relies on Reset for the unchecked
            // ones.
            Type controlType = c.GetType();
            if (controlType == typeof(System.Windows.Forms.RadioButton))
            {
                if (((RadioButton)c).Checked)
                {
                    pipeWriter.WriteElementString(c.Name, ((RadioButton)c).Checked.ToString());
                }
            }
            else if (controlType == typeof(System.Windows.Forms.CheckBox))
            {
                pipeWriter.WriteElementString(c.Name, ((CheckBox)c).Checked.ToString());
            }
            else if (controlType == typeof(System.Windows.Forms.ComboBox))
            {
                if (((ComboBox)c).SelectedIndex >= 0) // Selected index can be -1 if the combobox is a text field.
                {
                    pipeWriter.WriteElementString(c.Name, ((ComboBox)c).SelectedIndex.ToString());
                }
            }
            else if (controlType == typeof(System.Windows.Forms.ListView))
            {
                if (((ListView)c).SelectedIndices.Count > 0)
                {
                    pipeWriter.WriteElementString(c.Name, ((ListView)c).SelectedIndices[0].ToString());
                }
            }
        }

        /// <summary>
        /// Writes a control to the XML specifications file if it's a text box.
        /// </summary>
        /// <param name="pipeWriter">The XML writer.</param>
        /// <param name="c">The control to write, if it's a text box.</param>
        private void writeControlText(XmlWriter pipeWriter, Control c)
        {
            // Writes the text box's text under the control's name.
            Type controlType = c.GetType();
            if (controlType == typeof(System.Windows.Forms.TextBox))
            {
                pipeWriter.WriteElementString(c.Name, ((TextBox)c).Text);
            }
        }

        /// <summary>
        /// Writes to the last file again while it still exists. Otherwise it asks for a name.
        /// </summary>
        public bool Save()
        {
            if (!String.IsNullOrEmpty(m_CurrentLabelFileName) &&
                File.Exists(m_CurrentLabelFileName))
            {
                return this.Save(m_CurrentLabelFileName);
            }
            else
            {
                return this.SaveAs();
            }
        }

        /// <summary>
        /// Returns false when the dialog is cancelled or the write fails.
        /// </summary>
        public bool SaveAs()
        {
            bool saved = false;
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.ValidateNames = true;
            saveDialog.DefaultExt = "pmlx";
            saveDialog.AddExtension = true;
            saveDialog.Filter = "DS Pipe Marking Label File|*.pmlx";
            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
                saved = this.Save(saveDialog.FileName);
            }

            return saved;
        }

        /// <summary>
        /// Opens a specifications file and resets all values on the label maker
        /// form and then reassigns all the values to the ones specified in the file.
        /// </summary>
        /// <returns>True if the file was opened. False otherwise.</returns>
        public bool Open()
        {
            // Returns false when the dialog is cancelled or the file cannot be loaded.
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.ValidateNames = true;
            openDialog.DefaultExt = "pmlx";
            openDialog.AddExtension = true;
            openDialog.Filter = "DS Pipe Marking Label File|*.pmlx";

            bool opened = false;
            if (openDialog.ShowDialog() == DialogResult.OK)
            {
                opened = this.Open(openDialog.FileName);
            }

            return opened;
        }

        /// <summary>
        /// Resets the form, then applies each element to the control of the same name found
        /// anywhere on tpPipeMarker. The path must contain ".pmlx". A name with no matching control
        /// throws into the catch, which keeps what was applied so far and returns false.
        /// </summary>
        private bool Open(string filename)
        {
            bool opened = false;
            Reset();
            if (File.Exists(filename) && filename.Contains(".pmlx"))
            {
                using (XmlReader pipeReader = XmlReader.Create(filename))
                {
                    try
                    {
                        // MoveToContent stops on the Specifications root, so the first Read moves
                        // to its first child and the root itself is never applied.
                        pipeReader.MoveToContent();
                        while (pipeReader.Read())
                        {
                            if (pipeReader.NodeType == XmlNodeType.Element)
                            {
                                string controlName = pipeReader.Name;
                                string controlValue = String.Empty;
                                // An empty element (an empty text box) has no text node: reading on
                                // would take the next element's place.
                                if (pipeReader.IsEmptyElement || pipeReader.Read())
                                {
                                    controlValue = pipeReader.Value;
                                    Control c = this.tpPipeMarker.Controls.Find(controlName, true)[0];
                                    Type controlType = c.GetType();
                                    // Radio buttons and check boxes are checked only by the exact
                                    // True string. Combo boxes and the list view take a stored
                                    // index, and text boxes take the text.
                                    if (controlType == typeof(System.Windows.Forms.RadioButton))
                                    {
                                        ((RadioButton)c).Checked = controlValue == bool.TrueString;
                                    }
                                    else if (controlType == typeof(System.Windows.Forms.CheckBox))
                                    {
                                        ((CheckBox)c).Checked = controlValue == bool.TrueString;
                                    }
                                    else if (controlType == typeof(System.Windows.Forms.ComboBox))
                                    {
                                        ((ComboBox)c).SelectedIndex = Convert.ToInt32(controlValue);
                                    }
                                    else if (controlType == typeof(System.Windows.Forms.ListView))
                                    {
                                        ((ListView)c).SelectedIndices.Add(Convert.ToInt32(controlValue));
                                    }
                                    else if (controlType == typeof(System.Windows.Forms.TextBox))
                                    {
                                        ((TextBox)c).Text = controlValue;
                                    }
                                }
                            }
                        }
                        // The loaded path becomes the save target and its file name joins the job
                        // name.
                        m_filename = Path.GetFileName(filename);
                        m_CurrentLabelFileName = filename;
                        opened = true;
                    }
                    catch
                    {
                    }
                }
            }
            return opened;
        }

        /// <summary>
        /// Deselects the other radio buttons and resizes the label so all controls are on it according
        /// to certain rules whenever label to text is selected.
        /// </summary>
        private void rbLabelToText_CheckedChanged(object sender, EventArgs e)
        {
            // Switching to Label To Text recomputes the length at once.
            if (rbLabelToText.Checked)
            {
                autoResize(CreateGraphics());
                m_LastCheckedSizeOption = rbLabelToText;
                pnlPreview.Refresh();
            }
        }

        /// <summary>
        /// Deselects the other radio buttons and resizes the label and text so they match according
        /// to certain rules whenever text to label is selected.
        /// </summary>
        private void rbTextToLabel_CheckedChanged(object sender, EventArgs e)
        {
            // Text To Label keeps the length and reapplies the chosen pipe size when there is one.
            // Portrait is refused, and the previous option is checked again.
            if (rbTextToLabel.Checked)
            {
                if (!rbPortrait.Checked)
                {
                    if (cbDiameter.SelectedIndex > 0)
                    {
                        setAnsiSize();
                    }
                    pnlPreview.Refresh();
                    m_LastCheckedSizeOption = rbTextToLabel;
                }
                else
                {
                    MessageBox.Show("Auto size text to label does not support portrait.");
                    rbTextToLabel.Checked = false;
                    if (m_LastCheckedSizeOption != null)
                    {
                        m_LastCheckedSizeOption.Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Saves the only radio button that is checked out of all
        /// the auto resizing options.
        /// </summary>
        private void rbNone_CheckedChanged(object sender, EventArgs e)
        {
            // Runs whenever None changes state, checked or not.
            m_LastCheckedSizeOption = rbNone;
            pnlPreview.Refresh();
        }

        /// <summary>
        /// Redraws the preview of the label whenever the selected symbol
        /// option changes.
        /// </summary>
        private void rbRight_CheckedChanged(object sender, EventArgs e)
        {
            autoResize(CreateGraphics());
            pnlPreview.Refresh();
        }

        /// <summary>
        /// Redraws the preview of the label whenever the selected symbol
        /// option changes.
        /// </summary>
        private void rbBoth_CheckedChanged(object sender, EventArgs e)
        {
            autoResize(CreateGraphics());
            pnlPreview.Refresh();
        }

        /// <summary>
        /// Redraws the preview of the label whenever the selected symbol
        /// option changes.
        /// </summary>
        private void rbLeft_CheckedChanged(object sender, EventArgs e)
        {
            autoResize(CreateGraphics());
            pnlPreview.Refresh();
        }


        /// <summary>
        /// Called after the form is shown for the first time.
        /// This loads up an external label specification file if it was passed into the constructor.
        /// </summary>
        private void frmMain_Shown(object sender, EventArgs e)
        {
            // Each argument is tried in order, and the first that opens stops the loop.
            if (m_Args != null)
            {
                // Loop through all args provided, until we load a pipe marker.
                foreach (string arg in m_Args)
                {
                    if (Open(arg)) break;
                }
            }
        }

        /// <summary>
        /// Unregisters the print page handlers so buggy print signs will not occur.
        /// </summary>
        private void UnregisterAllPrintPageHandlers()
        {
            // Removing a handler that is not attached has no effect, so this is safe before every
            // setup.
            m_PrintDocument.PrintPage -= m_PDoc_PrintPage;
            m_PrintDocument.PrintPage -= PrintSignLetter;
            m_PrintDocument.PrintPage -= PrintSignMaxLength;
        }

        /// <summary>
        /// Unregisters the query page settings handlers so that stale handlers do not alter the page settings.
        /// </summary>
        private void UnregisterAllQueryPageSettingsHandlers()
        {
            // Unregisters the PrintSignLetterPageSettings
            m_PrintDocument.QueryPageSettings -= PrintSignLetterPageSettings;
            // Unregisters the PrintSignMaxLengthPageSettings
            m_PrintDocument.QueryPageSettings -= PrintSignMaxLengthPageSettings;
        }

        /// <summary>
        /// Custom drawing of list view items.
        /// </summary>
        private void lvSymbols_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            // Only a selected, focused tile is painted here: its image, then Highlight at alpha
            // 96. Every other tile uses the default drawing.
            if ((e.State & ListViewItemStates.Selected) == ListViewItemStates.Selected &&
                  (e.State & ListViewItemStates.Focused) == ListViewItemStates.Focused)
            {
                e.DrawDefault = false;

                Color transparentHighlight = Color.FromArgb(96, SystemColors.Highlight);
                Brush highlightBrush = new SolidBrush(transparentHighlight);

                e.Graphics.DrawImage(e.Item.ImageList.Images[e.Item.ImageIndex], e.Bounds);
                e.Graphics.FillRectangle(highlightBrush, e.Bounds);
            }
            else
            {
                e.DrawDefault = true;
            }
        }

        /// <summary>
        /// Loads the arrows for display in the background.
        /// </summary>
        private void bgwLoadArrows_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread and reads every file in modules/Arrows. m_Waiter is set
            // afterwards even when the folder is missing.
            if (!e.Cancel)
            {
                string[] arrows = new string[0];
                string path = Path.Combine(Path.Combine(Application.StartupPath, "modules"), "Arrows");

                if (Directory.Exists(path))
                {
                    arrows = Directory.GetFiles(path);
                }

                foreach (string arrow in arrows)
                {
                    string name = Path.GetFileNameWithoutExtension(arrow);
                    // Each arrow is rendered once into a 30-pixel thumbnail on white. The SvgImage
                    // itself is kept for drawing on the label.
                    SvgImage svg = new SvgImage(arrow);
                    Image image = new Bitmap(TILE_SIZE, TILE_SIZE);
                    using (Graphics g = Graphics.FromImage(image))
                    {
                        g.Clear(Color.White);
                        g.DrawImage(svg, 0, 0, image.Width, image.Height);
                    }

                    // The arrow joins m_Arrows before its list item is added, keeping both lists
                    // in the same order after the blank entry.
                    m_Arrows.Add(svg);
                    bgwLoadArrows.ReportProgress(0, new object[] { name, image });
                }
            }
            m_Waiter.Set();
        }

        /// <summary>
        /// Add arrow image to the list view.
        /// </summary>
        private void bgwLoadArrows_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread. The thumbnail's image list index becomes the new item's
            // ImageIndex and so its position in m_Arrows.
            object[] values = (object[])e.UserState;
            m_IconImageList.Images.Add((string)values[0], (Image)values[1]);
            lvSymbols.Items.Add((string)values[0],
                                m_IconImageList.Images.Count - 1);
            lvSymbols.LargeImageList = m_IconImageList;
            lvSymbols.SmallImageList = m_IconImageList;
            lvSymbols.Refresh();
        }

        /// <summary>
        /// Loads up the arrow image array and image list for the Mono list view.
        /// </summary>
        private void loadArrows()
        {
            // Same loading as bgwLoadArrows_DoWork, done on the calling thread and adding to the
            // list view directly.
            string[] arrows = new string[0];
            string path = Path.Combine(Path.Combine(Application.StartupPath, "modules"), "Arrows");

            if (Directory.Exists(path))
            {
                arrows = Directory.GetFiles(path);
            }

            foreach (string arrow in arrows)
            {
                string name = Path.GetFileNameWithoutExtension(arrow);
                SvgImage svg = new SvgImage(arrow);
                Image image = new Bitmap(TILE_SIZE, TILE_SIZE);
                using (Graphics g = Graphics.FromImage(image))
                {
                    g.Clear(Color.White);
                    g.DrawImage(svg, 0, 0, image.Width, image.Height);
                }
                m_Arrows.Add(svg);
                m_IconImageList.Images.Add(name, image);
                lvSymbols.Items.Add(name, m_IconImageList.Images.Count - 1);
                lvSymbols.LargeImageList = m_IconImageList;
                lvSymbols.SmallImageList = m_IconImageList;
                lvSymbols.Refresh();
            }
        }

        /// <summary>
        /// Draw the items in a combo box in their respective color.
        /// </summary>
        private void cbColor_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Draws each word in the combo box's ForeColor over the background that DrawBackground
            // paints.
            ComboBox combo = sender as ComboBox;
            if (combo == null || e.Index < 0)
            {
                return;
            }

            e.DrawBackground();
            StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
            Brush brush = new SolidBrush(((ComboBox)sender).ForeColor);
            e.Graphics.DrawString(combo.Items[e.Index].ToString(), combo.Font, brush, e.Bounds, format);
            e.DrawFocusRectangle();
            brush.Dispose();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls and wires their events. Both orientation buttons share
        /// rbPortrait_CheckedChanged. The Top check box starts checked but hidden, and two color
        /// boxes stay hidden. The form has no border or control box, so it can sit inside a host
        /// window.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbToxicCorrosive = new System.Windows.Forms.ComboBox();
            this.cbCombustable = new System.Windows.Forms.ComboBox();
            this.lblDiameter = new System.Windows.Forms.Label();
            this.lblFontHeight = new System.Windows.Forms.Label();
            this.lblLength = new System.Windows.Forms.Label();
            this.cbDiameter = new System.Windows.Forms.ComboBox();
            this.txtFontHeight = new System.Windows.Forms.TextBox();
            this.txtLength = new System.Windows.Forms.TextBox();
            this.txtText = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lvSymbols = new System.Windows.Forms.ListView();
            this.lblConversion = new System.Windows.Forms.Label();
            this.lblUnits = new System.Windows.Forms.Label();
            this.cbUnits = new System.Windows.Forms.ComboBox();
            this.txtHeight = new System.Windows.Forms.TextBox();
            this.lblHeight = new System.Windows.Forms.Label();
            this.lblScaledRatio = new System.Windows.Forms.Label();
            this.lblRatio = new System.Windows.Forms.Label();
            this.lbldbubw = new System.Windows.Forms.Label();
            this.lbldbuwb = new System.Windows.Forms.Label();
            this.lbldbuwp = new System.Windows.Forms.Label();
            this.lbldbuwg = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbLandscape = new System.Windows.Forms.RadioButton();
            this.rbPortrait = new System.Windows.Forms.RadioButton();
            this.cbPipeWrap = new System.Windows.Forms.CheckBox();
            this.cbTopPipe = new System.Windows.Forms.CheckBox();
            this.btnReset = new System.Windows.Forms.Button();
            this.cbFlammable = new System.Windows.Forms.ComboBox();
            this.cbFireQuenching = new System.Windows.Forms.ComboBox();
            this.cbOtherWater = new System.Windows.Forms.ComboBox();
            this.cbCompressedAir = new System.Windows.Forms.ComboBox();
            this.gbResize = new System.Windows.Forms.GroupBox();
            this.rbNone = new System.Windows.Forms.RadioButton();
            this.rbLabelToText = new System.Windows.Forms.RadioButton();
            this.rbTextToLabel = new System.Windows.Forms.RadioButton();
            this.gbArrows = new System.Windows.Forms.GroupBox();
            this.rbRight = new System.Windows.Forms.RadioButton();
            this.rbLeft = new System.Windows.Forms.RadioButton();
            this.rbBoth = new System.Windows.Forms.RadioButton();
            this.tcPipeMarking = new System.Windows.Forms.TabControl();
            this.tpPipeMarker = new System.Windows.Forms.TabPage();
            this.pnlPreview = new System.Windows.Forms.Panel();
            this.tpArrowWrap = new System.Windows.Forms.TabPage();
            this.arrowWrap = new ArrowWrap();
            this.bgwLoadArrows = new System.ComponentModel.BackgroundWorker();
            this.groupBox1.SuspendLayout();
            this.gbResize.SuspendLayout();
            this.gbArrows.SuspendLayout();
            this.tcPipeMarking.SuspendLayout();
            this.tpPipeMarker.SuspendLayout();
            this.tpArrowWrap.SuspendLayout();
            this.SuspendLayout();

            this.cbToxicCorrosive.BackColor = System.Drawing.Color.FromArgb(233, 113, 37);
            this.cbToxicCorrosive.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbToxicCorrosive.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbToxicCorrosive.FormattingEnabled = true;
            this.cbToxicCorrosive.Location = new System.Drawing.Point(626, 5);
            this.cbToxicCorrosive.Name = "cbToxicCorrosive";
            this.cbToxicCorrosive.Size = new System.Drawing.Size(150, 21);
            this.cbToxicCorrosive.TabIndex = 0;
            this.cbToxicCorrosive.Visible = false;
            this.cbToxicCorrosive.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbColor_DrawItem);

            this.cbCombustable.BackColor = System.Drawing.Color.FromArgb(80, 42, 41);
            this.cbCombustable.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbCombustable.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbCombustable.ForeColor = System.Drawing.Color.White;
            this.cbCombustable.FormattingEnabled = true;
            this.cbCombustable.Location = new System.Drawing.Point(626, 23);
            this.cbCombustable.Name = "cbCombustable";
            this.cbCombustable.Size = new System.Drawing.Size(150, 21);
            this.cbCombustable.TabIndex = 2;
            this.cbCombustable.Visible = false;
            this.cbCombustable.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbColor_DrawItem);

            this.lblDiameter.AutoSize = true;
            this.lblDiameter.Location = new System.Drawing.Point(108, 40);
            this.lblDiameter.Name = "lblDiameter";
            this.lblDiameter.Size = new System.Drawing.Size(203, 14);
            this.lblDiameter.TabIndex = 11;
            this.lblDiameter.Text = "Outside Pipe Diameter Including Covering";

            this.lblFontHeight.AutoSize = true;
            this.lblFontHeight.Location = new System.Drawing.Point(476, 40);
            this.lblFontHeight.Name = "lblFontHeight";
            this.lblFontHeight.Size = new System.Drawing.Size(61, 14);
            this.lblFontHeight.TabIndex = 12;
            this.lblFontHeight.Text = "Font Height";

            this.lblLength.AutoSize = true;
            this.lblLength.Location = new System.Drawing.Point(551, 40);
            this.lblLength.Name = "lblLength";
            this.lblLength.Size = new System.Drawing.Size(69, 14);
            this.lblLength.TabIndex = 13;
            this.lblLength.Text = "Label Length";

            this.cbDiameter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDiameter.FormattingEnabled = true;
            this.cbDiameter.Location = new System.Drawing.Point(111, 57);
            this.cbDiameter.Name = "cbDiameter";
            this.cbDiameter.Size = new System.Drawing.Size(250, 22);
            this.cbDiameter.TabIndex = 1;
            this.cbDiameter.SelectedIndexChanged += new System.EventHandler(this.cbDiameter_SelectedIndexChanged);

            this.txtFontHeight.Location = new System.Drawing.Point(479, 57);
            this.txtFontHeight.Name = "txtFontHeight";
            this.txtFontHeight.Size = new System.Drawing.Size(58, 20);
            this.txtFontHeight.TabIndex = 3;
            this.txtFontHeight.TextChanged += new System.EventHandler(this.txtFontHeight_TextChanged);

            this.txtLength.Location = new System.Drawing.Point(554, 57);
            this.txtLength.Name = "txtLength";
            this.txtLength.Size = new System.Drawing.Size(66, 20);
            this.txtLength.TabIndex = 4;
            this.txtLength.TextChanged += new System.EventHandler(this.txtLength_TextChanged);

            this.txtText.Location = new System.Drawing.Point(16, 196);
            this.txtText.Name = "txtText";
            this.txtText.Size = new System.Drawing.Size(368, 20);
            this.txtText.TabIndex = 0;
            this.txtText.TextChanged += new System.EventHandler(this.txtText_TextChanged);

            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 179);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(27, 14);
            this.label1.TabIndex = 20;
            this.label1.Text = "Text";

            this.lvSymbols.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lvSymbols.HideSelection = false;
            this.lvSymbols.Location = new System.Drawing.Point(403, 126);
            this.lvSymbols.MultiSelect = false;
            this.lvSymbols.Name = "lvSymbols";
            this.lvSymbols.Size = new System.Drawing.Size(350, 115);
            this.lvSymbols.TabIndex = 6;
            this.lvSymbols.TileSize = new System.Drawing.Size(32, 32);
            this.lvSymbols.UseCompatibleStateImageBehavior = false;
            this.lvSymbols.View = System.Windows.Forms.View.Tile;
            this.lvSymbols.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.lvSymbols_DrawItem);
            this.lvSymbols.SelectedIndexChanged += new System.EventHandler(this.lvSymbols_SelectedIndexChanged);

            this.lblConversion.AutoSize = true;
            this.lblConversion.Location = new System.Drawing.Point(671, 40);
            this.lblConversion.Name = "lblConversion";
            this.lblConversion.Size = new System.Drawing.Size(13, 14);
            this.lblConversion.TabIndex = 24;
            this.lblConversion.Text = "?";

            this.lblUnits.AutoSize = true;
            this.lblUnits.Location = new System.Drawing.Point(634, 40);
            this.lblUnits.Name = "lblUnits";
            this.lblUnits.Size = new System.Drawing.Size(31, 14);
            this.lblUnits.TabIndex = 23;
            this.lblUnits.Text = "Units";

            this.cbUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUnits.FormattingEnabled = true;
            this.cbUnits.ItemHeight = 14;
            this.cbUnits.Location = new System.Drawing.Point(637, 57);
            this.cbUnits.Name = "cbUnits";
            this.cbUnits.Size = new System.Drawing.Size(119, 22);
            this.cbUnits.TabIndex = 5;
            this.cbUnits.SelectedIndexChanged += new System.EventHandler(this.cbUnits_SelectedIndexChanged);

            this.txtHeight.Location = new System.Drawing.Point(404, 57);
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.Size = new System.Drawing.Size(58, 20);
            this.txtHeight.TabIndex = 2;
            this.txtHeight.TextChanged += new System.EventHandler(this.txtHeight_TextChanged);

            this.lblHeight.AutoSize = true;
            this.lblHeight.Location = new System.Drawing.Point(401, 40);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Size = new System.Drawing.Size(70, 14);
            this.lblHeight.TabIndex = 25;
            this.lblHeight.Text = "Supply Width";

            this.lblScaledRatio.AutoSize = true;
            this.lblScaledRatio.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblScaledRatio.Location = new System.Drawing.Point(71, 220);
            this.lblScaledRatio.Name = "lblScaledRatio";
            this.lblScaledRatio.Size = new System.Drawing.Size(0, 24);
            this.lblScaledRatio.TabIndex = 28;

            this.lblRatio.AutoSize = true;
            this.lblRatio.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRatio.Location = new System.Drawing.Point(8, 222);
            this.lblRatio.Name = "lblRatio";
            this.lblRatio.Size = new System.Drawing.Size(63, 22);
            this.lblRatio.TabIndex = 29;
            this.lblRatio.Text = "Scale:";

            this.lbldbubw.AutoSize = true;
            this.lbldbubw.BackColor = System.Drawing.Color.White;
            this.lbldbubw.Location = new System.Drawing.Point(729, 47);
            this.lbldbubw.Name = "lbldbubw";
            this.lbldbubw.Size = new System.Drawing.Size(86, 14);
            this.lbldbubw.TabIndex = 30;
            this.lbldbubw.Text = "Defined By User";
            this.lbldbubw.Visible = false;

            this.lbldbuwb.AutoSize = true;
            this.lbldbuwb.BackColor = System.Drawing.Color.Black;
            this.lbldbuwb.ForeColor = System.Drawing.Color.White;
            this.lbldbuwb.Location = new System.Drawing.Point(729, 62);
            this.lbldbuwb.Name = "lbldbuwb";
            this.lbldbuwb.Size = new System.Drawing.Size(86, 14);
            this.lbldbuwb.TabIndex = 31;
            this.lbldbuwb.Text = "Defined By User";
            this.lbldbuwb.Visible = false;

            this.lbldbuwp.AutoSize = true;
            this.lbldbuwp.BackColor = System.Drawing.Color.FromArgb(51, 42, 135);
            this.lbldbuwp.ForeColor = System.Drawing.Color.White;
            this.lbldbuwp.Location = new System.Drawing.Point(729, 76);
            this.lbldbuwp.Name = "lbldbuwp";
            this.lbldbuwp.Size = new System.Drawing.Size(86, 14);
            this.lbldbuwp.TabIndex = 32;
            this.lbldbuwp.Text = "Defined By User";
            this.lbldbuwp.Visible = false;

            this.lbldbuwg.AutoSize = true;
            this.lbldbuwg.BackColor = System.Drawing.Color.FromArgb(149, 156, 162);
            this.lbldbuwg.ForeColor = System.Drawing.Color.White;
            this.lbldbuwg.Location = new System.Drawing.Point(729, 90);
            this.lbldbuwg.Name = "lbldbuwg";
            this.lbldbuwg.Size = new System.Drawing.Size(86, 14);
            this.lbldbuwg.TabIndex = 33;
            this.lbldbuwg.Text = "Defined By User";
            this.lbldbuwg.Visible = false;

            this.groupBox1.Controls.Add(this.rbLandscape);
            this.groupBox1.Controls.Add(this.rbPortrait);
            this.groupBox1.Location = new System.Drawing.Point(16, 112);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(169, 43);
            this.groupBox1.TabIndex = 34;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Stock Orientation";

            this.rbLandscape.AutoSize = true;
            this.rbLandscape.Checked = true;
            this.rbLandscape.Location = new System.Drawing.Point(3, 18);
            this.rbLandscape.Name = "rbLandscape";
            this.rbLandscape.Size = new System.Drawing.Size(79, 18);
            this.rbLandscape.TabIndex = 15;
            this.rbLandscape.TabStop = true;
            this.rbLandscape.Text = "Landscape";
            this.rbLandscape.UseVisualStyleBackColor = true;
            this.rbLandscape.CheckedChanged += new System.EventHandler(this.rbPortrait_CheckedChanged);

            this.rbPortrait.AutoSize = true;
            this.rbPortrait.Location = new System.Drawing.Point(88, 18);
            this.rbPortrait.Name = "rbPortrait";
            this.rbPortrait.Size = new System.Drawing.Size(59, 18);
            this.rbPortrait.TabIndex = 16;
            this.rbPortrait.TabStop = true;
            this.rbPortrait.Text = "Portrait";
            this.rbPortrait.UseVisualStyleBackColor = true;
            this.rbPortrait.CheckedChanged += new System.EventHandler(this.rbPortrait_CheckedChanged);

            this.cbPipeWrap.AutoSize = true;
            this.cbPipeWrap.Location = new System.Drawing.Point(16, 86);
            this.cbPipeWrap.Name = "cbPipeWrap";
            this.cbPipeWrap.Size = new System.Drawing.Size(75, 18);
            this.cbPipeWrap.TabIndex = 12;
            this.cbPipeWrap.Text = "Pipe Wrap";
            this.cbPipeWrap.UseVisualStyleBackColor = true;
            this.cbPipeWrap.CheckedChanged += new System.EventHandler(this.cbPipeWrap_CheckedChanged);

            this.cbTopPipe.AutoSize = true;
            this.cbTopPipe.Checked = true;
            this.cbTopPipe.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbTopPipe.Location = new System.Drawing.Point(97, 86);
            this.cbTopPipe.Name = "cbTopPipe";
            this.cbTopPipe.Size = new System.Drawing.Size(43, 18);
            this.cbTopPipe.TabIndex = 13;
            this.cbTopPipe.Text = "Top";
            this.cbTopPipe.UseVisualStyleBackColor = true;
            this.cbTopPipe.Visible = false;
            this.cbTopPipe.CheckedChanged += new System.EventHandler(this.cbTopPipe_CheckedChanged);

            this.btnReset.Location = new System.Drawing.Point(16, 56);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(75, 23);
            this.btnReset.TabIndex = 11;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);

            this.cbFlammable.BackColor = System.Drawing.Color.FromArgb(255, 207, 9);
            this.cbFlammable.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbFlammable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFlammable.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cbFlammable.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbFlammable.ForeColor = System.Drawing.Color.Black;
            this.cbFlammable.FormattingEnabled = true;
            this.cbFlammable.Location = new System.Drawing.Point(22, 6);
            this.cbFlammable.Name = "cbFlammable";
            this.cbFlammable.Size = new System.Drawing.Size(160, 21);
            this.cbFlammable.TabIndex = 7;
            this.cbFlammable.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbColor_DrawItem);
            this.cbFlammable.SelectedIndexChanged += new System.EventHandler(this.cbColor_SelectedIndexChanged);

            this.cbFireQuenching.BackColor = System.Drawing.Color.FromArgb(213, 32, 39);
            this.cbFireQuenching.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbFireQuenching.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFireQuenching.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cbFireQuenching.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbFireQuenching.ForeColor = System.Drawing.Color.White;
            this.cbFireQuenching.FormattingEnabled = true;
            this.cbFireQuenching.Location = new System.Drawing.Point(201, 6);
            this.cbFireQuenching.Name = "cbFireQuenching";
            this.cbFireQuenching.Size = new System.Drawing.Size(160, 21);
            this.cbFireQuenching.TabIndex = 8;
            this.cbFireQuenching.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbColor_DrawItem);
            this.cbFireQuenching.SelectedIndexChanged += new System.EventHandler(this.cbColor_SelectedIndexChanged);

            this.cbOtherWater.BackColor = System.Drawing.Color.FromArgb(7, 120, 76);
            this.cbOtherWater.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbOtherWater.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOtherWater.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cbOtherWater.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbOtherWater.ForeColor = System.Drawing.Color.White;
            this.cbOtherWater.FormattingEnabled = true;
            this.cbOtherWater.Location = new System.Drawing.Point(380, 6);
            this.cbOtherWater.Name = "cbOtherWater";
            this.cbOtherWater.Size = new System.Drawing.Size(160, 21);
            this.cbOtherWater.TabIndex = 9;
            this.cbOtherWater.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbColor_DrawItem);
            this.cbOtherWater.SelectedIndexChanged += new System.EventHandler(this.cbColor_SelectedIndexChanged);

            this.cbCompressedAir.BackColor = System.Drawing.Color.FromArgb(1, 70, 129);
            this.cbCompressedAir.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbCompressedAir.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCompressedAir.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cbCompressedAir.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbCompressedAir.ForeColor = System.Drawing.Color.White;
            this.cbCompressedAir.FormattingEnabled = true;
            this.cbCompressedAir.Location = new System.Drawing.Point(559, 6);
            this.cbCompressedAir.Name = "cbCompressedAir";
            this.cbCompressedAir.Size = new System.Drawing.Size(160, 21);
            this.cbCompressedAir.TabIndex = 10;
            this.cbCompressedAir.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbColor_DrawItem);
            this.cbCompressedAir.SelectedIndexChanged += new System.EventHandler(this.cbColor_SelectedIndexChanged);

            this.gbResize.Controls.Add(this.rbNone);
            this.gbResize.Controls.Add(this.rbLabelToText);
            this.gbResize.Controls.Add(this.rbTextToLabel);
            this.gbResize.Location = new System.Drawing.Point(191, 112);
            this.gbResize.Name = "gbResize";
            this.gbResize.Size = new System.Drawing.Size(196, 70);
            this.gbResize.TabIndex = 35;
            this.gbResize.TabStop = false;
            this.gbResize.Text = "Automatically Resize";

            this.rbNone.AutoSize = true;
            this.rbNone.Location = new System.Drawing.Point(3, 42);
            this.rbNone.Name = "rbNone";
            this.rbNone.Size = new System.Drawing.Size(50, 18);
            this.rbNone.TabIndex = 17;
            this.rbNone.TabStop = true;
            this.rbNone.Text = "None";
            this.rbNone.UseVisualStyleBackColor = true;
            this.rbNone.CheckedChanged += new System.EventHandler(this.rbNone_CheckedChanged);

            this.rbLabelToText.AutoSize = true;
            this.rbLabelToText.Checked = true;
            this.rbLabelToText.Location = new System.Drawing.Point(3, 18);
            this.rbLabelToText.Name = "rbLabelToText";
            this.rbLabelToText.Size = new System.Drawing.Size(88, 18);
            this.rbLabelToText.TabIndex = 15;
            this.rbLabelToText.TabStop = true;
            this.rbLabelToText.Text = "Label To Text";
            this.rbLabelToText.UseVisualStyleBackColor = true;
            this.rbLabelToText.CheckedChanged += new System.EventHandler(this.rbLabelToText_CheckedChanged);

            this.rbTextToLabel.AutoSize = true;
            this.rbTextToLabel.Location = new System.Drawing.Point(99, 18);
            this.rbTextToLabel.Name = "rbTextToLabel";
            this.rbTextToLabel.Size = new System.Drawing.Size(88, 18);
            this.rbTextToLabel.TabIndex = 16;
            this.rbTextToLabel.TabStop = true;
            this.rbTextToLabel.Text = "Text To Label";
            this.rbTextToLabel.UseVisualStyleBackColor = true;
            this.rbTextToLabel.CheckedChanged += new System.EventHandler(this.rbTextToLabel_CheckedChanged);

            this.gbArrows.Controls.Add(this.rbRight);
            this.gbArrows.Controls.Add(this.rbLeft);
            this.gbArrows.Controls.Add(this.rbBoth);
            this.gbArrows.Location = new System.Drawing.Point(403, 87);
            this.gbArrows.Name = "gbArrows";
            this.gbArrows.Size = new System.Drawing.Size(350, 33);
            this.gbArrows.TabIndex = 36;
            this.gbArrows.TabStop = false;
            this.gbArrows.Text = "Arrows";

            this.rbRight.AutoSize = true;
            this.rbRight.Location = new System.Drawing.Point(295, 12);
            this.rbRight.Name = "rbRight";
            this.rbRight.Size = new System.Drawing.Size(49, 18);
            this.rbRight.TabIndex = 17;
            this.rbRight.Text = "Right";
            this.rbRight.UseVisualStyleBackColor = true;
            this.rbRight.CheckedChanged += new System.EventHandler(this.rbRight_CheckedChanged);

            this.rbLeft.AutoSize = true;
            this.rbLeft.Location = new System.Drawing.Point(14, 12);
            this.rbLeft.Name = "rbLeft";
            this.rbLeft.Size = new System.Drawing.Size(44, 18);
            this.rbLeft.TabIndex = 15;
            this.rbLeft.Text = "Left";
            this.rbLeft.UseVisualStyleBackColor = true;
            this.rbLeft.CheckedChanged += new System.EventHandler(this.rbLeft_CheckedChanged);

            this.rbBoth.AutoSize = true;
            this.rbBoth.Checked = true;
            this.rbBoth.Location = new System.Drawing.Point(152, 12);
            this.rbBoth.Name = "rbBoth";
            this.rbBoth.Size = new System.Drawing.Size(47, 18);
            this.rbBoth.TabIndex = 16;
            this.rbBoth.TabStop = true;
            this.rbBoth.Text = "Both";
            this.rbBoth.UseVisualStyleBackColor = true;
            this.rbBoth.CheckedChanged += new System.EventHandler(this.rbBoth_CheckedChanged);

            this.tcPipeMarking.Controls.Add(this.tpPipeMarker);
            this.tcPipeMarking.Controls.Add(this.tpArrowWrap);
            this.tcPipeMarking.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcPipeMarking.Location = new System.Drawing.Point(0, 0);
            this.tcPipeMarking.Name = "tcPipeMarking";
            this.tcPipeMarking.SelectedIndex = 0;
            this.tcPipeMarking.Size = new System.Drawing.Size(770, 453);
            this.tcPipeMarking.TabIndex = 0;

            this.tpPipeMarker.BackColor = System.Drawing.SystemColors.GrayText;
            this.tpPipeMarker.Controls.Add(this.pnlPreview);
            this.tpPipeMarker.Controls.Add(this.gbArrows);
            this.tpPipeMarker.Controls.Add(this.btnReset);
            this.tpPipeMarker.Controls.Add(this.gbResize);
            this.tpPipeMarker.Controls.Add(this.cbToxicCorrosive);
            this.tpPipeMarker.Controls.Add(this.cbFlammable);
            this.tpPipeMarker.Controls.Add(this.cbTopPipe);
            this.tpPipeMarker.Controls.Add(this.cbCombustable);
            this.tpPipeMarker.Controls.Add(this.cbPipeWrap);
            this.tpPipeMarker.Controls.Add(this.cbFireQuenching);
            this.tpPipeMarker.Controls.Add(this.groupBox1);
            this.tpPipeMarker.Controls.Add(this.cbOtherWater);
            this.tpPipeMarker.Controls.Add(this.lbldbuwg);
            this.tpPipeMarker.Controls.Add(this.cbCompressedAir);
            this.tpPipeMarker.Controls.Add(this.lbldbuwp);
            this.tpPipeMarker.Controls.Add(this.lbldbuwb);
            this.tpPipeMarker.Controls.Add(this.lblDiameter);
            this.tpPipeMarker.Controls.Add(this.lbldbubw);
            this.tpPipeMarker.Controls.Add(this.lblFontHeight);
            this.tpPipeMarker.Controls.Add(this.lblRatio);
            this.tpPipeMarker.Controls.Add(this.lblLength);
            this.tpPipeMarker.Controls.Add(this.lblScaledRatio);
            this.tpPipeMarker.Controls.Add(this.txtHeight);
            this.tpPipeMarker.Controls.Add(this.cbDiameter);
            this.tpPipeMarker.Controls.Add(this.lblHeight);
            this.tpPipeMarker.Controls.Add(this.txtFontHeight);
            this.tpPipeMarker.Controls.Add(this.lblConversion);
            this.tpPipeMarker.Controls.Add(this.txtLength);
            this.tpPipeMarker.Controls.Add(this.lblUnits);
            this.tpPipeMarker.Controls.Add(this.txtText);
            this.tpPipeMarker.Controls.Add(this.cbUnits);
            this.tpPipeMarker.Controls.Add(this.label1);
            this.tpPipeMarker.Controls.Add(this.lvSymbols);
            this.tpPipeMarker.Location = new System.Drawing.Point(4, 23);
            this.tpPipeMarker.Name = "tpPipeMarker";
            this.tpPipeMarker.Padding = new System.Windows.Forms.Padding(3);
            this.tpPipeMarker.Size = new System.Drawing.Size(762, 426);
            this.tpPipeMarker.TabIndex = 0;
            this.tpPipeMarker.Text = "Pipe Marker";

            this.pnlPreview.BackColor = System.Drawing.Color.Black;
            this.pnlPreview.Location = new System.Drawing.Point(8, 247);
            this.pnlPreview.Name = "pnlPreview";
            this.pnlPreview.Size = new System.Drawing.Size(745, 171);
            this.pnlPreview.TabIndex = 37;
            this.pnlPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlPreview_Paint);

            this.tpArrowWrap.BackColor = System.Drawing.SystemColors.GrayText;
            this.tpArrowWrap.Controls.Add(this.arrowWrap);
            this.tpArrowWrap.Location = new System.Drawing.Point(4, 23);
            this.tpArrowWrap.Name = "tpArrowWrap";
            this.tpArrowWrap.Padding = new System.Windows.Forms.Padding(3);
            this.tpArrowWrap.Size = new System.Drawing.Size(762, 426);
            this.tpArrowWrap.TabIndex = 1;
            this.tpArrowWrap.Text = "Arrow Wrap";

            this.arrowWrap.AutoSize = true;
            this.arrowWrap.BackColor = System.Drawing.SystemColors.GrayText;
            this.arrowWrap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.arrowWrap.Location = new System.Drawing.Point(3, 3);
            this.arrowWrap.Name = "arrowWrap";
            this.arrowWrap.Size = new System.Drawing.Size(756, 420);
            this.arrowWrap.TabIndex = 0;
            this.arrowWrap.WrapBackColor = System.Drawing.Color.White;
            this.arrowWrap.WrapForeColor = System.Drawing.Color.Black;

            this.bgwLoadArrows.WorkerReportsProgress = true;
            this.bgwLoadArrows.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwLoadArrows_DoWork);
            this.bgwLoadArrows.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwLoadArrows_ProgressChanged);

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.GrayText;
            this.ClientSize = new System.Drawing.Size(770, 453);
            this.ControlBox = false;
            this.Controls.Add(this.tcPipeMarking);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMain";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Pipe Marking Labeler";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbResize.ResumeLayout(false);
            this.gbResize.PerformLayout();
            this.gbArrows.ResumeLayout(false);
            this.gbArrows.PerformLayout();
            this.tcPipeMarking.ResumeLayout(false);
            this.tpPipeMarker.ResumeLayout(false);
            this.tpPipeMarker.PerformLayout();
            this.tpArrowWrap.ResumeLayout(false);
            this.tpArrowWrap.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

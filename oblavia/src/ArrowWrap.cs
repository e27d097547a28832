/*
 * Lets the user size an arrow wrap in a chosen unit, shows a preview of it, and prints it either
 * as one page or as tiled pages. The text boxes and the pipe-diameter drop-down feed the Convert
 * methods, which keep every dimension as an integer in hundredths of an inch. DrawArrowWrap turns
 * those fields into the picture for the preview panel and for every print handler. Each print
 * setup method replaces m_PrintDocument and resets the row and column counters; the PrintPage
 * handlers advance those counters and end a real job after each row or column, so the callers'
 * do-while loops start the next job. A BackgroundWorker loads the arrow images that fill the list
 * view and supply m_CurrentArrow.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Svg;
using System.IO;
using System.Threading;

namespace oblavia
{
    public class ArrowWrap : UserControl
    {
        /// <summary>
        /// Pixel side of each arrow thumbnail; the loader renders icons at this size and the list
        /// view tile size is derived from it.
        /// </summary>
        private const int TILE_SIZE = 30;
        /// <summary>
        /// Multiplies the pipe circumference when cbPipeDiameter_SelectedIndexChanged derives
        /// m_WrapLength from a diameter.
        /// </summary>
        float ERROR_AMOUNT = 1.007f;

        /// <summary>
        /// Replaced by every setup method and null until InitializePrintDocument runs, so Print,
        /// QuickPrint and PrintPreview must not be called before that, since they read its
        /// PrinterSettings.
        /// </summary>
        PrintDocument m_PrintDocument = null;

        /// <summary>
        /// Wrap and arrow sizes in hundredths of an inch, the unit PaperSize takes; the Convert
        /// methods write them from the text boxes and the Convert...Text methods write them back.
        /// </summary>
        int m_WrapLength;
        int m_WrapWidth;
        /// <summary>
        /// Unitless and parsed straight from its text box; PrintArrowWrap skips drawing when it is
        /// zero, and SetupPrintPagePerArrow divides by it.
        /// </summary>
        int m_ArrowCount;
        int m_ArrowSpacing;
        int m_ArrowWidth;

        Color m_WrapBackColor = Color.White;
        Color m_WrapForeColor = Color.Black;

        ImageList m_IconImageList;
        /// <summary>
        /// Arrow images in load order, so a list view item's ImageIndex is also its index here.
        /// </summary>
        List<SvgImage> m_Arrows;

        /// <summary>
        /// Tile geometry computed by SetupPrintMaxLength and read by PrintMaxLengthPart when it
        /// shifts each page.
        /// </summary>
        int m_SupplyHeight;
        int m_SupplyWidth;
        int m_PrintSignOverlap;
        /// <summary>
        /// Grid size and current cell for tiled printing; the PrintPage handlers advance row and
        /// column and reset both to zero after the last page.
        /// </summary>
        int m_NumRows;
        int m_NumColumns;
        int m_CurrentPrintRow;
        int m_CurrentPrintCol;
        /// <summary>
        /// Set when a real, non-preview tiled job ends with rows or columns still left; the
        /// callers' loops test it to start another job.
        /// </summary>
        bool m_PrintSignHasMoreRows;
        /// <summary>
        /// Copies still to print; setup methods take it from the requested copies while forcing the
        /// document to one copy, and the callers' loops decrement it once per full pass.
        /// </summary>
        int m_SpecialCopies = 1;
        /// <summary>
        /// Arrow drawn by every draw path; it stays null until a list view item is selected.
        /// </summary>
        SvgImage m_CurrentArrow;
        /// <summary>
        /// True between BeginPrint and EndPrint of the documents that hook those events;
        /// DrawArrowWrap then drops colour mapping and the background unless PrintFullColor is set.
        /// </summary>
        bool m_IsPrinting;
        bool m_IsPreview;
        /// <summary>
        /// Raised while cbUnits_SelectedIndexChanged refreshes the pipe diameter list, so
        /// cbPipeDiameter_SelectedIndexChanged leaves the wrap fields alone during that refresh.
        /// </summary>
        bool m_UnitConversion;
        /// <summary>
        /// Lets pnlPreview_Paint place the dimension rulers once, on its first successful paint.
        /// </summary>
        bool m_Initial = true;

        private TextBox txtWrapWidth;
        private Panel pnlPreview;
        private Label lblWrapWidth;
        private Label lblWrapLength;
        private TextBox txtWrapLength;
        private Label lblArrowWidth;
        private TextBox txtArrowWidth;
        private Label lblArrowCount;
        private TextBox txtArrowCount;
        private Label lblArrowSpacing;
        private TextBox txtArrowSpacing;
        private System.ComponentModel.IContainer components;
        private ComboBox cbUnits;
        private Label lblUnits;
        private Label lblConversion;
        private PictureBox pbPreviewWidth;
        private Label lblWrapError;
        private Label lblPreviewWidth;
        private cLabel lblPreviewLength;
        private ComboBox cbPipeDiameter;
        private Label lblPipeDiameter;
        private cImageBox pbPreviewLength;
        private Label lblInstructions;
        private ListView lvArrows;
        public ComboBox PipeDiameters
        {
            get { return cbPipeDiameter; }
            set { cbPipeDiameter = value; }
        }

        public Color WrapBackColor
        {
            get { return m_WrapBackColor; }
            set { m_WrapBackColor = value; }
        }

        public Color WrapForeColor
        {
            get { return m_WrapForeColor; }
            set { m_WrapForeColor = value; }
        }

        public PipeMarkerSize.PipeMarkerSizeCollection PipeMarkerSizes
        {
            // Fills the diameter drop-down with a cPipeDiameter built from each nonzero minimum
            // and maximum diameter and the marker's LabelHeightInches. Selecting index 0 at the
            // end runs cbPipeDiameter_SelectedIndexChanged, which rebuilds the wrap from the first
            // diameter; the collection must therefore yield at least one item, or setting
            // SelectedIndex throws.
            set
            {
                cbPipeDiameter.Items.Clear();
                foreach (PipeMarkerSize pms in value)
                {
                    // A diameter of 0.0 is treated as no bound and adds nothing.
                    if (pms.PipeDiameterInchesMin != 0.0)
                    {
                        if (!cbPipeDiameter.Items.Contains(pms.PipeDiameterInchesMin))
                        {
                            cbPipeDiameter.Items.Add(new cPipeDiameter(pms.PipeDiameterInchesMin, pms.LabelHeightInches));
                        }
                    }
                    if (pms.PipeDiameterInchesMax != 0.0)
                    {
                        if (!cbPipeDiameter.Items.Contains(pms.PipeDiameterInchesMax))
                        {
                            cbPipeDiameter.Items.Add(new cPipeDiameter(pms.PipeDiameterInchesMax, pms.LabelHeightInches));
                        }
                    }
                }
                cbPipeDiameter.DisplayMember = "ConvertedPipeDiameterText";
                cbPipeDiameter.SelectedIndex = 0;
            }
        }
        private BackgroundWorker bgwLoadArrows;
        
        public ArrowWrap()
        {
            this.InitializeComponent();

            // InitializeInterface uses controls that InitializeComponent creates, so the order of
            // these two calls matters.
            this.InitializeInterface();

            // In the designer the image list, arrow list and loader are skipped, so m_Arrows and
            // m_IconImageList stay null there.
            if (System.ComponentModel.LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                if (MonoSupport.IsRunningOnMono)
                {
                    lvArrows.TileSize = new Size(TILE_SIZE, TILE_SIZE);
                }
                else
                {
                    // Outside Mono the tile is 6 pixels larger than the icon, leaving room for the
                    // 2-pixel inset that lvArrows_DrawItem draws at.
                    lvArrows.TileSize = new Size(TILE_SIZE + 6, TILE_SIZE + 6);
                }

                m_IconImageList = new ImageList();
                m_IconImageList.ImageSize = new Size(TILE_SIZE, TILE_SIZE);
                m_IconImageList.ColorDepth = ColorDepth.Depth32Bit;
                m_Arrows = new List<SvgImage>();

                // Started only after m_Arrows and m_IconImageList exist, because the worker and
                // progress handlers add to both.
                bgwLoadArrows.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Builds the first document with only the PrintArrowWrap page handler attached; later
        /// setup methods replace it and add their own handlers.
        /// </summary>
        public void InitializePrintDocument(String preferredPrinter)
        {
            m_PrintDocument = new PrintDocument();
            m_PrintDocument.PrintPage += new PrintPageEventHandler(this.PrintArrowWrap);
            m_PrintDocument.DefaultPageSettings.Landscape = false;
            m_PrintDocument.PrinterSettings.DefaultPageSettings.Landscape = false;
            MonoSupport.AssignPreferredPrinter(m_PrintDocument.PrinterSettings, preferredPrinter);
        }

        /// <summary>
        /// Loads one arrow picture for both dimension rulers, then binds the unit list and selects
        /// the unit whose Name matches the saved default, or the first unit when no default is
        /// saved. Binding and selecting can raise cbUnits_SelectedIndexChanged, which rewrites the
        /// text boxes from wrap fields that are still zero.
        /// </summary>
        private void InitializeInterface()
        {
            //Build the preview image
            string arrowImagePath = Path.Combine(Path.Combine(Path.Combine(
                Application.StartupPath, "modules"), "Arrows"), "double-arrow.svg");
            // If the file is missing, both rulers stay without an image.
            if (File.Exists(arrowImagePath))
            {
                SvgDocument arrowImage = SvgFactory.OpenSvg(arrowImagePath);
                pbPreviewWidth.Image = arrowImage.Draw();
                pbPreviewLength.Image = arrowImage.Draw();
            }

            //Set up the unit drop-down box
            cbUnits.DataSource = MeasurementUnit.GetStandardUnits();
            if (Properties.Settings.Default.defaultUnit != null)
            {
                foreach (MeasurementUnit item in cbUnits.Items)
                {
                    if (String.Equals(item.Name,
                        Properties.Settings.Default.defaultUnit.Name))
                    {
                        cbUnits.SelectedItem = item;
                        break;
                    }
                }
            }
            else
            {
                cbUnits.SelectedIndex = 0;
            }
        }

        #region Public Methods

        /// <summary>
        /// Rebuilds the document for the current printer, mirrors its paper and margins into a
        /// print dialog, and then prints along one of three paths: tiled max-length pages when
        /// ExtendedPrint.IsSupported accepts the printer and wrap length, a loop of whole jobs on
        /// supported printers outside Unix, or a single Print call.
        /// </summary>
        public void Print()
        {
            PrintDialog printDialog = new PrintDialog();

            printDialog.UseEXDialog = true;

            // SetUpPrintDocument replaces m_PrintDocument, so the dialog must be given the new
            // instance afterwards.
            SetUpPrintDocument(m_PrintDocument.PrinterSettings.PrinterName);

            printDialog.Document = m_PrintDocument;

            // The dialog's defaults copy the document's paper size, orientation and margins so it
            // opens with the wrap-sized page.
            printDialog.PrinterSettings.DefaultPageSettings.PaperSize = new PaperSize(
                m_PrintDocument.DefaultPageSettings.PaperSize.PaperName,
                m_PrintDocument.DefaultPageSettings.PaperSize.Width,
                m_PrintDocument.DefaultPageSettings.PaperSize.Height);
            printDialog.PrinterSettings.DefaultPageSettings.Landscape =
                m_PrintDocument.DefaultPageSettings.Landscape;
            printDialog.PrinterSettings.DefaultPageSettings.Margins.Left =
                m_PrintDocument.DefaultPageSettings.Margins.Left;
            printDialog.PrinterSettings.DefaultPageSettings.Margins.Top =
                m_PrintDocument.DefaultPageSettings.Margins.Top;
            printDialog.PrinterSettings.DefaultPageSettings.Margins.Right =
                m_PrintDocument.DefaultPageSettings.Margins.Right;
            printDialog.PrinterSettings.DefaultPageSettings.Margins.Bottom =
                m_PrintDocument.DefaultPageSettings.Margins.Bottom;

            // The printer's first paper size and the printer name are captured before the dialog
            // so its outcome can be compared against them.
            PaperSize originalPaperSize = m_PrintDocument.PrinterSettings.PaperSizes[0];
            String originalPrinter = m_PrintDocument.PrinterSettings.PrinterName;

            if (printDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Choosing another printer swaps the wrap-sized paper for that printer's default
                // paper size.
                if (m_PrintDocument.PrinterSettings.PrinterName != originalPrinter)
                {
                    m_PrintDocument.DefaultPageSettings.PaperSize =
                        m_PrintDocument.PrinterSettings.DefaultPageSettings.PaperSize;
                }
                if (originalPaperSize.Width == m_PrintDocument.PrinterSettings.PaperSizes[0].Width
                    && originalPaperSize.Height == m_PrintDocument.PrinterSettings.PaperSizes[0].Height)
                {
                    //just needed to check the width and height; if those are the same, it's the same paper size
                    m_PrintDocument.DefaultPageSettings.PaperSize =
                        m_PrintDocument.PrinterSettings.DefaultPageSettings.PaperSize;
                }
                //The paper size might change here if the user changes printers in
                //  the dialog above, so we have to check the settings again.
                if (ExtendedPrint.IsSupported(m_PrintDocument.PrinterSettings.PrinterName, m_WrapLength))
                {
                    //We're going to use max length printing.
                    SetupPrintMaxLength(m_WrapWidth,
                        ExtendedPrint.DefaultMaxLength,
                        ExtendedPrint.DefaultOverlap,
                        printDialog.PrinterSettings);
                    // Must come after SetupPrintMaxLength, because that method replaces the
                    // document whose settings this adjusts.
                    ExtendedPrint.ConfigureForExtendedPrint(m_PrintDocument.PrinterSettings);
                    // One job per pass: a tiled job that stops with rows left sets
                    // m_PrintSignHasMoreRows, which short-circuits the test so the copy count is
                    // not yet decremented; 2 columns and 2 copies give four jobs.
                    do
                    {
                        MonoSupport.Print(m_PrintDocument);
                    } while (m_PrintSignHasMoreRows || --m_SpecialCopies > 0);
                }
                else
                {
                    // Supported printers outside Unix get their copies as repeated whole jobs, as
                    // QuickPrint does.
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
            else
            {
                //user cancelled printing, but we need to make sure we're
                //  backed out of any EX printing settings.
                if (originalPaperSize.Width == m_PrintDocument.PrinterSettings.PaperSizes[0].Width
                    && originalPaperSize.Height == m_PrintDocument.PrinterSettings.PaperSizes[0].Height)
                {
                    //just needed to check the width and height; if those are the same, it's the same paper size
                    m_PrintDocument.DefaultPageSettings.PaperSize =
                        m_PrintDocument.PrinterSettings.DefaultPageSettings.PaperSize;
                }
            }
        }

        /// <summary>
        /// Prints with the current printer settings and no dialog, using the tiled setup when
        /// ExtendedPrint.IsSupported accepts the printer and wrap length and a single wrap-sized
        /// page otherwise.
        /// </summary>
        public void QuickPrint()
        {
            if (ExtendedPrint.IsSupported(m_PrintDocument.PrinterSettings.PrinterName, m_WrapLength))
            {
                //We're going to use max length printing.
                SetupPrintMaxLength(m_WrapWidth,
                    ExtendedPrint.DefaultMaxLength,
                    ExtendedPrint.DefaultOverlap,
                    m_PrintDocument.PrinterSettings);
                ExtendedPrint.ConfigureForExtendedPrint(m_PrintDocument.PrinterSettings);
            }
            else
            {
                // Otherwise the document is rebuilt as one page the size of the whole wrap.
                SetUpPrintDocument(m_PrintDocument.PrinterSettings.PrinterName);
            }

            if (ExtendedPrint.IsPrinterSupported(m_PrintDocument.PrinterSettings.PrinterName)
                && Environment.OSVersion.Platform != PlatformID.Unix)
            {
                //we have to print a known number of copies and then tell the
                //  driver that we only want one copy.  we do this because if
                //  the driver knows we want more than one copy, it prints each
                //  page several times before continuing; instead, all instances
                //  of each page are printed 1 time, and then the whole document
                //  is redone the desired number of times.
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

        /// <summary>
        /// Builds the same document QuickPrint would and shows it in a preview form sized to the
        /// page plus 40 units on every side, capped at the parent's size; Parent must be set.
        /// </summary>
        public void PrintPreview()
        {
            using (frmPrintPreview formPreview = new frmPrintPreview())
            {
                if (ExtendedPrint.IsSupported(
                    m_PrintDocument.PrinterSettings.PrinterName, m_WrapLength))
                {
                    //We're going to use max length printing.
                    SetupPrintMaxLength(m_WrapWidth,
                        ExtendedPrint.DefaultMaxLength,
                        ExtendedPrint.DefaultOverlap,
                        m_PrintDocument.PrinterSettings);
                    ExtendedPrint.ConfigureForExtendedPrint(m_PrintDocument.PrinterSettings);
                }
                else
                {
                    SetUpPrintDocument(m_PrintDocument.PrinterSettings.PrinterName);
                }
                // The page and the 80-unit margin are compared to the parent, e.g. a page 1734
                // tall takes this branch only in a parent taller than 1814.
                if (m_PrintDocument.DefaultPageSettings.Bounds.Height + (2 * 40) < this.Parent.Height)
                {
                    if (m_PrintDocument.DefaultPageSettings.Bounds.Width + (2 * 40) < this.Parent.Width)
                    {
                        //Preview page is shorter and narrower than form
                        formPreview.Width = m_PrintDocument.DefaultPageSettings.Bounds.Width + (2 * 40);
                        formPreview.Height = m_PrintDocument.DefaultPageSettings.Bounds.Height + (2 * 40);
                        // Only when the page fits both ways is the zoom fixed at 1; the other
                        // branches leave the preview control's zoom as it is.
                        formPreview.PrintPreviewControl.Zoom = 1;
                        formPreview.Document = m_PrintDocument;
                        formPreview.ShowDialog();
                    }
                    else
                    {
                        //Preview page is shorter than form, wider than form
                        formPreview.Width = m_PrintDocument.DefaultPageSettings.Bounds.Width + (2 * 40);
                        formPreview.Height = m_PrintDocument.DefaultPageSettings.Bounds.Height + (2 * 40);
                        if (m_PrintDocument.DefaultPageSettings.Bounds.Width + (2 * 40) > this.Parent.Width)
                        {
                            formPreview.Width = this.Parent.Width;
                        }
                        if (m_PrintDocument.DefaultPageSettings.Bounds.Height + (2 * 40) > this.Parent.Height)
                        {
                            formPreview.Height = this.Parent.Height;
                        }
                        formPreview.Document = m_PrintDocument;
                        formPreview.ShowDialog();
                    }
                }
                else
                {
                    if (m_PrintDocument.DefaultPageSettings.Bounds.Width + (2 * 40) < this.Parent.Width)
                    {
                        //Preview page is taller than form, narrower than form
                        formPreview.Width = m_PrintDocument.DefaultPageSettings.Bounds.Width + (2 * 40);
                        formPreview.Height = m_PrintDocument.DefaultPageSettings.Bounds.Height + (2 * 40);
                        if (m_PrintDocument.DefaultPageSettings.Bounds.Width + (2 * 40) > this.Parent.Width)
                        {
                            formPreview.Width = this.Parent.Width;
                        }
                        if (m_PrintDocument.DefaultPageSettings.Bounds.Height + (2 * 40) > this.Parent.Height)
                        {
                            formPreview.Height = this.Parent.Height;
                        }
                        formPreview.Document = m_PrintDocument;
                        formPreview.ShowDialog();
                    }
                    else
                    {
                        //Preview page is taller than form, wider than form
                        formPreview.Width = m_PrintDocument.DefaultPageSettings.Bounds.Width + (2 * 40);
                        formPreview.Height = m_PrintDocument.DefaultPageSettings.Bounds.Height + (2 * 40);
                        if (m_PrintDocument.DefaultPageSettings.Bounds.Width + (2 * 40) > this.Parent.Width)
                        {
                            formPreview.Width = this.Parent.Width;
                        }
                        if (m_PrintDocument.DefaultPageSettings.Bounds.Height + (2 * 40) > this.Parent.Height)
                        {
                            formPreview.Height = this.Parent.Height;
                        }
                        formPreview.Document = m_PrintDocument;
                        formPreview.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Opens the sign dialog preset to landscape with the wrap's size, hands it both setup
        /// methods as delegates, and on OK sets up and prints the chosen method, looping jobs the
        /// same way Print does.
        /// </summary>
        public void PrintSign()
        {
            frmArrowWrapSign arrowWrapSignDialog = new frmArrowWrapSign();

            arrowWrapSignDialog.PrinterSettings.DefaultPageSettings.Landscape = true;
            arrowWrapSignDialog.NewWidth = m_WrapWidth;
            // DocHeight gets the wrap width and DocWidth its length, the reverse of the portrait
            // page that SetUpPrintDocument builds.
            arrowWrapSignDialog.DocHeight = m_WrapWidth;
            arrowWrapSignDialog.DocWidth = m_WrapLength;
            arrowWrapSignDialog.SetupPrintMaxLength = new frmArrowWrapSign.SetupPrintSignDelegate(this.SetupPrintMaxLength);
            arrowWrapSignDialog.SetupPrintLetter = new frmArrowWrapSign.SetupPrintSignDelegate(this.SetupPrintPagePerArrow);

            // Extended-print printers start with the default tile length and overlap; other
            // printers keep the dialog's own values.
            if (ExtendedPrint.IsPrinterSupported(arrowWrapSignDialog.PrinterSettings.PrinterName))
            {
                arrowWrapSignDialog.NewLength = ExtendedPrint.DefaultMaxLength;
                arrowWrapSignDialog.NewOverlap = ExtendedPrint.DefaultOverlap;
            }

            if (arrowWrapSignDialog.ShowDialog() == DialogResult.OK)
            {
                if (arrowWrapSignDialog.Method == frmArrowWrapSign.SignMethod.PagePerArrow)
                {
                    if (SetupPrintPagePerArrow(arrowWrapSignDialog.NewWidth,
                        arrowWrapSignDialog.NewLength,
                        arrowWrapSignDialog.NewOverlap,
                        arrowWrapSignDialog.PrinterSettings) != null)
                    {
                        do
                        {
                            MonoSupport.Print(m_PrintDocument);
                        } while (m_PrintSignHasMoreRows || --m_SpecialCopies > 0);
                    }
                }
                else
                {
                    SetupPrintMaxLength(arrowWrapSignDialog.NewWidth,
                        arrowWrapSignDialog.NewLength,
                        arrowWrapSignDialog.NewOverlap,
                        arrowWrapSignDialog.PrinterSettings);
                    do
                    {
                        MonoSupport.Print(m_PrintDocument);
                    } while (m_PrintSignHasMoreRows || --m_SpecialCopies > 0);
                }
            }
        }

        #endregion

        #region Printouts

        /// <summary>
        /// Replaces m_PrintDocument with a portrait, zero-margin document whose one page is the
        /// whole wrap, e.g. width 100 and length 633 give a paper size named 100x633 of 1.00 by
        /// 6.33 inches. An invalid printer name falls back to the default printer that a fresh
        /// PrintDocument picks.
        /// </summary>
        private void SetUpPrintDocument(String printerName)
        {
            if (m_PrintDocument != null)
            {
                m_PrintDocument.Dispose();
                m_PrintDocument = null;
            }

            m_PrintDocument = new PrintDocument();
            m_PrintDocument.PrinterSettings.PrinterName = printerName;
            if (!m_PrintDocument.PrinterSettings.IsValid)
            {
                m_PrintDocument.PrinterSettings.PrinterName = new PrintDocument().PrinterSettings.PrinterName;
            }
            // The begin and end handlers let m_IsPrinting follow the job, which DrawArrowWrap
            // reads.
            m_PrintDocument.PrintPage += new PrintPageEventHandler(this.PrintArrowWrap);
            m_PrintDocument.BeginPrint += new PrintEventHandler(m_PrintDocument_BeginPrint);
            m_PrintDocument.EndPrint += new PrintEventHandler(m_PrintDocument_EndPrint);
            m_PrintDocument.DocumentName = "DraleZo - Arrow Wrap";

            m_PrintDocument.DefaultPageSettings.Landscape = false;
            m_PrintDocument.DefaultPageSettings.PaperSize = new PaperSize(
                m_WrapWidth.ToString() + "x" + m_WrapLength.ToString(), m_WrapWidth, m_WrapLength);
            m_PrintDocument.DefaultPageSettings.PrinterSettings.Copies = 1;
            m_PrintDocument.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
        }

        /// <summary>
        /// Clears the printing flag so later preview paints use colour mapping again; under Mono it
        /// also blocks for MonoSupport.PrintDelay before returning.
        /// </summary>
        void m_PrintDocument_EndPrint(object sender, PrintEventArgs e)
        {
            m_IsPrinting = false;
            if (MonoSupport.IsRunningOnMono)
            {
                Thread.Sleep(MonoSupport.PrintDelay);
            }
        }

        void m_PrintDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            m_IsPrinting = true;
        }

        /// <summary>
        /// Draws the whole wrap on one page at the page's full bounds; a zero length, width or
        /// arrow count leaves the page blank.
        /// </summary>
        private void PrintArrowWrap(object sender, PrintPageEventArgs e)
        {
            if (m_WrapLength != 0 && m_WrapWidth != 0 && m_ArrowCount != 0)
            {
                m_IsPreview = ((PrintDocument)sender).PrintController.IsPreview;
                if (MonoSupport.IsRunningOnMono && !m_IsPreview)
                {
                    e.Graphics.SetTranslateFactor(MonoSupport.TranslateCorrection);
                }

                DrawArrowWrap(e.Graphics, e.PageBounds);

                m_IsPreview = false;
            }
        }

        #region Extended Printing Methods

        /// <summary>
        /// Overload that discards the row and column counts.
        /// </summary>
        public PrintDocument SetupPrintPagePerArrow(int width, int length, int overlap, PrinterSettings settings)
        {
            int rows = 0, cols = 0;
            return SetupPrintPagePerArrow(width, length, overlap, settings, out rows, out cols);
        }

        /// <summary>
        /// Replaces m_PrintDocument with one that prints one arrow per page: a row per arrow and as
        /// many columns as page widths needed to cover the wrap width. With a wrap 100 wide and 633
        /// long, 6 arrows and width 40, pages are 40 by 105 (633 / 6 in integer division) in 6 rows
        /// by 3 columns. m_ArrowCount must be nonzero. Copies move into m_SpecialCopies and the
        /// document prints one copy.
        /// </summary>
        public PrintDocument SetupPrintPagePerArrow(int width, int length, int overlap, PrinterSettings settings,
            out int rows, out int cols)
        {
            if (m_PrintDocument != null)
            {
                m_PrintDocument.Dispose();
                m_PrintDocument = null;
            }

            m_PrintDocument = new PrintDocument();
            m_PrintDocument.PrinterSettings.PrinterName = settings.PrinterName;
            m_PrintDocument.PrinterSettings.PrintRange = settings.PrintRange;
            m_SpecialCopies = settings.Copies;
            m_PrintDocument.PrinterSettings.Copies = 1;
            if (!m_PrintDocument.PrinterSettings.IsValid)
            {
                m_PrintDocument.PrinterSettings.PrinterName = new PrintDocument().PrinterSettings.PrinterName;
            }
            m_PrintDocument.PrintPage += new PrintPageEventHandler(this.PrintSignPagePerArrow);
            m_PrintDocument.QueryPageSettings += new QueryPageSettingsEventHandler(this.PrintSignPagePerArrowPageSettings);
            m_PrintDocument.DocumentName = "DraleZo - Arrow Wrap";

            m_NumRows = m_ArrowCount;
            m_NumColumns = (int)Math.Ceiling(((double)m_WrapWidth / (double)width));
            int arrowLength = m_WrapLength / m_ArrowCount;

            m_PrintDocument.DefaultPageSettings.PaperSize = new PaperSize("DS_SignPrint", width, arrowLength);
            m_PrintDocument.PrinterSettings.DefaultPageSettings.PaperSize = new PaperSize("DS_SignPrint", width, arrowLength);

            //0 margin
            m_PrintDocument.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
            m_PrintDocument.PrinterSettings.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);

            // Counters start at zero so PrintSignPagePerArrow begins with the first arrow of the
            // first column.
            m_CurrentPrintRow = 0;
            m_CurrentPrintCol = 0;

            rows = m_NumRows;
            cols = m_NumColumns;

            return m_PrintDocument;
        }

        /// <summary>
        /// Hooked to QueryPageSettings but changes nothing, so every page keeps the document's
        /// default settings.
        /// </summary>
        private void PrintSignPagePerArrowPageSettings(object sender, QueryPageSettingsEventArgs e)
        {
            
        }

        /// <summary>
        /// Prints the current cell and walks down the rows of one column. When a column finishes, a
        /// preview runs straight into the next column, while a real job ends with
        /// m_PrintSignHasMoreRows set so the caller's loop prints that column as a new job; after
        /// the last column both counters return to zero for the next copy.
        /// </summary>
        private void PrintSignPagePerArrow(object sender, PrintPageEventArgs e)
        {
            PrintPagePerArrowPart(sender, e);

            m_CurrentPrintRow++;
            if (m_CurrentPrintRow < m_NumRows)
            {
                e.HasMorePages = true;
            }
            else
            {
                m_CurrentPrintCol++;
                if (m_CurrentPrintCol < m_NumColumns)
                {
                    m_CurrentPrintRow = 0;

                    if (((PrintDocument)sender).PrintController.IsPreview)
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
                    m_CurrentPrintCol = 0;
                    m_CurrentPrintRow = 0;
                }
            }
        }

        private void PrintPagePerArrowPart(object sender, PrintPageEventArgs e)
        {
            // Each column shows the next page width of the wrap.
            e.Graphics.TranslateTransform(-(float)e.PageBounds.Width * m_CurrentPrintCol, 0f);
            // The offset is in page units, so column 2 on a 40-wide page is drawn shifted 80 to
            // the left.
            PrintArrow(e);
        }

        /// <summary>
        /// Centres one arrow horizontally within the wrap width and vertically within the page
        /// height. Its length leaves room for count + 2 spacings and is truncated: length 633,
        /// spacing 42 and 6 arrows give (633 - 336) / 6 = 49.5, so 49. The three points are the
        /// image's upper-left, upper-right and lower-left corners, which fix both position and
        /// size.
        /// </summary>
        private void PrintArrow(PrintPageEventArgs e)
        {
            float arrowLength = (int)((float)(m_WrapLength - (m_ArrowSpacing * (m_ArrowCount + 2))) / (float)m_ArrowCount);

            PointF[] destinationPoints = new PointF[3];
            //upper-left corner
            destinationPoints[0].X = ((m_WrapWidth) - m_ArrowWidth) / 2;
            destinationPoints[0].Y = (e.PageBounds.Height - arrowLength) / 2;
            //upper-right corner
            destinationPoints[1].X = (((m_WrapWidth) - m_ArrowWidth) / 2) + m_ArrowWidth;
            destinationPoints[1].Y = (e.PageBounds.Height - arrowLength) / 2;
            //lower-left corner
            destinationPoints[2].X = (((m_WrapWidth) - m_ArrowWidth) / 2);
            destinationPoints[2].Y = ((e.PageBounds.Height - arrowLength) / 2) + arrowLength;

            e.Graphics.DrawImage(m_CurrentArrow, destinationPoints);
        }

        /// <summary>
        /// Overload that discards the row and column counts.
        /// </summary>
        public PrintDocument SetupPrintMaxLength(int width, int length, int overlap, PrinterSettings settings)
        {
            int rows = 0, cols = 0;
            return SetupPrintMaxLength(width, length, overlap, settings, out rows, out cols);
        }

        /// <summary>
        /// Replaces m_PrintDocument with one that tiles the wrap over pages of the given width and
        /// at most the given length, with adjacent pages sharing overlap. Copies move into
        /// m_SpecialCopies, and the grid size, tile height, width and overlap are stored for
        /// PrintSignMaxLength and PrintMaxLengthPart. length must exceed overlap for the part count
        /// to make sense.
        /// </summary>
        public PrintDocument SetupPrintMaxLength(int width, int length, int overlap, PrinterSettings settings,
            out int rows, out int cols)
        {
            if (m_PrintDocument != null)
            {
                m_PrintDocument.Dispose();
                m_PrintDocument = null;
            }

            m_PrintDocument = new PrintDocument();
            m_PrintDocument.PrinterSettings.PrinterName = settings.PrinterName;
            m_PrintDocument.PrinterSettings.PrintRange = settings.PrintRange;
            m_SpecialCopies = settings.Copies;
            m_PrintDocument.PrinterSettings.Copies = 1;
            if (!m_PrintDocument.PrinterSettings.IsValid)
            {
                m_PrintDocument.PrinterSettings.PrinterName = new PrintDocument().PrinterSettings.PrinterName;
            }
            m_PrintDocument.PrintPage += new PrintPageEventHandler(this.PrintSignMaxLength);
            m_PrintDocument.BeginPrint += new PrintEventHandler(m_PrintDocument_BeginPrint);
            m_PrintDocument.EndPrint += new PrintEventHandler(m_PrintDocument_EndPrint);
            m_PrintDocument.QueryPageSettings += new QueryPageSettingsEventHandler(this.PrintSignMaxLengthPageSettings);
            m_PrintDocument.DocumentName = "DraleZo - Arrow Wrap";

            // Page length shrinks so the pages share the excess evenly: wrap 5000, length 2000 and
            // overlap 100 give newNumParts = ceil(3000 / 1900) = 2, originalOverlapped = 5000 -
            // 5800 = -800, amountToAdjust = -800 / 3 = -266 (truncated), so supplyHeight is 1734.
            // A wrap of 1500 gives 0 extra parts and one page 1500 long.
            int newNumParts = (int)Math.Ceiling(((double)(m_WrapLength - length) / (double)(length - overlap)));
            int originalOverlapped = m_WrapLength - (length + ((length - overlap) * newNumParts));

            int amountToAdjust = originalOverlapped / (newNumParts + 1);

            int supplyHeight = length + amountToAdjust;
            m_SupplyHeight = supplyHeight;
            m_SupplyWidth = width;
            m_PrintSignOverlap = overlap;

            int wrapLength = m_WrapLength;
            int wrapWidth = m_WrapWidth;
            // Orientation is not set in this method, so it comes from the new document's defaults;
            // landscape runs columns along the length instead of rows.
            if (m_PrintDocument.DefaultPageSettings.Landscape)
            {
                m_NumColumns = (int)Math.Ceiling((double)(wrapLength - m_PrintSignOverlap) / (double)(m_SupplyHeight - m_PrintSignOverlap));
                m_NumRows = (int)Math.Ceiling((double)wrapWidth / (double)m_SupplyWidth);
            }
            else
            {
                // In portrait, rows run along the wrap length and columns along its width.
                // Landscape swaps them. Each page after the first adds its length less the
                // overlap: with (5000 - 100) / 1634, this gives 3 rows.
                m_NumRows = (int)Math.Ceiling((double)(wrapLength - m_PrintSignOverlap) / (double)(m_SupplyHeight - m_PrintSignOverlap));
                m_NumColumns = (int)Math.Ceiling((double)wrapWidth / (double)m_SupplyWidth);
            }

            m_SupplyHeight = supplyHeight;

            m_PrintDocument.DefaultPageSettings.PaperSize = new PaperSize("DS_SignPrint", width, supplyHeight);
            m_PrintDocument.PrinterSettings.DefaultPageSettings.PaperSize = new PaperSize("DS_SignPrint", width, supplyHeight);

            //0 margin
            m_PrintDocument.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
            m_PrintDocument.PrinterSettings.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);

            m_CurrentPrintRow = 0;
            m_CurrentPrintCol = 0;

            rows = m_NumRows;
            cols = m_NumColumns;

            return m_PrintDocument;
        }

        private void PrintSignMaxLengthPageSettings(object sender, QueryPageSettingsEventArgs e)
        {
            
        }

        /// <summary>
        /// Prints the current tile and advances the grid: landscape walks columns across one row,
        /// portrait walks rows down one column. A finished row or column ends a real job with
        /// m_PrintSignHasMoreRows set so the caller's loop starts the next job, while a preview
        /// keeps going; the final page clears the flag and resets both counters.
        /// </summary>
        private void PrintSignMaxLength(object sender, PrintPageEventArgs e)
        {
            if (e.PageSettings.Landscape)
            {
                PrintMaxLengthPart(sender, e);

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
                        if (((PrintDocument)sender).PrintController.IsPreview)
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
            }
            else //we chose to print portrait to save paper
            {
                PrintMaxLengthPart(sender, e);

                m_CurrentPrintRow++;
                if (m_CurrentPrintRow < m_NumRows)
                {
                    e.HasMorePages = true;
                }
                else
                {
                    m_CurrentPrintCol++;
                    if (m_CurrentPrintCol < m_NumColumns)
                    {
                        m_CurrentPrintRow = 0;
                        if (((PrintDocument)sender).PrintController.IsPreview)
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
                        m_CurrentPrintCol = 0;
                        m_CurrentPrintRow = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Shifts the Graphics so the current tile's part of the wrap lands on the page, then draws
        /// the whole wrap, and only the part within the page appears. The state is saved first and
        /// restored last, so the shift does not carry over to the next page.
        /// </summary>
        private void PrintMaxLengthPart(object sender, PrintPageEventArgs e)
        {
            System.Drawing.Drawing2D.GraphicsState st = e.Graphics.Save();
            if (e.PageSettings.Landscape)
            {
                // Landscape tiles step along X by the page width less the printer's rounding error
                // and the overlap, and along Y by one supply width per row; page width 1734,
                // overlap 100 and no rounding error put column 2 at an X offset of -3268.
                double roundingError = ExtendedPrint.CalculateRoundingError(e.PageSettings.PrinterSettings.PrinterName,
                    e.PageBounds.Width);

                e.Graphics.TranslateTransform(-1 * (((e.PageBounds.Width - (float)roundingError) * m_CurrentPrintCol)
                    - (m_PrintSignOverlap * m_CurrentPrintCol)), (m_SupplyWidth * m_CurrentPrintRow) * -1);

                m_IsPreview = ((PrintDocument)sender).PrintController.IsPreview;
                if (MonoSupport.IsRunningOnMono && !m_IsPreview)
                {
                    e.Graphics.SetTranslateFactor(MonoSupport.TranslateCorrection);
                }

                DrawArrowWrap(e.Graphics, new Rectangle(0, 0, m_WrapLength, m_WrapWidth));

                m_IsPreview = false;
            }
            else
            {
                double roundingError = ExtendedPrint.CalculateRoundingError(e.PageSettings.PrinterSettings.PrinterName,
                    e.PageBounds.Height);

                float curRow = (float)m_CurrentPrintRow;
                // Row 0 is shifted so that it shows the last page-height of the wrap, and each
                // later row moves one page back toward the start, less the overlap. With wrap
                // 5000, page 1734, overlap 100 and no rounding error, row 0 shows 3266..5000, row
                // 1 shows 1632..3366 and row 2 shows -2..1732. Each column moves one supply
                // width across the wrap.
                float shift = (float)((e.PageBounds.Height - (float)roundingError) * (curRow + 1));
                float overlap = (float)m_PrintSignOverlap * curRow;
                e.Graphics.TranslateTransform(-(float)(m_SupplyWidth * m_CurrentPrintCol), (-(float)m_WrapLength + shift) - overlap);

                m_IsPreview = ((PrintDocument)sender).PrintController.IsPreview;
                if (MonoSupport.IsRunningOnMono && !m_IsPreview)
                {
                    e.Graphics.SetTranslateFactor(MonoSupport.TranslateCorrection);
                }

                // This rectangle matches the wrap's own size, so DrawArrowWrap scales by 1 and the
                // shift above is in wrap units.
                DrawArrowWrap(e.Graphics, new Rectangle(0, 0, m_WrapWidth, m_WrapLength));

                m_IsPreview = false;

            }
            e.Graphics.Restore(st);
        }

        #endregion

        #endregion

        #region Events

        /// <summary>
        /// Rewrites each length text box from the stored hundredths in the new unit; each write
        /// raises that box's TextChanged handler, which parses the text back into its field. Arrow
        /// count is unitless and stays as it is. The diameter items get the new factor and symbol,
        /// and clearing and then restoring DisplayMember makes the drop-down read their text again.
        /// </summary>
        private void cbUnits_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cbUnits.SelectedIndex != -1)
            {
                MeasurementUnit selectedUnit = cbUnits.SelectedItem as MeasurementUnit;

                lblConversion.Text = selectedUnit.PointsPerInch.ToString() + " Per Inch";
                // Right-aligns the auto-sized label with the drop-down after its text changes
                // width.
                lblConversion.Left = cbUnits.Right - lblConversion.Width;

                //Convert the fields to the new units
                txtWrapLength.Text = ((m_WrapLength / 100f) * selectedUnit.PointsPerInch).ToString();
                txtWrapWidth.Text = ((m_WrapWidth / 100f) * selectedUnit.PointsPerInch).ToString();
                txtArrowSpacing.Text = ((m_ArrowSpacing / 100f) * selectedUnit.PointsPerInch).ToString();
                txtArrowWidth.Text = ((m_ArrowWidth / 100f) * selectedUnit.PointsPerInch).ToString();
                
                foreach (cPipeDiameter item in cbPipeDiameter.Items)
                {
                    item.ConversionFactor = selectedUnit.PointsPerInch;
                    item.ConversionSymbol = selectedUnit.Abbreviation;
                }
                // The flag is cleared right after the refresh, so later choices in the drop-down
                // still rebuild the wrap.
                m_UnitConversion = true;
                cbPipeDiameter.DisplayMember = string.Empty;
                cbPipeDiameter.DisplayMember = "ConvertedPipeDiameterText";
                m_UnitConversion = false;
            }
        }

        /// <summary>
        /// Converts the text into m_WrapWidth, echoes it with the unit's abbreviation on the label
        /// centred over pbPreviewWidth, moves the rulers and repaints. With no unit selected, only
        /// the repaint happens.
        /// </summary>
        private void txtWrapWidth_TextChanged(object sender, System.EventArgs e)
        {
            if (cbUnits.SelectedIndex != -1)
            {
                ConvertWrapWidth((MeasurementUnit)cbUnits.SelectedItem);
                lblPreviewWidth.Text = txtWrapWidth.Text + " " +
                    ((MeasurementUnit)cbUnits.SelectedItem).Abbreviation;

                lblPreviewWidth.Left = pbPreviewWidth.Left +
                    (pbPreviewWidth.Width - lblPreviewWidth.Width) / 2;
                AdjustDimensionsUI();
            }
            pnlPreview.Invalidate();
        }

        /// <summary>
        /// Works like the width handler, but centres the label vertically beside pbPreviewLength.
        /// </summary>
        private void txtWrapLength_TextChanged(object sender, System.EventArgs e)
        {
            if (cbUnits.SelectedIndex != -1)
            {
                ConvertWrapLength((MeasurementUnit)cbUnits.SelectedItem);
                lblPreviewLength.Text = txtWrapLength.Text + " " +
                    ((MeasurementUnit)cbUnits.SelectedItem).Abbreviation;

                lblPreviewLength.Top = pbPreviewLength.Top +
                    (pbPreviewLength.Height - lblPreviewLength.Height) / 2;
                AdjustDimensionsUI();
            }
            pnlPreview.Invalidate();
        }

        private void txtArrowCount_TextChanged(object sender, System.EventArgs e)
        {
            // Text that is not a number sets m_ArrowCount to 0, because TryParse writes zero to
            // its out argument on failure.
            Int32.TryParse(txtArrowCount.Text, out m_ArrowCount);
            pnlPreview.Invalidate();
        }

        private void txtArrowWidth_TextChanged(object sender, System.EventArgs e)
        {
            if (cbUnits.SelectedIndex != -1)
            {
                ConvertArrowWidth((MeasurementUnit)cbUnits.SelectedItem);
            }
            pnlPreview.Invalidate();
        }

        private void txtArrowSpacing_TextChanged(object sender, System.EventArgs e)
        {
            if (cbUnits.SelectedIndex != -1)
            {
                ConvertArrowSpacing((MeasurementUnit)cbUnits.SelectedItem);
            }
            pnlPreview.Invalidate();
        }

        private void lvArrows_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Only the first selected item is used; deselecting everything leaves m_CurrentArrow
            // as it was.
            if (lvArrows.SelectedIndices.Count > 0)
            {
                //Get the current arrow based on the item index that was clicked
                m_CurrentArrow = m_Arrows[lvArrows.SelectedItems[0].ImageIndex];
                pnlPreview.Invalidate();
            }
        }

        /// <summary>
        /// Fits a rectangle with the wrap's proportions inside the panel, checks the dimensions and
        /// draws the wrap into it. pnlHeight is the preview width that a full-height preview would
        /// need: a 192 by 362 panel and a wrap 100 wide and 633 long give 362 * 100 / 633 = 57.2,
        /// which fits, so the preview is 57.2 by 362 at x = 67.4. Otherwise it spans the panel
        /// width, with pnlWidth as its height.
        /// </summary>
        private void pnlPreview_Paint(object sender, PaintEventArgs e)
        {
            //Calculate Preview Area
            RectangleF rectPreview = Rectangle.Empty;

            float arrowLength = (float)(m_WrapLength - (m_ArrowSpacing * m_ArrowCount)) / (float)m_ArrowCount;

            float pnlHeight = (float)pnlPreview.Height * ((float)m_WrapWidth / (float)m_WrapLength);
            float pnlWidth = (float)pnlPreview.Width * ((float)m_WrapLength / (float)m_WrapWidth);
            if (pnlHeight <= pnlPreview.Width)
            {
                rectPreview = new RectangleF((pnlPreview.Width - pnlHeight)  / 2, 0, pnlHeight, pnlPreview.Height);
            }
            else
            {
                rectPreview = new RectangleF(0, (pnlPreview.Height - pnlWidth) / 2, pnlPreview.Width, pnlWidth);
            }

            // The arrow check comes first, so it picks the message when both checks would fail;
            // length 633 with 6 arrows spaced 110 leaves no room. Either error hides the rulers
            // and skips drawing.
            if ((int)arrowLength <= 0)
            {
                pbPreviewLength.Visible = pbPreviewWidth.Visible = lblPreviewLength.Visible = lblPreviewWidth.Visible = false;
                lblWrapError.Text = "Error: Arrow Height is too small. Try reducing Arrow Count and Arrow Spacing, or increase the Wrap Length.";
                lblWrapError.Visible = true;

                return;
            }
            else if (m_WrapWidth <= 0 || m_WrapLength <= 0)
            {
                pbPreviewLength.Visible = pbPreviewWidth.Visible = lblPreviewLength.Visible = lblPreviewWidth.Visible = false;
                lblWrapError.Text = "Error: Wrap Width or Length too small. Please try a larger value.";
                lblWrapError.Visible = true;

                return;
            }
            else
            {
                lblWrapError.Visible = false;
                pbPreviewLength.Visible = pbPreviewWidth.Visible = lblPreviewLength.Visible = lblPreviewWidth.Visible = true;
            }

            DrawArrowWrap(e.Graphics, rectPreview);

            if (m_Initial)
            {
                AdjustDimensionsUI();
                m_Initial = false;
            }
        }

        /// <summary>
        /// Repaints only when an arrow is selected, because the preview draws m_CurrentArrow.
        /// </summary>
        private void rbAlignmentCentered_CheckedChanged(object sender, EventArgs e)
        {
            if (lvArrows.SelectedIndices.Count > 0)
            {
                pnlPreview.Invalidate();
            }
        }

        /// <summary>
        /// Works like the centred-alignment handler.
        /// </summary>
        private void rbAlignmentJustified_CheckedChanged(object sender, EventArgs e)
        {
            if (lvArrows.SelectedIndices.Count > 0)
            {
                pnlPreview.Invalidate();
            }
        }

        #endregion

        /// <summary>
        /// Maps wrap units onto rect by moving to its corner and scaling by rect size over wrap
        /// size, fills the background, then draws m_ArrowCount arrows, one in each equal slot of
        /// length / count. Each arrow is (length - count * spacing) / count long, so the space left
        /// in each slot equals one spacing, half above the arrow and half below. With length 633, 6
        /// arrows and spacing 42, arrows are 63.5 long in slots of 105.5 and start at 21, 126.5,
        /// 232 and so on.
        /// </summary>
        public void DrawArrowWrap(Graphics g, RectangleF rect)
        {
            //This is the part that will draw the final print output and the preview

            GraphicsState st = g.Save();

            ColorMap[] colorMap = null;
            // On screen, or when printing with PrintFullColor, white maps to WrapBackColor and
            // black to WrapForeColor; otherwise colorMap stays null and the arrow is passed to
            // DrawImage without a map.
            if (!m_IsPrinting || 
                Properties.Settings.Default.PrintFullColor)
            {
                colorMap = new ColorMap[2];

                colorMap[0] = new ColorMap();
                colorMap[0].OldColor = Color.White;
                colorMap[0].NewColor = m_WrapBackColor;
                colorMap[1] = new ColorMap();
                colorMap[1].OldColor = Color.Black;
                colorMap[1].NewColor = m_WrapForeColor;
            }
            // The offset goes through GetTranslateFactor, which pairs with the
            // SetTranslateFactor(MonoSupport.TranslateCorrection) calls made before drawing to a
            // Mono printer.
            g.TranslateTransform(rect.X * g.GetTranslateFactor(),
                rect.Y * g.GetTranslateFactor());
            
            g.ScaleTransform(
                rect.Width / m_WrapWidth,
                rect.Height / m_WrapLength);
            // With arrow width 0 the arrow spans the whole wrap width and arrowStart is 0.
            float arrowWidth = m_WrapWidth; //if user doesn't set this, assume they want wide arrow
            if (m_ArrowWidth != 0)
                arrowWidth = m_ArrowWidth;
            float arrowStart = (m_WrapWidth - arrowWidth) / 2;
            float arrowLength = (float)(m_WrapLength - (m_ArrowSpacing * m_ArrowCount)) / (float)m_ArrowCount;
            float extraAtTop = ((float)m_WrapLength / (float)m_ArrowCount) - arrowLength;
            float arrowStartLength = extraAtTop / 2;
            //background
            Brush backBrush = new SolidBrush(m_WrapBackColor);
            // Filled under the same condition as the colour map, so a print without PrintFullColor
            // leaves the paper unfilled.
            if (!m_IsPrinting || 
                Properties.Settings.Default.PrintFullColor)
            {
                g.FillRectangle(backBrush, new Rectangle(0, 0, m_WrapWidth, m_WrapLength));
            }

            // Draws all but the last arrow; the last one's Y, length - length / count +
            // arrowStartLength, equals what this loop would give for i = count - 1, e.g. 633 -
            // 105.5 + 21 = 548.5.
            for (int i = 0; i < m_ArrowCount - 1; i++)
            {
                RectangleF arrowRect = new RectangleF(arrowStart,
                    (i * ((float)(m_WrapLength) / m_ArrowCount)) + arrowStartLength,
                    arrowWidth, arrowLength);

                g.DrawImage(m_CurrentArrow, arrowRect, colorMap);
            }

            //the last arrow is placed against the end of the wrap
            RectangleF lastArrowRect = new RectangleF(arrowStart,
                m_WrapLength - ((float)(m_WrapLength) / m_ArrowCount) + arrowStartLength,
                arrowWidth, arrowLength);
            g.DrawImage(m_CurrentArrow, lastArrowRect, colorMap);

            backBrush.Dispose();

            g.Restore(st);
        }

        /// <summary>
        /// Works out the same fitted rectangle as pnlPreview_Paint and lines the rulers up with it:
        /// the width ruler sits just above it across its width, and the length ruler sits against
        /// its right edge along its height. pnlPreview.Right - X is that right edge because X is
        /// half the spare width when the rectangle is centred; in the other branch X is 0 and the
        /// rectangle fills the panel width.
        /// </summary>
        private void AdjustDimensionsUI()
        {
            //Calculate Preview Area
            RectangleF rectPreview = Rectangle.Empty;

            float pnlHeight = (float)pnlPreview.Height * ((float)m_WrapWidth / (float)m_WrapLength);
            float pnlWidth = (float)pnlPreview.Width * ((float)m_WrapLength / (float)m_WrapWidth);
            if (pnlHeight <= pnlPreview.Width)
            {
                rectPreview = new RectangleF((pnlPreview.Width - pnlHeight)  / 2, 0, pnlHeight, pnlPreview.Height);
            }
            else
            {
                rectPreview = new RectangleF(0, (pnlPreview.Height - pnlWidth) / 2, pnlPreview.Width, pnlWidth);
            }

            pbPreviewWidth.Bounds = new Rectangle(
                pnlPreview.Left + (int)rectPreview.X, 
                pnlPreview.Top + (int)rectPreview.Y - pbPreviewWidth.Height,
                (int)rectPreview.Width, pbPreviewWidth.Height);

            pbPreviewLength.Bounds = new Rectangle(
                pnlPreview.Right - (int)rectPreview.X, 
                pnlPreview.Top + (int)rectPreview.Y,
                pbPreviewLength.Width, (int)rectPreview.Height);

            // The labels are centred again on their rulers after the rulers move.
            lblPreviewWidth.Top = 
                pbPreviewWidth.Top + (pbPreviewWidth.Height - lblPreviewWidth.Height) / 2;
            lblPreviewLength.Left = 
                pbPreviewLength.Left + (pbPreviewLength.Width - lblPreviewLength.Width) / 2;
        }

        #region Unit Conversion functions

        /// <summary>
        /// Parses the text, drops any sign, converts it to hundredths of an inch and rounds to the
        /// nearest integer, e.g. 6.33 in a unit of 1 per inch gives 633. Text that fails to parse
        /// becomes 0. A value too large for Int32 makes Convert.ToInt32 throw, which returns false
        /// and leaves m_WrapLength unchanged.
        /// </summary>
        private bool ConvertWrapLength(MeasurementUnit unit)
        {
            float length;
            float.TryParse(txtWrapLength.Text, out length);
            length = System.Math.Abs(length) / unit.PointsPerInch * 100f;
            try
            {
                m_WrapLength = System.Convert.ToInt32(length);
            }
            catch 
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same conversion as ConvertWrapLength, into m_WrapWidth.
        /// </summary>
        private bool ConvertWrapWidth(MeasurementUnit unit)
        {
            float length;
            float.TryParse(txtWrapWidth.Text, out length);
            length = System.Math.Abs(length) / unit.PointsPerInch * 100f;
            try
            {
                m_WrapWidth = System.Convert.ToInt32(length);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same conversion as ConvertWrapLength, into m_ArrowWidth.
        /// </summary>
        private bool ConvertArrowWidth(MeasurementUnit unit)
        {
            float length;
            float.TryParse(txtArrowWidth.Text, out length);
            length = System.Math.Abs(length) / unit.PointsPerInch * 100f;
            try
            {
                m_ArrowWidth = System.Convert.ToInt32(length);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same conversion as ConvertWrapLength, into m_ArrowSpacing.
        /// </summary>
        private bool ConvertArrowSpacing(MeasurementUnit unit)
        {
            float length;
            float.TryParse(txtArrowSpacing.Text, out length);
            length = System.Math.Abs(length) / unit.PointsPerInch * 100f;
            try
            {
                m_ArrowSpacing = System.Convert.ToInt32(length);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes m_WrapWidth back into its text box in the selected unit, which raises
        /// txtWrapWidth_TextChanged; returns false when no unit is selected.
        /// </summary>
        private bool ConvertWrapWidthText()
        {
            if (cbUnits.SelectedIndex != -1)
            {
                try
                {
                    txtWrapWidth.Text = ((m_WrapWidth / 100f) * ((MeasurementUnit)cbUnits.SelectedItem).PointsPerInch).ToString();
                }
                catch
                {
                    return false;
                }
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Writes m_WrapLength back into its text box in the selected unit, which raises
        /// txtWrapLength_TextChanged; returns false when no unit is selected.
        /// </summary>
        private bool ConvertWrapLengthText()
        {
            if (cbUnits.SelectedIndex != -1)
            {
                try
                {
                    txtWrapLength.Text = ((m_WrapLength / 100f) * ((MeasurementUnit)cbUnits.SelectedItem).PointsPerInch).ToString();
                }
                catch
                {
                    return false;
                }
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Writes m_ArrowSpacing back into its text box in the selected unit, which raises
        /// txtArrowSpacing_TextChanged; returns false when no unit is selected.
        /// </summary>
        private bool ConvertArrowSpacingText()
        {
            if (cbUnits.SelectedIndex != -1)
            {
                try
                {
                    txtArrowSpacing.Text = ((m_ArrowSpacing / 100f) * ((MeasurementUnit)cbUnits.SelectedItem).PointsPerInch).ToString();
                }
                catch
                {
                    return false;
                }
                return true;
            }
            else return false;
        }

        #endregion

        /// <summary>
        /// Rebuilds the wrap from the chosen diameter: the length is the circumference in
        /// hundredths of an inch, the width comes from the item's MinWidthInInches, there is one
        /// arrow per 100 units of length, 40 percent of the length is spread among the spacings,
        /// and arrows are 62.5 percent of the wrap width. A 2-inch diameter gives 2 * 100 * pi *
        /// 1.007 = 632.7, rounded to 633, so 6 arrows with spacing 633 * 0.40 / 6 = 42.2, which
        /// becomes 42.
        /// </summary>
        private void cbPipeDiameter_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_UnitConversion)
            {
                // These writes run the spacing and count TextChanged handlers, so m_ArrowSpacing
                // and m_ArrowCount are 0 while the new size is worked out.
                txtArrowSpacing.Text = "0";
                txtArrowCount.Text = "0";

                //Circumference of pipe = 2 * pi * radius.
                //Since Width is already known on our measurement (1) 
                //then just substituting C for width, we can determine the length
                //(1.007) is the shrink correction factor
                m_WrapLength = Convert.ToInt32(((cPipeDiameter)cbPipeDiameter.SelectedItem).DiameterInInches * 100 * Math.PI * ERROR_AMOUNT);

                // E.g. a MinWidthInInches of 1.5 gives a width of 150.
                m_WrapWidth = Convert.ToInt32((((cPipeDiameter)cbPipeDiameter.SelectedItem).MinWidthInInches * 100));

                if (cbUnits.SelectedIndex != -1)
                {
                    // Writing the text raises the TextChanged handlers, which convert the shown
                    // value back into m_WrapLength and m_WrapWidth.
                    ConvertWrapLengthText();
                    ConvertWrapWidthText();
                }

                //Set the count so we have an arrow every foot on center
                txtArrowCount.Text = (m_WrapLength / 100).ToString();

                //Make sure we don't have a divide by 0 error
                if (m_ArrowCount != 0)
                    m_ArrowSpacing = Convert.ToInt32((m_WrapLength * 0.40) / (m_ArrowCount));
                else
                    m_ArrowSpacing = 0;
                // m_ArrowCount already holds the new count here, because setting the count text
                // ran txtArrowCount_TextChanged; the spacing shown here is parsed back the same
                // way.
                ConvertArrowSpacingText();
                // Arrow width is set through its text box only, and txtArrowWidth_TextChanged then
                // stores it in m_ArrowWidth.
                txtArrowWidth.Text = ((m_WrapWidth / 100d) * 0.625 * 
                    ((MeasurementUnit)cbUnits.SelectedItem).PointsPerInch).ToString();

                //Trigger a redraw of the preview panel
                pnlPreview.Invalidate();
            }
        }

        /// <summary>
        /// Draws a selected and focused item itself: the icon first, then a highlight at alpha 96
        /// over it so the icon shows through. Outside Mono both are inset 2 pixels and the
        /// highlight covers only the TILE_SIZE icon square; every other state uses default drawing.
        /// </summary>
        private void lvArrows_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            if ((e.State & ListViewItemStates.Selected) == ListViewItemStates.Selected
                    && (e.State & ListViewItemStates.Focused) == ListViewItemStates.Focused)
            {
                //item is selected
                e.DrawDefault = false;
                Color hColor = Color.FromArgb(96, SystemColors.Highlight);
                Brush hBrush = new SolidBrush(hColor);
                if (MonoSupport.IsRunningOnMono)
                {
                    e.Graphics.DrawImage(e.Item.ImageList.Images[e.Item.ImageIndex], e.Bounds.Location);
                    e.Graphics.FillRectangle(hBrush, e.Bounds);
                }
                else
                {
                    e.Graphics.DrawImage(e.Item.ImageList.Images[e.Item.ImageIndex], e.Bounds.X + 2, e.Bounds.Y + 2);
                    e.Graphics.FillRectangle(hBrush, e.Bounds.X + 2, e.Bounds.Y + 2, TILE_SIZE, TILE_SIZE);
                }
            }
            else
            {
                e.DrawDefault = true;
            }
        }

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Releases the container, the current print document and the icon list, and empties
            // the arrow list.
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }

                if (m_PrintDocument != null)
                {
                    m_PrintDocument.Dispose();
                }

                if (m_IconImageList != null)
                {
                    m_IconImageList.Dispose();
                }

                if (m_Arrows != null)
                {
                    m_Arrows.Clear();
                }
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtWrapWidth = new System.Windows.Forms.TextBox();
            this.pnlPreview = new System.Windows.Forms.Panel();
            this.lblWrapWidth = new System.Windows.Forms.Label();
            this.lblWrapLength = new System.Windows.Forms.Label();
            this.txtWrapLength = new System.Windows.Forms.TextBox();
            this.lblArrowWidth = new System.Windows.Forms.Label();
            this.txtArrowWidth = new System.Windows.Forms.TextBox();
            this.lblArrowCount = new System.Windows.Forms.Label();
            this.txtArrowCount = new System.Windows.Forms.TextBox();
            this.lblArrowSpacing = new System.Windows.Forms.Label();
            this.txtArrowSpacing = new System.Windows.Forms.TextBox();
            this.cbUnits = new System.Windows.Forms.ComboBox();
            this.lblUnits = new System.Windows.Forms.Label();
            this.lblConversion = new System.Windows.Forms.Label();
            this.pbPreviewWidth = new System.Windows.Forms.PictureBox();
            this.lblWrapError = new System.Windows.Forms.Label();
            this.lblPreviewWidth = new System.Windows.Forms.Label();
            this.cbPipeDiameter = new System.Windows.Forms.ComboBox();
            this.lblPipeDiameter = new System.Windows.Forms.Label();
            this.lblPreviewLength = new ArrowWrap.cLabel();
            this.pbPreviewLength = new ArrowWrap.cImageBox();
            this.lblInstructions = new System.Windows.Forms.Label();
            this.lvArrows = new System.Windows.Forms.ListView();
            this.bgwLoadArrows = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.pbPreviewWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPreviewLength)).BeginInit();
            this.SuspendLayout();
            // 
            // txtWrapWidth
            // 
            this.txtWrapWidth.Location = new System.Drawing.Point(6, 203);
            this.txtWrapWidth.Name = "txtWrapWidth";
            this.txtWrapWidth.Size = new System.Drawing.Size(66, 20);
            this.txtWrapWidth.TabIndex = 2;
            this.txtWrapWidth.TextChanged += new System.EventHandler(this.txtWrapWidth_TextChanged);
            // 
            // pnlPreview
            // 
            this.pnlPreview.Location = new System.Drawing.Point(402, 30);
            this.pnlPreview.Name = "pnlPreview";
            this.pnlPreview.Size = new System.Drawing.Size(192, 362);
            this.pnlPreview.TabIndex = 2;
            this.pnlPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlPreview_Paint);
            // 
            // lblWrapWidth
            // 
            this.lblWrapWidth.AutoSize = true;
            this.lblWrapWidth.Location = new System.Drawing.Point(7, 187);
            this.lblWrapWidth.Name = "lblWrapWidth";
            this.lblWrapWidth.Size = new System.Drawing.Size(64, 13);
            this.lblWrapWidth.TabIndex = 3;
            this.lblWrapWidth.Text = "Wrap Width";
            // 
            // lblWrapLength
            // 
            this.lblWrapLength.AutoSize = true;
            this.lblWrapLength.Location = new System.Drawing.Point(85, 184);
            this.lblWrapLength.Name = "lblWrapLength";
            this.lblWrapLength.Size = new System.Drawing.Size(69, 13);
            this.lblWrapLength.TabIndex = 5;
            this.lblWrapLength.Text = "Wrap Length";
            // 
            // txtWrapLength
            // 
            this.txtWrapLength.Location = new System.Drawing.Point(86, 203);
            this.txtWrapLength.Name = "txtWrapLength";
            this.txtWrapLength.Size = new System.Drawing.Size(66, 20);
            this.txtWrapLength.TabIndex = 3;
            this.txtWrapLength.TextChanged += new System.EventHandler(this.txtWrapLength_TextChanged);
            // 
            // lblArrowWidth
            // 
            this.lblArrowWidth.AutoSize = true;
            this.lblArrowWidth.Location = new System.Drawing.Point(327, 184);
            this.lblArrowWidth.Name = "lblArrowWidth";
            this.lblArrowWidth.Size = new System.Drawing.Size(65, 13);
            this.lblArrowWidth.TabIndex = 7;
            this.lblArrowWidth.Text = "Arrow Width";
            // 
            // txtArrowWidth
            // 
            this.txtArrowWidth.Location = new System.Drawing.Point(326, 203);
            this.txtArrowWidth.Name = "txtArrowWidth";
            this.txtArrowWidth.Size = new System.Drawing.Size(66, 20);
            this.txtArrowWidth.TabIndex = 6;
            this.txtArrowWidth.TextChanged += new System.EventHandler(this.txtArrowWidth_TextChanged);
            // 
            // lblArrowCount
            // 
            this.lblArrowCount.AutoSize = true;
            this.lblArrowCount.Location = new System.Drawing.Point(167, 184);
            this.lblArrowCount.Name = "lblArrowCount";
            this.lblArrowCount.Size = new System.Drawing.Size(65, 13);
            this.lblArrowCount.TabIndex = 9;
            this.lblArrowCount.Text = "Arrow Count";
            // 
            // txtArrowCount
            // 
            this.txtArrowCount.Location = new System.Drawing.Point(166, 203);
            this.txtArrowCount.Name = "txtArrowCount";
            this.txtArrowCount.Size = new System.Drawing.Size(66, 20);
            this.txtArrowCount.TabIndex = 4;
            this.txtArrowCount.TextChanged += new System.EventHandler(this.txtArrowCount_TextChanged);
            // 
            // lblArrowSpacing
            // 
            this.lblArrowSpacing.AutoSize = true;
            this.lblArrowSpacing.Location = new System.Drawing.Point(241, 184);
            this.lblArrowSpacing.Name = "lblArrowSpacing";
            this.lblArrowSpacing.Size = new System.Drawing.Size(76, 13);
            this.lblArrowSpacing.TabIndex = 11;
            this.lblArrowSpacing.Text = "Arrow Spacing";
            // 
            // txtArrowSpacing
            // 
            this.txtArrowSpacing.Location = new System.Drawing.Point(246, 203);
            this.txtArrowSpacing.Name = "txtArrowSpacing";
            this.txtArrowSpacing.Size = new System.Drawing.Size(66, 20);
            this.txtArrowSpacing.TabIndex = 5;
            this.txtArrowSpacing.TextChanged += new System.EventHandler(this.txtArrowSpacing_TextChanged);
            // 
            // cbUnits
            // 
            this.cbUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUnits.FormattingEnabled = true;
            this.cbUnits.Location = new System.Drawing.Point(271, 158);
            this.cbUnits.Name = "cbUnits";
            this.cbUnits.Size = new System.Drawing.Size(121, 21);
            this.cbUnits.TabIndex = 1;
            this.cbUnits.SelectedIndexChanged += new System.EventHandler(this.cbUnits_SelectedIndexChanged);
            // 
            // lblUnits
            // 
            this.lblUnits.AutoSize = true;
            this.lblUnits.Location = new System.Drawing.Point(268, 142);
            this.lblUnits.Name = "lblUnits";
            this.lblUnits.Size = new System.Drawing.Size(31, 13);
            this.lblUnits.TabIndex = 14;
            this.lblUnits.Text = "Units";
            // 
            // lblConversion
            // 
            this.lblConversion.AutoSize = true;
            this.lblConversion.Location = new System.Drawing.Point(338, 142);
            this.lblConversion.Name = "lblConversion";
            this.lblConversion.Size = new System.Drawing.Size(54, 13);
            this.lblConversion.TabIndex = 15;
            this.lblConversion.Text = "? Per Unit";
            // 
            // pbPreviewWidth
            // 
            this.pbPreviewWidth.Location = new System.Drawing.Point(402, 4);
            this.pbPreviewWidth.Name = "pbPreviewWidth";
            this.pbPreviewWidth.Size = new System.Drawing.Size(192, 23);
            this.pbPreviewWidth.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbPreviewWidth.TabIndex = 16;
            this.pbPreviewWidth.TabStop = false;
            // 
            // lblWrapError
            // 
            this.lblWrapError.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWrapError.ForeColor = System.Drawing.Color.White;
            this.lblWrapError.Location = new System.Drawing.Point(3, 107);
            this.lblWrapError.Name = "lblWrapError";
            this.lblWrapError.Size = new System.Drawing.Size(393, 33);
            this.lblWrapError.TabIndex = 18;
            this.lblWrapError.Text = "lblWrapError";
            this.lblWrapError.Visible = false;
            // 
            // lblPreviewWidth
            // 
            this.lblPreviewWidth.AutoSize = true;
            this.lblPreviewWidth.Location = new System.Drawing.Point(466, 10);
            this.lblPreviewWidth.Name = "lblPreviewWidth";
            this.lblPreviewWidth.Size = new System.Drawing.Size(64, 13);
            this.lblPreviewWidth.TabIndex = 19;
            this.lblPreviewWidth.Text = "Label Width";
            // 
            // cbPipeDiameter
            // 
            this.cbPipeDiameter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPipeDiameter.FormattingEnabled = true;
            this.cbPipeDiameter.Location = new System.Drawing.Point(225, 83);
            this.cbPipeDiameter.Name = "cbPipeDiameter";
            this.cbPipeDiameter.Size = new System.Drawing.Size(87, 21);
            this.cbPipeDiameter.TabIndex = 0;
            this.cbPipeDiameter.SelectedIndexChanged += new System.EventHandler(this.cbPipeDiameter_SelectedIndexChanged);
            // 
            // lblPipeDiameter
            // 
            this.lblPipeDiameter.AutoSize = true;
            this.lblPipeDiameter.Location = new System.Drawing.Point(16, 86);
            this.lblPipeDiameter.Name = "lblPipeDiameter";
            this.lblPipeDiameter.Size = new System.Drawing.Size(203, 13);
            this.lblPipeDiameter.TabIndex = 24;
            this.lblPipeDiameter.Text = "Outside Pipe Diameter Including Covering";
            // 
            // lblPreviewLength
            // 
            this.lblPreviewLength.Location = new System.Drawing.Point(601, 183);
            this.lblPreviewLength.Name = "lblPreviewLength";
            this.lblPreviewLength.Orientation = ArrowWrap.cLabel.LabelOrientation.Vertical;
            this.lblPreviewLength.Size = new System.Drawing.Size(13, 69);
            this.lblPreviewLength.TabIndex = 21;
            this.lblPreviewLength.Text = "Label Length";
            // 
            // pbPreviewLength
            // 
            this.pbPreviewLength.Location = new System.Drawing.Point(596, 30);
            this.pbPreviewLength.Name = "pbPreviewLength";
            this.pbPreviewLength.Orientation = ArrowWrap.cImageBox.PictureBoxOrientation.Vertical;
            this.pbPreviewLength.Size = new System.Drawing.Size(23, 362);
            this.pbPreviewLength.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbPreviewLength.TabIndex = 22;
            this.pbPreviewLength.TabStop = false;
            // 
            // lblInstructions
            // 
            this.lblInstructions.Location = new System.Drawing.Point(3, 30);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(386, 46);
            this.lblInstructions.TabIndex = 25;
            this.lblInstructions.Text = "Use the drop-down below to automatically generate an arrow wrap that may fit arou" +
    "nd the pipe\'s circumference.  Use the textboxes at the bottom to fine-tune these" +
    " settings.";
            // 
            // lvArrows
            // 
            this.lvArrows.HideSelection = false;
            this.lvArrows.Location = new System.Drawing.Point(6, 234);
            this.lvArrows.MultiSelect = false;
            this.lvArrows.Name = "lvArrows";
            this.lvArrows.OwnerDraw = true;
            this.lvArrows.Size = new System.Drawing.Size(386, 158);
            this.lvArrows.TabIndex = 26;
            this.lvArrows.UseCompatibleStateImageBehavior = false;
            this.lvArrows.View = System.Windows.Forms.View.Tile;
            this.lvArrows.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.lvArrows_DrawItem);
            this.lvArrows.SelectedIndexChanged += new System.EventHandler(this.lvArrows_SelectedIndexChanged);
            // 
            // bgwLoadArrows
            // 
            this.bgwLoadArrows.WorkerReportsProgress = true;
            this.bgwLoadArrows.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwLoadArrows_DoWork);
            this.bgwLoadArrows.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwLoadArrows_RunWorkerCompleted);
            this.bgwLoadArrows.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwLoadArrows_ProgressChanged);
            // 
            // ArrowWrap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GrayText;
            this.Controls.Add(this.lblPreviewWidth);
            this.Controls.Add(this.pbPreviewWidth);
            this.Controls.Add(this.lblPreviewLength);
            this.Controls.Add(this.lblWrapLength);
            this.Controls.Add(this.pbPreviewLength);
            this.Controls.Add(this.lvArrows);
            this.Controls.Add(this.lblInstructions);
            this.Controls.Add(this.lblPipeDiameter);
            this.Controls.Add(this.cbPipeDiameter);
            this.Controls.Add(this.lblWrapError);
            this.Controls.Add(this.lblConversion);
            this.Controls.Add(this.lblUnits);
            this.Controls.Add(this.cbUnits);
            this.Controls.Add(this.lblArrowSpacing);
            this.Controls.Add(this.txtArrowSpacing);
            this.Controls.Add(this.lblArrowCount);
            this.Controls.Add(this.txtArrowCount);
            this.Controls.Add(this.lblArrowWidth);
            this.Controls.Add(this.txtArrowWidth);
            this.Controls.Add(this.txtWrapLength);
            this.Controls.Add(this.lblWrapWidth);
            this.Controls.Add(this.pnlPreview);
            this.Controls.Add(this.txtWrapWidth);
            this.Name = "ArrowWrap";
            this.Size = new System.Drawing.Size(619, 395);
            ((System.ComponentModel.ISupportInitialize)(this.pbPreviewWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPreviewLength)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region cControls

        /// <summary>
        /// PictureBox that can paint its image turned 90 degrees clockwise. The Orientation setter
        /// swaps Width and Height on each assignment, even to the same value; the designer sets
        /// Size after Orientation, so that Size takes effect.
        /// </summary>
        class cImageBox : PictureBox
        {
            public enum PictureBoxOrientation
            {
                Horizontal = 0, Vertical = 1
            }

            protected PictureBoxOrientation m_orientation;

            [System.ComponentModel.Category("Appearance"),]
            public virtual PictureBoxOrientation Orientation
            {
                get { return m_orientation; }
                set
                {
                    m_orientation = value;
                    int swap = this.Width;
                    this.Width = this.Height;
                    this.Height = swap;
                    this.Invalidate();
                }
            }

            /// <summary>
            /// Vertical painting moves the origin to the right edge and rotates, so the box's
            /// height becomes the drawing's X extent; drawing the image at Height by Width there
            /// fills the box. The base painter is skipped in this case.
            /// </summary>
            protected override void OnPaint(PaintEventArgs e)
            {
                if (m_orientation == PictureBoxOrientation.Vertical)
                {
                    e.Graphics.TranslateTransform(this.Width, 0);
                    e.Graphics.RotateTransform(90);
                    if (this.Image != null)
                    {                    
                        e.Graphics.DrawImage(this.Image, 0, 0, this.Height, this.Width);
                    }
                }
                else
                {
                    base.OnPaint(e);
                }
            }
        }

        /// <summary>
        /// Label that can draw its text turned 90 degrees clockwise and sizes itself along the text
        /// direction.
        /// </summary>
        class cLabel : Label
        {
            public enum LabelOrientation
            {
                Horizontal = 0, Vertical = 1
            }

            protected LabelOrientation m_orientation;

            private bool m_AutoSize = false;

            [System.ComponentModel.Category("Appearance"),]
            public virtual LabelOrientation Orientation
            {
                get { return m_orientation; }
                set
                {
                    m_orientation = value;
                    int swap = this.Width;
                    this.Width = this.Height;
                    this.Height = swap;
                    this.Invalidate();
                }
            }

            #region AutoSize

            /// <summary>
            /// Kept in its own field rather than the base Label's; setting it to true resizes at
            /// once.
            /// </summary>
            public override bool AutoSize
            {
                get
                { return m_AutoSize; }
                set
                {
                    m_AutoSize = value;
                    if (m_AutoSize)
                    {
                        ResizeLabel();
                    }
                }
            }

            /// <summary>
            /// Resizes on every text change, whatever AutoSize holds, so a vertical label's height
            /// always follows its text.
            /// </summary>
            protected override void OnTextChanged(EventArgs e)
            {
                ResizeLabel();
                base.OnTextChanged(e);
                this.Invalidate();
            }

            private void ResizeLabel()
            {
                // Reading Handle creates the window if it does not exist yet, so the label can be
                // measured before it is shown.
                Graphics g = Graphics.FromHwnd(this.Handle);
                SizeF size = g.MeasureString(this.Text, this.Font);
                if (m_orientation == LabelOrientation.Horizontal)
                {
                    this.Size = new Size((int)size.Width, this.Height);
                }
                else
                {
                    this.Size = new Size(this.Width, (int)size.Width);
                }
                g.Dispose();
            }

            #endregion

            #region Event Handlers

            /// <summary>
            /// Vertical text gets the same origin shift and rotation as cImageBox; horizontal text
            /// uses the base Label painter.
            /// </summary>
            protected override void OnPaint(PaintEventArgs e)
            {
                Brush textBrush = new SolidBrush(this.ForeColor);
                if (m_orientation == LabelOrientation.Vertical)
                {
                    e.Graphics.TranslateTransform(this.Width, 0);
                    e.Graphics.RotateTransform(90);

                    e.Graphics.DrawString(this.Text, this.Font, textBrush, 0, 0);
                }
                else
                {
                    base.OnPaint(e);
                }
            }

            #endregion

        }
        #endregion

        #region Background Arrow Loader

        /// <summary>
        /// Runs on the worker thread: each file in the WrapArrows folder beside the executable is
        /// opened as an SvgImage and rendered onto a white TILE_SIZE square bitmap. Each arrow goes
        /// into m_Arrows before its name and bitmap are reported, and ProgressChanged adds the icon
        /// on the UI thread, so both lists keep the same order. A missing folder means nothing is
        /// loaded.
        /// </summary>
        private void bgwLoadArrows_DoWork(object sender, DoWorkEventArgs e)
        {
            string[] arrows = new string[0];
            string arrowsPath = Path.Combine(Application.StartupPath, "WrapArrows");
            if (Directory.Exists(arrowsPath))
            {
                arrows = Directory.GetFiles(arrowsPath);
            }

            foreach (string item in arrows)
            {
                string name = Path.GetFileNameWithoutExtension(item);
                SvgImage arrow = new SvgImage(item);
                Image file = new Bitmap(TILE_SIZE, TILE_SIZE);
                using (Graphics g = Graphics.FromImage(file))
                {
                    g.Clear(Color.White);
                    g.DrawImage(arrow, 0, 0, file.Width, file.Height);
                }
                m_Arrows.Add(arrow);
                bgwLoadArrows.ReportProgress(0, new object[] { name, file });
            }
        }

        /// <summary>
        /// Runs on the UI thread; the new icon sits at the last index of the image list, and the
        /// new item takes that index.
        /// </summary>
        private void bgwLoadArrows_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            Object[] ob = (Object[])e.UserState;
            
            m_IconImageList.Images.Add((String)ob[0], (Image)ob[1]);
            
            lvArrows.Items.Add((String)ob[0], m_IconImageList.Images.Count - 1);
            lvArrows.LargeImageList = m_IconImageList;
            lvArrows.SmallImageList = m_IconImageList;
            lvArrows.Invalidate();
        }

        /// <summary>
        /// Selects the item named aarrow_right if one was loaded, which runs
        /// lvArrows_SelectedIndexChanged and sets m_CurrentArrow; without it, no arrow is chosen
        /// until the user picks one.
        /// </summary>
        private void bgwLoadArrows_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            foreach (ListViewItem item in lvArrows.Items)
            {
                if (item.Text == "aarrow_right")
                {
                    item.Selected = true;
                    break;
                }
            }
        }

        #endregion

        }
}

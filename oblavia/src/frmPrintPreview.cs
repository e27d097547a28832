/*
 * Shows a PrintDocument in a preview control and prints it from a toolbar that sets zoom, the page
 * grid and the first page shown. Setting Document links the preview to the caller's document and
 * picks the document the Print button uses. On Mono that is a copy built by ClonePrintDocument,
 * whose handlers CloneEvent takes from the source, and each print swaps in a fresh copy. The page
 * count is read by reflection from non-public PrintPreviewControl members, and the Shown handler
 * uses it to cap the first-page spinner. Closing the form puts back the print controller the
 * Document setter recorded.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Reflection;

namespace oblavia
{
	/// <summary>
	/// Preview form that shows a document with a chosen zoom and page grid and prints it. On Mono,
	/// printing goes through a separate copy of the document so it can be printed more than once.
	/// </summary>
	public class frmPrintPreview : Form
	{
		private const int TEST_DPI = 300;

		/// <summary>
		/// The document the Print button prints. Off Mono it is the preview's own document. On Mono
		/// it is a clone, replaced after each print.
		/// </summary>
		private System.Drawing.Printing.PrintDocument m_PrintDocument;
		// The previewed document's own controller, put back when the form closes.
		private PrintController m_DocumentController;
		private IContainer components;
		private ToolStripButton tsbtnPrint;
		private ToolStripButton tsbtnPagesFour;
		private ToolStripButton tsbtnPagesOne;
		private ToolStripButton tsbtnPagesThree;
		private ToolStripButton tsbtnPagesSix;
		private ToolStripLabel tslPage;
		private ToolStripSplitButton tssbtnZoom;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripButton tsbtnClose;
		private ToolStripMenuItem tsmiZoomAuto;
		private ToolStripMenuItem tsmiZoom500;
		private ToolStripMenuItem tsmiZoom200;
		private ToolStripMenuItem tsmiZoom150;
		private ToolStripMenuItem tsmiZoom100;
		private ToolStripMenuItem tsmiZoom75;
		private ToolStripMenuItem tsmiZoom50;
		private ToolStripMenuItem tsmiZoom25;
		private ToolStripMenuItem tsmiZoom10;
		private ToolStripButton tsbtnPagesTwo;
		private TableLayoutPanel tlpToolstrip;
		/// <summary>
		/// Protected, so derived forms can reach the toolbar, the page spinner and the preview.
		/// </summary>
		protected ToolStrip tsTools;
		protected NumericUpDown nudFirstPage;
		protected PrintPreviewControl ppcPreview;

		public PrintDocument Document
		{
			get { return ppcPreview.Document; }
			set
			{
				// On Mono the preview keeps the caller's document while printing uses a copy.
				// Elsewhere both refer to the same object.
				if (MonoSupport.IsRunningOnMono)
				{
					// Runs before the clone is made, so the clone copies the settings as they
					// stand after this call.
					MonoSupport.UsePrinterDefaultResolution(value);
					m_PrintDocument = (PrintDocument)ClonePrintDocument(value);
				}
				else
				{
					m_PrintDocument = value;
				}
				// Read before the Mono branch below replaces value.PrintController, so this holds
				// the caller's own controller for OnFormClosed.
				m_DocumentController = value.PrintController;
				ppcPreview.Document = value;
				if (MonoSupport.IsRunningOnMono)
				{
					// The preview's pages are drawn at the printer's resolution, as printed pages
					// are. Mono's preview replaces a document's controller unless it shows a status
					// dialog, as its own does.
					PreviewPrintController preview = (PreviewPrintController)typeof(PrintPreviewControl).GetField("controller", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ppcPreview);
					// Relies on a non-public field named controller. If the field is absent,
					// GetField returns null and the GetValue call throws.
					value.PrintController = new PrintControllerWithStatusDialog(new MonoPrintController(preview));
				}
			}
		}

		public PrintPreviewControl PrintPreviewControl
		{
			get { return ppcPreview; }
		}

		public int PageCount
		{
			// Each read runs page layout again through NumberOfPages, so the value is not cached.
			// It is -1 when the runtime's page field is not found.
			get { return NumberOfPages(); }
		}

		/// <summary>
		/// Document is set after construction, and the setter fills the fields that printing and
		/// closing use.
		/// </summary>
		public frmPrintPreview()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Builds a new document with copied printer settings, page settings, name and origin.
        /// Event handlers are copied only on Mono.
        /// </summary>
        protected object ClonePrintDocument(System.Drawing.Printing.PrintDocument printDocument)
        {
            // Starts from a fresh document, so anything not copied below, such as the print
            // controller, keeps the new document's defaults.
            System.Drawing.Printing.PrintDocument cloneDocument = new System.Drawing.Printing.PrintDocument();

            // The settings are cloned, not shared, so changing them on one document later does not
            // reach the other.
            cloneDocument.PrinterSettings = (PrinterSettings)printDocument.PrinterSettings.Clone();
            cloneDocument.DefaultPageSettings = (PageSettings)printDocument.DefaultPageSettings.Clone();
            cloneDocument.DocumentName = printDocument.DocumentName;
            cloneDocument.OriginAtMargins = printDocument.OriginAtMargins;

            if (MonoSupport.IsRunningOnMono)
            {
                // The copied handler lists make printing the clone run the caller's BeginPrint,
                // PrintPage and EndPrint code.
                CloneEvent("BeginPrint", cloneDocument, printDocument);
                CloneEvent("PrintPage", cloneDocument, printDocument);
                CloneEvent("EndPrint", cloneDocument, printDocument);
            }

            return cloneDocument;
        }

        /// <summary>
        /// Requires a private instance field on PrintDocument named exactly like the event. The
        /// delegate value is assigned as is, so the clone and the source invoke the same handlers.
        /// </summary>
        protected void CloneEvent(string eventName, object clone, object source)
        {
            // If no such field exists, GetField returns null and the GetValue call below throws
            // NullReferenceException.
            FieldInfo eventFieldInfo = typeof(PrintDocument).GetField(eventName, BindingFlags.Instance | BindingFlags.NonPublic);

            object eventEntry = eventFieldInfo.GetValue(source);

            eventFieldInfo.SetValue(clone, eventEntry);
        }

		/// <summary>
		/// Reads the page count through non-public members named for each runtime. The generate or
		/// calculate call must run before the field is read, so the array reflects the current
		/// document. Returns -1 if the field is not found.
		/// </summary>
		protected int NumberOfPages()
		{
			if (MonoSupport.IsRunningOnMono)
			{
				MethodInfo methodGeneratePreview = typeof(PrintPreviewControl).GetMethod("GeneratePreview", BindingFlags.NonPublic | BindingFlags.Instance);
				// Invoke throws if GeneratePreview is missing, because only the field lookup below
				// is checked for null.
				methodGeneratePreview.Invoke(ppcPreview, null);

				FieldInfo fieldGeneratePrintDocument = typeof(PrintPreviewControl).GetField("page_infos", BindingFlags.NonPublic | BindingFlags.Instance);
				if (fieldGeneratePrintDocument != null)
				{
					// The count is the array's length, so a document laid out as three pages gives
					// 3.
					return ((PreviewPageInfo[])fieldGeneratePrintDocument.GetValue(ppcPreview)).Length;
				}
				return -1;
			}
			else
			{
				// The .NET Framework preview uses CalculatePageInfo and pageInfo where Mono uses
				// GeneratePreview and page_infos.
				MethodInfo methodCalculatePageInfo = typeof(PrintPreviewControl).GetMethod("CalculatePageInfo", BindingFlags.NonPublic | BindingFlags.Instance);
				methodCalculatePageInfo.Invoke(ppcPreview, null);

				FieldInfo fieldPageInfo = typeof(PrintPreviewControl).GetField("pageInfo", BindingFlags.NonPublic | BindingFlags.Instance);
				if (fieldPageInfo != null)
				{
					return ((PreviewPageInfo[])fieldPageInfo.GetValue(ppcPreview)).Length;
				}
				return -1;
			}
		}

		private void tsbtnPrint_Click(object sender, EventArgs e)
		{
			if (MonoSupport.IsRunningOnMono)
			{
				// For Mono printing, the PrintDocument needs to be cloned, because it does
				// not allow to print it multiple times.

				// Clone the current PrintDocument, print and dispose it,
				// then keep the clone so the document can be printed again.
				PrintDocument cloneDoc = (PrintDocument)ClonePrintDocument(m_PrintDocument);
				// The clone was taken first, while the document and its event fields were still
				// intact. Only after printing is the original disposed.
				MonoSupport.Print(m_PrintDocument);

				m_PrintDocument.Dispose();
				// The next click prints this clone and clones it again, so every print uses a
				// document that has not been printed. ppcPreview.Document stays the caller's
				// document throughout.
				m_PrintDocument = cloneDoc;
			}
			else
			{
				// Off Mono the same object the preview shows is printed on each click.
				m_PrintDocument.Print();
			}

		}

		/// <summary>
		/// Mono's preview leaves its own controller on the document, so the document's own goes
		/// back and the caller's next print reaches the printer again.
		/// </summary>
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// If Document was never set, there is no document to give a controller back to, and
			// the restore is skipped.
			if (ppcPreview.Document != null)
			{
				ppcPreview.Document.PrintController = m_DocumentController;
			}
			base.OnFormClosed(e);
		}

		private void tsbtnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Also handles the Auto menu item. Returns to auto zoom and leaves Auto as the only
		/// checked item.
		/// </summary>
		private void tssbtnZoom_ButtonClick(object sender, EventArgs e)
		{
			// AutoZoom fits the pages to the control. Menu items do not uncheck one another, so
			// every other item is cleared by hand.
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
			// Setting Zoom takes the preview out of auto zoom. Each zoom handler keeps exactly one
			// menu item checked.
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
			// 1.5 is the 150% item; Zoom is a scale factor, not a percentage.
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
			ppcPreview.Zoom = 0.75;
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
			ppcPreview.Zoom = 0.5;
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
			ppcPreview.Zoom = 0.25;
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
			// A scale of 0.1 draws a page 8.5 inches wide at 0.85 inches.
			ppcPreview.Zoom = 0.1;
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
			// The box is 1-based and StartPage is 0-based, so showing page 3 sets StartPage to 2.
			// The designer minimum of 1 keeps the value above zero.
			if (nudFirstPage.Value > 0)
			{
				ppcPreview.StartPage = (int)nudFirstPage.Value - 1;
			}
		}

		private void tsbtnPagesOne_Click(object sender, EventArgs e)
		{
			// The pages shown per view equal Columns × Rows, e.g. the four-page button uses 2 × 2
			// and six pages use 3 × 2.
			ppcPreview.Columns = 1;
			ppcPreview.Rows = 1;
		}

		private void tsbtnPagesTwo_Click(object sender, EventArgs e)
		{
			ppcPreview.Columns = 2;
			ppcPreview.Rows = 1;
		}

		private void tsbtnPagesThree_Click(object sender, EventArgs e)
		{
			ppcPreview.Columns = 3;
			ppcPreview.Rows = 1;
		}

		private void tsbtnPagesFour_Click(object sender, EventArgs e)
		{
			// A 2 × 2 grid fills rows first, so with StartPage 0 the view shows pages 1 and 2
			// above pages 3 and 4.
			ppcPreview.Columns = 2;
			ppcPreview.Rows = 2;
		}

		private void tsbtnPagesSix_Click(object sender, EventArgs e)
		{
			ppcPreview.Columns = 3;
			ppcPreview.Rows = 2;
		}

		private void frmPrintPreview_Shown(object sender, EventArgs e)
		{
			// Runs once the form is shown and the preview has its document. It replaces the
			// designer maximum of 1000 with the real page count; a count of -1 or 0 becomes 1,
			// the spinner's Minimum.
			int pageCount = NumberOfPages();
			nudFirstPage.Maximum = (pageCount > 0) ? pageCount : 1;
		}

    protected override void Dispose(bool disposing)
    {
      // When disposing is false, as it is from a finalizer, the managed components are left alone
      // and only the base class runs.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The toolbar and the page spinner share a one-row table docked at the top, and the preview
    /// fills the rest of the form. The Auto item starts checked to match the preview's default
    /// AutoZoom, and it shares the split button's click handler. The spinner's 1 to 1000 range
    /// holds until Shown sets the real maximum.
    /// </summary>
    private void InitializeComponent()
    {
    	System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPrintPreview));
    	this.tsTools = new System.Windows.Forms.ToolStrip();
    	this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
    	this.tslPage = new System.Windows.Forms.ToolStripLabel();
    	this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
    	this.nudFirstPage = new System.Windows.Forms.NumericUpDown();
    	this.ppcPreview = new System.Windows.Forms.PrintPreviewControl();
    	this.tlpToolstrip = new System.Windows.Forms.TableLayoutPanel();
    	this.tsbtnPrint = new System.Windows.Forms.ToolStripButton();
    	this.tssbtnZoom = new System.Windows.Forms.ToolStripSplitButton();
    	this.tsmiZoomAuto = new System.Windows.Forms.ToolStripMenuItem();
    	this.tsmiZoom500 = new System.Windows.Forms.ToolStripMenuItem();
    	this.tsmiZoom200 = new System.Windows.Forms.ToolStripMenuItem();
    	this.tsmiZoom150 = new System.Windows.Forms.ToolStripMenuItem();
    	this.tsmiZoom100 = new System.Windows.Forms.ToolStripMenuItem();
    	this.tsmiZoom75 = new System.Windows.Forms.ToolStripMenuItem();
    	this.tsmiZoom50 = new System.Windows.Forms.ToolStripMenuItem();
    	this.tsmiZoom25 = new System.Windows.Forms.ToolStripMenuItem();
    	this.tsmiZoom10 = new System.Windows.Forms.ToolStripMenuItem();
    	this.tsbtnPagesOne = new System.Windows.Forms.ToolStripButton();
    	this.tsbtnPagesTwo = new System.Windows.Forms.ToolStripButton();
    	this.tsbtnPagesThree = new System.Windows.Forms.ToolStripButton();
    	this.tsbtnPagesFour = new System.Windows.Forms.ToolStripButton();
    	this.tsbtnPagesSix = new System.Windows.Forms.ToolStripButton();
    	this.tsbtnClose = new System.Windows.Forms.ToolStripButton();
    	this.tsTools.SuspendLayout();
    	((System.ComponentModel.ISupportInitialize)(this.nudFirstPage)).BeginInit();
    	this.tlpToolstrip.SuspendLayout();
    	this.SuspendLayout();
    	// 
    	// tsTools
    	// 
    	this.tsTools.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
    	this.tsTools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
    	        	this.tsbtnPrint,
    	        	this.tssbtnZoom,
    	        	this.toolStripSeparator1,
    	        	this.tsbtnPagesOne,
    	        	this.tsbtnPagesTwo,
    	        	this.tsbtnPagesThree,
    	        	this.tsbtnPagesFour,
    	        	this.tsbtnPagesSix,
    	        	this.tslPage,
    	        	this.toolStripSeparator2,
    	        	this.tsbtnClose});
    	this.tsTools.Location = new System.Drawing.Point(0, 0);
    	this.tsTools.Name = "tsTools";
    	this.tsTools.Size = new System.Drawing.Size(280, 25);
    	this.tsTools.TabIndex = 0;
    	this.tsTools.Text = "Tools";
    	// 
    	// toolStripSeparator1
    	// 
    	this.toolStripSeparator1.Name = "toolStripSeparator1";
    	this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
    	// 
    	// tslPage
    	// 
    	this.tslPage.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
    	this.tslPage.Name = "tslPage";
    	this.tslPage.Size = new System.Drawing.Size(33, 22);
    	this.tslPage.Text = "Page";
    	// 
    	// toolStripSeparator2
    	// 
    	this.toolStripSeparator2.Name = "toolStripSeparator2";
    	this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
    	// 
    	// nudFirstPage
    	// 
    	this.nudFirstPage.Anchor = System.Windows.Forms.AnchorStyles.Right;
    	this.nudFirstPage.Location = new System.Drawing.Point(280, 2);
    	this.nudFirstPage.Margin = new System.Windows.Forms.Padding(0);
    	this.nudFirstPage.Maximum = new decimal(new int[] {
    	        	1000,
    	        	0,
    	        	0,
    	        	0});
    	this.nudFirstPage.Minimum = new decimal(new int[] {
    	        	1,
    	        	0,
    	        	0,
    	        	0});
    	this.nudFirstPage.Name = "nudFirstPage";
    	this.nudFirstPage.Size = new System.Drawing.Size(54, 20);
    	this.nudFirstPage.TabIndex = 1;
    	this.nudFirstPage.Value = new decimal(new int[] {
    	        	1,
    	        	0,
    	        	0,
    	        	0});
    	this.nudFirstPage.ValueChanged += new System.EventHandler(this.nudFirstPage_ValueChanged);
    	// 
    	// ppcPreview
    	// 
    	this.ppcPreview.Dock = System.Windows.Forms.DockStyle.Fill;
    	this.ppcPreview.Location = new System.Drawing.Point(0, 25);
    	this.ppcPreview.Name = "ppcPreview";
    	this.ppcPreview.Size = new System.Drawing.Size(334, 137);
    	this.ppcPreview.TabIndex = 1;
    	// 
    	// tlpToolstrip
    	// 
    	this.tlpToolstrip.AutoSize = true;
    	this.tlpToolstrip.ColumnCount = 2;
    	this.tlpToolstrip.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
    	this.tlpToolstrip.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
    	this.tlpToolstrip.Controls.Add(this.tsTools, 0, 0);
    	this.tlpToolstrip.Controls.Add(this.nudFirstPage, 1, 0);
    	this.tlpToolstrip.Dock = System.Windows.Forms.DockStyle.Top;
    	this.tlpToolstrip.Location = new System.Drawing.Point(0, 0);
    	this.tlpToolstrip.Name = "tlpToolstrip";
    	this.tlpToolstrip.RowCount = 1;
    	this.tlpToolstrip.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
    	this.tlpToolstrip.Size = new System.Drawing.Size(334, 25);
    	this.tlpToolstrip.TabIndex = 2;
    	// 
    	// tsbtnPrint
    	// 
    	this.tsbtnPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    	this.tsbtnPrint.Image = global::oblavia.Properties.Resources.PrintHS;
    	this.tsbtnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
    	this.tsbtnPrint.Name = "tsbtnPrint";
    	this.tsbtnPrint.Size = new System.Drawing.Size(23, 22);
    	this.tsbtnPrint.Text = "Print";
    	this.tsbtnPrint.Click += new System.EventHandler(this.tsbtnPrint_Click);
    	// 
    	// tssbtnZoom
    	// 
    	this.tssbtnZoom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    	this.tssbtnZoom.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
    	        	this.tsmiZoomAuto,
    	        	this.tsmiZoom500,
    	        	this.tsmiZoom200,
    	        	this.tsmiZoom150,
    	        	this.tsmiZoom100,
    	        	this.tsmiZoom75,
    	        	this.tsmiZoom50,
    	        	this.tsmiZoom25,
    	        	this.tsmiZoom10});
    	this.tssbtnZoom.Image = global::oblavia.Properties.Resources.search;
    	this.tssbtnZoom.ImageTransparentColor = System.Drawing.Color.Magenta;
    	this.tssbtnZoom.Name = "tssbtnZoom";
    	this.tssbtnZoom.Size = new System.Drawing.Size(32, 22);
    	this.tssbtnZoom.Text = "Zoom";
    	this.tssbtnZoom.ButtonClick += new System.EventHandler(this.tssbtnZoom_ButtonClick);
    	// 
    	// tsmiZoomAuto
    	// 
    	this.tsmiZoomAuto.Checked = true;
    	this.tsmiZoomAuto.CheckState = System.Windows.Forms.CheckState.Checked;
    	this.tsmiZoomAuto.Name = "tsmiZoomAuto";
    	this.tsmiZoomAuto.Size = new System.Drawing.Size(102, 22);
    	this.tsmiZoomAuto.Text = "Auto";
    	this.tsmiZoomAuto.Click += new System.EventHandler(this.tssbtnZoom_ButtonClick);
    	// 
    	// tsmiZoom500
    	// 
    	this.tsmiZoom500.Name = "tsmiZoom500";
    	this.tsmiZoom500.Size = new System.Drawing.Size(102, 22);
    	this.tsmiZoom500.Text = "500%";
    	this.tsmiZoom500.Click += new System.EventHandler(this.tsmiZoom500_Click);
    	// 
    	// tsmiZoom200
    	// 
    	this.tsmiZoom200.Name = "tsmiZoom200";
    	this.tsmiZoom200.Size = new System.Drawing.Size(102, 22);
    	this.tsmiZoom200.Text = "200%";
    	this.tsmiZoom200.Click += new System.EventHandler(this.tsmiZoom200_Click);
    	// 
    	// tsmiZoom150
    	// 
    	this.tsmiZoom150.Name = "tsmiZoom150";
    	this.tsmiZoom150.Size = new System.Drawing.Size(102, 22);
    	this.tsmiZoom150.Text = "150%";
    	this.tsmiZoom150.Click += new System.EventHandler(this.tsmiZoom150_Click);
    	// 
    	// tsmiZoom100
    	// 
    	this.tsmiZoom100.Name = "tsmiZoom100";
    	this.tsmiZoom100.Size = new System.Drawing.Size(102, 22);
    	this.tsmiZoom100.Text = "100%";
    	this.tsmiZoom100.Click += new System.EventHandler(this.tsmiZoom100_Click);
    	// 
    	// tsmiZoom75
    	// 
    	this.tsmiZoom75.Name = "tsmiZoom75";
    	this.tsmiZoom75.Size = new System.Drawing.Size(102, 22);
    	this.tsmiZoom75.Text = "75%";
    	this.tsmiZoom75.Click += new System.EventHandler(this.tsmiZoom75_Click);
    	// 
    	// tsmiZoom50
    	// 
    	this.tsmiZoom50.Name = "tsmiZoom50";
    	this.tsmiZoom50.Size = new System.Drawing.Size(102, 22);
    	this.tsmiZoom50.Text = "50%";
    	this.tsmiZoom50.Click += new System.EventHandler(this.tsmiZoom50_Click);
    	// 
    	// tsmiZoom25
    	// 
    	this.tsmiZoom25.Name = "tsmiZoom25";
    	this.tsmiZoom25.Size = new System.Drawing.Size(102, 22);
    	this.tsmiZoom25.Text = "25%";
    	this.tsmiZoom25.Click += new System.EventHandler(this.tsmiZoom25_Click);
    	// 
    	// tsmiZoom10
    	// 
    	this.tsmiZoom10.Name = "tsmiZoom10";
    	this.tsmiZoom10.Size = new System.Drawing.Size(102, 22);
    	this.tsmiZoom10.Text = "10%";
    	this.tsmiZoom10.Click += new System.EventHandler(this.tsmiZoom10_Click);
    	// 
    	// tsbtnPagesOne
    	// 
    	this.tsbtnPagesOne.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    	this.tsbtnPagesOne.Image = global::oblavia.Properties.Resources.PreviewPageOne;
    	this.tsbtnPagesOne.ImageTransparentColor = System.Drawing.Color.Magenta;
    	this.tsbtnPagesOne.Name = "tsbtnPagesOne";
    	this.tsbtnPagesOne.Size = new System.Drawing.Size(23, 22);
    	this.tsbtnPagesOne.Text = "One page";
    	this.tsbtnPagesOne.Click += new System.EventHandler(this.tsbtnPagesOne_Click);
    	// 
    	// tsbtnPagesTwo
    	// 
    	this.tsbtnPagesTwo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    	this.tsbtnPagesTwo.Image = global::oblavia.Properties.Resources.PreviewPageTwo;
    	this.tsbtnPagesTwo.ImageTransparentColor = System.Drawing.Color.Magenta;
    	this.tsbtnPagesTwo.Name = "tsbtnPagesTwo";
    	this.tsbtnPagesTwo.Size = new System.Drawing.Size(23, 22);
    	this.tsbtnPagesTwo.Text = "Two pages";
    	this.tsbtnPagesTwo.Click += new System.EventHandler(this.tsbtnPagesTwo_Click);
    	// 
    	// tsbtnPagesThree
    	// 
    	this.tsbtnPagesThree.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    	this.tsbtnPagesThree.Image = global::oblavia.Properties.Resources.PreviewPageThree;
    	this.tsbtnPagesThree.ImageTransparentColor = System.Drawing.Color.Magenta;
    	this.tsbtnPagesThree.Name = "tsbtnPagesThree";
    	this.tsbtnPagesThree.Size = new System.Drawing.Size(23, 22);
    	this.tsbtnPagesThree.Text = "Three pages";
    	this.tsbtnPagesThree.Click += new System.EventHandler(this.tsbtnPagesThree_Click);
    	// 
    	// tsbtnPagesFour
    	// 
    	this.tsbtnPagesFour.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    	this.tsbtnPagesFour.Image = global::oblavia.Properties.Resources.PreviewPageFour;
    	this.tsbtnPagesFour.ImageTransparentColor = System.Drawing.Color.Magenta;
    	this.tsbtnPagesFour.Name = "tsbtnPagesFour";
    	this.tsbtnPagesFour.Size = new System.Drawing.Size(23, 22);
    	this.tsbtnPagesFour.Text = "Four pages";
    	this.tsbtnPagesFour.Click += new System.EventHandler(this.tsbtnPagesFour_Click);
    	// 
    	// tsbtnPagesSix
    	// 
    	this.tsbtnPagesSix.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
    	this.tsbtnPagesSix.Image = global::oblavia.Properties.Resources.PreviewPageSix;
    	this.tsbtnPagesSix.ImageTransparentColor = System.Drawing.Color.Magenta;
    	this.tsbtnPagesSix.Name = "tsbtnPagesSix";
    	this.tsbtnPagesSix.Size = new System.Drawing.Size(23, 22);
    	this.tsbtnPagesSix.Text = "Six pages";
    	this.tsbtnPagesSix.Click += new System.EventHandler(this.tsbtnPagesSix_Click);
    	// 
    	// tsbtnClose
    	// 
    	this.tsbtnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
    	this.tsbtnClose.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnClose.Image")));
    	this.tsbtnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
    	this.tsbtnClose.Name = "tsbtnClose";
    	this.tsbtnClose.Size = new System.Drawing.Size(40, 22);
    	this.tsbtnClose.Text = "Close";
    	this.tsbtnClose.Click += new System.EventHandler(this.tsbtnClose_Click);
    	// 
    	// frmPrintPreview
    	// 
    	this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    	this.ClientSize = new System.Drawing.Size(334, 162);
    	this.Controls.Add(this.ppcPreview);
    	this.Controls.Add(this.tlpToolstrip);
    	this.MinimumSize = new System.Drawing.Size(350, 200);
    	this.Name = "frmPrintPreview";
    	this.Text = "Print Preview";
    	this.Shown += new System.EventHandler(this.frmPrintPreview_Shown);
    	this.tsTools.ResumeLayout(false);
    	this.tsTools.PerformLayout();
    	((System.ComponentModel.ISupportInitialize)(this.nudFirstPage)).EndInit();
    	this.tlpToolstrip.ResumeLayout(false);
    	this.tlpToolstrip.PerformLayout();
    	this.ResumeLayout(false);
    	this.PerformLayout();
    }
  }
}

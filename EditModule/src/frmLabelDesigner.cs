/*
 * Provides a Windows Forms designer for laying out labels, with a toolbox, rulers, zoom,
 * clipboard, undo and redo history, and printing. Load wires the events and uses the registry to
 * decide whether barcodes are available. It then builds the toolbox and applies the saved
 * settings. Shown either opens a ".dlp" file named in the arguments or creates a new label. Save,
 * SaveAs and AskSave serialize the current cPanel and return 1, 0 or -1, sharing m_CurrentLabel,
 * m_Saved and m_SavePath. The focus and text handlers group an input-mode text edit into one
 * pending action that is committed when focus leaves.
 */
#pragma warning disable 1591
#pragma warning disable 168 // variable declared but never used.
#pragma warning disable 219 // variable assigned but never used.
#pragma warning disable 252 // Possible unintended reference comparison; to get a value comparison, cast the left hand side to type 'string'
#pragma warning disable 414 // field assigned but never used.
using EditModule.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace EditModule
{
	public partial class frmLabelDesigner : System.Windows.Forms.Form
	{
        //Keep list of versions on the machine
        List<String> versions = new List<String>();
        /// <summary>
        /// Load sets this to false when the registry scan finds .NET versions but no v3.5.
        /// AddToolboxItems reads it, so it must be settled before that call.
        /// </summary>
        bool EnableBarcodes = true;

		#region Control flags and State Memory
		private Control m_CmsControlsSource;
        private Point m_ClipBoardCollectionPoint;
        private List<Control> m_ClipBoard = new List<Control>();
        /// <summary>
        /// Undo and redo history is kept as whole cPanel snapshots. m_TempAction, also a cPanel, is
        /// the pending entry used by the focus handlers below.
        /// </summary>
        private Stack<cPanel> m_Undo = new Stack<cPanel>();
        private Stack<cPanel> m_Redo = new Stack<cPanel>();
        private int m_SpecialCopies = 1;
        /// <summary>
        /// This folder is used by Save and is where Save As starts. It is empty until Load sets it
        /// to the user's Personal folder, and each successful Save As replaces it with the chosen
        /// file's folder.
        /// </summary>
        private string m_SavePath = String.Empty;
        const int WM_SETREDRAW = 11;
        /// <summary>
        /// Starts as 36-point bold Arial. The DefaultFont setter keeps its size and unit but
        /// replaces its style.
        /// </summary>
        Font m_DefaultFont = new Font("Arial", 36F, FontStyle.Bold);
        private Dictionary<IntPtr, int> m_PausedHandles = new Dictionary<IntPtr, int>();
        private float m_ClipBoardScale;
		#endregion

		#region Drag flags and locations
		
		Control m_AttachedControl;
		bool m_ResizeChangeMade = false;
		const int BORDER_WIDTH = 6;
        const int MIN_DRAGSIZE = 10;
		bool m_ResizeBorder;
		cPanel m_CurrentLabel;
		Control m_CurrentMouseOverControl;
		Point m_ClickPoint;
		Point m_ResizeControlClickPoint;
		Point m_DragSelectionStart;
		bool m_DragSelect;
		/// <summary>
		/// This field is static, so every designer instance shares it, and each form Load resets it
		/// to zero.
		/// </summary>
		static int m_UntitledCounter;
        bool m_InputMode = false;
        /// <summary>
        /// Set to true once the current label is written and back to false after an input-mode text
        /// change. Save and AskSave return 1 early while it is set.
        /// </summary>
        bool m_Saved = false;
        Control m_ShapeDropDownSource;
        Control m_AlignmentDropDownSource;
        bool m_TextChanged = false;
        cPanel m_TempAction = null;
        PrintDocument m_PrintDocument;
        int m_SupplyHeight;
        int m_SupplyWidth;
        int m_CurrentPrintCol;
        int m_CurrentPrintRow;
        int m_NumPages;
        int m_NumRows;
        int m_NumColumns;
        int m_SignOffset;
        int m_SignOverlap;
        ImageList m_LvControlsImages;
        string[] m_Args;
        bool m_PrintSignHasMoreRows = false;

        #endregion

		bool m_IsPreview = false;
        bool m_IsPrinting = false;
        /// <summary>
        /// The host passed to the full constructor. It is null when either shorter constructor is
        /// used.
        /// </summary>
        MainControl m_Main;
        bool m_DragSize = false;
        bool m_ToolLocked = false;
        int m_LastPScrollHScroll, m_LastPScrollVScroll;
        bool m_UseClickDragAdd;

        #region Click-drag extras
        Control m_HostedDragNudHack, m_HostedDragCmbHack;
        ListViewItem m_lviSelect;
        #endregion

        private oblavia.MessageBoxProxy m_MessageBoxProxy;

        #region Designer controls
        private IContainer components;
        private ContextMenuStripEx cmsControls;
        private ToolStripMenuItem setImageToolStripMenuItem;
        private ToolStripMenuItem cutToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripMenuItem setTextToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem setRangeToolStripMenuItem;
        private ToolStripMenuItem bringToFrontToolStripMenuItem;
        private ToolStripMenuItem sendToBackToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem editDropDownItemsToolStripMenuItem;
        private ContextMenuStrip cmsLabel;
        private ToolStripMenuItem setBackgroundToolStripMenuItem;
        private cScrollPanel pScrollWindow;
        private ListViewNoNavKeysMono lvControls;
        private ToolStripMenuItem setLocationToolStripMenuItem;
        private ToolStripMenuItem changeLabelSizeToolStripMenuItem;
        private ToolStripMenuItem clearBackgroundToolStripMenuItem;
        private ToolStripMenuItem transparentToolStripMenuItem;
        private Label lblLabelName;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private TrackBar tbZoom;
        private Label lblZoom;
        private Panel pToolbox;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem centerHorizontallyToolStripMenuItem;
        private ToolStripMenuItem centerVerticallyToolStripMenuItem;
        private ToolStripMenuItem setLineWidthToolStripMenuItem;
        private ToolStripMenuItem shapesToolStripMenuItem;
        private ToolTip ttPanel;
        private Label lblFileName;
        private ToolStripMenuItem negativeToolStripMenuItem;
        private Label lblToolBox;
        private Label lblZoomLabel;
        private ToolStrip tsControl;
        private ToolStripButton tsbOpen;
        private ToolStripSeparator toolStripSeparator;
        private ToolStripButton cutToolStripButton;
        private ToolStripButton copyToolStripButton;
        private ToolStripButton pasteToolStripButton;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripButton tsbUndo;
        private ToolStripButton tsbRedo;
        private ToolStripButton tsbCenterVertically;
        private ToolStripButton tsbCenterHorizontal;
        private ToolStripButton tsbBringToFront;
        private ToolStripButton tsbSendToBack;
        private ToolStripButton tsbResize;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripButton tsbInchFont;
        private ToolStripButton tsbFont;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripButton tsbSetLocationSize;
        private ToolStripButton tsbSetText;
        private ToolStripButton tsbEditDropDown;
        private ToolStripButton tsbImage;
        private ToolStripButton tsbLineWidth;
        private ToolStripButton tsbNUDRange;
        private ToolStripDropDownButton tsbShapes;
        private StatusStrip ssStatusBar;
        private ToolStripButton tsbTransparent;
        private ToolStripButton tsbNegative;
        private ToolStripMenuItem multilineToolStripMenuItem;
        private ToolStripMenuItem alignmentToolStripMenuItem;
        private ToolStripMenuItem tsmiLeft;
        private ToolStripMenuItem tsmiCenter;
        private ToolStripMenuItem tsmiRight;
        private ToolStripMenuItem textScalingToolStripMenuItem;
        private ToolStripButton tsbMultiline;
        private ToolStripButton tsbTextScale;
        private ToolStripButton tsbFlipVertically;
        private ToolStripButton tsbFlipHorizontally;
        private ToolStripMenuItem flipVerticallyToolStripMenuItem;
        private ToolStripMenuItem flipHorizontallyToolStripMenuItem;
        private ToolStripSplitButton tsbRotate;
        private ToolStripMenuItem tsbRotateLeft90;
        private ToolStripMenuItem tsbRotateRight90;
        private ToolStripMenuItem tsbRotate180;
        private ToolStripMenuItem rotateToolStripMenuItem;
        private ToolStripMenuItem rotateLeft90ToolStripMenuItem;
        private ToolStripMenuItem rotateRight90ToolStripMenuItem;
        private ToolStripMenuItem rotate180ToolStripMenuItem;
        private ToolStripMenuItem incrementToolToolStripMenuItem;
        private ToolStripMenuItem incrementToolStripMenuItem;
        private Label lblToolboxInstructions;
        private ToolStripButton tsbPolySides;
        private ToolStripMenuItem setPolygonSidesToolStripMenuItem;
        private RulerUI.Ruler rlrTop;
        private RulerUI.Ruler rlrLeft;
        private ToolStripButton tsbAlignBottomEdges;
        private ToolStripButton tsbAlignMiddles;
        private ToolStripButton tsbAlignTopEdges;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripButton tsbAlignRightEdges;
        private ToolStripButton tsbAlignCenters;
        private ToolStripButton tsbAlignLeftEdges;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripButton tsbImportData;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripStatusLabel tsslCursorPos;
        private ToolStripStatusLabel tsslArtifactPos;
        private ToolStripStatusLabel tsslArtifactSize;
        private ToolStripStatusLabel tsslBlinkMessage;
        private ToolStripDropDownButton tssbAlignment;
        private ToolStripMenuItem alignLeftToolStripMenuItem;
        private ToolStripMenuItem alignCenterToolStripMenuItem;
        private ToolStripMenuItem alignRightToolStripMenuItem;
        private ToolStripMenuItem editBarcodeToolStripMenuItem;
        private TableLayoutPanel tlpEditor;
        private Panel pnlToolbox;
        private Label lblSequenceableTools;
        private Label lblDesignTools;
        private ToolStripMenuItem barcodeScalingToolStripMenuItem;
        private ToolStripMenuItem fontToolStripMenuItemTop;
        private ToolStripMenuItem fontInInchesToolStripMenuItem;
        private ToolStripMenuItem barcodeAlignmentToolStripMenuItem;
        private ToolStripMenuItem barcodeCenterToolStripMenuItem;
        private ToolStripMenuItem barcodeLeftToolStripMenuItem;
        private ToolStripMenuItem barcodeRightToolStripMenuItem;
        private ToolStripDropDownButton tsdbBarcodeOptions;
        private ToolStripMenuItem tsmiBarcodeCenter;
        private ToolStripMenuItem tsmiBarcodeLeft;
        private ToolStripMenuItem tsmiBarcodeRight;
        private ToolStripMenuItem tsmItemBarcodeStretch;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripMenuItem tsmiBarcodeDataEditor;
        private MenuStrip mnuLabelDesigner;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem selectAllToolStripMenuItem;
        private ToolStripMenuItem propertiesToolStripMenuItem;
        #endregion

		#region Public Properties

		public string CurrentLabelName
		{
			get
			{
				// Returns an empty string, not null, when no label is loaded.
				if (m_CurrentLabel != null)
					return m_CurrentLabel.Name;
				else
					return String.Empty;
			}
		}
        public string DefaultFont
        {
            get
            {
                return m_DefaultFont.FontFamily.Name;
            }
            set
            {
                // The Font constructor throws when the family lacks the requested style, so the
                // catch retries with Italic. A second failure propagates out of the setter, and
                // the previous font is then kept.
                try
                {
                    m_DefaultFont = new Font(value, m_DefaultFont.Size, FontStyle.Regular, m_DefaultFont.Unit);
                }
                catch (Exception ex)
                {
                    m_DefaultFont = new Font(value, m_DefaultFont.Size, FontStyle.Italic, m_DefaultFont.Unit);
                }
            }
        }
        public cTransparentPanel SelectedItemsBox
        {
            // This getter and DragBox both read through m_CurrentLabel without a null check, so
            // they need a loaded label.
            get
            {
                return m_CurrentLabel.pHighlight;
            }
        }
        public cTransparentPanel DragBox
        {
            get
            {
                return m_CurrentLabel.pDragSelect;
            }
        }
        public bool ShowCursorPos
        {
            get
            {
                return this.tsslCursorPos.Visible;
            }
            set
            {
                this.tsslCursorPos.Visible = value;
            }
        }
        public bool ShowObjectPos { get; set; }
        public bool ShowObjectSize { get; set; }
        public bool ShowRulerHighlights
        {
            get
            {
                return this.rlrLeft.ShowHighlight;
            }
            set
            {
                // The setter applies to both rulers, while the getter reads the left ruler alone.
                // ShowRulers below follows the same pattern.
                this.rlrLeft.ShowHighlight = this.rlrTop.ShowHighlight = value;
            }
        }
        public bool ShowRulers
        {
            get
            {
                return this.rlrLeft.Visible;
            }
            set
            {
                this.rlrLeft.Visible = this.rlrTop.Visible = value;
            }
        }
        public bool UseClickDragAdd
        {
            get
            {
                return m_UseClickDragAdd;
            }
            set
            {
                // True shows the drag toolbox panel and each DragTool among the form's direct
                // child controls, and false hides them. Either way, the instruction label and a
                // blinking status message switch to match. Only direct children are scanned, so a
                // DragTool inside another container is not toggled here.
                m_UseClickDragAdd = value;
                if (value)
                {
                    this.lblToolboxInstructions.Text = Localizable.InstructionsDrag;
                    statusBlink(string.Format(CultureInfo.CurrentCulture, Localizable.DesignModeFormatted, Localizable.InstructionsDrag));
                    this.pnlToolbox.Show();
                    foreach (Control c in this.Controls)
                    {
                        if (c is DragTool)
                        {
                            c.Show();
                        }
                    }
                }
                else
                {
                    this.lblToolboxInstructions.Text = Localizable.InstructionsSelectClick;
                    statusBlink(string.Format(CultureInfo.CurrentCulture, Localizable.DesignModeFormatted, Localizable.InstructionsSelectClick));
                    this.pnlToolbox.Hide();
                    foreach (Control c in this.Controls)
                    {
                        if (c is DragTool)
                        {
                            c.Hide();
                        }
                    }
                }
            }
        }

        public Size DieSize
        {
            get
            {
                // Returns Size.Empty when no label is loaded, and otherwise a size built from the
                // label's PrintSize.
                if (m_CurrentLabel != null)
                    return new Size(m_CurrentLabel.PrintSize);
                else
                    return Size.Empty;
            }
        }
		#endregion

		#region Constructors
		/// <summary>
		/// Both shorter constructors chain to the full one with a null host. The parameterless one
		/// also passes null args, which makes Shown create a new label.
		/// </summary>
		public frmLabelDesigner() : this(null, null) { }
		public frmLabelDesigner(string[] args) : this(null, args) { }
        public frmLabelDesigner(MainControl mc, string[] args)
		{
			m_Main = mc;
			// The arguments are only stored here. frmLabelDesigner_Shown reads them after the form
			// first appears.
			m_Args = args;

			InitializeComponent();
		}
		#endregion

		#region Cursor Form Event Functions
		private void ControlGainFocus(object sender, EventArgs e)
		{
			// In input mode, SaveTempAction runs only while m_TempAction is null. If focus moves
			// between fields before a commit, the earlier pending action is kept.
			if (m_InputMode && m_TempAction == null)
				SaveTempAction();
		}
		private void ControlLostFocus(object sender, EventArgs e)
		{
			// The pending action is committed only when text changed since the flag was last
			// cleared. The flag is reset even if nothing is pending. Without a text change, a
			// pending action is left in place.
			if (m_TextChanged)
			{
				if (m_TempAction != null)
					CommitTempAction();
				m_TextChanged = false;
			}
		}
		private void ControlTextChanged(object sender, EventArgs e)
		{
			// Text changes made outside input mode neither set the flag nor mark the label
			// unsaved.
			if (m_InputMode)
			{
				m_TextChanged = true;
				m_Saved = false;
			}
		}
        List<String> GetVersionFromRegistry()
        {
            // Opens the .NET Framework setup NDP key on the local machine. Each subkey name
            // starting with "v" that has a non-empty Install value is appended to the versions
            // field, which is also returned. The list is never cleared, so each call appends
            // again.
            using (Microsoft.Win32.RegistryKey ndpKey =
                Microsoft.Win32.RegistryKey.OpenRemoteBaseKey(
                    Microsoft.Win32.RegistryHive.LocalMachine, "").
                OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\"))
            {
                foreach (string versionKeyName in ndpKey.GetSubKeyNames())
                {
                    if (versionKeyName.StartsWith("v"))
                    {
                        string version = "";
                        var versionKey = ndpKey.OpenSubKey(versionKeyName);
                        //Check Install
                        var install = versionKey.GetValue("Install", "").ToString();
                        if (install != "")
                        {
                            version = versionKeyName;
                            if (version != "")
                                versions.Add(version);
                        }
                    }
                }
            }
            return versions;
        }
		private void frmLabelDesigner_Load(object sender, EventArgs e)
		{
            #region Newly Formatted v4.0.
            // Mono branch: uses padding, a fixed highlight colour and the SourceControlChanged
            // event besides Opening (a menu Mono opens itself, as on the selection box, only raises Opening).
            if (oblavia.MonoSupport.IsRunningOnMono)
            {
                //Compensate a little for new designer.
                this.Padding = new Padding(4, 4, 0, 0);
                //Mono doesn't support selection highlight yet.
                rlrTop.RulerArtifactColor = rlrLeft.RulerArtifactColor = SystemColors.Highlight;

                cmsControls.SourceControlChanged += new ContextMenuStripEx.SourceControlChangedHandler(cmsControls_SourceControlChanged);
            }

				cmsControls.Opening += new System.ComponentModel.CancelEventHandler(cmsControls_Opening);
            // Window is too small by default, had to make form maximized as was when running it as a control.
            if (oblavia.MonoSupport.IsRunningOnMono)
            {
                this.WindowState = FormWindowState.Maximized;
            }
            else
            {
                // Outside Mono the form fills its parent's client area, so it must already have a
                // Parent when Load runs.
                this.Width = this.Parent.ClientRectangle.Width;
                this.Height = this.Parent.ClientRectangle.Height;
            }

            if (!oblavia.MonoSupport.IsRunningOnMono)
            {
                // The .NET version scan runs only when this LocalMachine subkey is missing. When
                // the subkey exists, versions stays empty, so the v3.5 check below takes the else
                // branch and barcodes stay enabled.
                var versionKey = Microsoft.Win32.RegistryKey.OpenRemoteBaseKey(
                    Microsoft.Win32.RegistryHive.LocalMachine, "").
                OpenSubKey("SOFTWARE\\Northwind Signworks\\OS\\");

                if (versionKey == null)
                    GetVersionFromRegistry();

                //check if net 3.5 exists
                if ((!versions.Contains("v3.5")) && versions.Count > 0)
                {
                    MessageBox.Show(Localizable.DotNet3_5NotInstalledMessage);
                    EnableBarcodes = false;
                }
                else
                    tsdbBarcodeOptions.Visible = !oblavia.MonoSupport.IsRunningOnMono;
            }
            else
            {
                tsdbBarcodeOptions.Visible = !oblavia.MonoSupport.IsRunningOnMono;
            }
            #endregion

            m_UntitledCounter = 0;

            // Each page of this document is drawn by CurrentLabel_PrintPage. The preferred printer
            // from settings is applied to its printer settings.
            m_PrintDocument = new PrintDocument();
            m_PrintDocument.PrintPage += new PrintPageEventHandler(this.CurrentLabel_PrintPage);
            oblavia.MonoSupport.AssignPreferredPrinter(m_PrintDocument.PrinterSettings, Settings.Default.preferredprinter);
            
			// This must come after the barcode decision above, because AddToolboxItems reads
			// EnableBarcodes. Mouse-wheel input on both the scroll window and the form goes to
			// MouseWheelZoom.
			AddToolboxItems();
			CreateDragToolbox();
			pScrollWindow.MouseWheel +=new MouseEventHandler(MouseWheelZoom);
			MouseWheel+=new MouseEventHandler(MouseWheelZoom);

            // Assigning through the property runs its setter, which toggles the drag toolbox and
            // DragTools and blinks a status message.
            this.UseClickDragAdd = Settings.Default.UseClickDragAdd;
            this.ShowRulers = Settings.Default.ShowRulers;
            this.ShowRulerHighlights = Settings.Default.ShowRulerHighlight;
            this.ShowCursorPos = Settings.Default.ShowCursorPos;
            this.ShowObjectPos = Settings.Default.ShowRulerArtifactPos;
            this.ShowObjectSize = Settings.Default.ShowRulerArtifactSize;
            m_SavePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal );

            // The form starts with no control selected, so control-specific toolbar options and
            // paste begin disabled.
            disableControlOptions();
            pasteToolStripButton.Enabled = false;
        }
        private void AddToolboxItems()
        {
            //this is the hosted toolboxes

            m_LvControlsImages = new ImageList();

            //tools images used by both toolboxes
            m_LvControlsImages.Images.Add("txt_off", Properties.Resources.sm_text_box_off);
            // Each tool has an _off and an _on image under paired keys. The toolbox items below
            // start with the _off key.
            m_LvControlsImages.Images.Add("txt_on", Properties.Resources.sm_text_box_on);
            m_LvControlsImages.Images.Add("lbl_off", Properties.Resources.sm_text_label_off);
            m_LvControlsImages.Images.Add("lbl_on", Properties.Resources.sm_text_label_on);
            m_LvControlsImages.Images.Add("img_off", Properties.Resources.sm_image_off);
            m_LvControlsImages.Images.Add("img_on", Properties.Resources.sm_image_on);
            m_LvControlsImages.Images.Add("cb_off", Properties.Resources.sm_selection_box_off);
            m_LvControlsImages.Images.Add("cb_on", Properties.Resources.sm_selection_box_on);
            m_LvControlsImages.Images.Add("dtp_off", Properties.Resources.sm_date_picker_off);
            m_LvControlsImages.Images.Add("dtp_on", Properties.Resources.sm_date_picker_on);
            m_LvControlsImages.Images.Add("nud_off", Properties.Resources.sm_numeric_selection_off);
            m_LvControlsImages.Images.Add("nud_on", Properties.Resources.sm_numeric_selection_on);
            m_LvControlsImages.Images.Add("shp_off", Properties.Resources.sm_shapes_off);
            m_LvControlsImages.Images.Add("shp_on", Properties.Resources.sm_shapes_on);
            m_LvControlsImages.Images.Add("poly_off", Properties.Resources.sm_polygon_off);
            m_LvControlsImages.Images.Add("poly_on", Properties.Resources.sm_polygon_on);
            //tools used in the stand-by toolbox
            if (EnableBarcodes)
            {
                // Barcode images are added only when barcodes are enabled. The barcode tool item
                // itself also requires a non-Mono runtime.
                m_LvControlsImages.Images.Add("bar_off", Properties.Resources.sm_barcode_off);
                m_LvControlsImages.Images.Add("bar_on", Properties.Resources.sm_barcode_on);
            }

            lvControls.SmallImageList = m_LvControlsImages;

            //add groups
            ListViewGroup lvgDesign = lvControls.Groups.Add("Design", "Design Tools");
            // The two groups split tools into design tools and sequenceable tools, and each tool
            // is assigned to one of them below.
            ListViewGroup lvgSequenced = lvControls.Groups.Add("Sequencing", "Sequenceable Tools");
            
            // The Select item has a null tool type and no image key, and it starts selected.
            // m_lviSelect keeps it for later reselection.
            m_lviSelect = AddToolboxItem(Localizable.SelectToolName, Localizable.SelectToolTip, null, string.Empty, lvgDesign);
            m_lviSelect.Selected = true;
            AddToolboxItem(Localizable.TextLabelToolName, Localizable.TextLabelToolTipText, DragTool.DragToolType.TextLabel, "lbl_off", lvgSequenced);
            AddToolboxItem(Localizable.ImageToolName, Localizable.ImageToolTipText, DragTool.DragToolType.Image, "img_off", lvgDesign);
            AddToolboxItem(Localizable.SelectionBoxToolName, Localizable.SelectionBoxToolTipText, DragTool.DragToolType.SelectionBox, "cb_off", lvgSequenced);
            AddToolboxItem(Localizable.DatePickerToolName, Localizable.DatePickerToolTipText, DragTool.DragToolType.DatePicker, "dtp_off", lvgDesign);
            AddToolboxItem(Localizable.NumericUpDownToolName, Localizable.NumericUpDownToolTipText, DragTool.DragToolType.NumericUpDown, "nud_off", lvgSequenced);
            AddToolboxItem(Localizable.TextBoxToolName, Localizable.TextBoxToolTipText, DragTool.DragToolType.TextBox, "txt_off", lvgSequenced);
            AddToolboxItem(Localizable.ShapeToolName, Localizable.ShapeToolTipText, DragTool.DragToolType.Shape, "shp_off", lvgDesign);
            AddToolboxItem(Localizable.PolygonToolName, Localizable.PolygonToolTipText, DragTool.DragToolType.Polygon, "poly_off", lvgDesign);
            if(!oblavia.MonoSupport.IsRunningOnMono && EnableBarcodes)
            AddToolboxItem(Localizable.BarcodeToolName, Localizable.BarcodeToolTipText, DragTool.DragToolType.Barcode, "bar_off", lvgSequenced);
        }

        ListViewItem AddToolboxItem(string name, string toolTipText, DragTool.DragToolType? type, string imageKey, ListViewGroup group)
        {
            // The item's Tag holds the nullable tool type, where null marks the Select tool. The
            // image key picks an entry from m_LvControlsImages.
            ListViewItem addedTool = new ListViewItem(name, imageKey, group);
            addedTool.ToolTipText = toolTipText;
            addedTool.Tag = type;
            lvControls.Items.Add(addedTool);
            return addedTool;
        }

        private void frmLabelDesigner_Shown(object sender, EventArgs e)
        {
            // With no arguments, a new label is created.
            if (m_Args == null)
            {
                this.CreateNewLabel();
                return;
            }

            bool opened = false;
            // Each argument containing ".dlp", which also matches ".dlpx", is tried in order until
            // Open returns true. For example, with args {"-x", "a.dlpx", "b.dlpx"}, a.dlpx is
            // opened and the loop stops, while b.dlpx is tried only if that open fails. If nothing
            // opens, a new label is created.
            foreach (string arg in m_Args)
            {
                if (arg.Contains(".dlp"))
                    opened = this.Open(arg);

                if (opened)
                    break;
            }

            // No filenames were passed as arguments to the application.
            // Load a new empty label and return.
            if (!opened)
                this.CreateNewLabel();
        }
		#endregion
        
		private void ClearSelection()
		{
			// Requires a current label. Besides clearing the label's selection, it drops the
			// dominant control, disables the control-specific toolbar options and re-enables data
			// import.
			m_CurrentLabel.ClearSelection();
            m_CurrentLabel.DominantControl = null;
            disableControlOptions();
            tsbImportData.Enabled = true;
		}

        public int SaveAs()
        {
            // Returns 1 after writing the chosen file and -1 when the dialog is cancelled. It
            // returns 0 when there is no label or the dialog ends with any other result.
            if (m_CurrentLabel != null)
            {
                FileDialog f = new SaveFileDialog();
                f.ValidateNames = true;
                f.DefaultExt = "dlpx";
                f.AddExtension = true;
                f.Filter = string.Format(CultureInfo.CurrentCulture, "{0}|*.dlpx", Localizable.LabelDesignerFormat);
                f.InitialDirectory = m_SavePath;
                DialogResult dr = f.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    // The selection is cleared before serializing, which also resets the toolbar
                    // options.
                    this.ClearSelection();
                    // The label takes the file's name, and the next line stores its folder in
                    // m_SavePath. A later Save therefore combines the two back into this same
                    // path.
                    m_CurrentLabel.Name = Path.GetFileName(f.FileName);
                    lblLabelName.Text = m_CurrentLabel.Name;
                    this.serializeControl(typeof(cPanel), m_CurrentLabel, f.FileName);
                    m_Saved = true;
                    m_SavePath = (new FileInfo(f.FileName)).DirectoryName;
                    return 1;
                }
                else if (dr == DialogResult.Cancel) return -1;
            }
            return 0;
        }
        /// <summary>
        /// Returns 1 when saved or already saved, 0 when there is no label, and -1 when writing
        /// fails or a fallback Save As is cancelled.
        /// </summary>
        public int Save()
        {
            int retVal;
			// An unsaved label is rewritten in place only if a file already exists at m_SavePath
			// joined with its name. Otherwise the call falls through to SaveAs, whose 1, 0 or -1
			// is returned directly. For example, a new untitled label has no file there, so the
			// Save As dialog opens.
			if (m_CurrentLabel != null && !m_Saved)
			{
				if (File.Exists(Path.Combine(m_SavePath, m_CurrentLabel.Name)))
				{
					try
					{
						this.serializeControl(typeof(cPanel), m_CurrentLabel, Path.Combine(m_SavePath, m_CurrentLabel.Name));
                        statusBlink(string.Format(CultureInfo.CurrentCulture, Localizable.LabelSavedFormatted, Path.Combine(m_SavePath, m_CurrentLabel.Name)));
						m_Saved = true;
						retVal = 1;
					}
					catch (Exception ex)
					{
						// Any serialization error is shown and returns -1, and m_Saved stays
						// false. serializeControl has shown its own message for an XmlSerializer
						// failure.
						if (!(ex is InvalidOperationException))
							MessageBox.Show(ex.Message);
						retVal = -1;
					}
				}
                else return this.SaveAs();
            }
            else if (m_Saved) return 1;
            else
                retVal = 0;

			return retVal;
        }
        public int AskSave()
        {
            // Prompts only when a label is loaded and unsaved. Yes returns Save's result, No
            // returns 0 without writing, and any other answer returns -1. With nothing to ask, it
            // returns 1 when the label is saved and 0 when there is no label.
            if (m_CurrentLabel != null && !m_Saved)
            {
                DialogResult dr = this.MessageBox.Show(Localizable.SaveChangesPrompt, m_CurrentLabel.Name, MessageBoxButtons.YesNoCancel);
                BringToFront();
                if (dr == DialogResult.Yes)
                {
                    return this.Save();
                }
                else if (dr == DialogResult.No)
                    return 0;
                else
                    return -1;

            }
            else if (m_Saved) return 1;
            else
                return 0;
        }

	}
}

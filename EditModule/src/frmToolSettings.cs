/*
 * A modal settings dialog that edits a drawn element's font, foreground and background colours,
 * transparent and negative flags, position and size, with an optional data tab. Every font control
 * (family list, style list, size box, underline and strikethrough boxes) drops the cached m_Font
 * and invalidates the preview panel, whose Paint handler rebuilds the font from the current
 * control values. OK forces that repaint and closes only if a font could be built. Position, size
 * and font size are kept internally in hundredths of an inch, while the text boxes show them in
 * the unit picked in cbUnits. Changing the unit reads the boxes through the previous unit and then
 * rewrites them in the new one.
 */
using System;
using System.Text;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Globalization;

using oblavia;
using Norlanex.Windows.Controls;

namespace EditModule
{
	public class frmToolSettings : System.Windows.Forms.Form
	{
		private Norlanex.Windows.Controls.cFontListBox flbFonts;
		private System.Windows.Forms.ListBox lbStyles;
		private System.Windows.Forms.ComboBox cmbSizes;
		private System.Windows.Forms.Label lblPreview;
		private System.Windows.Forms.Panel pnlPreview;
		private System.Windows.Forms.Panel pnlDlgButtons;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.TabControl tabProperties;
		private System.Windows.Forms.TabPage tpFont;
		private System.Windows.Forms.TabPage tabPosition;
		private System.Windows.Forms.Label lblFontSize;
		private System.Windows.Forms.Label lblFontStyle;
		private System.Windows.Forms.Label lblFontFamily;
		private System.Windows.Forms.CheckBox chkStrikethrough;
		private System.Windows.Forms.CheckBox chkUnderline;
		private System.Windows.Forms.CheckBox chkNegative;
		private System.Windows.Forms.CheckBox chkTransparent;
		private System.Windows.Forms.Label lblConversion;
		private System.Windows.Forms.ComboBox cbUnits;
		private System.Windows.Forms.Label lblUnits;
		private System.Windows.Forms.TextBox txtWidth;
		private System.Windows.Forms.TextBox txtHeight;
		private System.Windows.Forms.Label lblHeight;
		private System.Windows.Forms.Label lblWidth;
		private System.Windows.Forms.TextBox txtYPosition;
		private System.Windows.Forms.TextBox txtXPosition;
		private System.Windows.Forms.Label lblY;
		private System.Windows.Forms.Label lblX;
		private System.Windows.Forms.Button btnBackColor;
		private System.Windows.Forms.Button btnForeColor;
		private System.Windows.Forms.Label lblBackgroundColor;
		private System.Windows.Forms.Label lblForegroundColor;
		private System.Windows.Forms.TabPage tabData;
		private System.Windows.Forms.DataGridView dgvData;
		private System.Windows.Forms.DataGridViewTextBoxColumn dgvtextboxcolumnBarcodeData;
		private System.Windows.Forms.ToolStrip tsData;
		private System.Windows.Forms.ToolStripButton tsbtnUp;
		private System.Windows.Forms.ToolStripButton tsbtnDown;
		private System.Windows.Forms.ToolStripButton btnDeleteItem;
	    private ToolStripButton tsbMultiLine;
	    private TableLayoutPanel tlpUnits;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Family currently chosen in the font list. The style list filler and the underline and
		/// strikethrough handlers call IsStyleAvailable on it, so the constructor seeds it from the
		/// form's own font before any font is selected.
		/// </summary>
		protected FontFamily m_FontFamily = null;
		/// <summary>
		/// Cached preview font, where null means "rebuild on the next paint". It stays null after a
		/// paint if the size text gives no usable size, and btnOK_Click relies on that to refuse to
		/// close.
		/// </summary>
		protected Font m_Font = null;
		/// <summary>
		/// Base style taken from lbStyles. Each paint ORs in or masks out the underline and
		/// strikeout bits from the check boxes.
		/// </summary>
		protected FontStyle m_FontStyle;
		protected float m_FontSize = 10;
		/// <summary>
		/// Unit the position and size boxes were showing before the current cbUnits change. It is
		/// null until the first unit change completes.
		/// </summary>
		protected MeasurementUnit m_PreviousUnit = null;
		/// <summary>
		/// Remembers the user's underline choice so it comes back after switching from a family
		/// without underline to one that has it.
		/// </summary>
		private bool m_LastUnderlineCheck = false;
		private bool m_LastStrikethroughCheck = false;
		/// <summary>
		/// Position and size in hundredths of an inch, rounded to whole numbers. The TextChanged
		/// handlers keep them in step with the boxes, and cbUnits_SelectedIndexChanged treats zero
		/// as "not converted yet".
		/// </summary>
		protected int m_NewX;
		protected int m_NewY;
		protected int m_NewWidth;
		protected int m_NewHeight;
		/// <summary>
		/// Font size in hundredths of an inch. The field is a float, but it only ever receives
		/// rounded integer values.
		/// </summary>
		protected float m_NewSize;
		
		/// <summary>
		/// Static, so the custom colours picked in one colour dialog carry over to every later
		/// dialog of every instance in the process.
		/// </summary>
		private static int[] s_CustomColors = null;
		private string m_PreviewText = "The quick brown fox jumped over the lazy dog.";
		public string PreviewText
		{
			get
			{
				return m_PreviewText;
			}
			set
			{
				m_PreviewText = value;
			}
		}

		/// <summary>
		/// tabData stays referenced by its field while removed, so it can be added back. Re-adding
		/// puts it after any pages already present.
		/// </summary>
		public bool ShowDataTab
		{
			get
			{
				return tabProperties.TabPages.Contains(tabData);
			}
			set
			{
				if(value)
				{
					if(!tabProperties.TabPages.Contains(tabData))
					{
						tabProperties.TabPages.Add(tabData);
					}
				}
				else
				{
					if(tabProperties.TabPages.Contains(tabData))
					{
						tabProperties.TabPages.Remove(tabData);
					}
				}
			}	
		}

		/// <summary>
		/// Disabling only greys out the text box. m_NewX still holds whatever value was last
		/// converted.
		/// </summary>
		public bool AllowXPositionChange
		{
			get
			{
				return txtXPosition.Enabled;
			}
			set
			{
				txtXPosition.Enabled = value;
			}
		}
		public bool AllowYPositionChange
		{
			get
			{
				return txtYPosition.Enabled;
			}
			set
			{
				txtYPosition.Enabled = value;
			}
		}
		public bool AllowWidthChange
		{
			get
			{
				return txtWidth.Enabled;
			}
			set
			{
				txtWidth.Enabled = value;
			}
		}
		public bool AllowHeightChange
		{
			get
			{
				return txtHeight.Enabled;
			}
			set
			{
				txtHeight.Enabled = value;
			}
		}
		/// <summary>
		/// The getter can return null after any font control change until the preview repaints. In
		/// the setter, a name missing from the list gives index -1, which
		/// flbFonts_SelectedIndexChanged ignores.
		/// </summary>
		public Font SettingFont
		{
			get
			{
				return m_Font;
			}
			set
			{
				//This triggers the fontsselectindexchanged event
				flbFonts.SelectedIndex = flbFonts.Items.IndexOf(value.Name);
				flbFonts.TopIndex = flbFonts.SelectedIndex;
				// lbStyles never holds underline or strikeout, so those bits are stripped before
				// the lookup; they are applied through the check boxes below.
				lbStyles.SelectedIndex = lbStyles.Items.IndexOf(value.Style & ~(FontStyle.Underline | FontStyle.Strikeout));
				// Raises cmbSizes_TextChanged, and the text is read later in whatever unit cbUnits
				// is showing.
				cmbSizes.Text = value.Size.ToString(CultureInfo.CurrentCulture);
				// The check boxes are only ever set here, never cleared, so a box that was already
				// checked stays checked.
				if ((value.Style & FontStyle.Underline) == FontStyle.Underline)
				{
					chkUnderline.Checked = true;
				}
				if ((value.Style & FontStyle.Strikeout) == FontStyle.Strikeout)
				{
					chkStrikethrough.Checked = true;
				}
			}
		}
		/// <summary>
		/// The setter writes each box in the selected unit, and each write fires its TextChanged
		/// handler, which converts back into the fields. The getter therefore returns values
		/// rounded to whole hundredths. Example: X = 150 with a unit whose PointsPerInch is 72
		/// becomes "108", and 108 / 72 * 100 gives 150 again.
		/// </summary>
		public Rectangle SettingPosition
		{
			get
			{
				return new Rectangle(m_NewX, m_NewY, m_NewWidth, m_NewHeight);
			}
			set
			{
				txtXPosition.Text = MeasurementUnit.Convert(value.X, MeasurementUnits.HundredthInch, cbUnits.SelectedItem as MeasurementUnit).ToString(CultureInfo.CurrentCulture);
				txtYPosition.Text = MeasurementUnit.Convert(value.Y, MeasurementUnits.HundredthInch, cbUnits.SelectedItem as MeasurementUnit).ToString(CultureInfo.CurrentCulture);
				txtWidth.Text = MeasurementUnit.Convert(value.Width, MeasurementUnits.HundredthInch, cbUnits.SelectedItem as MeasurementUnit).ToString(CultureInfo.CurrentCulture);
				txtHeight.Text = MeasurementUnit.Convert(value.Height, MeasurementUnits.HundredthInch, cbUnits.SelectedItem as MeasurementUnit).ToString(CultureInfo.CurrentCulture);
			}
		}
		/// <summary>
		/// No separate field exists: the colour lives in the swatch button's BackColor, which Paint
		/// reads directly.
		/// </summary>
		public Color SettingForeColor
		{
			get
			{
				return btnForeColor.BackColor;
			}
			set
			{
				btnForeColor.BackColor = value;
			}
		}
		public Color SettingBackColor
		{
			get
			{
				return btnBackColor.BackColor;
			}
			set
			{
				btnBackColor.BackColor = value;
			}
		}
		/// <summary>
		/// Setting this fires chkTransparent_CheckStateChanged, which updates the preview panel.
		/// </summary>
		public CheckState SettingTransparent
		{
			get
			{
				return chkTransparent.CheckState;
			}
			set
			{
				chkTransparent.CheckState = value;
			}
		}
		public CheckState SettingNegative
		{
			get
			{
				return chkNegative.CheckState;
			}
			set
			{
				chkNegative.CheckState = value;
			}
		}
		
		#region Constructor/Destructor
		/// <summary>
		/// Requires GetStandardUnits to return at least six units, because index 5 is selected here
		/// and cbUnits_SelectedIndexChanged also reads Items[1] and Items[5].
		/// </summary>
		public frmToolSettings()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// m_Font is always null at this point because of its field initializer, so the form's
			// font seeds the family, size and style.
			if(m_Font == null)
			{
				m_Font = this.Font;
				m_FontFamily = m_Font.FontFamily;
				m_FontSize = m_Font.Size;
				m_FontStyle = m_Font.Style;
			}
			foreach(MeasurementUnit unit in MeasurementUnit.GetStandardUnits())
			{
				this.cbUnits.Items.Add(unit);
			}
			// Fires cbUnits_SelectedIndexChanged. With every m_New* still zero, it converts the
			// empty boxes and fills the size suggestions for the chosen unit.
			cbUnits.SelectedIndex = 5;
			// Set after the unit change so that "10" replaces the size text that
			// ConvertSizeToCurrentUnit wrote.
			cmbSizes.Text = "10";

			// The minimum size does not seem to apply under Mono so we set the minimum
			// size through code to work around the issue
			if (MonoSupport.IsRunningOnMono) 
			{
				this.MinimumSize = this.Size;
			}
		}
		
	    protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion		

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout. Most sizes, positions and captions come from the form's resources, and
		/// all the event handlers used below are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmToolSettings));
			this.lbStyles = new System.Windows.Forms.ListBox();
			this.cmbSizes = new System.Windows.Forms.ComboBox();
			this.lblPreview = new System.Windows.Forms.Label();
			this.pnlPreview = new System.Windows.Forms.Panel();
			this.pnlDlgButtons = new System.Windows.Forms.Panel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.tabProperties = new System.Windows.Forms.TabControl();
			this.tpFont = new System.Windows.Forms.TabPage();
			this.lblBackgroundColor = new System.Windows.Forms.Label();
			this.lblForegroundColor = new System.Windows.Forms.Label();
			this.btnBackColor = new System.Windows.Forms.Button();
			this.btnForeColor = new System.Windows.Forms.Button();
			this.chkStrikethrough = new System.Windows.Forms.CheckBox();
			this.chkUnderline = new System.Windows.Forms.CheckBox();
			this.chkNegative = new System.Windows.Forms.CheckBox();
			this.chkTransparent = new System.Windows.Forms.CheckBox();
			this.lblFontSize = new System.Windows.Forms.Label();
			this.lblFontStyle = new System.Windows.Forms.Label();
			this.lblFontFamily = new System.Windows.Forms.Label();
			this.flbFonts = new Norlanex.Windows.Controls.cFontListBox();
			this.tabPosition = new System.Windows.Forms.TabPage();
			this.txtWidth = new System.Windows.Forms.TextBox();
			this.txtHeight = new System.Windows.Forms.TextBox();
			this.lblHeight = new System.Windows.Forms.Label();
			this.lblWidth = new System.Windows.Forms.Label();
			this.txtYPosition = new System.Windows.Forms.TextBox();
			this.txtXPosition = new System.Windows.Forms.TextBox();
			this.lblY = new System.Windows.Forms.Label();
			this.lblX = new System.Windows.Forms.Label();
			this.tabData = new System.Windows.Forms.TabPage();
			this.dgvData = new System.Windows.Forms.DataGridView();
			this.dgvtextboxcolumnBarcodeData = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tsData = new System.Windows.Forms.ToolStrip();
			this.tsbtnUp = new System.Windows.Forms.ToolStripButton();
			this.tsbtnDown = new System.Windows.Forms.ToolStripButton();
			this.btnDeleteItem = new System.Windows.Forms.ToolStripButton();
			this.tsbMultiLine = new System.Windows.Forms.ToolStripButton();
			this.lblConversion = new System.Windows.Forms.Label();
			this.cbUnits = new System.Windows.Forms.ComboBox();
			this.lblUnits = new System.Windows.Forms.Label();
			this.tlpUnits = new System.Windows.Forms.TableLayoutPanel();
			this.pnlDlgButtons.SuspendLayout();
			this.tabProperties.SuspendLayout();
			this.tpFont.SuspendLayout();
			this.tabPosition.SuspendLayout();
			this.tabData.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
			this.tsData.SuspendLayout();
			this.tlpUnits.SuspendLayout();
			this.SuspendLayout();
			// 
			// lbStyles
			// 
			this.lbStyles.FormattingEnabled = true;
			resources.ApplyResources(this.lbStyles, "lbStyles");
			this.lbStyles.Name = "lbStyles";
			this.lbStyles.SelectedIndexChanged += new System.EventHandler(this.lbStyles_SelectedIndexChanged);
			// 
			// cmbSizes
			// 
			this.cmbSizes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
			this.cmbSizes.FormattingEnabled = true;
			resources.ApplyResources(this.cmbSizes, "cmbSizes");
			this.cmbSizes.Name = "cmbSizes";
			this.cmbSizes.TextChanged += new System.EventHandler(this.cmbSizes_TextChanged);
			// 
			// lblPreview
			// 
			resources.ApplyResources(this.lblPreview, "lblPreview");
			this.lblPreview.Name = "lblPreview";
			// 
			// pnlPreview
			// 
			resources.ApplyResources(this.pnlPreview, "pnlPreview");
			this.pnlPreview.BackColor = System.Drawing.SystemColors.Window;
			this.pnlPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlPreview.Name = "pnlPreview";
			this.pnlPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlPreview_Paint);
			// 
			// pnlDlgButtons
			// 
			this.pnlDlgButtons.Controls.Add(this.btnCancel);
			this.pnlDlgButtons.Controls.Add(this.btnOK);
			resources.ApplyResources(this.pnlDlgButtons, "pnlDlgButtons");
			this.pnlDlgButtons.Name = "pnlDlgButtons";
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// tabProperties
			// 
			this.tabProperties.Controls.Add(this.tpFont);
			this.tabProperties.Controls.Add(this.tabPosition);
			this.tabProperties.Controls.Add(this.tabData);
			resources.ApplyResources(this.tabProperties, "tabProperties");
			this.tabProperties.Name = "tabProperties";
			this.tabProperties.SelectedIndex = 0;
			// 
			// tpFont
			// 
			this.tpFont.Controls.Add(this.lblBackgroundColor);
			this.tpFont.Controls.Add(this.lblForegroundColor);
			this.tpFont.Controls.Add(this.btnBackColor);
			this.tpFont.Controls.Add(this.btnForeColor);
			this.tpFont.Controls.Add(this.chkStrikethrough);
			this.tpFont.Controls.Add(this.chkUnderline);
			this.tpFont.Controls.Add(this.chkNegative);
			this.tpFont.Controls.Add(this.chkTransparent);
			this.tpFont.Controls.Add(this.lblFontSize);
			this.tpFont.Controls.Add(this.lblFontStyle);
			this.tpFont.Controls.Add(this.lblFontFamily);
			this.tpFont.Controls.Add(this.flbFonts);
			this.tpFont.Controls.Add(this.lbStyles);
			this.tpFont.Controls.Add(this.pnlPreview);
			this.tpFont.Controls.Add(this.cmbSizes);
			this.tpFont.Controls.Add(this.lblPreview);
			resources.ApplyResources(this.tpFont, "tpFont");
			this.tpFont.Name = "tpFont";
			this.tpFont.UseVisualStyleBackColor = true;
			// 
			// lblBackgroundColor
			// 
			resources.ApplyResources(this.lblBackgroundColor, "lblBackgroundColor");
			this.lblBackgroundColor.Name = "lblBackgroundColor";
			// 
			// lblForegroundColor
			// 
			resources.ApplyResources(this.lblForegroundColor, "lblForegroundColor");
			this.lblForegroundColor.Name = "lblForegroundColor";
			// 
			// btnBackColor
			// 
			this.btnBackColor.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.btnBackColor, "btnBackColor");
			this.btnBackColor.Name = "btnBackColor";
			this.btnBackColor.UseVisualStyleBackColor = false;
			this.btnBackColor.Click += new System.EventHandler(this.btnBackColor_Click);
			// 
			// btnForeColor
			// 
			this.btnForeColor.BackColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.btnForeColor, "btnForeColor");
			this.btnForeColor.Name = "btnForeColor";
			this.btnForeColor.UseVisualStyleBackColor = false;
			this.btnForeColor.Click += new System.EventHandler(this.btnForeColor_Click);
			// 
			// chkStrikethrough
			// 
			resources.ApplyResources(this.chkStrikethrough, "chkStrikethrough");
			this.chkStrikethrough.Name = "chkStrikethrough";
			this.chkStrikethrough.UseVisualStyleBackColor = true;
			this.chkStrikethrough.CheckedChanged += new System.EventHandler(this.chkStrikethrough_CheckedChanged);
			// 
			// chkUnderline
			// 
			resources.ApplyResources(this.chkUnderline, "chkUnderline");
			this.chkUnderline.Name = "chkUnderline";
			this.chkUnderline.UseVisualStyleBackColor = true;
			this.chkUnderline.CheckedChanged += new System.EventHandler(this.chkUnderline_CheckedChanged);
			// 
			// chkNegative
			// 
			resources.ApplyResources(this.chkNegative, "chkNegative");
			this.chkNegative.Name = "chkNegative";
			this.chkNegative.UseVisualStyleBackColor = true;
			this.chkNegative.CheckStateChanged += new System.EventHandler(this.chkNegative_CheckStateChanged);
			// 
			// chkTransparent
			// 
			resources.ApplyResources(this.chkTransparent, "chkTransparent");
			this.chkTransparent.Name = "chkTransparent";
			this.chkTransparent.UseVisualStyleBackColor = true;
			this.chkTransparent.CheckStateChanged += new System.EventHandler(this.chkTransparent_CheckStateChanged);
			// 
			// lblFontSize
			// 
			resources.ApplyResources(this.lblFontSize, "lblFontSize");
			this.lblFontSize.Name = "lblFontSize";
			// 
			// lblFontStyle
			// 
			resources.ApplyResources(this.lblFontStyle, "lblFontStyle");
			this.lblFontStyle.Name = "lblFontStyle";
			// 
			// lblFontFamily
			// 
			resources.ApplyResources(this.lblFontFamily, "lblFontFamily");
			this.lblFontFamily.Name = "lblFontFamily";
			// 
			// flbFonts
			// 
			this.flbFonts.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.flbFonts.FormattingEnabled = true;
			resources.ApplyResources(this.flbFonts, "flbFonts");
			this.flbFonts.Name = "flbFonts";
			this.flbFonts.NonReadableFonts = new string[] {
				"CommercialPi BT",
				"GreekC",
				"GreekS",
				"Marlett",
				"Monotype Corsiva",
				"MS Outlook",
				"Nokia PC Composer",
				"UniversalMath1 BT",
				"Symusic",
				"Symeteo",
				"Symbol",
				"Symath",
				"Symap",
				"Syastro",
				"Webdings",
				"Wingdings",
				"Wingdings 2",
				"Wingdings 3"};
			this.flbFonts.SelectedIndexChanged += new System.EventHandler(this.flbFonts_SelectedIndexChanged);
			// 
			// tabPosition
			// 
			this.tabPosition.Controls.Add(this.txtWidth);
			this.tabPosition.Controls.Add(this.txtHeight);
			this.tabPosition.Controls.Add(this.lblHeight);
			this.tabPosition.Controls.Add(this.lblWidth);
			this.tabPosition.Controls.Add(this.txtYPosition);
			this.tabPosition.Controls.Add(this.txtXPosition);
			this.tabPosition.Controls.Add(this.lblY);
			this.tabPosition.Controls.Add(this.lblX);
			resources.ApplyResources(this.tabPosition, "tabPosition");
			this.tabPosition.Name = "tabPosition";
			this.tabPosition.UseVisualStyleBackColor = true;
			// 
			// txtWidth
			// 
			resources.ApplyResources(this.txtWidth, "txtWidth");
			this.txtWidth.Name = "txtWidth";
			this.txtWidth.TextChanged += new System.EventHandler(this.txtWidth_TextChanged);
			// 
			// txtHeight
			// 
			resources.ApplyResources(this.txtHeight, "txtHeight");
			this.txtHeight.Name = "txtHeight";
			this.txtHeight.TextChanged += new System.EventHandler(this.txtHeight_TextChanged);
			// 
			// lblHeight
			// 
			resources.ApplyResources(this.lblHeight, "lblHeight");
			this.lblHeight.Name = "lblHeight";
			// 
			// lblWidth
			// 
			resources.ApplyResources(this.lblWidth, "lblWidth");
			this.lblWidth.Name = "lblWidth";
			// 
			// txtYPosition
			// 
			resources.ApplyResources(this.txtYPosition, "txtYPosition");
			this.txtYPosition.Name = "txtYPosition";
			this.txtYPosition.TextChanged += new System.EventHandler(this.txtYPosition_TextChanged);
			// 
			// txtXPosition
			// 
			resources.ApplyResources(this.txtXPosition, "txtXPosition");
			this.txtXPosition.Name = "txtXPosition";
			this.txtXPosition.TextChanged += new System.EventHandler(this.txtXPosition_TextChanged);
			// 
			// lblY
			// 
			resources.ApplyResources(this.lblY, "lblY");
			this.lblY.Name = "lblY";
			// 
			// lblX
			// 
			resources.ApplyResources(this.lblX, "lblX");
			this.lblX.Name = "lblX";
			// 
			// tabData
			// 
			this.tabData.Controls.Add(this.dgvData);
			this.tabData.Controls.Add(this.tsData);
			resources.ApplyResources(this.tabData, "tabData");
			this.tabData.Name = "tabData";
			this.tabData.UseVisualStyleBackColor = true;
			// 
			// dgvData
			// 
			this.dgvData.AllowUserToOrderColumns = true;
			this.dgvData.AllowUserToResizeColumns = false;
			this.dgvData.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.dgvData.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
			this.dgvData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.dgvtextboxcolumnBarcodeData});
			resources.ApplyResources(this.dgvData, "dgvData");
			this.dgvData.EnableHeadersVisualStyles = false;
			this.dgvData.Name = "dgvData";
			this.dgvData.RowHeadersVisible = false;
			this.dgvData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			// 
			// dgvtextboxcolumnBarcodeData
			// 
			this.dgvtextboxcolumnBarcodeData.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			resources.ApplyResources(this.dgvtextboxcolumnBarcodeData, "dgvtextboxcolumnBarcodeData");
			this.dgvtextboxcolumnBarcodeData.Name = "dgvtextboxcolumnBarcodeData";
			// 
			// tsData
			// 
			this.tsData.CanOverflow = false;
			resources.ApplyResources(this.tsData, "tsData");
			this.tsData.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsData.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.tsbtnUp,
				this.tsbtnDown,
				this.btnDeleteItem,
				this.tsbMultiLine});
			this.tsData.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
			this.tsData.Name = "tsData";
			// 
			// tsbtnUp
			// 
			this.tsbtnUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbtnUp, "tsbtnUp");
			this.tsbtnUp.Name = "tsbtnUp";
			// 
			// tsbtnDown
			// 
			this.tsbtnDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbtnDown, "tsbtnDown");
			this.tsbtnDown.Name = "tsbtnDown";
			// 
			// btnDeleteItem
			// 
			this.btnDeleteItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.btnDeleteItem, "btnDeleteItem");
			this.btnDeleteItem.Name = "btnDeleteItem";
			// 
			// tsbMultiLine
			// 
			this.tsbMultiLine.CheckOnClick = true;
			this.tsbMultiLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.tsbMultiLine, "tsbMultiLine");
			this.tsbMultiLine.Name = "tsbMultiLine";
			// 
			// lblConversion
			// 
			resources.ApplyResources(this.lblConversion, "lblConversion");
			this.lblConversion.Name = "lblConversion";
			// 
			// cbUnits
			// 
			resources.ApplyResources(this.cbUnits, "cbUnits");
			this.cbUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbUnits.FormattingEnabled = true;
			this.cbUnits.Name = "cbUnits";
			this.cbUnits.SelectedIndexChanged += new System.EventHandler(this.cbUnits_SelectedIndexChanged);
			// 
			// lblUnits
			// 
			resources.ApplyResources(this.lblUnits, "lblUnits");
			this.lblUnits.Name = "lblUnits";
			// 
			// tlpUnits
			// 
			resources.ApplyResources(this.tlpUnits, "tlpUnits");
			this.tlpUnits.Controls.Add(this.lblUnits, 0, 0);
			this.tlpUnits.Controls.Add(this.cbUnits, 1, 0);
			this.tlpUnits.Controls.Add(this.lblConversion, 2, 0);
			this.tlpUnits.Name = "tlpUnits";
			// 
			// frmToolSettings
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.tabProperties);
			this.Controls.Add(this.tlpUnits);
			this.Controls.Add(this.pnlDlgButtons);
			this.DoubleBuffered = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmToolSettings";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.pnlDlgButtons.ResumeLayout(false);
			this.tabProperties.ResumeLayout(false);
			this.tpFont.ResumeLayout(false);
			this.tpFont.PerformLayout();
			this.tabPosition.ResumeLayout(false);
			this.tabPosition.PerformLayout();
			this.tabData.ResumeLayout(false);
			this.tabData.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
			this.tsData.ResumeLayout(false);
			this.tsData.PerformLayout();
			this.tlpUnits.ResumeLayout(false);
			this.tlpUnits.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region Code
		/// <summary>
		/// Remove the database support styles from the list since they are not usable for rendering
		/// </summary>
		private void RefreshAvailableFontStyles()
		{
			// Appends without clearing, so the caller must clear lbStyles first. Enum.GetValues
			// yields only the named FontStyle members, so combined values such as Bold|Italic are
			// never listed, and underline and strikeout are left to the check boxes.
			foreach(FontStyle fontStyle in Enum.GetValues(typeof(FontStyle)))
			{
				if((fontStyle & FontStyle.Underline) != FontStyle.Underline && (fontStyle & FontStyle.Strikeout) != FontStyle.Strikeout && m_FontFamily.IsStyleAvailable(fontStyle))
				{
					lbStyles.Items.Add(fontStyle);
				}
			}
		}
		
		#region Event Handlers
			#region FontList events
			/// <summary>
			/// When the user selects a different font family, reset the list of styles and clear preview
			/// </summary>
			private void flbFonts_SelectedIndexChanged(object sender, EventArgs e)
			{
				// The index is -1 when the selection is cleared, for example by SettingFont with a
				// name not in the list.
				if(flbFonts.SelectedIndex != -1)
				{
					m_FontFamily = new FontFamily(flbFonts.SelectedItem.ToString());
					lbStyles.Items.Clear();
					chkUnderline.Enabled = m_FontFamily.IsStyleAvailable(FontStyle.Underline);
					chkStrikethrough.Enabled = m_FontFamily.IsStyleAvailable(FontStyle.Strikeout);
					// Setting Checked raises the CheckedChanged handlers. Those record the value
					// only when the family supports the style, so a forced false here leaves the
					// remembered choice intact.
					chkUnderline.Checked = chkUnderline.Enabled ? m_LastUnderlineCheck : false;
					chkStrikethrough.Checked = chkStrikethrough.Enabled ? m_LastStrikethroughCheck : false;
					RefreshAvailableFontStyles();			
					// Raises lbStyles_SelectedIndexChanged, which sets m_FontStyle to the first
					// available style.
					lbStyles.SelectedIndex = 0;
					m_Font = null;
					pnlPreview.Invalidate();
				}
			}
			#endregion

			#region Font Style List Events
			/// <summary>
			/// When the user selects a different style, reset the font and invalidate the panel
			/// </summary>
			private void lbStyles_SelectedIndexChanged(object sender, EventArgs e)
			{
				if(lbStyles.SelectedIndex != -1)
				{
					// Only the base style is taken here; Paint adds underline and strikeout.
					m_FontStyle = (FontStyle)lbStyles.SelectedItem;
					m_Font = null;
					pnlPreview.Invalidate();
				}
			}
			#endregion
			
			#region Font Size TextBox Events
			/// <summary>
			/// Every edit, even a partial number, discards the font. Paint then decides whether the
			/// text yields a usable size.
			/// </summary>
			private void cmbSizes_TextChanged(object sender, EventArgs e)
			{
				m_Font = null;
				pnlPreview.Invalidate();
			}
			#endregion
			
			#region Preview Panel Events
			private void pnlPreview_Paint(object sender, PaintEventArgs e)
			{
				// Applied on every paint, so the check boxes take effect even when m_Font is
				// rebuilt for some other reason.
				if (this.chkUnderline.Checked == true) 
				{
					m_FontStyle = (m_FontStyle | FontStyle.Underline);
				}
				else
				{			
					m_FontStyle = (m_FontStyle & (~FontStyle.Underline));
				}
				if(this.chkStrikethrough.Checked == true) 
				{
					m_FontStyle = (m_FontStyle | FontStyle.Strikeout);
				}
				else
				{			
					m_FontStyle = (m_FontStyle & (~FontStyle.Strikeout));
				}
				if(m_Font == null)
				{
					// With inches the size text is a height in inches, handed to FontSupport
					// together with the paint Graphics. Text that fails to parse leaves 0, and
					// that gives no font.
					if((this.cbUnits.SelectedItem as MeasurementUnit).Name == "Inches")
					{
						double fontSize;
						double.TryParse(cmbSizes.Text,out fontSize);
						m_Font = fontSize == 0 ? null : FontSupport.GetFontInInches(e.Graphics, m_FontFamily, m_FontStyle, fontSize);
					}
					else
					{
						float pointSize;
						float.TryParse(cmbSizes.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out pointSize);
						// Converts the size from the selected unit to points. Example: with
						// PointsPerInch 72, "10" stays 10 points; with PointsPerInch 100, "50"
						// becomes 36 points. Zero, negative or unparsable text leaves m_Font null.
						pointSize = pointSize / (this.cbUnits.SelectedItem as MeasurementUnit).PointsPerInch * 72F;
						m_Font = pointSize <= 0 ? null : new Font(m_FontFamily, pointSize, m_FontStyle);
					}
				}
				if(m_Font != null)
				{
					// When chkNegative is checked, both colours are replaced by their Negative()
					// forms. The text is drawn from the top-left corner with no wrapping.
					e.Graphics.Clear(chkNegative.Checked ? this.btnBackColor.BackColor.Negative() : this.btnBackColor.BackColor);
					using(Brush br = new SolidBrush(chkNegative.Checked ? this.btnForeColor.BackColor.Negative() : this.btnForeColor.BackColor))
					{
						e.Graphics.DrawString(m_PreviewText,m_Font, br, Point.Empty);		
					}
				}
			}
			#endregion	
		
			#region Dialog Button Events
			private void btnForeColor_Click(object sender, EventArgs e)
			{
				// A new dialog is made on each click and seeded with the shared custom colours.
				// They are written back only on OK.
				ColorDialog dlgColor = new ColorDialog();
				dlgColor.CustomColors = s_CustomColors;

				if(dlgColor.ShowDialog() == DialogResult.OK)
				{
					lock(this) { s_CustomColors = dlgColor.CustomColors; }
					// Updates both the swatch, which SettingForeColor returns, and the panel's
					// ForeColor.
					btnForeColor.BackColor = pnlPreview.ForeColor = dlgColor.Color;
					pnlPreview.Invalidate();
				}
			}
			
			private void btnBackColor_Click(object sender, EventArgs e)
			{
				ColorDialog dlgColor = new ColorDialog();
				dlgColor.CustomColors = s_CustomColors;

				if(dlgColor.ShowDialog() == DialogResult.OK)
				{
					lock(this) { s_CustomColors = dlgColor.CustomColors; }
					// Updates both the swatch, which SettingBackColor returns, and the panel's
					// BackColor.
					btnBackColor.BackColor = pnlPreview.BackColor = dlgColor.Color;
					pnlPreview.Invalidate();
				}
			}

			private void chkUnderline_CheckedChanged(object sender, EventArgs e)
			{
				// Skips recording when the family lacks underline, so the forced uncheck in
				// flbFonts_SelectedIndexChanged does not overwrite m_LastUnderlineCheck.
				if(m_FontFamily.IsStyleAvailable(FontStyle.Underline))
				{
					m_LastUnderlineCheck = chkUnderline.Checked;
					m_Font = null;
					pnlPreview.Invalidate();
				}
			}
			private void chkStrikethrough_CheckedChanged(object sender, EventArgs e)
			{
				// Same guard as for underline, so m_LastStrikethroughCheck survives families
				// without strikeout.
				if(m_FontFamily.IsStyleAvailable(FontStyle.Strikeout)) 
				{
					m_LastStrikethroughCheck = chkStrikethrough.Checked;
					m_Font = null;
					pnlPreview.Invalidate();
				}
			}
			private void btnOK_Click(object sender, System.EventArgs e)
			{
				// Repaint now so m_Font is rebuilt from the current choices; the preview only
				// paints while its tab is shown.
				tabProperties.SelectedTab = tpFont;
				pnlPreview.Refresh();
				// Still null means the size text gave no usable font, so the dialog stays open
				// with the size box focused.
				if(m_Font == null)
				{
					cmbSizes.Focus();
					return;
				}
				// Setting DialogResult on a modal form closes it, and the caller then reads the
				// Setting* properties.
				DialogResult = DialogResult.OK;
			}
		#endregion
		private void chkTransparent_CheckStateChanged(object sender, EventArgs e)
		{
			// Changes only the panel's own BackColor. The stored background colour in btnBackColor
			// is left unchanged.
			pnlPreview.BackColor = chkTransparent.Checked ? Color.White : btnBackColor.BackColor;
			pnlPreview.Invalidate();
		}

		private void chkNegative_CheckStateChanged(object sender, EventArgs e)
		{
			// Paint reads chkNegative itself, so a repaint is all that is needed.
			pnlPreview.Invalidate();
		}
		#endregion

		#region Unit/Conversion
		/// <summary>
		/// Runs after SelectedItem already holds the new unit. The box texts are first read through
		/// m_PreviousUnit, the unit they are displayed in, into the hundredth fields. A field that
		/// is still zero is instead read through Items[1], or Items[5] for the size. Example:
		/// height "144" with a previous PointsPerInch of 72 gives 200; a new PointsPerInch of 1
		/// then shows "2".
		/// </summary>
		private void cbUnits_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cbUnits.SelectedIndex != -1)
			{
				lblConversion.Text = ((MeasurementUnit)cbUnits.SelectedItem).GetPointsPerInchText();
				if (m_NewHeight == 0) //If this is first attempt to convert units convert to inches.
				{
					ConvertHeight((MeasurementUnit)cbUnits.Items[1]);
				}
				else if (m_PreviousUnit != null) //Converted units before so convert to old unit.
				{
					ConvertHeight(m_PreviousUnit);
				}
				if (m_NewWidth == 0)
				{
					ConvertWidth((MeasurementUnit)cbUnits.Items[1]);
				}
				else if (m_PreviousUnit != null) //Converted units before so convert to old unit.
				{
					ConvertWidth(m_PreviousUnit);
				}
				if (m_NewX == 0)
				{
					ConvertX((MeasurementUnit)cbUnits.Items[1]);
				}
				else if (m_PreviousUnit != null) //Converted units before so convert to old unit.
				{	
					ConvertX(m_PreviousUnit);
				}
				if (m_NewY == 0)
				{
					ConvertY((MeasurementUnit)cbUnits.Items[1]);
				}
				else if (m_PreviousUnit != null) //Converted units before so convert to old unit.
				{
					ConvertY(m_PreviousUnit);
				}
				if(m_NewSize == 0)
				{
					ConvertSize((MeasurementUnit)cbUnits.Items[5]);
				}
				else if (m_PreviousUnit != null) //Converted units before so convert to old unit.
				{
					ConvertSize(m_PreviousUnit);
				}
				//Now convert based on new unit.
				ConvertHeightToCurrentUnit();
				ConvertWidthToCurrentUnit();
				ConvertXToCurrentUnit();
				ConvertYToCurrentUnit();
				ConvertSizeToCurrentUnit();
				// Only the unit names Inches and Points get new size suggestions; any other unit
				// keeps the previous list.
				if((cbUnits.SelectedItem as MeasurementUnit).Name == "Inches")
				{
					cmbSizes.Items.Clear();
					cmbSizes.Items.Add(".5");
					cmbSizes.Items.Add(".75");
					cmbSizes.Items.Add("1");
					cmbSizes.Items.Add("1.5");
					cmbSizes.Items.Add("2");
					cmbSizes.Items.Add("3");
					cmbSizes.Items.Add("4");
				}
				else if((cbUnits.SelectedItem as MeasurementUnit).Name == "Points")
				{
					cmbSizes.Items.Clear();
					cmbSizes.Items.Add("8");
					cmbSizes.Items.Add("9");
					cmbSizes.Items.Add("10");
					cmbSizes.Items.Add("11");
					cmbSizes.Items.Add("12");
					cmbSizes.Items.Add("14");
					cmbSizes.Items.Add("16");
					cmbSizes.Items.Add("18");
					cmbSizes.Items.Add("20");
					cmbSizes.Items.Add("22");
					cmbSizes.Items.Add("24");
					cmbSizes.Items.Add("26");
					cmbSizes.Items.Add("28");
					cmbSizes.Items.Add("36");
					cmbSizes.Items.Add("48");
					cmbSizes.Items.Add("72");
				}
				//Update m_PreviousUnit
				m_PreviousUnit = cbUnits.SelectedItem as MeasurementUnit;
			}
		}

		/// <summary>
		/// Unparsable text gives 0, and the sign is dropped. Convert.ToInt32 rounds halves to even
		/// and throws on overflow or NaN; that returns false and leaves m_NewHeight unchanged.
		/// Example: "36" with PointsPerInch 72 gives 50.
		/// </summary>
		private bool ConvertHeight(MeasurementUnit mUnit)
		{
			if (cbUnits.SelectedIndex != -1)
			{
				float height;
				float.TryParse(txtHeight.Text, out height);
				height = (Math.Abs(height) / mUnit.PointsPerInch * 100F);
				try
				{
					m_NewHeight = Convert.ToInt32(height);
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
		/// Writing the text fires txtHeight_TextChanged, which converts it straight back into
		/// m_NewHeight.
		/// </summary>
		private bool ConvertHeightToCurrentUnit()
		{
			if (cbUnits.SelectedIndex != -1)
			{
				try
				{
					txtHeight.Text = ((float)m_NewHeight / 100F * ((MeasurementUnit)cbUnits.SelectedItem).PointsPerInch).ToString(CultureInfo.CurrentCulture);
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
		/// Like ConvertHeight, the sign is dropped, so a negative width is stored as positive.
		/// </summary>
		private bool ConvertWidth(MeasurementUnit mUnit)
		{
			if (cbUnits.SelectedIndex != -1)
			{
				float width;
				float.TryParse(txtWidth.Text, out width);
				width = (Math.Abs(width) / mUnit.PointsPerInch * 100F);
				try
				{
					m_NewWidth = Convert.ToInt32(width);
				}
				catch
				{ 
					return false;
				}
				return true;
			}
			return false;
		}
		private bool ConvertWidthToCurrentUnit()
		{
			if (cbUnits.SelectedIndex != -1)
			{
				try
				{
					txtWidth.Text = ((float)m_NewWidth / 100F * ((MeasurementUnit)cbUnits.SelectedItem).PointsPerInch).ToString(CultureInfo.CurrentCulture);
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
		/// Unlike width and height, the sign is kept, so "-36" with PointsPerInch 72 gives -50.
		/// </summary>
		private bool ConvertX(MeasurementUnit mUnit)
		{
			if (cbUnits.SelectedIndex != -1)
			{
				float x;
				float.TryParse(txtXPosition.Text, out x);
				x = (x / mUnit.PointsPerInch * 100F);
				try
				{
					m_NewX = Convert.ToInt32(x);
				}
				catch
				{ 
					return false;
				}
				return true;
			}
			return false;
		}
		private bool ConvertXToCurrentUnit()
		{
			if (cbUnits.SelectedIndex != -1)
			{
				try
				{
					txtXPosition.Text = ((float)m_NewX / 100F * ((MeasurementUnit)cbUnits.SelectedItem).PointsPerInch).ToString(CultureInfo.CurrentCulture);
				}
				catch
				{
					return false;
				}
				return true;
			}
			return false;
		}
		private bool ConvertY(MeasurementUnit mUnit)
		{
			if (cbUnits.SelectedIndex != -1)
			{
				float y;
				float.TryParse(txtYPosition.Text, out y);
				y = (y / mUnit.PointsPerInch * 100F);
				try
				{
					m_NewY = Convert.ToInt32(y);
				}
				catch
				{ 
					return false;
				}
				return true;
			}
			return false;
		}
		private bool ConvertYToCurrentUnit()
		{
			if (cbUnits.SelectedIndex != -1)
			{
				try
				{
					txtYPosition.Text = ((float)m_NewY / 100F * ((MeasurementUnit)cbUnits.SelectedItem).PointsPerInch).ToString(CultureInfo.CurrentCulture);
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
		/// Rounding to whole hundredths can shift the size. Example: "10" with PointsPerInch 72
		/// gives 13.89, rounded to 14, which ConvertSizeToCurrentUnit shows as 10.08.
		/// </summary>
		private bool ConvertSize(MeasurementUnit mUnit)
		{
			if (cbUnits.SelectedIndex != -1)
			{
				float fontSize;
				float.TryParse(cmbSizes.Text, out fontSize);
				fontSize = (fontSize / mUnit.PointsPerInch * 100F);
				try
				{
					this.m_NewSize = Convert.ToInt32(fontSize);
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
		/// Writing cmbSizes.Text fires cmbSizes_TextChanged, which drops m_Font and repaints the
		/// preview.
		/// </summary>
		private bool ConvertSizeToCurrentUnit()
		{
			if (cbUnits.SelectedIndex != -1)
			{
				try
				{
					this.cmbSizes.Text = (this.m_NewSize / 100F * ((MeasurementUnit)cbUnits.SelectedItem).PointsPerInch).ToString(CultureInfo.CurrentCulture);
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
		/// Keeps m_NewX in step with typing, using the unit now selected, and that is what
		/// SettingPosition returns.
		/// </summary>
		private void txtXPosition_TextChanged(object sender, EventArgs e)
		{
			if(cbUnits.SelectedIndex != -1)
			{
				ConvertX((MeasurementUnit)cbUnits.SelectedItem);
			}
		}
	
		private void txtYPosition_TextChanged(object sender, EventArgs e)
		{
			if(cbUnits.SelectedIndex != -1)
			{
				ConvertY((MeasurementUnit)cbUnits.SelectedItem);
			}
		}

		private void txtWidth_TextChanged(object sender, EventArgs e)
		{
			if(cbUnits.SelectedIndex != -1)
			{
				ConvertWidth((MeasurementUnit)cbUnits.SelectedItem);
			}
		}

		private void txtHeight_TextChanged(object sender, EventArgs e)
		{
			if(cbUnits.SelectedIndex != -1)
			{
				ConvertHeight((MeasurementUnit)cbUnits.SelectedItem);
			}
		}
		
		public void SetUnit(MeasurementUnit unit)
		{
			cbUnits.SelectedItem = unit;
		}
		
		/// <summary>
		/// Matches by name, ignoring case, and selects the first match only. Without a match the
		/// selection and the stored values stay as they were.
		/// </summary>
		public void SetUnit(RulerUI.RulerUnit unit)
		{
			foreach (MeasurementUnit item in cbUnits.Items)
			{
				if (string.Equals(unit.Name, item.Name, StringComparison.CurrentCultureIgnoreCase))
				{
					cbUnits.SelectedItem = item;
					break;
				}
			}
		}
		#endregion
		#endregion
	}
}

/*
 * Hosts a hazard-label editor: product rows come from an IGhsDatabase into m_ProductIds, and the
 * row at m_RecordIndex of their sorted, filtered DefaultView is loaded as m_GhsLabel. Label
 * templates are read from embedded XML resources and grouped by size into families, whose variants
 * differ by hazard symbol count. The checked style is deserialized into a cPanel shown inside
 * pbLabel. RefreshViewLabelElements copies m_GhsLabel into that panel's named child controls. In
 * Edit and New modes, TextBoxes and ComboBoxes laid over the same spots write user input back into
 * m_GhsLabel. Printing and export fill a second panel, m_PrintLabel, the same way through
 * SelectPrintLabel, and mode changes go through SetDisplayMode, which uses m_IsSaved to decide
 * whether to prompt first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Reflection;
using oblavia;
using oblavia.Ghs.Core;
using oblavia.Ghs.Osha.Properties;
using printlib;
using EditModule;

namespace oblavia.Ghs.Osha
{
	public class frmMain : Form
	{
		#region Declarations

		/// <summary>
		/// PrintAll appends the row count of m_ProductIds and " labels?" to this text, so for 12
		/// rows the question ends "print all 12 labels?".
		/// </summary>
		private const string Q_PRINT_ALL = "Are you sure you want to print all ";
		private const string DEL_RECORD = "Are you sure you want to delete the record for ";
		private const string TOOLONG_FORMAT = "{0} is too long for the available space.";
		/// <summary>
		/// Filled with the element name as {0} and the label language's name as {1};
		/// CheckViewLabelElements then appends the languages that do have the text, separated by
		/// commas.
		/// </summary>
		private const string MISSING_TRANSLATION_FORMAT = "{0} element is missing {1} translation. Translations exist in: ";

        private const string ENTER_PRODUCT_NAME = "Please enter a name for the product.";
        private const string SELECT_SUPPLIER = "Please select a supplier for the product.";
        private const string MISSING_REQUIRED = "Missing required information";

        /// <summary>
        /// Shown when print validation reports MajorText; that case cancels printing without
        /// offering a choice.
        /// </summary>
        private const string TOOLONG = "The information provided is too long for the label. Please have the Competent Authority review and author the label for facility-specific accuracy.";
		/// <summary>
		/// Save fills {0} with txtPrecaution.MaxLength, which the designer sets to 2048, and
		/// refuses to save a longer precautionary text.
		/// </summary>
		private const string PSTATES_TOOLONG_FORMAT = "The precautionary statements exceed the maximum allowed length ({0}).";
		private const string INVALID_INFO = "Invalid information provided";

		/// <summary>
		/// Style names that contain this text are standalone templates listed on their own. Every
		/// other style is grouped into a size family whose variants are picked by hazard symbol
		/// count, both when the toolbar is built and when a template is selected for viewing or
		/// printing.
		/// </summary>
		private const string TMPLT_NO_FAMILY_ID = "Single";
        // Required for disabling and enabling form redraw without messing layout
        private const int WM_SETREDRAW = 11;

		/// <summary>
		/// Current mode of the form. Only SetUpDisplayMode, SetUpEditMode and SetUpNewMode change
		/// the backing field.
		/// </summary>
		public DisplayMode DisplayMode
		{
			get { return this.m_DisplayMode; }
		}
		/// <summary>
		/// Reads the product name of the current label; DeleteRecord puts it in its confirmation
		/// question.
		/// </summary>
		public string RecordName
		{
			get { return m_GhsLabel.ProductName; }
		}
		/// <summary>
		/// Position within m_ProductIds.DefaultView, which is sorted by name and may be filtered by
		/// a search, not within the underlying Rows; -1 means no stored record is current.
		/// </summary>
		public int RecordIndex
		{
			get { return m_RecordIndex; }
		}
		/// <summary>
		/// Counts DefaultView rows, so while a search filter is active only the matching products
		/// are counted.
		/// </summary>
		public int RecordTotal
		{
			get { return m_ProductIds.DefaultView.Count; }
		}
		public System.Drawing.Size DieSize
		{
			get { return (Size)m_ViewLabel.PrintSize; }
		}
		/// <summary>
		/// Builds a new collection on every read from all rows of m_ProductIds.Rows, so an active
		/// search filter has no effect here. Columns are read by position as id, name, UN, CAS and
		/// EC, the same order the fallback table in InitializeInterface declares. The result is
		/// sorted by Name with string.CompareTo, which compares by the current culture.
		/// </summary>
		public RecordCollection Records
		{
			get
			{
				RecordCollection rc = new RecordCollection();
				GhsDataRecord record;
				foreach (DataRow row in m_ProductIds.Rows)
				{
					record = new GhsDataRecord(Convert.ToInt32(row[0]))
					{
						Name = row[1].ToString(),
						UNNumber = row[2].ToString(),
						CASNumber = row[3].ToString(),
						ECNumber = row[4].ToString(),
					};
					rc.Add(record);
				}
				// The comparer receives untyped items and throws ArgumentException when either one
				// is not a GhsDataRecord; every item added above is one.
				rc.Sort((x, y) =>
						{ GhsDataRecord dr1 = x as GhsDataRecord; GhsDataRecord dr2 = y as GhsDataRecord;
							if (dr1 == null || dr2 == null)
							{
								throw new ArgumentException();
							}
							return dr1.Name.CompareTo(dr2.Name); });
				return rc;
			}
		}

        /// <summary>
        /// Host object that supplies the database, the default font family, the print offsets and
        /// the status text shown by SetStatusText.
        /// </summary>
        private MainControl m_Main;
        private String[] m_Args;
		/// <summary>
		/// Label shown or edited now. PrintAll, PrintSelection, PrintCustom and PrintDie swap it
		/// for each product they print and restore it afterwards.
		/// </summary>
		private GhsLabel m_GhsLabel = null;
		/// <summary>
		/// Template panel shown on screen as the single child of pbLabel; SetViewLabel swaps it and
		/// rebinds all the element references below.
		/// </summary>
		private cPanel m_ViewLabel;
		/// <summary>
		/// Separate panel used for printing and export, kept between calls and replaced by
		/// ManagePrintLabel only when a different template name is needed.
		/// </summary>
		private cPanel m_PrintLabel;
		private GhsPrintDocument m_PrintDocument;
		/// <summary>
		/// Set to false on entering Edit or New mode. It becomes true again only after a successful
		/// Save or after the user declines to save in a prompt.
		/// </summary>
		private bool m_IsSaved = true;
		private int m_RecordIndex = -1;
		/// <summary>
		/// Remaining copy count for the one-copy-per-job loop in Print and QuickPrint.
		/// </summary>
		private int m_SpecialCopies = -1;
        private bool m_PrintFitChecked = false;
		private DisplayMode m_DisplayMode;
		/// <summary>
		/// These references point into m_ViewLabel's children, looked up by control name in
		/// SetViewLabel. ECNumber, SupplementalInformation, FirstAidMeasures and
		/// FireFightingMeasures can be null when a template lacks those elements, and the code
		/// checks them before use.
		/// </summary>
		private cSwapTextBox ProductIdentifier;
		private cSwapTextBox UNNumber;
		private cSwapTextBox CASNumber;
		private cSwapTextBox ECNumber;
		private cSwapTextBox SignalWord;
		private cSwapTextBox HazardStatements;
		private cSwapTextBox PrecautionaryStatements;
		/// <summary>
		/// Overlay editors shown and hidden together by ShowEditControls and HideEditControls;
		/// SetUpEditControls fills it once.
		/// </summary>
		private List<Control> EditControls = new List<Control>();
        private cTransparentLabelBase SupplementalInformation;
		private cTransparentLabelBase SupplierIdentification;
		private cSwapTextBox FirstAidMeasures;
		private cSwapTextBox FireFightingMeasures;
		private cTransparentLabelBase Disclaimer;
		/// <summary>
		/// Template slots HazardSymbol1, HazardSymbol2 and so on in numeric order; its length is
		/// the number of symbols the current template can show.
		/// </summary>
		private cPictureBox[] HazardSymbols;
		/// <summary>
		/// Highlight frames that CheckViewLabelElements adds to m_ViewLabel around a section that
		/// is truncated or lacks a translation, and removes again when the problem is gone.
		/// SetViewLabel sizes them.
		/// </summary>
		private cTransparentPanel m_SuplInfoBorder;
		private cTransparentPanel m_PStateBorder;
		private cTransparentPanel m_HStateBorder;
		private cTransparentPanel m_FirstAidBorder;
		private cTransparentPanel m_FireFightingBorder;
		private cTransparentPanel m_SymbolsBorder;
		/// <summary>
		/// Template controls whose names contain "Header"; RefreshViewLabelHeaders fills their text
		/// from m_Strings.
		/// </summary>
		private List<Control> SectionHeaders = new List<Control>();
		/// <summary>
		/// Localized texts for the selected language, keyed by StringName. A header control named X
		/// is filled from the key "XText", and the disclaimer from "DisclaimerText".
		/// </summary>
		private Dictionary<string, string> m_Strings = new Dictionary<string, string>();
		private System.Data.DataTable m_ProductIds;
        private string[] m_SearchResults;
        private IGhsDatabase m_GhsDatabase;
        /// <summary>
        /// Template last chosen by DeserializeAndSetViewLabel; its Family, when set, supplies
        /// MaxSymbols for checks and for the hazard category dialog.
        /// </summary>
        private GhsTemplate m_SelectedTemplate;
        private System.ComponentModel.IContainer components;

		#endregion
		private Label lblHazardStatements;
		private Label lblPrecaution;
		private TextBox txtName;
		private ComboBox cmbSuppliers;
		protected internal Button btnEditSuppliers;
		private TextBox txtCASNumber;
		private Label lblCASNumber;
		private Label lblUNNumber;
        private TextBox txtUNNumber;
		protected internal Button btnEditHazards;
		private TextBox txtPrecaution;
        private Label lblSupplemental;
		private TextBox txtSupplemental;
		protected internal Button btnEditPrecaution;
		protected internal Button btnEditSupplemental;
        private TextBox txtHazardStatements;
		private Label lblSupplier;
		private ToolStrip tsControls;
		private ToolStripLabel tslblPrintSize;
		private ToolStripComboBox tscmbPrintSizes;
		private ToolStripButton tsbtnExport;
		private ToolStripLabel tslblLanguage;
    private ToolStripComboBox tscmbLanguages;
		private ToolStripButton tsbtnAdvanced;
		private ToolStripSeparator toolStripSeparator1;
		private ComboBox cmbSignalWord;
        protected internal Button btnEditSymbols;
		private Label lblSignalWord;
		private ToolTip ttTips;
        private System.Windows.Forms.Label lblNewMessage;
        private System.Windows.Forms.Panel pnlNewMessage;
        private System.Windows.Forms.Label lblClick;
        private System.Windows.Forms.PictureBox pbLabel;
        private System.Windows.Forms.TextBox txtFirstAid;
        private System.Windows.Forms.TextBox txtFireFighting;
		private TextBox txtECNumber;
		private Panel pnlWarning;
		private ListBox lbInvalids;
		private Label lblWarning;
		private ToolStripDropDownButton tsddbtnStyle;
		private StatusStrip statusStrip1;
		private ToolStripStatusLabel tsslblZoom;
		private const string ERR_FRM_TITLE = "Hazard Information Error";
		private const string OVERRIDE_ERR = "{0} is the default, however an override is specified.";
		private const string DEFAULT_ERR = "{0} must have a default value.";
		private const string MAPPING_ERR = "{0} must have a mapping.";
		private SelectablePanel pnlLabelArea;

		public frmMain()
		{
			InitializeInterface();
		}

        public frmMain(MainControl mc)
        {
            m_Main = mc;
            InitializeInterface();
        }

        /// <summary>
        /// The handler is registered before InitializeInterface runs, so it is already in place for
        /// any assembly resolution triggered while the interface and templates are set up.
        /// </summary>
        public frmMain(MainControl mc, String[] args)
        {
            m_Args = args;
            m_Main = mc;
            AppDomain.CurrentDomain.AssemblyResolve += this.CurrentDomain_AssemblyResolve;
            InitializeInterface();
        }

        /// <summary>
        /// Ignores which assembly was requested and always loads the same file: the DLL in the
        /// modules subfolder of the startup path. Every failed resolution in the domain is
        /// therefore answered by that one assembly.
        /// </summary>
        private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            string moduleFullName = Path.Combine(Application.StartupPath, Path.Combine("modules", "Label Designer.dll"));
            return System.Reflection.Assembly.LoadFile(moduleFullName);
        }

        /// <summary>
        /// Reloads all products, sorts the view by ProductName and sets the index to -1 so that no
        /// record is current. With zero rows the new-label prompt is shown and the style menu is
        /// disabled, because there is nothing to display in another style.
        /// </summary>
        public void ResetGhsProducts()
        {
            m_ProductIds = m_GhsDatabase.GetProducts();
            m_ProductIds.DefaultView.Sort = "ProductName ASC";
            m_RecordIndex = -1;
            if (m_ProductIds.Rows.Count == 0)
            {
                ShowEmptyDbMessage();
                tsddbtnStyle.Enabled = false;
            }
            else
            {
                this.pnlNewMessage.Hide();
                tsddbtnStyle.Enabled = true;
            }
        }

		/// <summary>
		/// Setting SelectedIndex to 0 raises SelectedIndexChanged, which runs ChangeLanguage and
		/// loads m_Strings for the first language.
		/// </summary>
		public void ResetGhsLanguages()
		{
			tscmbLanguages.Items.Clear();
			foreach (GhsLanguage lang in m_GhsDatabase.GetLanguages())
			{
				this.tscmbLanguages.Items.Add(lang);
			}
            tscmbLanguages.SelectedIndex = 0;
		}

		/// <summary>
		/// Shows the prompt panel and turns off the print buffer of every printable template
		/// control except the one named "Disclaimer", so an empty label shows only its disclaimer.
		/// </summary>
		private void ShowEmptyDbMessage()
		{
			this.pnlNewMessage.Show();
			if (m_ViewLabel != null)
			{
				foreach (Control c in m_ViewLabel.Controls)
				{
					if (c.Name == "Disclaimer") continue;
					iPrintableControl pc = c as iPrintableControl;
					if (pc != null)
						pc.BufferVisible = false;
				}
			}
		}

		/// <summary>
		/// The order matters: InitializeComponent creates the controls, SetUpEditControls must fill
		/// EditControls before HideEditControls walks it, and the database must be loaded before
		/// templates are chosen. Template panels themselves are deserialized later, on first use,
		/// by DeserializeAndSetViewLabel.
		/// </summary>
		private void InitializeInterface()
		{
			InitializeComponent();
			SetUpEditControls();
			HideEditControls();
			tscmbLanguages.Enabled = true;
			tsbtnAdvanced.Enabled = false;

			// Attempt to open the database
            if (this.m_Main.DatabaseLoaded)
            {
                m_GhsDatabase = m_Main.IGhsDatabase;

                // Load all ids and names
                ResetGhsProducts();
                // Populate language combo box
                ResetGhsLanguages();
            }
            else
            {
				// Without a database, an empty table with the same column layout stands in so that
				// Records, RecordTotal and navigation still work. The whole form is then disabled.
				m_ProductIds = new DataTable();
				m_ProductIds.Columns.Add("ProductId", typeof(int));
				m_ProductIds.Columns.Add("ProductName", typeof(string));
				m_ProductIds.Columns.Add("UNNumber", typeof(int));
				m_ProductIds.Columns.Add("CASNumber", typeof(int));
				m_ProductIds.Columns.Add("ECNumber", typeof(int));
                Enabled = false;
            }
			// Selects the second entry of the print size list; the designer hides that list.
			tscmbPrintSizes.SelectedIndex = 1;
			// Each entry of the Templates resource set is a template stored as a byte array of
			// UTF-8 XML. Only the printable control's name is read here, to derive the style name
			// and its family.
			ResourceSet rs = Templates.ResourceManager.GetResourceSet(Application.CurrentCulture, true, true);
			foreach (DictionaryEntry param in rs)
			{
				// Get the template's printable control name
				XmlDocument tmp = new XmlDocument();
				// With no resolver, loading the XML never fetches external entities or DTDs.
				tmp.XmlResolver = null;
				tmp.LoadXml(Encoding.UTF8.GetString((byte[])param.Value));
				string pcName = tmp.SelectSingleNode("/dlpx/printable_control/name").InnerText;
				// Parse the name of the style from the printable control name
				string styleName = pcName.Substring(0, pcName.LastIndexOf(".dlpx"));
				string[] tmpltInfo = styleName.Split('-');

				// Standalone templates skip this step, so their pcName stays the full printable
				// control name with its extension.
				if (!styleName.Contains(TMPLT_NO_FAMILY_ID))
				{
					// This is lazy
					if (tmpltInfo[2].ToLower() != "fold")
					{
						pcName = string.Join("-", tmpltInfo, 0, 2);
					}
					else
					{
						pcName = string.Join("-", tmpltInfo, 0, 3);
					}
				}

				// If a single symbol template, add it to the toolbar
				if (styleName.Contains(TMPLT_NO_FAMILY_ID))
				{
					// A standalone template becomes its own menu item tagged with a GhsTemplate.
					// It is inserted before the first existing item whose Name compares greater,
					// or appended when it reaches the last item without finding one, which keeps
					// names in ascending order.
					ToolStripMenuItem styleObj = new ToolStripMenuItem(styleName, null, ChooseStyle);
					styleObj.Tag = new GhsTemplate(styleName, param.Key.ToString(), null);
					styleObj.Name = pcName;
					if (tsddbtnStyle.DropDownItems.Count == 0)
					{
						tsddbtnStyle.DropDownItems.Add(styleObj);
					}
					else
					{
						for (int i = 0; i < tsddbtnStyle.DropDownItems.Count; i++)
						{
							if (tsddbtnStyle.DropDownItems[i].Name.CompareTo(styleObj.Name) == 1)
							{
								tsddbtnStyle.DropDownItems.Insert(i, styleObj);
								break;
							}
							else if (i == tsddbtnStyle.DropDownItems.Count - 1)
							{
								tsddbtnStyle.DropDownItems.Add(styleObj);
							}
						}
					}
				}
				else
				{
					// Looks for an existing family item by Name, searching only the top-level
					// items.
					ToolStripItem[] styleItems = tsddbtnStyle.DropDownItems.Find(pcName, false);
					ToolStripMenuItem tsmi = null;
					// Add a new style family if it does not already exist
					if (styleItems.Length == 0)
					{
						tsmi = new ToolStripMenuItem(pcName, null, this.ChooseStyle);
						// The second name part holds the size, so "4x6" splits into the width 4
						// and the height 6. Convert.ToSingle parses them with the current culture.
						string[] dimensions = tmpltInfo[1].Split('x');
						tsmi.Tag = new GhsTemplateFamily(pcName, Convert.ToSingle(dimensions[0]),
							Convert.ToSingle(dimensions[1]));
						tsmi.Name = pcName;
						// Insert it in the right place
						if (tsddbtnStyle.DropDownItems.Count == 0)
						{
							tsddbtnStyle.DropDownItems.Add(tsmi);
						}
						else
						{
							// New families are ordered by ascending Height: the item goes before
							// the first family that is taller, or at the end.
							for (int i = 0; i < tsddbtnStyle.DropDownItems.Count; i++)
							{
								if (((GhsTemplateFamily)tsddbtnStyle.DropDownItems[i].Tag).Height >
									((GhsTemplateFamily)tsmi.Tag).Height)
								{
									tsddbtnStyle.DropDownItems.Insert(i, tsmi);
									break;
								}
								else if (i == tsddbtnStyle.DropDownItems.Count - 1)
								{
									tsddbtnStyle.DropDownItems.Add(tsmi);
								}
							}
						}
					}
					else
					{
						tsmi = (ToolStripMenuItem)styleItems[0];
					}
					// Add the variation to the family
					int index = Convert.ToInt32(styleName.Substring(pcName.Length + 1, 1));
					((GhsTemplateFamily)tsmi.Tag).Add(index, new GhsTemplate(styleName, param.Key.ToString(), null));
				}
			}
			// set the default selection to 4x6 if it exists, else first in order
			ToolStripItem defaultItem = tsddbtnStyle.DropDownItems[0];
			foreach (ToolStripItem tsi in tsddbtnStyle.DropDownItems)
			{
				if (string.Equals(tsi.Text, "OSHA-4x6"))
				{
					defaultItem = tsi;
					break;
				}
			}
			// The checked item is the one SelectViewLabel and SelectPrintLabel use, so exactly one
			// must be checked before any label is shown.
			if (defaultItem is ToolStripMenuItem)
			{
				((ToolStripMenuItem)defaultItem).Checked = true;
			}
			tsddbtnStyle.Text = defaultItem.Text;
			// The border panels are created once and reused for every template; SetViewLabel
			// recomputes their bounds each time the template changes.
			this.m_SuplInfoBorder = new cTransparentPanel();
			this.m_PStateBorder = new cTransparentPanel();
			this.m_HStateBorder = new cTransparentPanel();
			this.m_FirstAidBorder = new cTransparentPanel();
			this.m_FireFightingBorder = new cTransparentPanel();
			this.m_SymbolsBorder = new cTransparentPanel();
		}

		/// <summary>
		/// MajorText always cancels printing. MinorText lists the elements that may be clipped and
		/// InsufficientSymbols reports the slot limit; both of these cancel only when the user
		/// answers No. Any other severity leaves e.Cancel unchanged.
		/// </summary>
		private void m_PrintDocument_Validating(object sender, GhsPrintDocument.ValidationEventArgs e)
		{
			switch (e.Severity)
			{
				case GhsPrintDocument.ValidationSeverity.MajorText:
					MessageBox.Show(TOOLONG,
						"Label elements too long",
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning);
					e.Cancel = true;
					break;
				case GhsPrintDocument.ValidationSeverity.MinorText:
					StringBuilder message = new StringBuilder();
					message.AppendFormat("The following label elements for {0} may be clipped: {1}",
						m_GhsLabel.ProductName, Environment.NewLine);
					message.AppendLine();
					message.Append(String.Join(Environment.NewLine, e.InvalidElements));
					message.AppendLine();
                    message.AppendLine();
					message.AppendLine("Do you want to print anyways?");
					if (MessageBox.Show(message.ToString(),
						"Label elements too long",
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Warning) == DialogResult.No)
					{
						e.Cancel = true;
					}
					break;
				case GhsPrintDocument.ValidationSeverity.InsufficientSymbols:
					StringBuilder symMsg = new StringBuilder();
					symMsg.AppendLine(string.Format("The number of hazard symbols selected for this label exceed the maximum ({0}) supported by this template.  Excess symbols will not be printed.",this.HazardSymbols.Length));
					symMsg.AppendLine();
					symMsg.AppendLine("Do you want to print anyways?");
					if (MessageBox.Show(symMsg.ToString(),
						"Label elements too long",
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Warning) == DialogResult.No)
					{
						e.Cancel = true;
					}
					break;
			}
		}

		/// <summary>
		/// Deserializes a template and resets it to 1.0 scale with its highlight and drag-selection
		/// helpers hidden. It then shifts the panel by the negative editing-surface offset, so a
		/// surface that starts at (20, 15) ends up at pbLabel's origin with the panel at (-20,
		/// -15).
		/// </summary>
		private cPanel InitializePreview(byte[] template)
		{
			cPanel retVal = OpenTemplate(template);
			retVal.CumulativeScale = 1.0f;
			retVal.ScaleReset();
			retVal.pHighlight.Visible = false;
			retVal.pDragSelect.Visible = false;
			retVal.SetEditingSurface();
			retVal.Left = -retVal.EditingSurface.Left;
			retVal.Top = -retVal.EditingSurface.Top;
			return retVal;
		}

		/// <summary>
		/// Replaces the shown panel inside pbLabel, chooses the zoom, resizes the form, places
		/// pbLabel and rebinds every element reference and border. Callers such as
		/// RepositionUIElements depend on these references being current.
		/// </summary>
		private void SetViewLabel(cPanel viewLabel)
		{
            pbLabel.Controls.Remove(m_ViewLabel);
            this.m_ViewLabel = viewLabel;

            pbLabel.Controls.Add(m_ViewLabel);

			// If label is too small to display paper size and font name on startup, scale it up 200%
			if (m_ViewLabel.PrintWidth < 400 || m_ViewLabel.PrintHeight < 400)
			{
				m_ViewLabel.CumulativeScale = 2.0f;
				tsslblZoom.Text = "200%";
				m_ViewLabel.ScaleLabel(m_ViewLabel.CumulativeScale);
			}
			else
			{
				tsslblZoom.Text = "100%";
			}
            AdjustFormSize();
            pbLabel.Height = (m_ViewLabel.EditingSurface.Height);
            pbLabel.Width = m_ViewLabel.EditingSurface.Width;
            m_ViewLabel.Left = (-m_ViewLabel.EditingSurface.Left);
            m_ViewLabel.Top = (-m_ViewLabel.EditingSurface.Top);
            // Scrolling is reset first, so the Left and Top values below are measured from the
            // unscrolled panel and not from a previous scroll offset.
            pnlLabelArea.AutoScrollPosition = Point.Empty;

            pbLabel.Left = pnlLabelArea.Padding.Left;
           pbLabel.Top = pnlLabelArea.Padding.Top;

            // Centres the label when it is narrower than the area: a 400-wide label in a 600-wide
            // area gets Left 100. Otherwise it stays at the left padding.
            if (pbLabel.Width < pnlLabelArea.Width)
            {
                pbLabel.Left = (pnlLabelArea.Width - pbLabel.Width) / 2;
            }

            pnlNewMessage.Left = (this.Width - pnlNewMessage.Width) / 2;

            // Direct casts here fail if a control of that name has another type, and a missing
            // ProductIdentifier makes the font line below fail. ECNumber is looked up with "as"
            // and may be null.
            ProductIdentifier = (cSwapTextBox)m_ViewLabel.Controls["ProductIdentifier"];

            this.txtName.Font = ProductIdentifier.PrintFont;

            UNNumber = (cSwapTextBox)m_ViewLabel.Controls["UNNumber"];
            CASNumber = (cSwapTextBox)m_ViewLabel.Controls["CASNumber"];
			ECNumber = m_ViewLabel.Controls["ECNumber"] as cSwapTextBox;
			SignalWord = (cSwapTextBox)m_ViewLabel.Controls["SignalWord"];
			HazardStatements = (cSwapTextBox)m_ViewLabel.Controls["HazardStatements"];
            // Each border is one pixel larger than its element on every side: Left and Top minus
            // 1, Width and Height plus 2. Rectangle.Inflate(bounds, 1, 1) gives the same result
            // further down.
            m_HStateBorder.Bounds = new Rectangle(HazardStatements.Left - 1, HazardStatements.Top - 1, HazardStatements.Width + 2, HazardStatements.Height + 2);
			PrecautionaryStatements = (cSwapTextBox)m_ViewLabel.Controls["PrecautionaryStatements"];
            m_PStateBorder.Bounds = new Rectangle(PrecautionaryStatements.Left - 1, PrecautionaryStatements.Top - 1, PrecautionaryStatements.Width + 2, PrecautionaryStatements.Height + 2);
			SupplementalInformation = (cTransparentLabelBase)m_ViewLabel.Controls["SupplementalInfo"];
			if (SupplementalInformation != null)
			{
				m_SuplInfoBorder.Bounds = new System.Drawing.Rectangle(SupplementalInformation.Left - 1, SupplementalInformation.Top - 1, SupplementalInformation.Width + 2, SupplementalInformation.Height + 2);
			}
			SupplierIdentification = (cTransparentLabelBase)m_ViewLabel.Controls["SupplierIdentification"];
			FirstAidMeasures = (cSwapTextBox)m_ViewLabel.Controls["FirstAidMeasures"];
            if (FirstAidMeasures != null)
            {
                m_FirstAidBorder.Bounds = Rectangle.Inflate(FirstAidMeasures.Bounds, 1, 1);
            }
			FireFightingMeasures = (cSwapTextBox)m_ViewLabel.Controls["FireFightingMeasures"];
            if (FireFightingMeasures != null)
            {
                m_FireFightingBorder.Bounds = Rectangle.Inflate(FireFightingMeasures.Bounds, 1, 1);
            }
            Disclaimer = (cTransparentLabelBase)m_ViewLabel.Controls["Disclaimer"];
			// Setup array of hazard symbols
			List<cPictureBox> symList = new List<cPictureBox>();
			int count = 1;
			// Collects HazardSymbol1, HazardSymbol2 and so on, and stops at the first missing
			// number, so slots after a gap in the numbering are not collected.
			while (m_ViewLabel.Controls["HazardSymbol" + count] != null)
			{
				symList.Add((cPictureBox)m_ViewLabel.Controls["HazardSymbol" + count]);
				count++;
			}
			HazardSymbols = symList.ToArray();
            m_SymbolsBorder.Bounds = GetHazardSymbolsRect();

			// Rebuilt for each template from every child whose name contains "Header"; the "as"
			// cast adds null for any such child that is not a cTransparentLabelBase.
			SectionHeaders.Clear();
			foreach (Control ctrl in m_ViewLabel.Controls)
			{
				if (ctrl.Name.Contains("Header"))
				{
					SectionHeaders.Add(ctrl as cTransparentLabelBase);
				}
			}
		}

		/// <summary>
		/// Fits the form to the label plus padding and toolbars, in three passes. If the width has
		/// to be clamped to the parent, a horizontal scroll bar will appear, so its height is added
		/// to the desired height. If the height is then clamped, the vertical scroll bar's width is
		/// added and the width is clamped again. Example: a 500-wide surface with 20 padding wants
		/// 520; in a 480-wide parent the width becomes 480 and the desired height grows by one
		/// scroll bar.
		/// </summary>
		private void AdjustFormSize()
		{
			this.pbLabel.Focus();
            int desiredWidth;
			int desiredHeight;
            Rectangle surface = m_ViewLabel.EditingSurface;
            desiredWidth = surface.Width + pnlLabelArea.Padding.Horizontal;
            desiredHeight = tsControls.Height + statusStrip1.Height + m_ViewLabel.EditingSurface.Height + pnlLabelArea.Padding.Vertical;
            if (this.Parent != null)
            {
                if (desiredWidth >= this.Parent.ClientSize.Width)
                {
                    this.Width = this.Parent.ClientSize.Width;
                }
                else
                {
                    this.Width = desiredWidth;
                }
            }
            else
            {
                this.Width = desiredWidth;
            }
            if (this.Width < desiredWidth)
            {
                desiredHeight += SystemInformation.HorizontalScrollBarHeight;
            }
            if (this.Parent != null)
            {
                if (desiredHeight >= this.Parent.ClientSize.Height)
                {
                    this.Height = this.Parent.ClientSize.Height;
                }
                else
                {
                    this.Height = desiredHeight;
                }
            }
            else
            {
                this.Height = desiredHeight;
            }
            if (this.Height < desiredHeight)
            {
                desiredWidth += SystemInformation.VerticalScrollBarWidth;
            }
            if (this.Parent != null)
            {
                if (desiredWidth >= this.Parent.ClientSize.Width)
                {
                    this.Width = this.Parent.ClientSize.Width;
                }
                else
                {
                    this.Width = desiredWidth;
                }
            }
            else
            {
                this.Width = desiredWidth;
            }
		}

		/// <summary>
		/// Lays each overlay editor exactly over its template element and hides editors whose
		/// element the template lacks. Buttons and tab order are placed last, because they depend
		/// on the final editor positions.
		/// </summary>
		private void RepositionUIElements()
		{
			RepositionUIElement(txtName, ProductIdentifier.Bounds);
			if (CASNumber != null)
			{
				RepositionUIElement(txtCASNumber, CASNumber.Bounds);
			}
			else
			{
				txtCASNumber.Hide();
			}
			if (UNNumber != null)
			{
				RepositionUIElement(txtUNNumber, UNNumber.Bounds);
			}
			else
			{
				txtUNNumber.Hide();
			}
			RepositionUIElement(txtHazardStatements, HazardStatements.Bounds);
			RepositionUIElement(txtPrecaution, PrecautionaryStatements.Bounds);
			if (SupplementalInformation != null)
			{
				RepositionUIElement(txtSupplemental, SupplementalInformation.Bounds);
			}
			else
			{
				txtSupplemental.Hide();
			}
			RepositionUIElement(cmbSignalWord, SignalWord.Bounds);
			if (FirstAidMeasures != null)
			{
				RepositionUIElement(txtFirstAid, FirstAidMeasures.Bounds);
			}
			else
			{
				txtFirstAid.Hide();
			}
			if (FireFightingMeasures != null)
			{
				RepositionUIElement(txtFireFighting, FireFightingMeasures.Bounds);
			}
			else
			{
				txtFireFighting.Hide();
			}
            if (ECNumber != null)
            {
                RepositionUIElement(txtECNumber, ECNumber.Bounds);
            }
            else
            {
                txtECNumber.Hide();
            }
            // The supplier combo anchors to the first element found among
            // SupplierIdentificationHeader, SupplierIdentification and SupplierName, takes that
            // element's font, and is hidden when none exists.
            if (m_ViewLabel.Controls["SupplierIdentificationHeader"] != null)
            {
                RepositionUIElement(cmbSuppliers, m_ViewLabel.Controls["SupplierIdentificationHeader"].Bounds);
                RepositionUIHeader(lblSupplier, m_ViewLabel.Controls["SupplierIdentificationHeader"], cmbSuppliers);
                this.cmbSuppliers.Font = m_ViewLabel.Controls["SupplierIdentificationHeader"].Font;
            }
            else if (m_ViewLabel.Controls["SupplierIdentification"] != null)
            {
                RepositionUIElement(cmbSuppliers, m_ViewLabel.Controls["SupplierIdentification"].Bounds);
                RepositionUIHeader(lblSupplier, m_ViewLabel.Controls["SupplierIdentification"], cmbSuppliers);
                this.cmbSuppliers.Font = m_ViewLabel.Controls["SupplierIdentification"].Font;
            }
            else if (m_ViewLabel.Controls["SupplierName"] != null)
            {
                RepositionUIElement(cmbSuppliers, m_ViewLabel.Controls["SupplierName"].Bounds);
                RepositionUIHeader(lblSupplier, m_ViewLabel.Controls["SupplierName"], cmbSuppliers);
                this.cmbSuppliers.Font = m_ViewLabel.Controls["SupplierName"].Font;
            }
            else
            {
                cmbSuppliers.Hide();
            }

			// The form's own caption labels are shown only for sections whose template has no
			// header of its own.
			RepositionUIHeader(lblHazardStatements, m_ViewLabel.Controls["HazardStatementsHeader"], txtHazardStatements);
			RepositionUIHeader(lblPrecaution, m_ViewLabel.Controls["PrecautionaryStatementsHeader"], txtPrecaution);
			RepositionUIHeader(lblSignalWord, m_ViewLabel.Controls["SignalWordHeader"], cmbSignalWord);
			RepositionUIHeader(lblSupplemental, m_ViewLabel.Controls["SupplementalInfoHeader"], txtSupplemental);
			RepositionUIHeader(lblUNNumber, m_ViewLabel.Controls["UNNumberHeader"], txtUNNumber);
			RepositionUIHeader(lblCASNumber, m_ViewLabel.Controls["CASNumberHeader"], txtCASNumber);
			// All editor buttons are first moved to the origin, so positions left over from a
			// previous template cannot block the overlap test in RepositionEditorButton.
			btnEditHazards.Location = btnEditPrecaution.Location = 
				btnEditSuppliers.Location = btnEditSymbols.Location = Point.Empty;
			RepositionEditorButton(btnEditHazards, txtHazardStatements.Bounds);
			RepositionEditorButton(btnEditPrecaution, txtPrecaution.Bounds);
			if (cmbSuppliers.Visible)
			{
				RepositionEditorButton(btnEditSuppliers, cmbSuppliers.Bounds);
			}
			else
			{
				btnEditSuppliers.Hide();
			}

            // GetHazardSymbolsRect returns panel coordinates; subtracting (surface offset minus
            // pbLabel offset) converts them to pnlLabelArea coordinates, the same conversion
            // RepositionUIElement applies.
            Rectangle rect = GetHazardSymbolsRect();
            rect.X = rect.X - (m_ViewLabel.EditingSurface.Left - pbLabel.Left);
            rect.Y = rect.Y - (m_ViewLabel.EditingSurface.Top - pbLabel.Top);

            RepositionEditorButton(btnEditSymbols, rect);

            SetTabOrder(this.pnlLabelArea);
		}

        /// <summary>
        /// Returns the union of all symbol slot bounds. Example: slots at (10,10,50,50) and
        /// (70,10,50,50) give (10,10,110,50). When the template has no collected slots, the bounds
        /// of the control named HazardSymbol1 are used.
        /// </summary>
        private Rectangle GetHazardSymbolsRect()
        {
            Rectangle symbolsBounds = Rectangle.Empty;

            if (HazardSymbols.Length > 0)
            {
                symbolsBounds = HazardSymbols[0].Bounds;
            }
            else
            {
                symbolsBounds = m_ViewLabel.Controls["HazardSymbol1"].Bounds;
            }

            for (int i = 1; i < HazardSymbols.Length; i++)
            {
                symbolsBounds = Rectangle.Union(symbolsBounds, HazardSymbols[i].Bounds);
            }

            return symbolsBounds;
        }

		/// <summary>
		/// Converts template coordinates to pnlLabelArea coordinates. Example: an element at Left
		/// 120 on a surface starting at 20, with pbLabel at 10, puts the editor at Left 110; the
		/// width and height are copied unchanged.
		/// </summary>
		private void RepositionUIElement(Control edit, Rectangle ctrlBounds)
		{
			edit.Left = ctrlBounds.Left - m_ViewLabel.EditingSurface.Left + pbLabel.Left;
			edit.Top = ctrlBounds.Top - m_ViewLabel.EditingSurface.Top + pbLabel.Top;
			edit.Width = ctrlBounds.Width;
			edit.Height = ctrlBounds.Height;
		}

		/// <summary>
		/// If the template has its own header, the form label is hidden. Otherwise the label
		/// follows its editor's visibility and sits directly above the editor, left-aligned with
		/// it.
		/// </summary>
		private void RepositionUIHeader(Control header, Control related, Control edit)
		{
			if (related == null)
			{
				header.Visible = edit.Visible;
				if (header.Visible)
				{
					header.Left = edit.Left;
					header.Top = edit.Top - header.Height;
				}
			}
			else
			{
				if (header.Visible) header.Hide();
			}
		}

		/// <summary>
		/// Tries four spots in turn: right of the element at its top, left at its top, right at its
		/// bottom, and left at its bottom. The first spot that lies inside the client rectangle and
		/// overlaps no visible sibling is used. If none works, the button is placed inside the
		/// element's top-right corner and brought to the front. Example: element (14,147,273,62),
		/// margin 3 and a 24x28 button give the first candidate (290,147).
		/// </summary>
		private void RepositionEditorButton(Control button, Rectangle relatedCtrlBounds)
		{
			Point pt = new Point(relatedCtrlBounds.Right + button.Margin.Left, relatedCtrlBounds.Top);
			Rectangle buttonRect = new Rectangle(pt, button.Size);
			if (this.ClientRectangle.Contains(buttonRect) && !ControlIntersectsWith(button, buttonRect))
			{
				button.Bounds = buttonRect;
				return;
			}
			pt = new Point(relatedCtrlBounds.Left - button.Width - button.Margin.Left, relatedCtrlBounds.Top);
			buttonRect = new Rectangle(pt, button.Size);
			if (this.ClientRectangle.Contains(buttonRect) && !ControlIntersectsWith(button, buttonRect))
			{
				button.Bounds = buttonRect;
				return;
			}
			pt = new Point(relatedCtrlBounds.Right + button.Margin.Left, relatedCtrlBounds.Bottom - button.Height);
			buttonRect = new Rectangle(pt, button.Size);
			if (this.ClientRectangle.Contains(buttonRect) && !ControlIntersectsWith(button, buttonRect))
			{
				button.Bounds = buttonRect;
				return;
			}
			pt = new Point(relatedCtrlBounds.Left - button.Width - button.Margin.Left, relatedCtrlBounds.Bottom - button.Height);
			buttonRect = new Rectangle(pt, button.Size);
			if (this.ClientRectangle.Contains(buttonRect) && !ControlIntersectsWith(button, buttonRect))
			{
				button.Bounds = buttonRect;
				return;
			}
			pt = new Point(relatedCtrlBounds.Right - button.Width, relatedCtrlBounds.Top);
			buttonRect = new Rectangle(pt, button.Size);
			button.Bounds = buttonRect;
			button.BringToFront();
		}

		/// <summary>
		/// Controls that are the button itself, panels, pbLabel or hidden do not count as
		/// overlapping.
		/// </summary>
		private bool ControlIntersectsWith(Control ctrl, Rectangle ctrlRect)
		{
			foreach (Control tmpCtrl in this.pnlLabelArea.Controls)
			{
                if (tmpCtrl != ctrl && !(tmpCtrl is Panel) && tmpCtrl != pbLabel && tmpCtrl.Visible && tmpCtrl.Bounds.IntersectsWith(ctrlRect))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// For a standalone template the template is used directly. For a family, the FixedSymbols
		/// setting wins if the family has a variant for FixedSymbolsCount. Otherwise variant 1 is
		/// used when the label has fewer than 2 symbols or no matching variant exists, and the
		/// matching variant when it does. Example: 3 symbols in a family with variants 1, 2 and 4
		/// gives variant 1. Every family therefore needs a variant 1.
		/// </summary>
		private void SelectViewLabel()
		{
			foreach (ToolStripMenuItem tsmi in tsddbtnStyle.DropDownItems)
			{
				if (tsmi.Checked)
				{                    
					if (tsmi.Text.Contains(TMPLT_NO_FAMILY_ID))
					{
						DeserializeAndSetViewLabel((GhsTemplate)tsmi.Tag);
						return;
					}
					GhsTemplateFamily family = tsmi.Tag as GhsTemplateFamily;
					if (Settings.Default.FixedSymbols && family.ContainsKey(Settings.Default.FixedSymbolsCount))
					{
						DeserializeAndSetViewLabel(family[Settings.Default.FixedSymbolsCount]);
						return;
					}
					if (!family.ContainsKey(m_GhsLabel.HazardSymbols.Count) || m_GhsLabel.HazardSymbols.Count < 2)
					{
						DeserializeAndSetViewLabel(family[1]);
						return;
					}
					DeserializeAndSetViewLabel(((GhsTemplateFamily)tsmi.Tag)[m_GhsLabel.HazardSymbols.Count]);
                    return;
				}
			}
		}

		/// <summary>
		/// Deserializes a template on first use and caches the panel in template.Template. The
		/// shown panel is swapped only when the name differs, but m_SelectedTemplate is always
		/// updated.
		/// </summary>
		private void DeserializeAndSetViewLabel(GhsTemplate template)
        {
            if (template.Template == null)
            {
                template.Template = InitializePreview((byte[])Templates.ResourceManager.GetObject(template.ResKey));
            }
            if (m_ViewLabel == null || template.Template.Name != m_ViewLabel.Name)
			{
                SetViewLabel(template.Template);
			}
			m_SelectedTemplate = template;
		}

		/// <summary>
		/// Runs only for labels that are valid for the competent authority and whose symbols fit
		/// the template. Each section border is added to or removed from m_ViewLabel with a
		/// matching tooltip: red for text problems, gold for symbol overflow.
		/// </summary>
		internal void CheckViewLabelElements()
		{
			if (m_GhsLabel.IsValid(m_GhsDatabase.CompetentAuthority)
				&& m_GhsLabel.HazardSymbols.Count <= HazardSymbols.Length)
			{
				if (HazardStatements.IsTruncated)
				{
					m_ViewLabel.Controls.Add(m_HStateBorder);
					m_HStateBorder.BufferVisible = true;
					m_HStateBorder.HighlightColor = Color.Red;
					ttTips.SetToolTip(m_HStateBorder, "Hazard Statements data is too long.  Please have the Competent Authority review and author the label for facility-specific accuracy.");
				}
				else
				{
					m_ViewLabel.Controls.Remove(m_HStateBorder);
					ttTips.SetToolTip(m_HStateBorder, string.Empty);
				}

				// The database returns the languages in which precautionary statements are defined
				// for this label. An empty or whitespace-only text with a non-empty list is
				// reported as a missing translation, and this takes priority over the truncation
				// check.
				List<string> psDefines = m_GhsDatabase.IsPrecautionaryStatementDefined(m_GhsLabel);
				if ((string.IsNullOrEmpty(PrecautionaryStatements.PrintText) || Regex.IsMatch(PrecautionaryStatements.PrintText, @"^\s+$"))
					&& psDefines.Count > 0)
				{
					StringBuilder sb = new StringBuilder();
					sb.AppendFormat(MISSING_TRANSLATION_FORMAT, "Precautionary Statements", m_GhsLabel.Language.Name);
					// Joins the list with ", " and no trailing separator, so English and Spanish
					// give "...Translations exist in: English, Spanish".
					for (int i = 0; i < psDefines.Count; i++)
					{
						if (i != (psDefines.Count - 1))
						{
							sb.AppendFormat("{0}, ", psDefines[i]);
						}
						else
						{
							sb.Append(psDefines[i]);
						}
					}
					m_PStateBorder.BufferVisible = true;
					m_PStateBorder.HighlightColor = Color.Red;
					m_ViewLabel.Controls.Add(m_PStateBorder);
					ttTips.SetToolTip(m_PStateBorder, sb.ToString());
				}
				else if (PrecautionaryStatements.IsTruncated)
				{
					m_PStateBorder.BufferVisible = true;
					m_PStateBorder.HighlightColor = Color.Red;
					m_ViewLabel.Controls.Add(m_PStateBorder);
					ttTips.SetToolTip(m_PStateBorder, "Precautionary Statements is too long.  Please have the Competent Authority review and author the label for facility-specific accuracy.");
				}
				else
				{
					m_ViewLabel.Controls.Remove(m_PStateBorder);
					ttTips.SetToolTip(m_PStateBorder, string.Empty);
				}

				// Same test for supplemental information, but made on the label's own text rather
				// than on the template element, so it also runs for templates without that
				// element.
				List<string> siDefines = m_GhsDatabase.IsSupplementalInformationDefined(m_GhsLabel);
				if ((string.IsNullOrEmpty(m_GhsLabel.SupplementalInformation) || Regex.IsMatch(m_GhsLabel.SupplementalInformation, @"^\s+$"))
					&& siDefines.Count > 0)
				{
					StringBuilder sb = new StringBuilder();
					sb.AppendFormat(MISSING_TRANSLATION_FORMAT, "Supplemental Information", m_GhsLabel.Language.Name);
					for (int i = 0; i < siDefines.Count; i++)
					{
						if (i != (siDefines.Count - 1))
						{
							sb.AppendFormat("{0}, ", siDefines[i]);
						}
						else
						{
							sb.Append(siDefines[i]);
						}
					}
					m_SuplInfoBorder.BufferVisible = true;
					m_SuplInfoBorder.HighlightColor = Color.Red;
					m_ViewLabel.Controls.Add(m_SuplInfoBorder);
					ttTips.SetToolTip(m_SuplInfoBorder, sb.ToString());
				}
				else if (SupplementalInformation != null && SupplementalInformation.IsTruncated)
				{
					m_SuplInfoBorder.BufferVisible = true;
					m_SuplInfoBorder.HighlightColor = Color.Red;
					m_ViewLabel.Controls.Add(m_SuplInfoBorder);
					ttTips.SetToolTip(m_SuplInfoBorder, "Supplemental Information is too long.  Please have the Competent Authority review and author the label for facility-specific accuracy.");
				}
				else
				{
					m_ViewLabel.Controls.Remove(m_SuplInfoBorder);
					ttTips.SetToolTip(m_SuplInfoBorder, string.Empty);
				}

                if (FirstAidMeasures != null && FirstAidMeasures.IsTruncated)
                {
                    m_FirstAidBorder.BufferVisible = true;
                    m_FirstAidBorder.HighlightColor = Color.Red;
                    m_ViewLabel.Controls.Add(m_FirstAidBorder);
                    ttTips.SetToolTip(m_FirstAidBorder, "First Aid Measures data may be too long.  Please have the Competent Authority review and author the label for facility-specific accuracy.");
                }
                else
                {
                    m_ViewLabel.Controls.Remove(m_FirstAidBorder);
                    ttTips.SetToolTip(m_FirstAidBorder, string.Empty);
                }

                if (FireFightingMeasures != null && FireFightingMeasures.IsTruncated)
                {
                    m_FireFightingBorder.BufferVisible = true;
                    m_FireFightingBorder.HighlightColor = Color.Red;
                    m_ViewLabel.Controls.Add(m_FireFightingBorder);
                    ttTips.SetToolTip(m_FireFightingBorder, "Fire Fighting Measures data may be too long.  Please have the Competent Authority review and author the label for facility-specific accuracy.");
                }
                else
                {
                    m_ViewLabel.Controls.Remove(m_FireFightingBorder);
                    ttTips.SetToolTip(m_FireFightingBorder, string.Empty);
                }

				if (m_GhsLabel.HazardSymbols.Count > HazardSymbols.Length)
				{
					m_SymbolsBorder.BufferVisible = true;
					m_SymbolsBorder.HighlightColor = Color.Gold;
					m_ViewLabel.Controls.Add(m_SymbolsBorder);
					ttTips.SetToolTip(m_SymbolsBorder, string.Format("The number of hazard symbols selected for this label exceed the maximum ({0}) supported by this template.", this.HazardSymbols.Length));
				}
				else
				{
					m_ViewLabel.Controls.Remove(m_SymbolsBorder);
					ttTips.SetToolTip(m_SymbolsBorder, string.Empty);
				}
				// Raising the borders in this order keeps all of them above the template's own
				// controls.
				m_HStateBorder.BringToFront();
				m_PStateBorder.BringToFront();
				m_SuplInfoBorder.BringToFront();
                m_FirstAidBorder.BringToFront();
                m_FireFightingBorder.BringToFront();
				m_SymbolsBorder.BringToFront();
				m_ViewLabel.Refresh();
			}
		}

		/// <summary>
		/// Pauses pbLabel's redraw, selects the template for the current label and replaces fonts
		/// of other families with the host's default family. It then writes every field, fits
		/// fonts, sets buffer visibility for the mode and realigns the editors. An invalid label
		/// instead shows the warning panel, clears all text and hides the symbols. Redraw is
		/// resumed before the repaint.
		/// </summary>
		internal void RefreshViewLabelElements()
		{
			if (m_GhsLabel != null)
			{
                PauseDrawing(pbLabel.Handle);
				SelectViewLabel();
				m_ViewLabel.Enabled = false;
				foreach (Control ctrl in m_ViewLabel.Controls)
				{
					cTransparentLabelBase lbl = ctrl as cTransparentLabelBase;
					// Only the family is replaced; size, style and unit are kept for both the
					// screen font and the print font.
					if (lbl != null && lbl.PrintFont != null && lbl.PrintFont.FontFamily.Name != m_Main.DefaultFont)
					{
						lbl.Font = new Font(m_Main.DefaultFont, lbl.Font.Size, lbl.Font.Style, lbl.Font.Unit);
						lbl.PrintFont = new Font(m_Main.DefaultFont, lbl.PrintFont.Size, lbl.PrintFont.Style, lbl.PrintFont.Unit);
					}
				}
                ProductIdentifier.PrintText = m_GhsLabel.ProductName;
                if(ProductIdentifier != null && !string.IsNullOrEmpty(ProductIdentifier.PrintText))
                {
                    // Fits the product name with horizontal padding of 7% of the printed width,
                    // rounded up: a width of 350 gives 24.5, which rounds to 25 pixels.
                    ProductIdentifier.PrintFont = GetResizedFont(ProductIdentifier.CreateGraphics(), ProductIdentifier.PrintText, ProductIdentifier.Font,
                        ProductIdentifier.Bounds, Math.Ceiling(ProductIdentifier.ActualPosition.Width * (0.07)), 0);
                    ProductIdentifier.Font = ProductIdentifier.PrintFont;
                }
                this.txtName.Font = ProductIdentifier.PrintFont;
				RefreshViewLabelHeaders();
                if (m_GhsLabel.IsValid(m_GhsDatabase.CompetentAuthority)
					&& m_GhsLabel.HazardSymbols.Count <= HazardSymbols.Length)
				{
                    pnlWarning.Hide();
					// Refresh ui elements
					tsbtnAdvanced.Checked = m_GhsLabel.Advanced;
                    if (UNNumber != null)
                    {
                        if (m_ViewLabel.Controls["UNNumberHeader"] == null)
                        {
                            // When the template has no separate UN header, the localized header
                            // text is prefixed to the number, so header text "H" and number "1090"
                            // print as "H 1090". An empty number prints nothing, so no header
                            // appears either. CAS and EC follow the same rule.
                            UNNumber.PrintText = string.IsNullOrEmpty(m_GhsLabel.UNNumber) ? string.Empty : m_Strings["UNNumberHeaderText"] + " " + m_GhsLabel.UNNumber;
                        }
                        else
                        {
                            UNNumber.PrintText = string.IsNullOrEmpty(m_GhsLabel.UNNumber) ? string.Empty : m_GhsLabel.UNNumber;
                        }
                    }
                    if (CASNumber != null)
                    {
                        if (m_ViewLabel.Controls["CASNumberHeader"] == null)
                        {
                            CASNumber.PrintText = string.IsNullOrEmpty(m_GhsLabel.CASNumber) ? string.Empty : m_Strings["CASNumberHeaderText"] + " " + m_GhsLabel.CASNumber;
                        }
                        else
                        {
                            CASNumber.PrintText = string.IsNullOrEmpty(m_GhsLabel.CASNumber) ? string.Empty : m_GhsLabel.CASNumber;
                        }
                    }
                    if (ECNumber != null)
                    {
                        if (m_ViewLabel.Controls["ECNumberHeader"] == null)
                        {
                            ECNumber.PrintText = string.IsNullOrEmpty(m_GhsLabel.ECNumber) ? string.Empty : m_Strings["ECNumberHeaderText"] + " " + m_GhsLabel.ECNumber;
                        }
                        else
                        {
                            ECNumber.PrintText = string.IsNullOrEmpty(m_GhsLabel.ECNumber) ? string.Empty : m_GhsLabel.ECNumber;
                        }
                    }
                    // The signal word is printed in upper case; with no signal word the element is
                    // blank.
                    SignalWord.PrintText = m_GhsLabel.SignalWord != null ? m_GhsLabel.SignalWord.SignalWord.ToUpper() : string.Empty;
                    HazardStatements.PrintText = m_GhsLabel.HazardStatement;
                    PrecautionaryStatements.PrintText = m_GhsLabel.PrecautionaryMeasures;
					if (SupplementalInformation != null)
					{
						SupplementalInformation.PrintText = m_GhsLabel.SupplementalInformation;
					}
					SetLabelSupplierInformation(m_ViewLabel);
					if (m_ViewLabel.Controls["FirstAidMeasures"] != null)
					{
						m_ViewLabel.Controls["FirstAidMeasures"].Text = m_GhsLabel.FirstAidMeasures;
					}
					if (m_ViewLabel.Controls["FireFightingMeasures"] != null)
					{
						m_ViewLabel.Controls["FireFightingMeasures"].Text = m_GhsLabel.FireFightingMeasures;
					}
					// The disclaimer is refreshed only when it already holds print text. Its font
					// is scaled to the current zoom and then fitted to the element with no
					// padding.
					if (Disclaimer != null && !string.IsNullOrEmpty(Disclaimer.PrintText))
					{
						Disclaimer.Text = m_Strings["DisclaimerText"];
						Disclaimer.ScaleFont(m_ViewLabel.CumulativeScale);
						Disclaimer.PrintFont = GetResizedFont(Disclaimer.CreateGraphics(), Disclaimer.PrintText, Disclaimer.Font, Disclaimer.Bounds, 0);
						Disclaimer.Font = Disclaimer.PrintFont;
					}
                    if (SignalWord != null && !string.IsNullOrEmpty(SignalWord.PrintText))
                    {
                        SignalWord.PrintFont = GetResizedFont(SignalWord.CreateGraphics(), SignalWord.PrintText, SignalWord.Font, SignalWord.Bounds, 0);
                        SignalWord.Font = SignalWord.PrintFont;
                    }
                    RefreshViewHazardSymbols();
                    foreach (Control ctrl in m_ViewLabel.Controls)
                    {
                        // Every control other than the panel, picture boxes and the signal word is
                        // drawn from its buffer only in Display mode. The cast assumes each
                        // remaining control implements iPrintableControl.
                        if (!(ctrl is cPanel) && !(ctrl is cPictureBox) && ctrl != SignalWord)
                        {
                            (ctrl as iPrintableControl).BufferVisible = this.m_DisplayMode == DisplayMode.Display;
                        }
                    }
                    // ProductId -1 marks a label that was never saved; in Display mode the
                    // new-label prompt is shown instead of the empty label.
                    if (m_GhsLabel.ProductId == -1 && m_DisplayMode == DisplayMode.Display)
                    {
                        ShowEmptyDbMessage();
                    }
                    else
                    {
                        pnlNewMessage.Hide();
                    }

                    RepositionUIElements();
				}
				else
				{
                    pnlWarning.Show();
					ShowInvalidLabelComponents();
					foreach (Control ctrl in m_ViewLabel.Controls)
					{
						if (ctrl is cTransparentLabelBase)
						{
							((cTransparentLabelBase)ctrl).PrintText = string.Empty;
						}
					}
					foreach (cPictureBox sym in HazardSymbols)
					{
						if (sym != null)
						{
							sym.Hide();
						}
					}
				}

                ResumeDrawing(pbLabel.Handle);
                this.Refresh();
			}
            if(m_ViewLabel != null)
            {
                m_ViewLabel.Refresh();
            }
		}

        /// <summary>
        /// The same padding applies on both axes.
        /// </summary>
        private Font GetResizedFont(Graphics g, string text, Font font, Rectangle rect, double padding)
        {
            return GetResizedFont(g, text, font, rect, padding, padding);
        }
        /// <summary>
        /// Works on a clone, so the caller's font object is left as it is. The font grows in 0.5 pt
        /// steps while the measured text, wrapped at the rectangle width, stays below both limits,
        /// then shrinks in 0.5 pt steps until neither limit is exceeded. Example: with limits 186 x
        /// 40, a 10 pt font grows until one dimension reaches its limit, then steps back. Empty
        /// text returns null, which callers must handle.
        /// </summary>
        private Font GetResizedFont(Graphics g, string text, Font font, Rectangle rect, double xPadding, double yPadding)
        {
            if (text.Length > 0)
            {
                Font f = (Font)font.Clone();
                // Trailing spaces are included in the measured width.
                StringFormat format = new System.Drawing.StringFormat(StringFormatFlags.MeasureTrailingSpaces);

                SizeF size = g.MeasureString(text, f, rect.Width, format);

                while (size.Height < rect.Height - yPadding && size.Width < rect.Width - xPadding)
                {
                    f = new Font(f.FontFamily, f.Size + 0.5f, f.Style);
                    size = g.MeasureString(text, f, rect.Width, format);
                }

                while (size.Height > rect.Height - yPadding || size.Width > rect.Width - xPadding)
                {
                    f = new Font(f.FontFamily, f.Size - 0.5f, f.Style);
                    size = g.MeasureString(text, f, rect.Width, format);
                }
                return f;
            }
            else
            {
                return null;
            }
        }

		/// <summary>
		/// Turns each invalid object into one line according to its type and skips types it does
		/// not recognize. A symbol-count line is added at the end, using the family's MaxSymbols
		/// when the selected template belongs to a family and the slot count otherwise.
		/// </summary>
		private void ShowInvalidLabelComponents()
		{
			this.lbInvalids.Items.Clear();
			object[] invalids = m_GhsLabel.GetInvalidObjects(m_GhsDatabase.CompetentAuthority);
			foreach (object invalid in invalids)
			{
				if (invalid is GhsHazardClass)
				{
					GhsHazardClass hc = invalid as GhsHazardClass;
					lbInvalids.Items.Add(string.Format("Invalid Hazard Class: {0} ({1})", hc.Name, hc.Code));
				}
				else if (invalid is GhsHazardCategory)
				{
					GhsHazardCategory hc = invalid as GhsHazardCategory;
					lbInvalids.Items.Add(string.Format("Invalid Hazard Category: {0} ({1})", hc.Class.Name, hc.Name));
				}
				else if (invalid is GhsHazardStatement)
				{
					GhsHazardStatement hs = invalid as GhsHazardStatement;
					lbInvalids.Items.Add(string.Format("Invalid Hazard Statement: {0} ({1})", hs.Code, hs.Statement));
				}
				else if (invalid is GhsPrecautionaryStatement)
				{
					GhsPrecautionaryStatement ps = invalid as GhsPrecautionaryStatement;
					lbInvalids.Items.Add(string.Format("Invalid Precautionary Statement: {0} ({1})", ps.Code, ps.Statement));
				}
				else if (invalid is GhsHazardSymbol)
				{
					GhsHazardSymbol hs = invalid as GhsHazardSymbol;
					lbInvalids.Items.Add(string.Format("Invalid Hazard Symbol: {0}", hs.Name));
				}
				else if (invalid is GhsSignalWord)
				{
					GhsSignalWord sw = invalid as GhsSignalWord;
					lbInvalids.Items.Add(string.Format("Invalid Signal Word: {0}", sw.SignalWord));
				}
			}
			if (m_SelectedTemplate.Family != null && m_GhsLabel.HazardSymbols.Count > m_SelectedTemplate.Family.MaxSymbols)
			{
				lbInvalids.Items.Add(string.Format("Product exceeds template's maximum number of symbols ({0}).",
									m_SelectedTemplate.Family.MaxSymbols));
			}
			else if (m_GhsLabel.HazardSymbols.Count > HazardSymbols.Length)
			{
				lbInvalids.Items.Add(string.Format("Product exceeds template's maximum number of symbols ({0}).",
									HazardSymbols.Length));
			}
		}

		/// <summary>
		/// Writes supplier details into whichever supplier elements the given panel has, so the
		/// same routine serves both the view panel and the print panel. For full contact info and
		/// name, the print font is fitted to ActualPosition and the screen font to Bounds
		/// separately. With no supplier nothing is written and earlier text stays.
		/// </summary>
		private void SetLabelSupplierInformation(cPanel label)
		{
			if (m_GhsLabel.Supplier != null)
			{
				if (label.Controls["SupplierIdentification"] != null)
				{
					cSwapTextBox txtBox = (cSwapTextBox)label.Controls["SupplierIdentification"];
					txtBox.PrintText = m_GhsLabel.Supplier.GetFullContactInfo();
					if (!string.IsNullOrEmpty(txtBox.PrintText))
					{
						txtBox.PrintFont = GetResizedFont(txtBox.CreateGraphics(), txtBox.PrintText, txtBox.PrintFont, txtBox.ActualPosition, 0);
						txtBox.Font = GetResizedFont(txtBox.CreateGraphics(), txtBox.PrintText, txtBox.Font, txtBox.Bounds, 0);
					}
				}
				if (label.Controls["SupplierName"] != null)
				{
                    cSwapTextBox txtBox = (cSwapTextBox)label.Controls["SupplierName"];
					txtBox.PrintText = m_GhsLabel.Supplier.Name;
                    if (!string.IsNullOrEmpty(txtBox.PrintText))
                    {
						txtBox.PrintFont = GetResizedFont(txtBox.CreateGraphics(), txtBox.PrintText, txtBox.PrintFont, txtBox.ActualPosition, 0);
						txtBox.Font = GetResizedFont(txtBox.CreateGraphics(), txtBox.PrintText, txtBox.Font, txtBox.Bounds, 0);
                    }
				}
				if (label.Controls["SupplierAddress1"] != null)
				{
					((cSwapTextBox)label.Controls["SupplierAddress1"]).PrintText = m_GhsLabel.Supplier.Address1;
				}
				if (label.Controls["SupplierAddress2"] != null)
				{
					((cSwapTextBox)label.Controls["SupplierAddress2"]).PrintText = m_GhsLabel.Supplier.Address2;
				}
				if (label.Controls["SupplierCity"] != null)
				{
					((cSwapTextBox)label.Controls["SupplierCity"]).PrintText = m_GhsLabel.Supplier.City;
				}
				if (label.Controls["SupplierState"] != null)
				{
					((cSwapTextBox)label.Controls["SupplierState"]).PrintText = m_GhsLabel.Supplier.State;
				}
				if (label.Controls["SupplierPostalCode"] != null)
				{
					((cSwapTextBox)label.Controls["SupplierPostalCode"]).PrintText = m_GhsLabel.Supplier.PostalCode;
				}
				if (label.Controls["SupplierCountry"] != null)
				{
					((cSwapTextBox)label.Controls["SupplierCountry"]).PrintText = m_GhsLabel.Supplier.Country;
				}
				if (label.Controls["SupplierAddress"] != null)
				{
					((cSwapTextBox)label.Controls["SupplierAddress"]).PrintText = m_GhsLabel.Supplier.GetAddress();
				}
				// The emergency number is preferred; an empty one falls back to the ordinary
				// telephone number.
				if (label.Controls["SupplierPhone"] != null)
				{
					((cSwapTextBox)label.Controls["SupplierPhone"]).PrintText = string.IsNullOrEmpty(
						m_GhsLabel.Supplier.EmergencyPhone) ? m_GhsLabel.Supplier.Telephone : m_GhsLabel.Supplier.EmergencyPhone;
				}
			}
		}

		/// <summary>
		/// Mirrors RefreshViewLabelElements for m_PrintLabel. Fonts of other families are switched
		/// to the host default here as well. The product name is fitted to ActualPosition with 7%
		/// of the view identifier's width as padding, and the symbols are filled last.
		/// </summary>
		private void RefreshPrintLabelElements()
		{
			foreach (Control ctrl in m_PrintLabel.Controls)
			{
				cTransparentLabelBase lbl = ctrl as cTransparentLabelBase;
				if (lbl != null && lbl.PrintFont != null && lbl.PrintFont.FontFamily.Name != m_Main.DefaultFont)
				{
					lbl.Font = new Font(m_Main.DefaultFont, lbl.Font.Size, lbl.Font.Style, lbl.Font.Unit);
					lbl.PrintFont = new Font(m_Main.DefaultFont, lbl.PrintFont.Size, lbl.PrintFont.Style, lbl.PrintFont.Unit);
					if (ctrl.Name.Contains("Header"))
					{
						if (ctrl.Name == "SupplierPhoneHeader" && m_GhsLabel.Supplier != null &&
							!string.IsNullOrEmpty(m_GhsLabel.Supplier.EmergencyPhone) && m_Strings.ContainsKey("EmergencyPhoneHeaderText"))
						{
							lbl.PrintText = m_Strings["EmergencyPhoneHeaderText"];
							lbl.ScaleFont(m_ViewLabel.CumulativeScale);
						}
						else if (m_Strings.ContainsKey(string.Format("{0}Text", ctrl.Name)))
						{
							lbl.PrintText = m_Strings[string.Format("{0}Text", ctrl.Name)];
							lbl.ScaleFont(m_ViewLabel.CumulativeScale);
						}
					}
				}
			}
			m_PrintLabel.Font = new Font(m_Main.DefaultFont, m_PrintLabel.Font.Size, m_PrintLabel.Font.Style, m_PrintLabel.Font.Unit);
			cSwapTextBox pIdentifier = (cSwapTextBox)m_PrintLabel.Controls["ProductIdentifier"];
			pIdentifier.PrintText = m_GhsLabel.ProductName;
			pIdentifier.PrintFont = GetResizedFont(pIdentifier.CreateGraphics(), pIdentifier.PrintText, pIdentifier.PrintFont, pIdentifier.ActualPosition, Math.Ceiling(ProductIdentifier.ActualPosition.Width * (0.07)), 0);
			if (m_PrintLabel.Controls["UNNumber"] != null)
			{
				if (m_PrintLabel.Controls["UNNumberHeader"] == null)
				{
					((cSwapTextBox)m_PrintLabel.Controls["UNNumber"]).PrintText = string.IsNullOrEmpty(m_GhsLabel.UNNumber) ? string.Empty : m_Strings["UNNumberHeaderText"] + " " + m_GhsLabel.UNNumber;
				}
				else
				{
					((cSwapTextBox)m_PrintLabel.Controls["UNNumber"]).PrintText = string.IsNullOrEmpty(m_GhsLabel.UNNumber) ? string.Empty : m_GhsLabel.UNNumber;
				}
			}
			if (m_PrintLabel.Controls["CASNumber"] != null)
			{
				if (m_PrintLabel.Controls["CASNumberHeader"] == null)
				{
					((cSwapTextBox)m_PrintLabel.Controls["CASNumber"]).PrintText = string.IsNullOrEmpty(m_GhsLabel.CASNumber) ? string.Empty : m_Strings["CASNumberHeaderText"] + " " + m_GhsLabel.CASNumber;
				}
				else
				{
					((cSwapTextBox)m_PrintLabel.Controls["CASNumber"]).PrintText = string.IsNullOrEmpty(m_GhsLabel.CASNumber) ? string.Empty : m_GhsLabel.CASNumber;
				}
			}
			if (m_PrintLabel.Controls["ECNumber"] != null)
			{
				if (m_PrintLabel.Controls["ECNumberHeader"] == null)
				{
					((cSwapTextBox)m_PrintLabel.Controls["ECNumber"]).PrintText = string.IsNullOrEmpty(m_GhsLabel.ECNumber) ? string.Empty : m_Strings["ECNumberHeaderText"] + " " + m_GhsLabel.ECNumber;
				}
				else
				{
					((cSwapTextBox)m_PrintLabel.Controls["ECNumber"]).PrintText = string.IsNullOrEmpty(m_GhsLabel.ECNumber) ? string.Empty : m_GhsLabel.ECNumber;
				}
			}

			((cSwapTextBox)m_PrintLabel.Controls["SignalWord"]).PrintText = m_GhsLabel.SignalWord != null ? m_GhsLabel.SignalWord.SignalWord.ToUpper() : string.Empty;
            ((cSwapTextBox)m_PrintLabel.Controls["HazardStatements"]).PrintText = m_GhsLabel.HazardStatement;
			((cSwapTextBox)m_PrintLabel.Controls["PrecautionaryStatements"]).PrintText = m_GhsLabel.PrecautionaryMeasures;
			// The lookup returns null when the template has no SupplementalInfo element, so the
			// text is set only when it exists.
			if (((cTransparentLabelBase)m_PrintLabel.Controls["SupplementalInfo"]) != null)
			{
				((cTransparentLabelBase)m_PrintLabel.Controls["SupplementalInfo"]).PrintText = m_GhsLabel.SupplementalInformation;
			}
			SetLabelSupplierInformation(m_PrintLabel);
			if (m_PrintLabel.Controls["FirstAidMeasures"] != null)
			{
				((cTransparentLabelBase)m_PrintLabel.Controls["FirstAidMeasures"]).PrintText = m_GhsLabel.FirstAidMeasures;
			}
			if (m_PrintLabel.Controls["FireFightingMeasures"] != null)
			{
				((cTransparentLabelBase)m_PrintLabel.Controls["FireFightingMeasures"]).PrintText = m_GhsLabel.FireFightingMeasures;
			}
			// The disclaimer is cleared, refilled from the "DisclaimerText" string and fitted to
			// its printed position.
			if (m_PrintLabel.Controls["Disclaimer"] != null)
			{
				cTransparentLabelBase txtBox = (cTransparentLabelBase)m_PrintLabel.Controls["Disclaimer"];
				txtBox.Clear();
				txtBox.PrintText = m_Strings["DisclaimerText"];
				txtBox.PrintFont = GetResizedFont(txtBox.CreateGraphics(), txtBox.PrintText, txtBox.PrintFont, txtBox.ActualPosition, 0);
			}
			if (((cSwapTextBox)m_PrintLabel.Controls["SignalWord"]) != null)
			{
				cSwapTextBox txtBox = (cSwapTextBox)m_PrintLabel.Controls["SignalWord"];
				// GetResizedFont returns null for an empty signal word; the ?? keeps the previous
				// print font in that case.
				txtBox.PrintFont = GetResizedFont(txtBox.CreateGraphics(), txtBox.PrintText, txtBox.Font, txtBox.ActualPosition, 0) ?? txtBox.PrintFont;
				txtBox.Font = txtBox.PrintFont;
			}
			RefreshPrintHazardSymbols();
		}

		/// <summary>
		/// Fills slots in order with the label's symbols. Slots past the label's count get the
		/// filler image when FixedSymbols is set and are hidden otherwise. With no symbols, every
		/// slot is either hidden or filled the same way. Example: 2 symbols in 4 slots without
		/// FixedSymbols shows slots 1 and 2 and hides 3 and 4.
		/// </summary>
		private void RefreshViewHazardSymbols()
		{
			if (m_GhsLabel.HazardSymbols != null && m_GhsLabel.HazardSymbols.Count != 0)
			{
				for (int i = 0; i < HazardSymbols.Length; i++)
				{
					if (i < m_GhsLabel.HazardSymbols.Count)
					{
						HazardSymbols[i].BufferVisible = true;
                        HazardSymbols[i].PrintImage = m_GhsLabel.HazardSymbols[i].ViewSymbol;
					}
					else if (Settings.Default.FixedSymbols)
					{
						HazardSymbols[i].BufferVisible = true;
						HazardSymbols[i].PrintImage = new SvgImage(oblavia.Ghs.Core.Properties.Resources.Fill);
					}
					else
					{
						HazardSymbols[i].PrintImage = null;
						HazardSymbols[i].Hide();
					}
				}
			}
            else
            {
                foreach (cPictureBox sym in HazardSymbols)
                {
                    if (sym != null)
                    {
						if (!Settings.Default.FixedSymbols)
						{
							sym.Hide();
							sym.BufferVisible = false;
						}
						else
						{
							sym.PrintImage = new SvgImage(oblavia.Ghs.Core.Properties.Resources.Fill);
						}
                    }
                }
            }
			m_ViewLabel.Refresh();
		}

        /// <summary>
        /// Counts the picture boxes on the print panel and fills HazardSymbol1 to N. PrintFullColor
        /// chooses the view image over the print image. Unused slots get the filler image under
        /// FixedSymbols; otherwise they are removed from the panel, not just hidden.
        /// </summary>
        private void RefreshPrintHazardSymbols()
        {
            int count = 0;
            foreach (Control ctrl in m_PrintLabel.Controls)
            {
                if (ctrl is cPictureBox)
                {
                    count++;
                }
            }
            if (m_GhsLabel.HazardSymbols != null)
            {
                for (int i = 0; i < count; i++)
                {
                    cPictureBox sym = m_PrintLabel.Controls["HazardSymbol" + (i + 1)] as cPictureBox;
                    if (i < m_GhsLabel.HazardSymbols.Count)
                    {
                        sym.PrintImage = oblavia.Properties.Settings.Default.PrintFullColor ? m_GhsLabel.HazardSymbols[i].ViewSymbol : m_GhsLabel.HazardSymbols[i].PrintSymbol;
                    }
                    else if (Settings.Default.FixedSymbols)
                    {
                        sym.PrintImage = new SvgImage(oblavia.Ghs.Core.Properties.Resources.Fill);
                    }
                    else
                    {   
                        m_PrintLabel.Controls.Remove(sym);
                    }
                }
            }
        }

		/// <summary>
		/// Deserializes a cPanel from template XML whose root element is "dlpx". External
		/// resolution is off, and whitespace is kept only where it is significant. Any failure
		/// while reading returns null instead of throwing.
		/// </summary>
		private cPanel OpenTemplate(byte[] template)
		{
			XmlTextReader reader = null;
			MemoryStream ms = null;
			try
			{
				ms = new MemoryStream(template);
				reader = new XmlTextReader(ms);
				reader.XmlResolver = null;
				reader.Normalization = false;
				reader.WhitespaceHandling = WhitespaceHandling.Significant;
				XmlRootAttribute xRoot = new XmlRootAttribute();
				xRoot.ElementName = "dlpx";
				XmlSerializer ser = new XmlSerializer(typeof(cPanel), xRoot);
				cPanel retVal = (cPanel)ser.Deserialize(reader);
				ms.Close();
				ms.Dispose();
				reader.Close();
				return retVal;
			}
			catch
			{
				ms.Close();
				ms.Dispose();
				reader.Close();
				return null;
			}
		}

		/// <summary>
		/// Refuses to print without a product name or without a supplier whose Id is not -1. It
		/// builds a print document with the host's offsets and copies that document's paper size,
		/// orientation and margins into the dialog's printer settings before showing it.
		/// </summary>
		public void Print()
		{
            if (m_ViewLabel != null && m_GhsLabel != null)
            {
                if (string.IsNullOrEmpty(m_GhsLabel.ProductName))
                {
                    MessageBox.Show(ENTER_PRODUCT_NAME, MISSING_REQUIRED, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
                }
                if (m_GhsLabel.Supplier == null || m_GhsLabel.Supplier.Id == -1)
                {
                    MessageBox.Show(SELECT_SUPPLIER, MISSING_REQUIRED, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
                }
                SelectPrintLabel();
                m_PrintDocument = new GhsPrintDocument(m_GhsLabel, m_PrintLabel, new PointF(m_Main.XOffset, m_Main.YOffset));
                m_PrintDocument.Validating += new GhsPrintDocument.ValidationEventHandler(m_PrintDocument_Validating);
                PrintDialog printDialog = new PrintDialog();
                printDialog.UseEXDialog = true;
                printDialog.Document = m_PrintDocument;
				printDialog.PrinterSettings.DefaultPageSettings.PaperSize = new PaperSize(
					m_PrintDocument.DefaultPageSettings.PaperSize.PaperName,
					m_PrintDocument.DefaultPageSettings.PaperSize.Width,
					m_PrintDocument.DefaultPageSettings.PaperSize.Height);
				printDialog.PrinterSettings.DefaultPageSettings.Landscape = m_PrintDocument.DefaultPageSettings.Landscape;
				printDialog.PrinterSettings.DefaultPageSettings.Margins.Left = m_PrintDocument.DefaultPageSettings.Margins.Left;
				printDialog.PrinterSettings.DefaultPageSettings.Margins.Top = m_PrintDocument.DefaultPageSettings.Margins.Top;
				printDialog.PrinterSettings.DefaultPageSettings.Margins.Right = m_PrintDocument.DefaultPageSettings.Margins.Right;
                printDialog.PrinterSettings.DefaultPageSettings.Margins.Bottom = m_PrintDocument.DefaultPageSettings.Margins.Bottom;
		        // The first paper size and the printer name are recorded before the dialog, so the
		        // code can tell afterwards whether the user changed either of them.
		        PaperSize origPrinterPageSize = m_PrintDocument.PrinterSettings.PaperSizes[0];
				string origPrinterName = m_PrintDocument.PrinterSettings.PrinterName;
                if (printDialog.ShowDialog() == DialogResult.OK)
                {
                    // A different, valid printer becomes the saved preferred printer, using the
                    // Mono-specific save when running on Mono.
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
					// After a printer change, the document takes that printer's default paper
					// instead of the template's.
					if (m_PrintDocument.PrinterSettings.PrinterName != origPrinterName)
					{
						m_PrintDocument.DefaultPageSettings.PaperSize = m_PrintDocument.PrinterSettings.DefaultPageSettings.PaperSize;
					}
					// Windows Postscript issue, custom paper size always -1072156.5
					if (origPrinterPageSize.Width == m_PrintDocument.PrinterSettings.PaperSizes[0].Width &&
						origPrinterPageSize.Height == m_PrintDocument.PrinterSettings.PaperSizes[0].Height)
					{
						m_PrintDocument.DefaultPageSettings.PaperSize = m_PrintDocument.PrinterSettings.DefaultPageSettings.PaperSize;
					}
					// For printers matched by either support check, copies are sent as separate
					// one-copy jobs. The do-while with a pre-decrement prints Copies times: 3
					// prints three jobs (3→2, 2→1, 1→0 stops). A copy count of 0 or 1 still prints
					// once.
					if (ToroSupport.IsToroPrinter(m_PrintDocument.PrinterSettings.PrinterName) ||
						DL4000Support.Is4000Printer(m_PrintDocument.PrinterSettings.PrinterName))
					{
						m_SpecialCopies = m_PrintDocument.PrinterSettings.Copies;
						m_PrintDocument.PrinterSettings.Copies = 1;
						do {
							MonoSupport.Print(m_PrintDocument);
						} while (--m_SpecialCopies > 0);
					}
					else
					{
                        MonoSupport.Print(m_PrintDocument);
					}
                }
                printDialog.Dispose();
            }
        }

		/// <summary>
		/// The search filter is cleared for the run so every product is printed, then restored, and
		/// the label shown before is put back. Each product goes through QuickPrint, which shows no
		/// print dialog.
		/// </summary>
		public void PrintAll()
		{
			if (MessageBox.Show(Q_PRINT_ALL + m_ProductIds.Rows.Count + " labels?", Properties.Resources.modulename, MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				GhsLabel tmpLabel = m_GhsLabel;
				string rowFilter = m_ProductIds.DefaultView.RowFilter;
				m_ProductIds.DefaultView.RowFilter = string.Empty;
				foreach (DataRowView row in m_ProductIds.DefaultView)
				{
					m_GhsLabel = m_GhsDatabase.GetGhsLabel(Convert.ToInt32(row["ProductId"]), (GhsLanguage)tscmbLanguages.SelectedItem);
					QuickPrint();
				}
				m_ProductIds.DefaultView.RowFilter = rowFilter;
				m_GhsLabel = tmpLabel;
			}
		}

		/// <summary>
		/// Prints only the products visible through the current search filter, in view order, then
		/// restores the shown label.
		/// </summary>
		public void PrintSelection()
		{
			GhsLabel tmpLabel = m_GhsLabel;
			foreach (DataRowView row in m_ProductIds.DefaultView)
			{
				m_GhsLabel = m_GhsDatabase.GetGhsLabel(Convert.ToInt32(row["ProductId"]), (GhsLanguage)tscmbLanguages.SelectedItem);
				QuickPrint();
			}
			m_GhsLabel = tmpLabel;
		}

		/// <summary>
		/// The dialog receives all products and, through DataTable.Clone, an empty table with the
		/// same columns as the initial selection. Only the rows chosen there are printed.
		/// </summary>
		public void PrintCustom()
		{
			frmGhsPrintCustom printCustom = new frmGhsPrintCustom();
			printCustom.AvailableItems = m_GhsDatabase.GetProducts();
			printCustom.SelectedItems = m_ProductIds.Clone();
			if (printCustom.ShowDialog() == DialogResult.OK)
			{
				GhsLabel tmpLabel = m_GhsLabel;
				foreach (DataRow row in printCustom.SelectedItems.Rows)
				{
					m_GhsLabel = m_GhsDatabase.GetGhsLabel(Convert.ToInt32(row["ProductId"]), (GhsLanguage)tscmbLanguages.SelectedItem);
					QuickPrint();
				}
				m_GhsLabel = tmpLabel;
			}
			printCustom.Dispose();
		}

		/// <summary>
		/// Reuses the print panel while the requested name matches and otherwise disposes it and
		/// deserializes a fresh one from the bytes.
		/// </summary>
		private void ManagePrintLabel(byte[] template, string name)
		{
            if (m_PrintLabel == null)
            {
                m_PrintLabel = OpenTemplate(template);
            }
            else if (m_PrintLabel.Name != name)
            {
				m_PrintLabel.Dispose();
                m_PrintLabel = OpenTemplate(template);
            }
		}

		/// <summary>
		/// Uses the cached preview panel of the template, deserialized on first use, and prints
		/// from a clone of it, so filling the print panel never changes what is on screen. The
		/// panel is rebuilt only when the name differs.
		/// </summary>
		private void ManagePrintLabel(GhsTemplate template, string name)
		{
			if (template.Template == null)
			{
				template.Template = InitializePreview((byte[])Templates.ResourceManager.GetObject(template.ResKey));
			}
			if (m_PrintLabel == null)
			{
				m_PrintLabel = (cPanel)template.Template.Clone();
			}
			else if (m_PrintLabel.Name != name)
			{
				m_PrintLabel.Dispose();
				m_PrintLabel = (cPanel)template.Template.Clone();
			}
		}

		/// <summary>
		/// Chooses the template with the same rules as SelectViewLabel, then prepares the print
		/// panel's editing surface and fills it from m_GhsLabel. Every print path calls this before
		/// building a GhsPrintDocument.
		/// </summary>
		private void SelectPrintLabel()
		{
			foreach (ToolStripMenuItem tsmi in tsddbtnStyle.DropDownItems)
			{
				if (tsmi.Checked)
				{
					if (tsmi.Text.Contains(TMPLT_NO_FAMILY_ID))
					{
						ManagePrintLabel((GhsTemplate)tsmi.Tag, tsmi.Text);
						break;
					}
					GhsTemplateFamily family = tsmi.Tag as GhsTemplateFamily;
					if (Settings.Default.FixedSymbols && family.ContainsKey(Settings.Default.FixedSymbolsCount))
					{
						ManagePrintLabel(family[Settings.Default.FixedSymbolsCount], tsmi.Text);
						break;
					}
					if (!family.ContainsKey(m_GhsLabel.HazardSymbols.Count) || m_GhsLabel.HazardSymbols.Count < 2)
					{
						ManagePrintLabel(family[1], tsmi.Text);
						break;
					}
					ManagePrintLabel(family[m_GhsLabel.HazardSymbols.Count], tsmi.Text);
					break;
				}
			}
            m_PrintLabel.SetEditingSurface();
			RefreshPrintLabelElements();
		}

		/// <summary>
		/// Same checks as Print, but prints at once with the document's current printer settings
		/// and no dialog. It is used for batch printing.
		/// </summary>
		public void QuickPrint()
		{
			if (m_ViewLabel != null && m_GhsLabel != null)
			{
                if (string.IsNullOrEmpty(m_GhsLabel.ProductName))
                {
                    MessageBox.Show(ENTER_PRODUCT_NAME, MISSING_REQUIRED, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (m_GhsLabel.Supplier == null || m_GhsLabel.Supplier.Id == -1)
                {
                    MessageBox.Show(SELECT_SUPPLIER, MISSING_REQUIRED, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
				SelectPrintLabel();
				m_PrintDocument = new GhsPrintDocument(m_GhsLabel, m_PrintLabel, new PointF(m_Main.XOffset, m_Main.YOffset));
				m_PrintDocument.Validating += new GhsPrintDocument.ValidationEventHandler(m_PrintDocument_Validating);
				if (ToroSupport.IsToroPrinter(m_PrintDocument.PrinterSettings.PrinterName)
					|| DL4000Support.Is4000Printer(m_PrintDocument.PrinterSettings.PrinterName))
				{
					m_SpecialCopies = m_PrintDocument.PrinterSettings.Copies;
					m_PrintDocument.PrinterSettings.Copies = 1;
					do {
						MonoSupport.Print(m_PrintDocument);
					} while (--m_SpecialCopies > 0);
				}
				else
				{
					MonoSupport.Print(m_PrintDocument);
				}
			}
		}

		/// <summary>
		/// Sizes the preview from the label's print size scaled by 0.96, capping each axis at the
		/// parent's size, and adds 80 to both. Example: a print width of 1000 gives 960, which
		/// exceeds an 800-wide parent, so the width becomes 880; a height of 500 gives 480, which
		/// fits within 600, so the height becomes 580.
		/// </summary>
		public void PrintPreview()
		{
			if (m_ViewLabel != null && m_GhsLabel != null)
			{
                if (string.IsNullOrEmpty(m_GhsLabel.ProductName))
                {
                    MessageBox.Show(ENTER_PRODUCT_NAME, MISSING_REQUIRED, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (m_GhsLabel.Supplier == null || m_GhsLabel.Supplier.Id == -1)
                {
                    MessageBox.Show(SELECT_SUPPLIER, MISSING_REQUIRED, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                SelectPrintLabel();
                m_PrintDocument = new GhsPrintDocument(m_GhsLabel, m_PrintLabel, new PointF(m_Main.XOffset, m_Main.YOffset));
                m_PrintDocument.Validating += new GhsPrintDocument.ValidationEventHandler(m_PrintDocument_Validating);
                frmPrintPreview printPreview = new frmPrintPreview();
                printPreview.PrintPreviewControl.Zoom = 1;
                printPreview.Document = m_PrintDocument;
                if (m_PrintLabel.PrintWidth * 0.96f > this.Parent.Width && m_PrintLabel.PrintHeight * 0.96F > this.Parent.Height)
                {
                    printPreview.Width = (this.Parent.Width) + 80;
                    printPreview.Height = (this.Parent.Height) + 80;
                }
                else if (m_PrintLabel.PrintWidth * 0.96f > this.Parent.Width)
                {
                    printPreview.Width = (this.Parent.Width) + 80;
                    printPreview.Height = (m_PrintLabel.PrintHeight) + 80;
                }
                else if (m_PrintLabel.PrintHeight * 0.96f > this.Parent.Height)
                {
                    printPreview.Width = (m_PrintLabel.PrintWidth) + 80;
                    printPreview.Height = (this.Parent.Height) + 80;
                }
                else
                {
                    printPreview.Width = (m_PrintLabel.PrintWidth) + 80;
                    printPreview.Height = (m_PrintLabel.PrintHeight) + 80;
                }
                printPreview.ShowDialog();
                printPreview.Dispose();
            }
		}

		private void tscmbLanguages_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (tscmbLanguages.SelectedIndex != -1)
			{
				ChangeLanguage((GhsLanguage)tscmbLanguages.SelectedItem);
			}
		}

		/// <summary>
		/// Reloads m_Strings for the language. Dictionary.Add throws if two rows share a
		/// StringName. In Display mode the label is re-read in the new language only when a record
		/// is loaded; in Edit and New modes the editors are refilled. The view is then checked for
		/// overflow and missing translations.
		/// </summary>
		private void ChangeLanguage(GhsLanguage language)
		{
			m_Strings.Clear();
			foreach (DataRow strRow in m_GhsDatabase.GetStrings(language).Rows)
			{
				m_Strings.Add(strRow["StringName"].ToString(), strRow["Text"].ToString());
			}
			switch (m_DisplayMode)
			{
				case DisplayMode.Display:
					if (m_RecordIndex != -1)
					{
						m_GhsLabel.SetLanguage(language, m_GhsDatabase);
						RefreshViewLabelElements();
					}
					break;
				case DisplayMode.Edit:
				case DisplayMode.New:
					m_GhsLabel.SetLanguage(language, m_GhsDatabase);
					PopulateEditControls();
					break;
			}
			if (m_GhsLabel != null)
			{
				CheckViewLabelElements();
			}
		}

		/// <summary>
		/// The phone header switches to the emergency-phone text when the supplier has an emergency
		/// number and that string exists. Other headers take the "&lt;Name&gt;Text" string, so
		/// "HazardStatementsHeader" reads "HazardStatementsHeaderText". A header with no matching
		/// string keeps its text.
		/// </summary>
		private void RefreshViewLabelHeaders()
		{
			foreach (cTransparentLabelBase lbl in SectionHeaders)
			{
				if (lbl.Name == "SupplierPhoneHeader" && m_GhsLabel.Supplier != null &&
					!string.IsNullOrEmpty(m_GhsLabel.Supplier.EmergencyPhone) && m_Strings.ContainsKey("EmergencyPhoneHeaderText"))
				{
					lbl.PrintText = m_Strings["EmergencyPhoneHeaderText"];
					lbl.ScaleFont(m_ViewLabel.CumulativeScale);
				}
				else if (m_Strings.ContainsKey(string.Format("{0}Text", lbl.Name)))
				{
					lbl.PrintText = m_Strings[string.Format("{0}Text", lbl.Name)];
					lbl.ScaleFont(m_ViewLabel.CumulativeScale);
				}
			}
		}

		/// <summary>
		/// Starts an unsaved label in the selected language. In Display mode the prompt is shown
		/// and the style menu is disabled, since an empty label has nothing to show. Always returns
		/// true.
		/// </summary>
		public bool CreateNewLabel()
		{
            m_GhsLabel = new GhsLabel((GhsLanguage)tscmbLanguages.SelectedItem);
            if (m_DisplayMode == DisplayMode.Display)
            {
                ShowEmptyDbMessage();
                tsddbtnStyle.Enabled = false;
            }
            else
            {
                pnlNewMessage.Hide();
                tsddbtnStyle.Enabled = true;
            }
			return true;
		}

		/// <summary>
		/// Returns whether the form really ended up in the requested mode. Edit is refused for an
		/// invalid label or one with more symbols than the template has slots. Display and New stay
		/// unchanged when the user chooses to save and the save fails.
		/// </summary>
		public bool SetDisplayMode(DisplayMode dm)
		{
			switch (dm)
			{
				case DisplayMode.Display:
					SetUpDisplayMode();
					break;
				case DisplayMode.Edit:
					if (m_GhsLabel != null && m_GhsLabel.IsValid(m_GhsDatabase.CompetentAuthority) &&
						m_GhsLabel.HazardSymbols.Count <= HazardSymbols.Length)
					{
						SetUpEditMode();
					}
                    else
                    {
                        MessageBox.Show("An invalid label cannot be edited.  Please use the module that created it.", "Cannot switch Display Mode",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
					break;
				case DisplayMode.New:
					SetUpNewMode();
					break;
			}
			return m_DisplayMode == dm;
		}

		/// <summary>
		/// The signal word combo, its caption and the symbols button are left out of this list;
		/// they are shown only in Advanced mode by ShowEditControls and tsbtnAdvanced_Click.
		/// </summary>
		private void SetUpEditControls()
		{
			EditControls.Add(this.txtName);
			EditControls.Add(this.lblHazardStatements);
			EditControls.Add(this.btnEditPrecaution);
			EditControls.Add(this.txtHazardStatements);
			EditControls.Add(this.btnEditHazards);
			EditControls.Add(this.lblPrecaution);
			EditControls.Add(this.txtPrecaution);
			EditControls.Add(this.lblSupplemental);
			EditControls.Add(this.txtSupplemental);
			EditControls.Add(this.lblSupplier);
			EditControls.Add(this.cmbSuppliers);
			EditControls.Add(this.btnEditSuppliers);
			EditControls.Add(this.lblUNNumber);
			EditControls.Add(this.txtUNNumber);
			EditControls.Add(this.lblCASNumber);
			EditControls.Add(this.txtCASNumber);
			EditControls.Add(this.txtFirstAid);
			EditControls.Add(this.txtFireFighting);
			EditControls.Add(this.txtECNumber);
		}

		private void HideEditControls()
		{
			foreach (Control ctrl in EditControls)
			{
				ctrl.Visible = false;
			}
			this.cmbSignalWord.Visible = false;
            this.lblSignalWord.Visible = false;
            this.btnEditSymbols.Visible = false;
		}

		/// <summary>
		/// Shows every overlay editor, then hides the form's captions where the template has its
		/// own header, and hides editors for optional elements the template lacks. The
		/// Advanced-only controls are shown when needed, and headers are drawn from their buffers
		/// before the editors are realigned.
		/// </summary>
		private void ShowEditControls()
		{
			foreach (Control ctrl in EditControls)
			{
				ctrl.Visible = true;
			}
			if (m_ViewLabel.Controls["HazardStatementsHeader"] != null)
			{
				lblHazardStatements.Hide();
			}
			if (m_ViewLabel.Controls["PrecautionaryStatementsHeader"] != null)
			{
				lblPrecaution.Hide();
			}
			if (m_ViewLabel.Controls["SignalWordHeader"] != null)
			{
				lblSignalWord.Hide();
			}
			if (m_ViewLabel.Controls["SupplementalInfoHeader"] != null)
			{
				lblSupplemental.Hide();
			}
			if (m_ViewLabel.Controls["SupplierIdentificationHeader"] != null)
			{
				lblSupplier.Hide();
			}
			if (m_ViewLabel.Controls["UNNumberHeader"] != null)
			{
				lblUNNumber.Hide();
			}
			if (m_ViewLabel.Controls["CASNumberHeader"] != null)
			{
				lblCASNumber.Hide();
			}
            txtECNumber.Visible = (ECNumber != null);
			txtFirstAid.Visible = (this.FirstAidMeasures != null);
			txtFireFighting.Visible = (this.FireFightingMeasures != null);
            if (m_GhsLabel.Advanced)
            {
                this.cmbSignalWord.Show();
                this.lblSignalWord.Show();
                this.btnEditSymbols.Show();
            }
			// Refresh headers displayed in the control
			foreach (Control ctrl in this.SectionHeaders)
			{
				iPrintableControl pc = ctrl as iPrintableControl;
				if (pc != null)
				{
					pc.BufferVisible = true;
				}
			}
			this.m_ViewLabel.Refresh();
			RepositionUIElements();
		}

		/// <summary>
		/// Hides the template elements that the overlay editors cover. Pictures, headers and the
		/// disclaimer stay visible. The signal word is hidden only in Advanced mode, where its
		/// combo covers it. Supplier elements are kept when the template has no
		/// SupplierIdentification element.
		/// </summary>
		private void HideDisplayControls()
		{
			foreach (Control ctrl in m_ViewLabel.Controls)
			{
				if (ctrl is cPictureBox) continue;
				if (ctrl != SignalWord || m_GhsLabel.Advanced)
				{
					if (!ctrl.Name.Contains("Header") && ctrl != Disclaimer)
					{
						if (SupplierIdentification != null || !ctrl.Name.Contains("Supplier"))
						{
							((iPrintableControl)ctrl).BufferVisible = false;
							ctrl.Visible = false;
						}
					}
				}
			}
            pbLabel.SendToBack();
		}

		/// <summary>
		/// Switches every non-picture template control to buffered drawing with its own window
		/// hidden, then repaints the panel.
		/// </summary>
		private void ShowDisplayControls()
		{
			foreach (Control ctrl in m_ViewLabel.Controls)
			{
				if (ctrl is cPictureBox) continue;
				((iPrintableControl)ctrl).BufferVisible = true;
				ctrl.Visible = false;
			}
			m_ViewLabel.Refresh();
		}

		/// <summary>
		/// The supplier handler is detached while the list is rebound, so binding cannot overwrite
		/// the label's supplier; IndexOf gives -1 when the supplier is not in the list. The signal
		/// word is saved first, because rebinding the signal word combo can raise its handler,
		/// which in Advanced mode writes the first item into the label. Setting each TextBox's Text
		/// raises its TextChanged handler, which writes the same value back into m_GhsLabel.
		/// </summary>
		private void PopulateEditControls()
		{
            txtName.Text = m_GhsLabel.ProductName;
			cmbSuppliers.SelectedIndexChanged -= new EventHandler(cmbCompanies_SelectedIndexChanged);
            cmbSuppliers.DataSource = m_GhsDatabase.GetSuppliers();
            cmbSuppliers.SelectedIndex = cmbSuppliers.Items.IndexOf(m_GhsLabel.Supplier);
			cmbSuppliers.SelectedIndexChanged += new EventHandler(cmbCompanies_SelectedIndexChanged);
            GhsSignalWord tmp = m_GhsLabel.SignalWord;
            this.cmbSignalWord.DataSource = m_GhsDatabase.GetSignalWords((GhsLanguage)tscmbLanguages.SelectedItem);
            if (m_GhsLabel.Advanced)
            {
                this.cmbSignalWord.SelectedIndex = cmbSignalWord.Items.IndexOf(tmp);
            }
            txtUNNumber.Text = m_GhsLabel.UNNumber;
            txtCASNumber.Text = m_GhsLabel.CASNumber;
			txtECNumber.Text = m_GhsLabel.ECNumber;
            txtHazardStatements.Text = m_GhsLabel.HazardStatement;
            txtPrecaution.Text = m_GhsLabel.PrecautionaryMeasures;
            txtSupplemental.Text = m_GhsLabel.SupplementalInformation;
			tsbtnAdvanced.Checked = m_GhsLabel.Advanced;
			if (m_GhsLabel.SignalWord != null)
			{
                SignalWord.PrintText = m_GhsLabel.SignalWord.SignalWord.ToUpper();
			}
			txtFirstAid.Text = m_GhsLabel.FirstAidMeasures;
			txtFireFighting.Text = m_GhsLabel.FireFightingMeasures;
		}

		/// <summary>
		/// The editors are set up only when coming from Display mode; from New mode only the flag
		/// changes. A label that is not yet a stored record takes the language selected in the
		/// toolbar.
		/// </summary>
		private void SetUpEditMode()
		{
			if (m_DisplayMode == DisplayMode.Display)
			{
				ShowEditControls();
				tscmbLanguages.Enabled = false;
				tsbtnAdvanced.Enabled = true;
                RefreshViewHazardSymbols();
				HideDisplayControls();
				PopulateEditControls();
                if (m_RecordIndex == -1)
                {
                    m_GhsLabel.Language = (GhsLanguage)tscmbLanguages.SelectedItem;
                }
                txtName.Focus();
                txtName.Select(0, 0);
                this.pnlNewMessage.Hide();
                tsddbtnStyle.Enabled = true;
			}
			m_IsSaved = false;
            m_DisplayMode = DisplayMode.Edit;
		}

		/// <summary>
		/// When leaving an unsaved edit, the user is asked whether to save. Answering No discards
		/// the edits by reloading the current record, or by starting a blank label when the view is
		/// empty. A Yes whose save failed reports "Save Failed" and stays in the current mode. In
		/// every other case the form switches to the display controls.
		/// </summary>
		private void SetUpDisplayMode()
		{
			if (m_DisplayMode != DisplayMode.Display)
			{
				if (!m_IsSaved)
				{
					if (SavePrompt() == DialogResult.No)
                    {
                        if (m_ProductIds.DefaultView.Count == 0)
                        {
                            CreateNewLabel();
                        }
                        else
                        {
                            m_GhsLabel = m_GhsDatabase.GetGhsLabel(Convert.ToInt32(m_ProductIds.DefaultView[m_RecordIndex]["ProductId"]),
                                (GhsLanguage)tscmbLanguages.SelectedItem);
                        }
                    }
                    else if (!m_IsSaved)
                    {
						m_Main.SetStatusText("Save Failed");
                        return;
                    }
				}

				RefreshViewLabelElements();
				HideEditControls();
				ShowDisplayControls();
				tscmbLanguages.Enabled = true;
				tsbtnAdvanced.Enabled = false;
                // if the label is new
                if (string.IsNullOrEmpty(m_GhsLabel.ProductName))
                {
                    ShowEmptyDbMessage();
                    tsddbtnStyle.Enabled = false;
                }
                else
                {
                    this.pnlNewMessage.Hide();
                    tsddbtnStyle.Enabled = true;
                }
			}
			m_DisplayMode = DisplayMode.Display;
			CheckViewLabelElements();
		}

		/// <summary>
		/// An unsaved edit is saved only on Yes, and stays in edit mode if that save fails. After
		/// that a blank label is always started, with no supplier selected and the name editor
		/// focused.
		/// </summary>
		private void SetUpNewMode()
		{
			
			if (m_DisplayMode == DisplayMode.Edit || m_DisplayMode == DisplayMode.New)
			{
				if (!m_IsSaved)
				{
					if (SavePrompt() == DialogResult.Yes)
					{
						if (!m_IsSaved)
						{
							m_Main.SetStatusText("Save Failed");
                            return;
                        }
					}
				}
			}
			CreateNewLabel();
			if (this.DisplayMode == DisplayMode.Display)
			{
				ShowEditControls();
                tscmbLanguages.Enabled = false;
                tsbtnAdvanced.Enabled = true;
				HideDisplayControls();
			}
            else
            {
                this.cmbSignalWord.Hide();
                this.lblSignalWord.Hide();
                this.btnEditSymbols.Hide();
            }
			PopulateEditControls();
			RefreshViewHazardSymbols();            
            cmbSuppliers.SelectedIndex = -1;
            txtName.Focus();
            txtName.Select(0, 0);
            this.pnlNewMessage.Hide();
            this.pnlWarning.Hide();
            tsddbtnStyle.Enabled = true;
			m_IsSaved = false;
            m_DisplayMode = DisplayMode.New;
		}

		/// <summary>
		/// No marks the form as saved, so the edits are treated as discarded. Yes calls Save, which
		/// sets m_IsSaved only on success; callers check m_IsSaved afterwards.
		/// </summary>
		private DialogResult SavePrompt()
		{
			DialogResult result = MessageBox.Show("Would you like to save changes?",
				"Unsaved changes",
				MessageBoxButtons.YesNo);
			if (result == DialogResult.Yes)
			{
				Save();
			}
			else
			{
				m_IsSaved = true;
			}
			return result;
		}

		/// <summary>
		/// A failed save is reported as Cancel, so the caller keeps the form open.
		/// </summary>
		private DialogResult SavePromptCancelable()
		{
			DialogResult result = MessageBox.Show("Would you like to save changes?",
				"Unsaved changes",
				MessageBoxButtons.YesNoCancel);
			if (result == DialogResult.Yes)
			{
				if (!Save())
				{
					result = DialogResult.Cancel;
				}
			}
			else if (result == DialogResult.No)
			{
				m_IsSaved = true;
			}
			return result;
		}

		/// <summary>
		/// Validates the name, the supplier and the precautionary text length, then saves. The
		/// database returns -1 for a failed save. A new label (old ProductId -1) gets a row holding
		/// its id, name, UN and CAS numbers. Its position in the name-sorted view is found, and the
		/// label is reloaded from the database. An existing label updates its row only if the row
		/// at m_RecordIndex has the same id.
		/// </summary>
		public bool Save()
		{
            if (string.IsNullOrEmpty(m_GhsLabel.ProductName))
            {
                MessageBox.Show(ENTER_PRODUCT_NAME, MISSING_REQUIRED, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (m_GhsLabel.Supplier == null || m_GhsLabel.Supplier.Id == -1)
            {
                MessageBox.Show(SELECT_SUPPLIER, MISSING_REQUIRED, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
			if (m_GhsLabel.PrecautionaryMeasures.Length > txtPrecaution.MaxLength)
			{
				string errorMsg = string.Format(PSTATES_TOOLONG_FORMAT, txtPrecaution.MaxLength);
				MessageBox.Show(errorMsg, INVALID_INFO, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			int productId = m_GhsLabel.ProductId;
			int newProductId = m_GhsDatabase.SaveLabel(m_GhsLabel);
			if (newProductId != -1)
			{
				m_IsSaved = true;
				if (productId == -1)
				{
					m_ProductIds.LoadDataRow(new object[] { newProductId, m_GhsLabel.ProductName, 
                        m_GhsLabel.UNNumber, m_GhsLabel.CASNumber }, true);
					for (int i = 0; i < m_ProductIds.DefaultView.Count; i++)
					{
						if (Convert.ToInt32(m_ProductIds.DefaultView[i]["ProductId"]) == newProductId)
						{
							m_RecordIndex = i;
							break;
						}
					}
                    m_GhsLabel = m_GhsDatabase.GetGhsLabel(Convert.ToInt32(m_ProductIds.DefaultView[m_RecordIndex]["ProductId"]),
                        (GhsLanguage)tscmbLanguages.SelectedItem);
					RefreshViewLabelElements();
				}
				else
				{
                    if (Convert.ToInt32(m_ProductIds.DefaultView[m_RecordIndex]["ProductId"]) == m_GhsLabel.ProductId)
					{
						m_ProductIds.DefaultView[m_RecordIndex]["ProductName"] = m_GhsLabel.ProductName;
						m_ProductIds.DefaultView[m_RecordIndex]["UNNumber"] = m_GhsLabel.UNNumber;
						m_ProductIds.DefaultView[m_RecordIndex]["CASNumber"] = m_GhsLabel.CASNumber;
					    m_ProductIds.DefaultView[m_RecordIndex]["ECNumber"] = m_GhsLabel.ECNumber;
                    }
					RefreshViewLabelElements();
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Always returns false.
		/// </summary>
		public bool SaveAs()
		{
			return false;
		}

		/// <summary>
		/// After a deletion the index is clamped into the shrunken view. Deleting the last of five
		/// rows (index 4) leaves four rows, so the index becomes 3. Deleting the only row leaves
		/// -1, and a blank label is started.
		/// </summary>
		public bool DeleteRecord()
		{
            if (MessageBox.Show(DEL_RECORD + RecordName + "?", Properties.Resources.modulename, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                if (m_GhsDatabase.DeleteProduct(m_GhsLabel.ProductId))
                {
                    m_ProductIds.DefaultView.Delete(m_RecordIndex);
                    // The deleted row leaves the table, so Print All and Records no longer count it.
                    m_ProductIds.AcceptChanges();
                    if (m_RecordIndex > m_ProductIds.DefaultView.Count - 1)
                    {
                        m_RecordIndex--;
                    }
                    if (m_RecordIndex != -1)
                    {
                        m_GhsLabel = m_GhsDatabase.GetGhsLabel(Convert.ToInt32(m_ProductIds.DefaultView[m_RecordIndex]["ProductId"]),
                            (GhsLanguage)tscmbLanguages.SelectedItem);
                    }
                    else
                    {
                        CreateNewLabel();
                    }
                    RefreshViewLabelElements();
                    return true;
                }
            }
			return false;
		}

		/// <summary>
		/// The family argument is not used; refreshing reapplies the host's default font family to
		/// every element.
		/// </summary>
		public void SetFont(string family)
		{
			if (m_ViewLabel != null)
			{
				RefreshViewLabelElements();
			}
		}

		/// <summary>
		/// With an empty view every navigation method starts a blank label. Otherwise the label is
		/// reloaded only when the index actually changes; CheckViewLabelElements runs in every
		/// case.
		/// </summary>
		public void GoToFirstRecord()
		{
            if (m_ProductIds.DefaultView.Count == 0)
            {
                CreateNewLabel();
                RefreshViewLabelElements();
            }
			else if (m_RecordIndex != 0)
			{
				// Set to the first index
				m_RecordIndex = 0;
				// load label from db
                m_GhsLabel = m_GhsDatabase.GetGhsLabel(Convert.ToInt32(m_ProductIds.DefaultView[m_RecordIndex]["ProductId"]),
                    (GhsLanguage)tscmbLanguages.SelectedItem);
                // refresh label control
                RefreshViewLabelElements();
            }
            CheckViewLabelElements();
		}

		public void GoToPreviousRecord()
		{
            if (m_ProductIds.DefaultView.Count == 0)
            {
                CreateNewLabel();
                RefreshViewLabelElements();
            }
			else if (m_RecordIndex > 0)
			{
				// Decrement the index
				m_RecordIndex--;
				// Get the label from the database
                m_GhsLabel = m_GhsDatabase.GetGhsLabel(Convert.ToInt32(m_ProductIds.DefaultView[m_RecordIndex]["ProductId"]),
                    (GhsLanguage)tscmbLanguages.SelectedItem);
				// Refresh the controls
                RefreshViewLabelElements();
            }
            CheckViewLabelElements();
		}

		public void GoToNextRecord()
		{
            if (m_ProductIds.DefaultView.Count == 0)
            {
                CreateNewLabel();
                RefreshViewLabelElements();
            }
            else if (m_RecordIndex < m_ProductIds.DefaultView.Count - 1)
			{
				// Increment the index
				m_RecordIndex++;
				// Get the label from the database
                m_GhsLabel = m_GhsDatabase.GetGhsLabel(Convert.ToInt32(m_ProductIds.DefaultView[m_RecordIndex]["ProductId"]),
                    (GhsLanguage)tscmbLanguages.SelectedItem);
				// Refresh the controls
                RefreshViewLabelElements();
            }
            CheckViewLabelElements();
		}

		public void GoToLastRecord()
		{
            if (m_ProductIds.DefaultView.Count == 0)
            {
                CreateNewLabel();
                RefreshViewLabelElements();
            }
			else if (m_RecordIndex != m_ProductIds.DefaultView.Count - 1)
			{
				// Set the index to the largest index
				m_RecordIndex = m_ProductIds.DefaultView.Count - 1;
				// Get the label from the database
                m_GhsLabel = m_GhsDatabase.GetGhsLabel(Convert.ToInt32(m_ProductIds.DefaultView[m_RecordIndex]["ProductId"]),
                    (GhsLanguage)tscmbLanguages.SelectedItem);
				// Refresh the controls
                RefreshViewLabelElements();
            }
            CheckViewLabelElements();
		}

		private void tsbtnExport_Click(object sender, EventArgs e)
		{
			Export();
		}

		/// <summary>
		/// Returns 1 after OK, even when serialization reported an error, -1 on Cancel, and 0 with
		/// no label or any other dialog result. The print panel is refilled and named after the
		/// chosen file before it is written as "dlpx" XML.
		/// </summary>
		private int Export()
		{
			if (m_GhsLabel != null)
			{
				FileDialog saveFileDialog = new SaveFileDialog();
				saveFileDialog.ValidateNames = true;
				saveFileDialog.DefaultExt = "dlpx";
				saveFileDialog.AddExtension = true;
				saveFileDialog.Filter = "DS Custom Label File|*.dlpx";
				DialogResult result = saveFileDialog.ShowDialog();
				if (result == DialogResult.OK)
				{
					SelectPrintLabel();
					m_PrintLabel.Name = Path.GetFileName(saveFileDialog.FileName);
					if(oblavia.Properties.Settings.Default.PrintFullColor)
					{
						// Separate hazard symbol and border
						SeparateSymbolAndBorder(m_PrintLabel);
					}
					TextWriter textWriter = null;
					try
					{
						XmlRootAttribute xRoot = new XmlRootAttribute();
						xRoot.ElementName = "dlpx";
						textWriter = new StreamWriter(saveFileDialog.FileName);
						XmlSerializer ser = new XmlSerializer(typeof(cPanel), xRoot);
						ser.Serialize(textWriter, m_PrintLabel);
						textWriter.Close();
					}
					catch (XmlException xe)
					{
						MessageBox.Show(xe.Message, "XML Parse Error",
							MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					catch (InvalidOperationException ioe)
					{
						MessageBox.Show(ioe.Message, "XML Serialization Error",
							MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					finally
					{
						if (textWriter != null)
						{
							textWriter.Close();
						}
						saveFileDialog.Dispose();
					}
					return 1;
				}
				else if (result == DialogResult.Cancel)
				{
					saveFileDialog.Dispose();
					return -1;
				}
			}
			return 0;
		}

		/// <summary>
		/// The supplier dialog edits the same collection the combo is bound to. On OK the label
		/// takes the dialog's selection, and the combo handler is detached during rebinding so the
		/// selection made here does not write back into the label.
		/// </summary>
		private void btnEditCompanies_Click(object sender, EventArgs e)
		{
			frmSupplierInfo supplierForm = new frmSupplierInfo(m_GhsDatabase, (GhsSupplierCollection)cmbSuppliers.DataSource);
			supplierForm.SelectedSupplier = m_GhsLabel.Supplier;
			if (supplierForm.ShowDialog() == DialogResult.OK)
			{
				m_GhsLabel.Supplier = supplierForm.SelectedSupplier;
			}
			cmbSuppliers.SelectedIndexChanged -= new EventHandler(cmbCompanies_SelectedIndexChanged);
			// The dialog adds to the very list the box is bound to, so the box is unbound first
			// and binding it again lists the new suppliers.
			cmbSuppliers.DataSource = null;
			cmbSuppliers.DataSource = supplierForm.Suppliers;
			cmbSuppliers.SelectedItem = m_GhsLabel.Supplier;
			cmbSuppliers.SelectedIndexChanged += new EventHandler(cmbCompanies_SelectedIndexChanged);
			supplierForm.Dispose();
		}

		/// <summary>
		/// No selection gives the label a new GhsSupplier. The supplier elements and the view are
		/// refreshed in either case.
		/// </summary>
		private void cmbCompanies_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.cmbSuppliers.SelectedIndex != -1)
			{
				m_GhsLabel.Supplier = (GhsSupplier)(cmbSuppliers.SelectedItem);
			}
			else
			{
				m_GhsLabel.Supplier = new GhsSupplier();
			}
			SetLabelSupplierInformation(m_ViewLabel);
			m_ViewLabel.Refresh();
		}

		private void txtUNNumber_TextChanged(object sender, EventArgs e)
		{
			m_GhsLabel.UNNumber = txtUNNumber.Text;
		}

		private void txtCASNumber_TextChanged(object sender, EventArgs e)
		{
			m_GhsLabel.CASNumber = txtCASNumber.Text;
		}

        /// <summary>
        /// Spaces are removed from the field type to form the column name, so "Product Name"
        /// becomes "ProductName". The filter keeps rows whose value starts with the search text.
        /// Outside Mono, single quotes are doubled, so a'b becomes LIKE 'a''b%'. The current label
        /// is kept if it is among the results, located with Find on the ProductName sort key;
        /// otherwise the first result is loaded. With no results a blank label is shown. The
        /// matched values are returned in view order.
        /// </summary>
        public string[] SearchDatabase(string search, string type)
        {
			List<string> retVal = new List<string>();
            string typeName = type.Replace(" ", "");
			// Filter products whose field starts with the user's input
			m_ProductIds.DefaultView.RowFilter = string.Format("{0} LIKE '{1}%'", typeName, MonoSupport.IsRunningOnMono ?
				MonoSupport.EscapeCharsForRowFilter(search) : search.Replace("'", "''"));
            m_RecordIndex = 0;
            if (m_ProductIds.DefaultView.Count != 0)
            {
                // if the current product name is not in the search results, go to the first result
                if (m_GhsLabel.ProductId != Convert.ToInt32(m_ProductIds.DefaultView[m_RecordIndex]["ProductId"]))
                {
                    // if the current product name is in the results, go to that record
                    int i = m_ProductIds.DefaultView.Find(m_GhsLabel.ProductName);
                    if (i != -1)
                    {
                        m_RecordIndex = i;
                    }
                    else
                    {
                        m_GhsLabel = m_GhsDatabase.GetGhsLabel(Convert.ToInt32(m_ProductIds.DefaultView[m_RecordIndex]["ProductId"]),
                        (GhsLanguage)tscmbLanguages.SelectedItem);
                        RefreshViewLabelElements();
                        CheckViewLabelElements();
                    }
                }
                foreach (DataRowView row in m_ProductIds.DefaultView)
                {
                    retVal.Add(row[typeName].ToString());
                }
            }
            else
            {

                m_GhsLabel = new GhsLabel((GhsLanguage)tscmbLanguages.SelectedItem);
                RefreshViewLabelElements();
            }
			return retVal.ToArray();
        }

		/// <summary>
		/// Removes the filter and loads the first product in the full sorted list.
		/// </summary>
		public void ClearSearch()
		{
			// Return search to default
			m_ProductIds.DefaultView.RowFilter = string.Empty;
            m_RecordIndex = 0;
            if (m_ProductIds.DefaultView.Count != 0)
            {
                m_GhsLabel = m_GhsDatabase.GetGhsLabel(Convert.ToInt32(m_ProductIds.DefaultView[m_RecordIndex]["ProductId"]),
                    (GhsLanguage)tscmbLanguages.SelectedItem);
                RefreshViewLabelElements();
                CheckViewLabelElements();
            }
		}

		/// <summary>
		/// Copies the text into the label and the template element, and marks the editor gold when
		/// the element reports that the text is truncated.
		/// </summary>
		private void txtPrecaution_TextChanged(object sender, EventArgs e)
		{
			m_GhsLabel.PrecautionaryMeasures = txtPrecaution.Text;
			PrecautionaryStatements.PrintText = txtPrecaution.Text;
			if(PrecautionaryStatements.IsTruncated)
			{
				txtPrecaution.BackColor = Color.Gold;
			}
			else
			{
				txtPrecaution.BackColor = SystemColors.Window;
			}
		}

		private void txtSupplemental_TextChanged(object sender, EventArgs e)
		{
			// The template may have no supplemental element, and the handler can fire before a
			// label exists, so both are checked.
			if (m_GhsLabel == null || SupplementalInformation == null)
			{
				return;
			}
			m_GhsLabel.SupplementalInformation = txtSupplemental.Text;
			SupplementalInformation.PrintText = txtSupplemental.Text;
			if (SupplementalInformation.IsTruncated)
			{
				txtSupplemental.BackColor = Color.Gold;
			}
			else
			{
				txtSupplemental.BackColor = SystemColors.Window;
			}
		}

		/// <summary>
		/// In Advanced mode the dialog edits hazard statements directly; otherwise it edits hazard
		/// categories, from which the label derives its statements. After OK the view is refreshed
		/// and the read-only statements box is refilled.
		/// </summary>
		private void btnEditHazards_Click(object sender, EventArgs e)
		{
			if (m_GhsLabel.Advanced)
			{
				frmGhsHazardStatements hsForm = new frmGhsHazardStatements(m_GhsLabel, m_GhsDatabase);
				if (hsForm.ShowDialog() == DialogResult.OK)
				{
					m_GhsLabel.HazardStatements = hsForm.HazardStatements;
                    RefreshViewLabelElements();
					txtHazardStatements.Text = m_GhsLabel.HazardStatement;
				}
				hsForm.Dispose();
			}
			else
			{
				frmGhsHazardCategories hsForm = new frmGhsHazardCategories(m_GhsLabel, m_GhsDatabase);
				// Simple mode limits categories by the family's MaxSymbols, or by the template's
				// slot count when a single template is selected.
				hsForm.MaximumSymbols = m_SelectedTemplate.Family != null ? m_SelectedTemplate.Family.MaxSymbols : HazardSymbols.Length;
				if (hsForm.ShowDialog() == DialogResult.OK)
				{
					m_GhsLabel.HazardCategories = hsForm.HazardCategories;
                    RefreshViewLabelElements();
					txtHazardStatements.Text = m_GhsLabel.HazardStatement;
				}
				hsForm.Dispose();
			}
		}

		private void btnEditPrecaution_Click(object sender, EventArgs e)
		{
            frmPrecautionaryStatements hsForm = new frmPrecautionaryStatements(this.m_GhsLabel.Language, m_GhsDatabase);
            hsForm.PrecautionaryStatements = txtPrecaution.Text;
            if (hsForm.ShowDialog() == DialogResult.OK)
            {
				// Keeps at most 1024 characters of the dialog's text: 1500 characters are cut to
				// the first 1024.
				if (hsForm.PrecautionaryStatements.Length > 1024)
				{
					txtPrecaution.Text = hsForm.PrecautionaryStatements.Substring(0, 1024);
				}
				else
				{
					txtPrecaution.Text = hsForm.PrecautionaryStatements;
				}
            }
            hsForm.Dispose();
		}

		/// <summary>
		/// Copies the name into the label and fits the editor's font to its own bounds, with the
		/// same 7% padding used for the printed name.
		/// </summary>
		private void txtName_TextChanged(object sender, EventArgs e)
		{
			m_GhsLabel.ProductName = txtName.Text;
            txtName.Font = GetResizedFont(txtName.CreateGraphics(), txtName.Text, txtName.Font, txtName.Bounds, Math.Ceiling(ProductIdentifier.ActualPosition.Width * (0.07)), 0);
		}

		private void frmGHS_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Cancel from the prompt, including a failed save, keeps the form open. The parent's
			// resize handler is detached either way.
			if (!m_IsSaved)
			{                
				if (SavePromptCancelable() == DialogResult.Cancel)
				{
					e.Cancel = true;
				}
			}
			if (Parent != null)
			{
				Parent.Resize -= Parent_Resize;
			}
		}

		private void btnEditSymbols_Click(object sender, EventArgs e)
		{
			frmGhsHazardSymbols hsForm = new frmGhsHazardSymbols(m_GhsLabel.HazardSymbols, m_GhsDatabase);
			// The symbol picker is limited to five symbols here, whatever the template allows.
			hsForm.MaximumSymbols = 5;
			if (hsForm.ShowDialog() == DialogResult.OK)
			{
				m_GhsLabel.HazardSymbols = hsForm.SelectedHazardSymbols;
				RefreshViewLabelElements();
			}
			hsForm.Dispose();
		}

		private void tsbtnAdvanced_Click(object sender, EventArgs e)
		{
			if (m_GhsLabel != null && m_DisplayMode != DisplayMode.Display)
			{
				// Checked still shows the current state, so its negation is the state requested.
				// If the label refuses, the message depends on the direction: turning Advanced off
				// fails when statements do not map to exactly one category each, or when a class
				// has more than one category.
				if (!m_GhsLabel.SetAdvanced(!tsbtnAdvanced.Checked, m_GhsDatabase))
				{
					if (tsbtnAdvanced.Checked)
					{
						MessageBox.Show("Could not disable Advanced input. Each selected hazard statement must"
							+ " link to a single hazard category, and only one category per hazard class is allowed.",
							"Error changing Advanced",
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
					}
					else
					{
						MessageBox.Show("Could not enable Advanced input.",
							"Error changing Advanced",
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
					}
				}
				else
				{
					this.cmbSignalWord.SelectedItem = m_GhsLabel.SignalWord;
					// The chained assignment sets the button's checked state and the visibility of
					// the signal word caption, combo and symbols button to the label's Advanced
					// flag.
					tsbtnAdvanced.Checked = lblSignalWord.Visible = cmbSignalWord.Visible
                        = btnEditSymbols.Visible = m_GhsLabel.Advanced;
					RefreshViewLabelElements();
                    pbLabel.SendToBack();
                    if (tsbtnAdvanced.Checked)
                    {
                        this.ttTips.SetToolTip(btnEditHazards, "Click to edit Hazard Statements");
                    }
                    else
                    {
                        this.ttTips.SetToolTip(btnEditHazards, "Click to edit Hazard Categories");
                    }
				}
			}
            this.Refresh();
		}

        private void cmbSignalWord_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo writes back only in Advanced mode; in simple mode the signal word comes
            // from the hazard categories.
            if (m_GhsLabel != null && m_GhsLabel.Advanced && this.cmbSignalWord.SelectedIndex != -1)
            {
                m_GhsLabel.SignalWord = (GhsSignalWord)this.cmbSignalWord.SelectedItem;
            }
        }

		/// <summary>
		/// This box is read-only and is filled by the hazard dialogs; the text is pushed to the
		/// template element, and a truncated result is flagged gold.
		/// </summary>
		private void txtHazardStatements_TextChanged(object sender, EventArgs e)
		{
			HazardStatements.PrintText = txtHazardStatements.Text;
			if (HazardStatements.IsTruncated)
			{
				txtHazardStatements.BackColor = Color.Gold;
			}
			else
			{
				txtHazardStatements.BackColor = SystemColors.Control;
			}
		}

		/// <summary>
		/// Shows the text stored in the sender's Tag, if any, as a warning.
		/// </summary>
		private void btnWarn_Click(object sender, EventArgs e)
		{
			if (((Control)sender).Tag != null)
			{
				System.Windows.Forms.MessageBox.Show(((Control)sender).Tag.ToString(), "Text element warning",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Checks only the clicked style and puts its text on the drop-down button. Refreshing then
		/// selects the new template through SelectViewLabel. The display or edit controls are
		/// rearranged for the current mode.
		/// </summary>
		private void ChooseStyle(object sender, EventArgs e)
		{
			foreach (ToolStripMenuItem tsmi in tsddbtnStyle.DropDownItems)
			{
				tsmi.Checked = tsmi == sender;
				if (tsmi.Checked)
				{
					tsddbtnStyle.Text = tsmi.Text;
				}
			}
			this.RefreshViewLabelElements();
			CheckViewLabelElements();
			if (this.DisplayMode == DisplayMode.Display)
			{
				ShowDisplayControls();
				HideEditControls();
			}
			else
			{
				ShowEditControls();
				HideDisplayControls();
			}
		}

		private void tscmbStyle_SelectedIndexChanged(object sender, EventArgs e)
		{
			RefreshViewLabelElements();
		}

		public void SetDatabase(IGhsDatabase ghsDatabase)
		{
			m_GhsDatabase = ghsDatabase;
		}

		/// <summary>
		/// Sorts the container's children with TabSchemeComparer in AcrossFirst order and numbers
		/// them 0, 1, 2 and so on, so the tab order follows the new positions.
		/// </summary>
		public void SetTabOrder(Control container)
		{
			ArrayList sortedControls = new ArrayList();
			sortedControls.AddRange(container.Controls);
			sortedControls.Sort(new TabSchemeComparer(TabScheme.AcrossFirst));
			int index = 0;
			foreach (Control ctrl in sortedControls)
			{
				ctrl.TabIndex = index++;
			}
		}

		private void txtECNumber_TextChanged(object sender, EventArgs e)
		{
			m_GhsLabel.ECNumber = txtECNumber.Text;
		}

        private void txtFireFighting_TextChanged(object sender, EventArgs e)
        {
            m_GhsLabel.FireFightingMeasures = txtFireFighting.Text;
        }

        private void txtFirstAid_TextChanged(object sender, EventArgs e)
        {
            m_GhsLabel.FirstAidMeasures = txtFirstAid.Text;
        }

        /// <summary>
        /// Sizing is repeated once the form is shown, and whenever the parent resizes from then on;
        /// the label panel is made visible last.
        /// </summary>
        private void frmMain_Shown(object sender, EventArgs e)
        {
            AdjustFormSize();
            if (Parent != null)
            {
                Parent.Resize += new EventHandler(Parent_Resize);
            }
            m_ViewLabel.Visible = true;
        }

        private void Parent_Resize(object sender, EventArgs e)
        {
            AdjustFormSize();
        }

        /// <summary>
        /// Sends WM_SETREDRAW with wParam 0 straight to the default window procedure, which stops
        /// the window from repainting. Each call must be paired with ResumeDrawing, which sends 1
        /// to turn painting back on.
        /// </summary>
        public void PauseDrawing(IntPtr hWnd)
        {
            NativeWindow window = NativeWindow.FromHandle(hWnd);
            Message msgSuspendUpdate = Message.Create(hWnd, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
            window.DefWndProc(ref msgSuspendUpdate);
        }

        public void ResumeDrawing(IntPtr hWnd)
        {
            // Create a C "true" boolean as an IntPtr
            IntPtr wparam = new IntPtr(1);
            NativeWindow window = NativeWindow.FromHandle(hWnd);
            Message msgResumeUpdate = Message.Create(hWnd, WM_SETREDRAW, wparam, IntPtr.Zero);
            window.DefWndProc(ref msgResumeUpdate);
        }



		/// <summary>
		/// For each filled slot, a clone named "HazardBorder" with a blank image is placed above
		/// the slot, and the slot itself gets the label's print symbol.
		/// </summary>
		private void SeparateSymbolAndBorder(cPanel template)
		{
			foreach (HazardSymbolUiDataPair pair in GetHazardSymbolUiDataPairEnumerator(template, m_GhsLabel))
			{
				cPictureBox border = (cPictureBox)pair.Ui.Clone();
				border.Name = "HazardBorder";
				border.PrintImage = new SvgImage(oblavia.Ghs.Core.Properties.Resources.Blank);
				// Without a background of its own, so the symbol beneath stays in sight.
				border.Transparent = true;
				template.Controls.Add(border);
				border.BringToFront();
				pair.Ui.PrintImage = pair.Data.PrintSymbol;
			}
		}

		/// <summary>
		/// Yields one pair for each slot from HazardSymbol1 up to the smaller of the slot count and
		/// the label's symbol count. The slot count is taken before the first pair is yielded, so
		/// borders added by the caller during the iteration are not counted.
		/// </summary>
		private static IEnumerable GetHazardSymbolUiDataPairEnumerator(cPanel template, GhsLabel label)
		{
			int count = 0;
			foreach (Control ctrl in template.Controls)
			{
				if (ctrl is cPictureBox)
				{
					count++;
				}
			}
			if (label.HazardSymbols != null)
			{
				for (int i = 0; i < count; i++)
				{
					if (i < label.HazardSymbols.Count)
					{
						yield return new HazardSymbolUiDataPair((cPictureBox)template.Controls["HazardSymbol" + (i + 1)],
							label.HazardSymbols[i]);
					}
				}
			}
		}

        /// <summary>
        /// Prints a single label which includes the specified record as data
        /// </summary>
        public void PrintDie(DataRecord record, Graphics g)
        {
			// Store original label
			GhsLabel tmp = m_GhsLabel;
			// Get designated label
			m_GhsLabel = m_GhsDatabase.GetGhsLabel(record.Id, (GhsLanguage)tscmbLanguages.SelectedItem);
			// Loads the record's label into the print panel, scales the graphics by the same
			// factor on both axes, fits fonts to that graphics and prints. The label shown before
			// is restored afterwards.
			SelectPrintLabel();
			g.ScaleTransform(1.0416666f, 1.0416666f);
			AutoSizePrintFonts(g);
			m_PrintLabel.Print(g);
			m_GhsLabel = tmp;
        }

        /// <summary>
        /// Scales font size for individual text elements
        /// </summary>
        public void AutoSizePrintFonts(Graphics g)
        {
            AutoSizePrintFont(g, (cTransparentLabelBase)m_PrintLabel.Controls["ProductIdentifier"]);
            AutoSizePrintFont(g, (cTransparentLabelBase)m_PrintLabel.Controls["SupplierIdentification"]);
			AutoSizePrintFont(g, (cTransparentLabelBase)m_PrintLabel.Controls["Disclaimer"]);
			AutoSizePrintFont(g, (cTransparentLabelBase)m_PrintLabel.Controls["SignalWord"]);
        }

        /// <summary>
        /// Fits the element's print font to its printed position, with padding of 7% of the view
        /// identifier's width rounded up.
        /// </summary>
        public void AutoSizePrintFont(Graphics g, cTransparentLabelBase pc)
        {
            if (pc != null)
            {
                pc.PrintFont = GetResizedFont(g, pc.PrintText, pc.PrintFont, pc.ActualPosition, Math.Ceiling(ProductIdentifier.ActualPosition.Width * (0.07)), 0);
            }
        }

		/// <summary>
		/// Besides the designer components, disposes the view and print panels, the last print
		/// document, three of the border panels and the product table, all only when components
		/// exists.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				if (components != null)
				{
					components.Dispose();
				}
				if (m_ViewLabel != null)
				{
					m_ViewLabel.Dispose();
				}
				if (m_PrintLabel != null)
				{
					m_PrintLabel.Dispose();
				}
				if (m_PrintDocument != null)
				{
					m_PrintDocument.Dispose();
				}
				if (m_SuplInfoBorder != null)
				{
					m_SuplInfoBorder.Dispose();
				}
				if (m_PStateBorder != null)
				{
					m_PStateBorder.Dispose();
				}
				if (m_HStateBorder != null)
				{
					m_HStateBorder.Dispose();
				}
				if (m_ProductIds != null)
				{
					m_ProductIds.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The overlay editors and their buttons sit in pnlLabelArea beside
		/// pbLabel, which hosts the template panel. Their positions here are replaced by
		/// RepositionUIElements once a template is chosen.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.tsControls = new System.Windows.Forms.ToolStrip();
            this.tsbtnAdvanced = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsddbtnStyle = new System.Windows.Forms.ToolStripDropDownButton();
            this.tslblPrintSize = new System.Windows.Forms.ToolStripLabel();
            this.tscmbPrintSizes = new System.Windows.Forms.ToolStripComboBox();
            this.tsbtnExport = new System.Windows.Forms.ToolStripButton();
            this.tscmbLanguages = new System.Windows.Forms.ToolStripComboBox();
            this.tslblLanguage = new System.Windows.Forms.ToolStripLabel();
            this.ttTips = new System.Windows.Forms.ToolTip(this.components);
            this.btnEditHazards = new System.Windows.Forms.Button();
            this.btnEditPrecaution = new System.Windows.Forms.Button();
            this.btnEditSuppliers = new System.Windows.Forms.Button();
            this.btnEditSymbols = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsslblZoom = new System.Windows.Forms.ToolStripStatusLabel();
            this.pnlLabelArea = new SelectablePanel();
            this.pnlNewMessage = new System.Windows.Forms.Panel();
            this.lblClick = new System.Windows.Forms.Label();
            this.lblNewMessage = new System.Windows.Forms.Label();
            this.pnlWarning = new System.Windows.Forms.Panel();
            this.lblWarning = new System.Windows.Forms.Label();
            this.lbInvalids = new System.Windows.Forms.ListBox();
            this.txtPrecaution = new System.Windows.Forms.TextBox();
            this.txtSupplemental = new System.Windows.Forms.TextBox();
            this.txtECNumber = new System.Windows.Forms.TextBox();
            this.lblSupplemental = new System.Windows.Forms.Label();
            this.txtFireFighting = new System.Windows.Forms.TextBox();
            this.lblUNNumber = new System.Windows.Forms.Label();
            this.txtFirstAid = new System.Windows.Forms.TextBox();
            this.btnEditSupplemental = new System.Windows.Forms.Button();
            this.txtUNNumber = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblHazardStatements = new System.Windows.Forms.Label();
            this.lblCASNumber = new System.Windows.Forms.Label();
            this.lblSignalWord = new System.Windows.Forms.Label();
            this.txtHazardStatements = new System.Windows.Forms.TextBox();
            this.lblPrecaution = new System.Windows.Forms.Label();
            this.txtCASNumber = new System.Windows.Forms.TextBox();
            this.cmbSignalWord = new System.Windows.Forms.ComboBox();
            this.lblSupplier = new System.Windows.Forms.Label();
            this.cmbSuppliers = new System.Windows.Forms.ComboBox();
            this.pbLabel = new System.Windows.Forms.PictureBox();
            this.tsControls.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.pnlLabelArea.SuspendLayout();
            this.pnlNewMessage.SuspendLayout();
            this.pnlWarning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLabel)).BeginInit();
            this.SuspendLayout();
            // 
            // tsControls
            // 
            this.tsControls.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsControls.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnAdvanced,
            this.toolStripSeparator1,
            this.tsddbtnStyle,
            this.tslblPrintSize,
            this.tscmbPrintSizes,
            this.tsbtnExport,
            this.tscmbLanguages,
            this.tslblLanguage});
            this.tsControls.Location = new System.Drawing.Point(0, 0);
            this.tsControls.Name = "tsControls";
            this.tsControls.Size = new System.Drawing.Size(600, 25);
            this.tsControls.TabIndex = 0;
            // 
            // tsbtnAdvanced
            // 
            this.tsbtnAdvanced.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtnAdvanced.Enabled = false;
            this.tsbtnAdvanced.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnAdvanced.Image")));
            this.tsbtnAdvanced.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnAdvanced.Name = "tsbtnAdvanced";
            this.tsbtnAdvanced.Size = new System.Drawing.Size(64, 22);
            this.tsbtnAdvanced.Text = "Advanced";
            this.tsbtnAdvanced.ToolTipText = "Toggle advanced label creation";
            this.tsbtnAdvanced.Click += new System.EventHandler(this.tsbtnAdvanced_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsddbtnStyle
            // 
            this.tsddbtnStyle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsddbtnStyle.Image = ((System.Drawing.Image)(resources.GetObject("tsddbtnStyle.Image")));
            this.tsddbtnStyle.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsddbtnStyle.Name = "tsddbtnStyle";
            this.tsddbtnStyle.Size = new System.Drawing.Size(76, 22);
            this.tsddbtnStyle.Text = "Label Style";
            // 
            // tslblPrintSize
            // 
            this.tslblPrintSize.Name = "tslblPrintSize";
            this.tslblPrintSize.Size = new System.Drawing.Size(68, 22);
            this.tslblPrintSize.Text = "Printed Size";
            this.tslblPrintSize.Visible = false;
            // 
            // tscmbPrintSizes
            // 
            this.tscmbPrintSizes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscmbPrintSizes.Items.AddRange(new object[] {
            "3\" x 4.5\"",
            "4\" x 6\"",
            "6\" x 9\""});
            this.tscmbPrintSizes.Name = "tscmbPrintSizes";
            this.tscmbPrintSizes.Size = new System.Drawing.Size(121, 25);
            this.tscmbPrintSizes.ToolTipText = "Select printed label size";
            this.tscmbPrintSizes.Visible = false;
            // 
            // tsbtnExport
            // 
            this.tsbtnExport.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnExport.Image")));
            this.tsbtnExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnExport.Name = "tsbtnExport";
            this.tsbtnExport.Size = new System.Drawing.Size(69, 22);
            this.tsbtnExport.Text = "Export...";
            this.tsbtnExport.ToolTipText = "Export label to Label Designer";
            this.tsbtnExport.Click += new System.EventHandler(this.tsbtnExport_Click);
            // 
            // tscmbLanguages
            // 
            this.tscmbLanguages.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tscmbLanguages.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscmbLanguages.Name = "tscmbLanguages";
            this.tscmbLanguages.Size = new System.Drawing.Size(121, 25);
            this.tscmbLanguages.ToolTipText = "Select the label language";
            this.tscmbLanguages.SelectedIndexChanged += new System.EventHandler(this.tscmbLanguages_SelectedIndexChanged);
            // 
            // tslblLanguage
            // 
            this.tslblLanguage.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tslblLanguage.Name = "tslblLanguage";
            this.tslblLanguage.Size = new System.Drawing.Size(59, 22);
            this.tslblLanguage.Text = "Language";
            // 
            // btnEditHazards
            // 
            this.btnEditHazards.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnEditHazards.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnEditHazards.Image = ((System.Drawing.Image)(resources.GetObject("btnEditHazards.Image")));
            this.btnEditHazards.Location = new System.Drawing.Point(293, 147);
            this.btnEditHazards.Name = "btnEditHazards";
            this.btnEditHazards.Size = new System.Drawing.Size(24, 28);
            this.btnEditHazards.TabIndex = 6;
            this.ttTips.SetToolTip(this.btnEditHazards, "Click to edit Hazard Categories");
            this.btnEditHazards.UseVisualStyleBackColor = false;
            this.btnEditHazards.Click += new System.EventHandler(this.btnEditHazards_Click);
            // 
            // btnEditPrecaution
            // 
            this.btnEditPrecaution.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnEditPrecaution.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnEditPrecaution.Image = ((System.Drawing.Image)(resources.GetObject("btnEditPrecaution.Image")));
            this.btnEditPrecaution.Location = new System.Drawing.Point(293, 228);
            this.btnEditPrecaution.Name = "btnEditPrecaution";
            this.btnEditPrecaution.Size = new System.Drawing.Size(24, 28);
            this.btnEditPrecaution.TabIndex = 8;
            this.ttTips.SetToolTip(this.btnEditPrecaution, "Click to edit Precautionary Statements");
            this.btnEditPrecaution.UseVisualStyleBackColor = false;
            this.btnEditPrecaution.Click += new System.EventHandler(this.btnEditPrecaution_Click);
            // 
            // btnEditSuppliers
            // 
            this.btnEditSuppliers.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnEditSuppliers.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnEditSuppliers.Image = ((System.Drawing.Image)(resources.GetObject("btnEditSuppliers.Image")));
            this.btnEditSuppliers.Location = new System.Drawing.Point(558, 363);
            this.btnEditSuppliers.Name = "btnEditSuppliers";
            this.btnEditSuppliers.Size = new System.Drawing.Size(24, 28);
            this.btnEditSuppliers.TabIndex = 12;
            this.ttTips.SetToolTip(this.btnEditSuppliers, "Click to edit Supplier Identification");
            this.btnEditSuppliers.UseVisualStyleBackColor = false;
            this.btnEditSuppliers.Click += new System.EventHandler(this.btnEditCompanies_Click);
            // 
            // btnEditSymbols
            // 
            this.btnEditSymbols.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnEditSymbols.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnEditSymbols.Image = ((System.Drawing.Image)(resources.GetObject("btnEditSymbols.Image")));
            this.btnEditSymbols.Location = new System.Drawing.Point(558, 14);
            this.btnEditSymbols.Name = "btnEditSymbols";
            this.btnEditSymbols.Size = new System.Drawing.Size(24, 28);
            this.btnEditSymbols.TabIndex = 1;
            this.ttTips.SetToolTip(this.btnEditSymbols, "Click to edit Hazard Pictograms");
            this.btnEditSymbols.UseVisualStyleBackColor = false;
            this.btnEditSymbols.Click += new System.EventHandler(this.btnEditSymbols_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslblZoom});
            this.statusStrip1.Location = new System.Drawing.Point(0, 465);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(600, 22);
            this.statusStrip1.TabIndex = 47;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tsslblZoom
            // 
            this.tsslblZoom.BackColor = System.Drawing.Color.Transparent;
            this.tsslblZoom.Name = "tsslblZoom";
            this.tsslblZoom.Size = new System.Drawing.Size(66, 17);
            this.tsslblZoom.Text = "ZoomLevel";
            // 
            // pnlLabelArea
            // 
            this.pnlLabelArea.AutoScroll = true;
            this.pnlLabelArea.Controls.Add(this.pnlNewMessage);
            this.pnlLabelArea.Controls.Add(this.pnlWarning);
            this.pnlLabelArea.Controls.Add(this.txtPrecaution);
            this.pnlLabelArea.Controls.Add(this.txtSupplemental);
            this.pnlLabelArea.Controls.Add(this.btnEditHazards);
            this.pnlLabelArea.Controls.Add(this.txtECNumber);
            this.pnlLabelArea.Controls.Add(this.lblSupplemental);
            this.pnlLabelArea.Controls.Add(this.txtFireFighting);
            this.pnlLabelArea.Controls.Add(this.lblUNNumber);
            this.pnlLabelArea.Controls.Add(this.txtFirstAid);
            this.pnlLabelArea.Controls.Add(this.btnEditSupplemental);
            this.pnlLabelArea.Controls.Add(this.txtUNNumber);
            this.pnlLabelArea.Controls.Add(this.txtName);
            this.pnlLabelArea.Controls.Add(this.btnEditPrecaution);
            this.pnlLabelArea.Controls.Add(this.lblHazardStatements);
            this.pnlLabelArea.Controls.Add(this.lblCASNumber);
            this.pnlLabelArea.Controls.Add(this.lblSignalWord);
            this.pnlLabelArea.Controls.Add(this.txtHazardStatements);
            this.pnlLabelArea.Controls.Add(this.lblPrecaution);
            this.pnlLabelArea.Controls.Add(this.txtCASNumber);
            this.pnlLabelArea.Controls.Add(this.cmbSignalWord);
            this.pnlLabelArea.Controls.Add(this.lblSupplier);
            this.pnlLabelArea.Controls.Add(this.cmbSuppliers);
            this.pnlLabelArea.Controls.Add(this.btnEditSuppliers);
            this.pnlLabelArea.Controls.Add(this.btnEditSymbols);
            this.pnlLabelArea.Controls.Add(this.pbLabel);
            this.pnlLabelArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLabelArea.Location = new System.Drawing.Point(0, 25);
            this.pnlLabelArea.Name = "pnlLabelArea";
            this.pnlLabelArea.Padding = new System.Windows.Forms.Padding(10);
            this.pnlLabelArea.Size = new System.Drawing.Size(600, 440);
            this.pnlLabelArea.TabIndex = 48;
            this.pnlLabelArea.TabStop = true;
            // 
            // pnlNewMessage
            // 
            this.pnlNewMessage.AutoSize = true;
            this.pnlNewMessage.BackColor = System.Drawing.SystemColors.Window;
            this.pnlNewMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlNewMessage.Controls.Add(this.lblClick);
            this.pnlNewMessage.Controls.Add(this.lblNewMessage);
            this.pnlNewMessage.Location = new System.Drawing.Point(146, 176);
            this.pnlNewMessage.Name = "pnlNewMessage";
            this.pnlNewMessage.Size = new System.Drawing.Size(320, 36);
            this.pnlNewMessage.TabIndex = 34;
            this.pnlNewMessage.Visible = false;
            // 
            // lblClick
            // 
            this.lblClick.AutoSize = true;
            this.lblClick.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClick.Location = new System.Drawing.Point(3, 4);
            this.lblClick.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblClick.Name = "lblClick";
            this.lblClick.Size = new System.Drawing.Size(66, 29);
            this.lblClick.TabIndex = 33;
            this.lblClick.Text = "Click";
            // 
            // lblNewMessage
            // 
            this.lblNewMessage.AutoSize = true;
            this.lblNewMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNewMessage.Image = global::oblavia.Ghs.Osha.Properties.Resources.NewDocumentHS;
            this.lblNewMessage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblNewMessage.Location = new System.Drawing.Point(69, 4);
            this.lblNewMessage.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblNewMessage.Name = "lblNewMessage";
            this.lblNewMessage.Size = new System.Drawing.Size(246, 29);
            this.lblNewMessage.TabIndex = 32;
            this.lblNewMessage.Text = "  New Label To Begin";
            // 
            // pnlWarning
            // 
            this.pnlWarning.BackColor = System.Drawing.Color.White;
            this.pnlWarning.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlWarning.Controls.Add(this.lblWarning);
            this.pnlWarning.Controls.Add(this.lbInvalids);
            this.pnlWarning.Location = new System.Drawing.Point(106, 114);
            this.pnlWarning.Name = "pnlWarning";
            this.pnlWarning.Size = new System.Drawing.Size(384, 200);
            this.pnlWarning.TabIndex = 46;
            // 
            // lblWarning
            // 
            this.lblWarning.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWarning.Location = new System.Drawing.Point(0, 0);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(382, 116);
            this.lblWarning.TabIndex = 0;
            this.lblWarning.Text = "Warning: The Hazard Information for this chemical is incompatible with the curren" +
                "t module.";
            this.lblWarning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbInvalids
            // 
            this.lbInvalids.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lbInvalids.FormattingEnabled = true;
            this.lbInvalids.HorizontalScrollbar = true;
            this.lbInvalids.Location = new System.Drawing.Point(0, 116);
            this.lbInvalids.Name = "lbInvalids";
            this.lbInvalids.Size = new System.Drawing.Size(382, 82);
            this.lbInvalids.TabIndex = 35;
            // 
            // txtPrecaution
            // 
            this.txtPrecaution.Location = new System.Drawing.Point(14, 228);
            this.txtPrecaution.MaxLength = 2048;
            this.txtPrecaution.Multiline = true;
            this.txtPrecaution.Name = "txtPrecaution";
            this.txtPrecaution.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtPrecaution.Size = new System.Drawing.Size(273, 63);
            this.txtPrecaution.TabIndex = 7;
            this.txtPrecaution.TextChanged += new System.EventHandler(this.txtPrecaution_TextChanged);
            // 
            // txtSupplemental
            // 
            this.txtSupplemental.Location = new System.Drawing.Point(14, 310);
            this.txtSupplemental.MaxLength = 1024;
            this.txtSupplemental.Multiline = true;
            this.txtSupplemental.Name = "txtSupplemental";
            this.txtSupplemental.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtSupplemental.Size = new System.Drawing.Size(538, 37);
            this.txtSupplemental.TabIndex = 9;
            this.txtSupplemental.TextChanged += new System.EventHandler(this.txtSupplemental_TextChanged);
            // 
            // txtECNumber
            // 
            this.txtECNumber.Location = new System.Drawing.Point(392, 395);
            this.txtECNumber.MaxLength = 64;
            this.txtECNumber.Name = "txtECNumber";
            this.txtECNumber.Size = new System.Drawing.Size(195, 20);
            this.txtECNumber.TabIndex = 45;
            this.txtECNumber.TextChanged += new System.EventHandler(this.txtECNumber_TextChanged);
            // 
            // lblSupplemental
            // 
            this.lblSupplemental.AutoSize = true;
            this.lblSupplemental.BackColor = System.Drawing.Color.White;
            this.lblSupplemental.Location = new System.Drawing.Point(26, 304);
            this.lblSupplemental.Name = "lblSupplemental";
            this.lblSupplemental.Size = new System.Drawing.Size(126, 13);
            this.lblSupplemental.TabIndex = 24;
            this.lblSupplemental.Text = "Supplemental Information";
            // 
            // txtFireFighting
            // 
            this.txtFireFighting.Location = new System.Drawing.Point(201, 395);
            this.txtFireFighting.MaxLength = 1024;
            this.txtFireFighting.Multiline = true;
            this.txtFireFighting.Name = "txtFireFighting";
            this.txtFireFighting.Size = new System.Drawing.Size(185, 37);
            this.txtFireFighting.TabIndex = 43;
            this.txtFireFighting.TextChanged += new System.EventHandler(this.txtFireFighting_TextChanged);
            // 
            // lblUNNumber
            // 
            this.lblUNNumber.AutoSize = true;
            this.lblUNNumber.BackColor = System.Drawing.Color.White;
            this.lblUNNumber.Location = new System.Drawing.Point(26, 74);
            this.lblUNNumber.Name = "lblUNNumber";
            this.lblUNNumber.Size = new System.Drawing.Size(63, 13);
            this.lblUNNumber.TabIndex = 20;
            this.lblUNNumber.Text = "UN Number";
            // 
            // txtFirstAid
            // 
            this.txtFirstAid.Location = new System.Drawing.Point(10, 395);
            this.txtFirstAid.MaxLength = 1024;
            this.txtFirstAid.Multiline = true;
            this.txtFirstAid.Name = "txtFirstAid";
            this.txtFirstAid.Size = new System.Drawing.Size(185, 37);
            this.txtFirstAid.TabIndex = 42;
            this.txtFirstAid.TextChanged += new System.EventHandler(this.txtFirstAid_TextChanged);
            // 
            // btnEditSupplemental
            // 
            this.btnEditSupplemental.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnEditSupplemental.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnEditSupplemental.Image = ((System.Drawing.Image)(resources.GetObject("btnEditSupplemental.Image")));
            this.btnEditSupplemental.Location = new System.Drawing.Point(558, 310);
            this.btnEditSupplemental.Name = "btnEditSupplemental";
            this.btnEditSupplemental.Size = new System.Drawing.Size(24, 28);
            this.btnEditSupplemental.TabIndex = 10;
            this.btnEditSupplemental.UseVisualStyleBackColor = false;
            this.btnEditSupplemental.Visible = false;
            // 
            // txtUNNumber
            // 
            this.txtUNNumber.Location = new System.Drawing.Point(92, 62);
            this.txtUNNumber.MaxLength = 64;
            this.txtUNNumber.Name = "txtUNNumber";
            this.txtUNNumber.Size = new System.Drawing.Size(195, 20);
            this.txtUNNumber.TabIndex = 2;
            this.txtUNNumber.TextChanged += new System.EventHandler(this.txtUNNumber_TextChanged);
            // 
            // txtName
            // 
            this.txtName.BackColor = System.Drawing.Color.White;
            this.txtName.Location = new System.Drawing.Point(14, 14);
            this.txtName.MaxLength = 128;
            this.txtName.Multiline = true;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(346, 46);
            this.txtName.TabIndex = 0;
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // lblHazardStatements
            // 
            this.lblHazardStatements.AutoSize = true;
            this.lblHazardStatements.BackColor = System.Drawing.Color.White;
            this.lblHazardStatements.Location = new System.Drawing.Point(26, 141);
            this.lblHazardStatements.Name = "lblHazardStatements";
            this.lblHazardStatements.Size = new System.Drawing.Size(97, 13);
            this.lblHazardStatements.TabIndex = 3;
            this.lblHazardStatements.Text = "Hazard Statements";
            // 
            // lblCASNumber
            // 
            this.lblCASNumber.AutoSize = true;
            this.lblCASNumber.BackColor = System.Drawing.Color.White;
            this.lblCASNumber.Location = new System.Drawing.Point(26, 96);
            this.lblCASNumber.Name = "lblCASNumber";
            this.lblCASNumber.Size = new System.Drawing.Size(68, 13);
            this.lblCASNumber.TabIndex = 18;
            this.lblCASNumber.Text = "CAS Number";
            // 
            // lblSignalWord
            // 
            this.lblSignalWord.AutoSize = true;
            this.lblSignalWord.BackColor = System.Drawing.Color.White;
            this.lblSignalWord.Location = new System.Drawing.Point(26, 120);
            this.lblSignalWord.Name = "lblSignalWord";
            this.lblSignalWord.Size = new System.Drawing.Size(65, 13);
            this.lblSignalWord.TabIndex = 31;
            this.lblSignalWord.Text = "Signal Word";
            // 
            // txtHazardStatements
            // 
            this.txtHazardStatements.Location = new System.Drawing.Point(14, 147);
            this.txtHazardStatements.Multiline = true;
            this.txtHazardStatements.Name = "txtHazardStatements";
            this.txtHazardStatements.ReadOnly = true;
            this.txtHazardStatements.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtHazardStatements.Size = new System.Drawing.Size(273, 62);
            this.txtHazardStatements.TabIndex = 5;
            this.txtHazardStatements.TextChanged += new System.EventHandler(this.txtHazardStatements_TextChanged);
            // 
            // lblPrecaution
            // 
            this.lblPrecaution.AutoSize = true;
            this.lblPrecaution.BackColor = System.Drawing.Color.White;
            this.lblPrecaution.Location = new System.Drawing.Point(26, 222);
            this.lblPrecaution.Name = "lblPrecaution";
            this.lblPrecaution.Size = new System.Drawing.Size(128, 13);
            this.lblPrecaution.TabIndex = 4;
            this.lblPrecaution.Text = "Precautionary Statements";
            // 
            // txtCASNumber
            // 
            this.txtCASNumber.Location = new System.Drawing.Point(92, 84);
            this.txtCASNumber.MaxLength = 64;
            this.txtCASNumber.Name = "txtCASNumber";
            this.txtCASNumber.Size = new System.Drawing.Size(195, 20);
            this.txtCASNumber.TabIndex = 3;
            this.txtCASNumber.TextChanged += new System.EventHandler(this.txtCASNumber_TextChanged);
            // 
            // cmbSignalWord
            // 
            this.cmbSignalWord.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSignalWord.FormattingEnabled = true;
            this.cmbSignalWord.Location = new System.Drawing.Point(92, 107);
            this.cmbSignalWord.Name = "cmbSignalWord";
            this.cmbSignalWord.Size = new System.Drawing.Size(195, 21);
            this.cmbSignalWord.TabIndex = 4;
            this.cmbSignalWord.SelectedIndexChanged += new System.EventHandler(this.cmbSignalWord_SelectedIndexChanged);
            // 
            // lblSupplier
            // 
            this.lblSupplier.AutoSize = true;
            this.lblSupplier.BackColor = System.Drawing.Color.White;
            this.lblSupplier.Location = new System.Drawing.Point(26, 362);
            this.lblSupplier.Name = "lblSupplier";
            this.lblSupplier.Size = new System.Drawing.Size(108, 13);
            this.lblSupplier.TabIndex = 28;
            this.lblSupplier.Text = "Supplier Identification";
            // 
            // cmbSuppliers
            // 
            this.cmbSuppliers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSuppliers.FormattingEnabled = true;
            this.cmbSuppliers.Location = new System.Drawing.Point(14, 368);
            this.cmbSuppliers.Name = "cmbSuppliers";
            this.cmbSuppliers.Size = new System.Drawing.Size(540, 21);
            this.cmbSuppliers.TabIndex = 11;
            this.cmbSuppliers.SelectedIndexChanged += new System.EventHandler(this.cmbCompanies_SelectedIndexChanged);
            // 
            // pbLabel
            // 
            this.pbLabel.Location = new System.Drawing.Point(10, 10);
            this.pbLabel.Margin = new System.Windows.Forms.Padding(0);
            this.pbLabel.Name = "pbLabel";
            this.pbLabel.Size = new System.Drawing.Size(580, 420);
            this.pbLabel.TabIndex = 41;
            this.pbLabel.TabStop = false;
            // 
            // frmMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.ClientSize = new System.Drawing.Size(600, 487);
            this.ControlBox = false;
            this.Controls.Add(this.pnlLabelArea);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.tsControls);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 435);
            this.Name = "frmMain";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Globally Harmonized System of Classification and Labelling of Chemicals (GHS)";
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmGHS_FormClosing);
            this.tsControls.ResumeLayout(false);
            this.tsControls.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.pnlLabelArea.ResumeLayout(false);
            this.pnlLabelArea.PerformLayout();
            this.pnlNewMessage.ResumeLayout(false);
            this.pnlNewMessage.PerformLayout();
            this.pnlWarning.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbLabel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
    }
}

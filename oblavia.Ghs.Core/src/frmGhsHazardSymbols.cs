/*
 * Lets a user choose hazard pictograms for a label by moving them between two list views, with a
 * cap on how many may be selected. The constructor loads every database symbol into a shared image
 * list and the available list, then moves the caller's preselected symbols across by name. Toolbar
 * buttons and item activation both lead to the add and remove methods, and only adding checks the
 * limit. On OK, callers read SelectedHazardSymbols, which rebuilds the result from the database.
 */
using System.Linq;
using System.Windows.Forms;
using System.Drawing;


namespace oblavia.Ghs.Core
{
	/// <summary>
	/// Dialog that moves pictograms between an available list and a selected list, keyed by symbol
	/// name. The add buttons allow at most MaximumSymbols selected.
	/// </summary>
	public class frmGhsHazardSymbols : Form
	{
		private GhsHazardSymbolCollection m_GhsHazardSymbols;
		private IGhsDatabase m_GhsDatabase;
		/// <summary>
		/// Defaults to 4. The instructions label keeps its designer text until the MaximumSymbols
		/// setter runs.
		/// </summary>
		private int m_MaximumSymbols = 4;

		private System.ComponentModel.IContainer components;
		private ListView lvAvailable;
		private ListView lvSelected;
		private Label lblAvailable;
		private Label lblSelected;
		private ToolStrip tsControls;
		private ToolStripButton tsbtnAddSelected;
		private ToolStripButton tsbtnRemoveSelected;
		private Button btnOK;
		private Button btnCancel;
		private ImageList ilSymbols;
		private TableLayoutPanel tlpSymbols;
		private Label lblInstructions;

		/// <summary>
		/// Changing the limit only rewrites the instructions text. Symbols already selected stay;
		/// only further adds are blocked.
		/// </summary>
		public int MaximumSymbols
		{
			get { return m_MaximumSymbols; }
			set
			{
				m_MaximumSymbols = value;
				lblInstructions.Text = "Select pictograms and use the buttons to add or remove them from the label. (maximum of " + m_MaximumSymbols + " symbols)";
			}
		}
		/// <summary>
		/// Builds a new collection on each read. Selected item text is matched by Name against a
		/// fresh database list, so the result follows the selected list's order.
		/// </summary>
		public GhsHazardSymbolCollection SelectedHazardSymbols
		{
			get
			{
				GhsHazardSymbolCollection selected = new GhsHazardSymbolCollection();
				GhsHazardSymbolCollection available = m_GhsDatabase.GetHazardSymbols();
				// A selected item whose text matches no database symbol adds nothing to the
				// result.
				foreach (ListViewItem symbol in this.lvSelected.Items)
				{
					foreach (GhsHazardSymbol hsUploaded in available)
					{
						if (hsUploaded.Name == symbol.Text)
						{
							selected.Add(hsUploaded);
						}
					}
				}
				return selected;
			}
		}
		public frmGhsHazardSymbols(GhsHazardSymbolCollection selected, IGhsDatabase ghsDatabase)
		{
			this.InitializeComponent();
			// The database is kept because SelectedHazardSymbols queries it again after the dialog
			// closes.
			this.m_GhsDatabase = ghsDatabase;
			foreach (var ghsHazardSymbol in m_GhsDatabase.GetHazardSymbols())
			{
				{
					// Each pictogram is drawn into a bitmap of the image list size (64x64). It is
					// stored under its name, which is also the item's key and image key.
					Size imageSize = this.ilSymbols.ImageSize;
					var bitmap = new Bitmap(imageSize.Width, this.ilSymbols.ImageSize.Height);
					using (var gfxBmp = Graphics.FromImage(bitmap))
					{
						gfxBmp.DrawImage(ghsHazardSymbol.ViewSymbol, 0, 0, this.ilSymbols.ImageSize.Width, this.ilSymbols.ImageSize.Height);
					}
					this.ilSymbols.Images.Add(ghsHazardSymbol.Name, bitmap);
					this.lvAvailable.Items.Add(ghsHazardSymbol.Name, ghsHazardSymbol.Name, ghsHazardSymbol.Name);

				}
			}
			// Preselected symbols are moved by key and are not checked against the limit.
			foreach (var hs in selected)
			{
				// This lookup finds the item because the constructor used the symbol name as each
				// item's key.
				var item = this.lvAvailable.Items[hs.Name];
				this.lvAvailable.Items.Remove(item);
				this.lvSelected.Items.Add(item);
			}
		}
		private void tsbtnAddSelected_Click(object sender, System.EventArgs e)
		{
			this.AddSelectedItems();
		}
		private void lvAvailable_ItemActivate(object sender, System.EventArgs e)
		{
			this.AddSelectedItems();
		}
		private void tsbtnRemoveSelected_Click(object sender, System.EventArgs e)
		{
			this.RemoveSelectedItems();
		}
		private void lvSelected_ItemActivate(object sender, System.EventArgs e)
		{
			this.RemoveSelectedItems();
		}
		private void AddSelectedItems()
		{
			for (int i = 0; i < this.lvAvailable.SelectedItems.Count; i++)
			{
				// The limit is checked before every move. With a limit of 4, 3 already selected
				// and 2 picked, one moves and then the message shows.
				if (this.lvSelected.Items.Count < this.m_MaximumSymbols)
				{
					ListViewItem listViewItem = this.lvAvailable.SelectedItems[i];
					this.lvAvailable.Items.Remove(listViewItem);
					this.lvSelected.Items.Add(listViewItem);
					// Moving an item drops it from SelectedItems, so the next one shifts to index
					// 0. Stepping back keeps the index there.
					i--;
				}
				else
				{
					// The break leaves any picks that did not move still selected in the available
					// list.
					MessageBox.Show("This module does not support more than " + this.m_MaximumSymbols + " Hazard Symbols at this time. Please contact your Contoso Signs Sales Account Manager to discuss our other solutions.", "Maximum number of hazard symbols reached", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					break;
				}
			}
		}
		/// <summary>
		/// Removing has no limit check, so every selected item goes back to the available list.
		/// </summary>
		private void RemoveSelectedItems()
		{
			// The index never advances. Each removal drops the item from SelectedItems, so index 0
			// always holds the next one until none are left.
			for (int i = 0; i < this.lvSelected.SelectedItems.Count; i--, i++)
			{
				ListViewItem listViewItem = this.lvSelected.SelectedItems[i];
				this.lvSelected.Items.Remove(listViewItem);
				this.lvAvailable.Items.Add(listViewItem);
			}
		}
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult closes a modal dialog. Cancel needs no handler because its
			// button carries DialogResult.Cancel.
			this.DialogResult = DialogResult.OK;
		}
		/// <summary>
		/// The image list was created with the components container, so disposing the container
		/// also frees the pictogram bitmaps.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// The table puts the list views in two 50% columns with the arrow toolbar between them.
		/// Only the available list sorts ascending, so the selected list keeps the order items were
		/// added in.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lvAvailable = new ListView();
			this.ilSymbols = new ImageList(this.components);
			this.lvSelected = new ListView();
			this.lblAvailable = new Label();
			this.lblSelected = new Label();
			this.tsControls = new ToolStrip();
			this.tsbtnAddSelected = new ToolStripButton();
			this.tsbtnRemoveSelected = new ToolStripButton();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.tlpSymbols = new TableLayoutPanel();
			this.lblInstructions = new Label();
			this.tsControls.SuspendLayout();
			this.tlpSymbols.SuspendLayout();
			this.SuspendLayout();
			// 
			// lvAvailable
			// 
			this.lvAvailable.Dock = DockStyle.Fill;
			this.lvAvailable.LargeImageList = this.ilSymbols;
			this.lvAvailable.Location = new Point(3, 16);
			this.lvAvailable.Name = "lvAvailable";
			this.lvAvailable.Size = new Size(237, 222);
			this.lvAvailable.Sorting = SortOrder.Ascending;
			this.lvAvailable.TabIndex = 0;
			this.lvAvailable.UseCompatibleStateImageBehavior = false;
			this.lvAvailable.ItemActivate += new System.EventHandler(this.lvAvailable_ItemActivate);
			// 
			// ilSymbols
			// 
			this.ilSymbols.ColorDepth = ColorDepth.Depth8Bit;
			this.ilSymbols.ImageSize = new Size(64, 64);
			this.ilSymbols.TransparentColor = Color.Transparent;
			// 
			// lvSelected
			// 
			this.lvSelected.Dock = DockStyle.Fill;
			this.lvSelected.LargeImageList = this.ilSymbols;
			this.lvSelected.Location = new Point(270, 16);
			this.lvSelected.Name = "lvSelected";
			this.lvSelected.Size = new Size(237, 222);
			this.lvSelected.TabIndex = 1;
			this.lvSelected.UseCompatibleStateImageBehavior = false;
			this.lvSelected.ItemActivate += new System.EventHandler(this.lvSelected_ItemActivate);
			// 
			// lblAvailable
			// 
			this.lblAvailable.AutoSize = true;
			this.lblAvailable.Location = new Point(3, 0);
			this.lblAvailable.Name = "lblAvailable";
			this.lblAvailable.Size = new Size(53, 13);
			this.lblAvailable.TabIndex = 2;
			this.lblAvailable.Text = "Available:";
			// 
			// lblSelected
			// 
			this.lblSelected.AutoSize = true;
			this.lblSelected.Location = new Point(270, 0);
			this.lblSelected.Name = "lblSelected";
			this.lblSelected.Size = new Size(52, 13);
			this.lblSelected.TabIndex = 3;
			this.lblSelected.Text = "Selected:";
			// 
			// tsControls
			// 
			this.tsControls.Dock = DockStyle.None;
			this.tsControls.GripStyle = ToolStripGripStyle.Hidden;
			this.tsControls.Items.AddRange(new ToolStripItem[] {
				this.tsbtnAddSelected,
				this.tsbtnRemoveSelected});
			this.tsControls.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
			this.tsControls.Location = new Point(243, 13);
			this.tsControls.Name = "tsControls";
			this.tsControls.Size = new Size(24, 48);
			this.tsControls.TabIndex = 4;
			this.tsControls.Text = "tsControls";
			// 
			// tsbtnAddSelected
			// 
			this.tsbtnAddSelected.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.tsbtnAddSelected.Image = Properties.Resources.RightArrowHS;
			this.tsbtnAddSelected.ImageTransparentColor = Color.Magenta;
			this.tsbtnAddSelected.Name = "tsbtnAddSelected";
			this.tsbtnAddSelected.Size = new Size(22, 20);
			this.tsbtnAddSelected.Text = "Add selected symbol(s)";
			this.tsbtnAddSelected.Click += new System.EventHandler(this.tsbtnAddSelected_Click);
			// 
			// tsbtnRemoveSelected
			// 
			this.tsbtnRemoveSelected.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.tsbtnRemoveSelected.Image = Properties.Resources.btnRemoveSelected_Image;
			this.tsbtnRemoveSelected.ImageTransparentColor = Color.Magenta;
			this.tsbtnRemoveSelected.Name = "tsbtnRemoveSelected";
			this.tsbtnRemoveSelected.Size = new Size(22, 20);
			this.tsbtnRemoveSelected.Text = "Remove selected symbol(s)";
			this.tsbtnRemoveSelected.Click += new System.EventHandler(this.tsbtnRemoveSelected_Click);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnOK.Location = new Point(366, 275);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(447, 275);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// tlpSymbols
			// 
			this.tlpSymbols.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.tlpSymbols.ColumnCount = 3;
			this.tlpSymbols.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlpSymbols.ColumnStyles.Add(new ColumnStyle());
			this.tlpSymbols.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlpSymbols.Controls.Add(this.lvAvailable, 0, 1);
			this.tlpSymbols.Controls.Add(this.lblAvailable, 0, 0);
			this.tlpSymbols.Controls.Add(this.lvSelected, 2, 1);
			this.tlpSymbols.Controls.Add(this.lblSelected, 2, 0);
			this.tlpSymbols.Controls.Add(this.tsControls, 1, 1);
			this.tlpSymbols.Location = new Point(12, 28);
			this.tlpSymbols.Name = "tlpSymbols";
			this.tlpSymbols.RowCount = 2;
			this.tlpSymbols.RowStyles.Add(new RowStyle());
			this.tlpSymbols.RowStyles.Add(new RowStyle());
			this.tlpSymbols.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			this.tlpSymbols.Size = new Size(510, 241);
			this.tlpSymbols.TabIndex = 7;
			// 
			// lblInstructions
			// 
			this.lblInstructions.AutoSize = true;
			this.lblInstructions.Location = new Point(12, 9);
			this.lblInstructions.Margin = new Padding(3, 0, 3, 3);
			this.lblInstructions.Name = "lblInstructions";
			this.lblInstructions.Size = new Size(491, 13);
			this.lblInstructions.TabIndex = 8;
			this.lblInstructions.Text = "Select pictograms and use the buttons to add or remove them from the label. (maximum of four symbols)";
			// 
			// frmGhsHazardSymbols
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(534, 310);
			this.Controls.Add(this.lblInstructions);
			this.Controls.Add(this.tlpSymbols);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.MinimumSize = new Size(550, 348);
			this.Name = "frmGhsHazardSymbols";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Edit Hazard Pictograms";
			this.tsControls.ResumeLayout(false);
			this.tsControls.PerformLayout();
			this.tlpSymbols.ResumeLayout(false);
			this.tlpSymbols.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

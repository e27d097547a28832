/*
 * A dialog that lets the user move product rows between two DataTables, shown side by side in two
 * read-only grids. The caller sets AvailableItems and SelectedItems before showing the form, and
 * Load binds each grid to its table. Every move, whether by toolbar button or double-click, copies
 * the row into the other table with ImportRow and then removes it from the source. So the caller's
 * tables themselves hold the result when the dialog closes.
 */
using System.Windows.Forms;
using System.Data;
using System.Drawing;
namespace oblavia.Ghs.Core
{
	public class frmGhsPrintCustom : Form
	{
		private DataTable m_AvailableItems;
		private DataTable m_SelectedItems;

		private System.ComponentModel.IContainer components;
		private DataGridView dgvAvailable;
		private DataGridView dgvSelected;
		private TableLayoutPanel tlpItems;
		private ToolStrip tsControls;
		private ToolStripButton tsbtnAddSelected;
		private ToolStripButton tsbtnRemoveSelected;
		private ToolStripButton tsbtnAddAll;
		private ToolStripButton tsbtnRemoveAll;
		private Label lblAvailable;
		private Label lblSelected;
		private Label label3;
		private Button btnCancel;
		private Button btnOK;

		public DataTable AvailableItems
		{
			get
			{
				return this.m_AvailableItems;
			}
			set
			{
				this.m_AvailableItems = value;
			}
		}
		public DataTable SelectedItems
		{
			get
			{
				return this.m_SelectedItems;
			}
			set
			{
				this.m_SelectedItems = value;
			}
		}
		public frmGhsPrintCustom()
		{
			this.InitializeComponent();
		}
		/// <summary>
		/// Both tables must be assigned and contain a ProductId column before the form loads. A
		/// missing column makes the Columns indexer return null, and setting Visible then throws.
		/// </summary>
		private void frmGhsPrintCustom_Load(object sender, System.EventArgs e)
		{
			this.dgvAvailable.DataSource = this.m_AvailableItems;
			this.dgvAvailable.Columns["ProductId"].Visible = false;
			this.dgvSelected.DataSource = this.m_SelectedItems;
			this.dgvSelected.Columns["ProductId"].Visible = false;
		}
		private void tsbtnAddSelected_Click(object sender, System.EventArgs e)
		{
			foreach (DataGridViewRow r in this.dgvAvailable.SelectedRows)
			{
				DataRowView drv = (DataRowView)r.DataBoundItem;
				DataRow iRow = drv.Row;
				// ImportRow copies the values into the target table, so the original row must
				// still be removed from the source.
				this.m_SelectedItems.ImportRow(iRow);
				this.m_AvailableItems.Rows.Remove(iRow);
			}
		}
		private void tsbtnRemoveSelected_Click(object sender, System.EventArgs e)
		{
			foreach (DataGridViewRow r in this.dgvSelected.SelectedRows)
			{
				DataRowView drv = (DataRowView)r.DataBoundItem;
				DataRow iRow = drv.Row;
				this.m_AvailableItems.ImportRow(iRow);
				this.m_SelectedItems.Rows.Remove(iRow);
			}
		}
		private void tsbtnAddAll_Click(object sender, System.EventArgs e)
		{
			// Counts down so that removing row i never shifts the rows still to be visited; with 3
			// rows it visits 2, 1, 0.
			for (int i = this.m_AvailableItems.Rows.Count - 1; i >= 0; i--)
			{
				this.m_SelectedItems.ImportRow(this.m_AvailableItems.Rows[i]);
				this.m_AvailableItems.Rows.Remove(this.m_AvailableItems.Rows[i]);
			}
		}
		private void tsbtnRemoveAll_Click(object sender, System.EventArgs e)
		{
			for (int i = this.m_SelectedItems.Rows.Count - 1; i >= 0; i--)
			{
				this.m_AvailableItems.ImportRow(this.m_SelectedItems.Rows[i]);
				this.m_SelectedItems.Rows.Remove(this.m_SelectedItems.Rows[i]);
			}
		}
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult on a modal form closes it, and ShowDialog returns OK to the
			// caller.
			this.DialogResult = DialogResult.OK;
		}
		private void dgvAvailable_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// Acts only when exactly one row is selected and the double-clicked row is that row. A
			// header double-click reports RowIndex -1, which matches no row, so it does nothing.
			if (this.dgvAvailable.SelectedRows.Count == 1 && e.RowIndex == this.dgvAvailable.SelectedRows[0].Index)
			{
				DataRowView drv = (DataRowView)this.dgvAvailable.SelectedRows[0].DataBoundItem;
				DataRow iRow = drv.Row;
				this.m_SelectedItems.ImportRow(iRow);
				this.m_AvailableItems.Rows.Remove(iRow);
			}
		}
		private void dgvSelected_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (this.dgvSelected.SelectedRows.Count == 1 && e.RowIndex == this.dgvSelected.SelectedRows[0].Index)
			{
				DataRowView drv = (DataRowView)this.dgvSelected.SelectedRows[0].DataBoundItem;
				DataRow iRow = drv.Row;
				this.m_AvailableItems.ImportRow(iRow);
				this.m_SelectedItems.Rows.Remove(iRow);
			}
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
				if (this.m_AvailableItems != null)
				{
					this.m_AvailableItems.Dispose();
				}
				if (this.m_SelectedItems != null)
				{
					this.m_SelectedItems.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// The two grids share the outer table columns at 50% each, with the toolbar in the
		/// auto-sized middle column. Enter triggers OK and Escape triggers Cancel.
		/// </summary>
		private void InitializeComponent()
		{
			this.dgvAvailable = new DataGridView();
			this.dgvSelected = new DataGridView();
			this.tlpItems = new TableLayoutPanel();
			this.tsControls = new ToolStrip();
			this.tsbtnAddSelected = new ToolStripButton();
			this.tsbtnRemoveSelected = new ToolStripButton();
			this.tsbtnAddAll = new ToolStripButton();
			this.tsbtnRemoveAll = new ToolStripButton();
			this.lblAvailable = new Label();
			this.lblSelected = new Label();
			this.label3 = new Label();
			this.btnCancel = new Button();
			this.btnOK = new Button();
			((System.ComponentModel.ISupportInitialize)(this.dgvAvailable)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvSelected)).BeginInit();
			this.tlpItems.SuspendLayout();
			this.tsControls.SuspendLayout();
			this.SuspendLayout();
			// 
			// dgvAvailable
			// 
			this.dgvAvailable.AllowUserToAddRows = false;
			this.dgvAvailable.AllowUserToDeleteRows = false;
			this.dgvAvailable.AllowUserToResizeRows = false;
			this.dgvAvailable.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvAvailable.Dock = DockStyle.Fill;
			this.dgvAvailable.Location = new Point(3, 16);
			this.dgvAvailable.Name = "dgvAvailable";
			this.dgvAvailable.ReadOnly = true;
			this.dgvAvailable.RowHeadersVisible = false;
			this.dgvAvailable.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dgvAvailable.Size = new Size(237, 206);
			this.dgvAvailable.TabIndex = 0;
			this.dgvAvailable.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvAvailable_CellDoubleClick);
			// 
			// dgvSelected
			// 
			this.dgvSelected.AllowUserToAddRows = false;
			this.dgvSelected.AllowUserToDeleteRows = false;
			this.dgvSelected.AllowUserToResizeRows = false;
			this.dgvSelected.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvSelected.Dock = DockStyle.Fill;
			this.dgvSelected.Location = new Point(270, 16);
			this.dgvSelected.Name = "dgvSelected";
			this.dgvSelected.ReadOnly = true;
			this.dgvSelected.RowHeadersVisible = false;
			this.dgvSelected.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dgvSelected.Size = new Size(237, 206);
			this.dgvSelected.TabIndex = 1;
			this.dgvSelected.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvSelected_CellDoubleClick);
			// 
			// tlpItems
			// 
			this.tlpItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.tlpItems.ColumnCount = 3;
			this.tlpItems.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlpItems.ColumnStyles.Add(new ColumnStyle());
			this.tlpItems.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlpItems.Controls.Add(this.tsControls, 1, 1);
			this.tlpItems.Controls.Add(this.dgvAvailable, 0, 1);
			this.tlpItems.Controls.Add(this.dgvSelected, 2, 1);
			this.tlpItems.Controls.Add(this.lblAvailable, 0, 0);
			this.tlpItems.Controls.Add(this.lblSelected, 2, 0);
			this.tlpItems.Location = new Point(12, 28);
			this.tlpItems.Name = "tlpItems";
			this.tlpItems.RowCount = 2;
			this.tlpItems.RowStyles.Add(new RowStyle());
			this.tlpItems.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlpItems.Size = new Size(510, 225);
			this.tlpItems.TabIndex = 2;
			// 
			// tsControls
			// 
			this.tsControls.Dock = DockStyle.None;
			this.tsControls.GripStyle = ToolStripGripStyle.Hidden;
			this.tsControls.Items.AddRange(new ToolStripItem[] {
				this.tsbtnAddSelected,
				this.tsbtnRemoveSelected,
				this.tsbtnAddAll,
				this.tsbtnRemoveAll});
			this.tsControls.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
			this.tsControls.Location = new Point(243, 13);
			this.tsControls.Name = "tsControls";
			this.tsControls.Size = new Size(24, 94);
			this.tsControls.TabIndex = 5;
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
			// tsbtnAddAll
			// 
			this.tsbtnAddAll.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.tsbtnAddAll.Image = Properties.Resources.btnAddAll_Image;
			this.tsbtnAddAll.ImageTransparentColor = Color.Magenta;
			this.tsbtnAddAll.Name = "tsbtnAddAll";
			this.tsbtnAddAll.Size = new Size(22, 20);
			this.tsbtnAddAll.Text = "Add all symbols";
			this.tsbtnAddAll.Click += new System.EventHandler(this.tsbtnAddAll_Click);
			// 
			// tsbtnRemoveAll
			// 
			this.tsbtnRemoveAll.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.tsbtnRemoveAll.Image = Properties.Resources.btnRemoveAll_Image;
			this.tsbtnRemoveAll.ImageTransparentColor = Color.Magenta;
			this.tsbtnRemoveAll.Name = "tsbtnRemoveAll";
			this.tsbtnRemoveAll.Size = new Size(22, 20);
			this.tsbtnRemoveAll.Text = "Remove all symbols";
			this.tsbtnRemoveAll.Click += new System.EventHandler(this.tsbtnRemoveAll_Click);
			// 
			// lblAvailable
			// 
			this.lblAvailable.AutoSize = true;
			this.lblAvailable.Location = new Point(3, 0);
			this.lblAvailable.Name = "lblAvailable";
			this.lblAvailable.Size = new Size(53, 13);
			this.lblAvailable.TabIndex = 6;
			this.lblAvailable.Text = "Available:";
			// 
			// lblSelected
			// 
			this.lblSelected.AutoSize = true;
			this.lblSelected.Location = new Point(270, 0);
			this.lblSelected.Name = "lblSelected";
			this.lblSelected.Size = new Size(52, 13);
			this.lblSelected.TabIndex = 7;
			this.lblSelected.Text = "Selected:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new Point(12, 9);
			this.label3.Margin = new Padding(3, 0, 3, 3);
			this.label3.Name = "label3";
			this.label3.Size = new Size(379, 13);
			this.label3.TabIndex = 5;
			this.label3.Text = "Select products in either grid and use the buttons to move items between them.";
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(447, 259);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnOK.Location = new Point(366, 259);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.TabIndex = 7;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// frmGhsPrintCustom
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(534, 294);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.tlpItems);
			this.Name = "frmGhsPrintCustom";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Print Custom Product Selection";
			this.Load += new System.EventHandler(this.frmGhsPrintCustom_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgvAvailable)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvSelected)).EndInit();
			this.tlpItems.ResumeLayout(false);
			this.tlpItems.PerformLayout();
			this.tsControls.ResumeLayout(false);
			this.tsControls.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

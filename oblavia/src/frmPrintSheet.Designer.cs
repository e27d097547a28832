namespace oblavia
{
    partial class frmPrintSheet
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (m_PrintDocument != null)
                {
                    m_PrintDocument.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tsTools = new System.Windows.Forms.ToolStrip();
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
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnPagesOne = new System.Windows.Forms.ToolStripButton();
            this.tsbtnPagesTwo = new System.Windows.Forms.ToolStripButton();
            this.tsbtnPagesThree = new System.Windows.Forms.ToolStripButton();
            this.tsbtnPagesFour = new System.Windows.Forms.ToolStripButton();
            this.tsbtnPagesSix = new System.Windows.Forms.ToolStripButton();
            this.tslPage = new System.Windows.Forms.ToolStripLabel();
            this.nudFirstPage = new System.Windows.Forms.NumericUpDown();
            this.tlpToolstrip = new System.Windows.Forms.TableLayoutPanel();
            this.lblDisclaimer = new System.Windows.Forms.Label();
            this.cmbModel = new System.Windows.Forms.ComboBox();
            this.lblModel = new System.Windows.Forms.Label();
            this.rbSingle = new System.Windows.Forms.RadioButton();
            this.gbOperation = new System.Windows.Forms.GroupBox();
            this.tlpOperation = new System.Windows.Forms.TableLayoutPanel();
            this.rbCustom = new System.Windows.Forms.RadioButton();
            this.rbAll = new System.Windows.Forms.RadioButton();
            this.tlpSingleRecord = new System.Windows.Forms.TableLayoutPanel();
            this.cmbSingleName = new System.Windows.Forms.ComboBox();
            this.nudSingle = new System.Windows.Forms.NumericUpDown();
            this.cmbSingleField = new System.Windows.Forms.ComboBox();
            this.tlpCustom = new System.Windows.Forms.TableLayoutPanel();
            this.cmbCustomField = new System.Windows.Forms.ComboBox();
            this.cmbCustomName = new System.Windows.Forms.ComboBox();
            this.btnAddRecord = new System.Windows.Forms.Button();
            this.pnlContainsCustomList = new System.Windows.Forms.Panel();
            this.tlpCustomList = new System.Windows.Forms.TableLayoutPanel();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.splitPreviewInterface = new System.Windows.Forms.SplitContainer();
            this.tlpLeftPane = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tlpSupply = new System.Windows.Forms.TableLayoutPanel();
            this.lblSheetSize = new System.Windows.Forms.Label();
            this.lblSheetSizeHead = new System.Windows.Forms.Label();
            this.lblDieSizeHead = new System.Windows.Forms.Label();
            this.lblDieSize = new System.Windows.Forms.Label();
            this.ppcPreview = new DieSheetPrintPreviewControl();
            this.tsTools.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFirstPage)).BeginInit();
            this.tlpToolstrip.SuspendLayout();
            this.gbOperation.SuspendLayout();
            this.tlpOperation.SuspendLayout();
            this.tlpSingleRecord.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSingle)).BeginInit();
            this.tlpCustom.SuspendLayout();
            this.pnlContainsCustomList.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.splitPreviewInterface.Panel1.SuspendLayout();
            this.splitPreviewInterface.Panel2.SuspendLayout();
            this.splitPreviewInterface.SuspendLayout();
            this.tlpLeftPane.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tlpSupply.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsTools
            // 
            this.tsTools.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tsTools.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsTools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tssbtnZoom,
            this.toolStripSeparator1,
            this.tsbtnPagesOne,
            this.tsbtnPagesTwo,
            this.tsbtnPagesThree,
            this.tsbtnPagesFour,
            this.tsbtnPagesSix,
            this.tslPage});
            this.tsTools.Location = new System.Drawing.Point(0, 0);
            this.tsTools.Name = "tsTools";
            this.tsTools.Size = new System.Drawing.Size(304, 25);
            this.tsTools.TabIndex = 0;
            this.tsTools.Text = "Tools";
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
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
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
            // tslPage
            // 
            this.tslPage.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tslPage.Name = "tslPage";
            this.tslPage.Size = new System.Drawing.Size(33, 22);
            this.tslPage.Text = "Page";
            // 
            // nudFirstPage
            // 
            this.nudFirstPage.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.nudFirstPage.Location = new System.Drawing.Point(304, 2);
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
            // tlpToolstrip
            // 
            this.tlpToolstrip.AutoSize = true;
            this.tlpToolstrip.ColumnCount = 2;
            this.tlpToolstrip.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpToolstrip.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpToolstrip.Controls.Add(this.tsTools, 0, 0);
            this.tlpToolstrip.Controls.Add(this.lblDisclaimer, 0, 1);
            this.tlpToolstrip.Controls.Add(this.nudFirstPage, 1, 0);
            this.tlpToolstrip.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpToolstrip.Location = new System.Drawing.Point(0, 0);
            this.tlpToolstrip.Name = "tlpToolstrip";
            this.tlpToolstrip.RowCount = 2;
            this.tlpToolstrip.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpToolstrip.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpToolstrip.Size = new System.Drawing.Size(358, 44);
            this.tlpToolstrip.TabIndex = 2;
            // 
            // lblDisclaimer
            // 
            this.lblDisclaimer.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblDisclaimer.AutoSize = true;
            this.tlpToolstrip.SetColumnSpan(this.lblDisclaimer, 2);
            this.lblDisclaimer.Location = new System.Drawing.Point(45, 25);
            this.lblDisclaimer.Name = "lblDisclaimer";
            this.lblDisclaimer.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.lblDisclaimer.Size = new System.Drawing.Size(267, 19);
            this.lblDisclaimer.TabIndex = 3;
            this.lblDisclaimer.Text = "Warning: Printing on bare liner may damage your printer";
            // 
            // cmbModel
            // 
            this.cmbModel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModel.FormattingEnabled = true;
            this.cmbModel.Location = new System.Drawing.Point(78, 3);
            this.cmbModel.Name = "cmbModel";
            this.cmbModel.Size = new System.Drawing.Size(203, 21);
            this.cmbModel.TabIndex = 0;
            this.cmbModel.SelectedIndexChanged += new System.EventHandler(this.cmbModel_SelectedIndexChanged);
            // 
            // lblModel
            // 
            this.lblModel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblModel.AutoSize = true;
            this.lblModel.Location = new System.Drawing.Point(3, 7);
            this.lblModel.Name = "lblModel";
            this.lblModel.Size = new System.Drawing.Size(69, 13);
            this.lblModel.TabIndex = 6;
            this.lblModel.Text = "Supply Type:";
            // 
            // rbSingle
            // 
            this.rbSingle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbSingle.AutoSize = true;
            this.rbSingle.Checked = true;
            this.rbSingle.Location = new System.Drawing.Point(3, 26);
            this.rbSingle.Name = "rbSingle";
            this.rbSingle.Size = new System.Drawing.Size(87, 17);
            this.rbSingle.TabIndex = 1;
            this.rbSingle.TabStop = true;
            this.rbSingle.Text = "Single record";
            this.rbSingle.UseVisualStyleBackColor = true;
            this.rbSingle.CheckedChanged += new System.EventHandler(this.rbSingle_CheckedChanged);
            // 
            // gbOperation
            // 
            this.gbOperation.Controls.Add(this.tlpOperation);
            this.gbOperation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbOperation.Location = new System.Drawing.Point(3, 87);
            this.gbOperation.Name = "gbOperation";
            this.gbOperation.Size = new System.Drawing.Size(290, 265);
            this.gbOperation.TabIndex = 9;
            this.gbOperation.TabStop = false;
            this.gbOperation.Text = "Print Range";
            // 
            // tlpOperation
            // 
            this.tlpOperation.ColumnCount = 1;
            this.tlpOperation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpOperation.Controls.Add(this.rbCustom, 0, 3);
            this.tlpOperation.Controls.Add(this.rbAll, 0, 0);
            this.tlpOperation.Controls.Add(this.rbSingle, 0, 1);
            this.tlpOperation.Controls.Add(this.tlpSingleRecord, 0, 2);
            this.tlpOperation.Controls.Add(this.tlpCustom, 0, 4);
            this.tlpOperation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpOperation.Location = new System.Drawing.Point(3, 16);
            this.tlpOperation.Name = "tlpOperation";
            this.tlpOperation.RowCount = 5;
            this.tlpOperation.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOperation.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOperation.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOperation.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOperation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpOperation.Size = new System.Drawing.Size(284, 246);
            this.tlpOperation.TabIndex = 14;
            // 
            // rbCustom
            // 
            this.rbCustom.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbCustom.AutoSize = true;
            this.rbCustom.Location = new System.Drawing.Point(3, 76);
            this.rbCustom.Name = "rbCustom";
            this.rbCustom.Size = new System.Drawing.Size(105, 17);
            this.rbCustom.TabIndex = 2;
            this.rbCustom.TabStop = true;
            this.rbCustom.Text = "Custom selection";
            this.rbCustom.UseVisualStyleBackColor = true;
            this.rbCustom.CheckedChanged += new System.EventHandler(this.rbCustom_CheckedChanged);
            // 
            // rbAll
            // 
            this.rbAll.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbAll.AutoSize = true;
            this.rbAll.Location = new System.Drawing.Point(3, 3);
            this.rbAll.Name = "rbAll";
            this.rbAll.Size = new System.Drawing.Size(111, 17);
            this.rbAll.TabIndex = 0;
            this.rbAll.TabStop = true;
            this.rbAll.Text = "Entire data source";
            this.rbAll.UseVisualStyleBackColor = true;
            // 
            // tlpSingleRecord
            // 
            this.tlpSingleRecord.AutoSize = true;
            this.tlpSingleRecord.ColumnCount = 3;
            this.tlpSingleRecord.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpSingleRecord.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpSingleRecord.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpSingleRecord.Controls.Add(this.cmbSingleName, 1, 0);
            this.tlpSingleRecord.Controls.Add(this.nudSingle, 2, 0);
            this.tlpSingleRecord.Controls.Add(this.cmbSingleField, 0, 0);
            this.tlpSingleRecord.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSingleRecord.Location = new System.Drawing.Point(0, 46);
            this.tlpSingleRecord.Margin = new System.Windows.Forms.Padding(0);
            this.tlpSingleRecord.Name = "tlpSingleRecord";
            this.tlpSingleRecord.RowCount = 1;
            this.tlpSingleRecord.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpSingleRecord.Size = new System.Drawing.Size(284, 27);
            this.tlpSingleRecord.TabIndex = 14;
            // 
            // cmbSingleName
            // 
            this.cmbSingleName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbSingleName.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbSingleName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbSingleName.FormattingEnabled = true;
            this.cmbSingleName.Location = new System.Drawing.Point(128, 3);
            this.cmbSingleName.Name = "cmbSingleName";
            this.cmbSingleName.Size = new System.Drawing.Size(106, 21);
            this.cmbSingleName.TabIndex = 1;
            // 
            // nudSingle
            // 
            this.nudSingle.AutoSize = true;
            this.nudSingle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudSingle.Location = new System.Drawing.Point(240, 3);
            this.nudSingle.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSingle.Name = "nudSingle";
            this.nudSingle.Size = new System.Drawing.Size(41, 20);
            this.nudSingle.TabIndex = 2;
            this.nudSingle.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // cmbSingleField
            // 
            this.cmbSingleField.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbSingleField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSingleField.FormattingEnabled = true;
            this.cmbSingleField.Location = new System.Drawing.Point(3, 3);
            this.cmbSingleField.Name = "cmbSingleField";
            this.cmbSingleField.Size = new System.Drawing.Size(119, 21);
            this.cmbSingleField.TabIndex = 0;
            this.cmbSingleField.SelectedIndexChanged += new System.EventHandler(this.cmbSingleField_SelectedIndexChanged);
            // 
            // tlpCustom
            // 
            this.tlpCustom.ColumnCount = 3;
            this.tlpCustom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpCustom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCustom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpCustom.Controls.Add(this.cmbCustomField, 0, 0);
            this.tlpCustom.Controls.Add(this.cmbCustomName, 1, 0);
            this.tlpCustom.Controls.Add(this.btnAddRecord, 2, 0);
            this.tlpCustom.Controls.Add(this.pnlContainsCustomList, 0, 1);
            this.tlpCustom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpCustom.Enabled = false;
            this.tlpCustom.Location = new System.Drawing.Point(0, 96);
            this.tlpCustom.Margin = new System.Windows.Forms.Padding(0);
            this.tlpCustom.Name = "tlpCustom";
            this.tlpCustom.RowCount = 2;
            this.tlpCustom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCustom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCustom.Size = new System.Drawing.Size(284, 150);
            this.tlpCustom.TabIndex = 15;
            // 
            // cmbCustomField
            // 
            this.cmbCustomField.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbCustomField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCustomField.FormattingEnabled = true;
            this.cmbCustomField.Location = new System.Drawing.Point(3, 3);
            this.cmbCustomField.Name = "cmbCustomField";
            this.cmbCustomField.Size = new System.Drawing.Size(121, 21);
            this.cmbCustomField.TabIndex = 0;
            this.cmbCustomField.SelectedIndexChanged += new System.EventHandler(this.cmbField_SelectedIndexChanged);
            // 
            // cmbCustomName
            // 
            this.cmbCustomName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbCustomName.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbCustomName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbCustomName.FormattingEnabled = true;
            this.cmbCustomName.Location = new System.Drawing.Point(130, 3);
            this.cmbCustomName.Name = "cmbCustomName";
            this.cmbCustomName.Size = new System.Drawing.Size(122, 21);
            this.cmbCustomName.TabIndex = 1;
            // 
            // btnAddRecord
            // 
            this.btnAddRecord.AutoSize = true;
            this.btnAddRecord.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnAddRecord.Location = new System.Drawing.Point(258, 3);
            this.btnAddRecord.Name = "btnAddRecord";
            this.btnAddRecord.Size = new System.Drawing.Size(23, 23);
            this.btnAddRecord.TabIndex = 2;
            this.btnAddRecord.Text = "+";
            this.btnAddRecord.UseVisualStyleBackColor = true;
            this.btnAddRecord.Click += new System.EventHandler(this.btnAddRecord_Click);
            // 
            // pnlContainsCustomList
            // 
            this.pnlContainsCustomList.AutoScroll = true;
            this.tlpCustom.SetColumnSpan(this.pnlContainsCustomList, 3);
            this.pnlContainsCustomList.Controls.Add(this.tlpCustomList);
            this.pnlContainsCustomList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContainsCustomList.Location = new System.Drawing.Point(0, 29);
            this.pnlContainsCustomList.Margin = new System.Windows.Forms.Padding(0);
            this.pnlContainsCustomList.Name = "pnlContainsCustomList";
            this.pnlContainsCustomList.Size = new System.Drawing.Size(284, 121);
            this.pnlContainsCustomList.TabIndex = 16;
            // 
            // tlpCustomList
            // 
            this.tlpCustomList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpCustomList.AutoSize = true;
            this.tlpCustomList.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpCustomList.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tlpCustomList.ColumnCount = 3;
            this.tlpCustomList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCustomList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpCustomList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpCustomList.Location = new System.Drawing.Point(0, 0);
            this.tlpCustomList.Margin = new System.Windows.Forms.Padding(0);
            this.tlpCustomList.Name = "tlpCustomList";
            this.tlpCustomList.RowCount = 1;
            this.tlpCustomList.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCustomList.Size = new System.Drawing.Size(284, 2);
            this.tlpCustomList.TabIndex = 0;
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Location = new System.Drawing.Point(505, 3);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 0;
            this.btnPrint.Text = "Print...";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(586, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnPrint);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 358);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(664, 29);
            this.pnlButtons.TabIndex = 13;
            // 
            // splitPreviewInterface
            // 
            this.splitPreviewInterface.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitPreviewInterface.Location = new System.Drawing.Point(0, 0);
            this.splitPreviewInterface.Name = "splitPreviewInterface";
            // 
            // splitPreviewInterface.Panel1
            // 
            this.splitPreviewInterface.Panel1.Controls.Add(this.tlpLeftPane);
            this.splitPreviewInterface.Panel1.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            // 
            // splitPreviewInterface.Panel2
            // 
            this.splitPreviewInterface.Panel2.Controls.Add(this.ppcPreview);
            this.splitPreviewInterface.Panel2.Controls.Add(this.tlpToolstrip);
            this.splitPreviewInterface.Size = new System.Drawing.Size(664, 358);
            this.splitPreviewInterface.SplitterDistance = 302;
            this.splitPreviewInterface.TabIndex = 14;
            // 
            // tlpLeftPane
            // 
            this.tlpLeftPane.ColumnCount = 1;
            this.tlpLeftPane.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLeftPane.Controls.Add(this.groupBox1, 0, 0);
            this.tlpLeftPane.Controls.Add(this.gbOperation, 0, 1);
            this.tlpLeftPane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLeftPane.Location = new System.Drawing.Point(3, 3);
            this.tlpLeftPane.Name = "tlpLeftPane";
            this.tlpLeftPane.RowCount = 2;
            this.tlpLeftPane.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLeftPane.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLeftPane.Size = new System.Drawing.Size(296, 355);
            this.tlpLeftPane.TabIndex = 11;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tlpSupply);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(290, 78);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Supply";
            // 
            // tlpSupply
            // 
            this.tlpSupply.ColumnCount = 2;
            this.tlpSupply.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpSupply.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpSupply.Controls.Add(this.lblSheetSize, 1, 1);
            this.tlpSupply.Controls.Add(this.lblSheetSizeHead, 0, 1);
            this.tlpSupply.Controls.Add(this.lblDieSizeHead, 0, 2);
            this.tlpSupply.Controls.Add(this.lblModel, 0, 0);
            this.tlpSupply.Controls.Add(this.lblDieSize, 1, 2);
            this.tlpSupply.Controls.Add(this.cmbModel, 1, 0);
            this.tlpSupply.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSupply.Location = new System.Drawing.Point(3, 16);
            this.tlpSupply.Name = "tlpSupply";
            this.tlpSupply.RowCount = 3;
            this.tlpSupply.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpSupply.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpSupply.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpSupply.Size = new System.Drawing.Size(284, 59);
            this.tlpSupply.TabIndex = 7;
            // 
            // lblSheetSize
            // 
            this.lblSheetSize.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSheetSize.AutoSize = true;
            this.lblSheetSize.Location = new System.Drawing.Point(78, 27);
            this.lblSheetSize.Name = "lblSheetSize";
            this.lblSheetSize.Size = new System.Drawing.Size(13, 13);
            this.lblSheetSize.TabIndex = 11;
            this.lblSheetSize.Text = "?";
            // 
            // lblSheetSizeHead
            // 
            this.lblSheetSizeHead.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSheetSizeHead.AutoSize = true;
            this.lblSheetSizeHead.Location = new System.Drawing.Point(3, 27);
            this.lblSheetSizeHead.Name = "lblSheetSizeHead";
            this.lblSheetSizeHead.Size = new System.Drawing.Size(61, 13);
            this.lblSheetSizeHead.TabIndex = 10;
            this.lblSheetSizeHead.Text = "Sheet Size:";
            // 
            // lblDieSizeHead
            // 
            this.lblDieSizeHead.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDieSizeHead.AutoSize = true;
            this.lblDieSizeHead.Location = new System.Drawing.Point(3, 43);
            this.lblDieSizeHead.Name = "lblDieSizeHead";
            this.lblDieSizeHead.Size = new System.Drawing.Size(49, 13);
            this.lblDieSizeHead.TabIndex = 9;
            this.lblDieSizeHead.Text = "Die Size:";
            // 
            // lblDieSize
            // 
            this.lblDieSize.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDieSize.AutoSize = true;
            this.lblDieSize.Location = new System.Drawing.Point(78, 43);
            this.lblDieSize.Name = "lblDieSize";
            this.lblDieSize.Size = new System.Drawing.Size(13, 13);
            this.lblDieSize.TabIndex = 8;
            this.lblDieSize.Text = "?";
            // 
            // ppcPreview
            // 
            this.ppcPreview.AutoScroll = true;
            this.ppcPreview.AutoZoom = true;
            this.ppcPreview.BackColor = System.Drawing.SystemColors.ControlDark;
            this.ppcPreview.Columns = 1;
            this.ppcPreview.DieSheet = null;
            this.ppcPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ppcPreview.Document = null;
            this.ppcPreview.Location = new System.Drawing.Point(0, 44);
            this.ppcPreview.Name = "ppcPreview";
            this.ppcPreview.Padding = new System.Windows.Forms.Padding(10);
            this.ppcPreview.Rows = 1;
            this.ppcPreview.Size = new System.Drawing.Size(358, 314);
            this.ppcPreview.StartPage = 0;
            this.ppcPreview.TabIndex = 1;
            this.ppcPreview.UseAntiAlias = false;
            this.ppcPreview.Zoom = 1D;
            // 
            // frmPrintSheet
            // 
            this.AcceptButton = this.btnPrint;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(664, 387);
            this.Controls.Add(this.splitPreviewInterface);
            this.Controls.Add(this.pnlButtons);
            this.MinimumSize = new System.Drawing.Size(680, 425);
            this.Name = "frmPrintSheet";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Print Die-Cut Sheets";
            this.Shown += new System.EventHandler(this.frmPrintPreview_Shown);
            this.tsTools.ResumeLayout(false);
            this.tsTools.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFirstPage)).EndInit();
            this.tlpToolstrip.ResumeLayout(false);
            this.tlpToolstrip.PerformLayout();
            this.gbOperation.ResumeLayout(false);
            this.tlpOperation.ResumeLayout(false);
            this.tlpOperation.PerformLayout();
            this.tlpSingleRecord.ResumeLayout(false);
            this.tlpSingleRecord.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSingle)).EndInit();
            this.tlpCustom.ResumeLayout(false);
            this.tlpCustom.PerformLayout();
            this.pnlContainsCustomList.ResumeLayout(false);
            this.pnlContainsCustomList.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.splitPreviewInterface.Panel1.ResumeLayout(false);
            this.splitPreviewInterface.Panel2.ResumeLayout(false);
            this.splitPreviewInterface.Panel2.PerformLayout();
            this.splitPreviewInterface.ResumeLayout(false);
            this.tlpLeftPane.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tlpSupply.ResumeLayout(false);
            this.tlpSupply.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStripButton tsbtnPagesFour;
        private System.Windows.Forms.ToolStripButton tsbtnPagesOne;
        private System.Windows.Forms.ToolStripButton tsbtnPagesThree;
        private System.Windows.Forms.ToolStripButton tsbtnPagesSix;
        private System.Windows.Forms.ToolStripLabel tslPage;
        private System.Windows.Forms.ToolStripSplitButton tssbtnZoom;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsmiZoomAuto;
        private System.Windows.Forms.ToolStripMenuItem tsmiZoom500;
        private System.Windows.Forms.ToolStripMenuItem tsmiZoom200;
        private System.Windows.Forms.ToolStripMenuItem tsmiZoom150;
        private System.Windows.Forms.ToolStripMenuItem tsmiZoom100;
        private System.Windows.Forms.ToolStripMenuItem tsmiZoom75;
        private System.Windows.Forms.ToolStripMenuItem tsmiZoom50;
        private System.Windows.Forms.ToolStripMenuItem tsmiZoom25;
        private System.Windows.Forms.ToolStripMenuItem tsmiZoom10;
        private System.Windows.Forms.ToolStripButton tsbtnPagesTwo;
        private System.Windows.Forms.TableLayoutPanel tlpToolstrip;
        protected System.Windows.Forms.ToolStrip tsTools;
        protected System.Windows.Forms.NumericUpDown nudFirstPage;
        protected DieSheetPrintPreviewControl ppcPreview;
        private System.Windows.Forms.ComboBox cmbModel;
        private System.Windows.Forms.Label lblModel;
        private System.Windows.Forms.RadioButton rbSingle;
        private System.Windows.Forms.GroupBox gbOperation;
        private System.Windows.Forms.RadioButton rbAll;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.RadioButton rbCustom;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.SplitContainer splitPreviewInterface;
        private System.Windows.Forms.NumericUpDown nudSingle;
        private System.Windows.Forms.TableLayoutPanel tlpOperation;
        private System.Windows.Forms.ComboBox cmbSingleName;
        private System.Windows.Forms.Label lblDisclaimer;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tlpSupply;
        private System.Windows.Forms.Label lblSheetSize;
        private System.Windows.Forms.Label lblSheetSizeHead;
        private System.Windows.Forms.Label lblDieSizeHead;
        private System.Windows.Forms.Label lblDieSize;
        private System.Windows.Forms.TableLayoutPanel tlpLeftPane;
        private System.Windows.Forms.TableLayoutPanel tlpSingleRecord;
        private System.Windows.Forms.TableLayoutPanel tlpCustom;
        private System.Windows.Forms.ComboBox cmbCustomField;
        private System.Windows.Forms.ComboBox cmbCustomName;
        private System.Windows.Forms.Button btnAddRecord;
        private System.Windows.Forms.ComboBox cmbSingleField;
        private System.Windows.Forms.Panel pnlContainsCustomList;
        private System.Windows.Forms.TableLayoutPanel tlpCustomList;
    }
}

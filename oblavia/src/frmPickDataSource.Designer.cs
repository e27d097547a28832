namespace oblavia
{
    partial class frmPickDataSource
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(oblavia.frmPickDataSource));
            this.dgvDataSource = new System.Windows.Forms.DataGridView();
            this.lblTableSheet = new System.Windows.Forms.Label();
            this.cbTable = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tcAflImport = new System.Windows.Forms.TabControl();
            this.tpPickSource = new System.Windows.Forms.TabPage();
            this.lblSourceInstructions = new System.Windows.Forms.Label();
            this.lvDataTypes = new System.Windows.Forms.ListView();
            this.tpPickColumns = new System.Windows.Forms.TabPage();
            this.btnClear = new System.Windows.Forms.Button();
            this.lbColumns = new System.Windows.Forms.ListBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnDateFormat = new System.Windows.Forms.Button();
            this.txtDangerLevel = new System.Windows.Forms.TextBox();
            this.dtpDate = new System.Windows.Forms.TextBox();
            this.lblDateOfAssessment = new System.Windows.Forms.Label();
            this.lblIncidentEnergyAt = new System.Windows.Forms.Label();
            this.txtPPECategory = new System.Windows.Forms.TextBox();
            this.lblVdcShock = new System.Windows.Forms.Label();
            this.txtVdc = new System.Windows.Forms.TextBox();
            this.pPPE = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.lblProject = new System.Windows.Forms.Label();
            this.txtProject = new System.Windows.Forms.TextBox();
            this.pbSymbol = new System.Windows.Forms.PictureBox();
            this.txtRestricted = new System.Windows.Forms.TextBox();
            this.txtBoundary = new System.Windows.Forms.TextBox();
            this.lblEquipmentID = new System.Windows.Forms.Label();
            this.txtCondition = new System.Windows.Forms.TextBox();
            this.txtLimited = new System.Windows.Forms.TextBox();
            this.txtRating = new System.Windows.Forms.TextBox();
            this.txtCategory = new System.Windows.Forms.TextBox();
            this.lblResAppBoundary = new System.Windows.Forms.Label();
            this.lblShockProtection = new System.Windows.Forms.Label();
            this.lblFlashProtBoundary = new System.Windows.Forms.Label();
            this.lblFlashProtection = new System.Windows.Forms.Label();
            this.lblIncidentEnergy = new System.Windows.Forms.Label();
            this.lblFlashHazCat = new System.Windows.Forms.Label();
            this.lblLimAppBoundary = new System.Windows.Forms.Label();
            this.lblProhAppBoundary = new System.Windows.Forms.Label();
            this.txtVac = new System.Windows.Forms.TextBox();
            this.lblVacShock = new System.Windows.Forms.Label();
            this.txtEquipmentid = new System.Windows.Forms.TextBox();
            this.lblPPEChecks = new System.Windows.Forms.Label();
            this.lblHeading = new System.Windows.Forms.Label();
            this.txtWorkingDistance = new System.Windows.Forms.TextBox();
            this.tpImport = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtEnd = new System.Windows.Forms.TextBox();
            this.txtStart = new System.Windows.Forms.TextBox();
            this.ssReview = new System.Windows.Forms.StatusStrip();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnFirst = new System.Windows.Forms.ToolStripButton();
            this.btnPrev = new System.Windows.Forms.ToolStripButton();
            this.btnNext = new System.Windows.Forms.ToolStripButton();
            this.btnLast = new System.Windows.Forms.ToolStripButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dtpDateMapped = new System.Windows.Forms.DateTimePicker();
            this.lblDateOfAssessmentMapped = new System.Windows.Forms.Label();
            this.lblIncidentEnergyAtMapped = new System.Windows.Forms.Label();
            this.txtPPECategoryMapped = new System.Windows.Forms.TextBox();
            this.clbPPE = new System.Windows.Forms.CheckedListBox();
            this.txtProjectMapped = new System.Windows.Forms.TextBox();
            this.txtEquipmentidMapped = new System.Windows.Forms.TextBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lblProhAppBoundaryMapped = new System.Windows.Forms.Label();
            this.lblProjectMapped = new System.Windows.Forms.Label();
            this.txtRestrictedMapped = new System.Windows.Forms.TextBox();
            this.txtBoundaryMapped = new System.Windows.Forms.TextBox();
            this.lblEquipmentIDMapped = new System.Windows.Forms.Label();
            this.txtConditionMapped = new System.Windows.Forms.TextBox();
            this.txtLimitedMapped = new System.Windows.Forms.TextBox();
            this.txtCategoryMapped = new System.Windows.Forms.TextBox();
            this.lblResAppBoundaryMapped = new System.Windows.Forms.Label();
            this.lblShockProtectionMapped = new System.Windows.Forms.Label();
            this.lblFlashProtBoundaryMapped = new System.Windows.Forms.Label();
            this.lblFlashProtectionMapped = new System.Windows.Forms.Label();
            this.lblIncidentEnergyMapped = new System.Windows.Forms.Label();
            this.lblFlashHazCatMapped = new System.Windows.Forms.Label();
            this.lblLimAppBoundaryMapped = new System.Windows.Forms.Label();
            this.lblHeadingMapped = new System.Windows.Forms.Label();
            this.txtVacMapped = new System.Windows.Forms.TextBox();
            this.lblVacShockMapped = new System.Windows.Forms.Label();
            this.lblPPEChecksMapped = new System.Windows.Forms.Label();
            this.lblDangerMapped = new System.Windows.Forms.Label();
            this.txtWorkingDistanceMapped = new System.Windows.Forms.TextBox();
            this.txtRatingMapped = new System.Windows.Forms.TextBox();
            this.tpConflicts = new System.Windows.Forms.TabPage();
            this.ssConflict = new System.Windows.Forms.StatusStrip();
            this.tspbConflict = new System.Windows.Forms.ToolStripProgressBar();
            this.tsslSteps = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnIgnore = new System.Windows.Forms.Button();
            this.lblImport = new System.Windows.Forms.Label();
            this.lblExisting = new System.Windows.Forms.Label();
            this.btnOverwrite = new System.Windows.Forms.Button();
            this.btnRename = new System.Windows.Forms.Button();
            this.lblMinArcRatingPPEMapped = new System.Windows.Forms.Label();
			this.txtProhibitedMapped = new System.Windows.Forms.TextBox();
            this.lblMinArcRatingPPE = new System.Windows.Forms.Label();
            this.txtProhibited = new System.Windows.Forms.TextBox();
            this.btnNextTab = new System.Windows.Forms.Button();
            this.btnPrevTab = new System.Windows.Forms.Button();
            this.btnFinish = new System.Windows.Forms.Button();
            this.bgwConvertAfl = new System.ComponentModel.BackgroundWorker();
            this.ttTips = new System.Windows.Forms.ToolTip(this.components);
            this.dgvImported = new DataGridViewEx();
            this.dgvExisting = new DataGridViewEx();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDataSource)).BeginInit();
            this.tcAflImport.SuspendLayout();
            this.tpPickSource.SuspendLayout();
            this.tpPickColumns.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSymbol)).BeginInit();
            this.tpImport.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.tpConflicts.SuspendLayout();
            this.ssConflict.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvImported)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExisting)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvDataSource
            // 
            this.dgvDataSource.AllowUserToAddRows = false;
            this.dgvDataSource.AllowUserToDeleteRows = false;
            this.dgvDataSource.AllowUserToResizeRows = false;
            this.dgvDataSource.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right);
            this.dgvDataSource.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvDataSource.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDataSource.Location = new System.Drawing.Point(3, 399);
            this.dgvDataSource.Name = "dgvDataSource";
            this.dgvDataSource.ReadOnly = true;
            this.dgvDataSource.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDataSource.Size = new System.Drawing.Size(794, 74);
            this.dgvDataSource.TabIndex = 1;
            this.ttTips.SetToolTip(this.dgvDataSource, "Review data values read from the source data file");
            // 
            // lblTableSheet
            // 
            this.lblTableSheet.AutoSize = true;
            this.lblTableSheet.Location = new System.Drawing.Point(565, 22);
            this.lblTableSheet.Name = "lblTableSheet";
            this.lblTableSheet.Size = new System.Drawing.Size(67, 13);
            this.lblTableSheet.TabIndex = 8;
            this.lblTableSheet.Text = "Table/Sheet";
            // 
            // cbTable
            // 
            this.cbTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTable.FormattingEnabled = true;
            this.cbTable.Location = new System.Drawing.Point(568, 37);
            this.cbTable.Name = "cbTable";
            this.cbTable.Size = new System.Drawing.Size(201, 21);
            this.cbTable.TabIndex = 7;
            this.cbTable.SelectedIndexChanged += new System.EventHandler(this.cbTable_SelectedIndexChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(494, 502);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tcAflImport
            // 
            this.tcAflImport.Controls.Add(this.tpPickSource);
            this.tcAflImport.Controls.Add(this.tpPickColumns);
            this.tcAflImport.Controls.Add(this.tpImport);
            this.tcAflImport.Controls.Add(this.tpConflicts);
            this.tcAflImport.Location = new System.Drawing.Point(3, 3);
            this.tcAflImport.Margin = new System.Windows.Forms.Padding(0);
            this.tcAflImport.Name = "tcAflImport";
            this.tcAflImport.SelectedIndex = 0;
            this.tcAflImport.Size = new System.Drawing.Size(808, 499);
            this.tcAflImport.TabIndex = 11;
            this.tcAflImport.SelectedIndexChanged += new System.EventHandler(this.tcAflImport_SelectedIndexChanged);
            this.tcAflImport.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tcAflImport_Selecting);
            this.tcAflImport.Deselecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tcAflImport_Deselecting);
            // 
            // tpPickSource
            // 
            this.tpPickSource.Controls.Add(this.lblSourceInstructions);
            this.tpPickSource.Controls.Add(this.lvDataTypes);
            this.tpPickSource.Controls.Add(this.cbTable);
            this.tpPickSource.Controls.Add(this.lblTableSheet);
            this.tpPickSource.Location = new System.Drawing.Point(4, 22);
            this.tpPickSource.Name = "tpPickSource";
            this.tpPickSource.Padding = new System.Windows.Forms.Padding(3);
            this.tpPickSource.Size = new System.Drawing.Size(800, 473);
            this.tpPickSource.TabIndex = 0;
            this.tpPickSource.Text = "Select Type";
            this.tpPickSource.UseVisualStyleBackColor = true;
            // 
            // lblSourceInstructions
            // 
            this.lblSourceInstructions.AutoSize = true;
            this.lblSourceInstructions.Location = new System.Drawing.Point(6, 3);
            this.lblSourceInstructions.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lblSourceInstructions.Name = "lblSourceInstructions";
            this.lblSourceInstructions.Size = new System.Drawing.Size(108, 13);
            this.lblSourceInstructions.TabIndex = 10;
            this.lblSourceInstructions.Text = "Select a data source.";
            // 
            // lvDataTypes
            // 
            this.lvDataTypes.Activation = System.Windows.Forms.ItemActivation.TwoClick;
            this.lvDataTypes.Location = new System.Drawing.Point(9, 22);
            this.lvDataTypes.Name = "lvDataTypes";
            this.lvDataTypes.Size = new System.Drawing.Size(550, 200);
            this.lvDataTypes.TabIndex = 9;
            this.lvDataTypes.UseCompatibleStateImageBehavior = false;
            this.lvDataTypes.Click += new System.EventHandler(this.lvDataTypes_Click);
            // 
            // tpPickColumns
            // 
            this.tpPickColumns.Controls.Add(this.btnClear);
            this.tpPickColumns.Controls.Add(this.lbColumns);
            this.tpPickColumns.Controls.Add(this.dgvDataSource);
            this.tpPickColumns.Controls.Add(this.panel1);
            this.tpPickColumns.Location = new System.Drawing.Point(4, 22);
            this.tpPickColumns.Name = "tpPickColumns";
            this.tpPickColumns.Padding = new System.Windows.Forms.Padding(3);
            this.tpPickColumns.Size = new System.Drawing.Size(800, 473);
            this.tpPickColumns.TabIndex = 1;
            this.tpPickColumns.Text = "Select Columns";
            this.tpPickColumns.UseVisualStyleBackColor = true;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(634, 370);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(75, 23);
            this.btnClear.TabIndex = 5;
            this.btnClear.Text = "Clear Fields";
            this.ttTips.SetToolTip(this.btnClear, "Clear all textboxes of the label template");
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // lbColumns
            // 
            this.lbColumns.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbColumns.FormattingEnabled = true;
            this.lbColumns.Location = new System.Drawing.Point(635, 4);
            this.lbColumns.Name = "lbColumns";
            this.lbColumns.Size = new System.Drawing.Size(162, 355);
            this.lbColumns.TabIndex = 2;
            this.ttTips.SetToolTip(this.lbColumns, "Click and Drag column names to a textbox on the label");
            this.lbColumns.SelectedIndexChanged += new System.EventHandler(this.lbColumns_SelectedIndexChanged);
            this.lbColumns.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbColumns_MouseDown);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnDateFormat);
            this.panel1.Controls.Add(this.txtDangerLevel);
            this.panel1.Controls.Add(this.dtpDate);
            this.panel1.Controls.Add(this.lblDateOfAssessment);
            this.panel1.Controls.Add(this.lblIncidentEnergyAt);
            this.panel1.Controls.Add(this.txtPPECategory);
            this.panel1.Controls.Add(this.lblVdcShock);
            this.panel1.Controls.Add(this.txtVdc);
            this.panel1.Controls.Add(this.pPPE);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.lblProject);
            this.panel1.Controls.Add(this.txtProject);
            this.panel1.Controls.Add(this.pbSymbol);
            this.panel1.Controls.Add(this.txtRestricted);
            this.panel1.Controls.Add(this.txtBoundary);
            this.panel1.Controls.Add(this.lblEquipmentID);
            this.panel1.Controls.Add(this.txtCondition);
            this.panel1.Controls.Add(this.txtLimited);
            this.panel1.Controls.Add(this.txtRating);
            this.panel1.Controls.Add(this.txtCategory);
            this.panel1.Controls.Add(this.lblResAppBoundary);
            this.panel1.Controls.Add(this.lblShockProtection);
            this.panel1.Controls.Add(this.lblFlashProtBoundary);
            this.panel1.Controls.Add(this.lblFlashProtection);
            this.panel1.Controls.Add(this.lblIncidentEnergy);
            this.panel1.Controls.Add(this.lblFlashHazCat);
            this.panel1.Controls.Add(this.lblLimAppBoundary);
            this.panel1.Controls.Add(this.lblProhAppBoundary);
            this.panel1.Controls.Add(this.txtVac);
            this.panel1.Controls.Add(this.lblVacShock);
            this.panel1.Controls.Add(this.txtEquipmentid);
            this.panel1.Controls.Add(this.lblPPEChecks);
            this.panel1.Controls.Add(this.lblHeading);
            this.panel1.Controls.Add(this.txtWorkingDistance);
            this.panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(629, 390);
            this.panel1.TabIndex = 3;
            // 
            // btnDateFormat
            // 
            this.btnDateFormat.Location = new System.Drawing.Point(590, 364);
            this.btnDateFormat.Name = "btnDateFormat";
            this.btnDateFormat.Size = new System.Drawing.Size(24, 20);
            this.btnDateFormat.TabIndex = 6;
            this.btnDateFormat.Text = "...";
            this.ttTips.SetToolTip(this.btnDateFormat, "Select Date Format");
            this.btnDateFormat.UseVisualStyleBackColor = true;
            this.btnDateFormat.Click += new System.EventHandler(this.btnDateFormat_Click);
            // 
            // txtDangerLevel
            // 
            this.txtDangerLevel.AllowDrop = true;
            this.txtDangerLevel.Font = new System.Drawing.Font("Arial", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDangerLevel.Location = new System.Drawing.Point(80, 4);
            this.txtDangerLevel.Name = "txtDangerLevel";
            this.txtDangerLevel.Size = new System.Drawing.Size(397, 63);
            this.txtDangerLevel.TabIndex = 205;
            this.txtDangerLevel.Text = "DANGER";
            this.txtDangerLevel.DragDrop += new System.Windows.Forms.DragEventHandler(this.txt_DragDrop);
            this.txtDangerLevel.DragEnter += new System.Windows.Forms.DragEventHandler(this.txt_DragEnter);
            this.txtDangerLevel.DragOver += new System.Windows.Forms.DragEventHandler(this.txt_DragOver);
            // 
            // dtpDate
            // 
            this.dtpDate.AcceptsReturn = true;
            this.dtpDate.AllowDrop = true;
            this.dtpDate.BackColor = System.Drawing.Color.White;
            this.dtpDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dtpDate.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.dtpDate.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpDate.ForeColor = System.Drawing.Color.Black;
            this.dtpDate.Location = new System.Drawing.Point(519, 364);
            this.dtpDate.Margin = new System.Windows.Forms.Padding(0);
            this.dtpDate.MaxLength = 0;
            this.dtpDate.Multiline = true;
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.dtpDate.Size = new System.Drawing.Size(68, 20);
            this.dtpDate.TabIndex = 204;
            this.dtpDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.dtpDate.DragDrop += new System.Windows.Forms.DragEventHandler(this.txt_DragDrop);
            this.dtpDate.DragEnter += new System.Windows.Forms.DragEventHandler(this.txt_DragEnter);
            this.dtpDate.DragOver += new System.Windows.Forms.DragEventHandler(this.txt_DragOver);
            // 
            // lblDateOfAssessment
            // 
            this.lblDateOfAssessment.BackColor = System.Drawing.Color.Transparent;
            this.lblDateOfAssessment.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblDateOfAssessment.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDateOfAssessment.ForeColor = System.Drawing.Color.Black;
            this.lblDateOfAssessment.Location = new System.Drawing.Point(278, 366);
            this.lblDateOfAssessment.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblDateOfAssessment.Name = "lblDateOfAssessment";
            this.lblDateOfAssessment.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblDateOfAssessment.Size = new System.Drawing.Size(238, 14);
            this.lblDateOfAssessment.TabIndex = 203;
            this.lblDateOfAssessment.Text = "Date of Arc Flash Risk Assessment:";
            this.lblDateOfAssessment.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblIncidentEnergyAt
            // 
            this.lblIncidentEnergyAt.AutoEllipsis = true;
            this.lblIncidentEnergyAt.BackColor = System.Drawing.Color.Transparent;
            this.lblIncidentEnergyAt.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblIncidentEnergyAt.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIncidentEnergyAt.ForeColor = System.Drawing.Color.Black;
            this.lblIncidentEnergyAt.Location = new System.Drawing.Point(244, 150);
            this.lblIncidentEnergyAt.MaximumSize = new System.Drawing.Size(186, 15);
            this.lblIncidentEnergyAt.Name = "lblIncidentEnergyAt";
            this.lblIncidentEnergyAt.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblIncidentEnergyAt.Size = new System.Drawing.Size(64, 14);
            this.lblIncidentEnergyAt.TabIndex = 201;
            this.lblIncidentEnergyAt.Text = "(cal/cm²)";
            // 
            // txtPPECategory
            // 
            this.txtPPECategory.AcceptsReturn = true;
            this.txtPPECategory.AllowDrop = true;
            this.txtPPECategory.BackColor = System.Drawing.Color.White;
            this.txtPPECategory.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPPECategory.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtPPECategory.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPPECategory.ForeColor = System.Drawing.Color.Black;
            this.txtPPECategory.Location = new System.Drawing.Point(546, 123);
            this.txtPPECategory.Margin = new System.Windows.Forms.Padding(0);
            this.txtPPECategory.MaxLength = 0;
            this.txtPPECategory.Name = "txtPPECategory";
            this.txtPPECategory.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtPPECategory.Size = new System.Drawing.Size(68, 20);
            this.txtPPECategory.TabIndex = 198;
            this.txtPPECategory.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtPPECategory.WordWrap = false;
            this.txtPPECategory.DragDrop += new System.Windows.Forms.DragEventHandler(this.txt_DragDrop);
            this.txtPPECategory.DragEnter += new System.Windows.Forms.DragEventHandler(this.txt_DragEnter);
            this.txtPPECategory.DragOver += new System.Windows.Forms.DragEventHandler(this.txt_DragOver);
            // 
            // lblVdcShock
            // 
            this.lblVdcShock.AutoEllipsis = true;
            this.lblVdcShock.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblVdcShock.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVdcShock.ForeColor = System.Drawing.Color.Black;
            this.lblVdcShock.Location = new System.Drawing.Point(76, 234);
            this.lblVdcShock.MaximumSize = new System.Drawing.Size(196, 15);
            this.lblVdcShock.Name = "lblVdcShock";
            this.lblVdcShock.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblVdcShock.Size = new System.Drawing.Size(196, 15);
            this.lblVdcShock.TabIndex = 196;
            this.lblVdcShock.Text = "VDC Shock Hazard when:";
            // 
            // txtVdc
            // 
            this.txtVdc.AcceptsReturn = true;
            this.txtVdc.AllowDrop = true;
            this.txtVdc.BackColor = System.Drawing.Color.White;
            this.txtVdc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtVdc.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtVdc.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtVdc.ForeColor = System.Drawing.Color.Black;
            this.txtVdc.Location = new System.Drawing.Point(5, 232);
            this.txtVdc.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.txtVdc.MaxLength = 0;
            this.txtVdc.Name = "txtVdc";
            this.txtVdc.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtVdc.Size = new System.Drawing.Size(68, 20);
            this.txtVdc.TabIndex = 195;
            this.txtVdc.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtVdc.WordWrap = false;
            this.txtVdc.DragDrop += new System.Windows.Forms.DragEventHandler(this.txt_DragDrop);
            this.txtVdc.DragEnter += new System.Windows.Forms.DragEventHandler(this.txt_DragEnter);
            this.txtVdc.DragOver += new System.Windows.Forms.DragEventHandler(this.txt_DragOver);
            // 
            // pPPE
            // 
            this.pPPE.AutoScroll = true;
            this.pPPE.Location = new System.Drawing.Point(331, 148);
            this.pPPE.Name = "pPPE";
            this.pPPE.Size = new System.Drawing.Size(283, 207);
            this.pPPE.TabIndex = 194;
            this.ttTips.SetToolTip(this.pPPE, "Click+drag a column or enter default value.  f, false, n, no, na and n/a are defa" +
        "ult values for empty checkboxes.");
            // 
            // label3
            // 
            this.label3.AutoEllipsis = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Cursor = System.Windows.Forms.Cursors.Default;
            this.label3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(2, 191);
            this.label3.MaximumSize = new System.Drawing.Size(186, 15);
            this.label3.Name = "label3";
            this.label3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label3.Size = new System.Drawing.Size(186, 15);
            this.label3.TabIndex = 193;
            this.label3.Text = "Arc Flash Boundary:";
            // 
            // lblProject
            // 
            this.lblProject.AutoSize = true;
            this.lblProject.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProject.Location = new System.Drawing.Point(483, 4);
            this.lblProject.Name = "lblProject";
            this.lblProject.Size = new System.Drawing.Size(48, 15);
            this.lblProject.TabIndex = 192;
            this.lblProject.Text = "Project";
            // 
            // txtProject
            // 
            this.txtProject.AllowDrop = true;
            this.txtProject.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtProject.Location = new System.Drawing.Point(486, 20);
            this.txtProject.Name = "txtProject";
            this.txtProject.Size = new System.Drawing.Size(138, 20);
            this.txtProject.TabIndex = 191;
            this.txtProject.DragDrop += new System.Windows.Forms.DragEventHandler(this.txt_DragDrop);
            this.txtProject.DragEnter += new System.Windows.Forms.DragEventHandler(this.txt_DragEnter);
            this.txtProject.DragOver += new System.Windows.Forms.DragEventHandler(this.txt_DragOver);
            // 
            // pbSymbol
            // 
            this.pbSymbol.BackColor = System.Drawing.Color.White;
            this.pbSymbol.Image = ((System.Drawing.Image)(resources.GetObject("pbSymbol.Image")));
            this.pbSymbol.Location = new System.Drawing.Point(11, 6);
            this.pbSymbol.Margin = new System.Windows.Forms.Padding(0);
            this.pbSymbol.Name = "pbSymbol";
            this.pbSymbol.Size = new System.Drawing.Size(63, 51);
            this.pbSymbol.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbSymbol.TabIndex = 182;
            this.pbSymbol.TabStop = false;
            // 
            // txtRestricted
            // 
            this.txtRestricted.AcceptsReturn = true;
            this.txtRestricted.AllowDrop = true;
            this.txtRestricted.BackColor = System.Drawing.Color.White;
            this.txtRestricted.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRestricted.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtRestricted.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRestricted.ForeColor = System.Drawing.Color.Black;
            this.txtRestricted.Location = new System.Drawing.Point(202, 320);
            this.txtRestricted.Margin = new System.Windows.Forms.Padding(0);
            this.txtRestricted.MaxLength = 0;
            this.txtRestricted.Name = "txtRestricted";
            this.txtRestricted.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtRestricted.Size = new System.Drawing.Size(111, 20);
            this.txtRestricted.TabIndex = 129;
            this.txtRestricted.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtRestricted.DragDrop += new System.Windows.Forms.DragEventHandler(this.txt_DragDrop);
            this.txtRestricted.DragEnter += new System.Windows.Forms.DragEventHandler(this.txt_DragEnter);
            this.txtRestricted.DragOver += new System.Windows.Forms.DragEventHandler(this.txt_DragOver);
            // 
            // txtBoundary
            // 
            this.txtBoundary.AcceptsReturn = true;
            this.txtBoundary.AllowDrop = true;
            this.txtBoundary.BackColor = System.Drawing.Color.White;
            this.txtBoundary.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBoundary.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtBoundary.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoundary.ForeColor = System.Drawing.Color.Black;
            this.txtBoundary.Location = new System.Drawing.Point(191, 189);
            this.txtBoundary.Margin = new System.Windows.Forms.Padding(0);
            this.txtBoundary.MaxLength = 0;
            this.txtBoundary.Multiline = true;
            this.txtBoundary.Name = "txtBoundary";
            this.txtBoundary.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtBoundary.Size = new System.Drawing.Size(118, 20);
            this.txtBoundary.TabIndex = 125;
            this.txtBoundary.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtBoundary.DragDrop += new System.Windows.Forms.DragEventHandler(this.txt_DragDrop);
            this.txtBoundary.DragEnter += new System.Windows.Forms.DragEventHandler(this.txt_DragEnter);
            this.txtBoundary.DragOver += new System.Windows.Forms.DragEventHandler(this.txt_DragOver);
            // 
            // lblEquipmentID
            // 
            this.lblEquipmentID.AutoEllipsis = true;
            this.lblEquipmentID.BackColor = System.Drawing.Color.White;
            this.lblEquipmentID.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblEquipmentID.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEquipmentID.ForeColor = System.Drawing.Color.Red;
            this.lblEquipmentID.Location = new System.Drawing.Point(5, 366);
            this.lblEquipmentID.Name = "lblEquipmentID";
            this.lblEquipmentID.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblEquipmentID.Size = new System.Drawing.Size(107, 18);
            this.lblEquipmentID.TabIndex = 134;
            this.lblEquipmentID.Text = "Equipment Name:";
            this.lblEquipmentID.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.ttTips.SetToolTip(this.lblEquipmentID, "Equipment ID is required and must be unique");
            // 
            // txtCondition
            // 
            this.txtCondition.AcceptsReturn = true;
            this.txtCondition.AllowDrop = true;
            this.txtCondition.BackColor = System.Drawing.Color.White;
            this.txtCondition.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCondition.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtCondition.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCondition.ForeColor = System.Drawing.Color.Black;
            this.txtCondition.Location = new System.Drawing.Point(4, 252);
            this.txtCondition.Margin = new System.Windows.Forms.Padding(0);
            this.txtCondition.MaxLength = 0;
            this.txtCondition.Name = "txtCondition";
            this.txtCondition.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtCondition.Size = new System.Drawing.Size(304, 20);
            this.txtCondition.TabIndex = 127;
            this.txtCondition.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtCondition.WordWrap = false;
            this.txtCondition.DragDrop += new System.Windows.Forms.DragEventHandler(this.txt_DragDrop);
            this.txtCondition.DragEnter += new System.Windows.Forms.DragEventHandler(this.txt_DragEnter);
            this.txtCondition.DragOver += new System.Windows.Forms.DragEventHandler(this.txt_DragOver);
            // 
            // txtLimited
            // 
            this.txtLimited.AcceptsReturn = true;
            this.txtLimited.AllowDrop = true;
            this.txtLimited.BackColor = System.Drawing.Color.White;
            this.txtLimited.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLimited.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtLimited.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLimited.ForeColor = System.Drawing.Color.Black;
            this.txtLimited.Location = new System.Drawing.Point(202, 299);
            this.txtLimited.Margin = new System.Windows.Forms.Padding(0);
            this.txtLimited.MaxLength = 0;
            this.txtLimited.Name = "txtLimited";
            this.txtLimited.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtLimited.Size = new System.Drawing.Size(111, 20);
            this.txtLimited.TabIndex = 128;
            this.txtLimited.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtLimited.DragDrop += new System.Windows.Forms.DragEventHandler(this.txt_DragDrop);
            this.txtLimited.DragEnter += new System.Windows.Forms.DragEventHandler(this.txt_DragEnter);
            this.txtLimited.DragOver += new System.Windows.Forms.DragEventHandler(this.txt_DragOver);
            // 
            // txtRating
            // 
            this.txtRating.AcceptsReturn = true;
            this.txtRating.AllowDrop = true;
            this.txtRating.BackColor = System.Drawing.Color.White;
            this.txtRating.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRating.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtRating.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRating.ForeColor = System.Drawing.Color.Black;
            this.txtRating.Location = new System.Drawing.Point(192, 148);
            this.txtRating.Margin = new System.Windows.Forms.Padding(0);
            this.txtRating.MaxLength = 0;
            this.txtRating.Multiline = true;
            this.txtRating.Name = "txtRating";
            this.txtRating.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtRating.Size = new System.Drawing.Size(46, 18);
            this.txtRating.TabIndex = 123;
            this.txtRating.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtRating.DragDrop += new System.Windows.Forms.DragEventHandler(this.txt_DragDrop);
            this.txtRating.DragEnter += new System.Windows.Forms.DragEventHandler(this.txt_DragEnter);
            this.txtRating.DragOver += new System.Windows.Forms.DragEventHandler(this.txt_DragOver);
            // 
            // txtCategory
            // 
            this.txtCategory.AcceptsReturn = true;
            this.txtCategory.AllowDrop = true;
            this.txtCategory.BackColor = System.Drawing.Color.White;
            this.txtCategory.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCategory.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtCategory.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCategory.ForeColor = System.Drawing.Color.Black;
            this.txtCategory.Location = new System.Drawing.Point(192, 129);
            this.txtCategory.Margin = new System.Windows.Forms.Padding(0);
            this.txtCategory.MaxLength = 0;
            this.txtCategory.Name = "txtCategory";
            this.txtCategory.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtCategory.Size = new System.Drawing.Size(118, 20);
            this.txtCategory.TabIndex = 121;
            this.txtCategory.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtCategory.DragDrop += new System.Windows.Forms.DragEventHandler(this.txt_DragDrop);
            this.txtCategory.DragEnter += new System.Windows.Forms.DragEventHandler(this.txt_DragEnter);
            this.txtCategory.DragOver += new System.Windows.Forms.DragEventHandler(this.txt_DragOver);
            // 
            // lblResAppBoundary
            // 
            this.lblResAppBoundary.AutoEllipsis = true;
            this.lblResAppBoundary.BackColor = System.Drawing.Color.Transparent;
            this.lblResAppBoundary.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblResAppBoundary.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblResAppBoundary.ForeColor = System.Drawing.Color.Black;
            this.lblResAppBoundary.Location = new System.Drawing.Point(7, 321);
            this.lblResAppBoundary.MaximumSize = new System.Drawing.Size(204, 16);
            this.lblResAppBoundary.MinimumSize = new System.Drawing.Size(200, 16);
            this.lblResAppBoundary.Name = "lblResAppBoundary";
            this.lblResAppBoundary.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblResAppBoundary.Size = new System.Drawing.Size(204, 16);
            this.lblResAppBoundary.TabIndex = 152;
            this.lblResAppBoundary.Text = "Restricted Approach Boundary";
            // 
            // lblShockProtection
            // 
            this.lblShockProtection.AutoSize = true;
            this.lblShockProtection.BackColor = System.Drawing.Color.Transparent;
            this.lblShockProtection.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblShockProtection.Font = new System.Drawing.Font("Arial", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblShockProtection.ForeColor = System.Drawing.Color.Black;
            this.lblShockProtection.Location = new System.Drawing.Point(2, 272);
            this.lblShockProtection.MaximumSize = new System.Drawing.Size(295, 0);
            this.lblShockProtection.Name = "lblShockProtection";
            this.lblShockProtection.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblShockProtection.Size = new System.Drawing.Size(176, 15);
            this.lblShockProtection.TabIndex = 149;
            this.lblShockProtection.Text = "Shock Protection Boundaries:";
            // 
            // lblFlashProtBoundary
            // 
            this.lblFlashProtBoundary.AutoEllipsis = true;
            this.lblFlashProtBoundary.BackColor = System.Drawing.Color.Transparent;
            this.lblFlashProtBoundary.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblFlashProtBoundary.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFlashProtBoundary.ForeColor = System.Drawing.Color.Black;
            this.lblFlashProtBoundary.Location = new System.Drawing.Point(3, 165);
            this.lblFlashProtBoundary.MaximumSize = new System.Drawing.Size(250, 0);
            this.lblFlashProtBoundary.Name = "lblFlashProtBoundary";
            this.lblFlashProtBoundary.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblFlashProtBoundary.Size = new System.Drawing.Size(156, 0);
            this.lblFlashProtBoundary.TabIndex = 141;
            this.lblFlashProtBoundary.Text = "Flash Protection Boundary";
            // 
            // lblFlashProtection
            // 
            this.lblFlashProtection.AutoSize = true;
            this.lblFlashProtection.BackColor = System.Drawing.Color.Transparent;
            this.lblFlashProtection.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblFlashProtection.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFlashProtection.ForeColor = System.Drawing.Color.Black;
            this.lblFlashProtection.Location = new System.Drawing.Point(2, 114);
            this.lblFlashProtection.Name = "lblFlashProtection";
            this.lblFlashProtection.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblFlashProtection.Size = new System.Drawing.Size(198, 15);
            this.lblFlashProtection.TabIndex = 136;
            this.lblFlashProtection.Text = "ARC FLASH HAZARD PROTECTION";
            // 
            // lblIncidentEnergy
            // 
            this.lblIncidentEnergy.AutoEllipsis = true;
            this.lblIncidentEnergy.BackColor = System.Drawing.Color.Transparent;
            this.lblIncidentEnergy.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblIncidentEnergy.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIncidentEnergy.ForeColor = System.Drawing.Color.Black;
            this.lblIncidentEnergy.Location = new System.Drawing.Point(3, 150);
            this.lblIncidentEnergy.MaximumSize = new System.Drawing.Size(186, 15);
            this.lblIncidentEnergy.Name = "lblIncidentEnergy";
            this.lblIncidentEnergy.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblIncidentEnergy.Size = new System.Drawing.Size(158, 15);
            this.lblIncidentEnergy.TabIndex = 140;
            this.lblIncidentEnergy.Text = "Incident Energy:";
            // 
            // lblFlashHazCat
            // 
            this.lblFlashHazCat.AutoEllipsis = true;
            this.lblFlashHazCat.BackColor = System.Drawing.Color.Transparent;
            this.lblFlashHazCat.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblFlashHazCat.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFlashHazCat.ForeColor = System.Drawing.Color.Black;
            this.lblFlashHazCat.Location = new System.Drawing.Point(3, 129);
            this.lblFlashHazCat.MaximumSize = new System.Drawing.Size(186, 15);
            this.lblFlashHazCat.Name = "lblFlashHazCat";
            this.lblFlashHazCat.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblFlashHazCat.Size = new System.Drawing.Size(156, 15);
            this.lblFlashHazCat.TabIndex = 138;
            this.lblFlashHazCat.Text = "Nominal System Voltage:";
            this.lblFlashHazCat.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblLimAppBoundary
            // 
            this.lblLimAppBoundary.AutoEllipsis = true;
            this.lblLimAppBoundary.BackColor = System.Drawing.Color.Transparent;
            this.lblLimAppBoundary.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblLimAppBoundary.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLimAppBoundary.ForeColor = System.Drawing.Color.Black;
            this.lblLimAppBoundary.Location = new System.Drawing.Point(7, 299);
            this.lblLimAppBoundary.MaximumSize = new System.Drawing.Size(204, 16);
            this.lblLimAppBoundary.MinimumSize = new System.Drawing.Size(200, 16);
            this.lblLimAppBoundary.Name = "lblLimAppBoundary";
            this.lblLimAppBoundary.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblLimAppBoundary.Size = new System.Drawing.Size(204, 16);
            this.lblLimAppBoundary.TabIndex = 151;
            this.lblLimAppBoundary.Text = "Limited Approach Boundary";
            // 
            // lblProhAppBoundary
            // 
            this.lblProhAppBoundary.AutoEllipsis = true;
            this.lblProhAppBoundary.BackColor = System.Drawing.Color.Transparent;
            this.lblProhAppBoundary.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblProhAppBoundary.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProhAppBoundary.ForeColor = System.Drawing.Color.Black;
            this.lblProhAppBoundary.Location = new System.Drawing.Point(3, 169);
            this.lblProhAppBoundary.MaximumSize = new System.Drawing.Size(180, 16);
            this.lblProhAppBoundary.MinimumSize = new System.Drawing.Size(150, 16);
            this.lblProhAppBoundary.Name = "lblProhAppBoundary";
            this.lblProhAppBoundary.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblProhAppBoundary.Size = new System.Drawing.Size(180, 16);
            this.lblProhAppBoundary.TabIndex = 153;
            this.lblProhAppBoundary.Text = "At Working Distance of: ";
            // 
            // txtVac
            // 
            this.txtVac.AcceptsReturn = true;
            this.txtVac.AllowDrop = true;
            this.txtVac.BackColor = System.Drawing.Color.White;
            this.txtVac.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtVac.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtVac.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtVac.ForeColor = System.Drawing.Color.Black;
            this.txtVac.Location = new System.Drawing.Point(5, 213);
            this.txtVac.Margin = new System.Windows.Forms.Padding(0);
            this.txtVac.MaxLength = 0;
            this.txtVac.Name = "txtVac";
            this.txtVac.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtVac.Size = new System.Drawing.Size(68, 20);
            this.txtVac.TabIndex = 126;
            this.txtVac.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtVac.WordWrap = false;
            this.txtVac.DragDrop += new System.Windows.Forms.DragEventHandler(this.txt_DragDrop);
            this.txtVac.DragEnter += new System.Windows.Forms.DragEventHandler(this.txt_DragEnter);
            this.txtVac.DragOver += new System.Windows.Forms.DragEventHandler(this.txt_DragOver);
            // 
            // lblVacShock
            // 
            this.lblVacShock.AutoEllipsis = true;
            this.lblVacShock.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblVacShock.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVacShock.ForeColor = System.Drawing.Color.Black;
            this.lblVacShock.Location = new System.Drawing.Point(76, 215);
            this.lblVacShock.MaximumSize = new System.Drawing.Size(196, 15);
            this.lblVacShock.Name = "lblVacShock";
            this.lblVacShock.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblVacShock.Size = new System.Drawing.Size(196, 15);
            this.lblVacShock.TabIndex = 150;
            this.lblVacShock.Text = "VAC Shock Hazard when:";
            // 
            // txtEquipmentid
            // 
            this.txtEquipmentid.AcceptsReturn = true;
            this.txtEquipmentid.AllowDrop = true;
            this.txtEquipmentid.BackColor = System.Drawing.Color.White;
            this.txtEquipmentid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEquipmentid.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtEquipmentid.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtEquipmentid.ForeColor = System.Drawing.Color.Black;
            this.txtEquipmentid.Location = new System.Drawing.Point(114, 364);
            this.txtEquipmentid.MaxLength = 0;
            this.txtEquipmentid.Name = "txtEquipmentid";
            this.txtEquipmentid.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtEquipmentid.Size = new System.Drawing.Size(158, 20);
            this.txtEquipmentid.TabIndex = 139;
            this.txtEquipmentid.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ttTips.SetToolTip(this.txtEquipmentid, "Name of the equipment (must be unique)");
            this.txtEquipmentid.DragDrop += new System.Windows.Forms.DragEventHandler(this.txt_DragDrop);
            this.txtEquipmentid.DragEnter += new System.Windows.Forms.DragEventHandler(this.txt_DragEnter);
            this.txtEquipmentid.DragOver += new System.Windows.Forms.DragEventHandler(this.txt_DragOver);
            // 
            // lblPPEChecks
            // 
            this.lblPPEChecks.AutoSize = true;
            this.lblPPEChecks.BackColor = System.Drawing.Color.White;
            this.lblPPEChecks.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblPPEChecks.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPPEChecks.ForeColor = System.Drawing.Color.Black;
            this.lblPPEChecks.Location = new System.Drawing.Point(332, 127);
            this.lblPPEChecks.Name = "lblPPEChecks";
            this.lblPPEChecks.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblPPEChecks.Size = new System.Drawing.Size(38, 16);
            this.lblPPEChecks.TabIndex = 176;
            this.lblPPEChecks.Text = "PPE:";
            this.lblPPEChecks.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHeading
            // 
            this.lblHeading.BackColor = System.Drawing.Color.Transparent;
            this.lblHeading.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeading.Location = new System.Drawing.Point(5, 63);
            this.lblHeading.Name = "lblHeading";
            this.lblHeading.Size = new System.Drawing.Size(590, 60);
            this.lblHeading.TabIndex = 122;
            this.lblHeading.Text = "Arc Flash & Shock Hazard Appropriate PPE Required";
            this.lblHeading.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblHeading.UseMnemonic = false;
            // 
            // txtWorkingDistance
            // 
            this.txtWorkingDistance.AcceptsReturn = true;
            this.txtWorkingDistance.AllowDrop = true;
            this.txtWorkingDistance.BackColor = System.Drawing.Color.White;
            this.txtWorkingDistance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtWorkingDistance.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtWorkingDistance.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtWorkingDistance.ForeColor = System.Drawing.Color.Black;
            this.txtWorkingDistance.Location = new System.Drawing.Point(192, 165);
            this.txtWorkingDistance.Margin = new System.Windows.Forms.Padding(0);
            this.txtWorkingDistance.MaxLength = 0;
            this.txtWorkingDistance.Multiline = true;
            this.txtWorkingDistance.Name = "txtWorkingDistance";
            this.txtWorkingDistance.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtWorkingDistance.Size = new System.Drawing.Size(46, 20);
            this.txtWorkingDistance.TabIndex = 200;
            this.txtWorkingDistance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtWorkingDistance.DragDrop += new System.Windows.Forms.DragEventHandler(this.txt_DragDrop);
            this.txtWorkingDistance.DragEnter += new System.Windows.Forms.DragEventHandler(this.txt_DragEnter);
            this.txtWorkingDistance.DragOver += new System.Windows.Forms.DragEventHandler(this.txt_DragOver);
            // 
            // tpImport
            // 
            this.tpImport.Controls.Add(this.label2);
            this.tpImport.Controls.Add(this.label1);
            this.tpImport.Controls.Add(this.txtEnd);
            this.tpImport.Controls.Add(this.txtStart);
            this.tpImport.Controls.Add(this.ssReview);
            this.tpImport.Controls.Add(this.toolStrip1);
            this.tpImport.Controls.Add(this.panel2);
            this.tpImport.Location = new System.Drawing.Point(4, 22);
            this.tpImport.Name = "tpImport";
            this.tpImport.Padding = new System.Windows.Forms.Padding(3);
            this.tpImport.Size = new System.Drawing.Size(800, 473);
            this.tpImport.TabIndex = 2;
            this.tpImport.Text = "Review Data";
            this.tpImport.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(614, 400);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 13);
            this.label2.TabIndex = 17;
            this.label2.Text = "Import Records";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(696, 422);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(16, 13);
            this.label1.TabIndex = 16;
            this.label1.Text = "to";
            // 
            // txtEnd
            // 
            this.txtEnd.Location = new System.Drawing.Point(718, 419);
            this.txtEnd.Name = "txtEnd";
            this.txtEnd.Size = new System.Drawing.Size(80, 20);
            this.txtEnd.TabIndex = 15;
            this.ttTips.SetToolTip(this.txtEnd, "Last record to be imported");
            // 
            // txtStart
            // 
            this.txtStart.Location = new System.Drawing.Point(614, 419);
            this.txtStart.Name = "txtStart";
            this.txtStart.Size = new System.Drawing.Size(76, 20);
            this.txtStart.TabIndex = 14;
            this.ttTips.SetToolTip(this.txtStart, "First record to be imported");
            // 
            // ssReview
            // 
            this.ssReview.Location = new System.Drawing.Point(3, 448);
            this.ssReview.Name = "ssReview";
            this.ssReview.Size = new System.Drawing.Size(794, 22);
            this.ssReview.SizingGrip = false;
            this.ssReview.TabIndex = 13;
            this.ssReview.Text = "statusStrip1";
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnFirst,
            this.btnPrev,
            this.btnNext,
            this.btnLast});
            this.toolStrip1.Location = new System.Drawing.Point(614, 368);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(100, 25);
            this.toolStrip1.TabIndex = 12;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnFirst
            // 
            this.btnFirst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnFirst.Image = ((System.Drawing.Image)(resources.GetObject("btnFirst.Image")));
            this.btnFirst.ImageTransparentColor = System.Drawing.Color.White;
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.Size = new System.Drawing.Size(23, 22);
            this.btnFirst.Text = "First Record";
            this.btnFirst.Click += new System.EventHandler(this.btnFirst_Click);
            // 
            // btnPrev
            // 
            this.btnPrev.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPrev.Image = ((System.Drawing.Image)(resources.GetObject("btnPrev.Image")));
            this.btnPrev.ImageTransparentColor = System.Drawing.Color.White;
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(23, 22);
            this.btnPrev.Text = "Previous Record";
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // btnNext
            // 
            this.btnNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNext.Image = ((System.Drawing.Image)(resources.GetObject("btnNext.Image")));
            this.btnNext.ImageTransparentColor = System.Drawing.Color.White;
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(23, 22);
            this.btnNext.Text = "Next Record";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnLast
            // 
            this.btnLast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnLast.Image = ((System.Drawing.Image)(resources.GetObject("btnLast.Image")));
            this.btnLast.ImageTransparentColor = System.Drawing.Color.White;
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new System.Drawing.Size(23, 22);
            this.btnLast.Text = "Last Record";
            this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.dtpDateMapped);
            this.panel2.Controls.Add(this.lblDateOfAssessmentMapped);
            this.panel2.Controls.Add(this.lblIncidentEnergyAtMapped);
            this.panel2.Controls.Add(this.txtPPECategoryMapped);
            this.panel2.Controls.Add(this.clbPPE);
            this.panel2.Controls.Add(this.txtProjectMapped);
            this.panel2.Controls.Add(this.txtEquipmentidMapped);
            this.panel2.Controls.Add(this.pictureBox2);
            this.panel2.Controls.Add(this.lblProhAppBoundaryMapped);
            this.panel2.Controls.Add(this.lblProjectMapped);
            this.panel2.Controls.Add(this.txtRestrictedMapped);
            this.panel2.Controls.Add(this.txtBoundaryMapped);
            this.panel2.Controls.Add(this.lblEquipmentIDMapped);
            this.panel2.Controls.Add(this.txtConditionMapped);
            this.panel2.Controls.Add(this.txtLimitedMapped);
            this.panel2.Controls.Add(this.txtCategoryMapped);
            this.panel2.Controls.Add(this.lblResAppBoundaryMapped);
            this.panel2.Controls.Add(this.lblShockProtectionMapped);
            this.panel2.Controls.Add(this.lblFlashProtBoundaryMapped);
            this.panel2.Controls.Add(this.lblFlashProtectionMapped);
            this.panel2.Controls.Add(this.lblIncidentEnergyMapped);
            this.panel2.Controls.Add(this.lblFlashHazCatMapped);
            this.panel2.Controls.Add(this.lblLimAppBoundaryMapped);
            this.panel2.Controls.Add(this.lblHeadingMapped);
            this.panel2.Controls.Add(this.txtVacMapped);
            this.panel2.Controls.Add(this.lblVacShockMapped);
            this.panel2.Controls.Add(this.lblPPEChecksMapped);
            this.panel2.Controls.Add(this.lblDangerMapped);
            this.panel2.Controls.Add(this.txtWorkingDistanceMapped);
            this.panel2.Controls.Add(this.txtRatingMapped);
            this.panel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(605, 437);
            this.panel2.TabIndex = 11;
            this.ttTips.SetToolTip(this.panel2, "Preview the imported data here");
            // 
            // dtpDateMapped
            // 
            this.dtpDateMapped.Enabled = false;
            this.dtpDateMapped.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDateMapped.Location = new System.Drawing.Point(520, 412);
            this.dtpDateMapped.Name = "dtpDateMapped";
            this.dtpDateMapped.Size = new System.Drawing.Size(79, 20);
            this.dtpDateMapped.TabIndex = 206;
            // 
            // lblDateOfAssessmentMapped
            // 
            this.lblDateOfAssessmentMapped.BackColor = System.Drawing.Color.Transparent;
            this.lblDateOfAssessmentMapped.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblDateOfAssessmentMapped.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDateOfAssessmentMapped.ForeColor = System.Drawing.Color.Black;
            this.lblDateOfAssessmentMapped.Location = new System.Drawing.Point(272, 415);
            this.lblDateOfAssessmentMapped.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblDateOfAssessmentMapped.Name = "lblDateOfAssessmentMapped";
            this.lblDateOfAssessmentMapped.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblDateOfAssessmentMapped.Size = new System.Drawing.Size(248, 14);
            this.lblDateOfAssessmentMapped.TabIndex = 205;
            this.lblDateOfAssessmentMapped.Text = "Date of Arc Flash Risk Assessment:";
            this.lblDateOfAssessmentMapped.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblIncidentEnergyAtMapped
            // 
            this.lblIncidentEnergyAtMapped.AutoEllipsis = true;
            this.lblIncidentEnergyAtMapped.BackColor = System.Drawing.Color.Transparent;
            this.lblIncidentEnergyAtMapped.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblIncidentEnergyAtMapped.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIncidentEnergyAtMapped.ForeColor = System.Drawing.Color.Black;
            this.lblIncidentEnergyAtMapped.Location = new System.Drawing.Point(243, 202);
            this.lblIncidentEnergyAtMapped.MaximumSize = new System.Drawing.Size(186, 15);
            this.lblIncidentEnergyAtMapped.Name = "lblIncidentEnergyAtMapped";
            this.lblIncidentEnergyAtMapped.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblIncidentEnergyAtMapped.Size = new System.Drawing.Size(62, 14);
            this.lblIncidentEnergyAtMapped.TabIndex = 197;
            this.lblIncidentEnergyAtMapped.Text = " (cal/cm2)";
            // 
            // txtPPECategoryMapped
            // 
            this.txtPPECategoryMapped.AcceptsReturn = true;
            this.txtPPECategoryMapped.AllowDrop = true;
            this.txtPPECategoryMapped.BackColor = System.Drawing.Color.White;
            this.txtPPECategoryMapped.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPPECategoryMapped.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtPPECategoryMapped.Enabled = false;
            this.txtPPECategoryMapped.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPPECategoryMapped.ForeColor = System.Drawing.Color.Black;
            this.txtPPECategoryMapped.Location = new System.Drawing.Point(561, 176);
            this.txtPPECategoryMapped.Margin = new System.Windows.Forms.Padding(0);
            this.txtPPECategoryMapped.MaxLength = 3;
            this.txtPPECategoryMapped.Name = "txtPPECategoryMapped";
            this.txtPPECategoryMapped.ReadOnly = true;
            this.txtPPECategoryMapped.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtPPECategoryMapped.Size = new System.Drawing.Size(30, 20);
            this.txtPPECategoryMapped.TabIndex = 195;
            this.txtPPECategoryMapped.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtPPECategoryMapped.WordWrap = false;
            this.txtPPECategoryMapped.TextChanged += new System.EventHandler(this.txtMinArcRatingPPEMapped_TextChanged);
            // 
            // clbPPE
            // 
            this.clbPPE.Enabled = false;
            this.clbPPE.FormattingEnabled = true;
            this.clbPPE.Location = new System.Drawing.Point(348, 214);
            this.clbPPE.Name = "clbPPE";
            this.clbPPE.Size = new System.Drawing.Size(243, 184);
            this.clbPPE.TabIndex = 193;
            // 
            // txtProjectMapped
            // 
            this.txtProjectMapped.AcceptsReturn = true;
            this.txtProjectMapped.AllowDrop = true;
            this.txtProjectMapped.BackColor = System.Drawing.Color.White;
            this.txtProjectMapped.Enabled = false;
            this.txtProjectMapped.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtProjectMapped.ForeColor = System.Drawing.Color.Black;
            this.txtProjectMapped.Location = new System.Drawing.Point(461, 21);
            this.txtProjectMapped.MaxLength = 255;
            this.txtProjectMapped.Name = "txtProjectMapped";
            this.txtProjectMapped.ReadOnly = true;
            this.txtProjectMapped.Size = new System.Drawing.Size(138, 20);
            this.txtProjectMapped.TabIndex = 191;
            this.txtProjectMapped.TextChanged += new System.EventHandler(this.txtProjectMapped_TextChanged);
            // 
            // txtEquipmentidMapped
            // 
            this.txtEquipmentidMapped.AcceptsReturn = true;
            this.txtEquipmentidMapped.AllowDrop = true;
            this.txtEquipmentidMapped.BackColor = System.Drawing.Color.White;
            this.txtEquipmentidMapped.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEquipmentidMapped.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtEquipmentidMapped.Enabled = false;
            this.txtEquipmentidMapped.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtEquipmentidMapped.ForeColor = System.Drawing.Color.Black;
            this.txtEquipmentidMapped.Location = new System.Drawing.Point(116, 413);
            this.txtEquipmentidMapped.MaxLength = 96;
            this.txtEquipmentidMapped.Name = "txtEquipmentidMapped";
            this.txtEquipmentidMapped.ReadOnly = true;
            this.txtEquipmentidMapped.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtEquipmentidMapped.Size = new System.Drawing.Size(150, 20);
            this.txtEquipmentidMapped.TabIndex = 139;
            this.txtEquipmentidMapped.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtEquipmentidMapped.TextChanged += new System.EventHandler(this.txtEquipmentidMapped_TextChanged);
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.White;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(11, 6);
            this.pictureBox2.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(93, 80);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 182;
            this.pictureBox2.TabStop = false;
            // 
            // lblProhAppBoundaryMapped
            // 
            this.lblProhAppBoundaryMapped.AutoEllipsis = true;
            this.lblProhAppBoundaryMapped.BackColor = System.Drawing.Color.Transparent;
            this.lblProhAppBoundaryMapped.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblProhAppBoundaryMapped.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProhAppBoundaryMapped.ForeColor = System.Drawing.Color.Black;
            this.lblProhAppBoundaryMapped.Location = new System.Drawing.Point(2, 221);
            this.lblProhAppBoundaryMapped.MaximumSize = new System.Drawing.Size(204, 16);
            this.lblProhAppBoundaryMapped.Name = "lblProhAppBoundaryMapped";
            this.lblProhAppBoundaryMapped.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblProhAppBoundaryMapped.Size = new System.Drawing.Size(155, 16);
            this.lblProhAppBoundaryMapped.TabIndex = 153;
            this.lblProhAppBoundaryMapped.Text = "At Working Distance of:";
            // 
            // lblProjectMapped
            // 
            this.lblProjectMapped.AutoSize = true;
            this.lblProjectMapped.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProjectMapped.Location = new System.Drawing.Point(458, 3);
            this.lblProjectMapped.Name = "lblProjectMapped";
            this.lblProjectMapped.Size = new System.Drawing.Size(48, 15);
            this.lblProjectMapped.TabIndex = 192;
            this.lblProjectMapped.Text = "Project";
            // 
            // txtRestrictedMapped
            // 
            this.txtRestrictedMapped.AcceptsReturn = true;
            this.txtRestrictedMapped.AllowDrop = true;
            this.txtRestrictedMapped.BackColor = System.Drawing.Color.White;
            this.txtRestrictedMapped.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRestrictedMapped.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtRestrictedMapped.Enabled = false;
            this.txtRestrictedMapped.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRestrictedMapped.ForeColor = System.Drawing.Color.Black;
            this.txtRestrictedMapped.Location = new System.Drawing.Point(209, 389);
            this.txtRestrictedMapped.Margin = new System.Windows.Forms.Padding(0);
            this.txtRestrictedMapped.MaxLength = 12;
            this.txtRestrictedMapped.Name = "txtRestrictedMapped";
            this.txtRestrictedMapped.ReadOnly = true;
            this.txtRestrictedMapped.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtRestrictedMapped.Size = new System.Drawing.Size(103, 20);
            this.txtRestrictedMapped.TabIndex = 129;
            this.txtRestrictedMapped.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtRestrictedMapped.TextChanged += new System.EventHandler(this.txtRestrictedMapped_TextChanged);
            // 
            // txtBoundaryMapped
            // 
            this.txtBoundaryMapped.AcceptsReturn = true;
            this.txtBoundaryMapped.AllowDrop = true;
            this.txtBoundaryMapped.BackColor = System.Drawing.Color.White;
            this.txtBoundaryMapped.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBoundaryMapped.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtBoundaryMapped.Enabled = false;
            this.txtBoundaryMapped.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoundaryMapped.ForeColor = System.Drawing.Color.Black;
            this.txtBoundaryMapped.Location = new System.Drawing.Point(195, 239);
            this.txtBoundaryMapped.Margin = new System.Windows.Forms.Padding(0);
            this.txtBoundaryMapped.MaxLength = 12;
            this.txtBoundaryMapped.Multiline = true;
            this.txtBoundaryMapped.Name = "txtBoundaryMapped";
            this.txtBoundaryMapped.ReadOnly = true;
            this.txtBoundaryMapped.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtBoundaryMapped.Size = new System.Drawing.Size(112, 20);
            this.txtBoundaryMapped.TabIndex = 125;
            this.txtBoundaryMapped.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtBoundaryMapped.TextChanged += new System.EventHandler(this.txtBoundaryMapped_TextChanged);
            // 
            // lblEquipmentIDMapped
            // 
            this.lblEquipmentIDMapped.AutoEllipsis = true;
            this.lblEquipmentIDMapped.BackColor = System.Drawing.Color.White;
            this.lblEquipmentIDMapped.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblEquipmentIDMapped.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEquipmentIDMapped.ForeColor = System.Drawing.Color.Black;
            this.lblEquipmentIDMapped.Location = new System.Drawing.Point(5, 415);
            this.lblEquipmentIDMapped.Name = "lblEquipmentIDMapped";
            this.lblEquipmentIDMapped.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblEquipmentIDMapped.Size = new System.Drawing.Size(105, 14);
            this.lblEquipmentIDMapped.TabIndex = 134;
            this.lblEquipmentIDMapped.Text = "Equipment Name:";
            this.lblEquipmentIDMapped.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtConditionMapped
            // 
            this.txtConditionMapped.AcceptsReturn = true;
            this.txtConditionMapped.AllowDrop = true;
            this.txtConditionMapped.BackColor = System.Drawing.Color.White;
            this.txtConditionMapped.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtConditionMapped.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtConditionMapped.Enabled = false;
            this.txtConditionMapped.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtConditionMapped.ForeColor = System.Drawing.Color.Black;
            this.txtConditionMapped.Location = new System.Drawing.Point(5, 299);
            this.txtConditionMapped.Margin = new System.Windows.Forms.Padding(0);
            this.txtConditionMapped.MaxLength = 96;
            this.txtConditionMapped.Name = "txtConditionMapped";
            this.txtConditionMapped.ReadOnly = true;
            this.txtConditionMapped.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtConditionMapped.Size = new System.Drawing.Size(304, 20);
            this.txtConditionMapped.TabIndex = 127;
            this.txtConditionMapped.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtConditionMapped.WordWrap = false;
            this.txtConditionMapped.TextChanged += new System.EventHandler(this.txtConditionMapped_TextChanged);
            // 
            // txtLimitedMapped
            // 
            this.txtLimitedMapped.AcceptsReturn = true;
            this.txtLimitedMapped.AllowDrop = true;
            this.txtLimitedMapped.BackColor = System.Drawing.Color.White;
            this.txtLimitedMapped.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLimitedMapped.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtLimitedMapped.Enabled = false;
            this.txtLimitedMapped.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLimitedMapped.ForeColor = System.Drawing.Color.Black;
            this.txtLimitedMapped.Location = new System.Drawing.Point(209, 368);
            this.txtLimitedMapped.Margin = new System.Windows.Forms.Padding(0);
            this.txtLimitedMapped.MaxLength = 12;
            this.txtLimitedMapped.Name = "txtLimitedMapped";
            this.txtLimitedMapped.ReadOnly = true;
            this.txtLimitedMapped.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtLimitedMapped.Size = new System.Drawing.Size(103, 20);
            this.txtLimitedMapped.TabIndex = 128;
            this.txtLimitedMapped.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtLimitedMapped.TextChanged += new System.EventHandler(this.txtLimitedMapped_TextChanged);
            // 
            // txtCategoryMapped
            // 
            this.txtCategoryMapped.AcceptsReturn = true;
            this.txtCategoryMapped.AllowDrop = true;
            this.txtCategoryMapped.BackColor = System.Drawing.Color.White;
            this.txtCategoryMapped.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCategoryMapped.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtCategoryMapped.Enabled = false;
            this.txtCategoryMapped.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCategoryMapped.ForeColor = System.Drawing.Color.Black;
            this.txtCategoryMapped.Location = new System.Drawing.Point(195, 181);
            this.txtCategoryMapped.Margin = new System.Windows.Forms.Padding(0);
            this.txtCategoryMapped.MaxLength = 12;
            this.txtCategoryMapped.Name = "txtCategoryMapped";
            this.txtCategoryMapped.ReadOnly = true;
            this.txtCategoryMapped.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtCategoryMapped.Size = new System.Drawing.Size(112, 20);
            this.txtCategoryMapped.TabIndex = 121;
            this.txtCategoryMapped.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtCategoryMapped.TextChanged += new System.EventHandler(this.txtCategoryMapped_TextChanged);
            // 
            // lblResAppBoundaryMapped
            // 
            this.lblResAppBoundaryMapped.AutoEllipsis = true;
            this.lblResAppBoundaryMapped.BackColor = System.Drawing.Color.Transparent;
            this.lblResAppBoundaryMapped.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblResAppBoundaryMapped.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblResAppBoundaryMapped.ForeColor = System.Drawing.Color.Black;
            this.lblResAppBoundaryMapped.Location = new System.Drawing.Point(6, 390);
            this.lblResAppBoundaryMapped.MaximumSize = new System.Drawing.Size(204, 16);
            this.lblResAppBoundaryMapped.Name = "lblResAppBoundaryMapped";
            this.lblResAppBoundaryMapped.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblResAppBoundaryMapped.Size = new System.Drawing.Size(204, 16);
            this.lblResAppBoundaryMapped.TabIndex = 152;
            this.lblResAppBoundaryMapped.Text = "Restricted Approach Boundary";
            // 
            // lblShockProtectionMapped
            // 
            this.lblShockProtectionMapped.AutoSize = true;
            this.lblShockProtectionMapped.BackColor = System.Drawing.Color.Transparent;
            this.lblShockProtectionMapped.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblShockProtectionMapped.Font = new System.Drawing.Font("Arial", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblShockProtectionMapped.ForeColor = System.Drawing.Color.Black;
            this.lblShockProtectionMapped.Location = new System.Drawing.Point(5, 342);
            this.lblShockProtectionMapped.MaximumSize = new System.Drawing.Size(295, 0);
            this.lblShockProtectionMapped.Name = "lblShockProtectionMapped";
            this.lblShockProtectionMapped.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblShockProtectionMapped.Size = new System.Drawing.Size(125, 15);
            this.lblShockProtectionMapped.TabIndex = 149;
            this.lblShockProtectionMapped.Text = "SHOCK PROTECTION";
            // 
            // lblFlashProtBoundaryMapped
            // 
            this.lblFlashProtBoundaryMapped.AutoEllipsis = true;
            this.lblFlashProtBoundaryMapped.BackColor = System.Drawing.Color.Transparent;
            this.lblFlashProtBoundaryMapped.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblFlashProtBoundaryMapped.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFlashProtBoundaryMapped.ForeColor = System.Drawing.Color.Black;
            this.lblFlashProtBoundaryMapped.Location = new System.Drawing.Point(3, 241);
            this.lblFlashProtBoundaryMapped.MaximumSize = new System.Drawing.Size(186, 15);
            this.lblFlashProtBoundaryMapped.Name = "lblFlashProtBoundaryMapped";
            this.lblFlashProtBoundaryMapped.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblFlashProtBoundaryMapped.Size = new System.Drawing.Size(186, 15);
            this.lblFlashProtBoundaryMapped.TabIndex = 141;
            this.lblFlashProtBoundaryMapped.Text = "Arc Flash Protection Boundary:";
            // 
            // lblFlashProtectionMapped
            // 
            this.lblFlashProtectionMapped.AutoSize = true;
            this.lblFlashProtectionMapped.BackColor = System.Drawing.Color.Transparent;
            this.lblFlashProtectionMapped.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblFlashProtectionMapped.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFlashProtectionMapped.ForeColor = System.Drawing.Color.Black;
            this.lblFlashProtectionMapped.Location = new System.Drawing.Point(0, 156);
            this.lblFlashProtectionMapped.Name = "lblFlashProtectionMapped";
            this.lblFlashProtectionMapped.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblFlashProtectionMapped.Size = new System.Drawing.Size(121, 15);
            this.lblFlashProtectionMapped.TabIndex = 136;
            this.lblFlashProtectionMapped.Text = "FLASH PROTECTION";
            // 
            // lblIncidentEnergyMapped
            // 
            this.lblIncidentEnergyMapped.AutoEllipsis = true;
            this.lblIncidentEnergyMapped.BackColor = System.Drawing.Color.Transparent;
            this.lblIncidentEnergyMapped.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblIncidentEnergyMapped.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIncidentEnergyMapped.ForeColor = System.Drawing.Color.Black;
            this.lblIncidentEnergyMapped.Location = new System.Drawing.Point(3, 201);
            this.lblIncidentEnergyMapped.MaximumSize = new System.Drawing.Size(186, 15);
            this.lblIncidentEnergyMapped.Name = "lblIncidentEnergyMapped";
            this.lblIncidentEnergyMapped.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblIncidentEnergyMapped.Size = new System.Drawing.Size(186, 15);
            this.lblIncidentEnergyMapped.TabIndex = 140;
            this.lblIncidentEnergyMapped.Text = "Incident Energy:";
            // 
            // lblFlashHazCatMapped
            // 
            this.lblFlashHazCatMapped.AutoEllipsis = true;
            this.lblFlashHazCatMapped.BackColor = System.Drawing.Color.Transparent;
            this.lblFlashHazCatMapped.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblFlashHazCatMapped.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFlashHazCatMapped.ForeColor = System.Drawing.Color.Black;
            this.lblFlashHazCatMapped.Location = new System.Drawing.Point(1, 181);
            this.lblFlashHazCatMapped.MaximumSize = new System.Drawing.Size(186, 15);
            this.lblFlashHazCatMapped.Name = "lblFlashHazCatMapped";
            this.lblFlashHazCatMapped.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblFlashHazCatMapped.Size = new System.Drawing.Size(186, 15);
            this.lblFlashHazCatMapped.TabIndex = 138;
            this.lblFlashHazCatMapped.Text = "Hazard Risk Category:";
            this.lblFlashHazCatMapped.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblLimAppBoundaryMapped
            // 
            this.lblLimAppBoundaryMapped.AutoEllipsis = true;
            this.lblLimAppBoundaryMapped.BackColor = System.Drawing.Color.Transparent;
            this.lblLimAppBoundaryMapped.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblLimAppBoundaryMapped.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLimAppBoundaryMapped.ForeColor = System.Drawing.Color.Black;
            this.lblLimAppBoundaryMapped.Location = new System.Drawing.Point(6, 368);
            this.lblLimAppBoundaryMapped.MaximumSize = new System.Drawing.Size(204, 16);
            this.lblLimAppBoundaryMapped.Name = "lblLimAppBoundaryMapped";
            this.lblLimAppBoundaryMapped.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblLimAppBoundaryMapped.Size = new System.Drawing.Size(204, 16);
            this.lblLimAppBoundaryMapped.TabIndex = 151;
            this.lblLimAppBoundaryMapped.Text = "Limited Approach Boundary";
            // 
            // lblHeadingMapped
            // 
            this.lblHeadingMapped.BackColor = System.Drawing.Color.Transparent;
            this.lblHeadingMapped.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingMapped.Location = new System.Drawing.Point(1, 86);
            this.lblHeadingMapped.Name = "lblHeadingMapped";
            this.lblHeadingMapped.Size = new System.Drawing.Size(590, 86);
            this.lblHeadingMapped.TabIndex = 122;
            this.lblHeadingMapped.Text = "Arc Flash & Shock Hazard Appropriate PPE Required";
            this.lblHeadingMapped.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblHeadingMapped.UseMnemonic = false;
            // 
            // txtVacMapped
            // 
            this.txtVacMapped.AcceptsReturn = true;
            this.txtVacMapped.AllowDrop = true;
            this.txtVacMapped.BackColor = System.Drawing.Color.White;
            this.txtVacMapped.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtVacMapped.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtVacMapped.Enabled = false;
            this.txtVacMapped.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtVacMapped.ForeColor = System.Drawing.Color.Black;
            this.txtVacMapped.Location = new System.Drawing.Point(6, 276);
            this.txtVacMapped.Margin = new System.Windows.Forms.Padding(0);
            this.txtVacMapped.MaxLength = 12;
            this.txtVacMapped.Name = "txtVacMapped";
            this.txtVacMapped.ReadOnly = true;
            this.txtVacMapped.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtVacMapped.Size = new System.Drawing.Size(104, 20);
            this.txtVacMapped.TabIndex = 126;
            this.txtVacMapped.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtVacMapped.WordWrap = false;
            this.txtVacMapped.TextChanged += new System.EventHandler(this.txtVacMapped_TextChanged);
            // 
            // lblVacShockMapped
            // 
            this.lblVacShockMapped.AutoEllipsis = true;
            this.lblVacShockMapped.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblVacShockMapped.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVacShockMapped.ForeColor = System.Drawing.Color.Black;
            this.lblVacShockMapped.Location = new System.Drawing.Point(113, 278);
            this.lblVacShockMapped.MaximumSize = new System.Drawing.Size(192, 15);
            this.lblVacShockMapped.Name = "lblVacShockMapped";
            this.lblVacShockMapped.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblVacShockMapped.Size = new System.Drawing.Size(192, 15);
            this.lblVacShockMapped.TabIndex = 150;
            this.lblVacShockMapped.Text = "VAC Shock Hazard when:";
            // 
            // lblPPEChecksMapped
            // 
            this.lblPPEChecksMapped.AutoSize = true;
            this.lblPPEChecksMapped.BackColor = System.Drawing.Color.White;
            this.lblPPEChecksMapped.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblPPEChecksMapped.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPPEChecksMapped.ForeColor = System.Drawing.Color.Black;
            this.lblPPEChecksMapped.Location = new System.Drawing.Point(345, 179);
            this.lblPPEChecksMapped.Name = "lblPPEChecksMapped";
            this.lblPPEChecksMapped.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblPPEChecksMapped.Size = new System.Drawing.Size(38, 16);
            this.lblPPEChecksMapped.TabIndex = 176;
            this.lblPPEChecksMapped.Text = "PPE:";
            this.lblPPEChecksMapped.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDangerMapped
            // 
            this.lblDangerMapped.AutoSize = true;
            this.lblDangerMapped.BackColor = System.Drawing.Color.Transparent;
            this.lblDangerMapped.Font = new System.Drawing.Font("Arial", 62.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDangerMapped.ForeColor = System.Drawing.Color.Black;
            this.lblDangerMapped.Location = new System.Drawing.Point(87, 5);
            this.lblDangerMapped.Name = "lblDangerMapped";
            this.lblDangerMapped.Size = new System.Drawing.Size(397, 96);
            this.lblDangerMapped.TabIndex = 181;
            this.lblDangerMapped.Text = "DANGER";
            this.lblDangerMapped.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // txtWorkingDistanceMapped
            // 
            this.txtWorkingDistanceMapped.AcceptsReturn = true;
            this.txtWorkingDistanceMapped.AllowDrop = true;
            this.txtWorkingDistanceMapped.BackColor = System.Drawing.Color.White;
            this.txtWorkingDistanceMapped.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtWorkingDistanceMapped.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtWorkingDistanceMapped.Enabled = false;
            this.txtWorkingDistanceMapped.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtWorkingDistanceMapped.ForeColor = System.Drawing.Color.Black;
            this.txtWorkingDistanceMapped.Location = new System.Drawing.Point(195, 219);
            this.txtWorkingDistanceMapped.Margin = new System.Windows.Forms.Padding(0);
            this.txtWorkingDistanceMapped.MaxLength = 12;
            this.txtWorkingDistanceMapped.Multiline = true;
            this.txtWorkingDistanceMapped.Name = "txtWorkingDistanceMapped";
            this.txtWorkingDistanceMapped.ReadOnly = true;
            this.txtWorkingDistanceMapped.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtWorkingDistanceMapped.Size = new System.Drawing.Size(45, 20);
            this.txtWorkingDistanceMapped.TabIndex = 196;
            this.txtWorkingDistanceMapped.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtWorkingDistanceMapped.TextChanged += new System.EventHandler(this.txtWorkingDistanceMapped_TextChanged);
            // 
            // txtRatingMapped
            // 
            this.txtRatingMapped.AcceptsReturn = true;
            this.txtRatingMapped.AllowDrop = true;
            this.txtRatingMapped.BackColor = System.Drawing.Color.White;
            this.txtRatingMapped.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRatingMapped.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtRatingMapped.Enabled = false;
            this.txtRatingMapped.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRatingMapped.ForeColor = System.Drawing.Color.Black;
            this.txtRatingMapped.Location = new System.Drawing.Point(195, 199);
            this.txtRatingMapped.Margin = new System.Windows.Forms.Padding(0);
            this.txtRatingMapped.MaxLength = 12;
            this.txtRatingMapped.Multiline = true;
            this.txtRatingMapped.Name = "txtRatingMapped";
            this.txtRatingMapped.ReadOnly = true;
            this.txtRatingMapped.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtRatingMapped.Size = new System.Drawing.Size(45, 20);
            this.txtRatingMapped.TabIndex = 123;
            this.txtRatingMapped.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtRatingMapped.TextChanged += new System.EventHandler(this.txtRatingMapped_TextChanged);
            // 
            // tpConflicts
            // 
            this.tpConflicts.Controls.Add(this.ssConflict);
            this.tpConflicts.Controls.Add(this.btnIgnore);
            this.tpConflicts.Controls.Add(this.lblImport);
            this.tpConflicts.Controls.Add(this.lblExisting);
            this.tpConflicts.Controls.Add(this.btnOverwrite);
            this.tpConflicts.Controls.Add(this.btnRename);
            this.tpConflicts.Controls.Add(this.dgvImported);
            this.tpConflicts.Controls.Add(this.dgvExisting);
            this.tpConflicts.Location = new System.Drawing.Point(4, 22);
            this.tpConflicts.Name = "tpConflicts";
            this.tpConflicts.Padding = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.tpConflicts.Size = new System.Drawing.Size(800, 473);
            this.tpConflicts.TabIndex = 3;
            this.tpConflicts.Text = "Conflicts";
            this.tpConflicts.UseVisualStyleBackColor = true;
            // 
            // ssConflict
            // 
            this.ssConflict.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tspbConflict,
            this.tsslSteps});
            this.ssConflict.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.ssConflict.Location = new System.Drawing.Point(3, 448);
            this.ssConflict.Name = "ssConflict";
            this.ssConflict.Size = new System.Drawing.Size(794, 22);
            this.ssConflict.SizingGrip = false;
            this.ssConflict.TabIndex = 8;
            this.ssConflict.Text = "statusStrip1";
            // 
            // tspbConflict
            // 
            this.tspbConflict.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tspbConflict.Name = "tspbConflict";
            this.tspbConflict.Size = new System.Drawing.Size(200, 16);
            // 
            // tsslSteps
            // 
            this.tsslSteps.Name = "tsslSteps";
            this.tsslSteps.Size = new System.Drawing.Size(0, 17);
            // 
            // btnIgnore
            // 
            this.btnIgnore.Enabled = false;
            this.btnIgnore.Location = new System.Drawing.Point(732, 305);
            this.btnIgnore.Name = "btnIgnore";
            this.btnIgnore.Size = new System.Drawing.Size(65, 23);
            this.btnIgnore.TabIndex = 7;
            this.btnIgnore.Text = "Ignore";
            this.ttTips.SetToolTip(this.btnIgnore, "Resolve conflict by not importing selected data");
            this.btnIgnore.UseVisualStyleBackColor = true;
            this.btnIgnore.Click += new System.EventHandler(this.btnIgnore_Click);
            // 
            // lblImport
            // 
            this.lblImport.AutoSize = true;
            this.lblImport.Location = new System.Drawing.Point(6, 10);
            this.lblImport.Name = "lblImport";
            this.lblImport.Size = new System.Drawing.Size(74, 13);
            this.lblImport.TabIndex = 1;
            this.lblImport.Text = "Imported Data";
            // 
            // lblExisting
            // 
            this.lblExisting.AutoSize = true;
            this.lblExisting.Location = new System.Drawing.Point(6, 231);
            this.lblExisting.Name = "lblExisting";
            this.lblExisting.Size = new System.Drawing.Size(87, 13);
            this.lblExisting.TabIndex = 3;
            this.lblExisting.Text = "Pre-existing Data";
            // 
            // btnOverwrite
            // 
            this.btnOverwrite.Enabled = false;
            this.btnOverwrite.Location = new System.Drawing.Point(732, 276);
            this.btnOverwrite.Name = "btnOverwrite";
            this.btnOverwrite.Size = new System.Drawing.Size(65, 23);
            this.btnOverwrite.TabIndex = 6;
            this.btnOverwrite.Text = "Overwrite";
            this.ttTips.SetToolTip(this.btnOverwrite, "Resolve conflict by overwriting pre-existing data with imported data.");
            this.btnOverwrite.UseVisualStyleBackColor = true;
            this.btnOverwrite.Click += new System.EventHandler(this.btnOverwrite_Click);
            // 
            // btnRename
            // 
            this.btnRename.Enabled = false;
            this.btnRename.Location = new System.Drawing.Point(732, 247);
            this.btnRename.Name = "btnRename";
            this.btnRename.Size = new System.Drawing.Size(65, 23);
            this.btnRename.TabIndex = 5;
            this.btnRename.Text = "Rename";
            this.ttTips.SetToolTip(this.btnRename, "Resolve conflict by giving the imported record a new unique name.");
            this.btnRename.UseVisualStyleBackColor = true;
            this.btnRename.Click += new System.EventHandler(this.btnRename_Click);
            // 
            // lblMinArcRatingPPEMapped
            // 
            this.lblMinArcRatingPPEMapped.AutoEllipsis = true;
            this.lblMinArcRatingPPEMapped.BackColor = System.Drawing.Color.Transparent;
            this.lblMinArcRatingPPEMapped.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblMinArcRatingPPEMapped.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMinArcRatingPPEMapped.ForeColor = System.Drawing.Color.Black;
            this.lblMinArcRatingPPEMapped.Location = new System.Drawing.Point(257, 512);
            this.lblMinArcRatingPPEMapped.MaximumSize = new System.Drawing.Size(186, 30);
            this.lblMinArcRatingPPEMapped.Name = "lblMinArcRatingPPEMapped";
            this.lblMinArcRatingPPEMapped.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblMinArcRatingPPEMapped.Size = new System.Drawing.Size(185, 15);
            this.lblMinArcRatingPPEMapped.TabIndex = 194;
            this.lblMinArcRatingPPEMapped.Text = "Hazard Risk Category:";
            this.lblMinArcRatingPPEMapped.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.lblMinArcRatingPPEMapped.Visible = false;
            // 
            // txtProhibitedMapped
            // 
            this.txtProhibitedMapped.AcceptsReturn = true;
            this.txtProhibitedMapped.AllowDrop = true;
            this.txtProhibitedMapped.BackColor = System.Drawing.Color.White;
            this.txtProhibitedMapped.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtProhibitedMapped.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtProhibitedMapped.Enabled = false;
            this.txtProhibitedMapped.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtProhibitedMapped.ForeColor = System.Drawing.Color.Black;
            this.txtProhibitedMapped.Location = new System.Drawing.Point(114, 508);
            this.txtProhibitedMapped.Margin = new System.Windows.Forms.Padding(0);
            this.txtProhibitedMapped.MaxLength = 12;
            this.txtProhibitedMapped.Name = "txtProhibitedMapped";
            this.txtProhibitedMapped.ReadOnly = true;
            this.txtProhibitedMapped.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtProhibitedMapped.Size = new System.Drawing.Size(103, 20);
            this.txtProhibitedMapped.TabIndex = 130;
            this.txtProhibitedMapped.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtProhibitedMapped.Visible = false;
            this.txtProhibitedMapped.TextChanged += new System.EventHandler(this.txtProhibitedMapped_TextChanged);
            // 
            // lblMinArcRatingPPE
            // 
            this.lblMinArcRatingPPE.AutoEllipsis = true;
            this.lblMinArcRatingPPE.BackColor = System.Drawing.Color.Transparent;
            this.lblMinArcRatingPPE.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblMinArcRatingPPE.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMinArcRatingPPE.ForeColor = System.Drawing.Color.Black;
            this.lblMinArcRatingPPE.Location = new System.Drawing.Point(3, 510);
            this.lblMinArcRatingPPE.MaximumSize = new System.Drawing.Size(186, 30);
            this.lblMinArcRatingPPE.Name = "lblMinArcRatingPPE";
            this.lblMinArcRatingPPE.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblMinArcRatingPPE.Size = new System.Drawing.Size(156, 15);
            this.lblMinArcRatingPPE.TabIndex = 197;
            this.lblMinArcRatingPPE.Text = "Hazard Risk Category:";
            this.lblMinArcRatingPPE.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.lblMinArcRatingPPE.Visible = false;
            // 
            // txtProhibited
            // 
            this.txtProhibited.AcceptsReturn = true;
            this.txtProhibited.AllowDrop = true;
            this.txtProhibited.BackColor = System.Drawing.Color.White;
            this.txtProhibited.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtProhibited.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtProhibited.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtProhibited.ForeColor = System.Drawing.Color.Black;
            this.txtProhibited.Location = new System.Drawing.Point(162, 507);
            this.txtProhibited.Margin = new System.Windows.Forms.Padding(0);
            this.txtProhibited.MaxLength = 0;
            this.txtProhibited.Name = "txtProhibited";
            this.txtProhibited.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtProhibited.Size = new System.Drawing.Size(111, 20);
            this.txtProhibited.TabIndex = 130;
            this.txtProhibited.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtProhibited.Visible = false;
            this.txtProhibited.DragDrop += new System.Windows.Forms.DragEventHandler(this.txt_DragDrop);
            this.txtProhibited.DragEnter += new System.Windows.Forms.DragEventHandler(this.txt_DragEnter);
            this.txtProhibited.DragOver += new System.Windows.Forms.DragEventHandler(this.txt_DragOver);
            // 
            // btnNextTab
            // 
            this.btnNextTab.Enabled = false;
            this.btnNextTab.Location = new System.Drawing.Point(655, 502);
            this.btnNextTab.Name = "btnNextTab";
            this.btnNextTab.Size = new System.Drawing.Size(75, 23);
            this.btnNextTab.TabIndex = 12;
            this.btnNextTab.Text = "Next";
            this.btnNextTab.UseVisualStyleBackColor = true;
            this.btnNextTab.Click += new System.EventHandler(this.btnNextTab_Click);
            // 
            // btnPrevTab
            // 
            this.btnPrevTab.Location = new System.Drawing.Point(575, 502);
            this.btnPrevTab.Name = "btnPrevTab";
            this.btnPrevTab.Size = new System.Drawing.Size(75, 23);
            this.btnPrevTab.TabIndex = 11;
            this.btnPrevTab.Text = "Previous";
            this.btnPrevTab.UseVisualStyleBackColor = true;
            this.btnPrevTab.Click += new System.EventHandler(this.btnPrevTab_Click);
            // 
            // btnFinish
            // 
            this.btnFinish.Enabled = false;
            this.btnFinish.Location = new System.Drawing.Point(736, 502);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(75, 23);
            this.btnFinish.TabIndex = 13;
            this.btnFinish.Text = "Finish";
            this.btnFinish.UseVisualStyleBackColor = true;
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // bgwConvertAfl
            // 
            this.bgwConvertAfl.WorkerReportsProgress = true;
            this.bgwConvertAfl.WorkerSupportsCancellation = true;
            this.bgwConvertAfl.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwConvertAfl_DoWork);
            this.bgwConvertAfl.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwConvertAfl_ProgressChanged);
            this.bgwConvertAfl.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwConvertAfl_RunWorkerCompleted);
            // 
            // dgvImported
            // 
            this.dgvImported.AllowUserToAddRows = false;
            this.dgvImported.AllowUserToDeleteRows = false;
            this.dgvImported.AllowUserToResizeRows = false;
            this.dgvImported.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvImported.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvImported.Location = new System.Drawing.Point(9, 26);
            this.dgvImported.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.dgvImported.Name = "dgvImported";
            this.dgvImported.ReadOnly = true;
            this.dgvImported.RowHeadersVisible = false;
            this.dgvImported.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvImported.Size = new System.Drawing.Size(717, 195);
            this.dgvImported.TabIndex = 2;
            this.dgvImported.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvImported_CellClick);
            this.dgvImported.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvImported_RowsAdded);
            this.dgvImported.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dgvImported_RowsRemoved);
            this.dgvImported.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dgvImported_Scroll);
            this.dgvImported.SelectionChanged += new System.EventHandler(this.dgvImported_SelectionChanged);
            // 
            // dgvExisting
            // 
            this.dgvExisting.AllowUserToAddRows = false;
            this.dgvExisting.AllowUserToDeleteRows = false;
            this.dgvExisting.AllowUserToResizeRows = false;
            this.dgvExisting.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvExisting.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvExisting.Location = new System.Drawing.Point(9, 247);
            this.dgvExisting.Name = "dgvExisting";
            this.dgvExisting.ReadOnly = true;
            this.dgvExisting.RowHeadersVisible = false;
            this.dgvExisting.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvExisting.Size = new System.Drawing.Size(717, 210);
            this.dgvExisting.TabIndex = 4;
            this.dgvExisting.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvExisting_CellClick);
            this.dgvExisting.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dgvExisting_Scroll);
            this.dgvExisting.SelectionChanged += new System.EventHandler(this.dgvExisting_SelectionChanged);
            // 
            // frmPickDataSource
            // 
            this.ClientSize = new System.Drawing.Size(811, 525);
            this.ControlBox = false;
            this.Controls.Add(this.btnFinish);
            this.Controls.Add(this.btnNextTab);
            this.Controls.Add(this.btnPrevTab);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblMinArcRatingPPEMapped);
            this.Controls.Add(this.tcAflImport);
            this.Controls.Add(this.lblMinArcRatingPPE);
            this.Controls.Add(this.txtProhibited);
            this.Controls.Add(this.txtProhibitedMapped);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPickDataSource";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import Data";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPickDataSource_FormClosing);
            this.Load += new System.EventHandler(this.frmPickDataSource_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDataSource)).EndInit();
            this.tcAflImport.ResumeLayout(false);
            this.tpPickSource.ResumeLayout(false);
            this.tpPickSource.PerformLayout();
            this.tpPickColumns.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSymbol)).EndInit();
            this.tpImport.ResumeLayout(false);
            this.tpImport.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.tpConflicts.ResumeLayout(false);
            this.tpConflicts.PerformLayout();
            this.ssConflict.ResumeLayout(false);
            this.ssConflict.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvImported)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExisting)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

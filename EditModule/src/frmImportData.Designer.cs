using System;
namespace EditModule
{
	partial class frmImportData
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		[Flags]
		private enum ScrollDragDirections
		{
			NoScroll = 0x00,
			SmallLeftScroll = 0x01,
			LargeLeftScroll = 0x02,
			SmallRightScroll = 0x04,
			LargeRightScroll = 0x08,
			SmallUpwardScroll = 0x10,
			LargeUpwardScroll = 0x20,
			SmallDownwardScroll = 0x40,
			LargeDownwardScroll = 0x80
		}

		private const int PNLTEMPLATE_SCROLL_EDGE_WIDTH = 10;
		private const int PNLTEMPLATE_SCROLL_EDGE_WIDTH_LARGE = 0 - 70;
		private const int MIN_DRAG_DISTANCE = 5;
		private System.Windows.Forms.TabControl tcImportData;
		private System.Windows.Forms.TabPage tabSelectSource;
		private System.Windows.Forms.TabPage tabSelectData;
		private global::oblavia.cDataSource m_DataSource;
		private System.Windows.Forms.ListBox lbColumns;
		private System.Windows.Forms.Panel pnlTemplate;
		private System.Windows.Forms.DataGridView dgvDataSource;
		private global::oblavia.frmProgressBar m_frmProgress;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button btnFinish;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Button btnPrevious;
		private MyListView lvDataTypes;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.CheckBox chkColumnHeaders;
		private System.Windows.Forms.Button btnReloadData;
		private System.Windows.Forms.ComboBox cbTable;
		private System.Windows.Forms.Label lblTableSheet;
		private System.Windows.Forms.Button btnChooseSource;
		private System.Windows.Forms.Panel pnlLabel;
		private System.Windows.Forms.TabPage tabPreviewLabel;
		private System.Windows.Forms.Panel pnlPreviewWrapper;
		private global::EditModule.cPanel m_Label;
		private System.Windows.Forms.Panel pnlPreviewLabel;
		private System.Windows.Forms.Button btnLastRecord;
		private System.Windows.Forms.Button btnNextRecord;
		private System.Windows.Forms.Button btnPreviousRecord;
		private System.Windows.Forms.Button btnFirstRecord;
		private System.Windows.Forms.TextBox txtReplacementStr;
		private System.Windows.Forms.CheckBox chkReplaceNull;
		private System.Windows.Forms.ContextMenuStrip cmsFieldMenu;
		private System.Windows.Forms.ToolStripMenuItem clearFieldToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editFieldToolStripMenuItem;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label lblDataInstructions;
		private System.Windows.Forms.GroupBox gbExistingData;
		private System.Windows.Forms.RadioButton rbReplaceData;
		private System.Windows.Forms.RadioButton rbAppendData;
		private System.Windows.Forms.CheckBox chkTextOrValue;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.Label lblPreviewCaption;
		private System.Windows.Forms.SplitContainer scSelectData;
		private System.Windows.Forms.SplitContainer scTop;
		private System.Windows.Forms.GroupBox gbFileOptions;
		private System.Windows.Forms.Timer tmrPnlTemplateScroll;
		private System.Windows.Forms.Button btnClearAllFields;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TrackBar tbRecords;

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImportData));
			this.scSelectData = new System.Windows.Forms.SplitContainer();
			this.scTop = new System.Windows.Forms.SplitContainer();
			this.pnlTemplate = new System.Windows.Forms.Panel();
			this.pnlLabel = new System.Windows.Forms.Panel();
			this.lbColumns = new System.Windows.Forms.ListBox();
			this.btnClearAllFields = new System.Windows.Forms.Button();
			this.dgvDataSource = new System.Windows.Forms.DataGridView();
			this.tcImportData = new System.Windows.Forms.TabControl();
			this.tabSelectSource = new System.Windows.Forms.TabPage();
			this.label1 = new System.Windows.Forms.Label();
			this.gbFileOptions = new System.Windows.Forms.GroupBox();
			this.chkColumnHeaders = new System.Windows.Forms.CheckBox();
			this.chkTextOrValue = new System.Windows.Forms.CheckBox();
			this.btnChooseSource = new System.Windows.Forms.Button();
			this.lblTableSheet = new System.Windows.Forms.Label();
			this.cbTable = new System.Windows.Forms.ComboBox();
			this.lvDataTypes = new EditModule.MyListView();
			this.tabSelectData = new System.Windows.Forms.TabPage();
			this.lblDataInstructions = new System.Windows.Forms.Label();
			this.tabPreviewLabel = new System.Windows.Forms.TabPage();
			this.pnlPreviewWrapper = new System.Windows.Forms.Panel();
			this.pnlPreviewLabel = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.btnFirstRecord = new System.Windows.Forms.Button();
			this.btnPreviousRecord = new System.Windows.Forms.Button();
			this.tbRecords = new System.Windows.Forms.TrackBar();
			this.btnNextRecord = new System.Windows.Forms.Button();
			this.btnLastRecord = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.gbExistingData = new System.Windows.Forms.GroupBox();
			this.rbReplaceData = new System.Windows.Forms.RadioButton();
			this.rbAppendData = new System.Windows.Forms.RadioButton();
			this.chkReplaceNull = new System.Windows.Forms.CheckBox();
			this.txtReplacementStr = new System.Windows.Forms.TextBox();
			this.lblPreviewCaption = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnReloadData = new System.Windows.Forms.Button();
			this.btnFinish = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnPrevious = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.cmsFieldMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.editFieldToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.clearFieldToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.tmrPnlTemplateScroll = new System.Windows.Forms.Timer(this.components);
			this.scSelectData.Panel1.SuspendLayout();
			this.scSelectData.Panel2.SuspendLayout();
			this.scSelectData.SuspendLayout();
			this.scTop.Panel1.SuspendLayout();
			this.scTop.Panel2.SuspendLayout();
			this.scTop.SuspendLayout();
			this.pnlTemplate.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvDataSource)).BeginInit();
			this.tcImportData.SuspendLayout();
			this.tabSelectSource.SuspendLayout();
			this.gbFileOptions.SuspendLayout();
			this.tabSelectData.SuspendLayout();
			this.tabPreviewLabel.SuspendLayout();
			this.pnlPreviewWrapper.SuspendLayout();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbRecords)).BeginInit();
			this.panel1.SuspendLayout();
			this.gbExistingData.SuspendLayout();
			this.panel2.SuspendLayout();
			this.cmsFieldMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// scSelectData
			// 
			resources.ApplyResources(this.scSelectData, "scSelectData");
			this.scSelectData.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.scSelectData.Name = "scSelectData";
			// 
			// scSelectData.Panel1
			// 
			resources.ApplyResources(this.scSelectData.Panel1, "scSelectData.Panel1");
			this.scSelectData.Panel1.Controls.Add(this.scTop);
			this.toolTip.SetToolTip(this.scSelectData.Panel1, resources.GetString("scSelectData.Panel1.ToolTip"));
			// 
			// scSelectData.Panel2
			// 
			resources.ApplyResources(this.scSelectData.Panel2, "scSelectData.Panel2");
			this.scSelectData.Panel2.Controls.Add(this.dgvDataSource);
			this.toolTip.SetToolTip(this.scSelectData.Panel2, resources.GetString("scSelectData.Panel2.ToolTip"));
			this.toolTip.SetToolTip(this.scSelectData, resources.GetString("scSelectData.ToolTip"));
			this.scSelectData.DoubleClick += new System.EventHandler(this.scSelectData_DoubleClick);
			// 
			// scTop
			// 
			resources.ApplyResources(this.scTop, "scTop");
			this.scTop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.scTop.Name = "scTop";
			// 
			// scTop.Panel1
			// 
			resources.ApplyResources(this.scTop.Panel1, "scTop.Panel1");
			this.scTop.Panel1.Controls.Add(this.pnlTemplate);
			this.toolTip.SetToolTip(this.scTop.Panel1, resources.GetString("scTop.Panel1.ToolTip"));
			// 
			// scTop.Panel2
			// 
			resources.ApplyResources(this.scTop.Panel2, "scTop.Panel2");
			this.scTop.Panel2.Controls.Add(this.lbColumns);
			this.scTop.Panel2.Controls.Add(this.btnClearAllFields);
			this.toolTip.SetToolTip(this.scTop.Panel2, resources.GetString("scTop.Panel2.ToolTip"));
			this.toolTip.SetToolTip(this.scTop, resources.GetString("scTop.ToolTip"));
			this.scTop.DoubleClick += new System.EventHandler(this.scTop_DoubleClick);
			// 
			// pnlTemplate
			// 
			resources.ApplyResources(this.pnlTemplate, "pnlTemplate");
			this.pnlTemplate.AllowDrop = true;
			this.pnlTemplate.BackColor = System.Drawing.Color.Transparent;
			this.pnlTemplate.Controls.Add(this.pnlLabel);
			this.pnlTemplate.Name = "pnlTemplate";
			this.toolTip.SetToolTip(this.pnlTemplate, resources.GetString("pnlTemplate.ToolTip"));
			this.pnlTemplate.DragDrop += new System.Windows.Forms.DragEventHandler(this.pnlTemplate_DragDrop);
			this.pnlTemplate.DragOver += new System.Windows.Forms.DragEventHandler(this.pnlTemplate_DragOver);
			// 
			// pnlLabel
			// 
			resources.ApplyResources(this.pnlLabel, "pnlLabel");
			this.pnlLabel.BackColor = System.Drawing.Color.White;
			this.pnlLabel.Name = "pnlLabel";
			this.toolTip.SetToolTip(this.pnlLabel, resources.GetString("pnlLabel.ToolTip"));
			this.pnlLabel.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlLabel_Paint);
			// 
			// lbColumns
			// 
			resources.ApplyResources(this.lbColumns, "lbColumns");
			this.lbColumns.FormattingEnabled = true;
			this.lbColumns.Name = "lbColumns";
			this.toolTip.SetToolTip(this.lbColumns, resources.GetString("lbColumns.ToolTip"));
			this.lbColumns.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbColumns_MouseDoubleClick);
			this.lbColumns.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbColumns_MouseDown);
			this.lbColumns.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lbColumns_MouseMove);
			// 
			// btnClearAllFields
			// 
			resources.ApplyResources(this.btnClearAllFields, "btnClearAllFields");
			this.btnClearAllFields.Name = "btnClearAllFields";
			this.toolTip.SetToolTip(this.btnClearAllFields, resources.GetString("btnClearAllFields.ToolTip"));
			this.btnClearAllFields.UseVisualStyleBackColor = true;
			this.btnClearAllFields.Click += new System.EventHandler(this.btnClearAllFields_Click);
			// 
			// dgvDataSource
			// 
			resources.ApplyResources(this.dgvDataSource, "dgvDataSource");
			this.dgvDataSource.AllowUserToAddRows = false;
			this.dgvDataSource.AllowUserToDeleteRows = false;
			this.dgvDataSource.AllowUserToResizeRows = false;
			this.dgvDataSource.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.dgvDataSource.MultiSelect = false;
			this.dgvDataSource.Name = "dgvDataSource";
			this.dgvDataSource.ReadOnly = true;
			this.dgvDataSource.RowHeadersVisible = false;
			this.dgvDataSource.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.toolTip.SetToolTip(this.dgvDataSource, resources.GetString("dgvDataSource.ToolTip"));
			// 
			// tcImportData
			// 
			resources.ApplyResources(this.tcImportData, "tcImportData");
			this.tcImportData.Controls.Add(this.tabSelectSource);
			this.tcImportData.Controls.Add(this.tabSelectData);
			this.tcImportData.Controls.Add(this.tabPreviewLabel);
			this.tcImportData.Name = "tcImportData";
			this.tcImportData.SelectedIndex = 0;
			this.toolTip.SetToolTip(this.tcImportData, resources.GetString("tcImportData.ToolTip"));
			this.tcImportData.SelectedIndexChanged += new System.EventHandler(this.tcImportData_SelectedIndexChanged);
			this.tcImportData.Deselecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tcImportData_Deselecting);
			// 
			// tabSelectSource
			// 
			resources.ApplyResources(this.tabSelectSource, "tabSelectSource");
			this.tabSelectSource.BackColor = System.Drawing.SystemColors.Control;
			this.tabSelectSource.Controls.Add(this.label1);
			this.tabSelectSource.Controls.Add(this.gbFileOptions);
			this.tabSelectSource.Controls.Add(this.btnChooseSource);
			this.tabSelectSource.Controls.Add(this.lblTableSheet);
			this.tabSelectSource.Controls.Add(this.cbTable);
			this.tabSelectSource.Controls.Add(this.lvDataTypes);
			this.tabSelectSource.Name = "tabSelectSource";
			this.toolTip.SetToolTip(this.tabSelectSource, resources.GetString("tabSelectSource.ToolTip"));
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
			// 
			// gbFileOptions
			// 
			resources.ApplyResources(this.gbFileOptions, "gbFileOptions");
			this.gbFileOptions.Controls.Add(this.chkColumnHeaders);
			this.gbFileOptions.Controls.Add(this.chkTextOrValue);
			this.gbFileOptions.Name = "gbFileOptions";
			this.gbFileOptions.TabStop = false;
			this.toolTip.SetToolTip(this.gbFileOptions, resources.GetString("gbFileOptions.ToolTip"));
			// 
			// chkColumnHeaders
			// 
			resources.ApplyResources(this.chkColumnHeaders, "chkColumnHeaders");
			this.chkColumnHeaders.Checked = true;
			this.chkColumnHeaders.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkColumnHeaders.Name = "chkColumnHeaders";
			this.toolTip.SetToolTip(this.chkColumnHeaders, resources.GetString("chkColumnHeaders.ToolTip"));
			this.chkColumnHeaders.UseVisualStyleBackColor = true;
			// 
			// chkTextOrValue
			// 
			resources.ApplyResources(this.chkTextOrValue, "chkTextOrValue");
			this.chkTextOrValue.Name = "chkTextOrValue";
			this.toolTip.SetToolTip(this.chkTextOrValue, resources.GetString("chkTextOrValue.ToolTip"));
			this.chkTextOrValue.UseVisualStyleBackColor = true;
			// 
			// btnChooseSource
			// 
			resources.ApplyResources(this.btnChooseSource, "btnChooseSource");
			this.btnChooseSource.Name = "btnChooseSource";
			this.toolTip.SetToolTip(this.btnChooseSource, resources.GetString("btnChooseSource.ToolTip"));
			this.btnChooseSource.UseVisualStyleBackColor = true;
			this.btnChooseSource.Click += new System.EventHandler(this.btnChooseShource_Click);
			// 
			// lblTableSheet
			// 
			resources.ApplyResources(this.lblTableSheet, "lblTableSheet");
			this.lblTableSheet.Name = "lblTableSheet";
			this.toolTip.SetToolTip(this.lblTableSheet, resources.GetString("lblTableSheet.ToolTip"));
			// 
			// cbTable
			// 
			resources.ApplyResources(this.cbTable, "cbTable");
			this.cbTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTable.FormattingEnabled = true;
			this.cbTable.Name = "cbTable";
			this.toolTip.SetToolTip(this.cbTable, resources.GetString("cbTable.ToolTip"));
			this.cbTable.SelectedIndexChanged += new System.EventHandler(this.cbTable_SelectedIndexChanged);
			// 
			// lvDataTypes
			// 
			resources.ApplyResources(this.lvDataTypes, "lvDataTypes");
			this.lvDataTypes.HideSelection = false;
			this.lvDataTypes.Name = "lvDataTypes";
			this.toolTip.SetToolTip(this.lvDataTypes, resources.GetString("lvDataTypes.ToolTip"));
			this.lvDataTypes.UseCompatibleStateImageBehavior = false;
			this.lvDataTypes.ItemActivate += new System.EventHandler(this.lvDataTypes_ItemActivate);
			this.lvDataTypes.SelectedIndexChanged += new System.EventHandler(this.lvDataTypes_SelectedIndexChanged);
			// 
			// tabSelectData
			// 
			resources.ApplyResources(this.tabSelectData, "tabSelectData");
			this.tabSelectData.BackColor = System.Drawing.SystemColors.Control;
			this.tabSelectData.Controls.Add(this.scSelectData);
			this.tabSelectData.Controls.Add(this.lblDataInstructions);
			this.tabSelectData.Name = "tabSelectData";
			this.toolTip.SetToolTip(this.tabSelectData, resources.GetString("tabSelectData.ToolTip"));
			// 
			// lblDataInstructions
			// 
			resources.ApplyResources(this.lblDataInstructions, "lblDataInstructions");
			this.lblDataInstructions.Name = "lblDataInstructions";
			this.toolTip.SetToolTip(this.lblDataInstructions, resources.GetString("lblDataInstructions.ToolTip"));
			// 
			// tabPreviewLabel
			// 
			resources.ApplyResources(this.tabPreviewLabel, "tabPreviewLabel");
			this.tabPreviewLabel.BackColor = System.Drawing.SystemColors.Control;
			this.tabPreviewLabel.Controls.Add(this.pnlPreviewWrapper);
			this.tabPreviewLabel.Controls.Add(this.panel3);
			this.tabPreviewLabel.Controls.Add(this.panel1);
			this.tabPreviewLabel.Controls.Add(this.lblPreviewCaption);
			this.tabPreviewLabel.Name = "tabPreviewLabel";
			this.toolTip.SetToolTip(this.tabPreviewLabel, resources.GetString("tabPreviewLabel.ToolTip"));
			// 
			// pnlPreviewWrapper
			// 
			resources.ApplyResources(this.pnlPreviewWrapper, "pnlPreviewWrapper");
			this.pnlPreviewWrapper.BackColor = System.Drawing.Color.Transparent;
			this.pnlPreviewWrapper.Controls.Add(this.pnlPreviewLabel);
			this.pnlPreviewWrapper.Name = "pnlPreviewWrapper";
			this.toolTip.SetToolTip(this.pnlPreviewWrapper, resources.GetString("pnlPreviewWrapper.ToolTip"));
			// 
			// pnlPreviewLabel
			// 
			resources.ApplyResources(this.pnlPreviewLabel, "pnlPreviewLabel");
			this.pnlPreviewLabel.BackColor = System.Drawing.Color.White;
			this.pnlPreviewLabel.Name = "pnlPreviewLabel";
			this.toolTip.SetToolTip(this.pnlPreviewLabel, resources.GetString("pnlPreviewLabel.ToolTip"));
			this.pnlPreviewLabel.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlPreviewLabel_Paint);
			// 
			// panel3
			// 
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Controls.Add(this.btnFirstRecord);
			this.panel3.Controls.Add(this.btnPreviousRecord);
			this.panel3.Controls.Add(this.tbRecords);
			this.panel3.Controls.Add(this.btnNextRecord);
			this.panel3.Controls.Add(this.btnLastRecord);
			this.panel3.Name = "panel3";
			this.toolTip.SetToolTip(this.panel3, resources.GetString("panel3.ToolTip"));
			// 
			// btnFirstRecord
			// 
			resources.ApplyResources(this.btnFirstRecord, "btnFirstRecord");
			this.btnFirstRecord.Name = "btnFirstRecord";
			this.toolTip.SetToolTip(this.btnFirstRecord, resources.GetString("btnFirstRecord.ToolTip"));
			this.btnFirstRecord.UseVisualStyleBackColor = true;
			this.btnFirstRecord.Click += new System.EventHandler(this.btnFirstRecord_Click);
			// 
			// btnPreviousRecord
			// 
			resources.ApplyResources(this.btnPreviousRecord, "btnPreviousRecord");
			this.btnPreviousRecord.Name = "btnPreviousRecord";
			this.toolTip.SetToolTip(this.btnPreviousRecord, resources.GetString("btnPreviousRecord.ToolTip"));
			this.btnPreviousRecord.UseVisualStyleBackColor = true;
			this.btnPreviousRecord.Click += new System.EventHandler(this.btnPreviousRecord_Click);
			// 
			// tbRecords
			// 
			resources.ApplyResources(this.tbRecords, "tbRecords");
			this.tbRecords.Name = "tbRecords";
			this.tbRecords.TickStyle = System.Windows.Forms.TickStyle.None;
			this.toolTip.SetToolTip(this.tbRecords, resources.GetString("tbRecords.ToolTip"));
			this.tbRecords.ValueChanged += new System.EventHandler(this.tbRecords_ValueChanged);
			// 
			// btnNextRecord
			// 
			resources.ApplyResources(this.btnNextRecord, "btnNextRecord");
			this.btnNextRecord.Name = "btnNextRecord";
			this.toolTip.SetToolTip(this.btnNextRecord, resources.GetString("btnNextRecord.ToolTip"));
			this.btnNextRecord.UseVisualStyleBackColor = true;
			this.btnNextRecord.Click += new System.EventHandler(this.btnNextRecord_Click);
			// 
			// btnLastRecord
			// 
			resources.ApplyResources(this.btnLastRecord, "btnLastRecord");
			this.btnLastRecord.Name = "btnLastRecord";
			this.toolTip.SetToolTip(this.btnLastRecord, resources.GetString("btnLastRecord.ToolTip"));
			this.btnLastRecord.UseVisualStyleBackColor = true;
			this.btnLastRecord.Click += new System.EventHandler(this.btnLastRecord_Click);
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.gbExistingData);
			this.panel1.Controls.Add(this.chkReplaceNull);
			this.panel1.Controls.Add(this.txtReplacementStr);
			this.panel1.Name = "panel1";
			this.toolTip.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
			// 
			// gbExistingData
			// 
			resources.ApplyResources(this.gbExistingData, "gbExistingData");
			this.gbExistingData.Controls.Add(this.rbReplaceData);
			this.gbExistingData.Controls.Add(this.rbAppendData);
			this.gbExistingData.Name = "gbExistingData";
			this.gbExistingData.TabStop = false;
			this.toolTip.SetToolTip(this.gbExistingData, resources.GetString("gbExistingData.ToolTip"));
			// 
			// rbReplaceData
			// 
			resources.ApplyResources(this.rbReplaceData, "rbReplaceData");
			this.rbReplaceData.Name = "rbReplaceData";
			this.toolTip.SetToolTip(this.rbReplaceData, resources.GetString("rbReplaceData.ToolTip"));
			this.rbReplaceData.UseVisualStyleBackColor = true;
			// 
			// rbAppendData
			// 
			resources.ApplyResources(this.rbAppendData, "rbAppendData");
			this.rbAppendData.Checked = true;
			this.rbAppendData.Name = "rbAppendData";
			this.rbAppendData.TabStop = true;
			this.toolTip.SetToolTip(this.rbAppendData, resources.GetString("rbAppendData.ToolTip"));
			this.rbAppendData.UseVisualStyleBackColor = true;
			// 
			// chkReplaceNull
			// 
			resources.ApplyResources(this.chkReplaceNull, "chkReplaceNull");
			this.chkReplaceNull.Name = "chkReplaceNull";
			this.toolTip.SetToolTip(this.chkReplaceNull, resources.GetString("chkReplaceNull.ToolTip"));
			this.chkReplaceNull.UseVisualStyleBackColor = true;
			this.chkReplaceNull.CheckedChanged += new System.EventHandler(this.chkReplaceNull_CheckedChanged);
			// 
			// txtReplacementStr
			// 
			resources.ApplyResources(this.txtReplacementStr, "txtReplacementStr");
			this.txtReplacementStr.Name = "txtReplacementStr";
			this.toolTip.SetToolTip(this.txtReplacementStr, resources.GetString("txtReplacementStr.ToolTip"));
			this.txtReplacementStr.TextChanged += new System.EventHandler(this.txtReplacementStr_TextChanged);
			// 
			// lblPreviewCaption
			// 
			resources.ApplyResources(this.lblPreviewCaption, "lblPreviewCaption");
			this.lblPreviewCaption.Name = "lblPreviewCaption";
			this.toolTip.SetToolTip(this.lblPreviewCaption, resources.GetString("lblPreviewCaption.ToolTip"));
			// 
			// panel2
			// 
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Controls.Add(this.btnReloadData);
			this.panel2.Controls.Add(this.btnFinish);
			this.panel2.Controls.Add(this.btnNext);
			this.panel2.Controls.Add(this.btnPrevious);
			this.panel2.Controls.Add(this.btnCancel);
			this.panel2.Name = "panel2";
			this.toolTip.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip"));
			// 
			// btnReloadData
			// 
			resources.ApplyResources(this.btnReloadData, "btnReloadData");
			this.btnReloadData.Name = "btnReloadData";
			this.toolTip.SetToolTip(this.btnReloadData, resources.GetString("btnReloadData.ToolTip"));
			this.btnReloadData.UseVisualStyleBackColor = true;
			this.btnReloadData.Click += new System.EventHandler(this.btnReloadData_Click);
			// 
			// btnFinish
			// 
			resources.ApplyResources(this.btnFinish, "btnFinish");
			this.btnFinish.Name = "btnFinish";
			this.toolTip.SetToolTip(this.btnFinish, resources.GetString("btnFinish.ToolTip"));
			this.btnFinish.UseVisualStyleBackColor = true;
			this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
			// 
			// btnNext
			// 
			resources.ApplyResources(this.btnNext, "btnNext");
			this.btnNext.Name = "btnNext";
			this.toolTip.SetToolTip(this.btnNext, resources.GetString("btnNext.ToolTip"));
			this.btnNext.UseVisualStyleBackColor = true;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnPrevious
			// 
			resources.ApplyResources(this.btnPrevious, "btnPrevious");
			this.btnPrevious.Name = "btnPrevious";
			this.toolTip.SetToolTip(this.btnPrevious, resources.GetString("btnPrevious.ToolTip"));
			this.btnPrevious.UseVisualStyleBackColor = true;
			this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.toolTip.SetToolTip(this.btnCancel, resources.GetString("btnCancel.ToolTip"));
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// cmsFieldMenu
			// 
			resources.ApplyResources(this.cmsFieldMenu, "cmsFieldMenu");
			this.cmsFieldMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editFieldToolStripMenuItem,
            this.clearFieldToolStripMenuItem});
			this.cmsFieldMenu.Name = "cmsFieldMenu";
			this.toolTip.SetToolTip(this.cmsFieldMenu, resources.GetString("cmsFieldMenu.ToolTip"));
			// 
			// editFieldToolStripMenuItem
			// 
			resources.ApplyResources(this.editFieldToolStripMenuItem, "editFieldToolStripMenuItem");
			this.editFieldToolStripMenuItem.Name = "editFieldToolStripMenuItem";
			this.editFieldToolStripMenuItem.Click += new System.EventHandler(this.editFieldToolStripMenuItem_Click);
			// 
			// clearFieldToolStripMenuItem
			// 
			resources.ApplyResources(this.clearFieldToolStripMenuItem, "clearFieldToolStripMenuItem");
			this.clearFieldToolStripMenuItem.Name = "clearFieldToolStripMenuItem";
			this.clearFieldToolStripMenuItem.Click += new System.EventHandler(this.clearFieldToolStripMenuItem_Click);
			// 
			// toolTip
			// 
			this.toolTip.AutomaticDelay = 1000;
			this.toolTip.AutoPopDelay = 5000;
			this.toolTip.InitialDelay = 1000;
			this.toolTip.ReshowDelay = 200;
			this.toolTip.ShowAlways = true;
			// 
			// tmrPnlTemplateScroll
			// 
			this.tmrPnlTemplateScroll.Interval = 25;
			this.tmrPnlTemplateScroll.Tick += new System.EventHandler(this.tmrPnlTemplateScroll_Tick);
			// 
			// frmImportData
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlLight;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.tcImportData);
			this.Controls.Add(this.panel2);
			this.DoubleBuffered = true;
			this.Name = "frmImportData";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.Load += new System.EventHandler(this.frmImportData_Load);
			this.scSelectData.Panel1.ResumeLayout(false);
			this.scSelectData.Panel2.ResumeLayout(false);
			this.scSelectData.ResumeLayout(false);
			this.scTop.Panel1.ResumeLayout(false);
			this.scTop.Panel2.ResumeLayout(false);
			this.scTop.ResumeLayout(false);
			this.pnlTemplate.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvDataSource)).EndInit();
			this.tcImportData.ResumeLayout(false);
			this.tabSelectSource.ResumeLayout(false);
			this.tabSelectSource.PerformLayout();
			this.gbFileOptions.ResumeLayout(false);
			this.gbFileOptions.PerformLayout();
			this.tabSelectData.ResumeLayout(false);
			this.tabPreviewLabel.ResumeLayout(false);
			this.tabPreviewLabel.PerformLayout();
			this.pnlPreviewWrapper.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbRecords)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.gbExistingData.ResumeLayout(false);
			this.gbExistingData.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.cmsFieldMenu.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}

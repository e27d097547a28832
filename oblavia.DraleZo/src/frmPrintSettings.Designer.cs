namespace oblavia.DraleZo
{
    partial class frmPrintSettings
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPrintSettings));
            this.pnlAutoConfig = new System.Windows.Forms.Panel();
            this.btnSetDefault = new System.Windows.Forms.Button();
            this.chkAllowSelection = new System.Windows.Forms.CheckBox();
            this.gbPreset = new System.Windows.Forms.GroupBox();
            this.cmbRibbon = new System.Windows.Forms.ComboBox();
            this.pbMaterials = new System.Windows.Forms.PictureBox();
            this.cmbFormats = new System.Windows.Forms.ComboBox();
            this.cmbMaterials = new System.Windows.Forms.ComboBox();
            this.lblMaterial = new System.Windows.Forms.Label();
            this.lblFormat = new System.Windows.Forms.Label();
            this.lblRibbon = new System.Windows.Forms.Label();
            this.lblSelectedHeader = new System.Windows.Forms.Label();
            this.lblPreset = new System.Windows.Forms.Label();
            this.gbToro = new System.Windows.Forms.GroupBox();
            this.chkExtendedMode = new System.Windows.Forms.CheckBox();
            this.cmbPrinters = new System.Windows.Forms.ComboBox();
            this.lblPreferredPrinter = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblNoAutoConfig = new System.Windows.Forms.Label();
            this.pnlAutoConfig.SuspendLayout();
            this.gbPreset.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbMaterials)).BeginInit();
            this.gbToro.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlAutoConfig
            // 
            this.pnlAutoConfig.Controls.Add(this.btnSetDefault);
            this.pnlAutoConfig.Controls.Add(this.chkAllowSelection);
            this.pnlAutoConfig.Controls.Add(this.gbPreset);
            this.pnlAutoConfig.Controls.Add(this.lblSelectedHeader);
            this.pnlAutoConfig.Controls.Add(this.lblPreset);
            this.pnlAutoConfig.Controls.Add(this.gbToro);
            this.pnlAutoConfig.Location = new System.Drawing.Point(9, 49);
            this.pnlAutoConfig.Margin = new System.Windows.Forms.Padding(0);
            this.pnlAutoConfig.Name = "pnlAutoConfig";
            this.pnlAutoConfig.Size = new System.Drawing.Size(374, 276);
            this.pnlAutoConfig.TabIndex = 37;
            // 
            // btnSetDefault
            // 
            this.btnSetDefault.Location = new System.Drawing.Point(120, 250);
            this.btnSetDefault.Name = "btnSetDefault";
            this.btnSetDefault.Size = new System.Drawing.Size(92, 23);
            this.btnSetDefault.TabIndex = 32;
            this.btnSetDefault.Text = "Set as Default...";
            this.btnSetDefault.UseVisualStyleBackColor = true;
            this.btnSetDefault.Click += new System.EventHandler(this.btnSetDefault_Click);
            // 
            // chkAllowSelection
            // 
            this.chkAllowSelection.AutoSize = true;
            this.chkAllowSelection.Location = new System.Drawing.Point(9, 6);
            this.chkAllowSelection.Margin = new System.Windows.Forms.Padding(0);
            this.chkAllowSelection.Name = "chkAllowSelection";
            this.chkAllowSelection.Size = new System.Drawing.Size(294, 17);
            this.chkAllowSelection.TabIndex = 31;
            this.chkAllowSelection.Text = "Allow DraleZo to choose the best settings for my printer";
            this.chkAllowSelection.UseVisualStyleBackColor = true;
            this.chkAllowSelection.CheckedChanged += new System.EventHandler(this.chkAllowSelection_CheckedChanged);
            // 
            // gbPreset
            // 
            this.gbPreset.Controls.Add(this.cmbRibbon);
            this.gbPreset.Controls.Add(this.pbMaterials);
            this.gbPreset.Controls.Add(this.cmbFormats);
            this.gbPreset.Controls.Add(this.cmbMaterials);
            this.gbPreset.Controls.Add(this.lblMaterial);
            this.gbPreset.Controls.Add(this.lblFormat);
            this.gbPreset.Controls.Add(this.lblRibbon);
            this.gbPreset.Enabled = false;
            this.gbPreset.Location = new System.Drawing.Point(5, 26);
            this.gbPreset.Name = "gbPreset";
            this.gbPreset.Size = new System.Drawing.Size(366, 121);
            this.gbPreset.TabIndex = 3;
            this.gbPreset.TabStop = false;
            this.gbPreset.Text = "Select your printer supplies";
            // 
            // cmbRibbon
            // 
            this.cmbRibbon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRibbon.FormattingEnabled = true;
            this.cmbRibbon.Location = new System.Drawing.Point(6, 35);
            this.cmbRibbon.Name = "cmbRibbon";
            this.cmbRibbon.Size = new System.Drawing.Size(160, 21);
            this.cmbRibbon.TabIndex = 20;
            this.cmbRibbon.SelectedIndexChanged += new System.EventHandler(this.LoadedSupplyChanged);
            // 
            // pbMaterials
            // 
            this.pbMaterials.Image = ((System.Drawing.Image)(resources.GetObject("pbMaterials.Image")));
            this.pbMaterials.Location = new System.Drawing.Point(175, 89);
            this.pbMaterials.Name = "pbMaterials";
            this.pbMaterials.Size = new System.Drawing.Size(16, 16);
            this.pbMaterials.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbMaterials.TabIndex = 27;
            this.pbMaterials.TabStop = false;
            this.pbMaterials.Visible = false;
            // 
            // cmbFormats
            // 
            this.cmbFormats.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFormats.FormattingEnabled = true;
            this.cmbFormats.Location = new System.Drawing.Point(6, 86);
            this.cmbFormats.Name = "cmbFormats";
            this.cmbFormats.Size = new System.Drawing.Size(160, 21);
            this.cmbFormats.TabIndex = 24;
            this.cmbFormats.SelectedIndexChanged += new System.EventHandler(this.LoadedSupplyChanged);
            // 
            // cmbMaterials
            // 
            this.cmbMaterials.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMaterials.FormattingEnabled = true;
            this.cmbMaterials.Location = new System.Drawing.Point(200, 86);
            this.cmbMaterials.Name = "cmbMaterials";
            this.cmbMaterials.Size = new System.Drawing.Size(160, 21);
            this.cmbMaterials.TabIndex = 26;
            this.cmbMaterials.SelectedIndexChanged += new System.EventHandler(this.LoadedSupplyChanged);
            // 
            // lblMaterial
            // 
            this.lblMaterial.AutoSize = true;
            this.lblMaterial.Location = new System.Drawing.Point(197, 69);
            this.lblMaterial.Name = "lblMaterial";
            this.lblMaterial.Size = new System.Drawing.Size(69, 13);
            this.lblMaterial.TabIndex = 25;
            this.lblMaterial.Text = "Vinyl Material";
            // 
            // lblFormat
            // 
            this.lblFormat.AutoSize = true;
            this.lblFormat.Location = new System.Drawing.Point(6, 69);
            this.lblFormat.Name = "lblFormat";
            this.lblFormat.Size = new System.Drawing.Size(64, 13);
            this.lblFormat.TabIndex = 23;
            this.lblFormat.Text = "Vinyl Format";
            // 
            // lblRibbon
            // 
            this.lblRibbon.AutoSize = true;
            this.lblRibbon.Location = new System.Drawing.Point(6, 18);
            this.lblRibbon.Name = "lblRibbon";
            this.lblRibbon.Size = new System.Drawing.Size(41, 13);
            this.lblRibbon.TabIndex = 22;
            this.lblRibbon.Text = "Ribbon";
            // 
            // lblSelectedHeader
            // 
            this.lblSelectedHeader.AutoSize = true;
            this.lblSelectedHeader.Location = new System.Drawing.Point(11, 199);
            this.lblSelectedHeader.Name = "lblSelectedHeader";
            this.lblSelectedHeader.Size = new System.Drawing.Size(115, 13);
            this.lblSelectedHeader.TabIndex = 36;
            this.lblSelectedHeader.Text = "Selected Printer Preset";
            this.lblSelectedHeader.Visible = false;
            // 
            // lblPreset
            // 
            this.lblPreset.AutoSize = true;
            this.lblPreset.Location = new System.Drawing.Point(21, 213);
            this.lblPreset.Name = "lblPreset";
            this.lblPreset.Size = new System.Drawing.Size(13, 13);
            this.lblPreset.TabIndex = 35;
            this.lblPreset.Text = "?";
            this.lblPreset.Visible = false;
            // 
            // gbToro
            // 
            this.gbToro.Controls.Add(this.chkExtendedMode);
            this.gbToro.Location = new System.Drawing.Point(5, 153);
            this.gbToro.Name = "gbToro";
            this.gbToro.Size = new System.Drawing.Size(366, 43);
            this.gbToro.TabIndex = 4;
            this.gbToro.TabStop = false;
            this.gbToro.Text = "DuraLabel Toro";
            this.gbToro.Visible = false;
            // 
            // chkExtendedMode
            // 
            this.chkExtendedMode.AutoSize = true;
            this.chkExtendedMode.Location = new System.Drawing.Point(6, 19);
            this.chkExtendedMode.Name = "chkExtendedMode";
            this.chkExtendedMode.Size = new System.Drawing.Size(101, 17);
            this.chkExtendedMode.TabIndex = 0;
            this.chkExtendedMode.Text = "Extended Mode";
            this.chkExtendedMode.UseVisualStyleBackColor = true;
            // 
            // cmbPrinters
            // 
            this.cmbPrinters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrinters.FormattingEnabled = true;
            this.cmbPrinters.Location = new System.Drawing.Point(98, 12);
            this.cmbPrinters.Name = "cmbPrinters";
            this.cmbPrinters.Size = new System.Drawing.Size(285, 21);
            this.cmbPrinters.TabIndex = 34;
            this.cmbPrinters.SelectedIndexChanged += new System.EventHandler(this.cmbPrinters_SelectedIndexChanged);
            // 
            // lblPreferredPrinter
            // 
            this.lblPreferredPrinter.AutoSize = true;
            this.lblPreferredPrinter.Location = new System.Drawing.Point(6, 15);
            this.lblPreferredPrinter.Name = "lblPreferredPrinter";
            this.lblPreferredPrinter.Size = new System.Drawing.Size(86, 13);
            this.lblPreferredPrinter.TabIndex = 33;
            this.lblPreferredPrinter.Text = "Preferred Printer:";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(227, 299);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 38;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(308, 299);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 39;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblNoAutoConfig
            // 
            this.lblNoAutoConfig.AutoSize = true;
            this.lblNoAutoConfig.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNoAutoConfig.ForeColor = System.Drawing.Color.Red;
            this.lblNoAutoConfig.Location = new System.Drawing.Point(95, 36);
            this.lblNoAutoConfig.Name = "lblNoAutoConfig";
            this.lblNoAutoConfig.Size = new System.Drawing.Size(277, 13);
            this.lblNoAutoConfig.TabIndex = 40;
            this.lblNoAutoConfig.Text = "Selected printer is not supported by auto-config";
            this.lblNoAutoConfig.Visible = false;
            // 
            // frmPrintSettings
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(393, 334);
            this.Controls.Add(this.lblNoAutoConfig);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pnlAutoConfig);
            this.Controls.Add(this.cmbPrinters);
            this.Controls.Add(this.lblPreferredPrinter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPrintSettings";
            this.ShowInTaskbar = false;
            this.Text = "Print Settings";
            this.pnlAutoConfig.ResumeLayout(false);
            this.pnlAutoConfig.PerformLayout();
            this.gbPreset.ResumeLayout(false);
            this.gbPreset.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbMaterials)).EndInit();
            this.gbToro.ResumeLayout(false);
            this.gbToro.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Panel pnlAutoConfig;
        private System.Windows.Forms.Button btnSetDefault;
        private System.Windows.Forms.CheckBox chkAllowSelection;
        private System.Windows.Forms.GroupBox gbPreset;
        private System.Windows.Forms.ComboBox cmbRibbon;
        private System.Windows.Forms.PictureBox pbMaterials;
        private System.Windows.Forms.ComboBox cmbFormats;
        private System.Windows.Forms.ComboBox cmbMaterials;
        private System.Windows.Forms.Label lblMaterial;
        private System.Windows.Forms.Label lblFormat;
        private System.Windows.Forms.Label lblRibbon;
        private System.Windows.Forms.GroupBox gbToro;
        private System.Windows.Forms.CheckBox chkExtendedMode;
        private System.Windows.Forms.Label lblSelectedHeader;
        private System.Windows.Forms.Label lblPreset;
        private System.Windows.Forms.ComboBox cmbPrinters;
        private System.Windows.Forms.Label lblPreferredPrinter;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblNoAutoConfig;
    }
}

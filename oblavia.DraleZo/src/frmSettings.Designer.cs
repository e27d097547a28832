namespace oblavia.DraleZo
{
    partial class frmSettings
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSettings));
            this.tcSettings = new System.Windows.Forms.TabControl();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.gbColor = new System.Windows.Forms.GroupBox();
            this.lblColorInstructions = new System.Windows.Forms.Label();
            this.rbMonochromeLabels = new System.Windows.Forms.RadioButton();
            this.rbColorLabels = new System.Windows.Forms.RadioButton();
            this.gbApplication = new System.Windows.Forms.GroupBox();
            this.cbSplash = new System.Windows.Forms.CheckBox();
            this.tabAppearance = new System.Windows.Forms.TabPage();
            this.gbFont = new System.Windows.Forms.GroupBox();
            this.lblFontInstructions = new System.Windows.Forms.Label();
            this.lbFonts = new System.Windows.Forms.ListBox();
            this.lblPreviewHeader = new System.Windows.Forms.Label();
            this.lblPreview = new System.Windows.Forms.Label();
            this.gbUnits = new System.Windows.Forms.GroupBox();
            this.lblUnitsInstructions = new System.Windows.Forms.Label();
            this.lblChanges = new System.Windows.Forms.Label();
            this.cbDefaultUnit = new System.Windows.Forms.ComboBox();
            this.tabPrivacy = new System.Windows.Forms.TabPage();
            this.lblDisclaimer = new System.Windows.Forms.Label();
            this.rtbDisclaimer = new System.Windows.Forms.RichTextBox();
            this.gbAnalytics = new System.Windows.Forms.GroupBox();
            this.chkAnalytics = new System.Windows.Forms.CheckBox();
            this.lblAnalyticsInstructions = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tcSettings.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.gbColor.SuspendLayout();
            this.gbApplication.SuspendLayout();
            this.tabAppearance.SuspendLayout();
            this.gbFont.SuspendLayout();
            this.gbUnits.SuspendLayout();
            this.tabPrivacy.SuspendLayout();
            this.gbAnalytics.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcSettings
            // 
            this.tcSettings.Controls.Add(this.tabGeneral);
            this.tcSettings.Controls.Add(this.tabAppearance);
            this.tcSettings.Controls.Add(this.tabPrivacy);
            this.tcSettings.Location = new System.Drawing.Point(12, 11);
            this.tcSettings.Multiline = true;
            this.tcSettings.Name = "tcSettings";
            this.tcSettings.SelectedIndex = 0;
            this.tcSettings.Size = new System.Drawing.Size(388, 370);
            this.tcSettings.TabIndex = 0;
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.gbColor);
            this.tabGeneral.Controls.Add(this.gbApplication);
            this.tabGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Padding = new System.Windows.Forms.Padding(5);
            this.tabGeneral.Size = new System.Drawing.Size(380, 344);
            this.tabGeneral.TabIndex = 1;
            this.tabGeneral.Text = "General";
            this.tabGeneral.UseVisualStyleBackColor = true;
            // 
            // gbColor
            // 
            this.gbColor.Controls.Add(this.lblColorInstructions);
            this.gbColor.Controls.Add(this.rbMonochromeLabels);
            this.gbColor.Controls.Add(this.rbColorLabels);
            this.gbColor.Location = new System.Drawing.Point(10, 91);
            this.gbColor.Margin = new System.Windows.Forms.Padding(5);
            this.gbColor.Name = "gbColor";
            this.gbColor.Padding = new System.Windows.Forms.Padding(5);
            this.gbColor.Size = new System.Drawing.Size(360, 100);
            this.gbColor.TabIndex = 10;
            this.gbColor.TabStop = false;
            this.gbColor.Text = "Color printing";
            // 
            // lblColorInstructions
            // 
            this.lblColorInstructions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblColorInstructions.Location = new System.Drawing.Point(8, 18);
            this.lblColorInstructions.Name = "lblColorInstructions";
            this.lblColorInstructions.Size = new System.Drawing.Size(344, 32);
            this.lblColorInstructions.TabIndex = 10;
            this.lblColorInstructions.Text = "Print just the black and white portions of a label for monochrome printers, or pr" +
    "int everything for full color printers.";
            // 
            // rbMonochromeLabels
            // 
            this.rbMonochromeLabels.AutoSize = true;
            this.rbMonochromeLabels.Checked = true;
            this.rbMonochromeLabels.Location = new System.Drawing.Point(11, 50);
            this.rbMonochromeLabels.Name = "rbMonochromeLabels";
            this.rbMonochromeLabels.Size = new System.Drawing.Size(154, 17);
            this.rbMonochromeLabels.TabIndex = 8;
            this.rbMonochromeLabels.TabStop = true;
            this.rbMonochromeLabels.Text = "Print black and white labels";
            this.rbMonochromeLabels.UseVisualStyleBackColor = true;
            // 
            // rbColorLabels
            // 
            this.rbColorLabels.AutoSize = true;
            this.rbColorLabels.Location = new System.Drawing.Point(11, 73);
            this.rbColorLabels.Name = "rbColorLabels";
            this.rbColorLabels.Size = new System.Drawing.Size(118, 17);
            this.rbColorLabels.TabIndex = 9;
            this.rbColorLabels.Text = "Print full color labels";
            this.rbColorLabels.UseVisualStyleBackColor = true;
            // 
            // gbApplication
            // 
            this.gbApplication.Controls.Add(this.cbSplash);
            this.gbApplication.Location = new System.Drawing.Point(10, 10);
            this.gbApplication.Margin = new System.Windows.Forms.Padding(5);
            this.gbApplication.Name = "gbApplication";
            this.gbApplication.Padding = new System.Windows.Forms.Padding(5);
            this.gbApplication.Size = new System.Drawing.Size(360, 71);
            this.gbApplication.TabIndex = 7;
            this.gbApplication.TabStop = false;
            this.gbApplication.Text = "Application settings";
            // 
            // cbSplash
            // 
            this.cbSplash.AutoSize = true;
            this.cbSplash.Checked = true;
            this.cbSplash.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSplash.Location = new System.Drawing.Point(8, 21);
            this.cbSplash.Name = "cbSplash";
            this.cbSplash.Size = new System.Drawing.Size(168, 17);
            this.cbSplash.TabIndex = 4;
            this.cbSplash.Text = "Show Splash Menu on startup";
            this.cbSplash.UseVisualStyleBackColor = true;
            // 
            // tabAppearance
            // 
            this.tabAppearance.Controls.Add(this.gbFont);
            this.tabAppearance.Controls.Add(this.gbUnits);
            this.tabAppearance.Location = new System.Drawing.Point(4, 22);
            this.tabAppearance.Name = "tabAppearance";
            this.tabAppearance.Padding = new System.Windows.Forms.Padding(5);
            this.tabAppearance.Size = new System.Drawing.Size(380, 344);
            this.tabAppearance.TabIndex = 0;
            this.tabAppearance.Text = "Appearance";
            this.tabAppearance.UseVisualStyleBackColor = true;
            // 
            // gbFont
            // 
            this.gbFont.Controls.Add(this.lblFontInstructions);
            this.gbFont.Controls.Add(this.lbFonts);
            this.gbFont.Controls.Add(this.lblPreviewHeader);
            this.gbFont.Controls.Add(this.lblPreview);
            this.gbFont.Location = new System.Drawing.Point(10, 111);
            this.gbFont.Margin = new System.Windows.Forms.Padding(5);
            this.gbFont.Name = "gbFont";
            this.gbFont.Padding = new System.Windows.Forms.Padding(5);
            this.gbFont.Size = new System.Drawing.Size(360, 174);
            this.gbFont.TabIndex = 10;
            this.gbFont.TabStop = false;
            this.gbFont.Text = "Default font";
            // 
            // lblFontInstructions
            // 
            this.lblFontInstructions.AutoSize = true;
            this.lblFontInstructions.Location = new System.Drawing.Point(8, 18);
            this.lblFontInstructions.Margin = new System.Windows.Forms.Padding(5);
            this.lblFontInstructions.Name = "lblFontInstructions";
            this.lblFontInstructions.Size = new System.Drawing.Size(226, 13);
            this.lblFontInstructions.TabIndex = 4;
            this.lblFontInstructions.Text = "Specifies the font to use by default in modules.";
            // 
            // lbFonts
            // 
            this.lbFonts.FormattingEnabled = true;
            this.lbFonts.Location = new System.Drawing.Point(13, 39);
            this.lbFonts.Name = "lbFonts";
            this.lbFonts.Size = new System.Drawing.Size(339, 82);
            this.lbFonts.Sorted = true;
            this.lbFonts.TabIndex = 0;
            this.lbFonts.SelectedIndexChanged += new System.EventHandler(this.lbFonts_SelectedIndexChanged);
            // 
            // lblPreviewHeader
            // 
            this.lblPreviewHeader.AutoSize = true;
            this.lblPreviewHeader.Location = new System.Drawing.Point(10, 139);
            this.lblPreviewHeader.Margin = new System.Windows.Forms.Padding(5);
            this.lblPreviewHeader.Name = "lblPreviewHeader";
            this.lblPreviewHeader.Size = new System.Drawing.Size(48, 13);
            this.lblPreviewHeader.TabIndex = 3;
            this.lblPreviewHeader.Text = "Preview:";
            // 
            // lblPreview
            // 
            this.lblPreview.AutoSize = true;
            this.lblPreview.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPreview.Location = new System.Drawing.Point(66, 134);
            this.lblPreview.Name = "lblPreview";
            this.lblPreview.Size = new System.Drawing.Size(21, 22);
            this.lblPreview.TabIndex = 2;
            this.lblPreview.Text = "?";
            // 
            // gbUnits
            // 
            this.gbUnits.Controls.Add(this.lblUnitsInstructions);
            this.gbUnits.Controls.Add(this.lblChanges);
            this.gbUnits.Controls.Add(this.cbDefaultUnit);
            this.gbUnits.Location = new System.Drawing.Point(10, 10);
            this.gbUnits.Margin = new System.Windows.Forms.Padding(5);
            this.gbUnits.Name = "gbUnits";
            this.gbUnits.Padding = new System.Windows.Forms.Padding(5);
            this.gbUnits.Size = new System.Drawing.Size(360, 91);
            this.gbUnits.TabIndex = 9;
            this.gbUnits.TabStop = false;
            this.gbUnits.Text = "Default units";
            // 
            // lblUnitsInstructions
            // 
            this.lblUnitsInstructions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUnitsInstructions.Location = new System.Drawing.Point(8, 18);
            this.lblUnitsInstructions.Name = "lblUnitsInstructions";
            this.lblUnitsInstructions.Size = new System.Drawing.Size(344, 13);
            this.lblUnitsInstructions.TabIndex = 2;
            this.lblUnitsInstructions.Text = "Specifies the default measurement units to display in modules.";
            // 
            // lblChanges
            // 
            this.lblChanges.AutoSize = true;
            this.lblChanges.Location = new System.Drawing.Point(8, 62);
            this.lblChanges.Name = "lblChanges";
            this.lblChanges.Size = new System.Drawing.Size(287, 13);
            this.lblChanges.TabIndex = 1;
            this.lblChanges.Text = "NOTE: Module must be restarted for changes to take effect";
            // 
            // cbDefaultUnit
            // 
            this.cbDefaultUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDefaultUnit.FormattingEnabled = true;
            this.cbDefaultUnit.Location = new System.Drawing.Point(10, 36);
            this.cbDefaultUnit.Margin = new System.Windows.Forms.Padding(5);
            this.cbDefaultUnit.Name = "cbDefaultUnit";
            this.cbDefaultUnit.Size = new System.Drawing.Size(165, 21);
            this.cbDefaultUnit.TabIndex = 0;
            // 
            // tabPrivacy
            // 
            this.tabPrivacy.Controls.Add(this.lblDisclaimer);
            this.tabPrivacy.Controls.Add(this.rtbDisclaimer);
            this.tabPrivacy.Controls.Add(this.gbAnalytics);
            this.tabPrivacy.Location = new System.Drawing.Point(4, 22);
            this.tabPrivacy.Name = "tabPrivacy";
            this.tabPrivacy.Padding = new System.Windows.Forms.Padding(5);
            this.tabPrivacy.Size = new System.Drawing.Size(380, 344);
            this.tabPrivacy.TabIndex = 2;
            this.tabPrivacy.Text = "Privacy";
            this.tabPrivacy.UseVisualStyleBackColor = true;
            // 
            // lblDisclaimer
            // 
            this.lblDisclaimer.AutoSize = true;
            this.lblDisclaimer.Location = new System.Drawing.Point(8, 220);
            this.lblDisclaimer.Name = "lblDisclaimer";
            this.lblDisclaimer.Size = new System.Drawing.Size(125, 13);
            this.lblDisclaimer.TabIndex = 10;
            this.lblDisclaimer.Text = "User Analytics Disclaimer";
            // 
            // rtbDisclaimer
            // 
            this.rtbDisclaimer.Location = new System.Drawing.Point(10, 236);
            this.rtbDisclaimer.Name = "rtbDisclaimer";
            this.rtbDisclaimer.ReadOnly = true;
            this.rtbDisclaimer.Size = new System.Drawing.Size(360, 100);
            this.rtbDisclaimer.TabIndex = 9;
            this.rtbDisclaimer.Text = resources.GetString("rtbDisclaimer.Text");
            this.rtbDisclaimer.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rtbDisclaimer_LinkClicked);
            // 
            // gbAnalytics
            // 
            this.gbAnalytics.Controls.Add(this.chkAnalytics);
            this.gbAnalytics.Controls.Add(this.lblAnalyticsInstructions);
            this.gbAnalytics.Location = new System.Drawing.Point(10, 10);
            this.gbAnalytics.Margin = new System.Windows.Forms.Padding(5);
            this.gbAnalytics.Name = "gbAnalytics";
            this.gbAnalytics.Padding = new System.Windows.Forms.Padding(5);
            this.gbAnalytics.Size = new System.Drawing.Size(360, 76);
            this.gbAnalytics.TabIndex = 8;
            this.gbAnalytics.TabStop = false;
            this.gbAnalytics.Text = "User analytics";
            // 
            // chkAnalytics
            // 
            this.chkAnalytics.AutoSize = true;
            this.chkAnalytics.Location = new System.Drawing.Point(11, 51);
            this.chkAnalytics.Name = "chkAnalytics";
            this.chkAnalytics.Size = new System.Drawing.Size(120, 17);
            this.chkAnalytics.TabIndex = 10;
            this.chkAnalytics.Text = "Enable data sharing";
            this.chkAnalytics.UseVisualStyleBackColor = true;
            // 
            // lblAnalyticsInstructions
            // 
            this.lblAnalyticsInstructions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAnalyticsInstructions.Location = new System.Drawing.Point(8, 18);
            this.lblAnalyticsInstructions.Name = "lblAnalyticsInstructions";
            this.lblAnalyticsInstructions.Size = new System.Drawing.Size(344, 30);
            this.lblAnalyticsInstructions.TabIndex = 8;
            this.lblAnalyticsInstructions.Text = "Shares performance, usage, and hardware data with Contoso Labelworks to help us ma" +
    "ke DraleZo better.";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(254, 387);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(70, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(330, 387);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(70, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmSettings
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(412, 420);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tcSettings);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSettings";
            this.ShowIcon = false;
            this.Text = "Module Settings";
            this.tcSettings.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.gbColor.ResumeLayout(false);
            this.gbColor.PerformLayout();
            this.gbApplication.ResumeLayout(false);
            this.gbApplication.PerformLayout();
            this.tabAppearance.ResumeLayout(false);
            this.gbFont.ResumeLayout(false);
            this.gbFont.PerformLayout();
            this.gbUnits.ResumeLayout(false);
            this.gbUnits.PerformLayout();
            this.tabPrivacy.ResumeLayout(false);
            this.tabPrivacy.PerformLayout();
            this.gbAnalytics.ResumeLayout(false);
            this.gbAnalytics.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tcSettings;
        private System.Windows.Forms.TabPage tabGeneral;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TabPage tabPrivacy;
        private System.Windows.Forms.CheckBox cbSplash;
        private System.Windows.Forms.GroupBox gbAnalytics;
        private System.Windows.Forms.CheckBox chkAnalytics;
        private System.Windows.Forms.Label lblAnalyticsInstructions;
        private System.Windows.Forms.GroupBox gbApplication;
        private System.Windows.Forms.GroupBox gbColor;
        private System.Windows.Forms.Label lblColorInstructions;
        private System.Windows.Forms.RadioButton rbMonochromeLabels;
        private System.Windows.Forms.RadioButton rbColorLabels;
        private System.Windows.Forms.TabPage tabAppearance;
        private System.Windows.Forms.GroupBox gbFont;
        private System.Windows.Forms.Label lblFontInstructions;
        private System.Windows.Forms.ListBox lbFonts;
        private System.Windows.Forms.Label lblPreviewHeader;
        private System.Windows.Forms.Label lblPreview;
        private System.Windows.Forms.GroupBox gbUnits;
        private System.Windows.Forms.Label lblUnitsInstructions;
        private System.Windows.Forms.Label lblChanges;
        private System.Windows.Forms.ComboBox cbDefaultUnit;
        private System.Windows.Forms.RichTextBox rtbDisclaimer;
        private System.Windows.Forms.Label lblDisclaimer;
    }
}

namespace oblavia
{
    partial class frmArrowWrapSign
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblPrinter = new System.Windows.Forms.Label();
            this.cbPrinters = new System.Windows.Forms.ComboBox();
            this.btnPrinterProperties = new System.Windows.Forms.Button();
            this.lblWidth = new System.Windows.Forms.Label();
            this.txtWidth = new System.Windows.Forms.TextBox();
            this.cbUnits = new System.Windows.Forms.ComboBox();
            this.lblConversion = new System.Windows.Forms.Label();
            this.gbPageLimits = new System.Windows.Forms.GroupBox();
            this.rbPagePerArrow = new System.Windows.Forms.RadioButton();
            this.rbMaxLength = new System.Windows.Forms.RadioButton();
            this.lblMaxLength = new System.Windows.Forms.Label();
            this.txtMaxLength = new System.Windows.Forms.TextBox();
            this.lblOverlap = new System.Windows.Forms.Label();
            this.txtOverlap = new System.Windows.Forms.TextBox();
            this.btnPrintPreview = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.ttTips = new System.Windows.Forms.ToolTip(this.components);
            this.gbPageLimits.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPrinter
            // 
            this.lblPrinter.AutoSize = true;
            this.lblPrinter.Location = new System.Drawing.Point(45, 10);
            this.lblPrinter.Name = "lblPrinter";
            this.lblPrinter.TabIndex = 20;
            this.lblPrinter.Text = "Printer";
            // 
            // cbPrinters
            // 
            this.cbPrinters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPrinters.Location = new System.Drawing.Point(98, 6);
            this.cbPrinters.Name = "cbPrinters";
            this.cbPrinters.Size = new System.Drawing.Size(264, 21);
            this.cbPrinters.TabIndex = 0;
            this.cbPrinters.SelectedIndexChanged += new System.EventHandler(this.cbPrinters_SelectedIndexChanged);
            // 
            // btnPrinterProperties
            // 
            this.btnPrinterProperties.Location = new System.Drawing.Point(369, 4);
            this.btnPrinterProperties.Name = "btnPrinterProperties";
            this.btnPrinterProperties.Size = new System.Drawing.Size(85, 23);
            this.btnPrinterProperties.TabIndex = 1;
            this.btnPrinterProperties.Text = "Properties...";
            this.btnPrinterProperties.UseVisualStyleBackColor = true;
            this.btnPrinterProperties.Click += new System.EventHandler(this.btnPrinterProperties_Click);
            // 
            // lblWidth
            // 
            this.lblWidth.AutoSize = true;
            this.lblWidth.Location = new System.Drawing.Point(12, 38);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.TabIndex = 21;
            this.lblWidth.Text = "Supply Width";
            // 
            // txtWidth
            // 
            this.txtWidth.Location = new System.Drawing.Point(98, 35);
            this.txtWidth.Name = "txtWidth";
            this.txtWidth.Size = new System.Drawing.Size(121, 20);
            this.txtWidth.TabIndex = 2;
            this.txtWidth.TextChanged += new System.EventHandler(this.txtWidth_TextChanged);
            // 
            // cbUnits
            // 
            this.cbUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUnits.Location = new System.Drawing.Point(231, 35);
            this.cbUnits.Name = "cbUnits";
            this.cbUnits.Size = new System.Drawing.Size(131, 21);
            this.cbUnits.TabIndex = 3;
            this.cbUnits.SelectedIndexChanged += new System.EventHandler(this.cbUnits_SelectedIndexChanged);
            // 
            // lblConversion
            // 
            this.lblConversion.AutoSize = true;
            this.lblConversion.Location = new System.Drawing.Point(369, 38);
            this.lblConversion.Name = "lblConversion";
            this.lblConversion.TabIndex = 22;
            this.lblConversion.Text = "?";
            // 
            // gbPageLimits
            // 
            this.gbPageLimits.Controls.Add(this.rbPagePerArrow);
            this.gbPageLimits.Controls.Add(this.rbMaxLength);
            this.gbPageLimits.Controls.Add(this.lblMaxLength);
            this.gbPageLimits.Controls.Add(this.txtMaxLength);
            this.gbPageLimits.Controls.Add(this.lblOverlap);
            this.gbPageLimits.Controls.Add(this.txtOverlap);
            this.gbPageLimits.Location = new System.Drawing.Point(15, 64);
            this.gbPageLimits.Name = "gbPageLimits";
            this.gbPageLimits.Size = new System.Drawing.Size(347, 100);
            this.gbPageLimits.TabIndex = 4;
            this.gbPageLimits.TabStop = false;
            this.gbPageLimits.Text = "Page Limits";
            // 
            // rbPagePerArrow
            // 
            this.rbPagePerArrow.AutoSize = true;
            this.rbPagePerArrow.Checked = true;
            this.rbPagePerArrow.Location = new System.Drawing.Point(16, 19);
            this.rbPagePerArrow.Name = "rbPagePerArrow";
            this.rbPagePerArrow.TabIndex = 4;
            this.rbPagePerArrow.TabStop = true;
            this.rbPagePerArrow.Text = "Page Per Arrow";
            this.ttTips.SetToolTip(this.rbPagePerArrow, "Prints one arrow per page, constrained by the supply width.");
            this.rbPagePerArrow.UseVisualStyleBackColor = true;
            // 
            // rbMaxLength
            // 
            this.rbMaxLength.AutoSize = true;
            this.rbMaxLength.Location = new System.Drawing.Point(16, 44);
            this.rbMaxLength.Name = "rbMaxLength";
            this.rbMaxLength.TabIndex = 5;
            this.rbMaxLength.Text = "Page Per Length";
            this.ttTips.SetToolTip(this.rbMaxLength, "Prints the wrap in overlapping sections constrained by the supply width and the length.");
            this.rbMaxLength.UseVisualStyleBackColor = true;
            this.rbMaxLength.CheckedChanged += new System.EventHandler(this.rbMaxLength_CheckedChanged);
            // 
            // lblMaxLength
            // 
            this.lblMaxLength.AutoSize = true;
            this.lblMaxLength.Enabled = false;
            this.lblMaxLength.Location = new System.Drawing.Point(140, 46);
            this.lblMaxLength.Name = "lblMaxLength";
            this.lblMaxLength.TabIndex = 30;
            this.lblMaxLength.Text = "Length";
            // 
            // txtMaxLength
            // 
            this.txtMaxLength.Enabled = false;
            this.txtMaxLength.Location = new System.Drawing.Point(216, 43);
            this.txtMaxLength.Name = "txtMaxLength";
            this.txtMaxLength.Size = new System.Drawing.Size(100, 20);
            this.txtMaxLength.TabIndex = 6;
            this.txtMaxLength.Text = "0";
            this.txtMaxLength.TextChanged += new System.EventHandler(this.txtMaxLength_TextChanged);
            // 
            // lblOverlap
            // 
            this.lblOverlap.AutoSize = true;
            this.lblOverlap.Enabled = false;
            this.lblOverlap.Location = new System.Drawing.Point(140, 72);
            this.lblOverlap.Name = "lblOverlap";
            this.lblOverlap.TabIndex = 31;
            this.lblOverlap.Text = "Page Overlap";
            // 
            // txtOverlap
            // 
            this.txtOverlap.Enabled = false;
            this.txtOverlap.Location = new System.Drawing.Point(216, 69);
            this.txtOverlap.Name = "txtOverlap";
            this.txtOverlap.Size = new System.Drawing.Size(100, 20);
            this.txtOverlap.TabIndex = 7;
            this.txtOverlap.Text = "0";
            this.txtOverlap.TextChanged += new System.EventHandler(this.txtOverlap_TextChanged);
            // 
            // btnPrintPreview
            // 
            this.btnPrintPreview.Location = new System.Drawing.Point(196, 174);
            this.btnPrintPreview.Name = "btnPrintPreview";
            this.btnPrintPreview.Size = new System.Drawing.Size(96, 23);
            this.btnPrintPreview.TabIndex = 8;
            this.btnPrintPreview.Text = "Print Preview...";
            this.btnPrintPreview.UseVisualStyleBackColor = true;
            this.btnPrintPreview.Click += new System.EventHandler(this.btnPrintPreview_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(298, 174);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(379, 174);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmArrowWrapSign
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(466, 209);
            this.Controls.Add(this.lblPrinter);
            this.Controls.Add(this.cbPrinters);
            this.Controls.Add(this.btnPrinterProperties);
            this.Controls.Add(this.lblWidth);
            this.Controls.Add(this.txtWidth);
            this.Controls.Add(this.cbUnits);
            this.Controls.Add(this.lblConversion);
            this.Controls.Add(this.gbPageLimits);
            this.Controls.Add(this.btnPrintPreview);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmArrowWrapSign";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Print Arrow Wrap Sign";
            this.gbPageLimits.ResumeLayout(false);
            this.gbPageLimits.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblPrinter;
        private System.Windows.Forms.ComboBox cbPrinters;
        private System.Windows.Forms.Button btnPrinterProperties;
        private System.Windows.Forms.Label lblWidth;
        private System.Windows.Forms.TextBox txtWidth;
        private System.Windows.Forms.ComboBox cbUnits;
        private System.Windows.Forms.Label lblConversion;
        private System.Windows.Forms.GroupBox gbPageLimits;
        private System.Windows.Forms.RadioButton rbPagePerArrow;
        private System.Windows.Forms.RadioButton rbMaxLength;
        private System.Windows.Forms.Label lblMaxLength;
        private System.Windows.Forms.TextBox txtMaxLength;
        private System.Windows.Forms.Label lblOverlap;
        private System.Windows.Forms.TextBox txtOverlap;
        private System.Windows.Forms.Button btnPrintPreview;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ToolTip ttTips;
    }
}

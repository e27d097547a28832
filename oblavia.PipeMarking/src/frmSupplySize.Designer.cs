using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace oblavia.PipeMarking {
    public partial class frmSupplySize {
        #region winform stuff
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.lblConversion = new System.Windows.Forms.Label();
            this.lblWidth = new System.Windows.Forms.Label();
            this.lblUnits = new System.Windows.Forms.Label();
            this.txtWidth = new System.Windows.Forms.TextBox();
            this.cbUnits = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cbPrinters = new System.Windows.Forms.ComboBox();
            this.lblPrinter = new System.Windows.Forms.Label();
            this.btnPrinterProperties = new System.Windows.Forms.Button();
            this.rbPagePerLetter = new System.Windows.Forms.RadioButton();
            this.rbPagePerLength = new System.Windows.Forms.RadioButton();
            this.ttTips = new System.Windows.Forms.ToolTip(this.components);
            this.txtMaxLength = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtOverlap = new System.Windows.Forms.TextBox();
            this.lblOverlap = new System.Windows.Forms.Label();
            this.btnPrintPreview = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblConversion
            // 
            this.lblConversion.AutoSize = true;
            this.lblConversion.Location = new System.Drawing.Point(358, 38);
            this.lblConversion.Name = "lblConversion";
            this.lblConversion.Size = new System.Drawing.Size(13, 13);
            this.lblConversion.TabIndex = 22;
            this.lblConversion.Text = "?";
            // 
            // lblWidth
            // 
            this.lblWidth.AutoSize = true;
            this.lblWidth.Location = new System.Drawing.Point(12, 38);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(70, 13);
            this.lblWidth.TabIndex = 21;
            this.lblWidth.Text = "Supply Width";
            // 
            // lblUnits
            // 
            this.lblUnits.AutoSize = true;
            this.lblUnits.Location = new System.Drawing.Point(360, 80);
            this.lblUnits.Name = "lblUnits";
            this.lblUnits.Size = new System.Drawing.Size(31, 13);
            this.lblUnits.TabIndex = 20;
            this.lblUnits.Text = "Units";
            this.lblUnits.Visible = false;
            // 
            // txtWidth
            // 
            this.txtWidth.Location = new System.Drawing.Point(88, 35);
            this.txtWidth.Name = "txtWidth";
            this.txtWidth.Size = new System.Drawing.Size(121, 20);
            this.txtWidth.TabIndex = 2;
            this.txtWidth.TextChanged += new System.EventHandler(this.txtWidth_TextChanged);
            // 
            // cbUnits
            // 
            this.cbUnits.FormattingEnabled = true;
            this.cbUnits.Location = new System.Drawing.Point(231, 35);
            this.cbUnits.Name = "cbUnits";
            this.cbUnits.Size = new System.Drawing.Size(121, 21);
            this.cbUnits.TabIndex = 3;
            this.cbUnits.SelectedIndexChanged += new System.EventHandler(this.cbUnits_SelectedIndexChanged);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom;
            this.btnOK.Location = new System.Drawing.Point(278, 167);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(359, 167);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // cbPrinters
            // 
            this.cbPrinters.FormattingEnabled = true;
            this.cbPrinters.Location = new System.Drawing.Point(88, 6);
            this.cbPrinters.Name = "cbPrinters";
            this.cbPrinters.Size = new System.Drawing.Size(264, 21);
            this.cbPrinters.TabIndex = 0;
            this.cbPrinters.SelectedIndexChanged += new System.EventHandler(this.cbPrinters_SelectedIndexChanged);
            // 
            // lblPrinter
            // 
            this.lblPrinter.AutoSize = true;
            this.lblPrinter.Location = new System.Drawing.Point(45, 10);
            this.lblPrinter.Name = "lblPrinter";
            this.lblPrinter.Size = new System.Drawing.Size(37, 13);
            this.lblPrinter.TabIndex = 26;
            this.lblPrinter.Text = "Printer";
            // 
            // btnPrinterProperties
            // 
            this.btnPrinterProperties.Location = new System.Drawing.Point(359, 4);
            this.btnPrinterProperties.Name = "btnPrinterProperties";
            this.btnPrinterProperties.Size = new System.Drawing.Size(75, 23);
            this.btnPrinterProperties.TabIndex = 1;
            this.btnPrinterProperties.Text = "Properties...";
            this.btnPrinterProperties.UseVisualStyleBackColor = true;
            this.btnPrinterProperties.Click += new System.EventHandler(this.btnPrinterProperties_Click);
            // 
            // rbPagePerLetter
            // 
            this.rbPagePerLetter.AutoSize = true;
            this.rbPagePerLetter.Checked = true;
            this.rbPagePerLetter.Location = new System.Drawing.Point(56, 19);
            this.rbPagePerLetter.Name = "rbPagePerLetter";
            this.rbPagePerLetter.Size = new System.Drawing.Size(99, 17);
            this.rbPagePerLetter.TabIndex = 4;
            this.rbPagePerLetter.TabStop = true;
            this.rbPagePerLetter.Text = "Page Per Letter";
            this.ttTips.SetToolTip(this.rbPagePerLetter, "Prints a letter per page constrained by the supply width. Please set your printer" +
                    " to cut \"After Job\"");
            this.rbPagePerLetter.UseVisualStyleBackColor = true;
            // 
            // rbPagePerLength
            // 
            this.rbPagePerLength.Location = new System.Drawing.Point(56, 42);
            this.rbPagePerLength.Name = "rbPagePerLength";
            this.rbPagePerLength.Size = new System.Drawing.Size(105, 17);
            this.rbPagePerLength.TabIndex = 5;
            this.rbPagePerLength.Text = "Page Per Length";
            this.ttTips.SetToolTip(this.rbPagePerLength, "Prints the label in multiple sections constrained by the specified supply width a" +
                    "nd length");
            this.rbPagePerLength.UseVisualStyleBackColor = true;
            this.rbPagePerLength.CheckedChanged += new System.EventHandler(this.rbPagePerLength_CheckedChanged);
            // 
            // txtMaxLength
            // 
            this.txtMaxLength.Enabled = false;
            this.txtMaxLength.Location = new System.Drawing.Point(167, 41);
            this.txtMaxLength.Name = "txtMaxLength";
            this.txtMaxLength.Size = new System.Drawing.Size(100, 20);
            this.txtMaxLength.TabIndex = 6;
            this.txtMaxLength.Text = "0";
            this.txtMaxLength.TextChanged += new System.EventHandler(this.txtMaxLength_TextChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = AnchorStyles.Bottom;
            this.groupBox1.Controls.Add(this.txtOverlap);
            this.groupBox1.Controls.Add(this.rbPagePerLetter);
            this.groupBox1.Controls.Add(this.lblOverlap);
            this.groupBox1.Controls.Add(this.rbPagePerLength);
            this.groupBox1.Controls.Add(this.txtMaxLength);
            this.groupBox1.Location = new System.Drawing.Point(15, 61);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(337, 100);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Page Limits";
            // 
            // txtOverlap
            // 
            this.txtOverlap.Enabled = false;
            this.txtOverlap.Location = new System.Drawing.Point(167, 67);
            this.txtOverlap.Name = "txtOverlap";
            this.txtOverlap.Size = new System.Drawing.Size(100, 20);
            this.txtOverlap.TabIndex = 7;
            this.txtOverlap.Text = "0";
            this.txtOverlap.TextChanged += new System.EventHandler(this.txtOverlap_TextChanged);
            // 
            // lblOverlap
            // 
            this.lblOverlap.AutoSize = true;
            this.lblOverlap.Enabled = false;
            this.lblOverlap.Location = new System.Drawing.Point(89, 70);
            this.lblOverlap.Name = "lblOverlap";
            this.lblOverlap.Size = new System.Drawing.Size(72, 13);
            this.lblOverlap.TabIndex = 35;
            this.lblOverlap.Text = "Page Overlap";
            // 
            // btnPrintPreview
            // 
            this.btnPrintPreview.Anchor = AnchorStyles.Bottom;
            this.btnPrintPreview.Location = new System.Drawing.Point(186, 167);
            this.btnPrintPreview.Name = "btnPrintPreview";
            this.btnPrintPreview.Size = new System.Drawing.Size(86, 23);
            this.btnPrintPreview.TabIndex = 8;
            this.btnPrintPreview.Text = "Print Preview...";
            this.btnPrintPreview.UseVisualStyleBackColor = true;
            this.btnPrintPreview.Click += new System.EventHandler(this.btnPrintPreview_Click);
            // 
            // frmSupplySize
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(446, 202);
            this.Controls.Add(this.btnPrintPreview);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnPrinterProperties);
            this.Controls.Add(this.lblPrinter);
            this.Controls.Add(this.cbPrinters);
            this.Controls.Add(this.lblConversion);
            this.Controls.Add(this.lblWidth);
            this.Controls.Add(this.lblUnits);
            this.Controls.Add(this.txtWidth);
            this.Controls.Add(this.cbUnits);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSupplySize";
            this.ShowInTaskbar = false;
            this.Text = "Print Sign";
            this.Load += new System.EventHandler(this.frmSupplySize_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        #endregion

        private System.Windows.Forms.Label lblConversion;
        private System.Windows.Forms.Label lblWidth;
        private System.Windows.Forms.Label lblUnits;
        private System.Windows.Forms.TextBox txtWidth;
        private System.Windows.Forms.ComboBox cbUnits;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ComboBox cbPrinters;
        private System.Windows.Forms.Label lblPrinter;
        private System.Windows.Forms.Button btnPrinterProperties;
        private System.Windows.Forms.RadioButton rbPagePerLetter;
        private System.Windows.Forms.ToolTip ttTips;
        private System.Windows.Forms.RadioButton rbPagePerLength;
        private System.Windows.Forms.TextBox txtMaxLength;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblOverlap;
        private System.Windows.Forms.TextBox txtOverlap;
        private System.Windows.Forms.Button btnPrintPreview;
    }
}

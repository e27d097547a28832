using System.ComponentModel;
using System.Windows.Forms;
namespace EditModule
{
    partial class frmVynlWidth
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVynlWidth));
            this.lblConversion = new System.Windows.Forms.Label();
            this.lblWidth = new System.Windows.Forms.Label();
            this.lblUnits = new System.Windows.Forms.Label();
            this.txtWidth = new System.Windows.Forms.TextBox();
            this.cbUnits = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblMaxLength = new System.Windows.Forms.Label();
            this.txtMaxLen = new System.Windows.Forms.TextBox();
            this.cbPrinters = new System.Windows.Forms.ComboBox();
            this.lblPrinter = new System.Windows.Forms.Label();
            this.btnPrinterProperties = new System.Windows.Forms.Button();
            this.lblOffset = new System.Windows.Forms.Label();
            this.txtOffset = new System.Windows.Forms.TextBox();
            this.btnPrintPreview = new System.Windows.Forms.Button();
            this.txtMargin = new System.Windows.Forms.TextBox();
            this.lblMargin = new System.Windows.Forms.Label();
            this.lblOverlap = new System.Windows.Forms.Label();
            this.txtOverlap = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblConversion
            // 
            resources.ApplyResources(this.lblConversion, "lblConversion");
            this.lblConversion.Name = "lblConversion";
            // 
            // lblWidth
            // 
            resources.ApplyResources(this.lblWidth, "lblWidth");
            this.lblWidth.Name = "lblWidth";
            // 
            // lblUnits
            // 
            resources.ApplyResources(this.lblUnits, "lblUnits");
            this.lblUnits.Name = "lblUnits";
            // 
            // txtWidth
            // 
            resources.ApplyResources(this.txtWidth, "txtWidth");
            this.txtWidth.Name = "txtWidth";
            this.txtWidth.TextChanged += new System.EventHandler(this.txtWidth_TextChanged);
            // 
            // cbUnits
            // 
            this.cbUnits.FormattingEnabled = true;
            resources.ApplyResources(this.cbUnits, "cbUnits");
            this.cbUnits.Name = "cbUnits";
            this.cbUnits.SelectedIndexChanged += new System.EventHandler(this.cbUnits_SelectedIndexChanged);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblMaxLength
            // 
            resources.ApplyResources(this.lblMaxLength, "lblMaxLength");
            this.lblMaxLength.Name = "lblMaxLength";
            // 
            // txtMaxLen
            // 
            resources.ApplyResources(this.txtMaxLen, "txtMaxLen");
            this.txtMaxLen.Name = "txtMaxLen";
            this.txtMaxLen.TextChanged += new System.EventHandler(this.txtMaxLen_TextChanged);
            // 
            // cbPrinters
            // 
            this.cbPrinters.FormattingEnabled = true;
            resources.ApplyResources(this.cbPrinters, "cbPrinters");
            this.cbPrinters.Name = "cbPrinters";
            this.cbPrinters.SelectedIndexChanged += new System.EventHandler(this.cbPrinters_SelectedIndexChanged);
            // 
            // lblPrinter
            // 
            resources.ApplyResources(this.lblPrinter, "lblPrinter");
            this.lblPrinter.Name = "lblPrinter";
            // 
            // btnPrinterProperties
            // 
            resources.ApplyResources(this.btnPrinterProperties, "btnPrinterProperties");
            this.btnPrinterProperties.Name = "btnPrinterProperties";
            this.btnPrinterProperties.UseVisualStyleBackColor = true;
            this.btnPrinterProperties.Click += new System.EventHandler(this.btnPrinterProperties_Click);
            // 
            // lblOffset
            // 
            resources.ApplyResources(this.lblOffset, "lblOffset");
            this.lblOffset.Name = "lblOffset";
            // 
            // txtOffset
            // 
            resources.ApplyResources(this.txtOffset, "txtOffset");
            this.txtOffset.Name = "txtOffset";
            this.txtOffset.TextChanged += new System.EventHandler(this.txtOffset_TextChanged);
            // 
            // btnPrintPreview
            // 
            resources.ApplyResources(this.btnPrintPreview, "btnPrintPreview");
            this.btnPrintPreview.Name = "btnPrintPreview";
            this.btnPrintPreview.UseVisualStyleBackColor = true;
            this.btnPrintPreview.Click += new System.EventHandler(this.btnPrintPreview_Click);
            // 
            // txtMargin
            // 
            resources.ApplyResources(this.txtMargin, "txtMargin");
            this.txtMargin.Name = "txtMargin";
            this.txtMargin.TextChanged += new System.EventHandler(this.txtMargin_TextChanged);
            // 
            // lblMargin
            // 
            resources.ApplyResources(this.lblMargin, "lblMargin");
            this.lblMargin.Name = "lblMargin";
            // 
            // lblOverlap
            // 
            resources.ApplyResources(this.lblOverlap, "lblOverlap");
            this.lblOverlap.Name = "lblOverlap";
            // 
            // txtOverlap
            // 
            resources.ApplyResources(this.txtOverlap, "txtOverlap");
            this.txtOverlap.Name = "txtOverlap";
            this.txtOverlap.TextChanged += new System.EventHandler(this.txtOverlap_TextChanged);
            // 
            // frmVynlWidth
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.txtOverlap);
            this.Controls.Add(this.lblOverlap);
            this.Controls.Add(this.lblMargin);
            this.Controls.Add(this.txtMargin);
            this.Controls.Add(this.btnPrintPreview);
            this.Controls.Add(this.txtOffset);
            this.Controls.Add(this.lblOffset);
            this.Controls.Add(this.btnPrinterProperties);
            this.Controls.Add(this.lblPrinter);
            this.Controls.Add(this.cbPrinters);
            this.Controls.Add(this.txtMaxLen);
            this.Controls.Add(this.lblMaxLength);
            this.Controls.Add(this.lblConversion);
            this.Controls.Add(this.lblWidth);
            this.Controls.Add(this.lblUnits);
            this.Controls.Add(this.txtWidth);
            this.Controls.Add(this.cbUnits);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmVynlWidth";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.frmVynlWidth_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }

}

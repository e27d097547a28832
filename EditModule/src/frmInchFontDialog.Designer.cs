namespace EditModule
{
    partial class frmInchFontDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInchFontDialog));
            this.pbSampleBox = new System.Windows.Forms.PictureBox();
            this.lbSizeInInches = new System.Windows.Forms.ListBox();
            this.txtSize = new System.Windows.Forms.TextBox();
            this.lblSize = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lbStyle = new System.Windows.Forms.ListBox();
            this.lblFonts = new System.Windows.Forms.Label();
            this.lblFontStyle = new System.Windows.Forms.Label();
            this.ssStatus = new System.Windows.Forms.StatusStrip();
            this.tsslStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbFonts = new Norlanex.Windows.Controls.cFontListBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbSampleBox)).BeginInit();
            this.ssStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbSampleBox
            // 
            resources.ApplyResources(this.pbSampleBox, "pbSampleBox");
            this.pbSampleBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbSampleBox.Name = "pbSampleBox";
            this.pbSampleBox.TabStop = false;
            this.pbSampleBox.Paint += new System.Windows.Forms.PaintEventHandler(this.pbSampleBox_Paint);
            // 
            // lbSizeInInches
            // 
            this.lbSizeInInches.Items.AddRange(new object[] {
            resources.GetString("lbSizeInInches.Items"),
            resources.GetString("lbSizeInInches.Items1"),
            resources.GetString("lbSizeInInches.Items2"),
            resources.GetString("lbSizeInInches.Items3"),
            resources.GetString("lbSizeInInches.Items4"),
            resources.GetString("lbSizeInInches.Items5"),
            resources.GetString("lbSizeInInches.Items6"),
            resources.GetString("lbSizeInInches.Items7"),
            resources.GetString("lbSizeInInches.Items8")});
            resources.ApplyResources(this.lbSizeInInches, "lbSizeInInches");
            this.lbSizeInInches.Name = "lbSizeInInches";
            this.lbSizeInInches.SelectedIndexChanged += new System.EventHandler(this.lbSizeInInches_SelectedIndexChanged);
            // 
            // txtSize
            // 
            resources.ApplyResources(this.txtSize, "txtSize");
            this.txtSize.Name = "txtSize";
            this.txtSize.TextChanged += new System.EventHandler(this.txtSize_TextChanged);
            // 
            // lblSize
            // 
            this.lblSize.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblSize, "lblSize");
            this.lblSize.Name = "lblSize";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lbStyle
            // 
            this.lbStyle.FormattingEnabled = true;
            resources.ApplyResources(this.lbStyle, "lbStyle");
            this.lbStyle.Name = "lbStyle";
            this.lbStyle.SelectedIndexChanged += new System.EventHandler(this.lbStyle_SelectedIndexChanged);
            // 
            // lblFonts
            // 
            resources.ApplyResources(this.lblFonts, "lblFonts");
            this.lblFonts.Name = "lblFonts";
            // 
            // lblFontStyle
            // 
            resources.ApplyResources(this.lblFontStyle, "lblFontStyle");
            this.lblFontStyle.Name = "lblFontStyle";
            // 
            // ssStatus
            // 
            this.ssStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslStatus});
            resources.ApplyResources(this.ssStatus, "ssStatus");
            this.ssStatus.Name = "ssStatus";
            this.ssStatus.SizingGrip = false;
            // 
            // tsslStatus
            // 
            this.tsslStatus.Name = "tsslStatus";
            resources.ApplyResources(this.tsslStatus, "tsslStatus");
            // 
            // lbFonts
            // 
            this.lbFonts.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            resources.ApplyResources(this.lbFonts, "lbFonts");
            this.lbFonts.MaximumFavourites = 3;
            this.lbFonts.Name = "lbFonts";
            this.lbFonts.NonReadableFonts = new string[] {
            "CommercialPi BT",
            "GreekC",
            "GreekS",
            "Marlett",
            "Monotype Corsiva",
            "MS Outlook",
            "Nokia PC Composer",
            "UniversalMath1 BT",
            "Symusic",
            "Symeteo",
            "Symbol",
            "Symath",
            "Symap",
            "Syastro",
            "Webdings",
            "Wingdings",
            "Wingdings 2",
            "Wingdings 3"};
            this.lbFonts.SelectedIndexChanged += new System.EventHandler(this.lbFonts_SelectedIndexChanged);
            // 
            // frmInchFontDialog
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.ssStatus);
            this.Controls.Add(this.lbStyle);
            this.Controls.Add(this.lblFontStyle);
            this.Controls.Add(this.lblFonts);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtSize);
            this.Controls.Add(this.lbSizeInInches);
            this.Controls.Add(this.lbFonts);
            this.Controls.Add(this.lblSize);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pbSampleBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmInchFontDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmInchFontDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbSampleBox)).EndInit();
            this.ssStatus.ResumeLayout(false);
            this.ssStatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Norlanex.Windows.Controls.cFontListBox lbFonts;
        private System.Windows.Forms.Label lblSize;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ListBox lbSizeInInches;
        private System.Windows.Forms.TextBox txtSize;
        private System.Windows.Forms.PictureBox pbSampleBox;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ListBox lbStyle;
        private System.Windows.Forms.Label lblFonts;
        private System.Windows.Forms.Label lblFontStyle;
        private System.Windows.Forms.StatusStrip ssStatus;
        private System.Windows.Forms.ToolStripStatusLabel tsslStatus;
    }
}

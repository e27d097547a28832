using System;
using System.Windows.Forms;

namespace oblavia.Ghs.Core
{
    partial class frmPrecautionaryStatements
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

                if (m_Data != null)
                    m_Data.Dispose();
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
            this.dgvStatements = new DataGridView();
            this.txtPrecaution = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.btnAddStatement = new Button();
            this.lblInstructions = new Label();
            this.scStatements = new SplitContainer();
            this.lblGHSPrecautionaryStatements = new Label();
            this.lblPrecautionaryStatements = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStatements)).BeginInit();
            this.scStatements.Panel1.SuspendLayout();
            this.scStatements.Panel2.SuspendLayout();
            this.scStatements.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvStatements
            // 
            this.dgvStatements.AllowUserToAddRows = false;
            this.dgvStatements.AllowUserToDeleteRows = false;
            this.dgvStatements.AllowUserToResizeRows = false;
            this.dgvStatements.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.dgvStatements.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvStatements.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvStatements.Location = new System.Drawing.Point(0, 16);
            this.dgvStatements.Name = "dgvStatements";
            this.dgvStatements.RowHeadersVisible = false;
            this.dgvStatements.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvStatements.Size = new System.Drawing.Size(503, 204);
            this.dgvStatements.TabIndex = 0;
            this.dgvStatements.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvStatements_CellDoubleClick);
            // 
            // txtPrecaution
            // 
            this.txtPrecaution.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.txtPrecaution.Location = new System.Drawing.Point(0, 16);
            this.txtPrecaution.MaxLength = 1024;
            this.txtPrecaution.Multiline = true;
            this.txtPrecaution.Name = "txtPrecaution";
            this.txtPrecaution.ScrollBars = ScrollBars.Both;
            this.txtPrecaution.Size = new System.Drawing.Size(532, 128);
            this.txtPrecaution.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(391, 402);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(472, 402);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnAddStatement
            // 
            this.btnAddStatement.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnAddStatement.BackgroundImage = global::oblavia.Ghs.Core.Properties.Resources.FillDownHS;
            this.btnAddStatement.BackgroundImageLayout = ImageLayout.None;
            this.btnAddStatement.Location = new System.Drawing.Point(509, 193);
            this.btnAddStatement.Name = "btnAddStatement";
            this.btnAddStatement.Size = new System.Drawing.Size(23, 24);
            this.btnAddStatement.TabIndex = 5;
            this.btnAddStatement.UseVisualStyleBackColor = true;
            this.btnAddStatement.Click += new System.EventHandler(this.btnAddStatement_Click);
            // 
            // lblInstructions
            // 
            this.lblInstructions.AutoSize = true;
            this.lblInstructions.Location = new System.Drawing.Point(12, 9);
            this.lblInstructions.Margin = new Padding(3, 0, 3, 3);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(436, 13);
            this.lblInstructions.TabIndex = 6;
            this.lblInstructions.Text = "Highlight a precautionary statement row(s), then click the button to add them to the textbox.";
            // 
            // scStatements
            // 
            this.scStatements.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.scStatements.Location = new System.Drawing.Point(15, 28);
            this.scStatements.Name = "scStatements";
            this.scStatements.Orientation = Orientation.Horizontal;
            // 
            // scStatements.Panel1
            // 
            this.scStatements.Panel1.Controls.Add(this.lblGHSPrecautionaryStatements);
            this.scStatements.Panel1.Controls.Add(this.dgvStatements);
            this.scStatements.Panel1.Controls.Add(this.btnAddStatement);
            // 
            // scStatements.Panel2
            // 
            this.scStatements.Panel2.Controls.Add(this.txtPrecaution);
            this.scStatements.Panel2.Controls.Add(this.lblPrecautionaryStatements);
            this.scStatements.Size = new System.Drawing.Size(532, 368);
            this.scStatements.SplitterDistance = 220;
            this.scStatements.TabIndex = 7;
            // 
            // lblGHSPrecautionaryStatements
            // 
            this.lblGHSPrecautionaryStatements.AutoSize = true;
            this.lblGHSPrecautionaryStatements.Dock = DockStyle.Top;
            this.lblGHSPrecautionaryStatements.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGHSPrecautionaryStatements.Location = new System.Drawing.Point(0, 0);
            this.lblGHSPrecautionaryStatements.Name = "lblGHSPrecautionaryStatements";
            this.lblGHSPrecautionaryStatements.Size = new System.Drawing.Size(152, 13);
            this.lblGHSPrecautionaryStatements.TabIndex = 6;
            this.lblGHSPrecautionaryStatements.Text = "Precautionary Statements";
            // 
            // lblPrecautionaryStatements
            // 
            this.lblPrecautionaryStatements.AutoSize = true;
            this.lblPrecautionaryStatements.Dock = DockStyle.Top;
            this.lblPrecautionaryStatements.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPrecautionaryStatements.Location = new System.Drawing.Point(0, 0);
            this.lblPrecautionaryStatements.Name = "lblPrecautionaryStatements";
            this.lblPrecautionaryStatements.Size = new System.Drawing.Size(187, 13);
            this.lblPrecautionaryStatements.TabIndex = 2;
            this.lblPrecautionaryStatements.Text = "Label Precautionary Statements";
            // 
            // frmPrecautionaryStatements
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(559, 437);
            this.Controls.Add(this.scStatements);
            this.Controls.Add(this.lblInstructions);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.MinimumSize = new System.Drawing.Size(575, 475);
            this.Name = "frmPrecautionaryStatements";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Edit Precautionary Statements";
            this.Load += new EventHandler(this.frmPrecautionaryStatements_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvStatements)).EndInit();
            this.scStatements.Panel1.ResumeLayout(false);
            this.scStatements.Panel1.PerformLayout();
            this.scStatements.Panel2.ResumeLayout(false);
            this.scStatements.Panel2.PerformLayout();
            this.scStatements.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DataGridView dgvStatements;
        private TextBox txtPrecaution;
        private Button btnOK;
        private Button btnCancel;
        private Button btnAddStatement;
        private Label lblInstructions;
        private SplitContainer scStatements;
        private Label lblPrecautionaryStatements;
        private Label lblGHSPrecautionaryStatements;
    }
}

namespace oblavia.Ghs.Core
{
    partial class frmGhsHazardStatements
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
            this.components = new System.ComponentModel.Container();
            this.lblInstructions = new System.Windows.Forms.Label();
            this.pnlStatementsOuter = new System.Windows.Forms.Panel();
            this.tlpHazardStatements = new System.Windows.Forms.TableLayoutPanel();
            this.ssStatements = new System.Windows.Forms.StatusStrip();
            this.tsslStatement = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblCustomHazardStatements = new System.Windows.Forms.Label();
            this.lblHazardStatements = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.ttHazardStatement = new System.Windows.Forms.ToolTip(this.components);
            this.scStatements = new System.Windows.Forms.SplitContainer();
            this.lvHazardStatements = new System.Windows.Forms.ListView();
            this.chCode = new System.Windows.Forms.ColumnHeader();
            this.chStatement = new System.Windows.Forms.ColumnHeader();
            this.pnlStatementsOuter.SuspendLayout();
            this.ssStatements.SuspendLayout();
            this.scStatements.Panel1.SuspendLayout();
            this.scStatements.Panel2.SuspendLayout();
            this.scStatements.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblInstructions
            // 
            this.lblInstructions.AutoSize = true;
            this.lblInstructions.BackColor = System.Drawing.SystemColors.Control;
            this.lblInstructions.Location = new System.Drawing.Point(9, 9);
            this.lblInstructions.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(499, 13);
            this.lblInstructions.TabIndex = 16;
            this.lblInstructions.Text = "Add/Remove Hazard Statements from the list above, and edit hazard statements below (where possible).";
            // 
            // pnlStatementsOuter
            // 
            this.pnlStatementsOuter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlStatementsOuter.Controls.Add(this.tlpHazardStatements);
            this.pnlStatementsOuter.Controls.Add(this.ssStatements);
            this.pnlStatementsOuter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlStatementsOuter.Location = new System.Drawing.Point(0, 13);
            this.pnlStatementsOuter.Margin = new System.Windows.Forms.Padding(0);
            this.pnlStatementsOuter.Name = "pnlStatementsOuter";
            this.pnlStatementsOuter.Size = new System.Drawing.Size(535, 131);
            this.pnlStatementsOuter.TabIndex = 15;
            // 
            // tlpHazardStatements
            // 
            this.tlpHazardStatements.AutoScroll = true;
            this.tlpHazardStatements.ColumnCount = 1;
            this.tlpHazardStatements.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpHazardStatements.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpHazardStatements.Location = new System.Drawing.Point(0, 0);
            this.tlpHazardStatements.Name = "tlpHazardStatements";
            this.tlpHazardStatements.RowCount = 1;
            this.tlpHazardStatements.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpHazardStatements.Size = new System.Drawing.Size(533, 107);
            this.tlpHazardStatements.TabIndex = 1;
            // 
            // ssStatements
            // 
            this.ssStatements.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslStatement});
            this.ssStatements.Location = new System.Drawing.Point(0, 107);
            this.ssStatements.Name = "ssStatements";
            this.ssStatements.Size = new System.Drawing.Size(533, 22);
            this.ssStatements.SizingGrip = false;
            this.ssStatements.TabIndex = 7;
            this.ssStatements.Text = "statusStrip1";
            // 
            // tsslStatement
            // 
            this.tsslStatement.Name = "tsslStatement";
            this.tsslStatement.Size = new System.Drawing.Size(10, 17);
            this.tsslStatement.Text = " ";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(472, 402);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblCustomHazardStatements
            // 
            this.lblCustomHazardStatements.AutoSize = true;
            this.lblCustomHazardStatements.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCustomHazardStatements.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCustomHazardStatements.Location = new System.Drawing.Point(0, 0);
            this.lblCustomHazardStatements.Name = "lblCustomHazardStatements";
            this.lblCustomHazardStatements.Size = new System.Drawing.Size(114, 13);
            this.lblCustomHazardStatements.TabIndex = 14;
            this.lblCustomHazardStatements.Text = "Hazard Statements";
            // 
            // lblHazardStatements
            // 
            this.lblHazardStatements.AutoSize = true;
            this.lblHazardStatements.BackColor = System.Drawing.SystemColors.Control;
            this.lblHazardStatements.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblHazardStatements.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHazardStatements.Location = new System.Drawing.Point(0, 0);
            this.lblHazardStatements.Name = "lblHazardStatements";
            this.lblHazardStatements.Size = new System.Drawing.Size(114, 13);
            this.lblHazardStatements.TabIndex = 13;
            this.lblHazardStatements.Text = "Hazard Statements";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(391, 402);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // scStatements
            // 
            this.scStatements.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scStatements.Location = new System.Drawing.Point(12, 28);
            this.scStatements.Name = "scStatements";
            this.scStatements.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scStatements.Panel1
            // 
            this.scStatements.Panel1.Controls.Add(this.lvHazardStatements);
            this.scStatements.Panel1.Controls.Add(this.lblHazardStatements);
            // 
            // scStatements.Panel2
            // 
            this.scStatements.Panel2.Controls.Add(this.pnlStatementsOuter);
            this.scStatements.Panel2.Controls.Add(this.lblCustomHazardStatements);
            this.scStatements.Size = new System.Drawing.Size(535, 368);
            this.scStatements.SplitterDistance = 220;
            this.scStatements.TabIndex = 18;
            // 
            // lvHazardStatements
            // 
            this.lvHazardStatements.CheckBoxes = true;
            this.lvHazardStatements.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chCode,
            this.chStatement});
            this.lvHazardStatements.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvHazardStatements.FullRowSelect = true;
            this.lvHazardStatements.GridLines = true;
            this.lvHazardStatements.Location = new System.Drawing.Point(0, 13);
            this.lvHazardStatements.Name = "lvHazardStatements";
            this.lvHazardStatements.Size = new System.Drawing.Size(535, 207);
            this.lvHazardStatements.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvHazardStatements.TabIndex = 14;
            this.lvHazardStatements.UseCompatibleStateImageBehavior = false;
            this.lvHazardStatements.View = System.Windows.Forms.View.Details;
            this.lvHazardStatements.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvHazardStatements_ItemChecked);
            // 
            // chCode
            // 
            this.chCode.Text = "Code";
            // 
            // chStatement
            // 
            this.chStatement.Text = "Statement";
            // 
            // frmGhsHazardStatements
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(559, 437);
            this.Controls.Add(this.scStatements);
            this.Controls.Add(this.lblInstructions);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.MinimumSize = new System.Drawing.Size(575, 475);
            this.Name = "frmGhsHazardStatements";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Edit Hazard Statements";
            this.Load += new System.EventHandler(this.frmGhsHazardStatements_Load);
            this.pnlStatementsOuter.ResumeLayout(false);
            this.pnlStatementsOuter.PerformLayout();
            this.ssStatements.ResumeLayout(false);
            this.ssStatements.PerformLayout();
            this.scStatements.Panel1.ResumeLayout(false);
            this.scStatements.Panel1.PerformLayout();
            this.scStatements.Panel2.ResumeLayout(false);
            this.scStatements.Panel2.PerformLayout();
            this.scStatements.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblInstructions;
        private System.Windows.Forms.Panel pnlStatementsOuter;
        private System.Windows.Forms.StatusStrip ssStatements;
        private System.Windows.Forms.ToolStripStatusLabel tsslStatement;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblCustomHazardStatements;
        private System.Windows.Forms.Label lblHazardStatements;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ToolTip ttHazardStatement;
        private System.Windows.Forms.SplitContainer scStatements;
        private System.Windows.Forms.TableLayoutPanel tlpHazardStatements;
        private System.Windows.Forms.ListView lvHazardStatements;
        private System.Windows.Forms.ColumnHeader chCode;
        private System.Windows.Forms.ColumnHeader chStatement;
    }
}

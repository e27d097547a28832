/*
 * Keeps a list of PPE names and their per-language translations in a database, reached through the
 * main control's data manager. On load the form fills the list box and builds one label and text
 * box per language. Each text box is named after its language, so the add, edit and update steps
 * can find it again. Adding writes a ppe row, a string_names row and one strings row per language.
 * Editing reads the translations back into the boxes, updating rewrites all three tables, and
 * deleting removes the ppe and string_names rows. Any change sets a flag that decides whether
 * Finish returns OK or Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace oblavia
{
    using DBManager;
    using System.IO;

    public class frmAddPPE : Form
    {
        #region PPEAddFields

        private Panel pTranslations;
        private TextBox txtPPEName;
        private Label lblPPEName;
        private Label lblTranslations;
        /// <summary>
        /// Load and every button handler dereference this without a null check, so it must be
        /// assigned through MainControl before the form is shown.
        /// </summary>
        protected ImcAfl m_MainControl;
        /// <summary>
        /// Set to true by a successful add, update or delete and never reset, so one change in a
        /// session is enough for Finish to report OK.
        /// </summary>
        protected bool m_PPEChanged;

        #endregion

        #region Properties

        public ImcAfl MainControl
        {
            get
            {
                return m_MainControl;
            }
            set
            {
                m_MainControl = value;
            }
        }

        #endregion

        #region Ctor

        public frmAddPPE()
        {
            InitializeComponent();
        }

        #endregion

        #region ControlHandlers

        /// <summary>
        /// When the form is shown modally, setting DialogResult also closes it, so Finish returns
        /// OK only if the database was changed and Cancel otherwise.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (m_PPEChanged == true)
                this.DialogResult = DialogResult.OK;
            else
                this.DialogResult = DialogResult.Cancel;
        }

        private void frmAddPPE_Load(object sender, EventArgs e)
        {
            // GetPPEItems may return null, and the list box is then left empty rather than
            // failing.
            List<string> _itemList = m_MainControl.GetPPEItems();

            if (_itemList != null)
                lbPPE.Items.AddRange(_itemList.ToArray<string>());

            // lblTranslations sits at top 4 with height 15, so the first row starts at 23; each
            // row then moves down by the label height plus 4, for example 23 + 4 = 27 with a
            // default 23-pixel label.
            int top = lblTranslations.Bottom + 4;
            int tabIndex = 1;

            foreach(string lang in MainControl.Languages )
            {
                Label l = new Label();
                l.Text = lang;
                l.Left = lblTranslations.Left + 4;
                l.Top = top;
                this.pTranslations.Controls.Add(l);

                TextBox txt = new TextBox();
                txt.Top = top;
                // The box name is the lookup key: later code calls Controls.Find(lang, false)[0],
                // which searches only the panel's direct children and fails on the [0] index if no
                // box has this name.
                txt.Name = lang;
                // With the label at left 8 and the default label width of 100, its right edge is
                // 108. The box width is 530 - 108 - 20 = 402, and its left is 530 - 402 - 20 =
                // 108, so the box starts where the label ends.
                txt.Width = pTranslations.Width - l.Right - 20;
                txt.Left = pTranslations.Width - txt.Width - 20;
                // Matches the 255-character limit that CheckEmptyTranslation applies to generated
                // placeholder text.
                txt.MaxLength = 255;
                txt.TabIndex = tabIndex++;
                this.pTranslations.Controls.Add(txt);

                top += l.Height + 4;
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            DeletePPE();
        }

        private void DeletePPE()
        {
            // Nothing happens without a selection, and the changed flag stays as it was.
            if (lbPPE.SelectedIndex >= 0)
            {
                m_PPEChanged = true;

                cQueryBuilder builder = new cQueryBuilder();

                // The symbol table is loaded from a config file beside the executable before any
                // clause is added.
                string cfgFilePath = Path.Combine(Application.StartupPath, "sqlSymbols.cfg");
                builder.BuildSymbolTable(cfgFilePath);
                builder.AddDelete("ppe");

                cQueryExpression expression = new cQueryExpression();
                cQueryExpressionNode left = expression.BuildTableNode("ppe", "ppe_name");
                cQueryExpressionNode right = new cQueryExpressionNode();

                // The selected name is used as a text literal, and the same right-hand node is
                // reused for the string_names condition below.
                right.Symbol.Value = lbPPE.SelectedItem.ToString();
                right.Symbol.Type = ExpressionType.Text;

                expression.Root = expression.BuildOperatorNode(cQueryBuilder.GetOperator("equals"), left, right);
                builder.AddWhere("and", expression);

                // The ppe row is deleted first and the string_names row second, both matched on
                // the same name.
                m_MainControl.AflDataManager.NonQuery(builder.ToString());

                builder.Clear();
                builder.AddDelete("string_names");

                expression = new cQueryExpression();
                left = expression.BuildTableNode("string_names", "string_name");
                expression.Root = expression.BuildOperatorNode(cQueryBuilder.GetOperator("equals"), left, right);

                builder.AddWhere("and", expression);
                m_MainControl.AflDataManager.NonQuery(builder.ToString());

                // The in-memory string table and the list box are updated only after both
                // statements have been sent, so the name stays visible if a query throws.
                m_MainControl.StringTable.Remove(lbPPE.SelectedItem.ToString());
                lbPPE.Items.RemoveAt(lbPPE.SelectedIndex);
            }
        }
        #endregion ControlHandlers

        private void btnAdd_Click(object sender, EventArgs e)
        {
            AddPPE();
        }

        /// <summary>
        /// Add new PPE Item
        /// </summary>
        private void AddPPE()
        {
            // All spaces are removed, not just trimmed, so "Safety Gloves" is stored as
            // "SafetyGloves" and a name made only of spaces counts as empty.
            string newPPEName = txtPPEName.Text.Replace(" ", "");

            if (newPPEName.Length > 0)
            {
                cQueryBuilder builder = new cQueryBuilder();

                List<string> currBarcodes = m_MainControl.GetPPEItems();

                // A name is rejected if it is already a key in the string table or already in the
                // PPE list, and both cases show the same message.
                bool foundStringName = m_MainControl.StringTable.ContainsKey(newPPEName);

                if (foundStringName == false)
                {
                    if (currBarcodes == null || currBarcodes.Contains(newPPEName) == false)
                    {
                        m_PPEChanged = true;
                        builder.AddInsertField("ppe", "ppe_name", newPPEName);
                        m_MainControl.AflDataManager.NonQuery(builder.ToString());
                        builder.Clear();

                        builder.AddInsertField("string_names", "string_name", newPPEName);

                        m_MainControl.AflDataManager.NonQuery(builder.ToString());
                        // This identity is read right after the string_names insert, so it is that
                        // row's id. Another insert placed between the two would make the strings
                        // rows point at the wrong id.
                        int id = m_MainControl.AflDataManager.GetLastIdentity;

                        // One strings row is inserted per language, and an empty box is replaced
                        // by the placeholder from CheckEmptyTranslation.
                        foreach (string lang in MainControl.Languages)
                        {
                            builder.Clear();

                            int langId = m_MainControl.GetLanguageID(lang);
                            builder.AddInsert("strings", new string[] { "string_id", "language_id", "language_text" },
                                new object[] { id, langId, CheckEmptyTranslation(lang, newPPEName, ((TextBox)pTranslations.Controls.Find(lang, false)[0]).Text) });
                            m_MainControl.AflDataManager.NonQuery(builder.ToString());
                        }

                        lbPPE.Items.Add(newPPEName);

                        // Clearing also deselects the list, which disables Edit and Update through
                        // the selection handler.
                        ClearText();
                    }
                    else
                    {
                        MessageBox.Show("Name already exists.  Please enter a different PPE name.");
                    }
                }
                else
                {
                    MessageBox.Show("Name already exists.  Please enter a different PPE name.");
                }
            }
            else
            {
                MessageBox.Show("New PPE require a name");
            }
        }

        private void ClearText()
        {
            foreach (Control con in pTranslations.Controls)
            {
                // This is an exact type check, so labels and any TextBox subclass in the panel are
                // skipped.
                if (con.GetType() == typeof(TextBox))
                {
                    con.Text = string.Empty;
                }
            }

            txtPPEName.Text = string.Empty;
            // This raises SelectedIndexChanged, which disables Edit and Update.
            lbPPE.ClearSelected();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (lbPPE.SelectedIndex >= 0)
            {
                txtPPEName.Text = lbPPE.SelectedItem.ToString();
                cQueryBuilder builder = new cQueryBuilder();

                string cfgFilePath = Path.Combine(Application.StartupPath, "sqlSymbols.cfg");
                builder.BuildSymbolTable(cfgFilePath);

                builder.AddColumn("string_names", "string_id");
                cQueryExpression expression = new cQueryExpression();
                cQueryExpressionNode left = expression.BuildTableNode("string_names", "string_name");
                cQueryExpressionNode right = new cQueryExpressionNode();

                right.Symbol.Value = lbPPE.SelectedItem.ToString();
                right.Symbol.Type = ExpressionType.Text;

                expression.Root = expression.BuildOperatorNode(cQueryBuilder.GetOperator("equals"), left, right);
                builder.AddWhere("and", expression);

                // The string_id is looked up by the PPE name and then used in each language's
                // query.
                int id = Convert.ToInt32(m_MainControl.AflDataManager.ScalarQuery(builder.ToString()));
                // For each language, the query selects language_text where language_id and
                // string_id both match, and the result fills that language's box. A missing row
                // converts to an empty string.
                foreach (string lang in MainControl.Languages)
                {
                    builder.Clear();
                    builder.AddColumn("strings", "language_text");

                    left = expression.BuildTableNode("strings", "language_id");
                    right.Symbol.Value = m_MainControl.GetLanguageID(lang).ToString();
                    right.Symbol.Type = ExpressionType.Numeric;
                    expression.Root = expression.BuildOperatorNode(cQueryBuilder.GetOperator("equals"), left, right);
                    builder.AddWhere("and", expression);

                    left = expression.BuildTableNode("strings", "string_id");
                    right.Symbol.Value = id.ToString();
                    expression.Root = expression.BuildOperatorNode(cQueryBuilder.GetOperator("equals"), left, right);
                    builder.AddWhere("and", expression);

                    ((TextBox)pTranslations.Controls.Find(lang, false)[0]).Text = Convert.ToString(m_MainControl.AflDataManager.ScalarQuery(builder.ToString()));
                }

                // This switches to the add tab so the loaded name and translations can be changed
                // and saved with Update.
                tcPPE.SelectedTab = tpAdd;
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            UpdatePPE();
            // After updating, the view returns to the list tab.
            tcPPE.SelectedTab = tpDelete;
        }

        private void UpdatePPE()
        {
            // Spaces are stripped the same way as in AddPPE, but the new name is not checked
            // against existing names.
            string ppeName = txtPPEName.Text.Replace(" ", "");

            if (ppeName.Length > 0)
            {
                m_PPEChanged = true;

                txtPPEName.Text = lbPPE.SelectedItem.ToString();
                cQueryBuilder builder = new cQueryBuilder();
                string cfgFilePath = Path.Combine(Application.StartupPath, "sqlSymbols.cfg");
                builder.BuildSymbolTable(cfgFilePath);

                // The ppe row is renamed first, matched on the old name that is still selected in
                // the list.
                builder.AddUpdateField("ppe", "ppe_name", ppeName);
                cQueryExpression expression = new cQueryExpression();
                cQueryExpressionNode left = expression.BuildTableNode("ppe", "ppe_name");
                cQueryExpressionNode right = new cQueryExpressionNode();

                right.Symbol.Value = lbPPE.SelectedItem.ToString();
                right.Symbol.Type = ExpressionType.Text;

                expression.Root = expression.BuildOperatorNode(cQueryBuilder.GetOperator("equals"), left, right);
                builder.AddWhere("and", expression);

                m_MainControl.AflDataManager.NonQuery(builder.ToString());

                builder.Clear();
                builder.AddColumn("string_names", "string_id");
                expression = new cQueryExpression();
                left = expression.BuildTableNode("string_names", "string_name");
                expression.Root = expression.BuildOperatorNode(cQueryBuilder.GetOperator("equals"), left, right);
                builder.AddWhere("and", expression);

                // The string_id must be read while string_names still holds the old name, because
                // the next statement renames that row using the same condition.
                int stringId = Convert.ToInt32(m_MainControl.AflDataManager.ScalarQuery(builder.ToString()));

                builder.Clear();
                builder.AddUpdateField("string_names", "string_name", ppeName);
                builder.AddWhere("and", expression);
                m_MainControl.AflDataManager.NonQuery(builder.ToString());

                foreach (string lang in MainControl.Languages)
                {
                    builder.Clear();
                    // Each language's text is written where both language_id and string_id match,
                    // with empty boxes replaced by the generated placeholder.
                    builder.AddUpdateField("strings", "language_text", CheckEmptyTranslation(lang, ppeName, ((TextBox)pTranslations.Controls.Find(lang, false)[0]).Text));
                    left = expression.BuildTableNode("strings", "language_id");
                    right.Symbol.Value = m_MainControl.GetLanguageID(lang).ToString();
                    right.Symbol.Type = ExpressionType.Numeric;
                    expression.Root = expression.BuildOperatorNode(cQueryBuilder.GetOperator("equals"), left, right);
                    builder.AddWhere("and", expression);
                    left = expression.BuildTableNode("strings", "string_id");
                    right.Symbol.Value = stringId.ToString();
                    expression.Root = expression.BuildOperatorNode(cQueryBuilder.GetOperator("equals"), left, right);
                    builder.AddWhere("and", expression);

                    m_MainControl.AflDataManager.NonQuery(builder.ToString());
                }

                // The list entry is replaced in place, so its position is kept.
                lbPPE.Items[lbPPE.SelectedIndex] = ppeName;
                ClearText();
            }
            else
            {
                MessageBox.Show("New PPE require a name");
            }
        }

        /// <summary>
        /// Only an empty translation is replaced. For example, "Gloves" and "French" give "GlovesNo
        /// French Translation Specified". If the result were longer than 255 characters, only its
        /// last 255 would be kept.
        /// </summary>
        private string CheckEmptyTranslation(string lang, string newPPEName, string langTranslation)
        {
            if (langTranslation == string.Empty)
            {
                langTranslation = newPPEName + "No " + lang + " Translation Specified";
                if (langTranslation.Length > 255)
                    langTranslation = langTranslation.Substring(langTranslation.Length - 255, 255);
            }

            return langTranslation;
        }

        private void lbPPE_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Edit and Update both read SelectedItem, so they are enabled only while a list entry
            // is selected.
            if (lbPPE.SelectedIndex >= 0)
            {
                btnEdit.Enabled = true;
                btnUpdate.Enabled = true;
            }
            else
            {
                btnEdit.Enabled = false;
                btnUpdate.Enabled = false;
            }
        }

        #region Dispose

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
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pTranslations = new System.Windows.Forms.Panel();
            this.lblTranslations = new System.Windows.Forms.Label();
            this.txtPPEName = new System.Windows.Forms.TextBox();
            this.lblPPEName = new System.Windows.Forms.Label();
            this.tcPPE = new System.Windows.Forms.TabControl();
            this.tpDelete = new System.Windows.Forms.TabPage();
            this.btnEdit = new System.Windows.Forms.Button();
            this.lbPPE = new System.Windows.Forms.ListBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.tpAdd = new System.Windows.Forms.TabPage();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.pTranslations.SuspendLayout();
            this.tcPPE.SuspendLayout();
            this.tpDelete.SuspendLayout();
            this.tpAdd.SuspendLayout();
            this.SuspendLayout();
            // 
            // pTranslations
            // 
            this.pTranslations.AutoScroll = true;
            this.pTranslations.Controls.Add(this.lblTranslations);
            this.pTranslations.Location = new System.Drawing.Point(6, 39);
            this.pTranslations.Name = "pTranslations";
            this.pTranslations.Size = new System.Drawing.Size(530, 170);
            this.pTranslations.TabIndex = 2;
            // 
            // lblTranslations
            // 
            this.lblTranslations.AutoSize = true;
            this.lblTranslations.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTranslations.Location = new System.Drawing.Point(4, 4);
            this.lblTranslations.Name = "lblTranslations";
            this.lblTranslations.Size = new System.Drawing.Size(86, 15);
            this.lblTranslations.TabIndex = 0;
            this.lblTranslations.Text = "Translations";
            // 
            // txtPPEName
            // 
            this.txtPPEName.Location = new System.Drawing.Point(84, 13);
            this.txtPPEName.MaxLength = 100;
            this.txtPPEName.Name = "txtPPEName";
            this.txtPPEName.Size = new System.Drawing.Size(264, 20);
            this.txtPPEName.TabIndex = 0;
            // 
            // lblPPEName
            // 
            this.lblPPEName.AutoSize = true;
            this.lblPPEName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPPEName.Location = new System.Drawing.Point(3, 13);
            this.lblPPEName.Name = "lblPPEName";
            this.lblPPEName.Size = new System.Drawing.Size(68, 15);
            this.lblPPEName.TabIndex = 4;
            this.lblPPEName.Text = "PPE Name";
            // 
            // tcPPE
            // 
            this.tcPPE.Controls.Add(this.tpDelete);
            this.tcPPE.Controls.Add(this.tpAdd);
            this.tcPPE.Location = new System.Drawing.Point(12, 12);
            this.tcPPE.Name = "tcPPE";
            this.tcPPE.SelectedIndex = 0;
            this.tcPPE.Size = new System.Drawing.Size(550, 269);
            this.tcPPE.TabIndex = 5;
            // 
            // tpDelete
            // 
            this.tpDelete.Controls.Add(this.btnEdit);
            this.tpDelete.Controls.Add(this.lbPPE);
            this.tpDelete.Controls.Add(this.btnDelete);
            this.tpDelete.Location = new System.Drawing.Point(4, 22);
            this.tpDelete.Name = "tpDelete";
            this.tpDelete.Padding = new System.Windows.Forms.Padding(3);
            this.tpDelete.Size = new System.Drawing.Size(542, 243);
            this.tpDelete.TabIndex = 1;
            this.tpDelete.Text = "Select PPE";
            this.tpDelete.UseVisualStyleBackColor = true;
            // 
            // btnEdit
            // 
            this.btnEdit.Enabled = false;
            this.btnEdit.Location = new System.Drawing.Point(461, 214);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 2;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // lbPPE
            // 
            this.lbPPE.FormattingEnabled = true;
            this.lbPPE.HorizontalScrollbar = true;
            this.lbPPE.Location = new System.Drawing.Point(17, 17);
            this.lbPPE.Name = "lbPPE";
            this.lbPPE.Size = new System.Drawing.Size(519, 186);
            this.lbPPE.TabIndex = 1;
            this.lbPPE.SelectedIndexChanged += new System.EventHandler(this.lbPPE_SelectedIndexChanged);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(380, 214);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 0;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // tpAdd
            // 
            this.tpAdd.Controls.Add(this.btnUpdate);
            this.tpAdd.Controls.Add(this.btnAdd);
            this.tpAdd.Controls.Add(this.lblPPEName);
            this.tpAdd.Controls.Add(this.txtPPEName);
            this.tpAdd.Controls.Add(this.pTranslations);
            this.tpAdd.Location = new System.Drawing.Point(4, 22);
            this.tpAdd.Name = "tpAdd";
            this.tpAdd.Padding = new System.Windows.Forms.Padding(3);
            this.tpAdd.Size = new System.Drawing.Size(542, 243);
            this.tpAdd.TabIndex = 0;
            this.tpAdd.Text = "Add PPE";
            this.tpAdd.UseVisualStyleBackColor = true;
            // 
            // btnUpdate
            // 
            this.btnUpdate.Enabled = false;
            this.btnUpdate.Location = new System.Drawing.Point(454, 214);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(82, 23);
            this.btnUpdate.TabIndex = 51;
            this.btnUpdate.Text = "&Update";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(373, 214);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 50;
            this.btnAdd.Text = "&Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(483, 287);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 51;
            this.btnOK.Text = "&Finish";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmAddPPE
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(574, 316);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tcPPE);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAddPPE";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Add Edit or Delete PPE Items";
            this.Load += new System.EventHandler(this.frmAddPPE_Load);
            this.pTranslations.ResumeLayout(false);
            this.pTranslations.PerformLayout();
            this.tcPPE.ResumeLayout(false);
            this.tpDelete.ResumeLayout(false);
            this.tpAdd.ResumeLayout(false);
            this.tpAdd.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private IContainer components;
        /// <summary>
        /// The first tab holds the list with Edit and Delete, and the second holds the name and
        /// translation fields with Add and Update. Edit and Update switch between them in code.
        /// </summary>
        private TabControl tcPPE;
        private TabPage tpAdd;
        private TabPage tpDelete;
        private Button btnOK;
        private Button btnAdd;
        private Button btnDelete;
        private ListBox lbPPE;
        private Button btnUpdate;
        private Button btnEdit;
    }
}

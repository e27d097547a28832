/*
 * Shows an editable mock-up of an arc-flash label whose caption text boxes are filled from a
 * Hashtable of translated strings and written back to it when the user confirms. A caller sets
 * LangTable after construction, which copies the 20 fixed keys and any matching PPE keys into the
 * boxes. OK or Enter saves every caption back into that same table object and stores the language
 * name; Cancel leaves the table untouched. The PPE captions are text boxes built at run time, one
 * per item string, and the item string serves as both the control name and the table key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace oblavia
{
    public class frmAflLanguage : Form
    {
        private System.ComponentModel.IContainer components;
        #region Items to Translate
        /// <summary>
        /// Boxes named lbl… (and txtVdcShock) hold editable captions that map to table keys; the
        /// other txt… boxes are disabled grey sample fields that only show where values sit on the
        /// label.
        /// </summary>
        protected TextBox lblDanger;
        protected TextBox txtBoundary;
        protected TextBox lblProhAppBoundary;
        protected TextBox txtVac;
        protected TextBox lblLimAppBoundary;
        protected TextBox lblFlashHazCat;
        protected TextBox lblVacShock;
        protected TextBox lblIncidentEnergy;
        protected TextBox lblFlashProtection;
        protected TextBox lblFlashProtBoundary;
        protected TextBox lblShockProtection;
        protected TextBox lblHeading1;
        protected TextBox lblResAppBoundary;
        protected TextBox txtCategory;
        protected TextBox txtRating;
        protected TextBox txtProhibited;
        protected TextBox txtRestricted;
        protected TextBox txtLimited;
        protected TextBox txtCondition;
        protected TextBox lblPPEChecks;
        protected TextBox lblEquipmentID;
        protected Panel panel1;
        #endregion

        private Button btnOK;
        private Button btnCancel;
        private Label lblProjectName;
        private TextBox txtLanguageName;
        private TextBox lblWarning;
        protected TextBox lblHeading2;
        private ToolTip ttField;
        private Panel pPPE;
        protected TextBox txtVdc;
        protected TextBox txtVdcShock;
        protected TextBox txtMinArcRatingPPE;
        protected TextBox lblMinArcRatingPPE;
        protected TextBox txtWorkingDistance;
        protected TextBox lblIncidentEnergyAt;
        protected TextBox lblDateOfAssessment;
        protected TextBox dtpDate;
        private TextBox lblCaution;
        /// <summary>
        /// Holds the caller's own table reference once LangTable is set, so saving edits that
        /// object in place rather than a copy.
        /// </summary>
        private Hashtable m_LanguageTable = new Hashtable();
        private string m_LangName = string.Empty;


        public frmAflLanguage()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }


        /// <summary>
        /// Stacks one text box per PPE item in the scrolling pPPE panel, each 20 px high on a 22 px
        /// pitch: item 0 at top 0, item 1 at 22, item 2 at 44. A null list leaves the panel empty.
        /// Item strings should be unique and distinct from the fixed keys, because the rebuild path
        /// in SetFields uses Hashtable.Add, which throws on a duplicate key.
        /// </summary>
        public frmAflLanguage(List<string> ppeItems)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            int y = 0;
            if ( ppeItems != null )
            {
                foreach ( var item in ppeItems )
                {
                    var l = new TextBox();
                    l.Name = item;
                    l.Width = (pPPE.Width) - 4;
                    l.Height = 20;
                    l.Left = 4;
                    l.Text = item;
                    l.Top = y;
                    pPPE.Controls.Add(l);
                    y += 22;
                }
            }
        }


        /// <summary>
        /// Reading returns the live table, which holds the edited captions after OK.
        /// </summary>
        public Hashtable LangTable
        {
            get
            {
                return (m_LanguageTable);
            }
            set
            {
                // Every one of the 20 fixed keys must be present with a non-null value, because
                // each lookup calls ToString on the result and a missing key yields null.
                m_LanguageTable = value;
                lblDanger.Text = m_LanguageTable["danger"].ToString();
                lblWarning.Text = m_LanguageTable["warning"].ToString();
                lblCaution.Text = m_LanguageTable["caution"].ToString();
                lblEquipmentID.Text = m_LanguageTable["equipmentid"].ToString();
                lblDateOfAssessment.Text = m_LanguageTable["date_of_assessment"].ToString();
                lblFlashHazCat.Text = m_LanguageTable["flashhazardcategory"].ToString();
                lblFlashProtBoundary.Text = m_LanguageTable["flashprotectionboundary"].ToString();
                lblFlashProtection.Text = m_LanguageTable["flashprotection"].ToString();
                lblHeading1.Text = m_LanguageTable["arcflashshockhazard"].ToString();
                lblHeading2.Text = m_LanguageTable["appropriatepperequired"].ToString();
                lblLimAppBoundary.Text = m_LanguageTable["limitedapproachboundary"].ToString();
                lblIncidentEnergy.Text = m_LanguageTable["incident_energy"].ToString();
                lblIncidentEnergyAt.Text = m_LanguageTable["incident_energy_at"].ToString();
                lblPPEChecks.Text = m_LanguageTable["ppe"].ToString();
                lblMinArcRatingPPE.Text = m_LanguageTable["min_arc_rating_ppe"].ToString();
                lblProhAppBoundary.Text = m_LanguageTable["prohibitedapproachboundary"].ToString();
                lblResAppBoundary.Text = m_LanguageTable["restrictedapproachboundary"].ToString();
                lblShockProtection.Text = m_LanguageTable["shockprotection"].ToString();
                lblVacShock.Text = m_LanguageTable["vacshockhazardwhen"].ToString();
                txtVdcShock.Text = m_LanguageTable["vdcshockhazardwhen"].ToString();

                // PPE boxes change only when the table has an entry under their name; otherwise
                // they keep the item string as their default text.
                foreach ( TextBox t in pPPE.Controls )
                {
                    if ( m_LanguageTable[t.Name] != null )
                    {
                        t.Text = m_LanguageTable[t.Name].ToString();
                    }
                }
            }
        }


        /// <summary>
        /// Setting this also prefills the name box, so a caller editing an existing language should
        /// set it before showing the form.
        /// </summary>
        public string LangName
        {
            get
            {
                return (m_LangName);
            }
            set
            {
                m_LangName = value;
                txtLanguageName.Text = value;
            }
        }


        /// <summary>
        /// The name is only compared with the empty string, so a name made only of spaces is
        /// accepted.
        /// </summary>
        private void btnOK_Click( Object sender, EventArgs e )
        {
            if ( txtLanguageName.Text != string.Empty )
            {
                SetFields();
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show("Language Name Cannot Be Blank.");
            }
        }


        /// <summary>
        /// Copies every caption box into the table and then records the language name; it must run
        /// before DialogResult is set so the caller reads the updated values.
        /// </summary>
        private void SetFields()
        {
            // With exactly 29 entries, values are overwritten key by key and any extra keys
            // survive; the indexer also adds a key that is missing. Any other count sends the
            // table through a full rebuild.
            if ( m_LanguageTable.Count == 29 )
            {
                m_LanguageTable["danger"] = lblDanger.Text;
                m_LanguageTable["warning"] = lblWarning.Text;
                m_LanguageTable["caution"] = lblCaution.Text;
                m_LanguageTable["equipmentid"] = lblEquipmentID.Text;
                m_LanguageTable["date_of_assessment"] = lblDateOfAssessment.Text;
                m_LanguageTable["flashhazardcategory"] = lblFlashHazCat.Text;
                m_LanguageTable["flashprotectionboundary"] = lblFlashProtBoundary.Text;
                m_LanguageTable["flashprotection"] = lblFlashProtection.Text;
                m_LanguageTable["arcflashshockhazard"] = lblHeading1.Text;
                m_LanguageTable["appropriatepperequired"] = lblHeading2.Text;
                m_LanguageTable["limitedapproachboundary"] = lblLimAppBoundary.Text;
                m_LanguageTable["incident_energy"] = lblIncidentEnergy.Text;
                m_LanguageTable["incident_energy_at"] = lblIncidentEnergyAt.Text;
                m_LanguageTable["ppe"] = lblPPEChecks.Text;
                m_LanguageTable["min_arc_rating_ppe"] = lblMinArcRatingPPE.Text;
                m_LanguageTable["prohibitedapproachboundary"] = lblProhAppBoundary.Text;
                m_LanguageTable["restrictedapproachboundary"] = lblResAppBoundary.Text;
                m_LanguageTable["shockprotection"] = lblShockProtection.Text;
                m_LanguageTable["vacshockhazardwhen"] = lblVacShock.Text;
                m_LanguageTable["vdcshockhazardwhen"] = txtVdcShock.Text;

                foreach ( TextBox t in pPPE.Controls )
                {
                    m_LanguageTable[t.Name] = t.Text;
                }
            }
            else
            {
                // The rebuild leaves 20 fixed entries plus one per PPE box, so stale keys from
                // another item list are dropped.
                m_LanguageTable.Clear();
                m_LanguageTable.Add("danger", lblDanger.Text);
                m_LanguageTable.Add("warning", lblWarning.Text);
                m_LanguageTable.Add("caution", lblCaution.Text);
                m_LanguageTable.Add("equipmentid", lblEquipmentID.Text);
                m_LanguageTable.Add("date_of_assessment", lblDateOfAssessment.Text);
                m_LanguageTable.Add("flashhazardcategory", lblFlashHazCat.Text);
                m_LanguageTable.Add("flashprotectionboundary", lblFlashProtBoundary.Text);
                m_LanguageTable.Add("flashprotection", lblFlashProtection.Text);
                m_LanguageTable.Add("arcflashshockhazard", lblHeading1.Text);
                m_LanguageTable.Add("appropriatepperequired", lblHeading2.Text);
                m_LanguageTable.Add("limitedapproachboundary", lblLimAppBoundary.Text);
                m_LanguageTable.Add("incident_energy", lblIncidentEnergy.Text);
                m_LanguageTable.Add("incident_energy_at", lblIncidentEnergyAt.Text);
                m_LanguageTable.Add("ppe", lblPPEChecks.Text);
                m_LanguageTable.Add("min_arc_rating_ppe", lblMinArcRatingPPE.Text);
                m_LanguageTable.Add("prohibitedapproachboundary", lblProhAppBoundary.Text);
                m_LanguageTable.Add("restrictedapproachboundary", lblResAppBoundary.Text);
                m_LanguageTable.Add("shockprotection", lblShockProtection.Text);
                m_LanguageTable.Add("vacshockhazardwhen", lblVacShock.Text);
                m_LanguageTable.Add("vdcshockhazardwhen", txtVdcShock.Text);

                foreach ( TextBox t in pPPE.Controls )
                {
                    m_LanguageTable.Add(t.Name, t.Text);
                }
            }
            // Goes through the property, so m_LangName is updated and the name box is rewritten
            // with the same text.
            LangName = txtLanguageName.Text;
        }


        /// <summary>
        /// Enter anywhere on the form behaves like OK, even inside a caption box, and returning
        /// true consumes the key so it is not passed further. All other keys get the normal dialog
        /// handling.
        /// </summary>
        protected override bool ProcessDialogKey( Keys keyData )
        {
            if ( keyData == Keys.Enter )
            {
                if ( txtLanguageName.Text != string.Empty )
                {
                    SetFields();
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    MessageBox.Show("Language Name Cannot Be Blank.");
                }
                return (true);
            }
            else
            {
                return (base.ProcessDialogKey(keyData));
            }
        }


        /// <summary>
        /// SetFields is not called, so the caller's table and name stay as they were before the
        /// dialog opened.
        /// </summary>
        private void btnCancel_Click( Object sender, EventArgs e )
        {
            DialogResult = DialogResult.Cancel;
        }


        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Builds the fixed layout. panel1 holds the label mock-up over a stretched background
        /// image, and pPPE inside it receives the run-time PPE boxes. txtProhibited and
        /// lblMinArcRatingPPE sit on the form itself and are hidden. lblMinArcRatingPPE is still
        /// read and written under min_arc_rating_ppe, so that caption round-trips even though the
        /// user cannot see it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof( frmAflLanguage ));
            txtBoundary = new TextBox();
            lblProhAppBoundary = new TextBox();
            txtVac = new TextBox();
            lblLimAppBoundary = new TextBox();
            lblFlashHazCat = new TextBox();
            lblVacShock = new TextBox();
            lblIncidentEnergy = new TextBox();
            lblFlashProtection = new TextBox();
            lblFlashProtBoundary = new TextBox();
            lblShockProtection = new TextBox();
            lblHeading1 = new TextBox();
            lblResAppBoundary = new TextBox();
            txtCategory = new TextBox();
            txtRating = new TextBox();
            txtProhibited = new TextBox();
            txtRestricted = new TextBox();
            txtLimited = new TextBox();
            txtCondition = new TextBox();
            lblPPEChecks = new TextBox();
            lblEquipmentID = new TextBox();
            panel1 = new Panel();
            lblCaution = new TextBox();
            dtpDate = new TextBox();
            lblDateOfAssessment = new TextBox();
            lblIncidentEnergyAt = new TextBox();
            txtWorkingDistance = new TextBox();
            txtMinArcRatingPPE = new TextBox();
            txtVdc = new TextBox();
            txtVdcShock = new TextBox();
            pPPE = new Panel();
            lblHeading2 = new TextBox();
            lblWarning = new TextBox();
            lblDanger = new TextBox();
            lblMinArcRatingPPE = new TextBox();
            btnOK = new Button();
            btnCancel = new Button();
            lblProjectName = new Label();
            txtLanguageName = new TextBox();
            ttField = new ToolTip( this.components );
            panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtBoundary
            // 
            txtBoundary.AcceptsReturn = true;
            txtBoundary.BackColor = SystemColors.ControlLight;
            txtBoundary.BorderStyle = BorderStyle.FixedSingle;
            txtBoundary.Cursor = Cursors.IBeam;
            txtBoundary.Enabled = false;
            txtBoundary.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)( 0 )));
            txtBoundary.ForeColor = Color.Black;
            txtBoundary.Location = new Point(197, 311);
            txtBoundary.Margin = new Padding(0);
            txtBoundary.MaxLength = 12;
            txtBoundary.Multiline = true;
            txtBoundary.Name = "txtBoundary";
            txtBoundary.RightToLeft = RightToLeft.No;
            txtBoundary.Size = new Size(94, 20);
            txtBoundary.TabIndex = 125;
            txtBoundary.TextAlign = HorizontalAlignment.Center;
            // 
            // lblProhAppBoundary
            // 
            lblProhAppBoundary.Cursor = Cursors.Default;
            lblProhAppBoundary.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 0 ) ));
            lblProhAppBoundary.ForeColor = Color.Black;
            lblProhAppBoundary.Location = new Point(2, 290);
            lblProhAppBoundary.MaximumSize = new Size(220, 20);
            lblProhAppBoundary.MaxLength = 60;
            lblProhAppBoundary.Name = "lblProhAppBoundary";
            lblProhAppBoundary.RightToLeft = RightToLeft.No;
            lblProhAppBoundary.Size = new Size(192, 20);
            lblProhAppBoundary.TabIndex = 14;
            lblProhAppBoundary.Text = "at Working Distance of:";
            ttField.SetToolTip(lblProhAppBoundary, "Prohibited Approach Boundary");
            // 
            // txtVac
            // 
            txtVac.AcceptsReturn = true;
            txtVac.BackColor = SystemColors.ControlLight;
            txtVac.BorderStyle = BorderStyle.FixedSingle;
            txtVac.Cursor = Cursors.IBeam;
            txtVac.Enabled = false;
            txtVac.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)( 0 )));
            txtVac.ForeColor = Color.Black;
            txtVac.Location = new Point(2, 332);
            txtVac.Margin = new Padding(0);
            txtVac.MaxLength = 12;
            txtVac.Name = "txtVac";
            txtVac.RightToLeft = RightToLeft.No;
            txtVac.Size = new Size(51, 20);
            txtVac.TabIndex = 126;
            txtVac.TextAlign = HorizontalAlignment.Right;
            txtVac.WordWrap = false;
            // 
            // lblLimAppBoundary
            // 
            lblLimAppBoundary.Cursor = Cursors.Default;
            lblLimAppBoundary.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 0 ) ));
            lblLimAppBoundary.ForeColor = Color.Black;
            lblLimAppBoundary.Location = new Point(1, 421);
            lblLimAppBoundary.MaximumSize = new Size(216, 20);
            lblLimAppBoundary.MaxLength = 60;
            lblLimAppBoundary.Name = "lblLimAppBoundary";
            lblLimAppBoundary.RightToLeft = RightToLeft.No;
            lblLimAppBoundary.Size = new Size(211, 20);
            lblLimAppBoundary.TabIndex = 12;
            lblLimAppBoundary.Text = "Limited Approach Boundary:";
            ttField.SetToolTip(lblLimAppBoundary, "Limited Approach Boundary");
            // 
            // lblFlashHazCat
            // 
            lblFlashHazCat.Cursor = Cursors.Default;
            lblFlashHazCat.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 0 ) ));
            lblFlashHazCat.ForeColor = Color.Black;
            lblFlashHazCat.Location = new Point(2, 249);
            lblFlashHazCat.MaximumSize = new Size(220, 20);
            lblFlashHazCat.MaxLength = 60;
            lblFlashHazCat.Name = "lblFlashHazCat";
            lblFlashHazCat.RightToLeft = RightToLeft.No;
            lblFlashHazCat.Size = new Size(192, 20);
            lblFlashHazCat.TabIndex = 6;
            lblFlashHazCat.Text = "Nominal System Voltage:";
            ttField.SetToolTip(lblFlashHazCat, "Hazard Risk Category:");
            // 
            // lblVacShock
            // 
            lblVacShock.Cursor = Cursors.Default;
            lblVacShock.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 0 ) ));
            lblVacShock.ForeColor = Color.Black;
            lblVacShock.Location = new Point(55, 332);
            lblVacShock.MaximumSize = new Size(237, 40);
            lblVacShock.MaxLength = 60;
            lblVacShock.Name = "lblVacShock";
            lblVacShock.RightToLeft = RightToLeft.No;
            lblVacShock.Size = new Size(236, 21);
            lblVacShock.TabIndex = 9;
            lblVacShock.Text = "VAC Shock Hazard When";
            ttField.SetToolTip(lblVacShock, "VAC Shock Hazard when:");
            // 
            // lblIncidentEnergy
            // 
            lblIncidentEnergy.Cursor = Cursors.Default;
            lblIncidentEnergy.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 0 ) ));
            lblIncidentEnergy.ForeColor = Color.Black;
            lblIncidentEnergy.Location = new Point(2, 270);
            lblIncidentEnergy.MaximumSize = new Size(230, 20);
            lblIncidentEnergy.MaxLength = 60;
            lblIncidentEnergy.Name = "lblIncidentEnergy";
            lblIncidentEnergy.RightToLeft = RightToLeft.No;
            lblIncidentEnergy.Size = new Size(192, 20);
            lblIncidentEnergy.TabIndex = 7;
            lblIncidentEnergy.Text = "Incident Energy:";
            ttField.SetToolTip(lblIncidentEnergy, "Min. Arc Rating (cal/cm2)");
            // 
            // lblFlashProtection
            // 
            lblFlashProtection.Cursor = Cursors.Default;
            lblFlashProtection.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 0 ) ));
            lblFlashProtection.ForeColor = Color.Black;
            lblFlashProtection.Location = new Point(2, 224);
            lblFlashProtection.MaxLength = 50;
            lblFlashProtection.Name = "lblFlashProtection";
            lblFlashProtection.RightToLeft = RightToLeft.No;
            lblFlashProtection.Size = new Size(292, 22);
            lblFlashProtection.TabIndex = 5;
            lblFlashProtection.Text = "ARC FLASH HAZARD PROTECTION";
            ttField.SetToolTip(lblFlashProtection, "FLASH PROTECTION");
            // 
            // lblFlashProtBoundary
            // 
            lblFlashProtBoundary.Cursor = Cursors.Default;
            lblFlashProtBoundary.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 0 ) ));
            lblFlashProtBoundary.ForeColor = Color.Black;
            lblFlashProtBoundary.Location = new Point(3, 311);
            lblFlashProtBoundary.MaximumSize = new Size(250, 20);
            lblFlashProtBoundary.MaxLength = 60;
            lblFlashProtBoundary.Name = "lblFlashProtBoundary";
            lblFlashProtBoundary.RightToLeft = RightToLeft.No;
            lblFlashProtBoundary.Size = new Size(191, 20);
            lblFlashProtBoundary.TabIndex = 8;
            lblFlashProtBoundary.Text = "Arc Flash Boundary";
            ttField.SetToolTip(lblFlashProtBoundary, "Flash Protection Boundary");
            // 
            // lblShockProtection
            // 
            lblShockProtection.Cursor = Cursors.Default;
            lblShockProtection.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, ( (byte)( 0 ) ));
            lblShockProtection.ForeColor = Color.Black;
            lblShockProtection.Location = new Point(-1, 398);
            lblShockProtection.MaximumSize = new Size(295, 48);
            lblShockProtection.MaxLength = 100;
            lblShockProtection.Multiline = true;
            lblShockProtection.Name = "lblShockProtection";
            lblShockProtection.RightToLeft = RightToLeft.No;
            lblShockProtection.Size = new Size(293, 21);
            lblShockProtection.TabIndex = 11;
            lblShockProtection.Text = "Shock Protection Boundaries:";
            ttField.SetToolTip(lblShockProtection, "SHOCK PROTECTION BOUNDARIES");
            // 
            // lblHeading1
            // 
            lblHeading1.Font = new Font("Arial", 26.25F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 0 ) ));
            lblHeading1.Location = new Point(3, 121);
            lblHeading1.MaxLength = 255;
            lblHeading1.Name = "lblHeading1";
            lblHeading1.Size = new Size(590, 48);
            lblHeading1.TabIndex = 3;
            lblHeading1.Text = "Arc Flash & Shock Hazard Present";
            ttField.SetToolTip(lblHeading1, "Arc Flash & Shock Hazard");
            // 
            // lblResAppBoundary
            // 
            lblResAppBoundary.Cursor = Cursors.Default;
            lblResAppBoundary.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 0 ) ));
            lblResAppBoundary.ForeColor = Color.Black;
            lblResAppBoundary.Location = new Point(1, 441);
            lblResAppBoundary.MaximumSize = new Size(216, 20);
            lblResAppBoundary.MaxLength = 60;
            lblResAppBoundary.Name = "lblResAppBoundary";
            lblResAppBoundary.RightToLeft = RightToLeft.No;
            lblResAppBoundary.Size = new Size(211, 20);
            lblResAppBoundary.TabIndex = 13;
            lblResAppBoundary.Text = "Restricted Approach Boundary:";
            ttField.SetToolTip(lblResAppBoundary, "Restricted Approach Boundary");
            // 
            // txtCategory
            // 
            txtCategory.AcceptsReturn = true;
            txtCategory.BackColor = SystemColors.ControlLight;
            txtCategory.BorderStyle = BorderStyle.FixedSingle;
            txtCategory.Cursor = Cursors.IBeam;
            txtCategory.Enabled = false;
            txtCategory.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)( 0 ) ));
            txtCategory.ForeColor = Color.Black;
            txtCategory.Location = new Point(197, 247);
            txtCategory.Margin = new Padding(0);
            txtCategory.MaxLength = 12;
            txtCategory.Name = "txtCategory";
            txtCategory.RightToLeft = RightToLeft.No;
            txtCategory.Size = new Size(94, 20);
            txtCategory.TabIndex = 121;
            txtCategory.TextAlign = HorizontalAlignment.Center;
            // 
            // txtRating
            // 
            txtRating.AcceptsReturn = true;
            txtRating.BackColor = SystemColors.ControlLight;
            txtRating.BorderStyle = BorderStyle.FixedSingle;
            txtRating.Cursor = Cursors.IBeam;
            txtRating.Enabled = false;
            txtRating.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)( 0 ) ));
            txtRating.ForeColor = Color.Black;
            txtRating.Location = new Point(197, 269);
            txtRating.Margin = new Padding(0);
            txtRating.MaxLength = 12;
            txtRating.Multiline = true;
            txtRating.Name = "txtRating";
            txtRating.RightToLeft = RightToLeft.No;
            txtRating.Size = new Size(32, 20);
            txtRating.TabIndex = 123;
            txtRating.TextAlign = HorizontalAlignment.Center;
            // 
            // txtProhibited
            // 
            txtProhibited.AcceptsReturn = true;
            txtProhibited.BackColor = SystemColors.ControlLight;
            txtProhibited.BorderStyle = BorderStyle.FixedSingle;
            txtProhibited.Cursor = Cursors.IBeam;
            txtProhibited.Enabled = false;
            txtProhibited.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)( 0 ) ));
            txtProhibited.ForeColor = Color.Black;
            txtProhibited.Location = new Point(686, 47);
            txtProhibited.Margin = new Padding(0);
            txtProhibited.MaxLength = 12;
            txtProhibited.Name = "txtProhibited";
            txtProhibited.RightToLeft = RightToLeft.No;
            txtProhibited.Size = new Size(76, 20);
            txtProhibited.TabIndex = 130;
            txtProhibited.TextAlign = HorizontalAlignment.Center;
            txtProhibited.Visible = false;
            // 
            // txtRestricted
            // 
            txtRestricted.AcceptsReturn = true;
            txtRestricted.BackColor = SystemColors.ControlLight;
            txtRestricted.BorderStyle = BorderStyle.FixedSingle;
            txtRestricted.Cursor = Cursors.IBeam;
            txtRestricted.Enabled = false;
            txtRestricted.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)( 0 ) ));
            txtRestricted.ForeColor = Color.Black;
            txtRestricted.Location = new Point(215, 441);
            txtRestricted.Margin = new Padding(0);
            txtRestricted.MaxLength = 12;
            txtRestricted.Name = "txtRestricted";
            txtRestricted.RightToLeft = RightToLeft.No;
            txtRestricted.Size = new Size(76, 20);
            txtRestricted.TabIndex = 129;
            txtRestricted.TextAlign = HorizontalAlignment.Center;
            // 
            // txtLimited
            // 
            txtLimited.AcceptsReturn = true;
            txtLimited.BackColor = SystemColors.ControlLight;
            txtLimited.BorderStyle = BorderStyle.FixedSingle;
            txtLimited.Cursor = Cursors.IBeam;
            txtLimited.Enabled = false;
            txtLimited.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)( 0 ) ));
            txtLimited.ForeColor = Color.Black;
            txtLimited.Location = new Point(215, 421);
            txtLimited.Margin = new Padding(0);
            txtLimited.MaxLength = 12;
            txtLimited.Name = "txtLimited";
            txtLimited.RightToLeft = RightToLeft.No;
            txtLimited.Size = new Size(76, 20);
            txtLimited.TabIndex = 128;
            txtLimited.TextAlign = HorizontalAlignment.Center;
            // 
            // txtCondition
            // 
            txtCondition.AcceptsReturn = true;
            txtCondition.BackColor = SystemColors.ControlLight;
            txtCondition.BorderStyle = BorderStyle.FixedSingle;
            txtCondition.Cursor = Cursors.IBeam;
            txtCondition.Enabled = false;
            txtCondition.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)( 0 ) ));
            txtCondition.ForeColor = Color.Black;
            txtCondition.Location = new Point(1, 377);
            txtCondition.Margin = new Padding(0);
            txtCondition.MaxLength = 96;
            txtCondition.Name = "txtCondition";
            txtCondition.RightToLeft = RightToLeft.No;
            txtCondition.Size = new Size(290, 20);
            txtCondition.TabIndex = 127;
            txtCondition.TextAlign = HorizontalAlignment.Center;
            txtCondition.WordWrap = false;
            // 
            // lblPPEChecks
            // 
            lblPPEChecks.BackColor = Color.White;
            lblPPEChecks.Cursor = Cursors.Default;
            lblPPEChecks.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 0 ) ));
            lblPPEChecks.ForeColor = Color.Black;
            lblPPEChecks.Location = new Point(300, 223);
            lblPPEChecks.MaxLength = 128;
            lblPPEChecks.Name = "lblPPEChecks";
            lblPPEChecks.RightToLeft = RightToLeft.No;
            lblPPEChecks.Size = new Size(183, 21);
            lblPPEChecks.TabIndex = 15;
            lblPPEChecks.Text = "Arc Flash PPE Category:";
            ttField.SetToolTip(lblPPEChecks, "PPE:");
            // 
            // lblEquipmentID
            // 
            lblEquipmentID.BackColor = Color.White;
            lblEquipmentID.Cursor = Cursors.Default;
            lblEquipmentID.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 0 ) ));
            lblEquipmentID.ForeColor = Color.Black;
            lblEquipmentID.Location = new Point(30, 478);
            lblEquipmentID.MaxLength = 26;
            lblEquipmentID.Name = "lblEquipmentID";
            lblEquipmentID.RightToLeft = RightToLeft.No;
            lblEquipmentID.Size = new Size(150, 26);
            lblEquipmentID.TabIndex = 17;
            lblEquipmentID.Text = "Equipment Name:";
            ttField.SetToolTip(lblEquipmentID, "Equipment ID:");
            // 
            // panel1
            // 
            panel1.BackColor = Color.White;
            panel1.BackgroundImage = (Image)resources.GetObject("panel1.BackgroundImage");
            panel1.BackgroundImageLayout = ImageLayout.Stretch;
            panel1.BorderStyle = BorderStyle.FixedSingle;
            panel1.Controls.Add(lblCaution);
            panel1.Controls.Add(dtpDate);
            panel1.Controls.Add(lblDateOfAssessment);
            panel1.Controls.Add(lblIncidentEnergyAt);
            panel1.Controls.Add(txtWorkingDistance);
            panel1.Controls.Add(txtMinArcRatingPPE);
            panel1.Controls.Add(lblProhAppBoundary);
            panel1.Controls.Add(txtVdc);
            panel1.Controls.Add(txtVdcShock);
            panel1.Controls.Add(pPPE);
            panel1.Controls.Add(lblHeading2);
            panel1.Controls.Add(lblWarning);
            panel1.Controls.Add(lblDanger);
            panel1.Controls.Add(txtRestricted);
            panel1.Controls.Add(txtBoundary);
            panel1.Controls.Add(lblEquipmentID);
            panel1.Controls.Add(lblPPEChecks);
            panel1.Controls.Add(txtCondition);
            panel1.Controls.Add(txtLimited);
            panel1.Controls.Add(txtRating);
            panel1.Controls.Add(txtCategory);
            panel1.Controls.Add(lblResAppBoundary);
            panel1.Controls.Add(lblShockProtection);
            panel1.Controls.Add(lblFlashProtBoundary);
            panel1.Controls.Add(lblFlashProtection);
            panel1.Controls.Add(lblIncidentEnergy);
            panel1.Controls.Add(lblFlashHazCat);
            panel1.Controls.Add(lblLimAppBoundary);
            panel1.Controls.Add(lblHeading1);
            panel1.Controls.Add(txtVac);
            panel1.Controls.Add(lblVacShock);
            panel1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)( 0 ) ));
            panel1.Location = new Point(9, 32);
            panel1.Margin = new Padding(0);
            panel1.Name = "panel1";
            panel1.Size = new Size(600, 512);
            panel1.TabIndex = 0;
            // 
            // lblCaution
            // 
            lblCaution.Font = new Font("Arial", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 0 ) ));
            lblCaution.Location = new Point(0, 75);
            lblCaution.MaxLength = 255;
            lblCaution.Name = "lblCaution";
            lblCaution.Size = new Size(412, 39);
            lblCaution.TabIndex = 2;
            lblCaution.Text = "CAUTION";
            ttField.SetToolTip(lblCaution, "WARNING");
            // 
            // dtpDate
            // 
            dtpDate.AcceptsReturn = true;
            dtpDate.BackColor = SystemColors.ControlLight;
            dtpDate.BorderStyle = BorderStyle.FixedSingle;
            dtpDate.Cursor = Cursors.IBeam;
            dtpDate.Enabled = false;
            dtpDate.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)( 0 ) ));
            dtpDate.ForeColor = Color.Black;
            dtpDate.Location = new Point(515, 481);
            dtpDate.Margin = new Padding(0);
            dtpDate.MaxLength = 12;
            dtpDate.Name = "dtpDate";
            dtpDate.RightToLeft = RightToLeft.No;
            dtpDate.Size = new Size(76, 20);
            dtpDate.TabIndex = 139;
            dtpDate.TextAlign = HorizontalAlignment.Center;
            // 
            // lblDateOfAssessment
            // 
            lblDateOfAssessment.BackColor = Color.White;
            lblDateOfAssessment.Cursor = Cursors.Default;
            lblDateOfAssessment.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 0 ) ));
            lblDateOfAssessment.ForeColor = Color.Black;
            lblDateOfAssessment.Location = new Point(300, 480);
            lblDateOfAssessment.MaxLength = 70;
            lblDateOfAssessment.Name = "lblDateOfAssessment";
            lblDateOfAssessment.RightToLeft = RightToLeft.No;
            lblDateOfAssessment.Size = new Size(212, 22);
            lblDateOfAssessment.TabIndex = 18;
            lblDateOfAssessment.Text = "Date of Hazard Risk Assessment";
            ttField.SetToolTip(lblDateOfAssessment, "Equipment ID:");
            // 
            // lblIncidentEnergyAt
            // 
            lblIncidentEnergyAt.Cursor = Cursors.Default;
            lblIncidentEnergyAt.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 0 ) ));
            lblIncidentEnergyAt.ForeColor = Color.Black;
            lblIncidentEnergyAt.Location = new Point(233, 270);
            lblIncidentEnergyAt.MaximumSize = new Size(230, 20);
            lblIncidentEnergyAt.MaxLength = 40;
            lblIncidentEnergyAt.Name = "lblIncidentEnergyAt";
            lblIncidentEnergyAt.RightToLeft = RightToLeft.No;
            lblIncidentEnergyAt.Size = new Size(58, 20);
            lblIncidentEnergyAt.TabIndex = 137;
            lblIncidentEnergyAt.Text = "(cal/cm²)";
            ttField.SetToolTip(lblIncidentEnergyAt, "Min. Arc Rating (cal/cm2)");
            // 
            // txtWorkingDistance
            // 
            txtWorkingDistance.AcceptsReturn = true;
            txtWorkingDistance.BackColor = SystemColors.ControlLight;
            txtWorkingDistance.BorderStyle = BorderStyle.FixedSingle;
            txtWorkingDistance.Cursor = Cursors.IBeam;
            txtWorkingDistance.Enabled = false;
            txtWorkingDistance.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)( 0 ) ));
            txtWorkingDistance.ForeColor = Color.Black;
            txtWorkingDistance.Location = new Point(197, 290);
            txtWorkingDistance.Margin = new Padding(0);
            txtWorkingDistance.MaxLength = 12;
            txtWorkingDistance.Multiline = true;
            txtWorkingDistance.Name = "txtWorkingDistance";
            txtWorkingDistance.RightToLeft = RightToLeft.No;
            txtWorkingDistance.Size = new Size(94, 20);
            txtWorkingDistance.TabIndex = 136;
            txtWorkingDistance.TextAlign = HorizontalAlignment.Center;
            // 
            // txtMinArcRatingPPE
            // 
            txtMinArcRatingPPE.AcceptsReturn = true;
            txtMinArcRatingPPE.BackColor = SystemColors.ControlLight;
            txtMinArcRatingPPE.BorderStyle = BorderStyle.FixedSingle;
            txtMinArcRatingPPE.Cursor = Cursors.IBeam;
            txtMinArcRatingPPE.Enabled = false;
            txtMinArcRatingPPE.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)( 0 ) ));
            txtMinArcRatingPPE.ForeColor = Color.Black;
            txtMinArcRatingPPE.Location = new Point(525, 223);
            txtMinArcRatingPPE.Margin = new Padding(0);
            txtMinArcRatingPPE.MaxLength = 12;
            txtMinArcRatingPPE.Name = "txtMinArcRatingPPE";
            txtMinArcRatingPPE.RightToLeft = RightToLeft.No;
            txtMinArcRatingPPE.Size = new Size(68, 20);
            txtMinArcRatingPPE.TabIndex = 135;
            txtMinArcRatingPPE.TextAlign = HorizontalAlignment.Center;
            // 
            // txtVdc
            // 
            txtVdc.AcceptsReturn = true;
            txtVdc.BackColor = SystemColors.ControlLight;
            txtVdc.BorderStyle = BorderStyle.FixedSingle;
            txtVdc.Cursor = Cursors.IBeam;
            txtVdc.Enabled = false;
            txtVdc.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)( 0 ) ));
            txtVdc.ForeColor = Color.Black;
            txtVdc.Location = new Point(2, 355);
            txtVdc.Margin = new Padding(0);
            txtVdc.MaxLength = 12;
            txtVdc.Name = "txtVdc";
            txtVdc.RightToLeft = RightToLeft.No;
            txtVdc.Size = new Size(51, 20);
            txtVdc.TabIndex = 133;
            txtVdc.TextAlign = HorizontalAlignment.Right;
            txtVdc.WordWrap = false;
            // 
            // txtVdcShock
            // 
            txtVdcShock.Cursor = Cursors.Default;
            txtVdcShock.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 0 ) ));
            txtVdcShock.ForeColor = Color.Black;
            txtVdcShock.Location = new Point(55, 355);
            txtVdcShock.MaximumSize = new Size(237, 40);
            txtVdcShock.MaxLength = 60;
            txtVdcShock.Name = "txtVdcShock";
            txtVdcShock.RightToLeft = RightToLeft.No;
            txtVdcShock.Size = new Size(236, 21);
            txtVdcShock.TabIndex = 10;
            txtVdcShock.Text = "VDC Shock Hazard When";
            ttField.SetToolTip(txtVdcShock, "VAC Shock Hazard when:");
            // 
            // pPPE
            // 
            pPPE.AutoScroll = true;
            pPPE.Location = new Point(311, 250);
            pPPE.Name = "pPPE";
            pPPE.Size = new Size(282, 204);
            pPPE.TabIndex = 131;
            // 
            // lblHeading2
            // 
            lblHeading2.Font = new Font("Arial", 26.25F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 0 ) ));
            lblHeading2.Location = new Point(3, 169);
            lblHeading2.MaxLength = 255;
            lblHeading2.Name = "lblHeading2";
            lblHeading2.Size = new Size(590, 48);
            lblHeading2.TabIndex = 4;
            lblHeading2.Text = "Appropriate PPE Required";
            ttField.SetToolTip(lblHeading2, "Appropriate PPE Required");
            // 
            // lblWarning
            // 
            lblWarning.Font = new Font("Arial", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 0 ) ));
            lblWarning.Location = new Point(0, 37);
            lblWarning.MaxLength = 255;
            lblWarning.Name = "lblWarning";
            lblWarning.Size = new Size(412, 39);
            lblWarning.TabIndex = 1;
            lblWarning.Text = "WARNING";
            ttField.SetToolTip(lblWarning, "WARNING");
            // 
            // lblDanger
            // 
            lblDanger.Font = new Font("Arial", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 0 ) ));
            lblDanger.ForeColor = Color.Black;
            lblDanger.Location = new Point(-1, -1);
            lblDanger.MaxLength = 255;
            lblDanger.Name = "lblDanger";
            lblDanger.Size = new Size(413, 39);
            lblDanger.TabIndex = 0;
            lblDanger.Text = "DANGER";
            ttField.SetToolTip(lblDanger, "DANGER");
            // 
            // lblMinArcRatingPPE
            // 
            lblMinArcRatingPPE.BackColor = Color.White;
            lblMinArcRatingPPE.Cursor = Cursors.Default;
            lblMinArcRatingPPE.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ( (byte)( 0 ) ));
            lblMinArcRatingPPE.ForeColor = Color.Black;
            lblMinArcRatingPPE.Location = new Point(645, 88);
            lblMinArcRatingPPE.MaxLength = 128;
            lblMinArcRatingPPE.Name = "lblMinArcRatingPPE";
            lblMinArcRatingPPE.RightToLeft = RightToLeft.No;
            lblMinArcRatingPPE.Size = new Size(170, 21);
            lblMinArcRatingPPE.TabIndex = 16;
            lblMinArcRatingPPE.Text = "Min. Arc Rating For AR PPE (cal/cm²):";
            ttField.SetToolTip(lblMinArcRatingPPE, "PPE:");
            lblMinArcRatingPPE.Visible = false;
            // 
            // btnOK
            // 
            btnOK.Location = new Point(612, 514);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 1;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // btnCancel
            // 
            btnCancel.Location = new Point(686, 514);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // lblProjectName
            // 
            lblProjectName.AutoSize = true;
            lblProjectName.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)( 0 ) ));
            lblProjectName.Location = new Point(9, 6);
            lblProjectName.Name = "lblProjectName";
            lblProjectName.Size = new Size(140, 20);
            lblProjectName.TabIndex = 3;
            lblProjectName.Text = "Language Name";
            // 
            // txtLanguageName
            // 
            txtLanguageName.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)( 0 ) ));
            txtLanguageName.Location = new Point(155, 3);
            txtLanguageName.MaxLength = 50;
            txtLanguageName.Name = "txtLanguageName";
            txtLanguageName.Size = new Size(178, 26);
            txtLanguageName.TabIndex = 0;
            // 
            // frmAflLanguage
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = SystemColors.Control;
            ClientSize = new Size(770, 545);
            this.Controls.Add(txtLanguageName);
            this.Controls.Add(lblProjectName);
            this.Controls.Add(btnCancel);
            this.Controls.Add(panel1);
            this.Controls.Add(btnOK);
            this.Controls.Add(txtProhibited);
            this.Controls.Add(lblMinArcRatingPPE);
            this.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)( 0 ) ));
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            this.Name = "frmAflLanguage";
            ShowIcon = false;
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Arc Flash Custom Language";
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

/*
 * Dialog that collects a supply width, an optional maximum page length and page overlap, and a
 * printer, then passes them to delegates supplied by the caller that build the print document.
 * Sizes are kept as integers equal to the entered value divided by the selected unit's
 * PointsPerInch and multiplied by 100, and the text boxes show them converted back into the
 * selected unit. Typing updates the stored integers at once, a unit change re-expresses all three
 * boxes, and OK or Print Preview re-parse the boxes before validating. The caller must set both
 * setup delegates and the document size before Properties or Print Preview is used.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace oblavia.PipeMarking {
    public partial class frmSupplySize : Form {
        /// <summary>
        /// Letter prints one letter per page; MaxLength splits the label into pages bounded by the
        /// supply width and NewLength.
        /// </summary>
        public enum SignPrintMethod {
            Letter, MaxLength
        }

        /// <summary>
        /// Builds a print document for the given width, height, overlap and settings, and reports
        /// through rows and cols the page grid that the preview lays out.
        /// </summary>
        public delegate PrintDocument SetupPrintSignDelegate(int width, int height, int overlap, PrinterSettings settings, out int rows, out int cols);

        /// <summary>
        /// Unit the text boxes are currently written in; it is null until the first unit selection,
        /// so that selection shows preset values instead of re-parsing the boxes.
        /// </summary>
        private MeasurementUnit m_PreviousUnit;

        /// <summary>
        /// Read from the radio buttons, so it always reflects the user's current choice; setting
        /// any value other than Letter selects page-per-length.
        /// </summary>
        public SignPrintMethod Method {
            get {
                if (rbPagePerLetter.Checked) return SignPrintMethod.Letter;
                return SignPrintMethod.MaxLength;
            }
            set {
                switch (value) {
                    case SignPrintMethod.Letter: {
                            rbPagePerLetter.Checked = true;
                            break;
                        }
                    default: {
                            rbPagePerLength.Checked = true;
                            break;
                        }
                }
            }
        }
        PrinterSettings m_PrinterSettings = new PrinterSettings();
        public PrinterSettings PrinterSettings {
            get {
                return m_PrinterSettings;
            }
            // The combo box entry is selected only when the printer is in the list; selecting it
            // raises cbPrinters_SelectedIndexChanged, which writes the same name back into these
            // settings.
            set {
                m_PrinterSettings = value;
                if (cbPrinters.Items.IndexOf(value.PrinterName) >= 0) {
                    cbPrinters.SelectedIndex = cbPrinters.Items.IndexOf(value.PrinterName);
                }
            }
        }
        int m_NewWidth;

        /// <summary>
        /// Setting this rewrites txtWidth in the selected unit; before a unit is selected the text
        /// is left alone, and the value is shown once the first unit selection runs.
        /// </summary>
        public int NewWidth {
            get { return m_NewWidth; }
            set {
                m_NewWidth = value;
                convertWidthToCurrentUnit();
            }
        }
        int m_NewLength;

        public int NewLength {
            get { return m_NewLength; }
            set {
                m_NewLength = value;
                convertLengthToCurrentUnit();
            }
        }
        int m_NewOverlap;

        public int NewOverlap {
            get { return m_NewOverlap; }
            set {
                m_NewOverlap = value;
                convertOverlapToCurrentUnit();
            }
        }
        /// <summary>
        /// DocHeight and DocWidth only gate Print Preview, which refuses to run while either is
        /// zero.
        /// </summary>
        int m_DocHeight;

        public int DocHeight {
            get { return m_DocHeight; }
            set { m_DocHeight = value; }
        }
        int m_DocWidth;

        public int DocWidth {
            get { return m_DocWidth; }
            set { m_DocWidth = value; }
        }
        /// <summary>
        /// Properties and Print Preview invoke the setup delegates directly, so both must be
        /// assigned before the dialog is shown.
        /// </summary>
        SetupPrintSignDelegate m_SetupPrintLetter;

        public SetupPrintSignDelegate SetupPrintLetter {
            get { return m_SetupPrintLetter; }
            set { m_SetupPrintLetter = value; }
        }
        SetupPrintSignDelegate m_SetupPrintMaxLength;

        public SetupPrintSignDelegate SetupPrintMaxLength {
            get { return m_SetupPrintMaxLength; }
            set { m_SetupPrintMaxLength = value; }
        }

        public frmSupplySize() {
            InitializeComponent();
            foreach (string pkInstalledPrinters in PrinterSettings.InstalledPrinters) {
                cbPrinters.Items.Add(pkInstalledPrinters);
            }
            // IndexOf yields -1 when the saved preferred printer is not installed, which leaves
            // the list with no selection and the printer settings on the default printer.
            cbPrinters.SelectedIndex = cbPrinters.Items.IndexOf(oblavia.PipeMarking.Properties.Settings.Default.preferredprinter);
        }

        /// <summary>
        /// Binding the unit list and selecting its first unit run cbUnits_SelectedIndexChanged,
        /// which fills the text boxes from any sizes preset before the form loaded.
        /// </summary>
        void frmSupplySize_Load(object sender, EventArgs e) {
            //datasource of the dropdown list
            this.cbUnits.DataSource = MeasurementUnit.GetStandardUnits();

            //set initial unit
            this.cbUnits.SelectedIndex = 0;
        }

        void btnOK_Click(object sender, EventArgs e) {
            OK();
        }


        /// <summary>
        /// The three conversions run left to right and stop at the first false, so a failure can
        /// leave later values as they were from typing. Any false, which happens with no unit
        /// selected or a result outside the Int32 range, ends at the size message below.
        /// </summary>
        void OK() {
            //convert new width and new length back to points
            if (convertWidth() && convertLength() && convertOverlap()) {
                switch (Method) {
                    case SignPrintMethod.Letter:
                        if (m_NewWidth != 0) {
                            // Setting DialogResult closes the modal dialog with OK; after any
                            // message the dialog stays open for correction.
                            this.DialogResult = DialogResult.OK;
                        } else {
                            MessageBox.Show("Please enter a non-zero value for the supply width.");
                        }
                        break;
                    case SignPrintMethod.MaxLength:
                        // Example: length 1000 and overlap 1000 fail here, while overlap 999
                        // passes. Zero width or length is rejected only after this test.
                        if (m_NewOverlap < m_NewLength) {
                            if (m_NewWidth != 0 && m_NewLength != 0) {
                                this.DialogResult = DialogResult.OK;
                            } else {
                                MessageBox.Show("Please enter non-zero values for the supply width and maximum length.");
                            }
                        } else {
                            MessageBox.Show("The overlap distance must be shorter than the maximum page length.");
                        }
                        break;
                }
            } else {
                MessageBox.Show("Maximum label size of 4000 square inches exceeded");
            }
        }

        #region conversions
        /// <summary>
        /// The boxes still show numbers in the previous unit, so each value is first re-parsed with
        /// m_PreviousUnit and then rewritten in the new unit. A value that is zero is parsed with
        /// the first unit in the list, and on the first selection m_PreviousUnit is null, so
        /// nonzero preset values are kept as they are.
        /// </summary>
        void cbUnits_SelectedIndexChanged(object sender, EventArgs e) {
            if (cbUnits.SelectedIndex != -1) {
                //show conversion units
                this.lblConversion.Text = ((MeasurementUnit)this.cbUnits.SelectedItem).PointsPerInch.ToString() + " Per Inch";
                //if no current value exists for length, default the value to the first unit in the list
                if (m_NewLength == 0) {
                    convertLength((MeasurementUnit)this.cbUnits.Items[0]);
                } else if (m_PreviousUnit != null) {
                    convertLength(m_PreviousUnit);
                }

                if (m_NewWidth == 0) {
                    convertWidth((MeasurementUnit)this.cbUnits.Items[0]);
                } else if (m_PreviousUnit != null) {
                    convertWidth(m_PreviousUnit);
                }

                if (m_NewOverlap == 0) {
                    convertOverlap((MeasurementUnit)this.cbUnits.Items[0]);
                } else if (m_PreviousUnit != null) {
                    convertOverlap(m_PreviousUnit);
                }

                // Writing each box raises its TextChanged handler, which parses the new text with
                // the newly selected unit, so the stored value can shift by rounding. Example: 79
                // with PointsPerInch 2.54 shows 2.0066, which parses back to 79.
                convertLengthToCurrentUnit();
                convertWidthToCurrentUnit();
                convertOverlapToCurrentUnit();

                // Recorded last so the next unit change knows which unit the boxes are written in.
                m_PreviousUnit = (MeasurementUnit)cbUnits.SelectedItem;
            }
        }

        /// <summary>
        /// Parses txtWidth as a value in mUnit rather than in the selected unit; unparsable text
        /// counts as 0 and a negative value is taken as positive. Example: "2" with PointsPerInch
        /// 2.54 gives 2 / 2.54 * 100 = 78.74, stored as 79.
        /// </summary>
        bool convertWidth(MeasurementUnit mUnit) {
            if (cbUnits.SelectedIndex != -1) {
                float cTest;
                float.TryParse(this.txtWidth.Text, out cTest);
                cTest = (Math.Abs(cTest) / mUnit.PointsPerInch) * 100f; //convert to points
                try {
                    // Convert.ToInt32 rounds to the nearest integer and throws when the float is
                    // outside the Int32 range or not a number, for instance after dividing by a
                    // zero PointsPerInch; that path returns false and keeps the old value.
                    m_NewWidth = Convert.ToInt32(cTest);
                } catch {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same conversion as convertWidth(MeasurementUnit), reading txtMaxLength into m_NewLength.
        /// </summary>
        bool convertLength(MeasurementUnit mUnit) {
            if (cbUnits.SelectedIndex != -1) {
                float cTest;
                float.TryParse(this.txtMaxLength.Text, out cTest);
                cTest = (Math.Abs(cTest) / mUnit.PointsPerInch) * 100f; //convert to points
                try {
                    m_NewLength = Convert.ToInt32((cTest));
                } catch {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Converts the text in the TextWidth control to the number of points in width
        /// </summary>
        bool convertWidth() {
            // Same as convertWidth(MeasurementUnit) with the selected unit; OK and Print Preview
            // use this form.
            if (cbUnits.SelectedIndex != -1) {
                float cTest;
                float.TryParse(this.txtWidth.Text, out cTest);
                cTest = (Math.Abs(cTest) / ((MeasurementUnit)cbUnits.SelectedItem).PointsPerInch) * 100f; //convert to points
                try {
                    m_NewWidth = Convert.ToInt32(cTest);
                } catch {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Converts the text in the TextLength control to the number of points in length
        /// </summary>
        bool convertLength() {
            if (cbUnits.SelectedIndex != -1) {
                float cTest;
                float.TryParse(this.txtMaxLength.Text, out cTest);
                cTest = (Math.Abs(cTest) / ((MeasurementUnit)cbUnits.SelectedItem).PointsPerInch) * 100f; //convert to points
                try {
                    m_NewLength = Convert.ToInt32(cTest);
                } catch {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Converts the current width back up to the selected unit
        /// </summary>
        bool convertWidthToCurrentUnit() {
            if (cbUnits.SelectedIndex != -1) {
                try {
                    // Inverse of the parse: divide by 100, then multiply by the unit's
                    // PointsPerInch, so the box shows the value in the selected unit.
                    txtWidth.Text = ((m_NewWidth / 100f) * ((MeasurementUnit)cbUnits.SelectedItem).PointsPerInch).ToString();
                } catch {
                    return false;
                }
                return true;
            }
            return false;
        }


        /// <summary>
        /// Converts the current length back up to the selected unit
        /// </summary>
        bool convertLengthToCurrentUnit() {
            if (cbUnits.SelectedIndex != -1) {
                try {
                    txtMaxLength.Text = ((m_NewLength / 100f) * ((MeasurementUnit)cbUnits.SelectedItem).PointsPerInch).ToString();
                } catch {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same conversion as convertWidth(MeasurementUnit), reading txtOverlap into m_NewOverlap.
        /// </summary>
        bool convertOverlap(MeasurementUnit mUnit) {
            if (cbUnits.SelectedIndex != -1) {
                float cTest;
                float.TryParse(this.txtOverlap.Text, out cTest);
                cTest = (Math.Abs(cTest) / mUnit.PointsPerInch) * 100f; //convert to points
                try {
                    m_NewOverlap = Convert.ToInt32(cTest);
                } catch {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Converts the text in the TextOverlap control to the number of points in length
        /// </summary>
        bool convertOverlap() {
            if (cbUnits.SelectedIndex != -1) {
                float cTest;
                float.TryParse(this.txtOverlap.Text, out cTest);
                cTest = (Math.Abs(cTest) / ((MeasurementUnit)cbUnits.SelectedItem).PointsPerInch) * 100f; //convert to points
                try {
                    m_NewOverlap = Convert.ToInt32(cTest);
                } catch {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Converts the current overlap back up to the selected unit
        /// </summary>
        bool convertOverlapToCurrentUnit() {
            if (cbUnits.SelectedIndex != -1) {
                try {
                    txtOverlap.Text = ((m_NewOverlap / 100f) * ((MeasurementUnit)cbUnits.SelectedItem).PointsPerInch).ToString();
                } catch {
                    return false;
                }
                return true;
            }
            return false;
        }
        #endregion

        void cbPrinters_SelectedIndexChanged(object sender, EventArgs e) {
            // A -1 index, as when the preferred printer is not installed, leaves the printer name
            // unchanged.
            if (cbPrinters.SelectedIndex >= 0) {
                m_PrinterSettings.PrinterName = cbPrinters.SelectedItem as string;
            }
        }

        /// <summary>
        /// The page mode decides which delegate builds a document, and that document's
        /// PrinterSettings replace the form's before the properties dialog opens on them. Rows and
        /// cols are not needed here, so both out values go into one variable.
        /// </summary>
        void btnPrinterProperties_Click(object sender, EventArgs e) {
            int rows = 0;
            if (rbPagePerLetter.Checked) {
                m_PrinterSettings = m_SetupPrintLetter(NewWidth, NewLength, NewOverlap, m_PrinterSettings, out rows, out rows).PrinterSettings;
            } else {
                m_PrinterSettings = m_SetupPrintMaxLength(NewWidth, NewLength, NewOverlap, m_PrinterSettings, out rows, out rows).PrinterSettings;
            }
            // The settings returned by the dialog replace the form's, so later previews and the
            // PrinterSettings property carry the user's changes.
            m_PrinterSettings = cPrinterPropertiesDialog.OpenPrinterPropertiesDialog(this.Handle, m_PrinterSettings);
        }

        /// <summary>
        /// Radio buttons in one group toggle together, so this single handler covers switching in
        /// both directions; length and overlap are editable only in page-per-length mode.
        /// </summary>
        void rbPagePerLength_CheckedChanged(object sender, EventArgs e) {
            txtMaxLength.Enabled = rbPagePerLength.Checked;
            txtOverlap.Enabled = rbPagePerLength.Checked;
            lblOverlap.Enabled = rbPagePerLength.Checked;
        }

        /// <summary>
        /// Keeps m_NewWidth in step with typing, and also runs when convertWidthToCurrentUnit
        /// writes the box.
        /// </summary>
        void txtWidth_TextChanged(object sender, EventArgs e) {
            if (cbUnits.SelectedIndex != -1) {
                //convert to new width
                convertWidth((MeasurementUnit)cbUnits.SelectedItem);
            }
        }

        void txtMaxLength_TextChanged(object sender, EventArgs e) {
            if (cbUnits.SelectedIndex != -1) {
                //convert to new length
                convertLength((MeasurementUnit)cbUnits.SelectedItem);
            }
        }

        void txtOverlap_TextChanged(object sender, EventArgs e) {
            if (cbUnits.SelectedIndex != -1) {
                //convert to new overlap
                convertOverlap((MeasurementUnit)cbUnits.SelectedItem);
            }
        }

        void btnPrintPreview_Click(object sender, EventArgs e) {
            if (m_DocHeight != 0 && m_DocWidth != 0) {
                // The boxes are re-parsed with the selected unit so the preview uses exactly what
                // is typed.
                convertLength();
                convertWidth();
                convertOverlap();

                int rows = 0;
                int cols = 0;
                frmPrintPreview pkPreview = new frmPrintPreview();
                if (rbPagePerLetter.Checked) {
                    pkPreview.Document = m_SetupPrintLetter(NewWidth, NewLength, NewOverlap, m_PrinterSettings, out rows, out cols);
                } else {
                    // Same overlap rule as OK, but zero width or length is not rejected here and
                    // is passed on to the delegate.
                    if (m_NewOverlap < m_NewLength) {
                        pkPreview.Document = m_SetupPrintMaxLength(NewWidth, NewLength, NewOverlap, m_PrinterSettings, out rows, out cols);
                    } else {
                        MessageBox.Show("The overlap distance must be shorter than the maximum page length.");
                        return;
                    }
                }
                // The preview grid takes the rows and columns reported by the setup delegate.
                pkPreview.PrintPreviewControl.Columns = cols;
                pkPreview.PrintPreviewControl.Rows = rows;
                // No preview opens when the delegate returns null.
                if (pkPreview.Document != null) {
                    pkPreview.ShowDialog();
                }
            } else {
                MessageBox.Show("The original label's width and/or length is too small to be printed.", 
                    "Print Preview Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }
    }
}

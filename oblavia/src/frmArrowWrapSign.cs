using System;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace oblavia
{
    /// <summary>
    /// Asks how an arrow wrap too large for the supply is printed as a sign: one page per arrow,
    /// or tiles of at most a given length that overlap. Sizes are in hundredths of an inch and
    /// shown in the unit chosen. The caller hands in the two methods that build the documents.
    /// </summary>
    public partial class frmArrowWrapSign : Form
    {
        public enum SignMethod
        {
            PagePerArrow, MaxLength
        }

        /// <summary>
        /// Builds the sign document for sizes in hundredths of an inch; rows and cols give the
        /// page grid the preview shows.
        /// </summary>
        public delegate PrintDocument SetupPrintSignDelegate(int width, int length, int overlap, PrinterSettings settings, out int rows, out int cols);

        #region Member Variables
        private PrinterSettings m_PrinterSettings = new PrinterSettings();
        private int m_NewWidth;
        private int m_NewLength;
        private int m_NewOverlap;
        private int m_DocHeight;
        private int m_DocWidth;
        private SetupPrintSignDelegate m_SetupPrintLetter;
        private SetupPrintSignDelegate m_SetupPrintMaxLength;
        /// <summary>
        /// The unit the text boxes hold; null until the first unit is chosen.
        /// </summary>
        private MeasurementUnit m_Unit;
        #endregion

        #region Properties
        public SignMethod Method
        {
            get { return rbPagePerArrow.Checked ? SignMethod.PagePerArrow : SignMethod.MaxLength; }
            set
            {
                if (value == SignMethod.PagePerArrow) rbPagePerArrow.Checked = true;
                else rbMaxLength.Checked = true;
            }
        }

        public PrinterSettings PrinterSettings
        {
            get { return m_PrinterSettings; }
        }

        /// <summary>
        /// Supply width.
        /// </summary>
        public int NewWidth
        {
            get { return m_NewWidth; }
            set { m_NewWidth = value; ShowValue(txtWidth, value); }
        }

        /// <summary>
        /// Longest page.
        /// </summary>
        public int NewLength
        {
            get { return m_NewLength; }
            set { m_NewLength = value; ShowValue(txtMaxLength, value); }
        }

        /// <summary>
        /// Overlap of pages printed one after another.
        /// </summary>
        public int NewOverlap
        {
            get { return m_NewOverlap; }
            set { m_NewOverlap = value; ShowValue(txtOverlap, value); }
        }

        public int DocHeight
        {
            get { return m_DocHeight; }
            set { m_DocHeight = value; }
        }

        public int DocWidth
        {
            get { return m_DocWidth; }
            set { m_DocWidth = value; }
        }

        public SetupPrintSignDelegate SetupPrintLetter
        {
            get { return m_SetupPrintLetter; }
            set { m_SetupPrintLetter = value; }
        }

        public SetupPrintSignDelegate SetupPrintMaxLength
        {
            get { return m_SetupPrintMaxLength; }
            set { m_SetupPrintMaxLength = value; }
        }
        #endregion

        public frmArrowWrapSign()
        {
            InitializeComponent();
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                cbPrinters.Items.Add(printer);
            }
            cbPrinters.SelectedIndex = cbPrinters.Items.IndexOf(m_PrinterSettings.PrinterName);

            cbUnits.Items.AddRange(MeasurementUnit.GetStandardUnits());
            cbUnits.SelectedIndex = 0;
            // The user's default unit is chosen by name; otherwise the first, inches.
            MeasurementUnit unit = Properties.Settings.Default.defaultUnit;
            if (unit != null)
            {
                foreach (MeasurementUnit item in cbUnits.Items)
                {
                    if (item.Name == unit.Name) cbUnits.SelectedItem = item;
                }
            }
            ShowAll();
        }

        #region Unit conversion
        /// <summary>
        /// Text in the current unit to hundredths of an inch. Text that is no number reads as 0,
        /// a minus sign is dropped; false for a value too large.
        /// </summary>
        private bool ReadValue(TextBox box, out int value)
        {
            value = 0;
            if (m_Unit == null) return false;
            float number;
            float.TryParse(box.Text, out number);
            try
            {
                value = Convert.ToInt32(Math.Abs(number) / m_Unit.PointsPerInch * 100f);
            }
            catch (OverflowException)
            {
                return false;
            }
            return true;
        }

        private void ShowValue(TextBox box, int value)
        {
            if (m_Unit != null)
            {
                box.Text = ((value / 100f) * m_Unit.PointsPerInch).ToString();
            }
        }

        private void ShowAll()
        {
            m_Unit = cbUnits.SelectedItem as MeasurementUnit;
            if (m_Unit != null)
            {
                lblConversion.Text = m_Unit.PointsPerInch.ToString() + " Per Inch";
            }
            ShowValue(txtWidth, m_NewWidth);
            ShowValue(txtMaxLength, m_NewLength);
            ShowValue(txtOverlap, m_NewOverlap);
        }

        /// <summary>
        /// Reads the three boxes; false when one does not convert.
        /// </summary>
        private bool ReadAll()
        {
            return ReadValue(txtWidth, out m_NewWidth) && ReadValue(txtMaxLength, out m_NewLength) && ReadValue(txtOverlap, out m_NewOverlap);
        }
        #endregion

        #region Event Handlers
        private void cbUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The values were read in the old unit as they were typed; they are shown again in
            // the new one.
            ShowAll();
        }

        private void txtWidth_TextChanged(object sender, EventArgs e)
        {
            ReadValue(txtWidth, out m_NewWidth);
        }

        private void txtMaxLength_TextChanged(object sender, EventArgs e)
        {
            ReadValue(txtMaxLength, out m_NewLength);
        }

        private void txtOverlap_TextChanged(object sender, EventArgs e)
        {
            ReadValue(txtOverlap, out m_NewOverlap);
        }

        private void rbMaxLength_CheckedChanged(object sender, EventArgs e)
        {
            txtMaxLength.Enabled = txtOverlap.Enabled = lblMaxLength.Enabled = lblOverlap.Enabled = rbMaxLength.Checked;
        }

        private void cbPrinters_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbPrinters.SelectedIndex >= 0)
            {
                m_PrinterSettings.PrinterName = cbPrinters.SelectedItem as string;
            }
        }

        private void btnPrinterProperties_Click(object sender, EventArgs e)
        {
            int rows, cols;
            PrintDocument document = BuildDocument(out rows, out cols);
            if (document != null)
            {
                m_PrinterSettings = cPrinterPropertiesDialog.OpenPrinterPropertiesDialog(this.Handle, document.PrinterSettings);
            }
        }

        /// <summary>
        /// The sign document for the current choices, or null when they are not usable.
        /// </summary>
        private PrintDocument BuildDocument(out int rows, out int cols)
        {
            rows = cols = 0;
            if (!ReadAll()) return null;
            if (Method == SignMethod.PagePerArrow)
            {
                return m_SetupPrintLetter(m_NewWidth, m_NewLength, m_NewOverlap, m_PrinterSettings, out rows, out cols);
            }
            return m_SetupPrintMaxLength(m_NewWidth, m_NewLength, m_NewOverlap, m_PrinterSettings, out rows, out cols);
        }

        /// <summary>
        /// The message telling why the sizes can't be printed, or null when they can.
        /// </summary>
        private string CheckSizes()
        {
            if (!ReadAll()) return "Maximum label size of 4000 square inches exceeded";
            if (m_NewWidth == 0) return "Please enter a non-zero value for the supply width.";
            if (Method == SignMethod.MaxLength)
            {
                if (m_NewOverlap >= m_NewLength) return "The overlap distance must be shorter than the maximum page length.";
            }
            return null;
        }

        private void btnPrintPreview_Click(object sender, EventArgs e)
        {
            if (m_DocHeight == 0 || m_DocWidth == 0)
            {
                MessageBox.Show(this, "The arrow wrap's width and/or length is too small to be printed.", "Print Preview Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string problem = CheckSizes();
            if (problem != null)
            {
                MessageBox.Show(this, problem);
                return;
            }

            int rows, cols;
            using (frmPrintPreview preview = new frmPrintPreview())
            {
                preview.Document = BuildDocument(out rows, out cols);
                preview.PrintPreviewControl.Columns = Math.Max(cols, 1);
                preview.PrintPreviewControl.Rows = Math.Max(rows, 1);
                if (preview.Document != null)
                {
                    preview.ShowDialog(this);
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string problem = CheckSizes();
            if (problem != null)
            {
                MessageBox.Show(this, problem);
                return;
            }
            DialogResult = DialogResult.OK;
        }
        #endregion
    }
}

using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Globalization;
using oblavia;

namespace EditModule
{
	/// <summary>
	/// Dialog for setting the Vynl printer label size
	/// </summary>
	public partial class frmVynlWidth : System.Windows.Forms.Form
	{
		private Label lblConversion;
		private Label lblWidth;
		private Label lblUnits;
		private TextBox txtWidth;
		private ComboBox cbUnits;
		private Button btnOK;
		private Button btnCancel;
		/// <summary>
		/// The five m_New values are kept in hundredths of an inch, the unit PaperSize and Margins
		/// take; the text boxes show them in the selected unit.
		/// </summary>
		private int m_NewWidth;
		private int m_NewLength;
		private int m_NewOverlap;
		private int m_NewOffset;
		private int m_NewMargin;
		private cPanel m_PrintLabel;
		private Label lblMaxLength;
		private TextBox txtMaxLen;
		private string m_Printer = string.Empty;
		private PrinterSettings m_PrinterSettings = new PrinterSettings();
		private ComboBox cbPrinters;
		private Label lblPrinter;
		private Button btnPrinterProperties;
		private Label lblOffset;
		private TextBox txtOffset;
		private Button btnPrintPreview;
		private SetupPrintSignDelegate m_SetupPrintSign;
		private TextBox txtMargin;
		private Label lblMargin;
		private Label lblOverlap;
		private TextBox txtOverlap;
		private MessageBoxProxy m_MessageBoxProxy;

		/// <summary>
		/// cpanel used to get maximum heights and widths for label
		/// </summary>
		public cPanel PrintLabel
		{
			get { return m_PrintLabel; }
			set { m_PrintLabel = value; }
		}

		/// <summary>
		/// Currently assigned printer for sign printing
		/// </summary>
		public string Printer
		{
			get { return m_Printer; }
			set 
			{ 
				// A name that is not in the installed printer list is ignored and leaves the
				// current selection as it is.
				if (cbPrinters.Items.IndexOf(value) >= 0)
				{
					cbPrinters.SelectedIndex = cbPrinters.Items.IndexOf(value);
				}
			}
		}

		/// <summary>
		/// New label width setting
		/// </summary>
		public Int32 NewWidth
		{
			get { return m_NewWidth; }
			// Until Load adds the units, no unit is selected, so a value set earlier is only
			// stored; it appears in the box once Load selects the first unit.
			set { m_NewWidth = value; convertWidthToCurrentUnit(); }
		}

		/// <summary>
		/// New label length setting
		/// </summary>
		public Int32 NewLength
		{
			get { return m_NewLength; }
			set { m_NewLength = value; convertLengthToCurrentUnit(); }
		}

		/// <summary>
		/// New Overlap setting
		/// </summary>
		public Int32 NewOverlap
		{
			get { return m_NewOverlap; }
			set { m_NewOverlap = value; convertOverlapToCurrentUnit(); }
		}

		/// <summary>
		/// New label offset setting
		/// </summary>
		public Int32 NewOffset
		{
			get { return m_NewOffset; }
			set { m_NewOffset = value; convertOffsetToCurrentUnit(); }
		}

		public Int32 NewMargin
		{
			get { return m_NewMargin; }
			set { m_NewMargin = value; convertMarginToCurrentUnit(); }
		}

		/// <summary>
		/// Printer settings object used and updated by this dialog
		/// </summary>
		public PrinterSettings PrinterSettings
		{
			get { return m_PrinterSettings; }
			set { m_PrinterSettings = value; }
		}

		public SetupPrintSignDelegate SetupPrintSign
		{
			get { return m_SetupPrintSign; }
			set { m_SetupPrintSign = value; }
		}

		
		/// <summary>
		/// Paramaterless constructor
		/// </summary>
		public frmVynlWidth()
		{
			// The settings must exist before a printer is selected below, because selecting raises
			// cbPrinters_SelectedIndexChanged, which writes the printer name into them.
			m_PrinterSettings = new PrinterSettings();
			InitializeComponent();
			foreach (string p in PrinterSettings.InstalledPrinters)
			{
				cbPrinters.Items.Add(p);
			}
			// If the preferred printer is not installed, IndexOf gives -1 and no printer is
			// selected.
			cbPrinters.SelectedIndex = cbPrinters.Items.IndexOf(Properties.Settings.Default.preferredprinter);
		}
		
		
		/// <summary>
		/// Parameterized constructor
		/// </summary>
		/// <param name="printerSettings"></param>
		public frmVynlWidth(PrinterSettings printerSettings)
		{
			// Assigned before the selection below so the chosen printer name is written into the
			// caller's settings object.
			m_PrinterSettings = printerSettings;
			InitializeComponent();
			foreach (string p in PrinterSettings.InstalledPrinters)
			{
				cbPrinters.Items.Add(p);
			}
			cbPrinters.SelectedIndex = cbPrinters.Items.IndexOf(Properties.Settings.Default.preferredprinter);
		}

		private void frmVynlWidth_Load(object sender, EventArgs e)
		{
			// The second argument is units per inch, used as the divisor when reading a box and
			// the multiplier when filling it; at 100 the text equals the stored value.
			cbUnits.Items.Add(new MeasurementUnit("Inches", 1));
			cbUnits.Items.Add(new MeasurementUnit("1/100 Inch", 100));
			cbUnits.Items.Add(new MeasurementUnit("Millimeters", 25.4F));
			cbUnits.Items.Add(new MeasurementUnit("Centimeters", 2.54F));
			cbUnits.Items.Add(new MeasurementUnit("Pixels", 96));
            cbUnits.Items.Add(new MeasurementUnit("Points", 72));
			cbUnits.Items.Add(new MeasurementUnit("Document", 300));
			// Selecting here raises cbUnits_SelectedIndexChanged, which fills the text boxes from
			// the stored values.
			cbUnits.SelectedIndex = 0;
		}
		/// <summary>
		/// Convert the lable width manually in this class.
		/// </summary>
		/// <returns>Boolean indicating whether or not the conversion could be made.</returns>
		private Boolean convertWidth()
		{
			if (cbUnits.SelectedIndex != -1)
			{
				float num;

				// Empty or unparsable text leaves num at 0, which still counts as success; a zero
				// width is rejected later in btnOK_Click.
				Single.TryParse(txtWidth.Text, out num);
				// A negative entry is taken as positive. Example: 50.8 in Millimeters gives 50.8 /
				// 25.4 * 100 = 200.
				num = (Math.Abs(num) / (((MeasurementUnit)(cbUnits.SelectedItem)).PointsPerInch)) * 100;
				try
				{
					// Convert.ToInt32 rounds halves to even and throws outside the Int32 range,
					// which makes this method return false.
					m_NewWidth = Convert.ToInt32(num);
				}
				catch 
				{
					return false;
				}
				return true;
			}
				return false;
		}


		/// <summary>
		/// Convert the lable length manually in this class.
		/// </summary>
		/// <returns>Boolean indicating whether or not the conversion could be made.</returns>
		private Boolean convertLength()
		{
			if (cbUnits.SelectedIndex != -1)
			{
				float num;
				// Same rules as convertWidth: bad text becomes 0 and the sign is dropped.
				Single.TryParse(txtMaxLen.Text, out num);
				num = (Math.Abs(num) / (((MeasurementUnit)(cbUnits.SelectedItem)).PointsPerInch)) * 100;
				try
				{
					m_NewLength = Convert.ToInt32(num);
				}
				catch 
				{
					return false;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Convert the lable Offset manually in this class.
		/// </summary>
		/// <returns>Boolean indicating whether or not the conversion could be made.</returns>
		private Boolean convertOffset()
		{
			if (cbUnits.SelectedIndex != -1)
			{
				float num;
				Single.TryParse(txtOffset.Text, out num);
				// Unlike width, length and overlap, the sign is kept, so an offset may be
				// negative.
				num = (num / (((MeasurementUnit)(cbUnits.SelectedItem)).PointsPerInch)) * 100;
				try
				{
					m_NewOffset = Convert.ToInt32(num);
				}
				catch 
				{
					return false;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Convert the lable Margin manually in this class.
		/// </summary>
		/// <returns>Boolean indicating whether or not the conversion could be made.</returns>
		private Boolean convertMargin()
		{
			if (cbUnits.SelectedIndex != -1)
			{
				float num;
				Single.TryParse(txtMargin.Text, out num);
				// The margin also keeps its sign.
				num = (num / (((MeasurementUnit)(cbUnits.SelectedItem)).PointsPerInch)) * 100;
				try
				{
					m_NewMargin = Convert.ToInt32(num);
				}
				catch
				{
					return false;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Convert the label width form the new width for the currently selected units.
		/// </summary>
		/// <returns>Boolean indicating whether or not the conversion could be made</returns>
		private Boolean convertWidthToCurrentUnit()
		{
			if (cbUnits.SelectedIndex != -1)
			{
				try
				{
					// Formatted with the current culture, matching the culture Single.TryParse
					// uses when the box is read back. Example: 200 in Millimeters shows 2 * 25.4 =
					// 50.8.
					txtWidth.Text = ((m_NewWidth / 100F) * (((MeasurementUnit)cbUnits.SelectedItem).PointsPerInch)).ToString(CultureInfo.CurrentCulture);
				}
				catch 
				{
					return false;
				}
				return true;
			}
			return false;
		}


		/// <summary>
		/// Convert the label length from the new length for the currently selected units.
		/// </summary>
		/// <returns>Boolean indicating whether or not the conversion could be made</returns>
		private Boolean convertLengthToCurrentUnit()
		{
			if (cbUnits.SelectedIndex != -1)
			{
				try
				{
                    txtMaxLen.Text = ((m_NewLength / 100F) * (((MeasurementUnit)cbUnits.SelectedItem).PointsPerInch)).ToString(CultureInfo.CurrentCulture);
				}
				catch 
				{
					return false;
				}
				return true;
			}
			return false;
		}


		private Boolean convertOffsetToCurrentUnit()
		{
			if (cbUnits.SelectedIndex != -1)
			{
				try
				{
					txtOffset.Text = ((m_NewOffset / 100F) * (((MeasurementUnit)cbUnits.SelectedItem).PointsPerInch)).ToString(CultureInfo.CurrentCulture);
				}
				catch 
				{
					return false;
				}
				return true;
			}
			return false;
		}

		private Boolean convertMarginToCurrentUnit()
		{
			if (cbUnits.SelectedIndex != -1)
			{
				try
				{
					txtMargin.Text = ((m_NewMargin / 100F) * (((MeasurementUnit)cbUnits.SelectedItem).PointsPerInch)).ToString(CultureInfo.CurrentCulture);
				}
				catch
				{
					return false;
				}
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Reads the overlap against the given unit rather than the selected one, yet still needs
		/// some unit to be selected.
		/// </summary>
		private Boolean convertOverlap(MeasurementUnit mUnit)
		{
			if (cbUnits.SelectedIndex != -1)
			{
				float num;
				Single.TryParse(txtOverlap.Text, out num);
				num = (Math.Abs(num) / (mUnit.PointsPerInch)) * 100;
				try
				{
					m_NewOverlap = Convert.ToInt32(num);
				}
				catch
				{
					return false;
				}
				return true;
			}
			return false;
		}

		private Boolean convertOverlap()
		{
			if (cbUnits.SelectedIndex != -1)
			{
				float num;
				Single.TryParse(txtOverlap.Text, out num);
				num = (Math.Abs(num) / (((MeasurementUnit)(cbUnits.SelectedItem)).PointsPerInch)) * 100;
				try
				{
					m_NewOverlap = Convert.ToInt32(num);
				}
				catch
				{
					return false;
				}
				return true;
			}
			return false;
		}
		private Boolean convertOverlapToCurrentUnit()
		{
			if (cbUnits.SelectedIndex != -1)
			{
				try
				{
					txtOverlap.Text = ((m_NewOverlap / 100F) * (((MeasurementUnit)cbUnits.SelectedItem).PointsPerInch)).ToString(CultureInfo.CurrentCulture);
				}
				catch 
				{
					return false;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Accept the size changes and apply them to the paper size and margins of the printer settings
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnOK_Click(object sender, EventArgs e)
		{
			// The && chain stops at the first failed conversion; any failure, including no unit
			// selected, shows the size-exceeded message.
			if (convertWidth() && convertLength()&&convertOffset() && convertMargin()&&convertOverlap())
			{
				// The margin must be smaller than the length; an equal value is rejected too.
				if (m_NewMargin < m_NewLength)
				{
					if (m_NewWidth != 0)
					{
						if (m_PrinterSettings.DefaultPageSettings.Landscape)
						{
							// The offset is added on both sides of the width. Example: width 1200,
							// offset -50, length 3000 gives a 1300 x 3000 page with the margin on
							// the right edge.
							m_PrinterSettings.DefaultPageSettings.PaperSize = new PaperSize("DS_SignPrint", m_NewWidth + Math.Abs(m_NewOffset) * 2, m_NewLength);
							m_PrinterSettings.DefaultPageSettings.Margins = new Margins(0, m_NewMargin, 0, 0);
						}
						else
						{
							// In portrait, width and length swap roles and the margin moves to the
							// bottom edge.
							m_PrinterSettings.DefaultPageSettings.PaperSize = new PaperSize("DS_SignPrint", m_NewLength + Math.Abs(m_NewOffset) * 2, m_NewWidth);
							m_PrinterSettings.DefaultPageSettings.Margins = new Margins(0, 0, 0, m_NewMargin);
						}
						// Setting DialogResult closes the modal dialog.
						DialogResult = DialogResult.OK;
						return;
					}
					else
					{
						MessageBox.Show(Localizable.EnterNonZeroWidthHeight);
						return;
					}
				}
				else
				{
					MessageBox.Show(Localizable.PrintSignMinMargin, Localizable.PrintSignError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			else
			{
				MessageBox.Show(Localizable.MaxLabelSizeExceeded);
			}
		}

		/// <summary>
		/// Convert sizes when using a different measurement unit.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cbUnits_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Only the displayed text changes; the stored hundredths stay as they are.
			if (cbUnits.SelectedIndex != -1)
			{
				lblConversion.Text = ((MeasurementUnit)cbUnits.SelectedItem).GetPointsPerInchText();
				convertWidthToCurrentUnit();
				convertLengthToCurrentUnit();
				convertOffsetToCurrentUnit();
                convertMarginToCurrentUnit();
				convertOverlapToCurrentUnit();
			}
		}

		/// <summary>
		/// Select the right printer object to use.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cbPrinters_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cbPrinters.SelectedIndex >= 0)
			{
				string ps = m_PrinterSettings.PrinterName;
				m_PrinterSettings.PrinterName = (cbPrinters.SelectedItem as string);
				// An invalid name is rolled back so the settings keep the last valid printer.
				if (!m_PrinterSettings.IsValid)
				{
					m_PrinterSettings.PrinterName = ps;
				}
				m_Printer = m_PrinterSettings.PrinterName;
			}
		}

		/// <summary>
		/// Show a printer properties dialog controls printer resolution und paper sources.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnPrinterProperties_Click(object sender, EventArgs e)
		{
			// The field is replaced by whatever the dialog returns.
			m_PrinterSettings = cPrinterPropertiesDialog.OpenPrinterPropertiesDialog(Handle, m_PrinterSettings);
		}

		private void txtWidth_TextChanged(object sender, EventArgs e)
		{
			if (cbUnits.SelectedIndex != -1)
			{
				convertWidth();
			}
		}

		private void txtMaxLen_TextChanged(object sender, EventArgs e)
		{
			if (cbUnits.SelectedIndex != -1)
			{
				convertLength();
			}
		}

		private void txtOffset_TextChanged(object sender, EventArgs e)
		{
			if (cbUnits.SelectedIndex != -1)
			{
				convertOffset();
			}
		}

		private void txtMargin_TextChanged(
            object sender, 
            EventArgs e)
		{
			if (cbUnits.SelectedIndex != -1)
			{
				convertMargin();
			}
		}

		private void txtOverlap_TextChanged(object sender, EventArgs e)
		{
			if (cbUnits.SelectedIndex != -1)
			{
				convertOverlap();
			}
		}

		private void btnPrintPreview_Click(object sender, EventArgs e)
		{
			// Results are not checked here; a field that fails to convert keeps its previous
			// stored value.
			convertLength();
			convertWidth();
			convertOffset();
			convertMargin();
			convertOverlap();
			PrintDocument pd;
			// SetupPrintSign and PrintLabel must be set before this button is used.
			pd = m_SetupPrintSign(m_NewWidth, m_NewLength, m_NewMargin, m_NewOffset, m_NewOverlap, m_PrinterSettings);
			PrintPreviewDialog pdlg = new PrintPreviewDialog();
			pdlg.Document = pd;
			// Zoom 1 shows the page at full size; the window is PrintLabel's print size plus 80
			// each way.
			pdlg.PrintPreviewControl.Zoom = 1;
			pdlg.Width = m_PrintLabel.PrintWidth + 80;
			pdlg.Height = m_PrintLabel.PrintHeight + 80;
			pdlg.ShowDialog(this);
		}

		public delegate PrintDocument SetupPrintSignDelegate(
			Int32 width, Int32 height, Int32 margin, Int32 offset, Int32 overlap, PrinterSettings settings);

		/// <summary>
		/// Hides System.Windows.Forms.MessageBox inside this class, so the Show calls above go
		/// through the proxy, which is created once on first use.
		/// </summary>
		protected oblavia.MessageBoxProxy MessageBox
		{
			get
			{ 
				if (m_MessageBoxProxy == null)
				{ 
					m_MessageBoxProxy = new oblavia.MessageBoxProxy(this);
				} 
				return m_MessageBoxProxy;
			}
		}
    }
}

/*
 * Lets the user edit a label's width and height in any standard unit while holding both in 1/100
 * inch. The constructor fills the unit list and selects the first entry, and that selection's
 * change event sets m_PreviousUnit. After that, the size setters and every unit change convert
 * hundredths into that unit for the boxes. A unit switch first reads the boxes back in the old
 * unit, so typed values carry over. OK parses both boxes again and closes only when both are
 * numbers.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using oblavia;

namespace EditModule
{
	/// <summary>
	/// Asks for a new label (die) size in a chosen unit. NewWidth and NewHeight are in the label's
	/// print units (1/100 inch, cPanel.PrintWidth/PrintHeight); NewUnit is the unit name the
	/// rulers use ("Inches", "1/100 Inch", "Millimeters", "Centimeters", "Pixels", "Points",
	/// "Document").
	/// </summary>
	public class frmChangeLabelSizeDLG : Form
	{
		private Label lblWidth;
		private Label lblHeight;
		private Label lblUnits;
		private TextBox txtWidth;
		private TextBox txtHeight;
		private ComboBox cbUnits;
		private Button btnOK;
		private Button btnCancel;

		/// <summary>
		/// The unit the text boxes are written in; it is null only until the constructor's first
		/// selection.
		/// </summary>
		private MeasurementUnit m_PreviousUnit;
		private int m_NewWidth;
		private int m_NewHeight;

		public frmChangeLabelSizeDLG()
		{
			InitializeComponent();
			foreach (MeasurementUnit unit in MeasurementUnit.GetStandardUnits())
			{
				cbUnits.Items.Add(unit);
			}
			// Raises cbUnits_SelectedIndexChanged, which sets m_PreviousUnit before any NewWidth
			// or NewHeight setter converts with it.
			cbUnits.SelectedIndex = 0;
		}

		public int NewWidth
		{
			get { return m_NewWidth; }
			set
			{
				m_NewWidth = value;
				txtWidth.Text = FromHundredths(value, m_PreviousUnit);
			}
		}

		public int NewHeight
		{
			get { return m_NewHeight; }
			set
			{
				m_NewHeight = value;
				txtHeight.Text = FromHundredths(value, m_PreviousUnit);
			}
		}

		public string NewUnit
		{
			get { return m_PreviousUnit.Name; }
			set
			{
				// A name that matches no unit leaves the selection as it is.
				for (int i = 0; i < cbUnits.Items.Count; i++)
				{
					if (((MeasurementUnit)cbUnits.Items[i]).Name == value)
					{
						// A different index converts the boxes through
						// cbUnits_SelectedIndexChanged; choosing the unit already selected raises
						// no change.
						cbUnits.SelectedIndex = i;
						return;
					}
				}
			}
		}

		private static string FromHundredths(int hundredths, MeasurementUnit unit)
		{
			float value = MeasurementUnit.Convert(hundredths, MeasurementUnits.HundredthInch, unit);
			// Keeps at most three decimals in the user's number format; for example 1.23456
			// becomes 1.235.
			return Math.Round(value, 3).ToString(CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Reads a box in the given unit into 1/100 inch; false when it is not a number.
		/// </summary>
		private static bool TryToHundredths(string text, MeasurementUnit unit, out int hundredths)
		{
			float value;
			hundredths = 0;
			if (!float.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value))
			{
				return false;
			}
			// Convert.ToInt32 rounds to the nearest hundredth, with halves going to even.
			hundredths = Convert.ToInt32(MeasurementUnit.Convert(value, unit, MeasurementUnits.HundredthInch));
			return true;
		}

		private void cbUnits_SelectedIndexChanged(object sender, EventArgs e)
		{
			MeasurementUnit unit = (MeasurementUnit)cbUnits.SelectedItem;
			// The boxes keep what was typed: it is read in the old unit before being shown in the
			// new one.
			if (m_PreviousUnit != null)
			{
				int width, height;
				// A box that does not parse keeps its last good value, which is then shown in the
				// new unit.
				if (TryToHundredths(txtWidth.Text, m_PreviousUnit, out width))
				{
					m_NewWidth = width;
				}
				if (TryToHundredths(txtHeight.Text, m_PreviousUnit, out height))
				{
					m_NewHeight = height;
				}
			}
			m_PreviousUnit = unit;
			txtWidth.Text = FromHundredths(m_NewWidth, unit);
			txtHeight.Text = FromHundredths(m_NewHeight, unit);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			int width, height;
			// On a bad number the dialog stays open because DialogResult is left unset.
			if (!TryToHundredths(txtWidth.Text, m_PreviousUnit, out width) || !TryToHundredths(txtHeight.Text, m_PreviousUnit, out height))
			{
				oblavia.MessageBoxProxy proxy = new oblavia.MessageBoxProxy(this);
				proxy.Show(Localizable.EnterNumberWarning);
				return;
			}
			m_NewWidth = width;
			m_NewHeight = height;
			DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			lblWidth = new Label();
			lblHeight = new Label();
			lblUnits = new Label();
			txtWidth = new TextBox();
			txtHeight = new TextBox();
			cbUnits = new ComboBox();
			btnOK = new Button();
			btnCancel = new Button();
			SuspendLayout();

			lblWidth.Text = "Width:";
			lblWidth.Location = new Point(12, 15);
			lblWidth.Size = new Size(70, 20);
			txtWidth.Name = "txtWidth";
			txtWidth.Location = new Point(90, 12);
			txtWidth.Size = new Size(120, 20);

			lblHeight.Text = "Height:";
			lblHeight.Location = new Point(12, 45);
			lblHeight.Size = new Size(70, 20);
			txtHeight.Name = "txtHeight";
			txtHeight.Location = new Point(90, 42);
			txtHeight.Size = new Size(120, 20);

			lblUnits.Text = "Units:";
			lblUnits.Location = new Point(12, 75);
			lblUnits.Size = new Size(70, 20);
			cbUnits.Name = "cbUnits";
			cbUnits.DropDownStyle = ComboBoxStyle.DropDownList;
			cbUnits.Location = new Point(90, 72);
			cbUnits.Size = new Size(120, 21);
			cbUnits.SelectedIndexChanged += new EventHandler(cbUnits_SelectedIndexChanged);

			btnOK.Text = "OK";
			btnOK.Name = "btnOK";
			btnOK.Location = new Point(54, 110);
			btnOK.Size = new Size(75, 23);
			btnOK.Click += new EventHandler(btnOK_Click);
			btnCancel.Text = "Cancel";
			btnCancel.Name = "btnCancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(135, 110);
			btnCancel.Size = new Size(75, 23);

			AcceptButton = btnOK;
			CancelButton = btnCancel;
			ClientSize = new Size(224, 146);
			Controls.AddRange(new Control[] { lblWidth, txtWidth, lblHeight, txtHeight, lblUnits, cbUnits, btnOK, btnCancel });
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Name = "frmChangeLabelSizeDLG";
			Text = "Label Size";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}

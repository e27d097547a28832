/*
 * A modal dialog that edits a range as three strings behind the Min, Max and Increment properties.
 * OK passes them to the static ValidateRange. On a message it shows it and stays open; on null it
 * closes with OK.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace EditModule
{
	/// <summary>
	/// Asks for the range of a numeric up-down item. Min, Max and Increment are text in the
	/// current culture, as the callers fill and parse them. OK accepts only whole numbers with
	/// Max greater than Min and an increment of 1 or more.
	/// </summary>
	public class frmNumericUpDownRangeDLG : Form
	{
		private Label lblMin;
		private Label lblMax;
		private Label lblIncrement;
		private TextBox txtMin;
		private TextBox txtMax;
		private TextBox txtIncrement;
		private Button btnOK;
		private Button btnCancel;

		public frmNumericUpDownRangeDLG()
		{
			InitializeComponent();
		}

		public string Min
		{
			get { return txtMin.Text; }
			set { txtMin.Text = value; }
		}

		public string Max
		{
			get { return txtMax.Text; }
			set { txtMax.Text = value; }
		}

		public string Increment
		{
			get { return txtIncrement.Text; }
			set { txtIncrement.Text = value; }
		}

		/// <summary>
		/// The message for the values as typed, or null when they are a valid range.
		/// </summary>
		public static string ValidateRange(string min, string max, string increment)
		{
			decimal dMin, dMax, dIncrement;
			// NumberStyles.Integer allows only signs and surrounding whitespace, so "2.5" or
			// "1,000" fail here.
			if (!decimal.TryParse(min, NumberStyles.Integer, CultureInfo.CurrentCulture, out dMin)
				|| !decimal.TryParse(max, NumberStyles.Integer, CultureInfo.CurrentCulture, out dMax)
				|| !decimal.TryParse(increment, NumberStyles.Integer, CultureInfo.CurrentCulture, out dIncrement))
			{
				return Localizable.NumericUpDownInvalidValueMessage;
			}
			// Equal bounds fail too: Min "5", Max "5" gives this message.
			if (dMax <= dMin)
			{
				return Localizable.NumericUpDownMaxMoreThanMinMessage;
			}
			// Increment "0" or "-2" is rejected.
			if (dIncrement < 1)
			{
				return Localizable.NumericUpDownIncrementMessage;
			}
			return null;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			string message = ValidateRange(Min, Max, Increment);
			if (message != null)
			{
				oblavia.MessageBoxProxy proxy = new oblavia.MessageBoxProxy(this);
				proxy.Show(message);
				// DialogResult is still None, so the form stays open for correction.
				return;
			}
			// Setting DialogResult on a modal form closes it.
			DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			lblMin = new Label();
			lblMax = new Label();
			lblIncrement = new Label();
			txtMin = new TextBox();
			txtMax = new TextBox();
			txtIncrement = new TextBox();
			btnOK = new Button();
			btnCancel = new Button();
			SuspendLayout();

			lblMin.Text = "Minimum:";
			lblMin.Location = new Point(12, 15);
			lblMin.Size = new Size(75, 20);
			txtMin.Name = "txtMin";
			txtMin.Location = new Point(95, 12);
			txtMin.Size = new Size(115, 20);

			lblMax.Text = "Maximum:";
			lblMax.Location = new Point(12, 45);
			lblMax.Size = new Size(75, 20);
			txtMax.Name = "txtMax";
			txtMax.Location = new Point(95, 42);
			txtMax.Size = new Size(115, 20);

			lblIncrement.Text = "Increment:";
			lblIncrement.Location = new Point(12, 75);
			lblIncrement.Size = new Size(75, 20);
			txtIncrement.Name = "txtIncrement";
			txtIncrement.Location = new Point(95, 72);
			txtIncrement.Size = new Size(115, 20);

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
			Controls.AddRange(new Control[] { lblMin, txtMin, lblMax, txtMax, lblIncrement, txtIncrement, btnOK, btnCancel });
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Name = "frmNumericUpDownRangeDLG";
			Text = "Range";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}

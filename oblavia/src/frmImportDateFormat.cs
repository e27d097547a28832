/*
 * Lets the user choose the culture, and optionally exact formats, used to read imported dates, and
 * previews one sample date under those settings. Changes to the culture list or the format box,
 * and setting OriginalDate or DateTimeFormat, all call UpdateResult. UpdateResult reads
 * ParsedDate, which combines DateTimeFormat, DateTimeCulture and OriginalDate, so the preview
 * label and the OK button follow the current settings.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace oblavia
{
	/// <summary>
	/// Chooses how imported dates are read: the culture and, optionally, exact formats (one per
	/// line). A sample date from the data shows how it will be read.
	/// </summary>
	public class frmImportDateFormat : Form
	{
		private Label lblOriginal;
		private TextBox txtOriginal;
		private Label lblCulture;
		private ComboBox cbCulture;
		private Label lblFormats;
		private TextBox txtFormats;
		private Label lblResult;
		private Button btnOK;
		private Button btnCancel;

		public frmImportDateFormat()
		{
			InitializeComponent();
			CultureInfo[] cultures = CultureInfo.GetCultures(CultureTypes.SpecificCultures);
			// Ordinal sorting by name keeps the list order the same whatever the current culture.
			Array.Sort(cultures, delegate(CultureInfo a, CultureInfo b) { return string.Compare(a.Name, b.Name, StringComparison.Ordinal); });
			foreach (CultureInfo c in cultures)
				cbCulture.Items.Add(c);
			cbCulture.DisplayMember = "Name";
			// Selecting the culture fires SelectedIndexChanged and so UpdateResult. The sample is
			// still empty here, so it can't be read and OK starts disabled.
			DateTimeCulture = CultureInfo.CurrentCulture;
		}

		/// <summary>
		/// A date as it stands in the data.
		/// </summary>
		public string OriginalDate
		{
			get { return txtOriginal.Text; }
			set { txtOriginal.Text = value; UpdateResult(); }
		}

		/// <summary>
		/// The exact formats; null when the culture's own formats are used.
		/// </summary>
		public string[] DateTimeFormat
		{
			get
			{
				// Both line-ending styles are split and blank lines dropped, so
				// "dd/MM/yyyy\r\n\r\nyyyy-MM-dd" gives two formats.
				string[] formats = txtFormats.Text.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
				return formats.Length == 0 ? null : formats;
			}
			set { txtFormats.Text = value == null ? string.Empty : string.Join(Environment.NewLine, value); UpdateResult(); }
		}

		public CultureInfo DateTimeCulture
		{
			get { return cbCulture.SelectedItem as CultureInfo ?? CultureInfo.CurrentCulture; }
			set
			{
				// A culture not in the list is appended and then selected. Null gives -1, which
				// clears the selection, and the getter then falls back to the current culture.
				int index = value == null ? -1 : cbCulture.Items.IndexOf(value);
				if (index < 0 && value != null)
					index = cbCulture.Items.Add(value);
				cbCulture.SelectedIndex = index;
			}
		}

		/// <summary>
		/// The sample date read with the chosen culture and formats; null when it can't be read.
		/// </summary>
		public DateTime? ParsedDate
		{
			get
			{
				DateTime result;
				string[] formats = DateTimeFormat;
				try
				{
					bool ok = formats != null
						? DateTime.TryParseExact(OriginalDate, formats, DateTimeCulture, DateTimeStyles.None, out result)
						: DateTime.TryParse(OriginalDate, DateTimeCulture, DateTimeStyles.None, out result);
					return ok ? (DateTime?)result : null;
				}
				catch (FormatException)
				{
					// A format that is no valid format string, such as a lone H, reads nothing.
					return null;
				}
			}
		}

		private void UpdateResult()
		{
			// Does nothing until both controls have been created.
			if (lblResult == null || cbCulture == null)
				return;
			DateTime? d = ParsedDate;
			lblResult.Text = d.HasValue ? "Read as: " + d.Value.ToLongDateString() : "The sample date can't be read with these settings.";
			btnOK.Enabled = d.HasValue;
		}

		private void InitializeComponent()
		{
			lblOriginal = new Label();
			txtOriginal = new TextBox();
			lblCulture = new Label();
			cbCulture = new ComboBox();
			lblFormats = new Label();
			txtFormats = new TextBox();
			lblResult = new Label();
			btnOK = new Button();
			btnCancel = new Button();
			SuspendLayout();
			lblOriginal.Text = "Sample date:";
			lblOriginal.Location = new Point(12, 15);
			lblOriginal.AutoSize = true;
			txtOriginal.Location = new Point(120, 12);
			txtOriginal.Size = new Size(250, 20);
			txtOriginal.ReadOnly = true;
			lblCulture.Text = "Culture:";
			lblCulture.Location = new Point(12, 45);
			lblCulture.AutoSize = true;
			cbCulture.DropDownStyle = ComboBoxStyle.DropDownList;
			cbCulture.Location = new Point(120, 42);
			cbCulture.Size = new Size(250, 21);
			cbCulture.SelectedIndexChanged += delegate { UpdateResult(); };
			lblFormats.Text = "Formats (one a line, e.g. dd/MM/yyyy):";
			lblFormats.Location = new Point(12, 75);
			lblFormats.AutoSize = true;
			txtFormats.Multiline = true;
			txtFormats.Location = new Point(12, 95);
			txtFormats.Size = new Size(358, 80);
			txtFormats.TextChanged += delegate { UpdateResult(); };
			lblResult.Location = new Point(12, 185);
			lblResult.Size = new Size(358, 20);
			btnOK.Text = "OK";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Location = new Point(214, 215);
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(295, 215);
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			ClientSize = new Size(384, 250);
			Controls.AddRange(new Control[] { lblOriginal, txtOriginal, lblCulture, cbCulture, lblFormats, txtFormats, lblResult, btnOK, btnCancel });
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Date Format";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}

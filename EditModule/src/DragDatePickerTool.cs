/*
 * Drag tool whose mock is a disabled DateTimePickerForMono, added as a child only when a drag
 * begins. The tool is then 200 px wide. While dragging, each MockFont change makes the tool's
 * height follow the picker's height. Its width comes from GetBestWidth, which measures the
 * picker's current value in the current culture's pattern for the picker's Format.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace EditModule
{
	public class DragDatePickerTool : DragTool
	{
		#region Variables

		private DateTimePickerForMono m_DateTimePicker;

		#endregion

		#region Properties

		public override Font MockFont
		{
			get
			{
				return base.MockFont;
			}
			set
			{
				base.MockFont = value;

				if (IsDragging == true)
				{
					m_DateTimePicker.Font = MockFont;
					Height = m_DateTimePicker.Height;

					m_DateTimePicker.Width = GetBestWidth();
					Width = m_DateTimePicker.Width;
				}
			}
		}

		/// <summary>
		/// For formats other than Long, Short and Time the picker's CustomFormat is used as is.
		/// Example: measured text 70 px, scroll arrow 17 px, scale 1 gives 70 + (17 + 40) * 1 =
		/// 127. MockFont is already scaled, so only the padding is multiplied by CurrentScale.
		/// </summary>
		protected int GetBestWidth()
		{
			float width = 0;
			DateTimeFormatInfo dateFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
			string format = m_DateTimePicker.CustomFormat;

			switch (m_DateTimePicker.Format)
			{
				case DateTimePickerFormat.Long:
					format = dateFormat.LongDatePattern;
					break;

				case DateTimePickerFormat.Short:
					format = dateFormat.ShortDatePattern;
					break;

				case DateTimePickerFormat.Time:
					format = dateFormat.LongTimePattern;
					break;
			}

			string text = m_DateTimePicker.Value.ToString(format, dateFormat);

			using (Graphics g = this.CreateGraphics())
			{
				width = g.MeasureString(text, MockFont).Width;
			}

			width += (SystemInformation.HorizontalScrollBarArrowWidth + (10 * 4)) * CurrentScale;
			return (int)Math.Round(width);
		}

		public override string ToolTipText
		{
			get
			{
				return Localizable.DatePickerToolTipText;
			}
		}

		#endregion

		#region Class constructor

		public DragDatePickerTool(DragToolType type)
			: base(type)
		{
			ImageOff = EditModule.Properties.Resources.sm_date_picker_off;
			ImageOn = EditModule.Properties.Resources.sm_date_picker_on;
			Icon = ImageOff;
			IsDesignTool = true;
			ToolName = Localizable.DatePickerToolName;

			m_DateTimePicker = new DateTimePickerForMono();
			m_DateTimePicker.Format = DateTimePickerFormat.Short;
			m_DateTimePicker.Enabled = false;
		}

		#endregion

		#region Methods

		protected override void OnBeginDrag(MouseEventArgs e)
		{
			Controls.Add(m_DateTimePicker);
			// Set before base.OnBeginDrag so BeginDrag handlers and the cursor centering in the
			// base mouse-down handler see the 200 px width.
			Width = 200;

			base.OnBeginDrag(e);
		}

		#endregion
	}
}

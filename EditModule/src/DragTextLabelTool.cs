/*
 * Drag tool whose mock paints its localized label text in black on white, centred and top-aligned.
 * While dragging, each MockFont change resizes the tool to fit the text on one font line. The
 * width is the measured text width plus 2 px, so a larger font widens and heightens the mock.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EditModule
{
	/// <summary>
	/// This tool represents a text label control. 
	/// </summary>
	public class DragTextLabelTool : DragTool
	{
		#region Variables

		private StringFormat m_Format;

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
					// Measuring from a point gives no layout width, so the text is not wrapped and
					// the result is its natural single-line width.
					SizeF size = CreateGraphics().MeasureString(Text, MockFont, Point.Empty, m_Format);
					// Example: measured width 61.6 rounds to 62 and becomes 64 px; the height is
					// the font's line height, so extra lines from explicit breaks would not fit.
					Size = new Size(Convert.ToInt32(size.Width) + 2, base.MockFont.Height);
				}
			}
		}

		public override string ToolTipText
		{
			get
			{
				return Localizable.TextLabelToolTipText;
			}
		}

		#endregion

		#region Class constructor

		public DragTextLabelTool(DragToolType type)
			: base(type)
		{
			#region Inherited value

			ImageOff = EditModule.Properties.Resources.sm_text_label_off;
			ImageOn = EditModule.Properties.Resources.sm_text_label_on;
			Icon = ImageOff;
			IsDesignTool = false;
			ToolName = Localizable.TextLabelToolName;

			#endregion

			#region Class values

			Text = Localizable.TextLabelToolText;

			m_Format = new StringFormat();
			m_Format.FormatFlags &= ~(StringFormatFlags.NoWrap);
			m_Format.FormatFlags |= (StringFormatFlags.LineLimit | StringFormatFlags.NoClip);
			// Unlike the text box tool, no trimming is applied, because the control is sized to
			// the text rather than the text fitted to the control.
			m_Format.Trimming = StringTrimming.None;
			m_Format.Alignment = StringAlignment.Center;
			m_Format.LineAlignment = StringAlignment.Near;

			#endregion
		}

		#endregion

		#region Methods

		protected override void DrawMock(Graphics g)
		{
			base.DrawMock(g);
			g.Clear(Color.White);
			g.DrawString(Text, MockFont, Brushes.Black, this.ClientRectangle, m_Format);
		}

		#endregion
	}
}

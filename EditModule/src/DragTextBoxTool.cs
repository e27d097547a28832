/*
 * Drag tool whose mock paints its localized placeholder text in black on a white 200 by 114 area.
 * A shared StringFormat wraps lines at word boundaries, centres each line horizontally and anchors
 * the text to the top.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EditModule
{
	public class DragTextBoxTool : DragTool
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
					CreateGraphics().MeasureString(Text, MockFont, Point.Empty, m_Format);
				}
			}
		}

		public override string ToolTipText
		{
			get
			{
				return Localizable.TextBoxToolTipText;
			}
		}

		#endregion

		#region Class constructor

		public DragTextBoxTool(DragToolType type)
			: base(type)
		{
			#region Inherited value

			ImageOff = EditModule.Properties.Resources.sm_text_box_off;
			ImageOn = EditModule.Properties.Resources.sm_text_box_on;
			Icon = ImageOff;
			IsDesignTool = false;
			ToolName = Localizable.TextBoxToolName;

			#endregion

			#region Class values

			Text = Localizable.TextBoxToolText;

			m_Format = new StringFormat();
			// Clearing NoWrap lets DrawString wrap inside the client rectangle. LineLimit keeps
			// partially visible lines from being drawn, and NoClip lets glyph overhang paint
			// outside the layout rectangle.
			m_Format.FormatFlags &= ~(StringFormatFlags.NoWrap);
			m_Format.FormatFlags |= (StringFormatFlags.LineLimit | StringFormatFlags.NoClip);
			m_Format.Trimming = StringTrimming.Word;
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

		protected override void OnBeginDrag(MouseEventArgs e)
		{
			// Set before the base call so BeginDrag handlers and the cursor centering in the base
			// mouse-down handler use this size.
			Size = new Size(200, 114);

			base.OnBeginDrag(e);
		}

		#endregion
	}
}

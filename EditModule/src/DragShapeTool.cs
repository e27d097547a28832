/*
 * Drag tool whose mock is a black rectangle outline drawn with a pen 3 px wide, scaled by
 * CurrentScale and rounded to an integer. The mock is 100 by 100 when a drag begins.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EditModule
{
	public class DragShapeTool : DragTool
	{
		#region Variables

		private const int BaseLineWidth = 3;
		private int m_LineWidth = BaseLineWidth;

		#endregion

		#region Properties

		public override float CurrentScale
		{
			set
			{
				base.CurrentScale = value;
				m_LineWidth = Convert.ToInt32(BaseLineWidth * CurrentScale);
			}
		}

		public override string ToolTipText
		{
			get
			{
				return Localizable.ShapeToolTipText;
			}
		}

		#endregion

		#region Class constructor

		public DragShapeTool(DragToolType type)
			: base(type)
		{
			ImageOff = EditModule.Properties.Resources.sm_shapes_off;
			ImageOn = EditModule.Properties.Resources.sm_shapes_on;
			Icon = ImageOff;
			IsDesignTool = true;
			ToolName = Localizable.ShapeToolName;
		}

		#endregion

		#region Methods

		protected override void DrawMock(Graphics g)
		{
			base.DrawMock(g);

			Rectangle rectangle = new Rectangle(Point.Empty, this.Size);
			int width = rectangle.Width - m_LineWidth;
			if (width <= 0)
			{
				width = 1;
			}

			int height = rectangle.Height - m_LineWidth;
			if (height <= 0)
			{
				height = 1;
			}

			// The rectangle is inset by half the line width plus one pixel because a pen is
			// centred on the outline. Example: 100 by 100 with width 3 draws (2, 2, 95, 95).
			Rectangle paintArea = new Rectangle(m_LineWidth / 2 + 1, m_LineWidth / 2 + 1, width - 2, height - 2);

			using (Pen pen = new Pen(Color.Black, m_LineWidth))
			{
				g.DrawRectangle(pen, paintArea);
			}
		}

		protected override void OnBeginDrag(MouseEventArgs e)
		{
			Size = new Size(100, 100);
			base.OnBeginDrag(e);
		}

		#endregion
	}
}

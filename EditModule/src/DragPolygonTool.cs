/*
 * Drag tool whose mock outlines a regular five-sided polygon with a pen 3 px wide, scaled by
 * CurrentScale. DrawMock insets the drawing area by half the line width plus one pixel so the
 * stroke stays inside the control. CalculatePoints spaces the vertices evenly on the ellipse
 * inscribed in that area, starting at the top.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EditModule
{
	public class DragPolygonTool : DragTool
	{
		#region Variables

		private const int c_BaseLineWidth = 3;

		private int m_LineWidth = c_BaseLineWidth;

		#endregion

		#region Properties

		public override float CurrentScale
		{
			set
			{
				base.CurrentScale = value;
				// Convert.ToInt32 rounds halves to even: scale 1.5 gives 4.5, stored as 4.
				m_LineWidth = Convert.ToInt32(c_BaseLineWidth * CurrentScale);
			}
		}

		public override string ToolTipText
		{
			get
			{
				return Localizable.PolygonToolTipText;
			}
		}

		#endregion

		#region Class constructor

		public DragPolygonTool(DragToolType type)
			: base(type)
		{
			ImageOff = EditModule.Properties.Resources.sm_polygon_off;
			ImageOn = EditModule.Properties.Resources.sm_polygon_on;
			Icon = ImageOff;
			IsDesignTool = true;
			ToolName = Localizable.PolygonToolName;
		}

		#endregion

		#region Methods

		protected override void OnBeginDrag(MouseEventArgs e)
		{
			Size = new Size(100, 100);
			base.OnBeginDrag(e);
		}

		protected override void DrawMock(Graphics g)
		{
			base.DrawMock(g);

			Rectangle rectangle = new Rectangle(Point.Empty, this.Size);
			int width = rectangle.Width - m_LineWidth;
			// Clamped to 1 so a control narrower than the pen still gives a positive size before
			// the 2 px reduction below.
			if (width <= 0)
			{
				width = 1;
			}

			int height = rectangle.Height - m_LineWidth;
			if (height <= 0)
			{
				height = 1;
			}

			// Example: 100 by 100 with line width 3 gives width 97 and a paint area of (2, 2, 95,
			// 95).
			Rectangle paintArea = new Rectangle(m_LineWidth / 2 + 1, m_LineWidth / 2 + 1, width - 2, height - 2);

			using (SolidBrush sb = new SolidBrush(ForeColor))
			{
				using (Pen pen = new Pen(sb, m_LineWidth))
				{
					g.DrawPolygon(pen, CalculatePoints(paintArea));
				}
			}
		}

		protected PointF[] CalculatePoints(Rectangle r)
		{
			int points = 5;
			double a = 2.0 * Math.PI / points;
			// Subtracting a quarter turn puts vertex 0 at (Left + cx, Top), the top centre, since
			// y grows downward.
			double offset = Math.PI / 2.0;
			double cx = r.Width / 2.0;
			double cy = r.Height / 2.0;

			PointF[] pts = new PointF[points];

			for (int i = 0; i < points; i++)
			{
				// Separate horizontal and vertical radii stretch the polygon to fill a non-square
				// rectangle.
				pts[i] = new PointF((float)(r.Left + cx + Math.Cos(a * i - offset) * cx),
					(float)(r.Top + cy + Math.Sin(a * i - offset) * cy));
			}

			return pts;
		}

		#endregion
	}
}

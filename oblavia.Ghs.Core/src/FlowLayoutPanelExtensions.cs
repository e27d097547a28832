using System.Drawing;
using System.Windows.Forms;

namespace oblavia.Ghs.Core
{
	/// <summary>
	/// Layout helper for Mono, whose FlowLayoutPanel does not size itself.
	/// </summary>
	public static class FlowLayoutPanelExtensions
	{
		/// <summary>
		/// Sizes the panel to the preferred size of its contents, line breaks included.
		/// </summary>
		public static void AutoResize(this FlowLayoutPanel panel)
		{
			int width = 0;
			int height = 0;
			int lineWidth = 0;
			int lineHeight = 0;
			foreach (Control c in panel.Controls)
			{
				Size size = c.AutoSize ? c.GetPreferredSize(Size.Empty) : c.Size;
				lineWidth += size.Width + c.Margin.Horizontal;
				lineHeight = System.Math.Max(lineHeight, size.Height + c.Margin.Vertical);
				if (panel.GetFlowBreak(c))
				{
					width = System.Math.Max(width, lineWidth);
					height += lineHeight;
					lineWidth = lineHeight = 0;
				}
			}
			width = System.Math.Max(width, lineWidth);
			height += lineHeight;
			panel.Size = new Size(width + panel.Padding.Horizontal, height + panel.Padding.Vertical);
		}
	}
}

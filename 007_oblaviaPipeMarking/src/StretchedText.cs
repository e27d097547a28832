using System.Drawing;
using System.Drawing.Drawing2D;

namespace oblavia.PipeMarking
{
    /// <summary>
    /// Text stretched to a width, drawn as its outline. libgdiplus (Mono) neither measures nor
    /// draws a string under a stretching transform as it does shapes, so a marker's stretched text
    /// came out wider than its place; the outline of the string is stretched like any shape.
    /// </summary>
    public static class StretchedText
    {
        /// <summary>
        /// Draws text with the top of its line at y = 0 of the current transform and its ink
        /// stretched across x = 0 to width, in the font's size on g.
        /// </summary>
        public static void Draw(Graphics g, string text, Font font, Brush brush, float width)
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                // The em size in g's units, from the line height g gives the font.
                float emSize = font.GetHeight(g) * font.FontFamily.GetEmHeight(font.Style) / font.FontFamily.GetLineSpacing(font.Style);
                path.AddString(text, font.FontFamily, (int)font.Style, emSize, PointF.Empty, StringFormat.GenericDefault);
                RectangleF bounds = path.GetBounds();
                if (bounds.Width > 0)
                {
                    GraphicsState state = g.Save();
                    g.ScaleTransform(width / bounds.Width, 1, MatrixOrder.Prepend);
                    g.TranslateTransform(-bounds.Left, 0, MatrixOrder.Prepend);
                    g.FillPath(brush, path);
                    g.Restore(state);
                }
            }
        }
    }
}

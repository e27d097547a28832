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
        /// Whether g's transform scales x and y differently (as the landscape preview does).
        /// </summary>
        public static bool IsStretched(Graphics g)
        {
            using (Matrix m = g.Transform)
            {
                float[] e = m.Elements;
                double sx = System.Math.Sqrt(e[0] * e[0] + e[1] * e[1]);
                double sy = System.Math.Sqrt(e[2] * e[2] + e[3] * e[3]);
                return System.Math.Abs(sx - sy) > 0.001 * System.Math.Max(sx, sy);
            }
        }

        /// <summary>
        /// The width of the string's ink in g's units, unstretched.
        /// </summary>
        public static float Width(Graphics g, string text, Font font)
        {
            using (GraphicsPath path = Outline(g, text, font))
            {
                return path.GetBounds().Width;
            }
        }

        /// <summary>
        /// Draws text with the top of its line at y = 0 of the current transform and its ink
        /// stretched across x = 0 to width, in the font's size on g.
        /// </summary>
        public static void Draw(Graphics g, string text, Font font, Brush brush, float width)
        {
            using (GraphicsPath path = Outline(g, text, font))
            {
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

        /// <summary>
        /// The string's outline with the top of its line at y = 0, in the font's size on g: the em
        /// size in g's units comes from the line height g gives the font.
        /// </summary>
        private static GraphicsPath Outline(Graphics g, string text, Font font)
        {
            GraphicsPath path = new GraphicsPath();
            float emSize = font.GetHeight(g) * font.FontFamily.GetEmHeight(font.Style) / font.FontFamily.GetLineSpacing(font.Style);
            path.AddString(text, font.FontFamily, (int)font.Style, emSize, PointF.Empty, StringFormat.GenericDefault);
            return path;
        }
    }
}

using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace oblavia
{
    /// <summary>
    /// Measures the ink of characters from their outlines. Results are in pixels at 96 per inch,
    /// whatever the Graphics (a page laid out in 1/100 inch scales them by 100/96). Ascent and
    /// Descent are the font's; HorizontalBearingY is the height of the glyph's top above the
    /// baseline, so Ascent - HorizontalBearingY is the distance from the top of a line drawn with
    /// DrawString down to the top of the glyph.
    /// </summary>
    public static class MeasureText
    {
        private const float PIXELS_PER_INCH = 96f;

        public static GlyphMetrics MeasureCharacter(Graphics g, char c, Font font, MeasureTextMethod method)
        {
            FontFamily family = font.FontFamily;
            FontStyle style = font.Style;
            float emPixels = font.SizeInPoints * PIXELS_PER_INCH / 72f;
            float emHeight = family.GetEmHeight(style);
            int ascent = (int)Math.Round(family.GetCellAscent(style) * emPixels / emHeight);
            int descent = (int)Math.Round(family.GetCellDescent(style) * emPixels / emHeight);

            RectangleF ink = InkBounds(c.ToString(), family, style, emPixels);

            GlyphMetrics metrics = new GlyphMetrics();
            metrics.Ascent = ascent;
            metrics.Descent = descent;
            if (ink.Width > 0 && ink.Height > 0)
            {
                int left = (int)Math.Floor(ink.Left);
                int top = (int)Math.Floor(ink.Top);
                metrics.HorizontalBearingX = left;
                metrics.Width = (int)Math.Ceiling(ink.Right) - left;
                metrics.HorizontalBearingY = ascent - top;
                metrics.Height = (int)Math.Ceiling(ink.Bottom) - top;
            }

            if (method == MeasureTextMethod.VCharSpacingMaxFontMetrics)
            {
                metrics.HorizontalBearingY = ascent;
                metrics.Height = ascent + descent;
            }
            return metrics;
        }

        /// <summary>
        /// The size of text set one character per line: each character takes its height plus the
        /// spacing, white space the height of '[' (as the label drawing code steps); the width is
        /// that of the widest character.
        /// </summary>
        public static SizeF MeasureVerticalText(Graphics g, string text, Font font, MeasureTextMethod method, int spacing)
        {
            float width = 0;
            float height = 0;
            foreach (char c in text)
            {
                if (char.IsWhiteSpace(c))
                {
                    height += MeasureCharacter(g, '[', font, method).Height;
                }
                else
                {
                    GlyphMetrics m = MeasureCharacter(g, c, font, method);
                    height += m.Height + spacing;
                    width = Math.Max(width, m.Width);
                }
            }
            return new SizeF(width, height);
        }

        /// <summary>
        /// The bounds of the outline of text laid out from (0, 0) as DrawString lays it out, in
        /// the units of emSize.
        /// </summary>
        internal static RectangleF InkBounds(string text, FontFamily family, FontStyle style, float emSize)
        {
            using (GraphicsPath path = new GraphicsPath())
            using (StringFormat format = new StringFormat(StringFormat.GenericTypographic))
            {
                path.AddString(text, family, (int)style, emSize, PointF.Empty, format);
                if (path.PointCount == 0)
                {
                    return RectangleF.Empty;
                }
                return path.GetBounds();
            }
        }
    }
}

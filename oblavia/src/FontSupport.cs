using System;
using System.Drawing;

namespace oblavia
{
    /// <summary>
    /// Fonts sized in inches: the size of a font is the height of its capital 'M', as a sign
    /// maker measures letters, not the em size a point size gives.
    /// </summary>
    public static class FontSupport
    {
        // The em size, in pixels, at which the 'M' is measured to find the font's proportions.
        private const float REFERENCE_EM = 1000f;
        private const float PIXELS_PER_INCH = 96f;

        /// <summary>
        /// The method to measure single characters with: their own outline.
        /// </summary>
        public static MeasureTextMethod MeasureMethod
        {
            get { return MeasureTextMethod.VCharSpacingAllFontMetrics; }
        }

        public static Font GetFontInInches(Graphics g, Font font, double inches, ref int verticalOffset)
        {
            return GetFontInInches(g, font.FontFamily, font.Style, inches, ref verticalOffset);
        }

        public static Font GetFontInInches(Graphics g, FontFamily family, FontStyle style, double inches)
        {
            int verticalOffset = 0;
            return GetFontInInches(g, family, style, inches, ref verticalOffset);
        }

        /// <summary>
        /// A font (in points) whose 'M' is the given number of inches high. verticalOffset gets
        /// the distance, in pixels at 96 per inch, from the top of a line drawn with that font to
        /// the top of its 'M': drawing the text that much higher puts the capitals' tops at the
        /// point drawn to.
        /// </summary>
        public static Font GetFontInInches(Graphics g, FontFamily family, FontStyle style, double inches, ref int verticalOffset)
        {
            RectangleF ink = MeasureText.InkBounds("M", family, style, REFERENCE_EM);
            float capHeight = ink.Height;
            if (capHeight <= 0)
            {
                // A font without an 'M' is sized by its ascent.
                capHeight = family.GetCellAscent(style) * REFERENCE_EM / family.GetEmHeight(style);
            }

            float emPixels = (float)(inches * PIXELS_PER_INCH) * REFERENCE_EM / capHeight;
            verticalOffset = (int)Math.Round(ink.Top * emPixels / REFERENCE_EM);
            return new Font(family, emPixels * 72f / PIXELS_PER_INCH, style, GraphicsUnit.Point);
        }
    }
}

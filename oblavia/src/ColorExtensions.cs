using System.Drawing;

namespace oblavia
{
    public static class ColorExtensions
    {
        /// <summary>The colour with its red, green and blue inverted; alpha is kept.</summary>
        public static Color Negative(this Color c)
        {
            return Color.FromArgb(c.A, 255 - c.R, 255 - c.G, 255 - c.B);
        }
    }
}

using System.Drawing;
using System.Drawing.Imaging;

namespace oblavia
{
    /// <summary>
    /// Graphics.DrawImage for an SvgImage: SVG art is drawn as vectors at the destination size,
    /// other images as Graphics.DrawImage draws them. A null image draws nothing (art whose file
    /// is missing stays null). A colour map swaps colours (e.g. white to the label background,
    /// black to its foreground); a null map draws the colours as they are.
    /// </summary>
    public static class SvgImageGraphicsExtensions
    {
        public static void DrawImage(this Graphics g, SvgImage image, int x, int y, int width, int height)
        {
            DrawImage(g, image, new RectangleF(x, y, width, height), (ColorMap[])null);
        }

        public static void DrawImage(this Graphics g, SvgImage image, float x, float y, float width, float height)
        {
            DrawImage(g, image, new RectangleF(x, y, width, height), (ColorMap[])null);
        }

        public static void DrawImage(this Graphics g, SvgImage image, Rectangle rect)
        {
            DrawImage(g, image, (RectangleF)rect, (ColorMap[])null);
        }

        public static void DrawImage(this Graphics g, SvgImage image, RectangleF rect)
        {
            DrawImage(g, image, rect, (ColorMap[])null);
        }

        public static void DrawImage(this Graphics g, SvgImage image, Rectangle rect, ColorMap[] remap)
        {
            DrawImage(g, image, (RectangleF)rect, remap);
        }

        public static void DrawImage(this Graphics g, SvgImage image, RectangleF rect, ColorMap[] remap)
        {
            if (image != null)
            {
                image.Draw(g, Corners(rect), remap, null);
            }
        }

        /// <summary>
        /// A null matrix draws the image unchanged.
        /// </summary>
        public static void DrawImage(this Graphics g, SvgImage image, Rectangle rect, ColorMatrix matrix)
        {
            if (image != null)
            {
                image.Draw(g, Corners(rect), null, matrix);
            }
        }

        /// <summary>
        /// The points are the destination's upper-left, upper-right and lower-left corners, as in
        /// Graphics.DrawImage(Image, PointF[]).
        /// </summary>
        public static void DrawImage(this Graphics g, SvgImage image, PointF[] destPoints)
        {
            if (image != null)
            {
                image.Draw(g, destPoints, null, null);
            }
        }

        private static PointF[] Corners(RectangleF rect)
        {
            return new PointF[] {
                new PointF(rect.Left, rect.Top),
                new PointF(rect.Right, rect.Top),
                new PointF(rect.Left, rect.Bottom)
            };
        }
    }
}

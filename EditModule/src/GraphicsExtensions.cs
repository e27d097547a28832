/*
 * Wraps Graphics.TranslateTransform so both offsets are first multiplied by the factor
 * oblavia.GraphicsExtensions.GetTranslateFactor returns for that Graphics; the three-argument
 * overload uses prepend order.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace EditModule
{
    public static class GraphicsExtensions
    {
        public static void TranslateTransform(System.Drawing.Graphics g, float dx, float dy)
        {
            TranslateTransform(g, dx, dy, System.Drawing.Drawing2D.MatrixOrder.Prepend);
        }

        public static void TranslateTransform(System.Drawing.Graphics g, float dx, float dy, System.Drawing.Drawing2D.MatrixOrder order)
        {
            g.TranslateTransform(dx * oblavia.GraphicsExtensions.GetTranslateFactor(g), dy * oblavia.GraphicsExtensions.GetTranslateFactor(g), order);
        }

    }
}

/*
 * Pairs an outline-drawing delegate with a background-fill delegate and a display name, so a shape
 * can be drawn into any rectangle with a chosen line width.
 */
using System.Drawing;

namespace EditModule
{
    public class DrawingShape
    {
        public delegate void DrawShape(Rectangle rect, int lineWidth, Graphics g);
        public delegate void FillShape(Rectangle rect, Graphics g);

        public DrawShape Shape;
        public FillShape BackFill;
        public string Name;

        public DrawingShape() { }
        public DrawingShape(DrawShape drawAlg, FillShape backAlg, string name)
        {
            BackFill = backAlg;
            Shape = drawAlg;
            Name = name;
        }

    }
}

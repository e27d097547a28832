/*
 * Converts a Windows Forms Label's text alignment into a GDI+ StringFormat, so text drawn by hand
 * lines up the way the label would place it. FromLabel builds a typographic format that allows
 * partly visible lines, then CopyLabelAlignment sets its horizontal and vertical alignment from
 * the label's TextAlign.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

namespace oblavia
{
    static class StringFormatSupport
    {
        //** Here's some support methods to interface to Windows.Forms structures **

        public static StringFormat FromLabel(Label label)
        {
            // Starts from a copy of GenericTypographic, whose flags include LineLimit, as the
            // assert below checks.
            StringFormat result = new StringFormat(StringFormat.GenericTypographic);

            // Allow lines that are only partly visible
            Debug.Assert(0 != (result.FormatFlags & StringFormatFlags.LineLimit));
            // Clears only the LineLimit bit and keeps the other typographic flags.
            result.FormatFlags &= ~StringFormatFlags.LineLimit;

            CopyLabelAlignment(result, label);
            return result;
        }

        /// <summary>
        /// Copies align settings from label to string format
        /// </summary>
        public static void CopyLabelAlignment(StringFormat rFormat, Label label)
        {
            // Alignment sets the horizontal position and LineAlignment the vertical one; Near,
            // Center and Far stand for left/top, center/middle and right/bottom. Example: TopRight
            // gives Alignment Far and LineAlignment Near. A TextAlign value outside these nine
            // cases leaves rFormat unchanged.
            switch (label.TextAlign)
            {
                case ContentAlignment.BottomCenter:
                    rFormat.Alignment = StringAlignment.Center;
                    rFormat.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomLeft:
                    rFormat.Alignment = StringAlignment.Near;
                    rFormat.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomRight:
                    rFormat.Alignment = StringAlignment.Far;
                    rFormat.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.MiddleCenter:
                    rFormat.Alignment = StringAlignment.Center;
                    rFormat.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleLeft:
                    rFormat.Alignment = StringAlignment.Near;
                    rFormat.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleRight:
                    rFormat.Alignment = StringAlignment.Far;
                    rFormat.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.TopCenter:
                    rFormat.Alignment = StringAlignment.Center;
                    rFormat.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopLeft:
                    rFormat.Alignment = StringAlignment.Near;
                    rFormat.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopRight:
                    rFormat.Alignment = StringAlignment.Far;
                    rFormat.LineAlignment = StringAlignment.Near;
                    break;
            }
        }
    }
}

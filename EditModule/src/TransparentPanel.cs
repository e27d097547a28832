/*
 * Panel with a transparent background whose native window is created with one extra extended-style
 * bit set on top of the base creation parameters.
 */
using System.Windows.Forms;
using System.Drawing;

namespace EditModule
{
    public class TransparentPanel : Panel
    {
        public TransparentPanel() : base()
        {
            this.BackColor = Color.Transparent;
        }
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x00000020;
                return cp;
            }
        }
    }
}

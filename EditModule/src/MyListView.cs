using System.Windows.Forms;
using System.Drawing;

namespace EditModule
{
    // dis-allow mouse hit on column header boundary (want column to be fixed width)
    class MyListView : System.Windows.Forms.ListView
    {
        /// <summary>
        /// Drops mouse messages that land outside the list's items and columns, so the base control
        /// never acts on them.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // 0x201 to 0x209 is the Win32 range of mouse button messages, from WM_LBUTTONDOWN
            // through WM_MBUTTONDBLCLK.
            if ((m.Msg >= 0x201) && (m.Msg <= 0x209))
            {
                // it's a mouse event
                // get mouse coordinates
                Point MousePoint = new Point();
                // The low word of LParam is x and the high word is y, in client coordinates.
                MousePoint = new Point((int)m.LParam & 0xFFFF, (int)m.LParam >> 16);
                ListViewHitTestInfo hit = this.HitTest(MousePoint);
                switch (hit.Location)
                {
                    // if the mouse hit is inside the columns header, ignore it
                    case ListViewHitTestLocations.None:
                    case ListViewHitTestLocations.BelowClientArea:
                    case ListViewHitTestLocations.RightOfClientArea:
                    case ListViewHitTestLocations.LeftOfClientArea:
                    case ListViewHitTestLocations.AboveClientArea:
                        // Returning here skips base.WndProc, so the click is swallowed.
                        return;
                }
            }
            base.WndProc(ref m);
        }    
    }
}

using System.Windows.Forms;

namespace oblavia.DraleZo
{
    /// <summary>
    /// A ListView that does not flicker: it paints double-buffered and skips erasing its
    /// background, so the tiles of frmSplash redraw cleanly while the pointer moves over them.
    /// </summary>
    public class ListViewNF : ListView
    {
        private const int WM_ERASEBKGND = 0x14;

        public ListViewNF()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.EnableNotifyMessage, true);
        }

        protected override void OnNotifyMessage(Message m)
        {
            // the background erase is what makes the list flicker
            if (m.Msg != WM_ERASEBKGND)
            {
                base.OnNotifyMessage(m);
            }
        }
    }
}

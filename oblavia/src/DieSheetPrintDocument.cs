using System;
using System.Drawing.Printing;
using System.Drawing;

namespace oblavia  {
    /// <summary>
    /// Prints one record per enabled die. Cells are numbered across pages, so die d on 0-based page
    /// p is cell p * die count + d.
    /// </summary>
    public class DieSheetPrintDocument : PrintDocument {
        private int[] m_DisabledCells = new int[] { };
        /// <summary>
        /// Index of the current printing die.
        /// A 0-based index.
        /// </summary>
        public int RecordIndex { get; private set; }
        /// <summary>
        /// Defines an array of cell position indexes that are not filled (i.e. printable)
        /// </summary>
        public int[] DisabledCells {
            get {
                return m_DisabledCells;
            }
            set {
                if (m_DisabledCells != value) {
                    m_DisabledCells = value;
                    // Sorts the assigned array in place. OnBeginPrint depends on this order to
                    // count earlier disabled cells.
                    Array.Sort(m_DisabledCells);
                }
            }
        }
        /// <summary>
        /// The DieSheet to print
        /// </summary>
        public DieSheet DieSheet { get; set; }

        int m_SkipCount = 0;
        int m_CurrentPage = 0;

        protected override void OnBeginPrint(PrintEventArgs e) {
            if (this.DieSheet == null) throw new InvalidOperationException("DieSheet must be set before printing");
            // FromPage is 1-based and the page counter is 0-based.
            m_CurrentPage = PrinterSettings.FromPage - 1;
            m_SkipCount = 0;
            while (m_SkipCount < DisabledCells.Length && DisabledCells[m_SkipCount] < m_CurrentPage * this.DieSheet.Dies.Count) m_SkipCount++;
            base.OnBeginPrint(e);
        }

        protected override void OnPrintPage(PrintPageEventArgs e) {
            if (this.DieSheet != null) {
                // Mono's printer Graphics takes translations in hundredths of an inch, as in
                // preview, so the die positions need no 72 dpi factor.
                int index = m_CurrentPage * this.DieSheet.Dies.Count;
                // Outside preview, shifts by the hard margin so die coordinates are measured from
                // the paper edge.
                if (!PrintController.IsPreview) e.Graphics.TranslateTransform(-e.PageSettings.HardMarginX * e.Graphics.GetTranslateFactor(), -e.PageSettings.HardMarginY * e.Graphics.GetTranslateFactor());
                do {
                    if (Array.IndexOf(DisabledCells, index) == -1) {
                        Die die = this.DieSheet.Dies[index % this.DieSheet.Dies.Count];
                        System.Drawing.Drawing2D.GraphicsState gs = e.Graphics.Save();
                        e.Graphics.TranslateTransform(die.X * e.Graphics.GetTranslateFactor(), die.Y * e.Graphics.GetTranslateFactor());
                        e.Graphics.RotateTransform(-die.Rotation);
                        // Set after the transforms, so the clip is in the die's own rotated
                        // coordinates. Not on Mono for a turned die: there the clip becomes a
                        // path, and at a printer's resolution libgdiplus fails (OutOfMemory) to
                        // intersect it with the clip each label element sets.
                        if (die.Rotation % 180 == 0 || !MonoSupport.IsRunningOnMono) e.Graphics.SetClip(new RectangleF(0, 0, die.Width, die.Height));
                        // Record number is the cell index less the disabled cells passed so far.
                        this.RecordIndex = index - m_SkipCount;
                        base.OnPrintPage(e);
                        e.Graphics.Restore(gs);
                    }
                    else {
                        m_SkipCount++;
                    }
                    index++;
                } while (index % this.DieSheet.Dies.Count != 0);
                // Stops at ToPage even if the page handler asks for more.
                e.HasMorePages = e.HasMorePages && m_CurrentPage < PrinterSettings.ToPage - 1;
                m_CurrentPage++;
            }
        }

        /// <summary>
        /// Prints the die bounds
        /// </summary>
        /// <param name="g"></param>
        private void DrawDieBounds(System.Drawing.Graphics g) {
            if (this.DieSheet != null) {
                foreach (Die die in this.DieSheet.Dies) {
                    System.Drawing.Drawing2D.GraphicsState gs = g.Save();
                    g.TranslateTransform(die.X * g.GetTranslateFactor(), die.Y * g.GetTranslateFactor());
                    g.RotateTransform(-die.Rotation);
                    g.DrawRectangle(Pens.Black, new Rectangle(0, 0, (int)die.Width, (int)die.Height));
                    g.Restore(gs);
                }
            }
        }
    }
}

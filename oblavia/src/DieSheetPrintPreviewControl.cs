using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace oblavia
{
    /// <summary>
    /// Shows the pages of a die sheet print job. Each die cell is drawn by the PaintDie handler,
    /// in hundredths of an inch, with the same numbering DieSheetPrintDocument prints with. A
    /// click on a cell disables it (it is skipped when printing) or enables it again.
    /// </summary>
    public class DieSheetPrintPreviewControl : UserControl
    {
        #region Types
        public class DieSheetPaintDieEventArgs : EventArgs
        {
            public DieSheetPaintDieEventArgs(int recordIndex, Graphics graphics)
            {
                RecordIndex = recordIndex;
                Graphics = graphics;
            }

            /// <summary>
            /// The 0-based record printed in this cell.
            /// </summary>
            public int RecordIndex { get; private set; }
            public Graphics Graphics { get; private set; }
        }

        /// <summary>
        /// Draws one die; returns whether more records follow.
        /// </summary>
        public delegate bool DieSheetPaintDieEventHandler(object sender, DieSheetPaintDieEventArgs e);
        #endregion

        #region Member Variables
        /// <summary>
        /// Space between pages and around the grid, in pixels.
        /// </summary>
        private const int PAGE_GAP = 10;

        private DieSheet m_DieSheet = null;
        private PrintDocument m_Document = null;
        private List<int> m_DisabledCells = new List<int>();
        private int m_RecordCount = 0;
        private int m_PageCount = 0;
        private int m_Columns = 1;
        private int m_Rows = 1;
        private int m_StartPage = 0;
        private double m_Zoom = 1;
        private bool m_AutoZoom = true;
        private bool m_UseAntiAlias = false;
        #endregion

        public event DieSheetPaintDieEventHandler PaintDie;
        public event EventHandler PageCountChanged;

        public DieSheetPrintPreviewControl()
        {
            this.DoubleBuffered = true;
            this.ResizeRedraw = true;
        }

        #region Properties
        public DieSheet DieSheet
        {
            get { return m_DieSheet; }
            set
            {
                // Cell numbers belong to one layout.
                if (m_DieSheet != value)
                {
                    m_DisabledCells.Clear();
                }
                m_DieSheet = value;
                CalculatePageCount(m_RecordCount);
                UpdateLayout();
            }
        }

        public PrintDocument Document
        {
            get { return m_Document; }
            set
            {
                m_Document = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Cell numbers (page * dies per sheet + die), in ascending order, that are left empty.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int[] DisabledCells
        {
            get { return m_DisabledCells.ToArray(); }
        }

        public int Columns
        {
            get { return m_Columns; }
            set { m_Columns = Math.Max(1, value); UpdateLayout(); }
        }

        public int Rows
        {
            get { return m_Rows; }
            set { m_Rows = Math.Max(1, value); UpdateLayout(); }
        }

        /// <summary>
        /// The 0-based page shown first.
        /// </summary>
        public int StartPage
        {
            get { return m_StartPage; }
            set { m_StartPage = Math.Max(0, value); Invalidate(); }
        }

        /// <summary>
        /// Scale of the pages: 1 shows them at their printed size. A zoom chosen on the shown
        /// control ends AutoZoom; the designer's initial value leaves it on.
        /// </summary>
        public double Zoom
        {
            get { return m_Zoom; }
            set
            {
                if (value > 0)
                {
                    if (IsHandleCreated || value != m_Zoom) m_AutoZoom = false;
                    m_Zoom = value;
                    UpdateLayout();
                }
            }
        }

        /// <summary>
        /// Fits the page grid into the control.
        /// </summary>
        public bool AutoZoom
        {
            get { return m_AutoZoom; }
            set { m_AutoZoom = value; UpdateLayout(); }
        }

        public bool UseAntiAlias
        {
            get { return m_UseAntiAlias; }
            set { m_UseAntiAlias = value; Invalidate(); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The number of sheets recordCount records fill, skipping disabled cells. Raises
        /// PageCountChanged when the number changes.
        /// </summary>
        public int CalculatePageCount(int recordCount)
        {
            m_RecordCount = recordCount;
            int pages = 0;
            if (m_DieSheet != null && m_DieSheet.Dies != null && m_DieSheet.Dies.Count > 0 && recordCount > 0)
            {
                int cell = 0, filled = 0;
                while (filled < recordCount)
                {
                    if (!m_DisabledCells.Contains(cell)) filled++;
                    cell++;
                }
                pages = (cell + m_DieSheet.Dies.Count - 1) / m_DieSheet.Dies.Count;
            }

            if (pages != m_PageCount)
            {
                m_PageCount = pages;
                if (PageCountChanged != null) PageCountChanged(this, EventArgs.Empty);
            }
            Invalidate();
            return pages;
        }

        /// <summary>
        /// The record printed in a cell: the cell number less the disabled cells before it.
        /// </summary>
        private int RecordIndexOfCell(int cell)
        {
            int skipped = 0;
            foreach (int disabled in m_DisabledCells)
            {
                if (disabled < cell) skipped++;
            }
            return cell - skipped;
        }

        /// <summary>
        /// Pixels per hundredth of an inch.
        /// </summary>
        private float PageScale()
        {
            if (m_DieSheet == null || m_DieSheet.Width <= 0 || m_DieSheet.Height <= 0) return 1f;
            if (!m_AutoZoom) return (float)(m_Zoom * 0.96);

            Rectangle area = ClientRectangle;
            float width = area.Width - Padding.Horizontal - (m_Columns + 1) * PAGE_GAP;
            float height = area.Height - Padding.Vertical - (m_Rows + 1) * PAGE_GAP;
            float scale = Math.Min(width / (m_Columns * (float)m_DieSheet.Width), height / (m_Rows * (float)m_DieSheet.Height));
            return Math.Max(scale, 0.01f);
        }

        /// <summary>
        /// Bounds of each shown page, in pixels, with its page number.
        /// </summary>
        private List<KeyValuePair<int, RectangleF>> PageRectangles()
        {
            List<KeyValuePair<int, RectangleF>> pages = new List<KeyValuePair<int, RectangleF>>();
            if (m_DieSheet == null) return pages;

            float scale = PageScale();
            float pageWidth = m_DieSheet.Width * scale;
            float pageHeight = m_DieSheet.Height * scale;
            float gridWidth = m_Columns * pageWidth + (m_Columns + 1) * PAGE_GAP;
            float gridHeight = m_Rows * pageHeight + (m_Rows + 1) * PAGE_GAP;
            float left = Padding.Left + Math.Max(0, (ClientSize.Width - Padding.Horizontal - gridWidth) / 2) + AutoScrollPosition.X;
            float top = Padding.Top + Math.Max(0, (ClientSize.Height - Padding.Vertical - gridHeight) / 2) + AutoScrollPosition.Y;
            // An empty job still shows one sheet, so the layout can be seen and cells disabled.
            int lastPage = Math.Max(m_PageCount, 1) - 1;
            for (int row = 0; row < m_Rows; row++)
            {
                for (int column = 0; column < m_Columns; column++)
                {
                    int page = m_StartPage + row * m_Columns + column;
                    if (page > lastPage) return pages;
                    pages.Add(new KeyValuePair<int, RectangleF>(page, new RectangleF(
                        left + PAGE_GAP + column * (pageWidth + PAGE_GAP),
                        top + PAGE_GAP + row * (pageHeight + PAGE_GAP), pageWidth, pageHeight)));
                }
            }
            return pages;
        }

        private void UpdateLayout()
        {
            if (m_DieSheet != null && !m_AutoZoom)
            {
                float scale = PageScale();
                AutoScrollMinSize = new Size(
                    (int)(m_Columns * m_DieSheet.Width * scale) + (m_Columns + 1) * PAGE_GAP + Padding.Horizontal,
                    (int)(m_Rows * m_DieSheet.Height * scale) + (m_Rows + 1) * PAGE_GAP + Padding.Vertical);
            }
            else
            {
                AutoScrollMinSize = Size.Empty;
            }
            Invalidate();
        }

        /// <summary>
        /// Moves g from a page's top left corner (in hundredths of an inch) into a die, as
        /// DieSheetPrintDocument does.
        /// </summary>
        private static void EnterDie(Graphics g, Die die)
        {
            g.TranslateTransform(die.X, die.Y);
            g.RotateTransform(-die.Rotation);
        }
        #endregion

        #region Painting and mouse
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = m_UseAntiAlias ? SmoothingMode.AntiAlias : SmoothingMode.None;
            g.TextRenderingHint = m_UseAntiAlias ? System.Drawing.Text.TextRenderingHint.AntiAlias : System.Drawing.Text.TextRenderingHint.SystemDefault;
            float scale = PageScale();

            foreach (KeyValuePair<int, RectangleF> page in PageRectangles())
            {
                RectangleF bounds = page.Value;
                g.FillRectangle(Brushes.DimGray, bounds.X + 3, bounds.Y + 3, bounds.Width, bounds.Height);
                g.FillRectangle(Brushes.White, bounds);

                GraphicsState pageState = g.Save();
                g.TranslateTransform(bounds.X, bounds.Y);
                g.ScaleTransform(scale, scale);
                int dieCount = m_DieSheet.Dies.Count;
                for (int d = 0; d < dieCount; d++)
                {
                    Die die = m_DieSheet.Dies[d];
                    int cell = page.Key * dieCount + d;
                    GraphicsState dieState = g.Save();
                    EnterDie(g, die);
                    RectangleF dieBounds = new RectangleF(0, 0, die.Width, die.Height);
                    if (m_DisabledCells.Contains(cell))
                    {
                        g.FillRectangle(Brushes.Gainsboro, dieBounds);
                        g.DrawLine(Pens.Gray, 0, 0, die.Width, die.Height);
                        g.DrawLine(Pens.Gray, die.Width, 0, 0, die.Height);
                    }
                    else if (PaintDie != null && RecordIndexOfCell(cell) < m_RecordCount)
                    {
                        GraphicsState clipState = g.Save();
                        g.SetClip(dieBounds);
                        PaintDie(this, new DieSheetPaintDieEventArgs(RecordIndexOfCell(cell), g));
                        g.Restore(clipState);
                    }
                    using (Pen outline = new Pen(Color.LightGray, 1f / scale))
                    {
                        g.DrawRectangle(outline, 0, 0, die.Width, die.Height);
                    }
                    g.Restore(dieState);
                }
                g.Restore(pageState);
            }
        }

        /// <summary>
        /// The cell number under a point of the control, or -1.
        /// </summary>
        private int CellAt(Point location)
        {
            float scale = PageScale();
            foreach (KeyValuePair<int, RectangleF> page in PageRectangles())
            {
                if (!page.Value.Contains(location)) continue;
                for (int d = 0; d < m_DieSheet.Dies.Count; d++)
                {
                    Die die = m_DieSheet.Dies[d];
                    using (Matrix toDie = new Matrix())
                    {
                        toDie.Translate(page.Value.X, page.Value.Y);
                        toDie.Scale(scale, scale);
                        toDie.Translate(die.X, die.Y);
                        toDie.Rotate(-die.Rotation);
                        toDie.Invert();
                        PointF[] point = new PointF[] { location };
                        toDie.TransformPoints(point);
                        if (new RectangleF(0, 0, die.Width, die.Height).Contains(point[0]))
                        {
                            return page.Key * m_DieSheet.Dies.Count + d;
                        }
                    }
                }
            }
            return -1;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button != MouseButtons.Left) return;

            int cell = CellAt(e.Location);
            if (cell < 0) return;
            if (!m_DisabledCells.Remove(cell))
            {
                m_DisabledCells.Add(cell);
                m_DisabledCells.Sort();
            }
            CalculatePageCount(m_RecordCount);
        }
        #endregion
    }
}

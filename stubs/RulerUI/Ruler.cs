// Stand-in for RulerUI (an outside ruler control library that can't be had): the Ruler control
// with the members the Label Designer calls. A ruler taller than wide is vertical. It draws the
// label's extent (RealWidth units from OriginOffset), major ticks every MajorDivisionInterval
// units with their numbers and Divisions minor ticks between, a highlight over the artifact
// (the selection: ArtifactOrigin/ArtifactSize in screen pixels from the origin) and a line at
// the mouse cursor, which it follows through a message filter.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace RulerUI
{
    public class Ruler : UserControl, IMessageFilter
    {
        public class RulerCursorEventArgs : EventArgs
        {
            private readonly double m_Position;

            public RulerCursorEventArgs(double position)
            {
                m_Position = position;
            }

            /// <summary>The cursor's position in ruler units.</summary>
            public double Position
            {
                get { return m_Position; }
            }
        }

        public delegate void RulerCursorEventHandler(object sender, RulerCursorEventArgs e);

        public event RulerCursorEventHandler RulerCursorChanged;
        public event EventHandler RulerArtifactChanged;

        private const int WM_MOUSEMOVE = 0x0200;

        private RulerUnit m_RulerUnit = new RulerUnit(96, "\"", "Inches");
        private int m_MajorDivisionInterval = 1;
        private int m_Divisions = 16;
        private int m_ArtifactOrigin;
        private int m_ArtifactSize;
        private int m_OriginOffset;
        private float m_RealWidth;
        private float m_ZoomLevel = 1f;
        private bool m_ShowHighlight = true;
        private Color m_RulerArtifactColor = SystemColors.Highlight;
        private int m_CursorPixel = -1;
        private bool m_Filtering;

        public Ruler()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        #region Properties
        public RulerUnit RulerUnit
        {
            get { return m_RulerUnit; }
            set
            {
                if (value != null)
                {
                    m_RulerUnit = value;
                    Invalidate();
                }
            }
        }

        /// <summary>Units between numbered ticks.</summary>
        public int MajorDivisionInterval
        {
            get { return m_MajorDivisionInterval; }
            set { m_MajorDivisionInterval = Math.Max(1, value); Invalidate(); }
        }

        /// <summary>Parts of a major division, marked by minor ticks.</summary>
        public int Divisions
        {
            get { return m_Divisions; }
            set { m_Divisions = Math.Max(1, value); Invalidate(); }
        }

        /// <summary>Start of the highlighted artifact, in screen pixels from the origin.</summary>
        public int ArtifactOrigin
        {
            get { return m_ArtifactOrigin; }
            set
            {
                if (m_ArtifactOrigin != value)
                {
                    m_ArtifactOrigin = value;
                    OnRulerArtifactChanged();
                }
            }
        }

        /// <summary>Length of the highlighted artifact, in screen pixels.</summary>
        public int ArtifactSize
        {
            get { return m_ArtifactSize; }
            set
            {
                if (m_ArtifactSize != value)
                {
                    m_ArtifactSize = value;
                    OnRulerArtifactChanged();
                }
            }
        }

        /// <summary>Where the ruler's zero lies, in pixels from the ruler's own start.</summary>
        public int OriginOffset
        {
            get { return m_OriginOffset; }
            set { m_OriginOffset = value; Invalidate(); }
        }

        /// <summary>The label's length in ruler units, shown as the ruler's lit extent.</summary>
        public float RealWidth
        {
            get { return m_RealWidth; }
            set { m_RealWidth = value; Invalidate(); }
        }

        public float ZoomLevel
        {
            get { return m_ZoomLevel; }
            set
            {
                if (value > 0)
                {
                    m_ZoomLevel = value;
                    Invalidate();
                }
            }
        }

        public bool ShowHighlight
        {
            get { return m_ShowHighlight; }
            set { m_ShowHighlight = value; Invalidate(); }
        }

        public Color RulerArtifactColor
        {
            get { return m_RulerArtifactColor; }
            set { m_RulerArtifactColor = value; Invalidate(); }
        }

        public double ArtifactUnitsPosition
        {
            get { return PixelsToUnits(m_ArtifactOrigin); }
        }

        public double ArtifactUnitsSize
        {
            get { return PixelsToUnits(m_ArtifactSize); }
        }

        /// <summary>The mouse cursor's position in units (0 while it has not been seen).</summary>
        public double CursorUnitsPosition
        {
            get { return m_CursorPixel < 0 ? 0 : PixelsToUnits(m_CursorPixel - m_OriginOffset); }
        }
        #endregion

        private bool Vertical
        {
            get { return Height > Width; }
        }

        /// <summary>Screen pixels of one unit at the current zoom.</summary>
        private double PixelsPerUnitOnScreen
        {
            get { return m_RulerUnit.PixelsPerUnit * m_ZoomLevel; }
        }

        private double PixelsToUnits(int pixels)
        {
            double ppu = PixelsPerUnitOnScreen;
            return ppu > 0 ? pixels / ppu : 0;
        }

        private void OnRulerArtifactChanged()
        {
            Invalidate();
            EventHandler handler = RulerArtifactChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        #region Cursor tracking
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (!m_Filtering)
            {
                Application.AddMessageFilter(this);
                m_Filtering = true;
            }
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (m_Filtering)
            {
                Application.RemoveMessageFilter(this);
                m_Filtering = false;
            }
            base.OnHandleDestroyed(e);
        }

        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg == WM_MOUSEMOVE && Visible && IsHandleCreated)
            {
                Point p = PointToClient(Control.MousePosition);
                int pixel = Vertical ? p.Y : p.X;
                if (pixel != m_CursorPixel)
                {
                    m_CursorPixel = pixel;
                    Invalidate();
                    RulerCursorEventHandler handler = RulerCursorChanged;
                    if (handler != null)
                    {
                        handler(this, new RulerCursorEventArgs(CursorUnitsPosition));
                    }
                }
            }
            return false;
        }
        #endregion

        #region Drawing
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int length = Vertical ? Height : Width;
            int depth = Vertical ? Width : Height;
            double ppu = PixelsPerUnitOnScreen;

            // The label's extent is lit, the rest of the ruler is grey.
            using (Brush outside = new SolidBrush(SystemColors.Control))
            {
                g.FillRectangle(outside, ClientRectangle);
            }
            int extentStart = m_OriginOffset;
            int extentLength = (int)Math.Round(m_RealWidth * ppu);
            using (Brush inside = new SolidBrush(BackColor))
            {
                g.FillRectangle(inside, Span(extentStart, extentLength, 0, depth));
            }

            if (m_ShowHighlight && m_ArtifactSize != 0)
            {
                using (Brush highlight = new SolidBrush(Color.FromArgb(96, m_RulerArtifactColor)))
                {
                    g.FillRectangle(highlight, Span(m_OriginOffset + m_ArtifactOrigin, m_ArtifactSize, 0, depth));
                }
            }

            if (ppu > 0)
            {
                double step = ppu * m_MajorDivisionInterval / m_Divisions;
                using (Pen pen = new Pen(ForeColor))
                using (Brush text = new SolidBrush(ForeColor))
                {
                    // Ticks run both ways from the origin; a tick is drawn only when a minor step
                    // is at least two pixels.
                    if (step >= 2)
                    {
                        int first = (int)Math.Floor(-m_OriginOffset / step);
                        int last = (int)Math.Ceiling((length - m_OriginOffset) / step);
                        for (int i = first; i <= last; i++)
                        {
                            int pos = m_OriginOffset + (int)Math.Round(i * step);
                            bool major = i % m_Divisions == 0;
                            bool half = !major && m_Divisions % 2 == 0 && i % (m_Divisions / 2) == 0;
                            int tick = major ? depth * 2 / 3 : (half ? depth / 2 : depth / 4);
                            Line(g, pen, pos, depth - tick, depth);
                            if (major)
                            {
                                string label = ((i / m_Divisions) * m_MajorDivisionInterval).ToString(CultureInfo.CurrentCulture);
                                DrawNumber(g, label, text, pos);
                            }
                        }
                    }
                }
            }

            if (m_CursorPixel >= 0 && m_CursorPixel < length)
            {
                using (Pen cursor = new Pen(Color.Red))
                {
                    Line(g, cursor, m_CursorPixel, 0, depth);
                }
            }
        }

        private Rectangle Span(int start, int length, int across, int depth)
        {
            return Vertical ? new Rectangle(across, start, depth, length) : new Rectangle(start, across, length, depth);
        }

        private void Line(Graphics g, Pen pen, int along, int from, int to)
        {
            if (Vertical)
            {
                g.DrawLine(pen, from, along, to, along);
            }
            else
            {
                g.DrawLine(pen, along, from, along, to);
            }
        }

        private void DrawNumber(Graphics g, string label, Brush brush, int pos)
        {
            if (Vertical)
            {
                g.DrawString(label, Font, brush, 1, pos + 1);
            }
            else
            {
                g.DrawString(label, Font, brush, pos + 1, 0);
            }
        }
        #endregion
    }
}

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace oblavia
{
    /// <summary>
    /// A PictureBox that shows an SvgImage: SVG art is drawn as vectors at the size the
    /// SizeMode gives, inside the Padding.
    /// </summary>
    public class PictureBoxEx : PictureBox
    {
        private SvgImage m_Image;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new SvgImage Image
        {
            get { return m_Image; }
            set
            {
                m_Image = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            if (m_Image != null)
            {
                pe.Graphics.DrawImage(m_Image, ImageRectangle);
            }
            base.OnPaint(pe);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            Invalidate();
        }

        protected override void OnPaddingChanged(EventArgs e)
        {
            base.OnPaddingChanged(e);
            Invalidate();
        }

        /// <summary>
        /// Where the image is drawn: the client area less the padding, filled (StretchImage),
        /// fitted with the image's proportions (Zoom), or at the image's size at the top left
        /// (Normal, AutoSize) or in the middle (CenterImage).
        /// </summary>
        private Rectangle ImageRectangle
        {
            get
            {
                Rectangle area = this.ClientRectangle;
                area.X += this.Padding.Left;
                area.Y += this.Padding.Top;
                area.Width -= this.Padding.Horizontal;
                area.Height -= this.Padding.Vertical;

                Size size = new Size(m_Image.Width, m_Image.Height);
                switch (this.SizeMode)
                {
                    case PictureBoxSizeMode.StretchImage:
                        return area;
                    case PictureBoxSizeMode.Zoom:
                        if (size.Width <= 0 || size.Height <= 0)
                        {
                            return area;
                        }
                        float scale = Math.Min((float)area.Width / size.Width, (float)area.Height / size.Height);
                        int width = (int)(size.Width * scale);
                        int height = (int)(size.Height * scale);
                        return new Rectangle(area.X + (area.Width - width) / 2, area.Y + (area.Height - height) / 2, width, height);
                    case PictureBoxSizeMode.CenterImage:
                        return new Rectangle(area.X + (area.Width - size.Width) / 2, area.Y + (area.Height - size.Height) / 2, size.Width, size.Height);
                    default:
                        return new Rectangle(area.Location, size);
                }
            }
        }
    }
}

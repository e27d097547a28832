using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace oblavia
{
    /// <summary>
    /// An image that is either SVG art (kept as an Svg.SvgDocument and drawn as vectors at any
    /// size) or any image System.Drawing reads (kept as that Image). Image's constructors are not
    /// public, so this is not an Image: casts convert both ways, and
    /// SvgImageGraphicsExtensions draws it on a Graphics.
    /// </summary>
    public class SvgImage : IDisposable
    {
        #region Member Fields

        private Svg.SvgDocument m_Document;
        private Image m_Image;
        // GDI+ reads a loaded image from its stream for as long as the image lives.
        private MemoryStream m_ImageStream;
        // Drawing with a colour map recolours the document for the time of one draw.
        private readonly object m_DrawLock = new object();

        #endregion Member Fields

        #region Constructors

        /// <summary>
        /// Loads an image file (SVG or any format System.Drawing reads), or SVG markup given as
        /// text (a string that starts with '&lt;').
        /// </summary>
        public SvgImage(string fileNameOrSvg)
        {
            if (fileNameOrSvg == null)
            {
                throw new ArgumentNullException("fileNameOrSvg");
            }

            if (fileNameOrSvg.TrimStart().StartsWith("<", StringComparison.Ordinal))
            {
                Load(Encoding.UTF8.GetBytes(fileNameOrSvg));
            }
            else
            {
                Load(File.ReadAllBytes(fileNameOrSvg));
            }
        }

        /// <summary>
        /// Loads SVG or image data, e.g. a resource.
        /// </summary>
        public SvgImage(byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            Load(data);
        }

        /// <summary>
        /// Reads the whole stream; the stream may be closed afterwards.
        /// </summary>
        public SvgImage(Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            using (MemoryStream copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                Load(copy.ToArray());
            }
        }

        private SvgImage(Image image)
        {
            m_Image = image;
        }

        #endregion Constructors

        #region Properties

        public int Width
        {
            get
            {
                if (m_Document != null)
                {
                    return (int)Math.Round(m_Document.GetDimensions().Width);
                }
                return m_Image.Width;
            }
        }

        public int Height
        {
            get
            {
                if (m_Document != null)
                {
                    return (int)Math.Round(m_Document.GetDimensions().Height);
                }
                return m_Image.Height;
            }
        }

        public SvgImageFormat RawFormat
        {
            get
            {
                if (m_Document != null)
                {
                    return SvgImageFormat.Svg;
                }
                return ToSvgImageFormat(m_Image.RawFormat);
            }
        }

        #endregion Properties

        #region Conversions

        /// <summary>
        /// SVG art is rendered to a new bitmap of Width x Height; any other image is returned as
        /// it is held.
        /// </summary>
        public static explicit operator Image(SvgImage image)
        {
            if (image == null)
            {
                return null;
            }
            if (image.m_Image != null)
            {
                return image.m_Image;
            }
            return image.Render(Math.Max(1, image.Width), Math.Max(1, image.Height));
        }

        /// <summary>
        /// Wraps the image (not a copy): disposing the SvgImage disposes it.
        /// </summary>
        public static explicit operator SvgImage(Image image)
        {
            if (image == null)
            {
                return null;
            }
            return new SvgImage(image);
        }

        #endregion Conversions

        #region Methods

        /// <summary>
        /// A copy with data of its own, so either may be disposed without the other.
        /// </summary>
        public SvgImage Clone()
        {
            if (m_Document != null)
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    m_Document.Write(stream, false);
                    return new SvgImage(stream.ToArray());
                }
            }
            if (m_ImageStream != null)
            {
                return new SvgImage(m_ImageStream.ToArray());
            }
            return new SvgImage((Image)m_Image.Clone());
        }

        /// <summary>
        /// Svg writes the SVG document; any other format writes the image (SVG art rendered at
        /// Width x Height) in that format.
        /// </summary>
        public void Save(Stream stream, SvgImageFormat format)
        {
            if (format == SvgImageFormat.Svg)
            {
                if (m_Document == null)
                {
                    throw new NotSupportedException("Only SVG art can be saved as SVG.");
                }
                m_Document.Write(stream, false);
                return;
            }

            Image image = (Image)this;
            try
            {
                image.Save(stream, ToImageFormat(format));
            }
            finally
            {
                if (image != m_Image)
                {
                    image.Dispose();
                }
            }
        }

        /// <summary>
        /// Draws the image so that its upper-left, upper-right and lower-left corners land on
        /// the three destination points. A colour map recolours SVG fills and strokes (raster
        /// images through an ImageAttributes remap table); a colour matrix applies to the drawn
        /// pixels.
        /// </summary>
        internal void Draw(Graphics g, PointF[] destPoints, ColorMap[] remap, ColorMatrix matrix)
        {
            // Under a clip, libgdiplus (Mono) misplaces the SVG renderer's own clip: draw through a bitmap there.
            if (m_Document != null && matrix == null && !(MonoSupport.IsRunningOnMono && !g.Clip.IsInfinite(g)))
            {
                lock (m_DrawLock)
                {
                    SizeF size = m_Document.GetDimensions();
                    if (size.Width <= 0 || size.Height <= 0)
                    {
                        return;
                    }
                    GraphicsState state = g.Save();
                    try
                    {
                        GraphicsExtensions.SwitchColor(m_Document, remap);
                        using (Matrix placement = new Matrix(new RectangleF(PointF.Empty, size), destPoints))
                        {
                            g.MultiplyTransform(placement);
                        }
                        m_Document.Draw(g);
                    }
                    finally
                    {
                        GraphicsExtensions.UnswitchColor(m_Document, remap);
                        g.Restore(state);
                    }
                }
                return;
            }

            Image image;
            if (m_Image != null)
            {
                image = m_Image;
            }
            else
            {
                // A colour matrix works on pixels: SVG art is rendered at its size under the
                // Graphics' transform first (libgdiplus has no Graphics.TransformPoints).
                PointF[] device = (PointF[])destPoints.Clone();
                using (Matrix world = g.Transform)
                {
                    world.TransformPoints(device);
                }
                float scale = Math.Max(1f, g.DpiX / 96f);
                image = Render(Clamp(Distance(device[0], device[1]) * scale), Clamp(Distance(device[0], device[2]) * scale));
            }

            GraphicsState placed = g.Save();
            try
            {
                // libgdiplus draws point-placed images without the Graphics' transform: the
                // placement joins the transform and the image fills its own rectangle. The
                // transform is set whole, since libgdiplus's MultiplyTransform moves the clip wrongly.
                using (Matrix placement = new Matrix(new RectangleF(0, 0, image.Width, image.Height), destPoints))
                using (Matrix transform = g.Transform)
                {
                    transform.Multiply(placement, MatrixOrder.Prepend);
                    g.Transform = transform;
                }
                using (ImageAttributes attributes = new ImageAttributes())
                {
                    if (remap != null)
                    {
                        attributes.SetRemapTable(remap);
                    }
                    if (matrix != null)
                    {
                        attributes.SetColorMatrix(matrix);
                    }
                    g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
                }
            }
            finally
            {
                g.Restore(placed);
                if (image != m_Image)
                {
                    image.Dispose();
                }
            }
        }

        public void Dispose()
        {
            if (m_Image != null)
            {
                m_Image.Dispose();
                m_Image = null;
            }
            if (m_ImageStream != null)
            {
                m_ImageStream.Dispose();
                m_ImageStream = null;
            }
        }

        private void Load(byte[] data)
        {
            if (IsMarkup(data))
            {
                using (MemoryStream stream = new MemoryStream(data))
                {
                    m_Document = Svg.SvgDocument.Open<Svg.SvgDocument>(stream);
                }
            }
            else
            {
                m_ImageStream = new MemoryStream(data);
                m_Image = Image.FromStream(m_ImageStream);
            }
        }

        /// <summary>
        /// SVG is XML: after a byte order mark and white space its first character is '&lt;'.
        /// </summary>
        private static bool IsMarkup(byte[] data)
        {
            int i = 0;
            if (data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF)
            {
                i = 3;
            }
            else if (data.Length >= 2 && ((data[0] == 0xFF && data[1] == 0xFE) || (data[0] == 0xFE && data[1] == 0xFF)))
            {
                return true;
            }

            while (i < data.Length && (data[i] == ' ' || data[i] == '\t' || data[i] == '\r' || data[i] == '\n'))
            {
                i++;
            }
            return i < data.Length && data[i] == '<';
        }

        private Bitmap Render(int width, int height)
        {
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                Draw(g, new PointF[] { new PointF(0, 0), new PointF(width, 0), new PointF(0, height) }, null, null);
            }
            return bitmap;
        }

        private static float Distance(PointF a, PointF b)
        {
            float dx = b.X - a.X;
            float dy = b.Y - a.Y;
            return (float)Math.Sqrt(dx * dx + dy * dy);
        }

        private static int Clamp(float pixels)
        {
            return (int)Math.Min(4096, Math.Max(1, Math.Ceiling(pixels)));
        }

        private static SvgImageFormat ToSvgImageFormat(ImageFormat format)
        {
            if (format.Equals(ImageFormat.Png)) return SvgImageFormat.Png;
            if (format.Equals(ImageFormat.Jpeg)) return SvgImageFormat.Jpeg;
            if (format.Equals(ImageFormat.Gif)) return SvgImageFormat.Gif;
            if (format.Equals(ImageFormat.Bmp)) return SvgImageFormat.Bmp;
            if (format.Equals(ImageFormat.MemoryBmp)) return SvgImageFormat.MemoryBmp;
            if (format.Equals(ImageFormat.Tiff)) return SvgImageFormat.Tiff;
            if (format.Equals(ImageFormat.Icon)) return SvgImageFormat.Icon;
            if (format.Equals(ImageFormat.Emf)) return SvgImageFormat.Emf;
            if (format.Equals(ImageFormat.Wmf)) return SvgImageFormat.Wmf;
            if (format.Equals(ImageFormat.Exif)) return SvgImageFormat.Exif;
            return SvgImageFormat.Unknown;
        }

        /// <summary>
        /// Formats GDI+ cannot encode (memory bitmaps, icons, metafiles, unknown) are written as PNG.
        /// </summary>
        private static ImageFormat ToImageFormat(SvgImageFormat format)
        {
            switch (format)
            {
                case SvgImageFormat.Jpeg: return ImageFormat.Jpeg;
                case SvgImageFormat.Gif: return ImageFormat.Gif;
                case SvgImageFormat.Bmp: return ImageFormat.Bmp;
                case SvgImageFormat.Tiff: return ImageFormat.Tiff;
                default: return ImageFormat.Png;
            }
        }

        #endregion Methods
    }
}

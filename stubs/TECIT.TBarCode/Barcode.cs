// Stand-in for the TEC-IT TBarCode .NET library (commercial, not on NuGet): the Barcode class
// with the members the project calls (004 cBarcode, DragBarcodeTool, frmImportData; 008
// frmBarcodeConfig, cBarcodeListItem). ZXing.Net encodes the symbols; this class lays them out
// (module width, wide:narrow ratio, quiet zones, human-readable text, rotation, colours) and draws
// them with GDI+. The licence values are held as set; nothing checks them and nothing is unlocked.

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using ZXing;
using ZXing.Common;
using ZXing.Datamatrix;
using ZXing.Datamatrix.Encoder;
using ZXing.OneD;
using ZXing.PDF417;
using ZXing.QrCode;
using ZXing.QrCode.Internal;

namespace TECIT.TBarCode
{
    /// <summary>Raised for data the symbology cannot encode, or a symbol that cannot be drawn.</summary>
    public class BarcodeException : Exception
    {
        public BarcodeException(string message) : base(message) { }
        public BarcodeException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>Arguments of the custom drawing events (raised only in custom drawing mode, which the stand-in has not).</summary>
    public class CustomDrawingEventArgs : EventArgs
    {
        public string Text { get; set; }
        public Font Font { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
    }

    public class Pdf417Settings
    {
        /// <summary>0..8; -1 picks the level from the data size.</summary>
        public int ErrorCorrectionLevel { get; set; } = -1;
        /// <summary>Data columns; 0 picks them from the data size.</summary>
        public int NumberOfColumns { get; set; }
        /// <summary>Least number of rows; 0 picks them from the data size.</summary>
        public int NumberOfRows { get; set; }
    }

    public class QRCodeSettings
    {
        public QRCodeErrorCorrectionLevel ErrorCorrectionLevel { get; set; } = QRCodeErrorCorrectionLevel.Medium;
    }

    public class Barcode
    {
        /// <summary>Module width used when ModuleWidth is 0, in millimetres.</summary>
        private const double DEFAULT_MODULE_MM = 0.5;
        /// <summary>Height reported for linear symbols in fixed-module mode, in millimetres.</summary>
        private const double LINEAR_HEIGHT_MM = 15.0;
        /// <summary>Wide:narrow ratio of Code 39 when Ratio is empty.</summary>
        private const float DEFAULT_RATIO = 3f;
        private const string CODE39_CHARS = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%";

        private string m_Data = string.Empty;
        private string m_HumanReadableText = string.Empty;
        private string m_Ratio = string.Empty;
        private Font m_Font = new Font("Arial", 8f);
        private readonly Pdf417Settings m_Pdf417 = new Pdf417Settings();
        private readonly QRCodeSettings m_QRCode = new QRCodeSettings();

        #region Licence (held, never checked)
        public string Licensee { get; set; }
        public string LicenseKey { get; set; }
        public LicenseType LicenseType { get; set; }
        public int LicenseCount { get; set; }
        public TBarCodeProduct LicensedProduct { get; set; }
        #endregion

        #region Symbol
        public BarcodeType BarcodeType { get; set; } = BarcodeType.Code39;
        public string Data { get { return m_Data; } set { m_Data = value ?? string.Empty; } }
        public EncodingMode EncodingMode { get; set; }
        public CheckdigitMethod CheckdigitMethod { get; set; }
        /// <summary>Code 39 bar:space widths, "1:2.5:1:2.5" for a 2.5:1 wide:narrow ratio; empty for the default.</summary>
        public string Ratio { get { return m_Ratio; } set { m_Ratio = value ?? string.Empty; } }
        public Pdf417Settings Pdf417 { get { return m_Pdf417; } }
        public QRCodeSettings QRCode { get { return m_QRCode; } }
        public GdiDrawingMethod GdiDrawingMode { get; set; }
        public Decoder Decoder { get; set; }
        #endregion

        #region Size and position
        public double Dpi { get; set; } = 96;
        public bool IgnoreDpiFromDC { get; set; }
        public Rectangle BoundingRectangle { get; set; }
        public Rotation Rotation { get; set; }
        public SizeMode SizeMode { get; set; }
        /// <summary>Module width in millimetres; 0 for the default.</summary>
        public float ModuleWidth { get; set; }
        public double QuietZoneLeft { get; set; }
        public double QuietZoneRight { get; set; }
        public double QuietZoneTop { get; set; }
        public double QuietZoneBottom { get; set; }
        public QuietZoneUnit QuietZoneUnit { get; set; } = QuietZoneUnit.Module;
        #endregion

        #region Text and colours
        /// <summary>Text printed with a linear symbol; when empty, Data is printed.</summary>
        public string HumanReadableText { get { return m_HumanReadableText; } set { m_HumanReadableText = value ?? string.Empty; } }
        public Font Font { get { return m_Font; } set { if (value != null) m_Font = value; } }
        /// <summary>Line height of Font in pixels.</summary>
        public int FontHeight { get { return m_Font.Height; } }
        public bool IsTextVisible { get; set; } = true;
        public bool IsTextAbove { get; set; }
        public Alignment TextAlignment { get; set; }
        public Color BackgroundColor { get; set; } = Color.White;
        public Color BarcodeColor { get; set; } = Color.Black;
        public Color FontColor { get; set; } = Color.Black;
        #endregion

        #region Custom drawing events
        public event EventHandler<CustomDrawingEventArgs> DrawBar;
        public event EventHandler<CustomDrawingEventArgs> DrawHexagon;
        public event EventHandler<CustomDrawingEventArgs> DrawRing;
        public event EventHandler<CustomDrawingEventArgs> DrawRow;
        public event EventHandler<CustomDrawingEventArgs> DrawText;
        #endregion

        #region Public methods
        /// <summary>True when Data can be encoded in the current symbology; otherwise ex tells why.</summary>
        public bool IsDataValid(out Exception ex)
        {
            try
            {
                Encode();
                ex = null;
                return true;
            }
            catch (BarcodeException e)
            {
                ex = e;
                return false;
            }
        }

        /// <summary>Natural size of the symbol at Dpi with the module width, in millimetres.</summary>
        public SizeF CalculateBarcodeSize(Graphics g)
        {
            Symbol symbol = Encode();
            double module = ModuleMillimetres();
            double qzLeft, qzRight;
            QuietZones(QuietZoneLeft, QuietZoneRight, module, out qzLeft, out qzRight);
            double width = symbol.Columns * module + qzLeft + qzRight;
            double height = symbol.IsLinear ? LINEAR_HEIGHT_MM : symbol.Rows * module;
            if (Rotation == Rotation.rot90 || Rotation == Rotation.rot270)
                return new SizeF((float)height, (float)width);
            return new SizeF((float)width, (float)height);
        }

        /// <summary>Draws the symbol into BoundingRectangle.</summary>
        public void Draw(Graphics g)
        {
            Render(g, Encode(), DrawingRectangle());
        }

        /// <summary>A width x height bitmap holding the symbol fitted to it.</summary>
        public Bitmap DrawBitmap(int width, int height)
        {
            Symbol symbol = Encode();
            if (width <= 0 || height <= 0)
                throw new BarcodeException("Barcode does not fit into bounding rectangle");
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                Render(g, symbol, new RectangleF(0, 0, width, height));
            }
            return bitmap;
        }

        /// <summary>
        /// The symbol drawn at the size of BoundingRectangle. A bitmap: metafiles recorded under
        /// Mono's libgdiplus report no size.
        /// </summary>
        public Image DrawMetafile()
        {
            Rectangle bounds = DrawingRectangle();
            return DrawBitmap(bounds.Width, bounds.Height);
        }
        #endregion

        #region Encoding
        /// <summary>An encoded symbol: element widths of a linear code (bar first) or a module matrix.</summary>
        private class Symbol
        {
            public float[] Elements;
            public BitMatrix Matrix;
            public bool Square;
            public bool IsLinear { get { return Elements != null; } }
            public float Columns
            {
                get
                {
                    if (Matrix != null) return Matrix.Width;
                    float sum = 0;
                    foreach (float e in Elements) sum += e;
                    return sum;
                }
            }
            public int Rows { get { return Matrix != null ? Matrix.Height : 1; } }
        }

        private Symbol Encode()
        {
            if (string.IsNullOrEmpty(m_Data))
                throw new BarcodeException("No barcode data");
            try
            {
                switch (BarcodeType)
                {
                    case BarcodeType.Code39:
                        return EncodeCode39();
                    case BarcodeType.Code128:
                    case BarcodeType.Code128SubsetA:
                    case BarcodeType.Code128SubsetB:
                    case BarcodeType.Code128SubsetC:
                        return EncodeCode128();
                    case BarcodeType.Pdf417:
                        return EncodePdf417();
                    case BarcodeType.QRCode:
                        return EncodeQRCode();
                    case BarcodeType.DataMatrix:
                        return EncodeDataMatrix();
                }
            }
            catch (BarcodeException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new BarcodeException(TranslateEncoderMessage(e.Message), e);
            }
            // Every other BarcodeType throws "Wrong barcode type" here. The stub encodes only Code
            // 39, the Code 128 variants, PDF417, QR Code and Data Matrix, while TBarCode itself
            // encodes many more symbologies.
            throw new BarcodeException("Wrong barcode type");
        }

        /// <summary>ZXing reports size limits and bad characters in its own words.</summary>
        private static string TranslateEncoderMessage(string message)
        {
            string m = (message ?? string.Empty).ToLowerInvariant();
            if (m.Contains("long") || m.Contains("length") || m.Contains("big") || m.Contains("arrangement")
                || m.Contains("capacity") || m.Contains("too many") || m.Contains("fit"))
                return "Input string too long";
            return "Wrong character";
        }

        private Symbol EncodeCode39()
        {
            string data = m_Data;
            foreach (char c in data)
                if (CODE39_CHARS.IndexOf(c) < 0)
                    throw new BarcodeException("Wrong character");
            if (CheckdigitMethod == CheckdigitMethod.Code39)
                data += Code39CheckCharacter(data);
            if (data.Length > 80)
                throw new BarcodeException("Input string too long");

            // ZXing draws wide elements two modules wide; they are widened to the ratio here.
            float ratio = WideRatio();
            List<float> elements = Runs(new Code39Writer().encode(data));
            for (int i = 0; i < elements.Count; i++)
                if (elements[i] > 1f) elements[i] = ratio;
            return new Symbol { Elements = elements.ToArray() };
        }

        /// <summary>The modulo 43 check character of Code 39.</summary>
        internal static char Code39CheckCharacter(string data)
        {
            int sum = 0;
            foreach (char c in data) sum += CODE39_CHARS.IndexOf(c);
            return CODE39_CHARS[sum % 43];
        }

        /// <summary>The wide element width from Ratio ("1:3:1:3" gives 3).</summary>
        private float WideRatio()
        {
            string[] parts = m_Ratio.Split(':');
            float ratio;
            if (parts.Length >= 2 && float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out ratio) && ratio > 1f)
                return ratio;
            return DEFAULT_RATIO;
        }

        private Symbol EncodeCode128()
        {
            Dictionary<EncodeHintType, object> hints = new Dictionary<EncodeHintType, object>();
            switch (BarcodeType)
            {
                case BarcodeType.Code128SubsetA: hints[EncodeHintType.FORCE_CODE_SET] = "A"; break;
                case BarcodeType.Code128SubsetB: hints[EncodeHintType.FORCE_CODE_SET] = "B"; break;
                case BarcodeType.Code128SubsetC: hints[EncodeHintType.FORCE_CODE_SET] = "C"; break;
            }
            if (BarcodeType == BarcodeType.Code128SubsetC && (m_Data.Length % 2 != 0))
                throw new BarcodeException("Wrong character");
            return new Symbol { Elements = Runs(new Code128Writer().encode(m_Data, hints)).ToArray() };
        }

        private Symbol EncodePdf417()
        {
            Dictionary<EncodeHintType, object> hints = new Dictionary<EncodeHintType, object>();
            hints[EncodeHintType.MARGIN] = 0;
            if (m_Pdf417.ErrorCorrectionLevel >= 0 && m_Pdf417.ErrorCorrectionLevel <= 8)
                hints[EncodeHintType.ERROR_CORRECTION] = m_Pdf417.ErrorCorrectionLevel;
            if (m_Pdf417.NumberOfColumns > 0 || m_Pdf417.NumberOfRows > 0)
            {
                int cols = m_Pdf417.NumberOfColumns > 0 ? Math.Min(m_Pdf417.NumberOfColumns, 30) : 1;
                int maxCols = m_Pdf417.NumberOfColumns > 0 ? cols : 30;
                int rows = m_Pdf417.NumberOfRows > 0 ? Math.Min(Math.Max(m_Pdf417.NumberOfRows, 3), 90) : 3;
                hints[EncodeHintType.PDF417_DIMENSIONS] = new ZXing.PDF417.Internal.Dimensions(cols, maxCols, rows, 90);
            }
            BitMatrix matrix = new PDF417Writer().encode(m_Data, BarcodeFormat.PDF_417, 0, 0, hints);
            return new Symbol { Matrix = matrix };
        }

        private Symbol EncodeQRCode()
        {
            Dictionary<EncodeHintType, object> hints = new Dictionary<EncodeHintType, object>();
            hints[EncodeHintType.MARGIN] = 0;
            ErrorCorrectionLevel level = ErrorCorrectionLevel.M;
            switch (m_QRCode.ErrorCorrectionLevel)
            {
                case QRCodeErrorCorrectionLevel.Low: level = ErrorCorrectionLevel.L; break;
                case QRCodeErrorCorrectionLevel.Quartile: level = ErrorCorrectionLevel.Q; break;
                case QRCodeErrorCorrectionLevel.High: level = ErrorCorrectionLevel.H; break;
            }
            hints[EncodeHintType.ERROR_CORRECTION] = level;
            foreach (char c in m_Data)
                if (c > 255) { hints[EncodeHintType.CHARACTER_SET] = "UTF-8"; break; }
            BitMatrix matrix = new QRCodeWriter().encode(m_Data, BarcodeFormat.QR_CODE, 0, 0, hints);
            return new Symbol { Matrix = matrix, Square = true };
        }

        private Symbol EncodeDataMatrix()
        {
            Dictionary<EncodeHintType, object> hints = new Dictionary<EncodeHintType, object>();
            hints[EncodeHintType.MARGIN] = 0;
            hints[EncodeHintType.DATA_MATRIX_SHAPE] = SymbolShapeHint.FORCE_SQUARE;
            BitMatrix matrix = new DataMatrixWriter().encode(m_Data, BarcodeFormat.DATA_MATRIX, 0, 0, hints);
            return new Symbol { Matrix = matrix, Square = true };
        }

        /// <summary>Run lengths of a module pattern, starting with a bar.</summary>
        private static List<float> Runs(bool[] pattern)
        {
            List<float> runs = new List<float>();
            int start = 0;
            while (start < pattern.Length && !pattern[start]) start++;
            int end = pattern.Length;
            while (end > start && !pattern[end - 1]) end--;
            for (int i = start; i < end; )
            {
                int j = i;
                while (j < end && pattern[j] == pattern[i]) j++;
                runs.Add(j - i);
                i = j;
            }
            return runs;
        }
        #endregion

        #region Layout and drawing
        private double ModuleMillimetres()
        {
            double mm = ModuleWidth > 0 ? ModuleWidth : DEFAULT_MODULE_MM;
            double dpi = Dpi > 0 ? Dpi : 96;
            // A module is a whole number of dots on the device.
            double dots = Math.Max(1, Math.Round(mm / 25.4 * dpi));
            return dots / dpi * 25.4;
        }

        /// <summary>Quiet zones in the unit of module (pixels are taken at Dpi).</summary>
        private void QuietZones(double left, double right, double module, out double qzLeft, out double qzRight)
        {
            if (QuietZoneUnit == QuietZoneUnit.Module)
            {
                qzLeft = left * module;
                qzRight = right * module;
            }
            else
            {
                double pixel = 25.4 / (Dpi > 0 ? Dpi : 96);
                double scale = module / ModuleMillimetres();
                qzLeft = left * pixel * scale;
                qzRight = right * pixel * scale;
            }
        }

        /// <summary>BoundingRectangle, or the natural size at 96 pixels per inch in fixed-module mode.</summary>
        private Rectangle DrawingRectangle()
        {
            if (SizeMode == SizeMode.sizeFixedModule)
            {
                SizeF mm = CalculateBarcodeSize(null);
                return new Rectangle(BoundingRectangle.Location,
                    new Size((int)Math.Ceiling(mm.Width / 25.4 * 96), (int)Math.Ceiling(mm.Height / 25.4 * 96)));
            }
            return BoundingRectangle;
        }

        private void Render(Graphics g, Symbol symbol, RectangleF rect)
        {
            GraphicsState state = g.Save();
            g.SmoothingMode = SmoothingMode.None;
            using (Brush back = new SolidBrush(BackgroundColor))
                g.FillRectangle(back, rect);

            // Rotation turns counterclockwise a quarter at a time about the rectangle's centre.
            int quarter = ((int)Rotation) & 3;
            float w = (quarter % 2 == 0) ? rect.Width : rect.Height;
            float h = (quarter % 2 == 0) ? rect.Height : rect.Width;
            g.TranslateTransform(rect.X + rect.Width / 2f, rect.Y + rect.Height / 2f);
            g.RotateTransform(-90f * quarter);
            g.TranslateTransform(-w / 2f, -h / 2f);

            if (symbol.IsLinear)
                RenderLinear(g, symbol, w, h);
            else
                RenderMatrix(g, symbol, w, h);
            g.Restore(state);
        }

        private void RenderLinear(Graphics g, Symbol symbol, float w, float h)
        {
            // Quiet zones in modules stretch with the symbol; quiet zones in pixels stay fixed.
            float qzLeftModules = 0, qzRightModules = 0, qzLeft = 0, qzRight = 0;
            if (QuietZoneUnit == QuietZoneUnit.Module)
            {
                qzLeftModules = (float)QuietZoneLeft;
                qzRightModules = (float)QuietZoneRight;
            }
            else
            {
                qzLeft = (float)QuietZoneLeft;
                qzRight = (float)QuietZoneRight;
            }
            float module = (w - qzLeft - qzRight) / (symbol.Columns + qzLeftModules + qzRightModules);
            if (module <= 0) return;
            float x0 = qzLeft + qzLeftModules * module;
            float barsWidth = symbol.Columns * module;

            float top = QuietZoneUnit == QuietZoneUnit.Module ? (float)QuietZoneTop * module : (float)QuietZoneTop;
            float bottom = h - (QuietZoneUnit == QuietZoneUnit.Module ? (float)QuietZoneBottom * module : (float)QuietZoneBottom);
            string text = string.IsNullOrEmpty(m_HumanReadableText) ? m_Data : m_HumanReadableText;
            float textHeight = 0;
            if (IsTextVisible && text.Length > 0)
                textHeight = Math.Min(g.MeasureString(text, m_Font).Height, (bottom - top) / 2f);
            float barsTop = IsTextAbove ? top + textHeight : top;
            float barsHeight = bottom - top - textHeight;

            using (Brush bar = new SolidBrush(BarcodeColor))
            {
                float x = x0;
                for (int i = 0; i < symbol.Elements.Length; i++)
                {
                    float width = symbol.Elements[i] * module;
                    if (i % 2 == 0)
                        g.FillRectangle(bar, x, barsTop, width, barsHeight);
                    x += width;
                }
            }

            if (textHeight > 0)
            {
                using (Brush fore = new SolidBrush(FontColor))
                using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
                {
                    format.Alignment = TextAlignment == Alignment.Left ? StringAlignment.Near
                        : TextAlignment == Alignment.Right ? StringAlignment.Far : StringAlignment.Center;
                    format.Trimming = StringTrimming.None;
                    float textTop = IsTextAbove ? top : bottom - textHeight;
                    g.DrawString(text, m_Font, fore, new RectangleF(x0, textTop, barsWidth, textHeight), format);
                }
            }
        }

        private void RenderMatrix(Graphics g, Symbol symbol, float w, float h)
        {
            BitMatrix matrix = symbol.Matrix;
            float cellWidth = w / matrix.Width;
            float cellHeight = h / matrix.Height;
            // QR Code and Data Matrix keep square modules and sit at the top left.
            if (symbol.Square)
                cellWidth = cellHeight = Math.Min(cellWidth, cellHeight);
            using (Brush bar = new SolidBrush(BarcodeColor))
            {
                for (int y = 0; y < matrix.Height; y++)
                {
                    int x = 0;
                    while (x < matrix.Width)
                    {
                        if (!matrix[x, y]) { x++; continue; }
                        int start = x;
                        while (x < matrix.Width && matrix[x, y]) x++;
                        g.FillRectangle(bar, start * cellWidth, y * cellHeight, (x - start) * cellWidth, cellHeight);
                    }
                }
            }
        }
        #endregion
    }
}

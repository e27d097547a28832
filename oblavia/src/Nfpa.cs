using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace oblavia
{
    // The NFPA Diamond module is not in the first commit. These are the parts of it that
    // frmImagePickBox and ilsPrintArgs name, with only the members they use.

    /// <summary>
    /// The NFPA Diamond label record.
    /// </summary>
    public class FireHazardLabel
    {
    }

    /// <summary>
    /// The NFPA Diamond label form: the folder its symbol files are kept in, and the place of
    /// each symbol on the label.
    /// </summary>
    public class frmNfpa : Form
    {
        /// <summary>
        /// The symbols stand in a strip along the bottom of the label, four to a row.
        /// </summary>
        private const int SYMBOL_COLUMNS = 4;
        private Rectangle m_SymbolArea = new Rectangle(10, 250, 360, 180);

        public string SymbolDir
        {
            get
            {
                string dir = Path.Combine(PathSupport.DraleZoDataPath, "Symbols");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        /// <summary>
        /// The square of symbol slot i (from 0), filled row by row.
        /// </summary>
        public Rectangle getSymbolRect(int i)
        {
            int size = m_SymbolArea.Width / SYMBOL_COLUMNS;
            return new Rectangle(m_SymbolArea.X + (i % SYMBOL_COLUMNS) * size, m_SymbolArea.Y + (i / SYMBOL_COLUMNS) * size, size, size);
        }
    }

    /// <summary>
    /// A hazard symbol: its name, its image file and where it stands on the label.
    /// </summary>
    public class Symbol
    {
        private Image m_Image;
        private Rectangle m_Bounds;

        private Symbol(string name, string fileName, Rectangle bounds)
        {
            Name = name;
            FileName = fileName;
            m_Bounds = bounds;
        }

        public string Name { get; private set; }
        public string FileName { get; private set; }

        public Rectangle Bounds
        {
            get { return m_Bounds; }
        }

        /// <summary>
        /// The image read from the file (SVG art or any image System.Drawing reads).
        /// </summary>
        public Image SymbolImage
        {
            get
            {
                if (m_Image == null)
                    m_Image = (Image)new SvgImage(FileName);
                return m_Image;
            }
        }

        public void SetBounds(Rectangle bounds)
        {
            m_Bounds = bounds;
        }

        public static class SymbolFactory
        {
            public static Symbol CreateSymbol(string name, string fileName)
            {
                return new Symbol(name, fileName, Rectangle.Empty);
            }

            public static Symbol CreateSymbol(string name, string fileName, Rectangle bounds)
            {
                return new Symbol(name, fileName, bounds);
            }
        }
    }
}

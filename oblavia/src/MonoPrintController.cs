using System;
using System.Drawing;
using System.Drawing.Printing;

namespace oblavia
{
    /// <summary>
    /// Prints through the printer's own controller, but hands each PrintPage handler the Graphics
    /// of a white page-sized bitmap at the printer's resolution, scaled to hundredths of an inch
    /// as in a preview, and draws that bitmap onto the printer's page when the page ends. On a
    /// Mono printer's Graphics text comes out at 100/72 of its size and distance from the page's
    /// corner; on the bitmap it stands where the preview shows it, and every page starts from a
    /// clean Graphics. Given a preview's controller in place of the printer's, it draws the
    /// preview's pages the same way: libgdiplus lays text out at the resolution it draws at, and
    /// Mono's preview pages have 100 pixels an inch.
    /// </summary>
    public class MonoPrintController : PrintController
    {
        // A page's bitmap holds no more pixels than this; a long sign page takes a lower resolution.
        private const double MAX_PAGE_PIXELS = 40e6;
        private const int DEFAULT_DPI = 300;

        private readonly PrintController m_Printer;
        private Graphics m_PrinterGraphics;
        private Bitmap m_Page;
        private Graphics m_PageGraphics;

        public MonoPrintController() : this(new StandardPrintController())
        {
        }

        public MonoPrintController(PrintController target)
        {
            m_Printer = target;
        }

        public override bool IsPreview
        {
            get { return m_Printer.IsPreview; }
        }

        public override void OnStartPrint(PrintDocument document, PrintEventArgs e)
        {
            m_Printer.OnStartPrint(document, e);
        }

        public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
        {
            m_PrinterGraphics = m_Printer.OnStartPage(document, e);

            float dpi = e.PageSettings.PrinterResolution.X > 0 ? e.PageSettings.PrinterResolution.X : DEFAULT_DPI;
            double inches = (e.PageBounds.Width / 100.0) * (e.PageBounds.Height / 100.0);
            dpi = (float)Math.Min(dpi, Math.Sqrt(MAX_PAGE_PIXELS / inches));

            m_Page = new Bitmap(Math.Max(1, (int)(e.PageBounds.Width * dpi / 100)), Math.Max(1, (int)(e.PageBounds.Height * dpi / 100)));
            m_Page.SetResolution(dpi, dpi);
            m_PageGraphics = Graphics.FromImage(m_Page);
            m_PageGraphics.Clear(Color.White);
            m_PageGraphics.ScaleTransform(dpi / 100f, dpi / 100f);
            return m_PageGraphics;
        }

        public override void OnEndPage(PrintDocument document, PrintPageEventArgs e)
        {
            // A page's handler may have stored a translate factor for its Graphics; the page's
            // Graphics ends here, so the factor goes with it.
            m_PageGraphics.UnsetTranslateFactor(1);
            m_PageGraphics.Dispose();
            m_PrinterGraphics.DrawImage(m_Page, new Rectangle(0, 0, e.PageBounds.Width, e.PageBounds.Height));
            m_Page.Dispose();
            m_Printer.OnEndPage(document, e);
        }

        public override void OnEndPrint(PrintDocument document, PrintEventArgs e)
        {
            m_Printer.OnEndPrint(document, e);
        }
    }
}

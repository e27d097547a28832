using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Xunit;

namespace oblavia.Tests.Print
{
    public class ArrowWrapTests
    {
        const string Arrow = "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"100\" height=\"100\" viewBox=\"0 0 100 100\">" +
            "<polygon points=\"5,35 60,35 60,10 95,50 60,90 60,65 5,65\" fill=\"#000000\" /></svg>";

        /// <summary>An arrow wrap on a form, sized for a 6" pipe, with an arrow chosen.</summary>
        private static ArrowWrap NewWrap(Form host, double diameter)
        {
            ArrowWrap wrap = new ArrowWrap();
            host.Controls.Add(wrap);
            wrap.PipeMarkerSizes = PipeMarkerSize.AnsiSizes;
            foreach (cPipeDiameter item in wrap.PipeDiameters.Items)
                if (item.DiameterInInches == diameter) wrap.PipeDiameters.SelectedItem = item;
            Priv.Set(wrap, "m_CurrentArrow", new SvgImage(Arrow));
            wrap.InitializePrintDocument("");
            return wrap;
        }

        [Fact]
        public void PreviewShowsTheWrapSizedForThePipe()
        {
            using (Form host = new Form { Size = new Size(900, 1200) })
            {
                ArrowWrap wrap = NewWrap(host, 6);
                host.Show();
                // A 6" pipe: 6 * 100 * pi * 1.007 around, banded 2" wide, one arrow a foot.
                Assert.Equal(1898, Priv.Get<int>(wrap, "m_WrapLength"));
                Assert.Equal(200, Priv.Get<int>(wrap, "m_WrapWidth"));
                Assert.Equal(18, Priv.Get<int>(wrap, "m_ArrowCount"));

                int pages = -1;
                PrintDocument shown = null;
                Timer close = new Timer { Interval = 500 };
                close.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms)
                    {
                        frmPrintPreview preview = f as frmPrintPreview;
                        if (preview == null) continue;
                        close.Stop();
                        pages = preview.PageCount;
                        shown = preview.Document;
                        preview.Close();
                        return;
                    }
                };
                close.Start();
                wrap.PrintPreview();
                close.Dispose();

                Assert.Equal(1, pages);
                Assert.Equal(200, shown.DefaultPageSettings.PaperSize.Width);
                Assert.Equal(1898, shown.DefaultPageSettings.PaperSize.Height);
                host.Close();
            }
        }

        /// <summary>Prints doc through a preview controller; fails instead of looping for ever.</summary>
        private static PreviewPageInfo[] PreviewPages(PrintDocument doc)
        {
            int pages = 0;
            doc.PrintPage += (s, e) => { if (++pages > 50) throw new InvalidOperationException("endless tiling"); };
            PreviewPrintController preview = new PreviewPrintController();
            doc.PrintController = preview;
            doc.Print();
            return preview.GetPreviewPageInfo();
        }

        /// <summary>Dark pixels of a page, left to right, as a string.</summary>
        private static string Ink(Image page)
        {
            using (Bitmap bitmap = new Bitmap(page, 40, 40))
            {
                System.Text.StringBuilder ink = new System.Text.StringBuilder();
                for (int y = 0; y < bitmap.Height; y++)
                    for (int x = 0; x < bitmap.Width; x++)
                        ink.Append(bitmap.GetPixel(x, y).GetBrightness() < 0.5f ? '#' : '.');
                return ink.ToString();
            }
        }

        [Fact]
        public void TilesAWrapWiderThanTheSupplyColumnByColumn()
        {
            using (Form host = new Form { Size = new Size(900, 1200) })
            {
                ArrowWrap wrap = NewWrap(host, 6);
                int rows, cols;
                // Half the wrap width, 8" tiles overlapping 1": 2 columns of 3 rows.
                PrintDocument doc = wrap.SetupPrintMaxLength(100, 800, 100, new PrinterSettings(), out rows, out cols);
                Assert.False(doc.DefaultPageSettings.Landscape);
                Assert.Equal(2, cols);
                Assert.Equal(3, rows);
                PreviewPageInfo[] pages = PreviewPages(doc);
                Assert.Equal(rows * cols, pages.Length);
                // The second column shows the other half of the wrap.
                Assert.Contains('#', Ink(pages[0].Image));
                Assert.NotEqual(Ink(pages[0].Image), Ink(pages[rows].Image));

                doc = wrap.SetupPrintPagePerArrow(100, 0, 0, new PrinterSettings(), out rows, out cols);
                Assert.Equal(18, rows);
                Assert.Equal(2, cols);
                pages = PreviewPages(doc);
                Assert.Equal(rows * cols, pages.Length);
                Assert.NotEqual(Ink(pages[0].Image), Ink(pages[rows].Image));
            }
        }
    }
}

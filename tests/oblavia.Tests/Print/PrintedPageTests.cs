/*
 * Prints one label from the label designer both to preview and for real, and compares where the
 * ink lands. The test loads the module and adds a text item near the label's bottom right. It
 * prints once through a preview controller and once to the PDF queue, rasterises the PDF with
 * pdftoppm, and measures both pages with InkBounds in hundredths of an inch. WaitForPdf covers the
 * delay between QuickPrint returning and the PDF file being complete.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using EditModule;
using Xunit;

namespace oblavia.Tests.Print
{
    /// <summary>
    /// A label printed to the CUPS queue PDF (cups-pdf, pages in ~/PDF) through a module's own
    /// print document, read back with pdftoppm at 100 dpi, so one pixel is the hundredth of an
    /// inch the label is laid out in.
    /// </summary>
    [Collection("LabelDesigner")]
    public class PrintedPageTests
    {
        [Fact]
        public void QuickPrint_PutsTheTextWhereThePreviewShowsIt_InsideTheLabel()
        {
            MainControl module = MainControl.Load(null);
            frmLabelDesigner form = MainControl.m_Form;
            form.Show();
            // Lets the shown form handle its pending messages before its controls are read.
            Application.DoEvents();
            try
            {
                cPanel label = Priv.Get<cPanel>(form, "m_CurrentLabel");
                // A text item in the label's bottom right corner: text printed at a larger size
                // or farther from the page's corner than the preview shows falls off the label.
                cTransparentLabel text = (cTransparentLabel)Priv.Call(form, "CreateNewControl", DragTool.DragToolType.TextLabel,
                    200 + label.PrintWidth * 96 / 100 - 150, 200 + label.PrintHeight * 96 / 100 - 60, 120, 40);
                label.Controls.Add(text);
                text.PrintText = "WXYZ";

                PrintDocument doc = Priv.Get<PrintDocument>(form, "m_PrintDocument");
                // The form's own controller is restored after the preview, so the second
                // QuickPrint goes to the printer.
                PrintController printing = doc.PrintController;
                PreviewPrintController preview = new PreviewPrintController();
                doc.PrintController = preview;
                module.QuickPrint();
                doc.PrintController = printing;
                Bitmap previewPage = new Bitmap(preview.GetPreviewPageInfo()[0].Image);
                // Image width over paper width gives preview pixels per hundredth of an inch, so
                // the preview box comes out in the same units as the printed one.
                Rectangle previewInk = InkBounds(previewPage, previewPage.Width / (float)doc.DefaultPageSettings.PaperSize.Width);

                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PDF");
                // The start is set a second before now, so a PDF stamped within the current second
                // is not missed.
                DateTime start = DateTime.Now.AddSeconds(-1);
                module.QuickPrint();
                string pdf = WaitForPdf(folder, start);
                Assert.True(pdf != null, "no page reached the PDF queue");

                string png = Path.Combine(Path.GetTempPath(), "printed-" + Guid.NewGuid().ToString("N"));
                // -singlefile makes pdftoppm write the first page to the given name plus .png; -r
                // 100 makes one pixel a hundredth of an inch.
                Process.Start(new ProcessStartInfo("pdftoppm", "-r 100 -png -singlefile \"" + pdf + "\" \"" + png + "\"") { UseShellExecute = false }).WaitForExit();
                using (Bitmap page = new Bitmap(png + ".png"))
                {
                    Rectangle ink = InkBounds(page, 1);
                    Assert.False(ink.IsEmpty, "the printed page is blank");
                    // The label's own area, with two hundredths to spare, must hold all the ink.
                    Assert.True(new Rectangle(0, 0, label.PrintWidth + 2, label.PrintHeight + 2).Contains(ink), "text outside the label: " + ink);
                    Assert.InRange(ink.Left, previewInk.Left - 3, previewInk.Left + 3);
                    Assert.InRange(ink.Top, previewInk.Top - 3, previewInk.Top + 3);
                    Assert.InRange(ink.Right, previewInk.Right - 3, previewInk.Right + 3);
                    Assert.InRange(ink.Bottom, previewInk.Bottom - 3, previewInk.Bottom + 3);
                }
                File.Delete(png + ".png");
            }
            finally
            {
                form.Dispose();
            }
        }

        /// <summary>The newest PDF cups-pdf wrote after start, once its size stops changing.</summary>
        private static string WaitForPdf(string folder, DateTime start)
        {
            // Up to 60 rounds of half a second or more, roughly 30 to 60 seconds, before null is
            // returned.
            for (int i = 0; i < 60; i++)
            {
                Thread.Sleep(500);
                FileInfo newest = Directory.Exists(folder) ? new DirectoryInfo(folder).GetFiles("*.pdf").Where(f => f.LastWriteTime >= start).OrderBy(f => f.LastWriteTime).LastOrDefault() : null;
                // A file whose length is unchanged after a further half second is taken as
                // finished writing.
                if (newest != null && newest.Length > 0)
                {
                    long length = newest.Length;
                    Thread.Sleep(500);
                    newest.Refresh();
                    if (newest.Length == length)
                    {
                        return newest.FullName;
                    }
                }
            }
            return null;
        }

        /// <summary>Bounds of the dark pixels, in hundredths of an inch at pixelsPerUnit.</summary>
        private static Rectangle InkBounds(Bitmap page, float pixelsPerUnit)
        {
            int left = int.MaxValue, top = int.MaxValue, right = -1, bottom = -1;
            for (int y = 0; y < page.Height; y++)
            {
                for (int x = 0; x < page.Width; x++)
                {
                    Color c = page.GetPixel(x, y);
                    // A pixel counts as ink if it is opaque enough and darker than mid-grey on
                    // average, with the three channels summing under 384.
                    if (c.A > 128 && c.R + c.G + c.B < 384)
                    {
                        left = Math.Min(left, x);
                        top = Math.Min(top, y);
                        right = Math.Max(right, x);
                        bottom = Math.Max(bottom, y);
                    }
                }
            }
            // No dark pixel at all gives an empty rectangle, which the caller reports as a blank
            // page.
            if (right < 0)
            {
                return Rectangle.Empty;
            }
            // Dividing by pixels per unit turns pixels into hundredths, so at 2 pixels a unit,
            // pixel 300 becomes 150. Right and bottom get one added so the far edges are
            // exclusive.
            return Rectangle.FromLTRB((int)(left / pixelsPerUnit), (int)(top / pixelsPerUnit), (int)((right + 1) / pixelsPerUnit), (int)((bottom + 1) / pixelsPerUnit));
        }
    }
}

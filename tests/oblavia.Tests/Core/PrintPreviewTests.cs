/*
 * Checks that the print preview form counts every page a document prints and pages through them,
 * using a subclass that exposes its protected first-page spinner.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using oblavia;
using Xunit;

namespace oblavia.Tests.Core
{
    // Windows Forms under Mono is not safe to drive from parallel threads: these run one at a time.
    [Collection("Core")]
    public class PrintPreviewTests
    {
        private class Preview : frmPrintPreview
        {
            public NumericUpDown PageSpinner { get { return nudFirstPage; } }
        }

        [Fact]
        public void PreviewShowsEveryPageOfTheDocument()
        {
            int page = 0;
            PrintDocument document = new PrintDocument();
            // Resetting on BeginPrint makes each print run, including the preview's own, start
            // again from page 1.
            document.BeginPrint += (s, e) => page = 0;
            document.PrintPage += (s, e) =>
            {
                page++;
                e.Graphics.DrawString("Page " + page, SystemFonts.DefaultFont, Brushes.Black, 10, 10);
                // More pages follow pages 1 and 2, so the document ends after page 3.
                e.HasMorePages = page < 3;
            };

            using (Preview preview = new Preview())
            {
                preview.Document = document;
                preview.Show();
                Application.DoEvents();

                Assert.Equal(3, preview.PageCount);
                Assert.Equal(3, preview.PageSpinner.Maximum);

                preview.PageSpinner.Value = 3;
                // The spinner counts from 1 while StartPage counts from 0, so page 3 is start page
                // 2.
                Assert.Equal(2, preview.PrintPreviewControl.StartPage);
                preview.Close();
            }
        }
    }
}

/*
 * Drives the Pipe Marking module the way the shell does. Each test loads a MainControl with no
 * arguments, and PipeHarness opens its form as an MDI child, filling the legend combos and arrow
 * list from PipeData. The test then sets private controls by name and reads private fields back.
 * The checks cover how text, legend words, sizes, units, arrows, pipe wrap and orientation shape
 * the label. They also cover printing, preview and sign pages, calibration offsets, and saving and
 * reopening a marker. Pages come from H.Pages through a preview controller, and H.Inked tells
 * drawn pages from blank ones.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using oblavia.PipeMarking;
using Xunit;
using H = oblavia.Tests.Pipe.PipeHarness;

namespace oblavia.Tests.Pipe
{
    /// <summary>
    /// The Pipe Marking module's jobs, from MainControl.Load through the form's own methods.
    /// </summary>
    [Collection("Pipe windows")]
    public class PipeMarkingTests : IDisposable
    {
        private readonly Form m_Host = H.Host();
        /// <summary>
        /// Field initializers run before the constructor, so both the host and the module exist
        /// when OpenPipeMarking is called.
        /// </summary>
        private readonly MainControl m_Main = MainControl.Load(new string[0]);
        private readonly frmMain m_Form;

        public PipeMarkingTests()
        {
            m_Form = H.OpenPipeMarking(m_Host, m_Main);
        }

        public void Dispose()
        {
            // The calibration test sets YOffset to 30; both offsets are zeroed before Close so the
            // module closes without a test value.
            m_Main.XOffset = 0;
            m_Main.YOffset = 0;
            m_Main.Close();
            m_Host.Close();
        }

        private T C<T>(string name) { return H.Get<T>(m_Form, name); }
        /// <summary>
        /// These are the label's length and height in the form's own units; sizes times 100,
        /// hundredths of an inch, are compared with them below.
        /// </summary>
        private int DocWidth { get { return H.Get<int>(m_Form, "m_DocWidth"); } }
        private int DocHeight { get { return H.Get<int>(m_Form, "m_DocHeight"); } }
        private PrintDocument Document { get { return H.Get<PrintDocument>(m_Form, "m_PrintDocument"); } }

        [Fact]
        public void ModuleIsFiledUnderPipeMarkersWithItsCommands()
        {
            Assert.Contains("pipe", m_Main.ModuleName.ToLower());
            Assert.NotEqual("Pipe Markers", m_Main.ModuleName);
            // The icon is 64 pixels wide, and MainForm is the very form that was opened.
            Assert.Equal(64, m_Main.ModuleIcon.Width);
            Assert.Same(m_Form, m_Main.MainForm);
            Assert.True((bool)m_Main.GetFunctionalityList()["SaveRecord"]);
            Assert.True((bool)m_Main.GetFunctionalityList()["PrintSign"]);
        }

        [Fact]
        public void TypedTextSizesTheLabelToTheText()
        {
            C<TextBox>("txtText").Text = "AIR";
            // "AIR" has 3 characters and "COMPRESSED AIR" has 14, so the auto-sized length must
            // more than double.
            int shortWidth = DocWidth;
            C<TextBox>("txtText").Text = "COMPRESSED AIR";
            Assert.True(DocWidth > shortWidth * 2, shortWidth + " / " + DocWidth);
        }

        [Fact]
        public void LegendWordSetsTextAndColours()
        {
            ComboBox yellow = C<ComboBox>("cbFlammable");
            // Choosing a legend word copies it into the text and takes the combo's colour as the
            // marker background; another colour's combo stands at index 0.
            yellow.SelectedIndex = 1;
            Assert.Equal(yellow.Items[1], C<TextBox>("txtText").Text);
            Assert.Equal(yellow.BackColor, H.Get<Color>(m_Form, "m_MarkerBackColor"));
            Assert.Equal(0, C<ComboBox>("cbOtherWater").SelectedIndex);
        }

        [Fact]
        public void PipeSizeSetsLengthFontAndHeight()
        {
            ComboBox sizes = C<ComboBox>("cbDiameter");
            sizes.SelectedIndex = 2;
            PipeMarkerSize size = (PipeMarkerSize)sizes.SelectedItem;
            // The height is rounded to an int, while the font size is compared as a double to zero
            // decimal places.
            Assert.Equal((int)Math.Round(size.LabelHeightInches * 100), DocHeight);
            Assert.Equal(size.FontHeightInches * 100, H.Get<double>(m_Form, "m_FontSize"), 0);
        }

        [Fact]
        public void UnitChangeRewritesTheSizesNotTheLabel()
        {
            C<TextBox>("txtText").Text = "STEAM";
            C<ComboBox>("cbDiameter").SelectedIndex = 2;
            int width = DocWidth, height = DocHeight;
            ComboBox units = C<ComboBox>("cbUnits");
            // Steps to the next unit, wrapping to the first after the last.
            units.SelectedIndex = (units.SelectedIndex + 1) % units.Items.Count;
            MeasurementUnit unit = (MeasurementUnit)units.SelectedItem;
            Assert.Equal(width, DocWidth);
            // The label length is unchanged, and only the height box is rewritten in the new unit.
            // A height of 150 at 72 points per inch shows 108.
            Assert.Equal((double)(height / 100f * unit.PointsPerInch), double.Parse(C<TextBox>("txtHeight").Text), 1);
        }

        [Fact]
        public void ArrowsPipeWrapOrientationAndResizeModeShapeTheLabel()
        {
            C<TextBox>("txtText").Text = "WATER";
            int plain = DocWidth;
            ListView arrows = C<ListView>("lvSymbols");
            Assert.True(arrows.Items.Count > 1);
            arrows.Items[1].Selected = true;
            C<RadioButton>("rbBoth").Checked = true;
            // One arrow at each end adds about two label heights, within 2 for rounding.
            Assert.InRange(DocWidth - plain - 2 * DocHeight, -2, 2);

            C<CheckBox>("cbPipeWrap").Checked = true;
            // Pipe wrap sets the font to a third of the label height.
            Assert.Equal(DocHeight / 3d, H.Get<double>(m_Form, "m_FontSize"), 0);
            // The upright copy (bottom band, Top is checked) and the turned one (top band) leave
            // the label's middle free; the label runs up the printed page.
            H.Call(m_Form, "SetUpPrintDocument", Document.PrinterSettings.PrinterName);
            Bitmap wrap = H.Pages(Document)[0];
            // A column down the middle of the page, from a quarter to three quarters of its
            // height, must stay light (red above 128).
            for (int y = wrap.Height / 4; y < wrap.Height * 3 / 4; y++)
                Assert.True(wrap.GetPixel(wrap.Width / 2, y).R > 128, "ink at " + y);

            C<RadioButton>("rbNone").Checked = true;
            C<TextBox>("txtLength").Text = "1000";
            // With resize mode none and a typed length, the length stays fixed however long the
            // text grows.
            int fixedLength = DocWidth;
            C<TextBox>("txtText").Text = "WATER WATER WATER";
            Assert.Equal(fixedLength, DocWidth);

            C<CheckBox>("cbPipeWrap").Checked = false;
            C<RadioButton>("rbPortrait").Checked = true;
            // Portrait orientation relabels rbLeft as "Top" and turns off landscape on the print
            // document.
            Assert.Equal("Top", C<RadioButton>("rbLeft").Text);
            Assert.False(Document.DefaultPageSettings.Landscape);
        }

        [Fact]
        public void PrintGivesOneLabelSizedPage()
        {
            C<TextBox>("txtText").Text = "GAS";
            C<ComboBox>("cbDiameter").SelectedIndex = 2;
            H.Call(m_Form, "SetUpPrintDocument", Document.PrinterSettings.PrinterName);
            // The paper height is the label length, and one inked page is printed.
            Assert.Equal(DocWidth, Document.DefaultPageSettings.PaperSize.Height);
            List<Bitmap> pages = H.Pages(Document);
            Assert.Single(pages);
            Assert.True(H.Inked(pages[0]) > 0);
        }

        [Fact]
        public void PreviewShowsTheMarkerAndCloses()
        {
            C<ComboBox>("cbDiameter").SelectedIndex = 1;
            C<TextBox>("txtText").Text = "GAS";
            PrintDocument shown = null;
            H.WithDialog<frmPrintPreview>(p => shown = p.Document, () => m_Main.PrintPreview());
            Assert.NotNull(shown);
            // The previewed document carries the same label-length paper height as a direct print.
            Assert.Equal(DocWidth, shown.DefaultPageSettings.PaperSize.Height);
        }

        [Fact]
        public void SignPagePerLetterPrintsOnePagePerLetter()
        {
            C<TextBox>("txtText").Text = "AIR";
            int rows, cols;
            PrintDocument doc = m_Form.SetupPrintLetter(DocHeight, 0, 0, Document.PrinterSettings, out rows, out cols);
            List<Bitmap> pages = H.Pages(doc);
            // One page per letter, so "AIR" gives three columns, and every page is inked.
            Assert.Equal(3, cols);
            Assert.Equal(rows * cols, pages.Count);
            Assert.All(pages, p => Assert.True(H.Inked(p) > 0));
            // Mono's printer takes the whole job's page size from the document's page settings.
            PaperSize paper = doc.DefaultPageSettings.PaperSize;
            Assert.Equal(DocHeight, paper.Width);
            Assert.All(pages, p => Assert.Equal(new Size(paper.Width, paper.Height), p.Size));
        }

        [Fact]
        public void SignPagePerLengthCoversEveryStripOfATallLabel()
        {
            C<ComboBox>("cbDiameter").SelectedIndex = 2;
            C<TextBox>("txtText").Text = "OXYGEN";
            int rows, cols;
            // The height limit is half the label, rounded up, so 151 gives 76 and the label splits
            // into two rows. The length is half plus 20, overlapping by 20.
            PrintDocument doc = m_Form.SetupPrintMaxLength((DocHeight + 1) / 2, DocWidth / 2 + 20, 20, Document.PrinterSettings, out rows, out cols);
            Assert.Equal(2, rows);
            List<Bitmap> pages = H.Pages(doc);
            Assert.Equal(rows * cols, pages.Count);
            // The text runs across the middle of the label, so each strip holds part of it.
            Assert.All(pages, p => Assert.True(H.Inked(p) > 0));
        }

        [Fact]
        public void SignTilesWithALargeOverlapCoverTheWholeLabel()
        {
            C<TextBox>("txtText").Text = "OXYGEN";
            int rows, cols, overlap = DocWidth * 3 / 10;
            // Landscape: pieces of 0.6 of the label overlapping by 0.3 need three columns.
            PrintDocument doc = m_Form.SetupPrintMaxLength(DocHeight, DocWidth * 6 / 10, overlap, Document.PrinterSettings, out rows, out cols);
            int piece = doc.DefaultPageSettings.PaperSize.Height;
            Assert.True((cols - 1) * (piece - overlap) + piece >= DocWidth, cols + " tiles of " + piece + " for " + DocWidth);
            Assert.Equal(3, cols);
        }

        [Fact]
        public void SignDialogAfterAPreviewPrintsLetterPages()
        {
            C<TextBox>("txtText").Text = "AIR";
            int previewed = 0;
            H.WithDialog<frmPrintPreview>(p => previewed = p.PageCount, () => m_Main.PrintPreview());
            // The preview shows the whole label on one page.
            Assert.Equal(1, previewed);
            // The preview's controller does not stay on the document, or the sign prints into it.
            Assert.False(Document.PrintController.IsPreview);
            PreviewPrintController controller = new PreviewPrintController();
            // A fresh preview controller catches the sign pages, so nothing reaches a printer.
            Document.PrintController = controller;
            H.WithDialog<frmSupplySize>(d =>
            {
                d.Method = frmSupplySize.SignPrintMethod.Letter;
                // Calls the dialog's own OK method with the Letter method chosen, which lets
                // PrintSign go on to print the three letters of "AIR".
                H.Call(d, "OK");
            }, () => m_Main.PrintSign());
            Assert.Equal(3, controller.GetPreviewPageInfo().Length);
        }

        [Fact]
        public void CalibrationOffsetMovesThePrintedTextOnce()
        {
            C<ComboBox>("cbDiameter").SelectedIndex = 3;
            C<TextBox>("txtText").Text = "GAS";
            // The label runs up a portrait page or across a landscape one; the ink's edge across
            // the label is measured either way.
            Func<int> edge = () =>
            {
                // Finds the first line across the label that holds dark ink: a column on a
                // portrait page, a row on a landscape one.
                H.Call(m_Form, "SetUpPrintDocument", Document.PrinterSettings.PrinterName);
                Bitmap page = H.Pages(Document)[0];
                bool across = page.Width < page.Height;
                for (int a = 0; a < (across ? page.Width : page.Height); a++)
                    for (int b = 0; b < (across ? page.Height : page.Width); b++)
                    {
                        Color c = across ? page.GetPixel(a, b) : page.GetPixel(b, a);
                        if (c.A > 0 && c.R < 128) return a;
                    }
                return -1;
            };
            int before = edge();
            m_Main.YOffset = 30;
            int after = edge();
            Assert.True(before >= 0);
            // An offset of 30 must move that edge by 25 to 35, so the offset is applied once and
            // not twice.
            Assert.InRange(after - before, 25, 35);
        }

        [Fact]
        public void SavedMarkerOpensAgainFromTheCommandLine()
        {
            C<ComboBox>("cbCompressedAir").SelectedIndex = 2;
            C<TextBox>("txtText").Text += " 100 PSI";
            C<ListView>("lvSymbols").Items[2].Selected = true;
            C<RadioButton>("rbLeft").Checked = true;
            string text = C<TextBox>("txtText").Text;
            string file = Path.Combine(Path.GetTempPath(), "pipe-test-" + Guid.NewGuid() + ".pmlx");
            try
            {
                // Save returns true on success. A new MainControl given the file as its only
                // argument opens it when the form is shown.
                Assert.True((bool)H.Call(m_Form, "Save", file));
                MainControl again = MainControl.Load(new string[] { file });
                frmMain opened = H.OpenPipeMarking(m_Host, again);
                // The text, legend index, direction and selected arrow all come back.
                Assert.Equal(text, H.Get<TextBox>(opened, "txtText").Text);
                Assert.Equal(2, H.Get<ComboBox>(opened, "cbCompressedAir").SelectedIndex);
                Assert.True(H.Get<RadioButton>(opened, "rbLeft").Checked);
                Assert.Equal(2, H.Get<ListView>(opened, "lvSymbols").SelectedIndices[0]);
                // The second module is closed inside the try; the file is deleted either way.
                again.Close();
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void EmptySizeBoxDoesNotSwallowTheNextValueOnOpen()
        {
            // Resize mode none exposes the length box, which is saved empty.
            C<RadioButton>("rbNone").Checked = true;
            C<TextBox>("txtText").Text = "STEAM";
            C<TextBox>("txtLength").Text = "";
            string file = Path.Combine(Path.GetTempPath(), "pipe-test-" + Guid.NewGuid() + ".pmlx");
            try
            {
                Assert.True((bool)H.Call(m_Form, "Save", file));
                C<TextBox>("txtText").Text = "OTHER";
                Assert.True((bool)H.Call(m_Form, "Open", file));
                Assert.Equal("STEAM", C<TextBox>("txtText").Text);
                // After reopening, the text is back to "STEAM" and the length box is still empty,
                // so the empty value did not take the next value in the file.
                Assert.Equal("", C<TextBox>("txtLength").Text);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ArrowWrapTabPreviewsTheWrap()
        {
            // With tab index 1 selected, PrintPreview still opens a preview with a document.
            C<TabControl>("tcPipeMarking").SelectedIndex = 1;
            PrintDocument shown = null;
            H.WithDialog<frmPrintPreview>(p => shown = p.Document, () => m_Main.PrintPreview());
            Assert.NotNull(shown);
        }
    }
}

/*
 * Drives the Ammonia Pipe Marking module the way the shell does. Each test loads a fresh
 * MainControl, and PipeHarness opens its form as an MDI child of a shown host. The test then sets
 * private controls by name and reads private fields back to check sizing, preview drawing, printed
 * pages, list editing and sign tiling. The two list files the module edits are read before Load
 * and written back in Dispose, so every test starts from the same lists. Printed output comes from
 * H.Pages, the page bitmaps of a preview controller, and H.Inked tells a drawn page from a blank
 * one. The shared collection keeps these tests from running in parallel with the Pipe Marking
 * ones.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using oblavia.AmmoniaPipeMarking;
using oblavia.PipeMarking;
using Xunit;
using H = oblavia.Tests.Pipe.PipeHarness;
using AmmoniaMain = oblavia.AmmoniaPipeMarking.MainControl;
using AmmoniaForm = oblavia.AmmoniaPipeMarking.frmMain;

namespace oblavia.Tests.Pipe
{
    /// <summary>
    /// The Ammonia Pipe Marking module's jobs, from MainControl.Load through the form's own
    /// methods.
    /// </summary>
    [Collection("Pipe windows")]
    public class AmmoniaPipeMarkingTests : IDisposable
    {
        /// <summary>
        /// Index 0 is the component list and index 1 the marker list; AmmoniaLists copies the
        /// shipped file into the data folder first when it is absent.
        /// </summary>
        private readonly string[] m_Lists = H.AmmoniaLists();
        private readonly string[] m_SavedLists;
        private readonly Form m_Host = H.Host();
        private readonly AmmoniaMain m_Main;
        private readonly AmmoniaForm m_Form;

        public AmmoniaPipeMarkingTests()
        {
            // Read before Load, so the saved text is what the lists held before the module could
            // read or change them.
            m_SavedLists = new string[] { File.ReadAllText(m_Lists[0]), File.ReadAllText(m_Lists[1]) };
            // An empty argument array opens no file; OpenAmmonia then hands the form the band,
            // placeholder and arrow art from PipeData.
            m_Main = AmmoniaMain.Load(new string[0]);
            m_Form = H.OpenAmmonia(m_Host, m_Main);
        }

        public void Dispose()
        {
            // Close comes before the lists are restored, because Close writes the edited lists to
            // disk (see BothListsAreEditedAndKept); restoring first would let Close overwrite the
            // restored text.
            m_Main.Close();
            m_Host.Close();
            File.WriteAllText(m_Lists[0], m_SavedLists[0]);
            File.WriteAllText(m_Lists[1], m_SavedLists[1]);
        }

        /// <summary>
        /// Reflection reads of the form's private fields. A misspelt name finds no field and ends
        /// in a NullReferenceException rather than a clear message.
        /// </summary>
        private T C<T>(string name) { return H.Get<T>(m_Form, name); }
        private int I(string field) { return H.Get<int>(m_Form, field); }
        private PrintDocument Document { get { return H.Get<PrintDocument>(m_Form, "m_PrintDocument"); } }

        /// <summary>
        /// Selects a marker as a user would: a diameter preset by index, then the component whose
        /// line starts with the abbreviation and a tab. The tab keeps "HS" from matching
        /// "HSD\t...". With no match the selection is left as it was.
        /// </summary>
        private void PipeMarker(int size, string abbreviation)
        {
            C<ComboBox>("cbDiameter").SelectedIndex = size;
            ListBox list = C<ListBox>("lbComponents");
            for (int i = 0; i < list.Items.Count; i++)
            {
                if (list.Items[i].ToString().StartsWith(abbreviation + "\t")) list.SelectedIndex = i;
            }
        }

        [Fact]
        public void ModuleIsFiledUnderPipeMarkersWithoutFiles()
        {
            Assert.Contains("pipe", m_Main.ModuleName.ToLower());
            // The module name must mention pipe, yet differ from the plain Pipe Marking module's
            // name.
            Assert.NotEqual(new PipeMarkingTestsName().Name, m_Main.ModuleName);
            // Record commands are off, and OpenRecord and SaveRecord both return false; sign
            // printing stays on.
            Assert.False((bool)m_Main.GetFunctionalityList()["OpenRecord"]);
            Assert.False(m_Main.OpenRecord());
            Assert.False(m_Main.SaveRecord());
            Assert.True((bool)m_Main.GetFunctionalityList()["PrintSign"]);
        }

        /// <summary>
        /// Loads a plain Pipe Marking module only to read its ModuleName.
        /// </summary>
        private class PipeMarkingTestsName { public string Name = oblavia.PipeMarking.MainControl.Load(new string[0]).ModuleName; }

        [Fact]
        public void SizePresetSetsBodyFontHeightBandAndArrows()
        {
            C<ComboBox>("cbDiameter").SelectedIndex = 3;
            // Preset index 3 is the fourth DraleZoSizes entry. The form keeps sizes in hundredths
            // of an inch, truncated by the int cast, so 1.25 inches becomes 125.
            AmmoniaPipeMarkerSize size = (AmmoniaPipeMarkerSize)AmmoniaPipeMarkerSize.DraleZoSizes[3];
            Assert.Equal((int)(size.MinLength * 100), I("m_BodyWidth"));
            Assert.Equal((int)(size.LabelHeightInches * 100), I("m_DocHeight"));
            Assert.Equal((int)(size.MinBandWidth * 100), I("m_BandWidth"));
            // The arrow width follows the label height.
            Assert.Equal(I("m_DocHeight"), I("m_ArrowWidth"));
            Assert.Same(typeof(AmmoniaPipeMarkerSize), H.Get<AmmoniaPipeMarkerSize>(m_Form, "m_IiarRecommendation").GetType());
            // The IIAR and DraleZo tables have the same count, so a diameter index is valid in
            // either.
            Assert.Equal(AmmoniaPipeMarkerSize.DraleZoSizes.Count, AmmoniaPipeMarkerSize.IiarSizes.Count);
        }

        [Fact]
        public void PipeMarkerWithBandsPrintsOneLabelPage()
        {
            PipeMarker(3, "HSD");
            C<RadioButton>("rbStateBoth").Checked = true;
            C<RadioButton>("rbPressureHigh").Checked = true;
            C<RadioButton>("rbArrowsBoth").Checked = true;
            // With arrows at both ends the document width is the body plus two arrows; a body of
            // 800 and arrows of 150 give 1100.
            Assert.Equal(I("m_BodyWidth") + 2 * I("m_ArrowWidth"), I("m_DocWidth"));
            // The printer name is taken from the document's own settings.
            m_Form.SetUpPrintDocumentForBaseLabel(Document.PrinterSettings.PrinterName);
            List<Bitmap> pages = H.Pages(Document);
            Assert.Single(pages);
            Assert.True(H.Inked(pages[0]) > 0);
        }

        [Fact]
        public void StretchedMarkerTextStaysInItsPlace()
        {
            // "PO" has no bands, and without arrows the text alone is printed: the abbreviation
            // and AMMONIA end one band width before the label's end.
            PipeMarker(3, "PO");
            // With no arrows and no bands, only the text is printed.
            C<RadioButton>("rbBaseArrowsNone").Checked = true;
            m_Form.SetUpPrintDocumentForBaseLabel(Document.PrinterSettings.PrinterName);
            Bitmap page = H.Pages(Document)[0];
            // A page taller than it is wide means the label runs up the page. The position along
            // the label is then measured from the bottom as length - y, and otherwise it is x.
            bool turned = page.Width < page.Height;
            int length = turned ? page.Height : page.Width;
            int inkEnd = 0;
            for (int y = 0; y < page.Height; y++)
                for (int x = 0; x < page.Width; x++)
                {
                    Color c = page.GetPixel(x, y);
                    // Only dark ink counts here: alpha above zero and red below 128. The furthest
                    // such point along the label is kept.
                    if (c.A > 0 && c.R < 128) inkEnd = Math.Max(inkEnd, turned ? length - y : x);
                }
            int textEnd = I("m_DocWidth") - I("m_BandWidth");
            // The text must end within 40 short of, or 5 past, one band width before the label's
            // end.
            Assert.InRange(inkEnd, textEnd - 40, textEnd + 5);
        }

        [Fact]
        public void ComponentMarkerUsesTheComponentList()
        {
            C<RadioButton>("rbMarkerComp").Checked = true;
            // Switching to component markers removes the arrow-wrapping step.
            Assert.DoesNotContain(C<TabPage>("tabArrowWrapping"), C<TabControl>("tcSteps").TabPages.Cast());
            C<ListBox>("lbMarkers").SelectedIndex = 0;
            // Component markers have no arrows, so the document width is the body alone.
            Assert.Equal(I("m_BodyWidth"), I("m_DocWidth"));
            // The preview draws the marker, not the grey screen asking for sizes, and a label
            // set low in the panel keeps the top half of its name.
            using (Bitmap shown = new Bitmap(200, 220))
            using (Graphics g = Graphics.FromImage(shown))
            {
                // The label's bounds are rows 200 to 220 of a 200 by 220 bitmap. The pixel at
                // (1,100) must not be the grey prompt fill, and dark pixels must fall in rows
                // 200–209, the label's upper half.
                H.Call(m_Form, "DrawLabel", g, new RectangleF(0, 200, 200, 20));
                Assert.NotEqual(SystemColors.GrayText.ToArgb(), shown.GetPixel(1, 100).ToArgb());
                int ink = 0;
                for (int y = 200; y < 210; y++)
                    for (int x = 0; x < 180; x++) if (shown.GetPixel(x, y).R < 100) ink++;
                Assert.True(ink > 0);
            }
            m_Form.SetUpPrintDocumentForBaseLabel(Document.PrinterSettings.PrinterName);
            List<Bitmap> pages = H.Pages(Document);
            Assert.True(H.Inked(pages[0]) > 0);
        }

        [Fact]
        public void BothListsAreEditedAndKept()
        {
            // The timer in WithDialog starts before the edit button opens the modal dialog. It
            // then types a new entry, adds it and presses OK.
            H.WithDialog<frmEditComponentsList>(d =>
            {
                H.Get<TextBox>(d, "txtAbbreviation").Text = "ZZ";
                H.Get<TextBox>(d, "txtDescription").Text = "Test Line";
                H.Call(d, "btnAdd_Click", null, EventArgs.Empty);
                H.Call(d, "btnOK_Click", null, EventArgs.Empty);
            }, () => H.Call(m_Form, "btnEditCompList_Click", null, EventArgs.Empty));
            // The main list shows the entry as abbreviation, tab, description, the form PipeMarker
            // matches on.
            Assert.Contains("ZZ\tTest Line", C<ListBox>("lbComponents").Items.Cast());

            C<RadioButton>("rbMarkerComp").Checked = true;
            // With component markers chosen, the same edit button opens the marker body list
            // instead; the first marker is removed and one is added.
            H.WithDialog<frmEditMarkerBodyList>(d =>
            {
                ListBox items = H.Get<ListBox>(d, "lbMarkers");
                items.SelectedIndex = 0;
                H.Call(d, "btnRemove_Click", null, EventArgs.Empty);
                H.Get<TextBox>(d, "txtName").Text = "Test Vessel";
                H.Call(d, "btnAdd_Click", null, EventArgs.Empty);
                H.Call(d, "btnOK_Click", null, EventArgs.Empty);
            }, () => H.Call(m_Form, "btnEditCompList_Click", null, EventArgs.Empty));
            Assert.Contains("Test Vessel", C<ListBox>("lbMarkers").Items.Cast());

            // Close is what writes both lists to their files.
            m_Main.Close();
            Assert.Contains("ZZ\tTest Line", File.ReadAllLines(m_Lists[0]));
            string[] markers = File.ReadAllLines(m_Lists[1]);
            Assert.Contains("Test Vessel", markers);
            // The marker file keeps its original line count, since one line was removed and one
            // added.
            Assert.Equal(m_SavedLists[1].Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Length, markers.Length);
        }

        [Fact]
        public void TemplateTabPrintsTheChosenBand()
        {
            PipeMarker(2, "LSS");
            C<TabControl>("tcSteps").SelectedTab = C<TabPage>("tabTemplates");
            C<RadioButton>("rbTemplateLiquid").Checked = true;
            // The templates tab prints through SetUpPrintDocumentForParts rather than the base
            // label setup.
            m_Form.SetUpPrintDocumentForParts(Document.PrinterSettings.PrinterName);
            List<Bitmap> pages = H.Pages(Document);
            Assert.Single(pages);
            Assert.True(H.Inked(pages[0]) > 0);
        }

        [Fact]
        public void PreviewShowsTheBaseLabel()
        {
            PipeMarker(2, "HSS");
            PrintDocument shown = null;
            // The handler only takes the preview's document; WithDialog then closes the
            // still-visible dialog.
            H.WithDialog<frmPrintPreview>(p => shown = p.Document, () => m_Main.PrintPreview());
            Assert.NotNull(shown);
            // The paper height equals the label length.
            Assert.Equal(I("m_DocWidth"), shown.DefaultPageSettings.PaperSize.Height);
        }

        [Fact]
        public void SignDialogGetsBothSetupsAndEachPrintsInkedPages()
        {
            PipeMarker(2, "HSD");
            PrintDocument letters = null, tiles = null;
            int letterCols = 0, tileCols = 0, rows;
            H.WithDialog<frmSupplySize>(d =>
            {
                // With zero length and zero overlap, SetupPrintLetter gives one page per
                // character, so "HSD AMMONIA" gives 11 pages, 10 of them inked.
                letters = d.SetupPrintLetter(I("m_DocHeight"), 0, 0, d.PrinterSettings, out rows, out letterCols);
                // One page a letter; the space between the words is a blank page.
                List<Bitmap> pages = H.Pages(letters);
                Assert.Equal("HSD AMMONIA".Length, pages.Count);
                Assert.Equal(pages.Count - 1, pages.FindAll(p => H.Inked(p) > 0).Count);
                // Each page is the supply width by the widest letter, in hundredths of an inch.
                PaperSize paper = letters.DefaultPageSettings.PaperSize;
                Assert.Equal(I("m_DocHeight"), paper.Width);
                // A loose bound on the widest letter: between half and twice the font size.
                Assert.InRange(paper.Height, I("m_FontSize") / 2, I("m_FontSize") * 2);
                pages.ForEach(p => Assert.Equal(new Size(paper.Width, paper.Height), p.Size));
                // Pieces of half the label plus 50, overlapping by 50, take two columns. For a
                // label of 2000, pieces of 1050 reach 1050 + 1000 = 2050.
                tiles = d.SetupPrintMaxLength(I("m_DocHeight"), I("m_DocWidth") / 2 + 50, 50, d.PrinterSettings, out rows, out tileCols);
                H.Pages(tiles).ForEach(p => Assert.True(H.Inked(p) > 0));
                // Setting DialogResult closes the modal form, so WithDialog finds it hidden and
                // does not close it again.
                d.DialogResult = DialogResult.Cancel;
            }, () => m_Main.PrintSign());
            // The out values set inside the handler are read after PrintSign returns.
            Assert.Equal("HSD AMMONIA".Length, letterCols);
            Assert.Equal(2, tileCols);
        }

        [Fact]
        public void SignTilesWithALargeOverlapCoverTheWholeLabel()
        {
            PipeMarker(2, "HSD");
            // For a label of 1000, pieces of 600 overlapping by 300 add 300 per column. Two
            // columns reach 900 and three reach 1200.
            int length = I("m_DocWidth"), overlap = length * 3 / 10, rows, cols;
            // Pieces of 0.6 of the label overlapping by 0.3 need three columns.
            PrintDocument tiles = m_Form.SetupPrintMaxLength(I("m_DocHeight"), length * 6 / 10, overlap, Document.PrinterSettings, out rows, out cols);
            // The piece length is read back from the paper size, not taken from the requested
            // value.
            int piece = tiles.DefaultPageSettings.PaperSize.Height;
            Assert.True((cols - 1) * (piece - overlap) + piece >= length, cols + " tiles of " + piece + " for " + length);
            Assert.Equal(3, cols);
        }
    }

    internal static class CollectionExtensions
    {
        /// <summary>
        /// Yields each item of a non-generic collection as object, so xUnit's Contains and
        /// DoesNotContain can search ListBox items and tab pages.
        /// </summary>
        public static IEnumerable<object> Cast(this System.Collections.IEnumerable items)
        {
            foreach (object o in items) yield return o;
        }
    }
}

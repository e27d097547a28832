/*
 * Checks how die-cut sheets are loaded, offered and printed: which layouts fit a module's label,
 * which record goes into which die, and how disabled cells shift the records. Layouts come from
 * the DieSheets folder beside the test assembly. The Module fake stands in for an editor and logs
 * the record name and the Graphics translation on each PrintDie call, so tests can compare them
 * with each die's X and Y. Other tests attach to DieSheetPrintDocument or
 * DieSheetPrintPreviewControl directly, print through a preview or bitmap-backed controller, and
 * drive clicks through private handlers reached with Priv.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace oblavia.Tests.Print
{
    public class DieSheetTests
    {
        public class NamedRecord : DataRecord
        {
            public string Name { get; set; }
        }

        /// <summary>A module with named records; PrintDie notes where each record lands.</summary>
        private class Module : IPrintDieCutSheets
        {
            public readonly List<string> Printed = new List<string>();
            public readonly List<PointF> Origins = new List<PointF>();
            public Size DieSize { get; set; }
            public RecordCollection Records { get; set; }
            /// <summary>
            /// Names the NamedRecord property that holds each record's name.
            /// </summary>
            public string RecordNameMember { get { return "Name"; } }

            public void PrintDie(DataRecord record, Graphics g)
            {
                // A null record is logged as null, so a die printed without a record still shows
                // in the list.
                Printed.Add(record == null ? null : ((NamedRecord)record).Name);
                // Elements 4 and 5 of the matrix are its x and y offsets, the point the die's
                // origin has been moved to.
                float[] m = g.Transform.Elements;
                Origins.Add(new PointF(m[4], m[5]));
            }
        }

        internal static string SheetFolder
        {
            // CodeBase is a file URI; turning it into a local path gives the folder the test
            // assembly runs from.
            get { return Path.Combine(Path.GetDirectoryName(new Uri(typeof(DieSheetTests).Assembly.CodeBase).LocalPath), "DieSheets"); }
        }

        private static RecordCollection Records(int count)
        {
            RecordCollection records = new RecordCollection();
            for (int i = 0; i < count; i++) records.Add(new NamedRecord { Name = "R" + i, Copies = 1 });
            return records;
        }

        [Fact]
        public void EachRecordIsPrintedIntoItsOwnDieCell()
        {
            // A 400 by 200 die, 4 by 2 inches in hundredths, and twelve records: more than the ten
            // dies of the first layout offered.
            Module module = new Module { DieSize = new Size(400, 200), Records = Records(12) };
            using (frmPrintSheet form = new frmPrintSheet(DieSheetCollection.Load(SheetFolder)) { Module = module })
            {
                ComboBox models = Priv.Get<ComboBox>(form, "cmbModel");
                // Only two of the loaded layouts have dies that fit this label.
                Assert.Equal(2, models.Items.Count);
                DieSheet sheet = (DieSheet)models.SelectedItem;
                Assert.Equal("Letter, 10 labels 4\" x 2\"", sheet.Model);

                Priv.Get<RadioButton>(form, "rbAll").Checked = true;
                // With all records chosen, twelve records at ten dies a sheet make page 2 the last
                // page.
                Priv.Call(form, "ConfigureDieSheetPrintDocument");
                DieSheetPrintDocument document = Priv.Get<DieSheetPrintDocument>(form, "m_PrintDocument");
                Assert.Equal(2, document.PrinterSettings.ToPage);

                // Clears whatever configuring logged, so the lists hold only this print run.
                module.Printed.Clear();
                module.Origins.Clear();
                PreviewPrintController preview = new PreviewPrintController();
                document.PrintController = preview;
                document.Print();

                Assert.Equal(2, preview.GetPreviewPageInfo().Length);
                // Page 1 fills the ten cells, page 2 the first two; the rest of page 2 stays empty.
                Assert.Equal(new[] { "R0", "R1", "R2", "R3", "R4", "R5", "R6", "R7", "R8", "R9", "R10", "R11" },
                    module.Printed.GetRange(0, 12).ToArray());
                Assert.Equal(new PointF(sheet.Dies[0].X, sheet.Dies[0].Y), module.Origins[0]);
                Assert.Equal(new PointF(sheet.Dies[3].X, sheet.Dies[3].Y), module.Origins[3]);
                // Record 11 is the second record on page 2, so it lands at the second die,
                // Dies[1].
                Assert.Equal(new PointF(sheet.Dies[1].X, sheet.Dies[1].Y), module.Origins[11]);
            }
        }

        [Fact]
        public void OnlyLayoutsWhoseDiesFitTheModulesLabelAreOffered()
        {
            DieSheetCollection sheets = DieSheetCollection.Load(SheetFolder);
            // Every layout file must load with at least one die of positive size; the model name
            // labels a failure.
            Assert.True(sheets.Count >= 5);
            foreach (DieSheet sheet in sheets)
            {
                Assert.NotEmpty(sheet.Dies);
                foreach (Die die in sheet.Dies)
                    Assert.True(die.Width > 0 && die.Height > 0, sheet.Model);
            }

            // A 3 by 4.5 inch die, with no records at all.
            Module module = new Module { DieSize = new Size(300, 450), Records = null };
            using (frmPrintSheet form = new frmPrintSheet(sheets) { Module = module })
            {
                ComboBox models = Priv.Get<ComboBox>(form, "cmbModel");
                // Only one layout has dies of exactly this size.
                Assert.Single(models.Items);
                Assert.Equal(new SizeF(300, 450), ((DieSheet)models.Items[0]).Dies[0].Size);
                // Without records the current label is printed, as many times as asked.
                Assert.Equal("Current Label", Priv.Get<ComboBox>(form, "cmbSingleName").Text);
            }
        }

        [Fact]
        public void DisabledCellsAreSkippedAndLaterPagesContinueTheRecordCount()
        {
            DieSheet sheet = DieSheetCollection.Load(SheetFolder)[0];
            int perSheet = sheet.Dies.Count;
            List<int> printed = new List<int>();
            using (DieSheetPrintDocument document = new DieSheetPrintDocument())
            {
                document.DieSheet = sheet;
                // Cell numbers run across pages: 1 is the second cell of page 1, and perSheet + 1
                // is the second cell of page 2.
                document.DisabledCells = new[] { perSheet + 1, 1 };
                document.PrintPage += (s, e) =>
                {
                    // PrintPage is raised once per die here, and RecordIndex is the record that
                    // die receives.
                    printed.Add(document.RecordIndex);
                    e.HasMorePages = document.RecordIndex < 3 * perSheet;
                };
                // Start at page 2: the first page's disabled cell is still counted.
                document.PrinterSettings.FromPage = 2;
                document.PrinterSettings.ToPage = 2;
                document.PrintController = new PreviewPrintController();
                document.Print();
            }

            // With ten dies a sheet, page 1 holds records 0 to 8 around its disabled cell. Page 2
            // then starts at record 9, skips its second cell and takes record 10, for nine calls
            // in all.
            Assert.Equal(perSheet - 1, printed.Count);
            Assert.Equal(perSheet - 1, printed[0]);
            Assert.Equal(perSheet, printed[1]);
        }

        /// <summary>Prints onto bitmaps as a printer would (not a preview).</summary>
        private class BitmapPrintController : PrintController
        {
            /// <summary>
            /// Not a preview, so the document takes the path it takes for a real printer.
            /// </summary>
            public override bool IsPreview { get { return false; } }

            public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
            {
                // 850 by 1100 pixels in pixel units is a letter page at 100 pixels an inch, the
                // same scale as the hundredths of an inch the dies use.
                Graphics g = Graphics.FromImage(new Bitmap(850, 1100));
                g.PageUnit = GraphicsUnit.Pixel;
                return g;
            }

            public override void OnEndPage(PrintDocument document, PrintPageEventArgs e)
            {
                // Only the Graphics is disposed here; the page bitmap is not kept.
                e.Graphics.Dispose();
            }
        }

        [Fact]
        public void APrintedSheetPutsEachDieAtItsPlace()
        {
            DieSheet sheet = DieSheetCollection.Load(SheetFolder)[2];
            List<PointF> origins = new List<PointF>();
            using (DieSheetPrintDocument document = new DieSheetPrintDocument())
            {
                document.DieSheet = sheet;
                document.PrintPage += (s, e) =>
                {
                    float[] m = e.Graphics.Transform.Elements;
                    origins.Add(new PointF(m[4], m[5]));
                };
                document.PrinterSettings.FromPage = 1;
                document.PrinterSettings.ToPage = 1;
                document.PrintController = new BitmapPrintController();
                document.Print();
            }

            // One PrintPage call per die on the printed page, each translated to that die's X and
            // Y.
            Assert.Equal(sheet.Dies.Count, origins.Count);
            for (int d = 0; d < sheet.Dies.Count; d++)
                Assert.Equal(new PointF(sheet.Dies[d].X, sheet.Dies[d].Y), origins[d]);
        }

        [Fact]
        public void ClickingACellDisablesItAndTheRecordsMoveOn()
        {
            DieSheet sheet = DieSheetCollection.Load(SheetFolder)[0];
            List<int> painted = new List<int>();
            using (Form host = new Form { ClientSize = new Size(400, 500) })
            {
                DieSheetPrintPreviewControl preview = new DieSheetPrintPreviewControl { Dock = DockStyle.Fill };
                host.Controls.Add(preview);
                preview.DieSheet = sheet;
                // Logs the record index of every die painted.
                preview.PaintDie += (s, e) => { painted.Add(e.RecordIndex); return true; };
                // Without disabled cells, one sheet's worth of records fits on one page.
                Assert.Equal(1, preview.CalculatePageCount(sheet.Dies.Count));
                host.Show();

                // The centre of the first die, in control pixels.
                int changes = 0;
                preview.PageCountChanged += (s, e) => changes++;
                Point first = CellCentre(preview, sheet, 0);
                // The click goes to the protected handler directly, as a real left click at the
                // cell's centre would.
                Priv.Call(preview, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, first.X, first.Y, 0));
                Assert.Equal(new[] { 0 }, preview.DisabledCells);
                // One sheet of records now needs a second sheet.
                Assert.Equal(1, changes);

                using (Bitmap shot = new Bitmap(preview.Width, preview.Height))
                    preview.DrawToBitmap(shot, new Rectangle(Point.Empty, shot.Size));
                // The first cell stays empty: the first record goes into the second cell.
                Assert.Equal(sheet.Dies.Count - 1, painted.Count);
                Assert.Equal(0, painted[0]);

                // Clicking the same cell again enables it.
                Priv.Call(preview, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, first.X, first.Y, 0));
                Assert.Empty(preview.DisabledCells);
                host.Close();
            }
        }

        private static Point CellCentre(DieSheetPrintPreviewControl preview, DieSheet sheet, int die)
        {
            // Scans the control every 4 pixels for the first point CellAt maps to the die, then
            // steps 10 pixels further in, so the point falls inside the cell and not on its
            // corner.
            for (int y = 0; y < preview.ClientSize.Height; y += 4)
                for (int x = 0; x < preview.ClientSize.Width; x += 4)
                    if ((int)Priv.Call(preview, "CellAt", new Point(x, y)) == die)
                        return new Point(x + 10, y + 10);
            throw new InvalidOperationException("die not shown");
        }
    }
}

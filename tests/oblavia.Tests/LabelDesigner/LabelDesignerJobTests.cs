/*
 * Drives the label designer module end to end, reaching its private fields and handlers through
 * reflection helpers that look members up by name. Each test starts the module with Start, which
 * leaves the designer form in the static MainControl.m_Form, and disposes that form in a finally
 * block. Modal dialogs opened by a handler are answered by a WhenShown timer armed before the
 * handler is called. The check it returns is called after the handler returns, so the dialog has
 * closed by then. Printing is redirected to PreviewPrintController, and pages are examined as
 * in-memory images.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using EditModule;
using Xunit;

namespace oblavia.Tests.LabelDesigner
{
    /// <summary>
    /// Import, record stepping, printing, signs, die sheets and the settings, each through the
    /// module as MainControl.Load starts it. Dialogs the code opens are driven by a timer.
    /// </summary>
    [Collection("LabelDesigner")]
    public class LabelDesignerJobTests
    {
        /// <summary>
        /// Private instance members, used by Get and Call and for the ContextMenuStrip method
        /// lookup further down.
        /// </summary>
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        /// <summary>
        /// Looks only at fields declared on the runtime type, so a private field of a base class is
        /// not found; a missing name makes GetField return null and the GetValue call then throws.
        /// </summary>
        private static object Get(object o, string name)
        {
            return o.GetType().GetField(name, Private).GetValue(o);
        }

        /// <summary>
        /// Takes the first method whose name and parameter count match, ignoring parameter types,
        /// so same-count overloads go to whichever GetMethods lists first. Anything the method
        /// throws arrives wrapped in TargetInvocationException from Invoke.
        /// </summary>
        private static object Call(object o, string name, params object[] args)
        {
            foreach (MethodInfo m in o.GetType().GetMethods(Private | BindingFlags.Public))
            {
                if (m.Name == name && m.GetParameters().Length == args.Length)
                {
                    return m.Invoke(o, args);
                }
            }
            throw new MissingMethodException(name);
        }

        /// <summary>
        /// Load gets no files, so the designer opens on its default label. Showing the form and
        /// pumping messages creates handles and layout before any test touches controls.
        /// </summary>
        private static MainControl Start()
        {
            MainControl module = MainControl.Load(null);
            MainControl.m_Form.Show();
            Application.DoEvents();
            return module;
        }

        /// <summary>
        /// The label panel currently being edited; controls added to it are what gets printed.
        /// </summary>
        private static cPanel Label(frmLabelDesigner form)
        {
            return (cPanel)Get(form, "m_CurrentLabel");
        }

        /// <summary>
        /// Places a text item through the form's own factory at 220,220, sized 120 x 40. Items are
        /// only set when some are given, so AddText(form) leaves a blank item for an import to
        /// fill.
        /// </summary>
        private static cTransparentLabel AddText(frmLabelDesigner form, params string[] items)
        {
            cTransparentLabel c = (cTransparentLabel)Call(form, "CreateNewControl", DragTool.DragToolType.TextLabel, 220, 220, 120, 40);
            Label(form).Controls.Add(c);
            if (items.Length > 0)
            {
                c.AddItems(items);
            }
            return c;
        }

        /// <summary>
        /// Runs the action on the first open form of type T once the modal loop runs. The returned
        /// check rethrows what the action threw, after the dialog has closed.
        /// </summary>
        private static Action WhenShown<T>(Action<T> action) where T : Form
        {
            // Written by the tick handler and read later by the returned check; both run on the UI
            // thread, so no locking is needed.
            Exception error = null;
            Timer timer = new Timer();
            timer.Interval = 50;
            // The Windows Forms timer fires only while messages are pumped, which here means
            // inside the modal loop of ShowDialog or a DoEvents call.
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f is T && f.Visible)
                    {
                        // Stopped and disposed before the action runs, so each WhenShown handles
                        // exactly one form even if the action opens more dialogs.
                        timer.Stop();
                        timer.Dispose();
                        try
                        {
                            action((T)f);
                        }
                        catch (Exception ex)
                        {
                            // Kept rather than thrown, since an exception escaping the tick would
                            // surface inside the modal loop instead of in the test.
                            error = ex;
                        }
                        finally
                        {
                            // A failed step must not leave a modal dialog waiting for a user.
                            if (!f.IsDisposed && f.Visible && f.Modal && f.DialogResult == DialogResult.None)
                            {
                                // Left open if the action already closed it or set a DialogResult,
                                // which ends the modal loop by itself.
                                f.Close();
                            }
                        }
                        // Leaves the tick at once, so OpenForms is not enumerated further after
                        // Close may have changed it.
                        return;
                    }
                }
            };
            timer.Start();
            // The check only reports what the action threw; call it after the call that opened the
            // dialog has returned.
            return () =>
            {
                if (error != null)
                {
                    throw new Exception("dialog step failed", error);
                }
            };
        }

        /// <summary>
        /// Swapping the controller makes Print render pages in memory instead of sending them to a
        /// printer, while PrintPage handlers still run.
        /// </summary>
        private static PrintDocument PreviewDocument(frmLabelDesigner form)
        {
            PrintDocument doc = (PrintDocument)Get(form, "m_PrintDocument");
            doc.PrintController = new PreviewPrintController();
            return doc;
        }

        [Fact]
        public void ImportCsv_FillsItemsThenStepsThroughRecords()
        {
            // Unique temp names keep repeated runs from colliding; both files are deleted in the
            // finally block.
            string csv = Path.Combine(Path.GetTempPath(), "ld-" + Guid.NewGuid().ToString("N") + ".csv");
            string other = Path.Combine(Path.GetTempPath(), "ld-" + Guid.NewGuid().ToString("N") + ".csv");
            // A header row and three records; the second file has one column and four records, to
            // tell the two imports apart.
            File.WriteAllText(csv, "Name,Code\nAlpha,1\nBeta,2\nGamma,3\n");
            File.WriteAllText(other, "Name\nOne\nTwo\nThree\nFour\n");
            MainControl module = Start();
            frmLabelDesigner form = MainControl.m_Form;
            // Arms the dialog step, opens the import dialog through its toolbar handler and
            // returns the first text item on the label after Finish.
            Func<string, bool, cTransparentLabel> import = (file, replace) =>
            {
                Action check = WhenShown<frmImportData>(dlg =>
                {
                    cCSVReader reader = new cCSVReader();
                    // The source is set through reflection, as DataFiles.Picked does.
                    typeof(cDataSource).GetProperty("DataSource").SetValue(reader, file, null);
                    reader.loadData(true);
                    // Placing the loaded reader in the dialog's field stands in for choosing a
                    // source in its first step.
                    dlg.GetType().GetField("m_DataSource", Private).SetValue(dlg, reader);
                    foreach (Control c in dlg.Label.Controls)
                    {
                        if (c is cTransparentLabel)
                        {
                            // The tag is the item's field template; "[Name]" binds the item to the
                            // CSV column with that header.
                            c.Tag = "[Name]";
                        }
                    }
                    ((RadioButton)Get(dlg, "rbReplaceData")).Checked = replace;
                    Call(dlg, "btnFinish_Click", dlg, EventArgs.Empty);
                });
                Call(form, "tsbImportData_Click", form, EventArgs.Empty);
                check();
                cTransparentLabel imported = null;
                foreach (Control c in Label(form).Controls)
                {
                    // The ?? keeps the first text item found and ignores any later ones.
                    imported = imported ?? c as cTransparentLabel;
                }
                return imported;
            };
            try
            {
                // The import fills existing items, so one must be on the label before the dialog
                // opens.
                AddText(form);
                cTransparentLabel item = import(csv, false);
                // One item per record: three CSV rows give three items.
                Assert.Equal(new[] { "Alpha", "Beta", "Gamma" }, item.ItemArray);

                // Stepping trace: first is Alpha, next is Beta, last is Gamma, previous goes back
                // to Beta.
                module.GoToFirstRecord();
                Assert.Equal("Alpha", item.PrintText);
                module.GoToNextRecord();
                Assert.Equal("Beta", item.PrintText);
                module.GoToLastRecord();
                Assert.Equal("Gamma", item.PrintText);
                module.GoToPreviousRecord();
                Assert.Equal("Beta", item.PrintText);

                // A second source replacing the first starts again at its first record.
                item = import(other, true);
                // Four records from the replacing file, and PrintText shows the first.
                Assert.Equal(new[] { "One", "Two", "Three", "Four" }, item.ItemArray);
                Assert.Equal("One", item.PrintText);
                module.GoToNextRecord();
                Assert.Equal("Two", item.PrintText);
            }
            finally
            {
                form.Dispose();
                File.Delete(csv);
                File.Delete(other);
            }
        }

        [Fact]
        public void ImportXlsCellText_NamesColumnsAndFillsItems()
        {
            // The shipped spreadsheet copied beside the test assembly.
            string xls = oblavia.Tests.Data.DataFiles.Shipped("parts.xls");
            MainControl module = Start();
            frmLabelDesigner form = MainControl.m_Form;
            try
            {
                AddText(form);
                Action check = WhenShown<frmImportData>(dlg =>
                {
                    EditModule.cXLSReader reader = oblavia.Tests.Data.DataFiles.Picked(new EditModule.cXLSReader(), xls);
                    // True is passed to loadContents, as loadData(true) is used for the CSV.
                    Assert.True(reader.loadContents(true));
                    // An empty header is named by its column; a repeated one takes the column letter.
                    Assert.Equal("Column 3", reader.Data.Columns[2].ColumnName);
                    Assert.Equal("equipmentidD", reader.Data.Columns[3].ColumnName);
                    dlg.GetType().GetField("m_DataSource", Private).SetValue(dlg, reader);
                    foreach (Control c in dlg.Label.Controls)
                    {
                        if (c is cTransparentLabel)
                        {
                            // A template with two fields, so each item reads the equipment id, a
                            // space, then the incident energy.
                            c.Tag = "[equipmentid] [incident_energy]";
                        }
                    }
                    Call(dlg, "btnFinish_Click", dlg, EventArgs.Empty);
                });
                Call(form, "tsbImportData_Click", form, EventArgs.Empty);
                check();

                cTransparentLabel item = null;
                foreach (Control c in Label(form).Controls)
                {
                    item = item ?? c as cTransparentLabel;
                }
                // Two data rows in the sheet give two items; only the leading text is checked,
                // since the energy values are not pinned here.
                Assert.Equal(2, item.ItemArray.Length);
                Assert.StartsWith("MCC-1 8", item.ItemArray[0]);
                Assert.StartsWith("PNL-2 ", item.ItemArray[1]);
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void ImportOdbc_ThroughTheSourceStep_FillsItemsThenStepsThroughRecords()
        {
            // A fresh SQLite file with a one-column table of two rows; it is disconnected so the
            // dialog can open it itself.
            string db = oblavia.Tests.Data.DataFiles.NewPath(".db");
            DBManager.cDBManager m = new DBManager.cDBManager("Sqlite", "Data Source=" + db);
            m.NonQuery("CREATE TABLE equipment (equipmentid TEXT)");
            m.NonQuery("INSERT INTO equipment VALUES ('MCC-1')");
            m.NonQuery("INSERT INTO equipment VALUES ('PNL-2')");
            m.Disconnect();
            MainControl module = Start();
            frmLabelDesigner form = MainControl.m_Form;
            try
            {
                AddText(form);
                Action check = WhenShown<frmImportData>(dlg =>
                {
                    // Only the ODBC entry is left selected, so choosing a source opens the
                    // connection string dialog.
                    ListView kinds = (ListView)Get(dlg, "lvDataTypes");
                    foreach (ListViewItem k in kinds.Items)
                    {
                        k.Selected = k.Text == "ODBC";
                    }
                    // The connection is typed into frmConnectionString as a user would.
                    Action picked = WhenShown<frmConnectionString>(cs =>
                    {
                        ((Control)Get(cs, "txtProvider")).Text = "SQLite3";
                        ((Control)Get(cs, "txtSource")).Text = db;
                        Call(cs, "btnOK_Click", cs, EventArgs.Empty);
                    });
                    // The handler name is spelled as the dialog declares it.
                    Call(dlg, "btnChooseShource_Click", dlg, EventArgs.Empty);
                    picked();

                    // The single table skips to the field step; its column list lies inside it.
                    TabControl steps = (TabControl)Get(dlg, "tcImportData");
                    ListBox columns = (ListBox)Get(dlg, "lbColumns");
                    // After the source step the dialog shows the field step, the first column is
                    // listed, and the list must sit wholly inside that tab on screen.
                    Assert.Same(Get(dlg, "tabSelectData"), steps.SelectedTab);
                    Assert.Equal("equipmentid", columns.Items[0]);
                    Rectangle shown = steps.SelectedTab.RectangleToScreen(steps.SelectedTab.ClientRectangle);
                    Assert.True(shown.Contains(columns.RectangleToScreen(columns.ClientRectangle)), "column list outside its step");
                    foreach (Control c in dlg.Label.Controls)
                    {
                        if (c is cTransparentLabel)
                        {
                            c.Tag = "[equipmentid]";
                        }
                    }
                    Call(dlg, "btnFinish_Click", dlg, EventArgs.Empty);
                });
                Call(form, "tsbImportData_Click", form, EventArgs.Empty);
                check();

                cTransparentLabel item = null;
                foreach (Control c in Label(form).Controls)
                {
                    item = item ?? c as cTransparentLabel;
                }
                // The table's two rows in insertion order; stepping to last and back to first
                // follows them.
                Assert.Equal(new[] { "MCC-1", "PNL-2" }, item.ItemArray);
                module.GoToLastRecord();
                Assert.Equal("PNL-2", item.PrintText);
                module.GoToFirstRecord();
                Assert.Equal("MCC-1", item.PrintText);
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void QuickPrint_PrintsEachCopyAndStepsAutoIncrementItems()
        {
            MainControl module = Start();
            frmLabelDesigner form = MainControl.m_Form;
            try
            {
                // Three items starting at the first, so stepping during printing can be traced.
                cTransparentLabel item = AddText(form, "one", "two", "three");
                item.GoToFirstIndex();
                PrintDocument doc = PreviewDocument(form);
                // Two copies give two PrintPage calls, and each page steps the item once: one,
                // then two, then three.
                doc.PrinterSettings.Copies = 2;
                int pages = 0;
                doc.PrintPage += (s, e) => pages++;

                module.QuickPrint();

                Assert.Equal(2, pages);
                Assert.Equal("three", item.PrintText);
                // QuickPrint leaves the copy count it was given.
                Assert.Equal(2, doc.PrinterSettings.Copies);

                // The preview draws the label once and steps nothing.
                pages = 0;
                // The preview controller set above, kept to check that the preview restores it.
                PrintController printing = doc.PrintController;
                Action check = WhenShown<frmPrintPreview>(p => p.Close());
                module.PrintPreview();
                check();
                // At least one page, since a preview may render the document more than once.
                Assert.True(pages >= 1);
                Assert.Equal("three", item.PrintText);
                // Printing after the preview goes to the printer again.
                Assert.Same(printing, doc.PrintController);
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void PrintSign_TilesTheLabelOverRowsAndColumns()
        {
            MainControl module = Start();
            frmLabelDesigner form = MainControl.m_Form;
            try
            {
                // Blocks at the top left and the bottom right of the 4 x 2 inch label.
                foreach (Point at in new[] { new Point(220, 220), new Point(500, 340) })
                {
                    // Shape index 1 makes each block draw ink that Ink can find on the tiled
                    // pages.
                    cTransparentShape block = (cTransparentShape)Call(form, "CreateNewControl", DragTool.DragToolType.Shape, at.X, at.Y, 60, 40);
                    block.CurrentShapeIndex = 1;
                    Label(form).Controls.Add(block);
                }
                PrintDocument label = (PrintDocument)Get(form, "m_PrintDocument");
                // Kept to confirm that printing the sign leaves the label's own page size alone.
                PaperSize paper = label.DefaultPageSettings.PaperSize;
                // On 1 inch wide media, 2.5 inches a page: 2 rows of 2 columns, seen in the
                // dialog's preview, then the dialog is left.
                PrintDocument sign = null;
                Action check = WhenShown<frmVynlWidth>(dlg =>
                {
                    // Values are in hundredths of an inch: media 100 wide, tiles 250 long, with no
                    // margin, offset or overlap.
                    dlg.NewWidth = 100;
                    dlg.NewLength = 250;
                    dlg.NewMargin = 0;
                    dlg.NewOffset = 0;
                    dlg.NewOverlap = 0;
                    // The sign's paper, as a sign printed before leaves it.
                    dlg.PrinterSettings.DefaultPageSettings.PaperSize = new PaperSize("DS_SignPrint", 250, 100);
                    Action previewed = WhenShown<PrintPreviewDialog>(p =>
                    {
                        sign = p.Document;
                        p.Close();
                    });
                    // The preview button opens a PrintPreviewDialog; the nested WhenShown takes
                    // its document before closing it.
                    Call(dlg, "btnPrintPreview_Click", dlg, EventArgs.Empty);
                    previewed();
                    ((Button)Get(dlg, "btnCancel")).PerformClick();
                });
                module.PrintSign();
                check();

                // Printed again (as a preview does), it starts over at the first tile; each page
                // holds its own tile: the first block on page 1, the second on page 4.
                PreviewPrintController tiles = new PreviewPrintController();
                sign.PrintController = tiles;
                sign.Print();
                PreviewPageInfo[] pages = tiles.GetPreviewPageInfo();
                // Four pages, one for each tile of the 2 x 2 grid.
                Assert.Equal(4, pages.Length);
                Rectangle first = Ink(pages[0]);
                // Dots from x 23 through 79 give a width of 57, from y 23 through 58 a height of
                // 36.
                Assert.Equal(new Rectangle(23, 23, 57, 36), first);
                // Neither block falls in the second or third tile.
                Assert.Equal(Rectangle.Empty, Ink(pages[1]));
                Assert.Equal(Rectangle.Empty, Ink(pages[2]));
                // The second block lies 292 x 125 hundredths of an inch from the first; its tile
                // starts 250 x 100 into the label.
                first.Offset(292 - 250, 125 - 100);
                Assert.Equal(first, Ink(pages[3]));

                // The label keeps its own page, and its preview shows it.
                Assert.Equal(paper.Width, label.DefaultPageSettings.PaperSize.Width);
                Assert.Equal(paper.Height, label.DefaultPageSettings.PaperSize.Height);
                int shown = 0;
                check = WhenShown<frmPrintPreview>(p =>
                {
                    shown = p.PageCount;
                    p.Close();
                });
                module.PrintPreview();
                check();
                // The label's preview shows a single page, not the sign's tiles.
                Assert.Equal(1, shown);
            }
            finally
            {
                form.Dispose();
            }
        }

        /// <summary>The bounds of a page's dark pixels, in hundredths of an inch.</summary>
        private static Rectangle Ink(PreviewPageInfo page)
        {
            // Copied into a Bitmap for GetPixel; scale is pixels per hundredth of an inch, because
            // PhysicalSize is given in hundredths, so a page image 500 pixels wide on 250
            // hundredths gives 2.
            using (Bitmap image = new Bitmap(page.Image))
            {
                float scale = image.Width / (float)page.PhysicalSize.Width;
                Rectangle ink = Rectangle.Empty;
                for (int x = 0; x < image.Width; x++)
                {
                    for (int y = 0; y < image.Height; y++)
                    {
                        // Dark means brightness below one half; each dark pixel becomes a 1 x 1
                        // rectangle in hundredths, and the union of all of them is the result, or
                        // Rectangle.Empty when there are none.
                        if (image.GetPixel(x, y).GetBrightness() < 0.5f)
                        {
                            Rectangle dot = new Rectangle((int)Math.Round(x / scale), (int)Math.Round(y / scale), 1, 1);
                            ink = ink.IsEmpty ? dot : Rectangle.Union(ink, dot);
                        }
                    }
                }
                return ink;
            }
        }

        [Fact]
        public void PrintSignDialog_PassesMarginAndOffsetInTheirOwnPlaces()
        {
            Start();
            frmLabelDesigner form = MainControl.m_Form;
            try
            {
                // A standalone dialog, not opened from the designer, so its setup delegate can be
                // replaced.
                using (frmVynlWidth dlg = new frmVynlWidth(new PrinterSettings()))
                {
                    int margin = -1, offset = -1;
                    dlg.PrintLabel = Label(form);
                    // The replacement records the margin and offset it gets and returns a preview
                    // document, so nothing reaches a printer.
                    dlg.SetupPrintSign = (w, h, m, o, ov, ps) =>
                    {
                        margin = m;
                        offset = o;
                        PrintDocument d = new PrintDocument();
                        d.PrintController = new PreviewPrintController();
                        return d;
                    };
                    // Shown first so the dialog's controls exist before the values are set.
                    dlg.Show();
                    dlg.NewWidth = 100;
                    dlg.NewLength = 300;
                    dlg.NewMargin = 20;
                    dlg.NewOffset = 7;
                    Action check = WhenShown<PrintPreviewDialog>(p => p.Close());
                    Call(dlg, "btnPrintPreview_Click", dlg, EventArgs.Empty);
                    check();
                    // Margin and offset must arrive as given, each in its own parameter.
                    Assert.Equal(20, margin);
                    Assert.Equal(7, offset);
                }
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void PrintSignDialog_NamesThePrinterSetOnIt()
        {
            // Takes the first installed printer; the test requires at least one to be installed.
            string printer = null;
            foreach (string p in PrinterSettings.InstalledPrinters)
            {
                printer = printer ?? p;
            }
            Assert.NotNull(printer);
            using (frmVynlWidth dlg = new frmVynlWidth(new PrinterSettings()))
            {
                dlg.Printer = printer;
                // The name set on the dialog must be the one read back.
                Assert.Equal(printer, dlg.Printer);
            }
        }

        [Fact]
        public void PrintSignDialog_KeepsTypedValuesAcrossAUnitChange()
        {
            // Width 2 and offset 1 typed in inches must come out as 200 and 100 hundredths once OK
            // is pressed, even though the unit box was switched first.
            using (frmVynlWidth dlg = new frmVynlWidth(new PrinterSettings()))
            {
                dlg.Show();
                dlg.NewWidth = 100;
                dlg.NewLength = 300;
                // Typed in inches, the first unit, then shown in millimeters before OK.
                ((Control)Get(dlg, "txtWidth")).Text = "2";
                ((Control)Get(dlg, "txtOffset")).Text = "1";
                ((ComboBox)Get(dlg, "cbUnits")).SelectedIndex = 2;
                Call(dlg, "btnOK_Click", dlg, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
                Assert.Equal(200, dlg.NewWidth);
                Assert.Equal(100, dlg.NewOffset);
            }
        }

        [Fact]
        public void DieCutSheets_PrintEachCellThroughPrintDie()
        {
            MainControl module = Start();
            frmLabelDesigner form = MainControl.m_Form;
            // Die sheet definitions are loaded from a DieSheets folder beside the test assembly.
            string sheets = Path.Combine(Path.GetDirectoryName(new Uri(typeof(LabelDesignerJobTests).Assembly.CodeBase).LocalPath), "DieSheets");
            try
            {
                // Wide letters, so the printed label leaves ink inside its die cell.
                cTransparentLabel item = AddText(form, "WWWW");
                item.GoToFirstIndex();
                // The module's die size must be 400 x 200 before the sheet dialog uses it.
                Assert.Equal(new Size(400, 200), module.DieSize);
                using (frmPrintSheet dlg = new frmPrintSheet(DieSheetCollection.Load(sheets)) { Module = module })
                {
                    dlg.Show();
                    // Pumped once so the dialog lays out before the button's placement is checked.
                    Application.DoEvents();
                    // The dialog's Print button is in sight.
                    Button print = (Button)Get(dlg, "btnPrint");
                    // The button's screen rectangle is turned into dialog client coordinates and
                    // must lie inside the client area.
                    Assert.True(dlg.ClientRectangle.Contains(dlg.RectangleToClient(print.RectangleToScreen(print.ClientRectangle))), "Print button out of sight");

                    DieSheet sheet = (DieSheet)((ComboBox)Get(dlg, "cmbModel")).SelectedItem;
                    // Builds the sheet's print document, which is then printed to a preview
                    // controller.
                    Call(dlg, "ConfigureDieSheetPrintDocument");
                    PrintDocument doc = (PrintDocument)Get(dlg, "m_PrintDocument");
                    PreviewPrintController preview = new PreviewPrintController();
                    doc.PrintController = preview;
                    doc.Print();
                    using (Bitmap page = new Bitmap(preview.GetPreviewPageInfo()[0].Image))
                    {
                        // Ink in the first cell (the current label), none in the second.
                        Assert.True(Inked(page, sheet.Dies[0]));
                        Assert.False(Inked(page, sheet.Dies[1]));
                    }
                    dlg.Close();
                }
            }
            finally
            {
                form.Dispose();
            }
        }

        private static bool Inked(Bitmap page, Die die)
        {
            // Samples every second pixel, 2 pixels in from each edge of the die, taken as
            // page-image pixels. It skips points beyond the page and returns true at the first
            // dark one.
            for (int x = (int)die.X + 2; x < die.X + die.Width - 2; x += 2)
            {
                for (int y = (int)die.Y + 2; y < die.Y + die.Height - 2; y += 2)
                {
                    if (x < page.Width && y < page.Height && page.GetPixel(x, y).GetBrightness() < 0.5f)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        [Fact]
        public void SettingsTab_AppliesToTheDesigner()
        {
            MainControl module = Start();
            frmLabelDesigner form = MainControl.m_Form;
            // The current setting, put back in finally so later tests start from the value this
            // one found.
            bool rulers = form.ShowRulers;
            try
            {
                LabelDesignerSettings tab = (LabelDesignerSettings)module.ModuleSettingsTab;
                ((CheckBox)tab.Controls["chkShowRulers"]).Checked = !rulers;
                // AcceptSettings pushes the tab's values onto the designer form.
                tab.AcceptSettings();
                Assert.Equal(!rulers, form.ShowRulers);
            }
            finally
            {
                LabelDesignerSettings restore = (LabelDesignerSettings)module.ModuleSettingsTab;
                ((CheckBox)restore.Controls["chkShowRulers"]).Checked = rulers;
                restore.AcceptSettings();
                form.Dispose();
            }
        }

        [Fact]
        public void ToolSettingsDialog_AppliesToTheSelectedItem()
        {
            Start();
            frmLabelDesigner form = MainControl.m_Form;
            try
            {
                cTransparentLabel item = AddText(form);
                // A 10 point font whose size must survive the round trip through the dialog.
                item.PrintFont = new Font(item.PrintFont.FontFamily, 10);
                // The dialog takes the ruler's unit, so its size box shows the 10 pt in 1/100 inch.
                Call(form, "ConfigureRulers", 400, 200, "1/100 Inch");
                // Selected, so the properties menu item opens the dialog for this item.
                Call(form, "SelectControl", item);
                DialogResult result = DialogResult.None;
                Action check = WhenShown<frmToolSettings>(dlg =>
                {
                    dlg.SettingForeColor = Color.Red;
                    // OK pressed on the Position tab right after picking Millimeters.
                    ((TabControl)Get(dlg, "tabProperties")).SelectedTab = (TabPage)Get(dlg, "tabPosition");
                    ((ComboBox)Get(dlg, "cbUnits")).SelectedIndex = 2;
                    Call(dlg, "btnOK_Click", dlg, EventArgs.Empty);
                    result = dlg.DialogResult;
                });
                Call(form, "propertiesToolStripMenuItem_Click", form, EventArgs.Empty);
                check();
                Assert.Equal(DialogResult.OK, result);
                Assert.Equal(Color.Red.ToArgb(), item.ForeColor.ToArgb());
                Assert.NotNull(item.PrintFont);
                // A range, because the size goes through unit conversions and may not come back at
                // exactly 10 points.
                Assert.InRange(item.PrintFont.SizeInPoints, 9.5f, 10.5f);
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void Rulers_KeepTheHundredthInchUnit()
        {
            Start();
            frmLabelDesigner form = MainControl.m_Form;
            try
            {
                // Rulers set in hundredths of an inch must report that unit by the same name.
                Call(form, "ConfigureRulers", 400, 200, "1/100 Inch");
                RulerUI.Ruler top = (RulerUI.Ruler)Get(form, "rlrTop");
                Assert.Equal("1/100 Inch", top.RulerUnit.Name);
                // The name the rulers report is the one they take back (change size, position).
                Call(form, "ConfigureRulers", 400, 200, "Inches");
                Call(form, "ConfigureRulers", 400, 200, "1/100 Inch");
                Assert.Equal(400F, top.RealWidth, 1);
            }
            finally
            {
                form.Dispose();
            }
        }
            [Fact]
        public void ChangeLabelSize_InMillimetres_ResizesLabelAndRulers()
        {
            Start();
            frmLabelDesigner form = MainControl.m_Form;
            try
            {
                // 50.8 mm is 2 inches and 25.4 mm is 1 inch, so the label must become 200 x 100
                // hundredths while the rulers show 50.8 mm.
                Action check = WhenShown<frmChangeLabelSizeDLG>(dlg =>
                {
                    dlg.NewUnit = "Millimeters";
                    // Formatted with the current culture, as text typed in a box would be.
                    dlg.Controls["txtWidth"].Text = (50.8).ToString(System.Globalization.CultureInfo.CurrentCulture);
                    dlg.Controls["txtHeight"].Text = (25.4).ToString(System.Globalization.CultureInfo.CurrentCulture);
                    Call(dlg, "btnOK_Click", dlg, EventArgs.Empty);
                });
                Call(form, "changeLabelSizeToolStripMenuItem_Click", form, EventArgs.Empty);
                check();
                Assert.Equal(new Point(200, 100), Label(form).PrintSize);
                RulerUI.Ruler top = (RulerUI.Ruler)Get(form, "rlrTop");
                Assert.Equal("Millimeters", top.RulerUnit.Name);
                Assert.Equal(50.8, top.RealWidth, 1);
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void SetPositionDialog_ReadsAZeroFieldInTheUnitItWasTypedIn()
        {
            // 10 mm is 0.3937 inch, kept as 39 hundredths; 39 hundredths is 0.9906 cm, so the box
            // shows about 1 after the unit switch.
            using (frmSetPositionDLG dlg = new frmSetPositionDLG())
            {
                dlg.Show();
                dlg.NewUnit = "Millimeters";
                Control x = (Control)Get(dlg, "txtXPosition");
                x.Text = "10";
                dlg.NewUnit = "Centimeters";
                // 10 mm is 39 hundredths of an inch, shown as 0.99 cm.
                Assert.Equal(1, float.Parse(x.Text, System.Globalization.CultureInfo.CurrentCulture), 1);
                Call(dlg, "btnOK_Click", dlg, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
                // The position kept is the 39 hundredths, not a value parsed back from the
                // centimetre text.
                Assert.Equal(39, (int)Get(dlg, "m_NewX"));
            }
        }

        [Fact]
        public void Barcode_FromASavedLabel_EditsThroughItsMenuAndPrints()
        {
            // A .dlpx label saved with one barcode, then reopened by passing its path to
            // MainControl.Load.
            string path = Path.Combine(Path.GetTempPath(), "ld-" + Guid.NewGuid().ToString("N") + ".dlpx");
            MainControl module = Start();
            frmLabelDesigner form = MainControl.m_Form;
            try
            {
                Control barcode = (Control)Call(form, "CreateNewControl", DragTool.DragToolType.Barcode, 220, 220, 150, 60);
                Label(form).Controls.Add(barcode);
                // The form is disposed before reopening, and the new form replaces it in
                // MainControl.m_Form.
                Call(form, "serializeControl", typeof(cPanel), Label(form), path);
                form.Dispose();

                module = MainControl.Load(new[] { path });
                form = MainControl.m_Form;
                form.Show();
                Application.DoEvents();
                cBarcode opened = null;
                foreach (Control c in Label(form).Controls)
                {
                    // The first barcode found on the reopened label.
                    opened = opened ?? c as cBarcode;
                }
                Assert.NotNull(opened);

                // Selected, the barcode is under the selection box, whose menu Mono opens itself.
                Call(form, "SelectControl", opened);
                ContextMenuStrip menu = (ContextMenuStrip)Get(form, "cmsControls");
                // As Mono's own right click does: source set, then shown (no SourceControlChanged).
                typeof(ContextMenuStrip).GetMethod("SetSourceControl", Private).Invoke(menu, new object[] { Label(form).pHighlight });
                // Opened on the selection box at 5, 5, the barcode's edit item must be reachable
                // and the polygon item hidden.
                menu.Show(Label(form).pHighlight, new Point(5, 5));
                ToolStripMenuItem edit = (ToolStripMenuItem)Get(form, "editBarcodeToolStripMenuItem");
                Assert.False(((ToolStripItem)Get(form, "setPolygonSidesToolStripMenuItem")).Available);
                Action check = WhenShown<frmBarcodeConfig>(dlg =>
                {
                    DataGridView data = (DataGridView)Get(dlg, "dgvBarcodeData");
                    // The first data cell, which Finish must store on the barcode.
                    data.Rows[0].Cells[0].Value = "ABC123";
                    Call(dlg, "btnFinish_Click", dlg, EventArgs.Empty);
                });
                // The click opens the barcode dialog modally; the menu is closed after the dialog
                // is answered.
                edit.PerformClick();
                menu.Close();
                check();
                Assert.Equal(new[] { "ABC123" }, opened.BarcodeData);

                PrintDocument doc = PreviewDocument(form);
                int pages = 0;
                doc.PrintPage += (s, e) => pages++;
                // One page, as the copy count is left at its default.
                module.QuickPrint();
                Assert.Equal(1, pages);
            }
            finally
            {
                form.Dispose();
                File.Delete(path);
            }
        }

        [Fact]
        public void Barcode_EditedFromTheToolbar_LeavesTheTextFontAlone()
        {
            Start();
            frmLabelDesigner form = MainControl.m_Form;
            try
            {
                // The text item's font object, which must still be the same instance after the
                // barcode is edited.
                cTransparentLabel text = AddText(form, "Text");
                Font font = text.PrintFont;
                Control barcode = (Control)Call(form, "CreateNewControl", DragTool.DragToolType.Barcode, 220, 300, 150, 60);
                Label(form).Controls.Add(barcode);

                // The text's menu is opened and closed unused, then the barcode is edited from the toolbar.
                ContextMenuStrip menu = (ContextMenuStrip)Get(form, "cmsControls");
                // The text becomes the menu's source, then the menu is closed without any item
                // being chosen.
                typeof(ContextMenuStrip).GetMethod("SetSourceControl", Private).Invoke(menu, new object[] { text });
                menu.Show(text, new Point(5, 5));
                menu.Close();
                Call(form, "SelectControl", barcode);
                Action check = WhenShown<frmBarcodeConfig>(dlg => Call(dlg, "btnFinish_Click", dlg, EventArgs.Empty));
                // The toolbar edit must act on the selected barcode, so the text's font is left as
                // it was.
                Call(form, "tsbEditBarcode_Click", form, EventArgs.Empty);
                check();
                Assert.Same(font, text.PrintFont);
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void OpenOlderDlp_ReadsTheBinaryLabel()
        {
            // A .dlp file holding the label panel written with BinaryFormatter, the binary layout
            // that Open reads.
            string path = Path.Combine(Path.GetTempPath(), "ld-" + Guid.NewGuid().ToString("N") + ".dlp");
            Start();
            frmLabelDesigner form = MainControl.m_Form;
            try
            {
                cPanel label = Label(form);
                // A non-default size, so a successful read can be told apart from the default
                // label.
                label.PrintSize = new Point(300, 150);
                using (FileStream stream = File.Create(path))
                {
                    new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, label);
                }
                // Open returns true on success; the label must keep its size and be named after
                // the file.
                Assert.True(form.Open(path));
                Assert.Equal(new Point(300, 150), Label(form).PrintSize);
                Assert.Equal(Path.GetFileName(path), form.CurrentLabelName);
            }
            finally
            {
                form.Dispose();
                File.Delete(path);
            }
        }
    }
}

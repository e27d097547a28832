/*
 * Tests the arc flash module's jobs end to end: each test builds a throwaway database through
 * AflTestDb, opens the module on it with db.Open() and drives it through the mcArcFlash methods.
 * Form controls are fetched by name from the static mcAfl.m_Form with Priv.Get. Modal forms are
 * answered by the function handed to Dialogs.Answer, so no test waits on a user. Results are
 * checked through the module's properties and through db.Scalar queries on the database itself.
 * Printing runs into a PreviewPrintController, so pages can be counted and their images inspected
 * for ink with CountInk.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using oblavia.ArcFlash;
using Xunit;

namespace oblavia.Tests.ArcFlash
{
    /// <summary>The Arc Flash jobs, each on a database the test makes.</summary>
    [Collection("ArcFlash")]
    public class ArcFlashJobTests
    {
        /// <summary>
        /// Rows of id, project and a third value. The tests rely on A-1 being shown first and on
        /// B-1 and B-2 being the two South records.
        /// </summary>
        static readonly object[][] ThreeRecords =
        {
            new object[] { "A-1", "North", 0 }, new object[] { "B-1", "South", 1 }, new object[] { "B-2", "South", 2 }
        };

        /// <summary>
        /// mcAfl.m_Form is reached through the type, not through an instance, so this reads
        /// whichever form the most recent db.Open() left there; that shared state is why these
        /// tests sit in one collection.
        /// </summary>
        static T Control<T>(string name) { return Priv.Get<T>(mcAfl.m_Form, name); }

        /// <summary>Counts the pages the form's print document prints, into a preview.</summary>
        static PrintDocument PreviewDocument(Action<int> onPage = null)
        {
            PrintDocument doc = Control<PrintDocument>("pDoc");
            // A preview controller renders pages as in-memory images instead of sending them to a
            // printer, and GetPreviewPageInfo hands them back afterwards. The caller gets the
            // form's own document object, so PrintPage handlers added to it see the module's print
            // jobs.
            doc.PrintController = new PreviewPrintController();
            return doc;
        }

        [Fact]
        public void SwitchesDatabaseAndKeepsHistory()
        {
            using (AflTestDb db = new AflTestDb(ThreeRecords))
            {
                // NewDb writes a second one-record database into the same temporary folder and
                // returns its path.
                string other = db.NewDb("other.db", new object[] { "X-9", "East", 0 });
                mcArcFlash mc = db.Open();
                Assert.True(mc.SetDatabaseFile(other));
                Assert.Equal(1, mc.RecordTotal);
                Assert.Equal("X-9", mc.RecordName);
                Assert.Equal(other, mc.DatabaseFile);
                // The history lists the most recent file first. Switching back to db.Path moves it
                // to the front, so the list becomes [db.Path, other] instead of gaining a third
                // entry.
                Assert.Equal(new[] { other, db.Path }, mc.DatabaseHistory);
                Assert.True(mc.SetDatabaseFile(db.Path));
                Assert.Equal("A-1", mc.RecordName);
                Assert.Equal(new[] { db.Path, other }, mc.DatabaseHistory);

                // A refused file leaves the open database whole: a record shows its PPE and a
                // Save keeps the links.
                mc.SetMode(DisplayMode.Edit);
                // Giving the record a rating and checking the first PPE item, then saving, leaves
                // exactly one equipment_ppe link to check against at the end.
                Control<TextBox>("txtRating").Text = "30";
                Control<ListView>("listViewPPE").Items[0].Checked = true;
                Assert.True(mc.SaveRecord());
                mc.SetMode(DisplayMode.Display);
                string refused = System.IO.Path.Combine(db.Dir, "notes.db");
                // A file that exists but holds plain text must be refused, and its error dialog is
                // answered OK.
                System.IO.File.WriteAllText(refused, "not a database");
                Assert.False(Dialogs.Answer(() => mc.SetDatabaseFile(refused), f => DialogResult.OK));
                // So does a missing file that the user declines to look for.
                Assert.False(Dialogs.Answer(() => mc.SetDatabaseFile(System.IO.Path.Combine(db.Dir, "moved.db")), f => DialogResult.No));
                // Neither refused file replaced the open database.
                Assert.Equal(db.Path, mc.DatabaseFile);
                // Moving away and back reloads A-1 from the database, so a checked first item
                // proves the link was kept.
                mc.GoToNextRecord();
                mc.GoToFirstRecord();
                Assert.True(Control<ListView>("listViewPPE").Items[0].Checked);
                Assert.True(mc.SetMode(DisplayMode.Edit));
                // Saving A-1 again must neither duplicate nor drop its link, so the count stays at
                // 1.
                Assert.True(mc.SaveRecord());
                mc.SetMode(DisplayMode.Display);
                Assert.Equal(1L, db.Scalar("SELECT COUNT(*) FROM equipment_ppe"));
            }
        }

        [Fact]
        public void OpensDatabaseGivenAsOdbcConnectionString()
        {
            using (AflTestDb db = new AflTestDb(ThreeRecords))
            {
                string other = db.NewDb("server.db", new object[] { "ODBC-1", "East", 0 });
                mcArcFlash mc = db.Open();
                // An ODBC-style connection string is accepted in place of a file path. The new
                // record is then saved through that connection, which brings the total to 2.
                Assert.True(mc.SetDatabaseFile("Driver=SQLite3;Database=" + other + ";"));
                Assert.Equal("ODBC-1", mc.RecordName);
                Assert.True(mc.SetMode(DisplayMode.New));
                Control<TextBox>("txtEquipmentid").Text = "ODBC-2";
                Assert.True(mc.SaveRecord());
                mc.SetMode(DisplayMode.Display);
                Assert.Equal(2, mc.RecordTotal);
            }
        }

        [Fact]
        public void SearchesByEquipmentIdAndProject()
        {
            using (AflTestDb db = new AflTestDb(ThreeRecords))
            {
                mcArcFlash mc = db.Open();
                // A bare "B" matches both B ids and not A-1, while "*-2" acts as a wildcard and
                // matches B-2 only.
                Assert.Equal(new[] { "B-1", "B-2" }, mc.SearchDatabase("B", "Equipment ID"));
                Assert.Equal(new[] { "B-2" }, mc.SearchDatabase("*-2", "Equipment ID"));
                mc.ClearSearchResults();
                Assert.Equal("A-1", mc.RecordName);
                // SearchProject narrows the records to South and shows the first of them.
                // RecordNumber then counts within the filter, so B-2 is number 2 of 2.
                mc.SearchProject("South");
                Assert.Equal("B-1", mc.RecordName);
                mc.GoToLastRecord();
                Assert.Equal("B-2", mc.RecordName);
                Assert.Equal(2, mc.RecordNumber);
                mc.ClearProjectSearchResults();
                mc.GoToLastRecord();
                // Once the project filter is cleared, all three records are back and the last one
                // is number 3.
                Assert.Equal(3, mc.RecordNumber);
            }
        }

        [Fact]
        public void ProjectSearchMatchingNothingShowsNoRecord()
        {
            using (AflTestDb db = new AflTestDb(ThreeRecords))
            {
                mcArcFlash mc = db.Open();
                // A search on the project field returns project names, and none match here. With
                // nothing matched, no record is shown and RecordName is empty.
                Assert.Empty(mc.SearchDatabase("West", "project"));
                Assert.Equal(string.Empty, mc.RecordName);
            }
        }

        [Fact]
        public void ProjectSearchKeepsTheShownRecordAndItsPosition()
        {
            using (AflTestDb db = new AflTestDb(ThreeRecords))
            {
                mcArcFlash mc = db.Open();
                mc.GoToLastRecord();
                // The project search returns the matching project names, not ids. B-2 stays on
                // screen and keeps position 2, its place among the South records, rather than
                // jumping to the first match.
                Assert.Equal(new[] { "South" }, mc.SearchDatabase("South", "project"));
                Assert.Equal("B-2", mc.RecordName);
                Assert.Equal(2, mc.RecordNumber);
                mc.GoToPreviousRecord();
                Assert.Equal("B-1", mc.RecordName);
            }
        }

        [Fact]
        public void ProjectFilterShowsTheRecordWhoseIdIsAPrefixOfAnother()
        {
            // B-10 comes first and its id starts with "B-1". The South filter must still show the
            // record whose id is exactly B-1.
            using (AflTestDb db = new AflTestDb(new object[] { "B-10", "North", 0 }, new object[] { "B-1", "South", 1 }))
            {
                mcArcFlash mc = db.Open();
                mc.SearchProject("South");
                Assert.Equal("B-1", mc.RecordName);
            }
        }

        [Fact]
        public void NewEditSaveAndDeleteRecord()
        {
            using (AflTestDb db = new AflTestDb(ThreeRecords))
            {
                mcArcFlash mc = db.Open();
                Assert.True(mc.SetMode(DisplayMode.New));
                Control<TextBox>("txtEquipmentid").Text = "C-7";
                Control<TextBox>("txtVac").Text = "600";
                // "West" is not yet a project, so the save must add it to mc.Projects.
                Control<ToolStripComboBox>("cboPrj").Text = "West";
                Control<ListView>("listViewPPE").Items[0].Checked = true;
                Assert.True(mc.SaveRecord());
                Assert.True(mc.SetMode(DisplayMode.Display));
                // vac is read back as the text "600". The join checks that the PPE link points at
                // C-7's equipment_id.
                Assert.Equal("600", db.Scalar("SELECT vac FROM equipment WHERE equipmentid = 'C-7'"));
                Assert.Equal(1L, db.Scalar("SELECT COUNT(*) FROM equipment_ppe ep JOIN equipment e ON e.equipment_id = ep.equipment_id WHERE e.equipmentid = 'C-7'"));
                Assert.Equal(4, mc.RecordTotal);
                Assert.Contains("West", mc.Projects);

                Assert.True(mc.SetMode(DisplayMode.Edit));
                Control<TextBox>("txtVac").Text = "208";
                Assert.True(mc.SaveRecord());
                mc.SetMode(DisplayMode.Display);
                Assert.Equal("208", db.Scalar("SELECT vac FROM equipment WHERE equipmentid = 'C-7'"));
                Assert.Equal("C-7", mc.RecordName);

                // DeleteRecord asks for confirmation, and the Yes answer lets it go ahead. The
                // record and its PPE link both go, and because the seeded records have no links
                // the table ends empty.
                Assert.True(Dialogs.Answer(() => mc.DeleteRecord(), f => DialogResult.Yes));
                Assert.Equal(0L, db.Scalar("SELECT COUNT(*) FROM equipment WHERE equipmentid = 'C-7'"));
                Assert.Equal(0L, db.Scalar("SELECT COUNT(*) FROM equipment_ppe"));
                Assert.Equal(3, mc.RecordTotal);
            }
        }

        [Fact]
        public void PrintsOneLabelQuickPrintAndPreview()
        {
            using (AflTestDb db = new AflTestDb(ThreeRecords))
            {
                // db.Scalar runs the UPDATE as well, giving every record a working distance so the
                // caption and value layout below has text to check.
                db.Scalar("UPDATE equipment SET working_distance = '0.5 in'");
                mcArcFlash mc = db.Open();
                int pages = 0;
                Bitmap page = null;
                PrintDocument doc = PreviewDocument();
                doc.PrintPage += (s, e) => pages++;
                // QuickPrint prints straight to the document with no dialog, so exactly one
                // PrintPage fires for the one label.
                mc.QuickPrint();
                Assert.Equal(1, pages);
                PreviewPageInfo[] info = ((PreviewPrintController)doc.PrintController).GetPreviewPageInfo();
                page = new Bitmap(info[0].Image);
                Assert.True(CountInk(page) > 0, "the label page is blank");
                // The working-distance value starts past its caption, the widest of its group (the
                // label lies turned a quarter on the portrait page).
                Bitmap label = new Bitmap(page);
                // The label lies rotated on the portrait page; turning the image back by 270
                // degrees puts it in the same orientation as the form's caption coordinates.
                label.RotateFlip(RotateFlipType.Rotate270FlipNone);
                System.Windows.Forms.Label caption = Control<System.Windows.Forms.Label>("lblWorkingDistance");
                float captionEnd;
                using (Graphics g = Graphics.FromImage(label))
                    captionEnd = caption.Left + g.MeasureString(caption.Text, caption.Font).Width;
                // Measuring the caption in the form's font gives where its text ends. An 8-pixel
                // strip right after that point, across the caption's height, must carry no ink, or
                // the value would be touching the caption.
                Assert.Equal(0, CountInk(label.Clone(new RectangleF(captionEnd, caption.Top, 8, caption.Height), label.PixelFormat)));

                // Print: the print dialog answered OK prints the label on the document it set up.
                var dialogs = new System.Collections.Generic.List<Form>();
                // Print shows the print dialog first. The answer fetches pDoc again, sets up
                // preview and page counting on it, and only then answers OK.
                Dialogs.Answer(() => mc.Print(), f =>
                {
                    dialogs.Add(f);
                    PrintDocument d = Control<PrintDocument>("pDoc");
                    d.PrintController = new PreviewPrintController();
                    d.PrintPage += (s, e) => pages++;
                    return DialogResult.OK;
                });
                Assert.Single(dialogs);
                // pages goes from 1 to 2: the one OK answer printed a single label.
                Assert.Equal(2, pages);

                // Preview opens the preview form on the label; closing it ends the job.
                Form parent = new Form { IsMdiContainer = true, Size = new Size(1000, 800) };
                // The module's main form is put inside a visible MDI container before the preview
                // is asked for.
                mc.MainForm.MdiParent = parent;
                parent.Show();
                Type shown = null;
                // The preview form's type is recorded, and answering Cancel closes it.
                Dialogs.Answer(() => mc.PrintPreview(), f => { shown = f.GetType(); return DialogResult.Cancel; });
                Assert.Equal(typeof(frmPrintPreview), shown);

                // A quick print after the preview goes to the printer again, not into the preview.
                bool? intoPreview = null;
                // The handler notes whether the document is still in preview mode and cancels the
                // job, so nothing reaches a printer.
                Control<PrintDocument>("pDoc").BeginPrint += (s, e) => { intoPreview = ((PrintDocument)s).PrintController.IsPreview; e.Cancel = true; };
                mc.QuickPrint();
                Assert.False(intoPreview.Value);
                parent.Dispose();
            }
        }

        [Fact]
        public void PrintsAllSelectionAndCustomPick()
        {
            using (AflTestDb db = new AflTestDb(ThreeRecords))
            {
                mcArcFlash mc = db.Open();
                var printed = new System.Collections.Generic.List<string>();
                PrintDocument doc = PreviewDocument();
                // At each page the form's printLabel holds the record being printed, so its
                // EquipmentID records the order of the job.
                doc.PrintPage += (s, e) => printed.Add(((ArcFlashLabel)Priv.Get<ArcFlashLabel>(mcAfl.m_Form, "printLabel")).EquipmentID);

                // PrintAll asks for confirmation; after the Yes answer it prints every record in
                // browsing order.
                Dialogs.Answer(() => mc.PrintAll(), f => DialogResult.Yes);
                Assert.Equal(new[] { "A-1", "B-1", "B-2" }, printed);

                printed.Clear();
                mc.SearchDatabase("B", "Equipment ID");
                // PrintSelection prints only the records left by the search above.
                mc.PrintSelection();
                Assert.Equal(new[] { "B-1", "B-2" }, printed);

                printed.Clear();
                // B-2 is checked before A-1, yet the labels come out in record order, not in the
                // order they were checked.
                Dialogs.Answer(() => mc.PrintCustom(), f => { ((frmPickBox)f).Check("B-2"); ((frmPickBox)f).Check("A-1"); return DialogResult.OK; });
                Assert.Equal(new[] { "A-1", "B-2" }, printed);
            }
        }

        [Fact]
        public void PrintAllPrintsEachLabelByItsExactId()
        {
            // _ is a plain character of an id: A_1 prints its own label, not AB1's.
            using (AflTestDb db = new AflTestDb(new object[] { "AB1", "North", 0 }, new object[] { "A_1", "South", 1 }))
            {
                mcArcFlash mc = db.Open();
                var printed = new System.Collections.Generic.List<string>();
                PrintDocument doc = PreviewDocument();
                // In a SQL LIKE pattern, _ matches any one character, so A_1 would also match AB1.
                // The expected list holds each id once, each in its own place.
                doc.PrintPage += (s, e) => printed.Add(((ArcFlashLabel)Priv.Get<ArcFlashLabel>(mcAfl.m_Form, "printLabel")).EquipmentID);
                Dialogs.Answer(() => mc.PrintAll(), f => DialogResult.Yes);
                Assert.Equal(new[] { "AB1", "A_1" }, printed);
            }
        }

        [Fact]
        public void PrintsDieCutSheetRecords()
        {
            using (AflTestDb db = new AflTestDb(ThreeRecords))
            {
                mcArcFlash mc = db.Open();
                // The die sheet definitions are loaded from the DieSheets folder next to the test
                // assembly.
                string sheets = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(new Uri(typeof(ArcFlashJobTests).Assembly.CodeBase).LocalPath), "DieSheets");
                using (frmPrintSheet form = new frmPrintSheet(DieSheetCollection.Load(sheets)) { Module = mc })
                {
                    ComboBox models = Priv.Get<ComboBox>(form, "cmbModel");
                    Assert.Equal("Letter, 2 labels 6\" x 4\"", ((DieSheet)models.SelectedItem).Model);
                    Priv.Get<RadioButton>(form, "rbAll").Checked = true;
                    // The print document is built by calling ConfigureDieSheetPrintDocument
                    // directly, skipping any printing dialog the form would show.
                    Priv.Call(form, "ConfigureDieSheetPrintDocument");
                    DieSheetPrintDocument document = Priv.Get<DieSheetPrintDocument>(form, "m_PrintDocument");
                    PreviewPrintController preview = new PreviewPrintController();
                    document.PrintController = preview;
                    document.Print();
                    PreviewPageInfo[] pages = preview.GetPreviewPageInfo();
                    // Three records on a two-die sheet need two pages, with B-2 alone on the
                    // second.
                    Assert.Equal(2, pages.Length);
                    using (Bitmap page = new Bitmap(pages[1].Image))
                    {
                        // Page 2 holds B-2 in its first die; the second die stays empty.
                        Assert.True(CountInk(page.Clone(new Rectangle(0, 0, page.Width, page.Height / 2), page.PixelFormat)) > 0, "the die is blank");
                        // The band checked runs from 6/11 to 10/11 of the page height. On an
                        // 1100-pixel page that is rows 600 to 1000, which lies clear of the first
                        // die.
                        Assert.Equal(0, CountInk(page.Clone(new Rectangle(0, page.Height * 6 / 11, page.Width, page.Height * 4 / 11), page.PixelFormat)));
                    }
                }
            }
        }

        [Fact]
        public void AddsEditsAndDeletesPpe()
        {
            using (AflTestDb db = new AflTestDb(ThreeRecords))
            {
                mcArcFlash mc = db.Open();
                // AddNewPPE shows the PPE dialog, and everything in the callback runs while it is
                // open; the call returns true when the PPE list changed.
                bool changed = Dialogs.Answer(() => mc.AddNewPPE(), f =>
                {
                    Priv.Get<TextBox>(f, "txtPPEName").Text = "Face Mask";
                    Panel translations = Priv.Get<Panel>(f, "pTranslations");
                    translations.Controls["English"].Text = "Face mask";
                    translations.Controls["Spanish (Mexico)"].Text = "Mascarilla";
                    Priv.Call(f, "btnAdd_Click", null, EventArgs.Empty);

                    ListBox items = Priv.Get<ListBox>(f, "lbPPE");
                    // The item entered as "Face Mask" is listed as "FaceMask", the key without its
                    // space, which is also the key the string table uses later.
                    items.SelectedItem = "FaceMask";
                    Priv.Call(f, "btnEdit_Click", null, EventArgs.Empty);
                    // Edit loads the saved translations back into the panel, so the Spanish text
                    // is read back before it is changed.
                    Assert.Equal("Mascarilla", translations.Controls["Spanish (Mexico)"].Text);
                    translations.Controls["English"].Text = "Dust mask";
                    Priv.Call(f, "btnUpdate_Click", null, EventArgs.Empty);

                    // InsulatedTools is an item the test database already has, and deleting it
                    // must remove it from GetPPEItems.
                    items.SelectedItem = "InsulatedTools";
                    Priv.Call(f, "btnDelete_Click", null, EventArgs.Empty);
                    return DialogResult.OK;
                });
                Assert.True(changed);
                Assert.Contains("FaceMask", mc.GetPPEItems());
                Assert.DoesNotContain("InsulatedTools", mc.GetPPEItems());
                mc.LoadLanguage("English");
                // Translations are stored per language, so each LoadLanguage swaps in its own text
                // for the same key.
                Assert.Equal("Dust mask", mc.StringTable["FaceMask"]);
                mc.LoadLanguage("Spanish (Mexico)");
                Assert.Equal("Mascarilla", mc.StringTable["FaceMask"]);
            }
        }

        [Fact]
        public void CreatesEditsSwitchesAndDeletesLanguage()
        {
            using (AflTestDb db = new AflTestDb(ThreeRecords))
            {
                mcArcFlash mc = db.Open();
                mc.LoadLanguage("English");
                string name = Dialogs.Answer(() => mc.NewLanguage(), f =>
                {
                    // Any other form shown during the call, such as a question, gets Yes; only the
                    // language form is filled in.
                    if (!(f is frmAflLanguage)) return DialogResult.Yes;
                    Priv.Get<TextBox>(f, "txtLanguageName").Text = "Deutsch";
                    Priv.Get<TextBox>(f, "lblDanger").Text = "GEFAHR";
                    Priv.Get<Panel>(f, "pPPE").Controls["HardHat"].Text = "Schutzhelm";
                    // The fields are set directly, so SetFields is invoked before answering OK.
                    Priv.Call(f, "SetFields");
                    return DialogResult.OK;
                });
                Assert.Equal("Deutsch", name);
                Assert.Contains("Deutsch", mc.Languages);
                mc.LoadLanguage("Deutsch");
                // The header text is stored under the lower-case key "danger".
                Assert.Equal("GEFAHR", mc.StringTable["danger"]);
                // The PPE entry is saved under its PPE name, not its display text.
                Assert.Equal("Schutzhelm", mc.StringTable["HardHat"]);
                Assert.False(mc.StringTable.ContainsKey("Hard hat"));

                // Switching the label language changes the header text on the form.
                ToolStripComboBox languages = Control<ToolStripComboBox>("cbLanguage");
                languages.SelectedItem = "Spanish (Mexico)";
                Control<ToolStripMenuItem>("dangerToolStripMenuItem").Checked = false;
                // Turning the danger item off and back on applies the header again, so lblDanger
                // picks up the Spanish text of the selected language.
                Control<ToolStripMenuItem>("dangerToolStripMenuItem").Checked = true;
                Assert.Equal("PELIGRO", Control<System.Windows.Forms.Label>("lblDanger").Text);

                Hashtable table = (Hashtable)mc.StringTable.Clone();
                mc.LoadLanguage("Deutsch");
                // ChangeLanguage edits an existing language from its string table and returns its
                // name once the form is answered OK.
                string edited = Dialogs.Answer(() => mc.ChangeLanguage("Deutsch", mc.StringTable), f =>
                {
                    if (!(f is frmAflLanguage)) return DialogResult.Yes;
                    Priv.Get<TextBox>(f, "lblWarning").Text = "WARNUNG";
                    Priv.Call(f, "SetFields");
                    return DialogResult.OK;
                });
                Assert.Equal("Deutsch", edited);

                Assert.True(Dialogs.Answer(() => mc.DeleteLanguage("Deutsch"), f => DialogResult.Yes));
                Assert.DoesNotContain("Deutsch", mc.Languages);
                // Deleting a language must leave no rows in strings that point at a missing
                // language_id.
                Assert.Equal(0L, db.Scalar("SELECT COUNT(*) FROM strings WHERE language_id NOT IN (SELECT language_id FROM languages)"));
            }
        }

        [Fact]
        public void HeaderLevelAndDisplayOptionsGoIntoTheLabel()
        {
            using (AflTestDb db = new AflTestDb(ThreeRecords))
            {
                mcArcFlash mc = db.Open();
                mc.SetMode(DisplayMode.Edit);
                // Caution gives level 2. Checking warning clears caution and gives level 1, and
                // with neither checked the level is 3.
                Control<ToolStripMenuItem>("cautionToolStripMenuItem").Checked = true;
                Assert.Equal(2, mcAfl.m_Form.getLabel().DangerLevel);
                Control<ToolStripMenuItem>("warningToolStripMenuItem").Checked = true;
                Assert.False(Control<ToolStripMenuItem>("cautionToolStripMenuItem").Checked);
                Assert.Equal(1, mcAfl.m_Form.getLabel().DangerLevel);
                Control<ToolStripMenuItem>("warningToolStripMenuItem").Checked = false;
                Assert.Equal(3, mcAfl.m_Form.getLabel().DangerLevel);
                Control<ToolStripMenuItem>("toolStripButtonShowCategory").Checked = true;
                Assert.Equal(1, mcAfl.m_Form.getLabel().ShowCategory);
                Assert.True(mc.SaveRecord());
                mc.SetMode(DisplayMode.Display);
                // The header level and the category flag are saved as integer columns, which is
                // why Scalar returns longs here.
                Assert.Equal(3L, db.Scalar("SELECT danger_level FROM equipment WHERE equipmentid = 'A-1'"));
                Assert.Equal(1L, db.Scalar("SELECT show_category FROM equipment WHERE equipmentid = 'A-1'"));
            }
        }

        /// <summary>
        /// Samples every second pixel in both directions, so it sees a quarter of the image. A
        /// pixel counts when it is not fully transparent and any channel is below 200. In a 100 by
        /// 100 image, 2500 pixels are looked at, and pure white or light grey at (200,200,200) adds
        /// nothing. The total is a sampled figure, used only as zero or more than zero.
        /// </summary>
        internal static int CountInk(Bitmap b)
        {
            int ink = 0;
            for (int x = 0; x < b.Width; x += 2)
                for (int y = 0; y < b.Height; y += 2)
                {
                    Color c = b.GetPixel(x, y);
                    if (c.A > 0 && (c.R < 200 || c.G < 200 || c.B < 200)) ink++;
                }
            return ink;
        }
    }
}

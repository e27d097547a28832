/*
 * Drives the Arc Flash import wizard as a user would, against a temporary database, reaching its
 * private handlers, fields and background worker by reflection through Priv, and closing the modal
 * dialogs it opens through Dialogs. OpenWizard points a data source at a file and loads it. Map
 * fills the mapping boxes. Two clicks of btnNextTab_Click go to review and then start the
 * conversion, which Pump waits out before dgvImported is read. btnFinish_Click then commits, and
 * each test checks the outcome with SQL run on the database file.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using oblavia.ArcFlash;
using Xunit;

namespace oblavia.Tests.ArcFlash
{
    /// <summary>The import wizard driven as a user would, on files the test writes.</summary>
    [Collection("ArcFlash")]
    public class ArcFlashImportTests
    {
        /// <summary>
        /// Runs the message loop until done returns true, and fails the test after 30 seconds; the
        /// 10 ms sleep keeps the loop from spinning.
        /// </summary>
        static void Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                // The worker's completion and the wizard's handlers run on this thread, so
                // messages must be pumped for done ever to turn true.
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        static void Click(object form, string handler)
        {
            // A null sender and empty args match the (sender, e) handlers, since Priv.Call picks
            // the method by name and argument count.
            Priv.Call(form, handler, null, EventArgs.Empty);
        }

        /// <summary>Opens the wizard on a data source whose file is set, loaded as the wizard loads it.</summary>
        static frmPickDataSource OpenWizard(mcArcFlash mc, cDataSource source, string file)
        {
            frmPickDataSource wizard = new frmPickDataSource();
            wizard.MainControl = mc;
            wizard.CurrentLanguage = "English";
            wizard.Show();
            // Setting the path directly takes the place of PickDataSource, so no file dialog
            // opens.
            typeof(cDataSource).GetProperty("DataSource").SetValue(source, file);
            Priv.Set(wizard, "m_DataSource", source);
            // The first row is read as column names, which the header rows of these test files
            // need.
            Priv.Set(wizard, "m_LoadThreadColumnHeaders", true);
            Priv.Call(wizard, "LoadData");
            return wizard;
        }

        static void Map(frmPickDataSource wizard, string box, string column)
        {
            Control c = Priv.Get<Control>(wizard, box);
            // A mapping box names its source column in square brackets, e.g. "[Energy]".
            c.Text = "[" + column + "]";
        }

        /// <summary>Maps the two columns, runs the conversion and commits; no conflicts expected.</summary>
        static int ImportWithoutConflicts(frmPickDataSource wizard, string idColumn, string energyColumn)
        {
            Map(wizard, "txtEquipmentid", idColumn);
            Map(wizard, "txtRating", energyColumn);
            // The first click goes to review; the second starts the conversion on bgwConvertAfl.
            Click(wizard, "btnNextTab_Click");
            Click(wizard, "btnNextTab_Click");
            Pump(() => !Priv.Get<BackgroundWorker>(wizard, "bgwConvertAfl").IsBusy);
            // One more pass handles any messages posted as the worker finished, before the grid is
            // read.
            Application.DoEvents();
            // An empty grid means no row is left waiting for a conflict choice.
            Assert.Equal(0, Priv.Get<DataGridView>(wizard, "dgvImported").Rows.Count);
            Click(wizard, "btnFinish_Click");
            // A successful commit closes the wizard with OK.
            Pump(() => wizard.DialogResult == DialogResult.OK);
            int count = wizard.CommitRecordCount;
            wizard.Dispose();
            return count;
        }

        [Fact]
        public void ImportsXlsWorkbook()
        {
            using (AflTestDb db = new AflTestDb(new object[] { "A-1", "North", 0 }))
            {
                mcArcFlash mc = db.Open();
                // CodeBase is a URI, so it is turned into a local path to find Data/parts.xls
                // beside the test assembly.
                string xls = Path.Combine(Path.GetDirectoryName(new Uri(typeof(ArcFlashImportTests).Assembly.CodeBase).LocalPath), "Data", "parts.xls");
                frmPickDataSource wizard = OpenWizard(mc, new cXLSReader(), xls);
                Assert.Equal(2, ImportWithoutConflicts(wizard, "equipmentid", "incident_energy"));
                Assert.Equal("8.5", db.Scalar("SELECT incident_energy FROM equipment WHERE equipmentid = 'MCC-1'"));
                Assert.Equal(1L, db.Scalar("SELECT COUNT(*) FROM equipment WHERE equipmentid = 'PNL-2'"));
            }
        }

        [Fact]
        public void ImportsOdbcSource()
        {
            using (AflTestDb db = new AflTestDb(new object[] { "A-1", "North", 0 }))
            {
                // Builds a one-row SQLite database that the wizard then reads over ODBC, using the
                // SQLite3 driver named in the connection string.
                string source = Path.Combine(db.Dir, "study.db");
                DBManager.cDBManager study = new DBManager.cDBManager("Sqlite", "Data Source=" + source);
                study.NonQuery("CREATE TABLE buses (bus TEXT, energy TEXT)");
                study.ParameterizedQuery("INSERT INTO buses (bus, energy) VALUES (?, ?)", null, new object[] { "SWGR-1", "25" });
                study.Disconnect();
                mcArcFlash mc = db.Open();
                frmPickDataSource wizard = OpenWizard(mc, new oblavia.Odbc.OdbcDataImporter(), "Driver=SQLite3;Database=" + source + ";");
                Assert.Equal(1, ImportWithoutConflicts(wizard, "bus", "energy"));
                Assert.Equal("25", db.Scalar("SELECT incident_energy FROM equipment WHERE equipmentid = 'SWGR-1'"));
            }
        }

        [Fact]
        public void CancelAtTheFirstStepClosesTheWizard()
        {
            using (AflTestDb db = new AflTestDb(new object[] { "A-1", "North", 0 }))
            {
                mcArcFlash mc = db.Open();
                Type shown = null;
                // The import button opens the wizard modally; answering Cancel closes it, and
                // shown records which form appeared.
                Dialogs.Answer(() => Click(mcAfl.m_Form, "btnImportData_Click"), f => { shown = f.GetType(); return DialogResult.Cancel; });
                Assert.Equal(typeof(frmPickDataSource), shown);
            }
        }

        [Fact]
        public void ImportsCsvResolvingConflicts()
        {
            // A-1, B-1 and B-2 already exist, so those CSV rows conflict with the database; the
            // CSV also has a blank ID and a second IMP-1.
            using (AflTestDb db = new AflTestDb(new object[] { "A-1", "North", 0 }, new object[] { "B-1", "North", 0 }, new object[] { "B-2", "North", 0 }))
            {
                string csv = Path.Combine(db.Dir, "import.csv");
                File.WriteAllLines(csv, new[]
                {
                    "Equipment,Project,Volts,Energy,Assessed,HardHat",
                    "IMP-1,Plant,480,8,2024-01-15,x",
                    ",Plant,208,4,2024-01-15,",
                    "IMP-1,Plant,120,2,2024-01-15,",
                    "A-1,Plant,600,12,2024-01-15,x",
                    "B-1,Plant,240,3,2024-01-15,",
                    "B-2,Plant,277,5,2024-01-15,",
                });
                mcArcFlash mc = db.Open();
                frmPickDataSource wizard = OpenWizard(mc, new cCSVReader(), csv);
                // Six data rows: the header row is not counted.
                Assert.Equal(6, ((cDataSource)Priv.Get<cDataSource>(wizard, "m_DataSource")).Data.Rows.Count);

                Map(wizard, "txtEquipmentid", "Equipment");
                Map(wizard, "txtProject", "Project");
                Map(wizard, "txtVac", "Volts");
                Map(wizard, "txtRating", "Energy");
                Map(wizard, "dtpDate", "Assessed");
                // The HardHat box sits inside panel pPPE and is found there by name.
                Priv.Get<Panel>(wizard, "pPPE").Controls["txtHardHat"].Text = "[HardHat]";

                // Date Format: a lone H reads no date, so OK stays off; a fitting format is taken.
                bool? loneLetterFits = null;
                Dialogs.Answer(() => Click(wizard, "btnDateFormat_Click"), f =>
                {
                    TextBox formats = Priv.Get<TextBox>(f, "txtFormats");
                    // If setting the text throws, loneLetterFits stays null and the assertion
                    // below fails.
                    try { formats.Text = "H"; loneLetterFits = Priv.Get<Button>(f, "btnOK").Enabled; } catch (FormatException) { }
                    formats.Text = "yyyy-MM-dd";
                    return DialogResult.OK;
                });
                Assert.Equal(false, loneLetterFits);
                // The chosen format is kept as a one-element array.
                Assert.Equal(new[] { "yyyy-MM-dd" }, Priv.Get<string[]>(wizard, "m_DateFormat"));

                // Review, then Conflicts: the conversion asks for the missing and the repeated ID.
                Click(wizard, "btnNextTab_Click");
                Dialogs.Answer(() =>
                {
                    Click(wizard, "btnNextTab_Click");
                    Pump(() => !Priv.Get<BackgroundWorker>(wizard, "bgwConvertAfl").IsBusy);
                    Application.DoEvents();
                }, f =>
                {
                    // Every dialog other than a conflict is simply accepted.
                    if (!(f is frmImportConflict)) return DialogResult.OK;
                    TextBox value = Priv.Get<TextBox>(f, "txtValue");
                    // The blank-ID row comes with an empty value and is renamed IMP-3; the
                    // repeated IMP-1 gets Cancel, so that row (120 V) is dropped, as the 480 V
                    // check below confirms.
                    if (value.Text == string.Empty) { value.Text = "IMP-3"; return DialogResult.OK; }
                    return DialogResult.Cancel;
                });

                // A-1, B-1 and B-2 are in the database: overwrite, rename and ignore them.
                DataGridView imported = Priv.Get<DataGridView>(wizard, "dgvImported");
                // Only the three database conflicts are left after the conversion.
                Assert.Equal(3, imported.Rows.Count);
                Func<string, DataGridViewRow> row = id =>
                {
                    foreach (DataGridViewRow r in imported.Rows)
                        if ((string)r.Cells["equipmentid"].Value == id) return r;
                    throw new InvalidOperationException(id);
                };
                // Clearing the selection first makes each button act on exactly one row.
                imported.ClearSelection();
                row("A-1").Selected = true;
                Click(wizard, "btnOverwrite_Click");
                imported.ClearSelection();
                row("B-1").Selected = true;
                Dialogs.Answer(() => Click(wizard, "btnRename_Click"), f =>
                {
                    Priv.Get<TextBox>(f, "txtValue").Text = "B-9";
                    return DialogResult.OK;
                });
                imported.ClearSelection();
                row("B-2").Selected = true;
                Click(wizard, "btnIgnore_Click");
                // Overwrite, rename and ignore each take their row off the grid.
                Assert.Equal(0, imported.Rows.Count);

                Click(wizard, "btnFinish_Click");
                Pump(() => wizard.DialogResult == DialogResult.OK);
                // Four records are written: IMP-1, IMP-3, B-9 and A-1 overwritten; B-2 is ignored.
                Assert.Equal(4, wizard.CommitRecordCount);
                wizard.Dispose();

                // Three seeded rows plus IMP-1, IMP-3 and B-9 make six; A-1 is replaced in place.
                Assert.Equal(6L, db.Scalar("SELECT COUNT(*) FROM equipment"));
                Assert.Equal("480", db.Scalar("SELECT vac FROM equipment WHERE equipmentid = 'IMP-1'"));
                Assert.Equal("208", db.Scalar("SELECT vac FROM equipment WHERE equipmentid = 'IMP-3'"));
                Assert.Equal("600", db.Scalar("SELECT vac FROM equipment WHERE equipmentid = 'A-1'"));
                Assert.Equal("240", db.Scalar("SELECT vac FROM equipment WHERE equipmentid = 'B-9'"));
                // The ignored B-2 keeps its seeded project.
                Assert.Equal("North", db.Scalar("SELECT project FROM equipment WHERE equipmentid = 'B-2'"));
                // Only IMP-1 and A-1 had an x under HardHat, so there are two links.
                Assert.Equal(2L, db.Scalar("SELECT COUNT(*) FROM equipment_ppe ep JOIN ppe p ON p.ppe_id = ep.ppe_id WHERE p.ppe_name = 'HardHat'"));
            }
        }

        /// <summary>Opens the wizard on a CSV of Equipment, Volts and HardHat columns and runs the conversion.</summary>
        static frmPickDataSource ConvertCsv(AflTestDb db, mcArcFlash mc, params string[] rows)
        {
            string csv = Path.Combine(db.Dir, "import.csv");
            File.WriteAllLines(csv, new[] { "Equipment,Volts,HardHat" }.Concat(rows).ToArray());
            frmPickDataSource wizard = OpenWizard(mc, new cCSVReader(), csv);
            Map(wizard, "txtEquipmentid", "Equipment");
            Map(wizard, "txtVac", "Volts");
            Priv.Get<Panel>(wizard, "pPPE").Controls["txtHardHat"].Text = "[HardHat]";
            Click(wizard, "btnNextTab_Click");
            Dialogs.Answer(() =>
            {
                Click(wizard, "btnNextTab_Click");
                Pump(() => !Priv.Get<BackgroundWorker>(wizard, "bgwConvertAfl").IsBusy);
                Application.DoEvents();
            }, f => DialogResult.OK);
            return wizard;
        }

        [Fact]
        public void OverwriteAndLinksMatchTheIdExactly()
        {
            // % and _ are plain characters of an id: overwriting A%1 leaves AB1, and the new C_1
            // gets its own PPE link, not C-1's.
            using (AflTestDb db = new AflTestDb(new object[] { "A%1", "North", 0 }, new object[] { "AB1", "North", 0 }, new object[] { "C-1", "North", 0 }))
            {
                mcArcFlash mc = db.Open();
                frmPickDataSource wizard = ConvertCsv(db, mc, "A%1,600,", "C_1,480,x");
                DataGridView imported = Priv.Get<DataGridView>(wizard, "dgvImported");
                // Only A%1 conflicts; C_1 is new.
                Assert.Equal(1, imported.Rows.Count);
                imported.Rows[0].Selected = true;
                Click(wizard, "btnOverwrite_Click");
                Click(wizard, "btnFinish_Click");
                Pump(() => wizard.DialogResult == DialogResult.OK);
                wizard.Dispose();

                Assert.Equal("600", db.Scalar("SELECT vac FROM equipment WHERE equipmentid = 'A%1'"));
                Assert.Equal(1L, db.Scalar("SELECT COUNT(*) FROM equipment WHERE equipmentid = 'AB1'"));
                // Exactly one PPE link exists, and it points to C_1.
                Assert.Equal("C_1", db.Scalar("SELECT e.equipmentid FROM equipment_ppe ep JOIN equipment e ON e.equipment_id = ep.equipment_id"));
            }
        }

        [Fact]
        public void FailedCommitLeavesTheDatabaseAsItWas()
        {
            using (AflTestDb db = new AflTestDb(new object[] { "A-1", "North", 0 }))
            {
                mcArcFlash mc = db.Open();
                frmPickDataSource wizard = ConvertCsv(db, mc, "IMP-1,480,", "IMP-2,208,");
                // Another user adds IMP-2 before the commit, so its insert fails after IMP-1's.
                db.Scalar("INSERT INTO equipment (equipmentid) VALUES ('IMP-2')");
                Dialogs.Answer(() =>
                {
                    Click(wizard, "btnFinish_Click");
                    // A failed commit ends the wizard with Cancel, after its message is accepted.
                    Pump(() => wizard.DialogResult == DialogResult.Cancel);
                }, f => DialogResult.OK);
                // Zero, even though IMP-1's insert came before the failure, because the whole
                // commit was undone.
                Assert.Equal(0, wizard.CommitRecordCount);
                wizard.Dispose();

                // The module's own connection sees no IMP-1 either, and its next write is saved.
                Assert.Equal(0L, mc.AflDataManager.ScalarQuery("SELECT COUNT(*) FROM equipment WHERE equipmentid = 'IMP-1'"));
                // The write must reach the file, so the module's connection was left usable after
                // the failed commit.
                mc.AflDataManager.NonQuery("UPDATE equipment SET vac = '600' WHERE equipmentid = 'A-1'");
                Assert.Equal("600", db.Scalar("SELECT vac FROM equipment WHERE equipmentid = 'A-1'"));
            }
        }
    }
}

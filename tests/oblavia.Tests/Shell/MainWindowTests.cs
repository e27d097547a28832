/*
 * Tests how frmMain handles a loaded module: which menu commands are enabled, whether the module
 * may refuse to close, and the File menu's list of recent databases. Each fake module is
 * registered in main.Modules under a display name through a cModule built from its type, and is
 * then started with LoadModule. The tests read the module's state through static fields, because
 * frmMain creates the module instance itself. The saved ilsLastModule setting, which LoadModule is
 * expected to overwrite, is restored in finally.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using oblavia.DraleZo;
using Xunit;

namespace oblavia.Tests.Shell
{
    // The tests that save the program's settings run one at a time (the settings file is shared).
    [Collection("Shell settings")]
    public class MainWindowTests
    {
        /// <summary>
        /// Fake module whose functionality table marks Print and Cut as available and PrintAll as
        /// unavailable. Its Close returns false while Refuse is set, so the test can check that a
        /// refusal keeps the module loaded.
        /// </summary>
        public class Module : FakeMainControl
        {
            /// <summary>
            /// Static, so the test can set it without holding the instance that frmMain creates.
            /// Because it outlives the test, the finally block resets it.
            /// </summary>
            public static bool Refuse;
            public override bool Close() { return !Refuse; }
            public override Hashtable GetFunctionalityList()
            {
                Hashtable h = new Hashtable();
                h.Add("Print", true);
                h.Add("PrintAll", false);
                h.Add("Cut", true);
                return h;
            }
        }

        public class DbModule : FakeMainControl
        {
            public static string Opened;
            public override bool SetDatabaseFile(string file) { Opened = file; return true; }
            /// <summary>
            /// The history is listed newest first. Its first entry matches DatabaseFile, so that
            /// menu entry is expected to be checked.
            /// </summary>
            public override string[] DatabaseHistory { get { return new string[] { "/data/b.db", "/data/a.db" }; } }
            public override string DatabaseFile { get { return "/data/b.db"; } }
            public override Hashtable GetFunctionalityList()
            {
                Hashtable h = new Hashtable();
                // The module lists only this key, and the test expects it to enable Open Database
                // on the File menu.
                h.Add("SetDatabaseFile", true);
                return h;
            }
        }

        /// <summary>
        /// Finds a menu entry by its designer names, "menuStrip1", then the top-level menu, then
        /// the entry. A wrong name yields null and then a NullReferenceException.
        /// </summary>
        private static ToolStripItem Item(Form form, string menu, string item)
        {
            MenuStrip ms = (MenuStrip)form.Controls["menuStrip1"];
            return ((ToolStripMenuItem)ms.Items[menu]).DropDownItems[item];
        }

        [Fact]
        public void CommandsFollowTheModuleAndItsCloseIsAsked()
        {
            DraleZo.Properties.Settings settings = DraleZo.Properties.Settings.Default;
            // Keeps the stored value, because loading a module writes its name into ilsLastModule.
            string last = settings.ilsLastModule;
            using (frmMain main = new frmMain(new string[0]))
            {
                try
                {
                    main.Modules["Test Module"] = new cModule("Test Module", new Bitmap(64, 64), typeof(Module));
                    // With no module loaded, commands start disabled.
                    Assert.False(Item(main, "editToolStripMenuItem", "cutToolStripMenuItem").Enabled);

                    main.LoadModule("Test Module");
                    Assert.Equal("Test Module", settings.ilsLastModule);
                    Assert.True(Item(main, "printMenuToolStripMenuItem", "printToolStripMenuItem").Enabled);
                    Assert.False(Item(main, "printMenuToolStripMenuItem", "printAllToolStripMenuItem").Enabled);
                    Assert.True(Item(main, "editToolStripMenuItem", "cutToolStripMenuItem").Enabled);
                    // a key the module does not list leaves its command off
                    Assert.False(Item(main, "editToolStripMenuItem", "copyToolStripMenuItem").Enabled);

                    // a module that refuses to close stays
                    Module.Refuse = true;
                    // CloseModule passes on the module's false, and MainControl still holds the
                    // module.
                    Assert.False(main.CloseModule());
                    Assert.NotNull(main.MainControl);

                    Module.Refuse = false;
                    // Once Close agrees, the module is dropped and its commands are disabled
                    // again.
                    Assert.True(main.CloseModule());
                    Assert.Null(main.MainControl);
                    Assert.False(Item(main, "printMenuToolStripMenuItem", "printToolStripMenuItem").Enabled);
                }
                finally
                {
                    Module.Refuse = false;
                    // Writes the earlier last-module name back and saves it, so the shared
                    // settings file ends as it began.
                    settings.ilsLastModule = last;
                    settings.SaveMono();
                }
            }
        }

        [Fact]
        public void RecentDatabasesComeFromTheModuleHistoryAndReopen()
        {
            DraleZo.Properties.Settings settings = DraleZo.Properties.Settings.Default;
            string last = settings.ilsLastModule;
            using (frmMain main = new frmMain(new string[0]))
            {
                try
                {
                    main.Modules["Db Module"] = new cModule("Db Module", new Bitmap(64, 64), typeof(DbModule));
                    Assert.False(Item(main, "fileToolStripMenuItem", "openDatabaseToolStripMenuItem").Enabled);
                    main.LoadModule("Db Module");
                    Assert.True(Item(main, "fileToolStripMenuItem", "openDatabaseToolStripMenuItem").Enabled);

                    // the File menu fills the history when it opens; a click reopens that database
                    ToolStripMenuItem file = (ToolStripMenuItem)((MenuStrip)main.Controls["menuStrip1"]).Items["fileToolStripMenuItem"];
                    // Opening the drop-down is what fills the recent list, so it is shown and then
                    // hidden again before the list is read.
                    file.ShowDropDown();
                    ToolStripMenuItem recent = (ToolStripMenuItem)file.DropDownItems["recentDatabasesToolStripMenuItem"];
                    file.HideDropDown();
                    // Two entries, one for each path in DbModule.DatabaseHistory.
                    Assert.Equal(2, recent.DropDownItems.Count);
                    Assert.True(((ToolStripMenuItem)recent.DropDownItems[0]).Checked);
                    // Clicking the second entry passes "/data/a.db" to the module's
                    // SetDatabaseFile, which records it in Opened.
                    recent.DropDownItems[1].PerformClick();
                    Assert.Equal("/data/a.db", DbModule.Opened);

                    // OpenDatabase hands the path to the module and returns the module's true.
                    Assert.True(main.OpenDatabase("/data/c.db"));
                    Assert.Equal("/data/c.db", DbModule.Opened);
                    main.CloseModule();
                }
                finally
                {
                    settings.ilsLastModule = last;
                    settings.SaveMono();
                }
            }
        }
    }
}

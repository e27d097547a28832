/*
 * Hosts the chosen module inside the main window and routes the window's commands to it. The
 * constructor collects every menu and toolbar item tagged with a functionality key, subscribes to
 * the static status events of MainControlBase, and builds the module table from the modules
 * folder. When the window is first shown, it reopens the last module or shows the picker;
 * LoadModule then creates the module through cModule and takes its MainForm in as an MDI child.
 * updateCommands must run after every module or database change, because it re-enables the
 * commands from the module's functionality list. The current module is closed before another
 * loads, and also before the window closes.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

#endregion

namespace oblavia.DraleZo
{
    /// <summary>
    /// The main window: an MDI container hosting one module at a time. The module's MainForm is
    /// the MDI child, so its menu merges into menuStrip1; the commands call the module's
    /// IMainControl members and are enabled by its GetFunctionalityList().
    /// </summary>
    public partial class frmMain : Form
    {
        #region Variables

        /// <summary>
        /// The one message WndProc intercepts, so the module is asked before the window begins
        /// closing.
        /// </summary>
        private const int WM_CLOSE = 0x0010;

        /// <summary>
        /// Replaced by an empty array after the first successful load, so a module picked later
        /// does not reopen the file named on the command line.
        /// </summary>
        private string[] m_Args;											// program arguments, handed to the module
        private Hashtable m_Modules;										// module name → cModule
        private IMainControl m_MainControl = null;							// the module shown
        /// <summary>
        /// Filled only in the constructor, so the recent-database entries added later carry string
        /// tags but are never enabled or disabled by updateCommands.
        /// </summary>
        private List<ToolStripItem> m_Commands = new List<ToolStripItem>();	// items whose Tag is a functionality key
        /// <summary>
        /// Kept in fields so the very same delegates can be removed from the static events in
        /// frmMain_FormClosed; a static event still holding them would keep this form reachable.
        /// </summary>
        private MainControlBase.ModuleStatusHandler m_StatusHandler;
        private MainControlBase.ModuleStatusHandler m_RecordCountHandler;

        #endregion

        #region Constructors

        public frmMain(string[] args)
        {
            InitializeComponent();
            // A null argument array becomes empty, so module creation never receives null.
            m_Args = args ?? new string[0];
            try
            {
                // A failure to load the icon is ignored and the form keeps its default icon.
                this.Icon = Properties.MainAppResources.icon;
            }
            catch (Exception)
            {
            }

            // Mono sizes a tool strip text box to its text, which leaves an empty search box no width
            tstbSearch.TextBox.MinimumSize = new System.Drawing.Size(180, 0);
            // Recurses into drop-downs; a menu item and a toolbar button with the same key are
            // both tracked and switch together.
            collectCommands(menuStrip1.Items);
            collectCommands(toolStrip1.Items);

            // the status strip follows whatever module reports
            m_StatusHandler = new MainControlBase.ModuleStatusHandler(module_SetStatus);
            m_RecordCountHandler = new MainControlBase.ModuleStatusHandler(module_SetRecordCount);
            // Subscribed before any module exists, so whichever module reports through
            // MainControlBase updates this window's status strip.
            MainControlBase.SetStatus += m_StatusHandler;
            MainControlBase.SetRecordCount += m_RecordCountHandler;

            // Gives an empty table when the folder is missing, in which case the picker has
            // nothing to offer.
            m_Modules = cModule.FindModules(ModulesPath);
            // No module is loaded yet, so every tagged command and the settings item start
            // disabled.
            updateCommands();
        }

        #endregion

        #region Properties

        /// <summary>the folder the modules are loaded from</summary>
        public static string ModulesPath
        {
            // The same folder Program.ResolveFromModules uses to resolve assemblies that modules
            // depend on.
            get { return Path.Combine(Application.StartupPath, "modules"); }
        }

        /// <summary>module name → cModule, as found in the modules folder</summary>
        public Hashtable Modules
        {
            get { return m_Modules; }
        }

        /// <summary>the module shown, or null</summary>
        public IMainControl MainControl
        {
            get { return m_MainControl; }
        }

        #endregion

        #region Modules

        /// <summary>
        /// shows the module picker; returns the chosen module name, or null when cancelled
        /// </summary>
        private string pickModule()
        {
            // The picker is disposed once its choice has been read.
            using (frmSplash splash = new frmSplash(m_Modules))
            {
                // Only a name present in the table is returned, so LoadModule's lookup finds a
                // cModule.
                if (splash.ShowDialog(this) == DialogResult.OK && m_Modules.ContainsKey(splash.ModuleName))
                {
                    return splash.ModuleName;
                }
            }
            return null;
        }

        /// <summary>
        /// asks the module shown to close; false when it refused
        /// </summary>
        public bool CloseModule()
        {
            if (m_MainControl != null)
            {
                // A false result leaves the module loaded and shown, and the caller gets false.
                if (!m_MainControl.Close())
                {
                    return false;
                }
                moduleClosed();
            }
            return true;
        }

        /// <summary>
        /// no module is shown any more
        /// </summary>
        private void moduleClosed()
        {
            // Cleared first, so updateCommands sees no module; if the module's Close also closes
            // its form, moduleForm_FormClosed may run this too, and repeating these resets changes
            // nothing.
            m_MainControl = null;
            tsslModule.Text = string.Empty;
            tsslModule.Image = null;
            tsslRecord.Text = string.Empty;
            this.Text = "DraleZo";
            updateCommands();
        }

        /// <summary>
        /// creates the named module and shows its main form inside this window
        /// </summary>
        public void LoadModule(string name)
        {
            // The caller must pass a key from m_Modules, because a missing key yields null here.
            cModule module = (cModule)m_Modules[name];
            Cursor = Cursors.WaitCursor;
            try
            {
                // Create goes through reflection, so an exception from a module's Load method or
                // constructor arrives wrapped in a TargetInvocationException; it is unwrapped
                // below so the message names the real cause.
                m_MainControl = module.Create(m_Args);
            }
            catch (Exception ex)
            {
                if (ex is TargetInvocationException && ex.InnerException != null)
                    ex = ex.InnerException;
                MessageBox.Show(this, "The module " + name + " could not be started: " + ex.Message, "DraleZo",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                // m_MainControl keeps its old value; selectModule and frmMain_Shown reach here
                // with no module loaded, so after a failure none is shown.
                return;
            }
            finally
            {
                // Runs on both success and failure, including the early return above.
                Cursor = Cursors.Default;
            }
            // the arguments (a file to open) go to the first module only
            m_Args = new string[0];

            // frmMain_Shown reads this name on the next start to reopen the same module.
            DraleZo.Properties.Settings.Default.ilsLastModule = name;
            DraleZo.Properties.Settings.Default.SaveMono();

            Form form = m_MainControl.MainForm;
            if (form != null)
            {
                // As an MDI child its menu merges into the main one; maximized, it fills the
                // client area.
                form.MdiParent = this;
                form.WindowState = FormWindowState.Maximized;
                // Lets the window notice when the module's form is closed by the module or the
                // user rather than through CloseModule.
                form.FormClosed += new FormClosedEventHandler(moduleForm_FormClosed);
                form.Show();
            }
            // A module may supply its own name and icon; where it returns null, the name and icon
            // from the picker's table are used.
            tsslModule.Text = m_MainControl.ModuleName ?? name;
            tsslModule.Image = m_MainControl.ModuleIcon ?? module.Icon;
            this.Text = "DraleZo - " + tsslModule.Text;
            updateCommands();
        }

        /// <summary>
        /// the picker, then the module chosen; the module shown closes first
        /// </summary>
        private void selectModule()
        {
            // The picker comes first, so cancelling it keeps the current module; if that module
            // refuses to close, the chosen one is not loaded.
            string name = pickModule();
            if (name != null && CloseModule())
            {
                LoadModule(name);
            }
        }

        private void moduleForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // the module's window was closed on its own
            if (m_MainControl != null && m_MainControl.MainForm == sender)
            {
                moduleClosed();
            }
        }

        #endregion

        #region Commands

        private void collectCommands(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                // The string tag is the key looked up in the module's functionality list.
                if (item.Tag is string)
                    m_Commands.Add(item);
                if (item is ToolStripMenuItem)
                    collectCommands(((ToolStripMenuItem)item).DropDownItems);
            }
        }

        /// <summary>
        /// enables each command by its key in the module's functionality list
        /// </summary>
        private void updateCommands()
        {
            // With no module the table is null, and every tracked command is disabled.
            Hashtable functions = (m_MainControl != null) ? m_MainControl.GetFunctionalityList() : null;
            foreach (ToolStripItem item in m_Commands)
            {
                // An item is enabled only when the module maps its tag to a boxed true; a missing
                // key, false, or a non-bool value leaves it disabled.
                item.Enabled = functions != null && functions[item.Tag] is bool && (bool)functions[item.Tag];
            }
            // die-cut sheets print through frmPrintSheet, which needs the module's die
            printDieCutSheetsToolStripMenuItem.Enabled &= m_MainControl is IPrintDieCutSheets;
            // Settings depends only on a module being loaded, not on the functionality list.
            settingsToolStripMenuItem.Enabled = m_MainControl != null;

            // Rebuilt on every update; the first type is selected so that a search has a type to
            // pass.
            tscbSearchType.Items.Clear();
            if (m_MainControl != null && m_MainControl.SearchTypes != null)
            {
                tscbSearchType.Items.AddRange(m_MainControl.SearchTypes);
                if (tscbSearchType.Items.Count > 0)
                    tscbSearchType.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// These handlers call the module directly, relying on updateCommands having disabled the
        /// tagged items while no module is loaded.
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e) { m_MainControl.OpenRecord(); }
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // a saved new or edited record goes back to display, in modules that have those modes
            if (m_MainControl.SaveRecord() && (newRecordToolStripMenuItem.Enabled || editRecordToolStripMenuItem.Enabled))
            {
                // Returning to Display only when New or Edit is offered limits this to modules
                // that have those modes.
                m_MainControl.SetMode(DisplayMode.Display);
            }
        }
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e) { m_MainControl.SaveRecordAs(); }
        private void selectModuleToolStripMenuItem_Click(object sender, EventArgs e) { selectModule(); }

        /// <summary>
        /// opens another database in the module; the commands follow the new database
        /// </summary>
        public bool OpenDatabase(string file)
        {
            Cursor = Cursors.WaitCursor;
            bool opened;
            try
            {
                // If SetDatabaseFile throws, the finally still restores the cursor and the
                // exception propagates to the caller.
                opened = m_MainControl.SetDatabaseFile(file);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            // Success shows the path and failure shows a message; the commands are refreshed
            // either way, because the module's functions can depend on the database.
            tsslStatus.Text = opened ? file : "The database " + file + " could not be opened.";
            updateCommands();
            return opened;
        }

        private void openDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Title = "Open Database";
                // The first entry limits the list to .db, .mdb and .sdf files; the second shows
                // all files.
                ofd.Filter = "Databases (*.db;*.mdb;*.sdf)|*.db;*.mdb;*.sdf|All files (*.*)|*.*";
                if (ofd.ShowDialog(this) == DialogResult.OK)
                {
                    OpenDatabase(ofd.FileName);
                }
            }
        }

        /// <summary>
        /// fills the recent databases from the module's history, the open one checked
        /// </summary>
        private void fileToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            recentDatabasesToolStripMenuItem.DropDownItems.Clear();
            // The history is read only while Open Database is enabled; with no history the submenu
            // stays empty and is disabled below.
            string[] history = openDatabaseToolStripMenuItem.Enabled ? m_MainControl.DatabaseHistory : null;
            if (history != null)
            {
                string current = m_MainControl.DatabaseFile;
                foreach (string file in history)
                {
                    // A single & would be taken as a mnemonic marker, so it is doubled for display
                    // while the Tag keeps the real path.
                    ToolStripMenuItem item = new ToolStripMenuItem(file.Replace("&", "&&"));
                    item.Tag = file;
                    // An exact string comparison, so a path written differently from DatabaseFile
                    // is left unchecked.
                    item.Checked = file == current;
                    item.Click += new EventHandler(recentDatabaseToolStripMenuItem_Click);
                    recentDatabasesToolStripMenuItem.DropDownItems.Add(item);
                }
            }
            recentDatabasesToolStripMenuItem.Enabled = recentDatabasesToolStripMenuItem.DropDownItems.Count > 0;
        }

        private void recentDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenDatabase((string)((ToolStripItem)sender).Tag);
        }
        private void exitToolStripMenuItem_Click(object sender, EventArgs e) { this.Close(); }

        private void undoToolStripMenuItem_Click(object sender, EventArgs e) { m_MainControl.Undo(); }
        private void redoToolStripMenuItem_Click(object sender, EventArgs e) { m_MainControl.Redo(); }
        private void cutToolStripMenuItem_Click(object sender, EventArgs e) { m_MainControl.Cut(); }
        private void copyToolStripMenuItem_Click(object sender, EventArgs e) { m_MainControl.Copy(); }
        private void pasteToolStripMenuItem_Click(object sender, EventArgs e) { m_MainControl.Paste(); }
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e) { m_MainControl.Delete(); }

        private void printToolStripMenuItem_Click(object sender, EventArgs e) { m_MainControl.Print(); }
        private void quickPrintToolStripMenuItem_Click(object sender, EventArgs e) { m_MainControl.QuickPrint(); }
        private void printPreviewToolStripMenuItem_Click(object sender, EventArgs e) { m_MainControl.PrintPreview(); }
        private void printSignToolStripMenuItem_Click(object sender, EventArgs e) { m_MainControl.PrintSign(); }
        private void printAllToolStripMenuItem_Click(object sender, EventArgs e) { m_MainControl.PrintAll(); }
        private void printSelectionToolStripMenuItem_Click(object sender, EventArgs e) { m_MainControl.PrintSelection(); }
        private void printCustomToolStripMenuItem_Click(object sender, EventArgs e) { m_MainControl.PrintCustom(); }
        private void pageSetupToolStripMenuItem_Click(object sender, EventArgs e) { m_MainControl.PageSetup(); }

        private void printDieCutSheetsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // the die sheet layouts shipped beside the program
            using (frmPrintSheet ps = new frmPrintSheet(DieSheetCollection.Load()))
            {
                // The cast holds because updateCommands enables this item only when the module
                // implements IPrintDieCutSheets.
                ps.Module = (IPrintDieCutSheets)m_MainControl;
                ps.ShowDialog(this);
            }
        }

        private void printSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (frmPrintSettings ps = new frmPrintSettings(m_MainControl))
            {
                ps.ShowDialog(this);
            }
        }

        private void firstRecordToolStripMenuItem_Click(object sender, EventArgs e) { m_MainControl.GoToFirstRecord(); }
        private void previousRecordToolStripMenuItem_Click(object sender, EventArgs e) { m_MainControl.GoToPreviousRecord(); }
        private void nextRecordToolStripMenuItem_Click(object sender, EventArgs e) { m_MainControl.GoToNextRecord(); }
        private void lastRecordToolStripMenuItem_Click(object sender, EventArgs e) { m_MainControl.GoToLastRecord(); }
        private void newRecordToolStripMenuItem_Click(object sender, EventArgs e) { m_MainControl.SetMode(DisplayMode.New); }
        private void editRecordToolStripMenuItem_Click(object sender, EventArgs e) { m_MainControl.SetMode(DisplayMode.Edit); }
        private void deleteRecordToolStripMenuItem_Click(object sender, EventArgs e) { m_MainControl.DeleteRecord(); }

        private void searchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // An empty query moves the focus to the search box instead of searching.
            if (tstbSearch.Text.Length == 0)
            {
                tstbSearch.Focus();
                return;
            }
            string[] found = m_MainControl.SearchDatabase(tstbSearch.Text, tscbSearchType.Text);
            // A null result counts as zero found.
            tsslStatus.Text = ((found != null) ? found.Length : 0) + " found";
        }

        private void clearSearchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tstbSearch.Text = string.Empty;
            tsslStatus.Text = "Ready";
            m_MainControl.ClearSearchResults();
        }

        private void tstbSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter searches only while the search button is enabled; SuppressKeyPress stops the
            // KeyPress and KeyUp for that key.
            if (e.KeyCode == Keys.Enter && tsbSearch.Enabled)
            {
                e.SuppressKeyPress = true;
                searchToolStripMenuItem_Click(sender, e);
            }
        }

        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (frmSettings settings = new frmSettings(m_MainControl, null))
            {
                // Modules implementing IMainControlEx add their own tab to the settings dialog.
                if (m_MainControl is IMainControlEx)
                {
                    settings.AddSettingsTab(((IMainControlEx)m_MainControl).ModuleSettingsTab);
                }
                settings.ShowDialog(this);
            }
        }

        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (frmUpdate update = new frmUpdate())
            {
                bool available;
                try
                {
                    // Any exception from the check is reported as a failure to reach the server.
                    available = update.CheckNewUpdates();
                }
                catch (Exception)
                {
                    MessageBox.Show(this, "Could not connect with server.", "Update", MessageBoxButtons.OK);
                    return;
                }
                if (available)
                {
                    update.ShowDialog(this);
                }
                else
                {
                    MessageBox.Show(this, "No new updates at this time.", "Update", MessageBoxButtons.OK);
                }
            }
        }

        #endregion

        #region Status

        private void module_SetStatus(ModuleArgs ma)
        {
            // The status events can be raised off the UI thread; BeginInvoke queues the same
            // handler on the form's thread without waiting.
            if (InvokeRequired)
            {
                BeginInvoke(new MainControlBase.ModuleStatusHandler(module_SetStatus), ma);
                return;
            }
            tsslStatus.Text = ma.Status;
        }

        private void module_SetRecordCount(ModuleArgs ma)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MainControlBase.ModuleStatusHandler(module_SetRecordCount), ma);
                return;
            }
            // Index is zero-based: Index 2 and Total 5 show "Record 3 of 5", and Total 0 shows "No
            // records".
            tsslRecord.Text = (ma.Total > 0) ? "Record " + (ma.Index + 1) + " of " + ma.Total : "No records";
        }

        #endregion

        #region Form Events

        private void frmMain_Shown(object sender, EventArgs e)
        {
            // the last module opens by itself unless the picker is wanted or the module is gone
            string name = DraleZo.Properties.Settings.Default.ilsLastModule;
            // The picker appears when showSplash is set, when no last module is stored, or when
            // that module is no longer in the table.
            if (DraleZo.Properties.Settings.Default.showSplash || name == null || !m_Modules.ContainsKey(name))
            {
                name = pickModule();
            }
            // A cancelled picker leaves the window open with no module.
            if (name != null)
            {
                LoadModule(name);
            }
        }

        protected override void WndProc(ref Message m)
        {
            // The module is asked before the window starts closing, so it closes (and asks to
            // save) once, and a refusal keeps the program open.
            if (m.Msg == WM_CLOSE && !CloseModule())
            {
                // Skipping base.WndProc drops the close request entirely.
                return;
            }
            base.WndProc(ref m);
        }

        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removes the very delegates added in the constructor.
            MainControlBase.SetStatus -= m_StatusHandler;
            MainControlBase.SetRecordCount -= m_RecordCountHandler;
        }

        #endregion
    }
}

/*
 * Runs the main control for an equipment label module inside a host shell. It opens a database
 * from a file path or an ODBC connection string through an iAflDatabaseManager, then indexes the
 * equipment IDs into m_EquipmentIds on a background thread. Browsing, searching and printing all
 * work through that table's DefaultView: m_Filter and m_ProjectFilter build its RowFilter, and
 * m_RecordNumber is the zero-based position in it. Each full record is fetched by key and pushed
 * to the shared static form. A connection must open before anything else; the constructor throws
 * otherwise. Record reads poll until the index thread has stopped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using oblavia.Properties;
using afl = oblavia.ArcFlashLabel;

namespace oblavia
{
	public partial class mcAfl : MainControlBase, ImcAfl, IMainControl, IPrintDieCutSheets
    {
		/// <summary>
		/// Static, so every instance of this control shares one form. Record loads, saves and
		/// prints all go through it, and getRecord does nothing while it is null.
		/// </summary>
		public static frmAfl m_Form;
		private const string DB_NOT_FOUND = "Unable to find ArcFlash database!\nWould you like to search for it now?";
		private const string DB_ERR = "Database Error";
		private const string Q_PRINT_ALL = "Are you sure you want to print all ";
        private const string SEL_AFL = "Select equipment labels to print";
		private const string DB_CON_FAIL = "Failed to open connection to database";
		private const string RECORDEXISTS = "An entry with that name already exists, would you like to overwrite it?";

		protected string m_DBPath = "";
		/// <summary>
		/// Stays null until openConnection succeeds. Any reopen replaces it, disconnecting the old
		/// manager first if it is still connected.
		/// </summary>
		public iAflDatabaseManager m_AflDataManager = null;
		/// <summary>
		/// Filled by the manager's indexData, in the background after each connection and
		/// synchronously in ReIndexDB. Rows added by saveRecord have the shape {identity, equipment
		/// ID, project}, and Records reads columns 0 and 1 in that same order.
		/// </summary>
		protected DataTable m_EquipmentIds;
		protected Hashtable m_HTProjectSearch = new Hashtable();
		/// <summary>
		/// Passed to frmPickBox in PrintCustom, so the pick dialog can keep its selection state
		/// across calls.
		/// </summary>
		protected Hashtable m_HTLabelSelection = new Hashtable();
		/// <summary>
		/// Filled by LoadLanguage. It is cloned as the starting table for the language dialogs and
		/// passed to the writer in SaveLanguage.
		/// </summary>
		protected Hashtable m_HTStringTable = new Hashtable();
		/// <summary>
		/// Names that isDefaultLanguage protects from being overwritten or deleted. The comparison
		/// is exact and case-sensitive.
		/// </summary>
		protected internal List<String> m_DefaultLangs = new List<string>();
		private const string REQUIREDFIELDS = "Required Fields";
		private const string NOPRIMARYKEY = "Either the Equipment ID field or the Bus field must not be left blank";
		private const string RECORDCONFLICT = "Record Conflict";
		protected bool m_AccessEasyPower = false;
		private const string DEL_RECORD = "Are you sure you want to delete the record for ";
		private const string SEARCH_TYPE_EQID = "Equipment ID";
		private const string SEARCH_TYPE_PROJECT = "project";
		/// <summary>
		/// Row count from getDBCount, taken when the connection starts. RecordTotal reports it
		/// while indexing is still running.
		/// </summary>
		protected int m_RecordCount;
		protected Thread m_IndexThread;
		/// <summary>
		/// Zero-based position within the filtered, sorted DefaultView, not within Rows.
		/// RecordNumber adds one for display.
		/// </summary>
		protected int m_RecordNumber = 0;
		/// <summary>
		/// Backs both DisplaySymbols and HasImages, so setting HasImages changes what
		/// DisplaySymbols returns.
		/// </summary>
		private bool m_DisplaySymbols = false;
		/// <summary>
		/// Set only by a successful SaveRecord and cleared when a non-Display mode is entered.
		/// While it is set, SaveRecord returns true without writing and SetMode skips the save
		/// prompt.
		/// </summary>
		private bool m_Saved = false;
		private string m_ModName;
		protected Image m_ModuleIcon;
        private List<String> PPECategory1 = new List<string>();
		private List<String> PPECategory2 = new List<string>();
		private List<String> PPECategory3_4 = new List<string>();

        /// <summary>
        /// RowFilter fragments for the project search and the name search. Whichever fragments are
        /// non-empty are joined with AND, so the two searches narrow each other.
        /// </summary>
        private string m_ProjectFilter;
        private string m_Filter; 

        /// <summary>
        /// Loads the icon and default languages, resolves the module name, then opens the database.
        /// Opening leaves the data manager null if the user cancels; construction then fails with a
        /// DataException, which the shell reports as the module not starting.
        /// </summary>
        public mcAfl()
		{
            System.Reflection.Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
            m_ModuleIcon = Image.FromStream(a.GetManifestResourceStream("oblavia.Resources.arc-flash-label-icon-64x64.png"));
            m_DefaultLangs.Add("English");
            m_DefaultLangs.Add("Spanish (Mexico)");
            m_DefaultLangs.Add("French (Canada)");
			m_Saved = false;
            m_DBPath = DatabaseFile;
			string test = System.Reflection.Assembly.GetCallingAssembly().GetName().FullName;
            // The resource base name is built from the calling assembly's short name. If the
            // "modulename" string cannot be found there, GetString throws and the catch falls back
            // to that assembly name.
            System.Resources.ResourceManager r = new System.Resources.ResourceManager("oblavia." + System.Reflection.Assembly.GetCallingAssembly().GetName().Name + ".Properties.Resources", a);
            try
            {
                m_ModName = r.GetString("modulename");
            }
            catch
            {
                m_ModName = System.Reflection.Assembly.GetCallingAssembly().GetName().Name;
            }

            this.openConnection(m_DBPath);
			if (m_AflDataManager == null)
			{
				throw new DataException(DB_CON_FAIL);
			}
			// Runs only after a connection exists; the null check above guarantees it.
			m_AflDataManager.CreateCategories();
        }

		/// <summary>
		/// Virtual hooks for the stored path. Here the getter returns null, so DatabaseFile falls
		/// back to the default file, and the setter ignores its value.
		/// </summary>
		protected internal virtual String getDbPath() { return null; }
        protected internal virtual void setDbPath(String pth) { }

		private void InsertPPE(afl aflRecord)
		{
			m_AflDataManager.InsertPPE(aflRecord);
		} 

		public virtual string[] DatabaseHistory
		{
			get
			{
				// Returns a copy, so callers cannot reorder the stored history. Null means no
				// database has been recorded yet.
				if (this.DatabaseHistoryInternal == null) {
					return null;
				}
				var result = new string[this.DatabaseHistoryInternal.Count];
				this.DatabaseHistoryInternal.CopyTo(result, 0);
				return result;
			}
		}

		/// <summary>
		/// Keeps the history most-recent-first without duplicates, then saves the module settings.
		/// For example, [a, b, c] opening c gives index 2, so c is removed and reinserted to make
		/// [c, a, b]. Opening a again gives index 0 and leaves the list unchanged.
		/// </summary>
		protected internal virtual void UpdateDatabaseHistory(string dbPath)
		{
			if (this.DatabaseHistoryInternal == null)
			{
				this.DatabaseHistoryInternal = new DatabasePathCollection();
				this.DatabaseHistoryInternal.Add(dbPath);
			}
			else
			{
				int curIndex = this.DatabaseHistoryInternal.IndexOf(dbPath);
				if (curIndex != 0)
				{
					if (curIndex != -1)
					{
						this.DatabaseHistoryInternal.Remove(dbPath);
					}
					this.DatabaseHistoryInternal.Insert(0, dbPath);
				}
			}
			// Under Mono the settings are saved through SaveMono instead of the standard Save.
			if (MonoSupport.IsRunningOnMono) {
				ModuleSettings.SaveMono();
			} else {
				ModuleSettings.Save();
			}
		}
        #region EXTERNAL COMMANDS
        public bool SetDatabaseFile(String file)
		{
			// The old path is captured before anything changes, so any failure below can put it
			// back.
			String oldDb = getDbPath();
			try
			{
				this.setDbPath(file);
				iAflDatabaseManager previous = this.m_AflDataManager;
				this.openConnection(file);
				// Declining to look for a missing file leaves the previous database open.
				if (this.m_AflDataManager == previous)
				{
					throw new DataException();
				}
				this.m_AflDataManager.CreateCategories();
				m_Form.setMode(DisplayMode.Display);
				m_Form.RefreshForm();
				getRecord("First");
			}
			catch
			{
				// Restores the old path and reopens whatever DatabaseFile now resolves to: the
				// restored path or, if it is empty, the default file. The method then returns
				// false.
				this.setDbPath(oldDb);
				this.openConnection(this.DatabaseFile);
				this.m_AflDataManager.CreateCategories();
				return false;
			}
            return true;
        }

		public bool DeleteRecord()
		{
			bool success = false;

            // The prompt names the record by the label shown on the form.
            DialogResult res = MessageBox.Show(DEL_RECORD + RecordName + "?", ModuleName, MessageBoxButtons.YesNo);

            if (res == DialogResult.Yes)
            {
                success = deleteRecord(m_Form.EquipmentID);
                if (success)
                {
                    // On success the row at the current position is removed from the view too, so
                    // the cached index matches the database without a reindex.
                    this.m_EquipmentIds.DefaultView.Delete(this.m_RecordNumber);
                }
				m_Form.setProjectNames(this.Projects);
                // After the delete, the same index holds the following row. If there is none, the
                // previous row is shown instead, so deleting the last row steps back by one.
                if(!getRecord(this.m_RecordNumber))
                    getRecord("Prev");
			}
			return success;
		}

		public bool SaveRecord()
		{
			// A record already saved in this edit session is not written again.
			if (this.m_Saved)
			{
				return true;
			}

			bool success = false;
			if (m_Form.currentMode == DisplayMode.Edit)
			{
				// An empty Equipment ID on the form, or one that differs from the ID on the label
				// from getLabel, takes the insert path with a null key. Otherwise the row is
				// updated under the form's ID. Modes other than Edit and New leave success false.
				if (m_Form.EquipmentID == string.Empty || m_Form.getLabel().EquipmentID != m_Form.EquipmentID)
				{
					success = saveRecord(null, m_Form.getLabel());
				}
				else
				{
					success = saveRecord(m_Form.EquipmentID, m_Form.getLabel());
				}
			}
			else if (m_Form.currentMode == DisplayMode.New)
			{
				success = saveRecord(null, m_Form.getLabel());
			}
			this.m_Saved = success;
			return success;
		}

		public bool SaveRecordAs() { return false; }

		public virtual bool OpenRecord() { return false; }

		public bool SetMode(DisplayMode dm)
		{
			// Defaults to Yes, so the mode change goes ahead when no prompt is shown.
			DialogResult result = System.Windows.Forms.DialogResult.Yes;
			bool success = true;
			// Prompts only when there are unsaved edits outside Display mode. Yes saves first, No
			// goes on without saving, and Cancel or a failed save stops the change and returns
			// false.
			if (!this.m_Saved && m_Form.CurrentMode != DisplayMode.Display)
			{
				result = MessageBox.Show(Settings.Default.SAVE_CHANGES, ModuleName, MessageBoxButtons.YesNoCancel);
				if (result == System.Windows.Forms.DialogResult.Yes)
				{
					success = SaveRecord();
				}
			}

			if (success && result != System.Windows.Forms.DialogResult.Cancel)
			{
				// Leaving Edit or New for Display reloads the current record from the database,
				// which discards any unsaved form edits.
				if (dm == DisplayMode.Display && m_Form.CurrentMode != DisplayMode.Display)
				{
					getRecord(this.m_RecordNumber);
				}
				// Entering an editing mode clears the saved flag, so the next SaveRecord really
				// writes.
				if (dm != DisplayMode.Display)
				{
					this.m_Saved = false;
				}

				m_Form.setMode(dm);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Resets the position before filtering, so results start at the first match unless the
		/// label on screen survives the filter. An unknown search type returns null.
		/// </summary>
		public string[] SearchDatabase(string srchStr, string type)
		{
			this.m_RecordNumber = 0;

			if (type == SEARCH_TYPE_EQID)
			{
				return SearchByName(srchStr);
			}
			else if (type == SEARCH_TYPE_PROJECT)
			{
				return SearchByProject(srchStr);
			}

			return null;
		}

        public void SearchProject(string srchStr)
        {
            afl aflRec = afl.getBlank();
            int i = 0;
            // The pattern has no wildcards, so only an exact project name matches unless the text
            // holds its own LIKE wildcards. Quotes are doubled for the filter syntax; under Mono,
            // MonoSupport escapes the characters instead.
            m_ProjectFilter = string.Format("{0} LIKE '{1}'", "project", MonoSupport.IsRunningOnMono ? MonoSupport.EscapeCharsForRowFilter(srchStr) : srchStr.Replace("'", "''"));
            // Combines with any active name filter, so the view shows only rows that match both.
            if (string.IsNullOrEmpty(m_Filter))
            {
                this.m_EquipmentIds.DefaultView.RowFilter = string.Format("{0}", m_ProjectFilter);
            }
            else
            {
                this.m_EquipmentIds.DefaultView.RowFilter = string.Format("{0} AND {1}", this.m_Filter, m_ProjectFilter);
            }
            // Starts at the first row unless the label on screen is still in the filtered view. In
            // that case its position is kept, so a view of [A1, A2, B1] with A2 on screen gives
            // position 1.
            m_RecordNumber = 0;
            if (this.m_EquipmentIds.DefaultView.Count != 0)
            {
                foreach (DataRowView r in m_EquipmentIds.DefaultView)
                {
                    if (m_Form.CurrentLabel.EquipmentID == r[m_AflDataManager.equipmentid].ToString())
                    {
                        this.m_RecordNumber = i;
                        break;
                    }
                    i++;
                }
            }
            setRecordCount(m_EquipmentIds.DefaultView.Count, this.m_RecordNumber);

            if (this.m_EquipmentIds.DefaultView.Count != 0)
            {
                // The full record is fetched by its equipment_id key; the view row holds only the
                // indexed columns.
                Hashtable record = m_AflDataManager.SingleRowQueryHT(
                    m_AflDataManager.equipment,
                    m_AflDataManager.equipment_id,
                    "equals",
                    this.m_EquipmentIds.DefaultView[this.m_RecordNumber][m_AflDataManager.equipment_id]);
                if (record != null)
                {
                    fillLabelData(aflRec, record);
                    m_Form.setRecord(aflRec);
                    setRecordCount(m_EquipmentIds.DefaultView.Count, this.m_RecordNumber);
                }
            }
            else
            {
                // No project matched, so the form is blanked and the count shows zero.
                m_Form.setRecord(null);
                setRecordCount(0, 0);
            }
        }
		public void ClearSearchResults()
		{ 
			// Only when m_HTProjectSearch holds entries does this go through SearchByName with an
			// empty prefix, which matches every Equipment ID while keeping the project filter.
			if(m_HTProjectSearch.Count != 0)
				SearchByName("");
			else 
			{
				// Drops only the name filter. A project filter that is still active is reapplied
				// on its own.
				m_Filter = String.Empty;
				lock (this)
				{
					if (!string.IsNullOrEmpty(this.m_ProjectFilter))
					{
						this.m_EquipmentIds.DefaultView.RowFilter = this.m_ProjectFilter;
					}
					else
					{
						this.m_EquipmentIds.DefaultView.RowFilter = string.Empty;
					}
					// DataView.Find searches the sort column, so this sort on equipmentid is what
					// lets SearchByName and SearchByProject find the current label's position.
					this.m_EquipmentIds.DefaultView.Sort = "equipmentid ASC";
				}
				m_RecordNumber = 0;
				setRecordCount(m_EquipmentIds.DefaultView.Count, m_RecordNumber);
				getRecord(m_RecordNumber);
			}
        }

        public void ClearProjectSearchResults()
        {
            // Mirror of ClearSearchResults: the project filter and its table are dropped while any
            // name filter stays, and the view returns to its first row.
            m_ProjectFilter = String.Empty;
            m_HTProjectSearch.Clear();
            if (!string.IsNullOrEmpty(this.m_Filter))
            {
                this.m_EquipmentIds.DefaultView.RowFilter = this.m_Filter;
            }
            else
            {
                this.m_EquipmentIds.DefaultView.RowFilter = string.Empty;
            }
            m_RecordNumber = 0;
            setRecordCount(m_EquipmentIds.DefaultView.Count, m_RecordNumber);
            getRecord(m_RecordNumber);
        }
        public bool Close()
		{
			// Closing can be cancelled by the form. Only when the form is disposed are the
			// connection, the index table and the lookup tables released, and only then does the
			// module report it has closed.
			m_Form.Close();
			if (m_Form.IsDisposed)
			{
				m_AflDataManager.Disconnect();
				m_EquipmentIds.Dispose();
				m_HTLabelSelection.Clear();
				m_HTProjectSearch.Clear();
				m_HTStringTable.Clear();
				return true;
			}
			return false;
		}

        #region Manage Records
        public void GoToFirstRecord()
        {
            this.getRecord("First");
        }
        public void GoToPreviousRecord()
        {
            this.getRecord("Prev");
        }
        public void GoToNextRecord()
        {
            this.getRecord("Next");
        }
        public void GoToLastRecord()
        {
            this.getRecord("Last");
        }

		public void ShowImages()
		{
		}

		public void HideImages()
		{
		}
        #endregion

        #region Manage Printing
        public void Print()
        {
            m_Form.Print();
        }
        public void QuickPrint()
        {
            m_Form.QuickPrint();
        }
        public void PrintPreview()
        {
            m_Form.PrintPreview();
        }
		public void PrintAll()
		{
			// Counts and prints all indexed rows, ignoring any search filter on the view.
			int count = m_EquipmentIds.Rows.Count;
			DialogResult result = MessageBox.Show(Q_PRINT_ALL + count.ToString() + " labels?", ModuleName, MessageBoxButtons.YesNo);

            if (result == DialogResult.Yes)
            {
                foreach (DataRow row in m_EquipmentIds.Rows)
                {
                    // Each label is looked up by its exact Equipment ID and printed using the
                    // current label's layout as a template.
                    m_Form.Print(getLabel(row[m_AflDataManager.equipmentid] as string));
                }
            }
		}

		public void PrintCustom()
		{
            // The dialog lists the rows in m_EquipmentIds by their Equipment ID column. Each
            // selected ID is printed, and a null selection only updates the status line.
            frmPickBox selPick = new frmPickBox(m_EquipmentIds, m_HTLabelSelection, m_AflDataManager.equipmentid, SEL_AFL);
            if (selPick.ShowDialog() == DialogResult.OK)
            {
                String[] eqids = selPick.SelectedStrings;
                if (eqids != null)
                {
                    foreach (String eqid in eqids)
                    {
                        m_Form.Print(getLabel(eqid));
                    }
                }
                else
                    setStatus("Print Failed: No Label Found");
            }
            selPick.Dispose();
		}

		public void PrintSelection()
		{
			// Prints just the rows the current filters leave visible. If none are visible, it
			// falls back to PrintAll and its confirmation prompt.
			if(m_EquipmentIds.DefaultView.Count != 0)
			{
				foreach(DataRowView row in m_EquipmentIds.DefaultView)
				{
					m_Form.Print(getLabel(row[m_AflDataManager.equipmentid] as string));
				}
			}
			else
				this.PrintAll();
		}
		#endregion

        #endregion

        #region  PROPERTY ACCESSORS
        public string DefaultFont
		{
			// Passes through to the virtual font hooks, which here return null and ignore values.
			get{return getDefaultFont();}
			set{setDefaultFont(value);}
		}
		public string[] Projects
		{
			get{return getProjectNames();}
		}
		public string[] Languages
		{
			get{return getLanguageNames();}
		}
		public bool HasDB
		{
			get { return true; }
		}
		/// <summary>
		/// Uses the stored path when there is one. Otherwise it uses afl.db under
		/// PathSupport.DraleZoDataPath, a file openConnection maps to the Sqlite provider.
		/// </summary>
		public string DatabaseFile
		{
			get
			{
				string curDb = getDbPath();
				if (!string.IsNullOrEmpty(curDb))
				{
					return curDb;
				}
				else
				{
					return Path.Combine(PathSupport.DraleZoDataPath, "afl.db");
				}
			}
			set { setDbPath(value); }
		}
        public List<String> DefaultLanguages { get { return m_DefaultLangs; } set { m_DefaultLangs = value; } }
        /// <summary>
        /// Uses the Equipment ID of the label shown on the form, not the row at m_RecordNumber.
        /// </summary>
        public string RecordName { get { return m_Form.CurrentLabel.EquipmentID; } }
        public bool DisplaySymbols { get { return m_DisplaySymbols; } }
        public string[] SearchTypes { get { return new string[] { SEARCH_TYPE_EQID }; } }
        public Form MainForm { get { return m_Form; } }
        public string ModuleName { get { return m_ModName; } set { m_ModName = value; } }
        public Image ModuleIcon { get { return m_ModuleIcon; } }
        public bool HasImages { get { return m_DisplaySymbols; } set { m_DisplaySymbols = value; } }
        public Hashtable StringTable { get { return m_HTStringTable; } }
        public int RecordTotal 
        {
            get
            {
                // While indexing runs the table may be incomplete, so the count taken at
                // connection time is returned. Once the thread stops, the table's full row count
                // is used, ignoring filters.
                if (m_IndexThread.ThreadState == ThreadState.Running || this.m_EquipmentIds == null)
                {
                    return m_RecordCount;
                }

                return this.m_EquipmentIds.Rows.Count;
            }
        }
		public int RecordNumber
		{
			get 
            {
                // Converts the zero-based position to the 1-based number shown. Position 4 of 10
                // shows as 5, and an empty database shows 0.
                return (RecordTotal > 0) ? this.m_RecordNumber + 1 : 0;
            }
		}
		#endregion
		#region INTERNALS
		#region DATABASE COMMANDS
		protected internal void closeConnection()
		{
			m_AflDataManager.Disconnect();
		}
		/// <summary>
		/// Decides the provider, builds the connection string, replaces the manager and starts
		/// indexing. A failed start shows a message and throws DataException. A cancelled file
		/// search leaves the current manager as it was, which SetDatabaseFile checks for.
		/// </summary>
		protected internal void openConnection(String db)
		{
			bool cancel = false;
			bool isOdbc=false;
			String curDb="";
			String connectionString = "";


			// Testing for ODBC connection string
			try
			{
				// Parsing with ODBC rules only succeeds for key=value pairs, so a connection
				// string sets isOdbc. A plain file path throws ArgumentException and goes on to
				// the file checks.
				DbConnectionStringBuilder builder = new DbConnectionStringBuilder(true);
				builder.ConnectionString = db;
				isOdbc = true;
			}
			catch (ArgumentException) {}

			if (isOdbc)
			{
				connectionString = db;
			}
			else if (File.Exists(db))
			{
                // The file path is substituted for the "dbPath" placeholder in the stored
                // connection string template.
                connectionString = Settings.Default.sdfConStr.Replace("dbPath", db);
			}
			else if (File.Exists(curDb))
			{
				this.setDbPath(curDb);
                connectionString = Settings.Default.sdfConStr.Replace("dbPath", curDb);
			}
            else if (MessageBox.Show(DB_NOT_FOUND, DB_ERR, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.InitialDirectory = Application.StartupPath;
                if (ofd.ShowDialog() == DialogResult.OK)
                {
					db = ofd.FileName;
                    setDbPath(ofd.FileName);
                    connectionString = Settings.Default.sdfConStr.Replace("dbPath", ofd.FileName);
                }
                else
                    cancel = true;
            }
            else
                cancel = true;


            // Each cancelled route skips all of the steps below, including the history update.
            if (!cancel)
            {
                // The old manager is disconnected before being replaced, so two connections are
                // not held open at once.
                if (this.m_AflDataManager != null)
                {
					if (this.m_AflDataManager.IsConnected)
					{
						this.m_AflDataManager.Disconnect();
					}
                }

				if (isOdbc)
				{
					m_AflDataManager = new AflDatabaseManager("Odbc", connectionString);
				}
				else
				{
					// The provider follows the file extension: .sdf maps to SqlCe (except under
					// Mono), .db to Sqlite and .mdb to MsAccess. An unknown extension only shows a
					// message. Only .mdb sets m_AccessEasyPower and uses AflEasyDatabaseManager.
					var ext = Path.GetExtension(db);
					switch (ext) {
					case ".sdf":
						m_AccessEasyPower = false;
						if (MonoSupport.IsRunningOnMono) {
							MessageBox.Show("SQL Server CE databases are not supported on Linux.");
						} else {
							m_AflDataManager = new AflDatabaseManager("SqlCe", connectionString);
						}
						break;
					case ".db":
						m_AccessEasyPower = false;
						m_AflDataManager = new AflDatabaseManager("Sqlite", connectionString);
						break;
					case ".mdb":
						m_AccessEasyPower = true;
						m_AflDataManager = new AflEasyDatabaseManager("MsAccess", connectionString);
						break;
					default:
						m_AccessEasyPower = false;
						MessageBox.Show("Could not determine database format from file extension.");
						break;
					}
				}

				// startConnection reads the row count as a probe, so a file that cannot be queried
				// fails here before indexing starts.
				if (!startConnection())
                {
                    MessageBox.Show("Connection could not be established. The selected database may be invalid.", DB_ERR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    throw new DataException();
                }
                
                // A newly made thread is in the Unstarted state, so it reaches the final branch
                // and is started there. It runs indexData, which fills m_EquipmentIds while
                // getRecord and RecordTotal wait or use the cached count.
                m_IndexThread = new Thread(new ThreadStart(indexData));
                

                try
                {
                    if (m_IndexThread.ThreadState == ThreadState.Running)
                    {
                        Thread t = new Thread(new ThreadStart(indexData));
                        t.Start();
                    }
                    else if (m_IndexThread.ThreadState == ThreadState.Stopped)
                    {
                        m_IndexThread = new Thread(new ThreadStart(indexData));
                        m_IndexThread.Start();
                    }
                    else
                    {
                        m_IndexThread.Start();
                    }
					// Language names are read once indexing has started, so the readers waiting
					// for the index thread are not left waiting on an unstarted one. A failure
					// here clears the path and disconnects.
					getLanguageNames();
                }
                catch
                {
                    // If starting the thread or reading language names fails, the stored path is
                    // cleared and the manager disconnected. The database is still added to the
                    // history below.
                    setDbPath(string.Empty);
                    m_AflDataManager.Disconnect();
                }

				// Uses the path actually opened, which is the file picked in the dialog when one
				// was chosen.
				this.UpdateDatabaseHistory(db);
            }
        }

        protected internal void setFormStatus(String str)
        {
            setStatus(str);
        }

        protected internal void indexData()
        {
            // Passed by ref, so the manager can supply a new table in place of the old one.
            m_AflDataManager.indexData(ref m_EquipmentIds);
        }

		protected internal virtual void fillLabelData(afl a, Hashtable record)
		{
			m_AflDataManager.fillLabelData(a, record);
            
		}

        private afl getLabel(String name)
        {
            // Starts from a blank copy of the label on screen, so printed labels share its layout.
            // The row is looked up by exact Equipment ID; if none is found, the blank is returned
            // and printed.
            afl ret = afl.getBlank(m_Form.CurrentLabel);
            Hashtable record = m_AflDataManager.SingleRowQueryHT(
                m_AflDataManager.equipment,
                m_AflDataManager.equipmentid,
                "equals",
                name);
            if (record != null)
            {
                fillLabelData(ret, record);
            }
            return ret;
        }

        private string[] getProjectNames()
        {
			return m_AflDataManager.getProjectNames();
        }

        private string[] getLanguageNames()
        {
			// Reconnects to the stored path when the manager has disconnected, before asking it
			// for names.
			if (!m_AflDataManager.IsConnected)
			{
				openConnection(getDbPath());
			}
			return m_AflDataManager.getLanguageNames();
        }

        private bool saveRecord(String eqid, afl lbl)
        {

            if (lbl != null)
            {
                // A missing Equipment ID is refused with a message and nothing is written, so the
                // method returns false.
                if (lbl.EquipmentID == String.Empty)
                    MessageBox.Show(NOPRIMARYKEY, REQUIREDFIELDS, MessageBoxButtons.OK);
                else
                {
					string[] columns = null;
					object[] values = null;
                    try
                    {
						if (eqid != null)
						{
							// The column and value arrays line up by index; the update is keyed by
							// the Equipment ID the record had before editing.
							CreateInsertArrays(lbl, out columns, out values);
							int rows = m_AflDataManager.ParameterizedQuery(QueryType.Update, eqid, lbl, columns, values);
							// The PPE items are saved and the cached view row is updated only when
							// exactly one row changed. That keeps the index in step without a full
							// reindex.
							if (rows == 1)
							{
								this.m_AflDataManager.InsertPPE(lbl);
								this.m_EquipmentIds.DefaultView[this.m_RecordNumber][m_AflDataManager.equipmentid] = lbl.EquipmentID;
								this.m_EquipmentIds.DefaultView[this.m_RecordNumber][m_AflDataManager.project] = lbl.Project;
							}
						}
						else
						{
							CreateInsertArrays(lbl, out columns, out values);
							int rows = m_AflDataManager.ParameterizedQuery(QueryType.Insert, eqid, lbl, columns, values);
							if (rows == 1)
							{
								// The identity given to the new row becomes column 0 of the added
								// index row, matching the layout that Records reads.
								int newIndex = this.m_AflDataManager.GetLastIdentity;
								this.m_AflDataManager.InsertPPE(lbl);
								this.m_EquipmentIds.Rows.Add(new object[] { newIndex, lbl.EquipmentID, lbl.Project });
							}
						}
                    }
                    catch (Exception ex)
                    {
                        // Any failure of the insert or update is taken as a name conflict. OK
                        // overwrites the existing row keyed by the new Equipment ID, and Cancel
                        // returns false with nothing written.
                        if (DialogResult.OK == MessageBox.Show(RECORDEXISTS, RECORDCONFLICT, MessageBoxButtons.OKCancel))
                        {
                            if (lbl.EquipmentID != String.Empty)
							{
								CreateInsertArrays(lbl, out columns, out values);
								int rows = m_AflDataManager.ParameterizedQuery(QueryType.Update, lbl.EquipmentID, lbl, columns, values);
                                if (rows == 1)
                                {
                                    this.m_AflDataManager.InsertPPE(lbl);
                                    this.m_EquipmentIds.DefaultView[this.m_RecordNumber][m_AflDataManager.equipmentid] = lbl.EquipmentID;
                                    this.m_EquipmentIds.DefaultView[this.m_RecordNumber][m_AflDataManager.project] = lbl.Project;
                                }
                            }
                            else
							{
								CreateInsertArrays(lbl, out columns, out values);
								int rows = m_AflDataManager.ParameterizedQuery(QueryType.Update, lbl.BusName, lbl, columns, values);
								if (rows == 1)
                                {
                                    this.m_AflDataManager.InsertPPE(lbl);
                                    this.m_EquipmentIds.DefaultView[this.m_RecordNumber][m_AflDataManager.equipmentid] = lbl.EquipmentID;
                                    this.m_EquipmentIds.DefaultView[this.m_RecordNumber][m_AflDataManager.project] = lbl.Project;
                                }
                            }
						}
                        else return false;
                    }
					
					// Refreshes the project list, since the save may have added a project name.
					m_Form.setProjectNames(Projects);
                    // Finds the saved label's new place in the sorted, filtered view by linear
                    // scan, so navigation resumes from it. If the label falls outside the current
                    // filter, the position is left as it was. The result does not depend on the
                    // row counts returned above.
                    for (int i = 0; i < this.m_EquipmentIds.DefaultView.Count; i++)
                    {
						String sortedEqid = m_EquipmentIds.DefaultView[i][m_AflDataManager.equipmentid].ToString();
						if (sortedEqid == lbl.EquipmentID)
                        {
                            m_Form.setRecord(lbl);
                            // to avoid weird index errors.
                            this.m_RecordNumber = i;
                            break;
                        }
                    }
                    return true;
                }
            }
			return false;
        }

        public void CreateInsertArrays(afl a, out string[] columns, out object[] values)
		{
			// The manager fills two parallel lists; columns[i] names the column for values[i].
			List<string> cols = new List<string>();
			List<object> vals = new List<object>();

			m_AflDataManager.CreateInsertArrays(a, ref cols, ref vals);

			columns = cols.ToArray();
			values = vals.ToArray();
		}

		private string[] SearchByProject(string srchStr)
		{
			// An empty search clears the search filters and returns null instead of a list.
			if (srchStr == "")
			{
                ClearSearchResults();
				return null;
			}
			afl lbl = afl.getBlank();
			List<String> retVal = new List<String>();
			// Without a leading '*' the text is a prefix, so "Pl" gives project LIKE 'Pl%'. This
			// filter replaces the whole RowFilter and is not combined with m_Filter.
			if (!srchStr.StartsWith("*"))
			{
				lock (this)
				{
					this.m_EquipmentIds.DefaultView.RowFilter = string.Format("{0} LIKE '{1}%'", "project", MonoSupport.IsRunningOnMono ? MonoSupport.EscapeCharsForRowFilter(srchStr) : srchStr.Replace("'", "''"));
				}
			}
			else
			{
				// With a leading '*' every '*' is removed and the rest is lowercased for a
				// contains match. For example, "*Plant*A" becomes project LIKE '%planta%'.
				String searchString = srchStr.Replace("*", "").ToLower();
				lock (this)
				{
					this.m_EquipmentIds.DefaultView.RowFilter = string.Format("{0} LIKE '%{1}%'", "project", MonoSupport.IsRunningOnMono ? MonoSupport.EscapeCharsForRowFilter(searchString) : searchString.Replace("'", "''"));
				}
			}
			int i = this.m_EquipmentIds.DefaultView.Count;

            // Fetches a record whose project equals the first visible row's project. It is used
            // only when the label on screen has dropped out of the results.
            Hashtable record = i == 0 ? null : m_AflDataManager.SingleRowQueryHT(
                m_AflDataManager.equipment,
                m_AflDataManager.project,
                "equals",
                this.m_EquipmentIds.DefaultView[0][m_AflDataManager.project]);
			// Find relies on the view being sorted on equipmentid and returns -1 when the current
			// label is not visible.
			int samePos = this.m_EquipmentIds.DefaultView.Find(m_Form.CurrentLabel.EquipmentID);

			if (record != null)
			{
				// If the label on screen survived the filter, only its position is updated and the
				// form is left alone.
				if (samePos != -1)
				{
					this.m_RecordNumber = samePos;
				}
				else
				{
					fillLabelData(lbl, record);
					m_Form.setRecord(lbl);
				}
			
			    // Returns each project once, in view order: rows with projects P1, P1, P2 give
			    // [P1, P2].
			    foreach (DataRowView r in m_EquipmentIds.DefaultView)
			    {
				    if (!retVal.Contains(r[m_AflDataManager.project].ToString()))
					    retVal.Add(r[m_AflDataManager.project].ToString());
			    }

			    this.setRecordCount(this.m_EquipmentIds.DefaultView.Count, this.m_RecordNumber);
			}
			else if (i == 0)
			{
				m_Form.setRecord(null);
			}
			// Runs on every path, including the one with no matches, so the counter always
			// reflects the current filter.
			this.setRecordCount(this.m_EquipmentIds.DefaultView.Count, this.m_RecordNumber);
			return retVal.ToArray();
		}

		private string[] SearchByName(string srchStr)
		{
			afl lbl = afl.getBlank();
			List<String> retVal = new List<String>();
            // Builds only the name part of the filter. Like SearchByProject, a leading '*' turns a
            // prefix match into a lowercased contains match, so "A1" gives LIKE 'A1%' and "*a1"
            // gives LIKE '%a1%'.
            if (!srchStr.StartsWith("*"))
			{
                this.m_Filter = string.Format("{0} LIKE '{1}%'", m_AflDataManager.equipmentid, MonoSupport.IsRunningOnMono ? MonoSupport.EscapeCharsForRowFilter(srchStr) : srchStr.Replace("'", "''"));
			}
			else
			{
				String searchString = srchStr.Replace("*", "").ToLower();
                this.m_Filter = string.Format("{0} LIKE '%{1}%'", m_AflDataManager.equipmentid, MonoSupport.IsRunningOnMono ? MonoSupport.EscapeCharsForRowFilter(searchString) : searchString.Replace("'", "''"));
			}
            lock (this)
            {
                // An active project filter is ANDed in, so a name search stays within the chosen
                // project.
                if (!string.IsNullOrEmpty(this.m_ProjectFilter))
                {
                    this.m_EquipmentIds.DefaultView.RowFilter = string.Format("{0} AND {1}", this.m_Filter, this.m_ProjectFilter);
                }
                else
                {
                    this.m_EquipmentIds.DefaultView.RowFilter = string.Format("{0}", this.m_Filter);
                }
            }
            // The first match is fetched by its equipment_id key and shown only if the current
            // label did not survive the filter.
            if (this.m_EquipmentIds.DefaultView.Count != 0)
            {
                Hashtable record = m_AflDataManager.SingleRowQueryHT(
                    m_AflDataManager.equipment,
                    m_AflDataManager.equipment_id,
                    "equals",
                    this.m_EquipmentIds.DefaultView[0][m_AflDataManager.equipment_id]);
                int samePos = this.m_EquipmentIds.DefaultView.Find(m_Form.CurrentLabel.EquipmentID);

                if (record != null)
                {
                    if (samePos != -1)
                    {
                        this.m_RecordNumber = samePos;
                    }
                    else
                    {
                        fillLabelData(lbl, record);
                        m_Form.setRecord(lbl);
                    }

                    // Returns every visible Equipment ID, in the view's sort order.
                    foreach (DataRowView r in m_EquipmentIds.DefaultView)
                    {
                        retVal.Add(r[m_AflDataManager.equipmentid].ToString());
                    }

                    setRecordCount(this.m_EquipmentIds.DefaultView.Count, this.m_RecordNumber);
                }
            }
            else
            {
                // Nothing matched, so the form is blanked and the counter reads zero.
                m_Form.setRecord(null);
                setRecordCount(0, 0);
            }
            return retVal.ToArray();
        }

        private bool deleteRecord(String eqid)
        {
            // The delete is built against a blank label sized like the one on screen. Success
            // means the non-query affected at least one row.
            return !(m_AflDataManager.NonQuery(m_AflDataManager.makeQuery(
                       QueryType.Delete,
                       eqid,
                       new afl(m_Form.CurrentLabel.Width,
                                m_Form.CurrentLabel.Height,
                                m_Form.CurrentLabel.Landscape))) == 0);
        }

        private bool startConnection()
        {
            bool success = true;
            try
            {
                // Reading the row count doubles as the connection test. Any exception sets the
                // status and returns false to openConnection.
                this.m_RecordCount = m_AflDataManager.getDBCount();
            }
            catch
            {
                this.setStatus(DB_CON_FAIL);
                success = false;
            }
            return success;
        }

        public void SetStatus(String status)
        {
            setStatus(status);
        }

        private bool getRecord(int i)
        {
            if (m_Form != null)
            {
                // Polls every 10 ms until indexing finishes, so the view is never read while the
                // table is still being filled. The caller's thread blocks meanwhile.
                while (m_IndexThread.ThreadState != ThreadState.Stopped)
                {
                    Thread.Sleep(10);
                }
                if (this.m_EquipmentIds.DefaultView.Count != 0)
                {
                    afl aflRec = afl.getBlank();
					Hashtable record;
                    // An index past the end of the view returns false and leaves the form and
                    // counter as they were; getRecord("Prev") and DeleteRecord rely on that. If
                    // the key lookup finds nothing, the form shows a blank label.
                    if (this.m_EquipmentIds.DefaultView.Count > i)
                    {
                        record = m_AflDataManager.SingleRowQueryHT(
                            m_AflDataManager.equipment,
                            m_AflDataManager.equipment_id,
                            "equals",
                            this.m_EquipmentIds.DefaultView[i][m_AflDataManager.equipment_id]);
                        if (record != null)
						{
							fillLabelData(aflRec, record);
						}
                    }
                    else
                    {
                        return false;
                    }
                    m_Form.setRecord(aflRec);
                    setRecordCount(this.m_EquipmentIds.DefaultView.Count, i);
                    return true;
                }
                else
                {
					while (m_IndexThread.ThreadState != ThreadState.Stopped)
					{
						Thread.Sleep(10);
					}
					
					// With the view empty, i is used as an equipment_id value. The RowFilter is
					// replaced by that exact match, dropping any search filters, and the single
					// row found is shown.
					if (i >= 0 && i < m_EquipmentIds.Rows.Count)
					{
						afl aflRec = afl.getBlank();
						lock (this)
						{
							this.m_EquipmentIds.DefaultView.RowFilter = string.Format("{0} = {1}", m_AflDataManager.equipment_id, i);
						}
						if (this.m_EquipmentIds.DefaultView.Count > 0)
						{
                            Hashtable record = m_AflDataManager.SingleRowQueryHT(
                                m_AflDataManager.equipment,
                                m_AflDataManager.equipment_id,
                                "equals",
                                this.m_EquipmentIds.DefaultView[0][m_AflDataManager.equipment_id]);
							if (record != null)
							{
								fillLabelData(aflRec, record);
							}
						}
						else
						{
							return false;
						}
						m_Form.setRecord(aflRec);
						setRecordCount(this.m_EquipmentIds.DefaultView.Count, i);
						return true;
					}
					else if (this.m_EquipmentIds.DefaultView.Count <= 0)
					{
						// No row is available at all, so the counter is zeroed and a blank label
						// is shown.
						setRecordCount(0, 0);
						m_Form.setRecord(afl.getBlank());
					}
					else if (i >= 0)
					{
						afl aflRec = afl.getBlank();
						Hashtable record = m_AflDataManager.SingleRowQueryHT(
							m_AflDataManager.equipment,
							m_AflDataManager.equipmentid,
							"equals",
							this.m_EquipmentIds.DefaultView[this.m_EquipmentIds.DefaultView.Count - 1][m_AflDataManager.equipmentid]);
						if (record != null)
						{
							fillLabelData(aflRec, record);
						}
						this.m_RecordNumber = this.m_EquipmentIds.DefaultView.Count - 1;
						m_Form.setRecord(aflRec);
						setRecordCount(this.m_EquipmentIds.DefaultView.Count, this.m_RecordNumber);
						return true;
					
					
					}
                }
            }
            return false;
        }
		#endregion
		#region LANGUAGE/TRANSLATION LOGIC
		/// <summary>
		/// Read from and written to the application settings; the setter saves at once, with
		/// SaveMono under Mono.
		/// </summary>
		public virtual string DefaultLanguage { get { return oblavia.Properties.Settings.Default.DefaultLanguage; } }
		protected virtual string setDefaultLanguage
		{
			set 
			{ oblavia.Properties.Settings.Default.DefaultLanguage = value;
			  if (MonoSupport.IsRunningOnMono) {
			  	Settings.Default.SaveMono ();
			  } else {
			  	Settings.Default.Save();
			  }
			}
		}

		public void LoadLanguage(string languageName)
		{
			m_AflDataManager.LoadLanguage(languageName, m_HTStringTable);
		}

        private void getRecord(String str)
        {
            switch (str)
            {
                // Moves m_RecordNumber first and then loads that position. Next and Prev stop at
                // the ends: at position 2 of 3 rows, Next fails the check and nothing changes.
                case "First": this.m_RecordNumber = 0; getRecord(0); break;
                case "Next":
                    if (this.m_RecordNumber + 1 < this.m_EquipmentIds.DefaultView.Count)
                        getRecord(++this.m_RecordNumber); break;
                case "Prev":
                    if (this.m_RecordNumber - 1 >= 0)
                        getRecord(--this.m_RecordNumber); break;
                // An empty view sets the position to -1, which getRecord(int) then handles in its
                // empty-view branch.
                case "Last": this.m_RecordNumber = this.m_EquipmentIds.DefaultView.Count - 1; getRecord(m_RecordNumber); break;
                default: break;
            }
        }

		public Hashtable GetFunctionalityList()
		{
			return this.m_AflDataManager.GetFunctionalityList();
		}
		#endregion
		#endregion


		/// <summary>
		/// Both offsets throw on get and set, so callers cannot use them on this control.
		/// </summary>
		public virtual int XOffset
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
			set
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}
		public virtual int YOffset
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
			set
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		protected internal virtual void setDefaultFont(String fnt) { }
		protected internal virtual String getDefaultFont() { return null; }
		#region UNIMPLEMENTED INTERFACE IMEMBERS
		/// <summary>
		/// Each editing and sign member throws on every call.
		/// </summary>
		public bool Delete() { throw new Exception("The method or operation is not implemented."); }
		public bool Copy() { throw new Exception("The method or operation is not implemented."); }
		public bool Paste() { throw new Exception("The method or operation is not implemented."); }
		public bool Cut() { throw new Exception("The method or operation is not implemented."); }
		public bool Undo() { throw new Exception("The method or operation is not implemented."); }
		public bool Redo() { throw new Exception("The method or operation is not implemented."); }
		public void PrintSign() { throw new Exception("The method or operation is not implemented."); }
		public void PageSetup() { throw new Exception("The method or operation is not implemented."); }
		#endregion

		#region ISsPpeControllable Members

		public bool AddNewPPE()
		{
			// The dialog is given this control as its MainControl. Only OK counts as a PPE item
			// having been added.
			frmAddPPE frmNewPPEDialog = new frmAddPPE();
			frmNewPPEDialog.MainControl = this;

			if (frmNewPPEDialog.ShowDialog() == DialogResult.OK)
			{
				return true;
			}

			return false;
		}
		#endregion

		#region ISsLanguageControllable Members

		/// <summary>
		/// The dialog starts from the current string table, so each PPE box shows the item's
		/// current translation while keyed by its PPE name. Saving returns -1 when refused or
		/// cancelled; the dialog is then reopened through ChangeLanguage with the entered table
		/// and a blank name.
		/// </summary>
		public string NewLanguage()
		{
			List<String> PPEOnly = this.GetPPEItems();

			frmAflLanguage langDialog = new frmAflLanguage(PPEOnly);
			langDialog.LangTable = (Hashtable)this.m_HTStringTable.Clone();
			
			if (langDialog.ShowDialog() == DialogResult.OK)
			{
				if (SaveLanguage(langDialog.LangName, langDialog.LangTable) == -1)
				{
					Hashtable retA = langDialog.LangTable;
					langDialog.Dispose();
					return ChangeLanguage("", retA);
				}
				else
				{
					String retVal = langDialog.LangName;
					langDialog.Dispose();
					return retVal;
				}
			}
			langDialog.Dispose();
			return string.Empty;
		}

		public string ChangeLanguage(string languageName, Hashtable currentStringTable)
		{
			// The dialog starts from a clone of the given table, so edits made in it do not reach
			// the caller's table until saved.
			frmAflLanguage langDialog = new frmAflLanguage(this.GetPPEItems());
			langDialog.LangTable = (Hashtable)currentStringTable.Clone();
			langDialog.LangName = languageName;
			int success = 0;
			if (langDialog.ShowDialog() == DialogResult.OK)
			{
				// The check uses the name passed in, not the one entered in the dialog. A default
				// language is never saved, and the dialog's name is returned.
				if (isDefaultLanguage(languageName))
				{
					MessageBox.Show("Cannot overwrite default languages.");
					return langDialog.LangName;
				}
				success = this.SaveLanguage(langDialog.LangName, langDialog.LangTable);
				// A refused or cancelled save reopens the dialog with the entered table and a
				// blank name. This repeats until a save finishes, the user answers No (which
				// returns 0) or the dialog is cancelled.
				if (success == -1)
				{
					Hashtable retA = langDialog.LangTable;
					langDialog.Dispose();
					return ChangeLanguage("", retA);
				}
			}
			String retVal = langDialog.LangName;
			langDialog.Dispose();
			return retVal;
		}

		protected int SaveLanguage(String languageName, Hashtable LangTable)
		{
			// Returns -1 to mean reopen the dialog and 0 to mean declined without saving. Any
			// other value comes from the writer.
			if (isDefaultLanguage(languageName))
			{
				MessageBox.Show("Cannot overwrite default languages.");
				return -1;
			}
			
			// Only managers that implement IWriteAflLanguages can store languages; others are
			// refused as read-only.
			IWriteAflLanguages writable = m_AflDataManager as IWriteAflLanguages;
			if (writable == null)
			{
				MessageBox.Show("Current data source's languages are read-only.");
				return -1;
			}

			// GetLanguageID returns -1 for an unknown name, so any other value means the name is
			// taken. Yes overwrites, No returns 0 and Cancel returns -1.
			if (m_AflDataManager.GetLanguageID(languageName) != -1)
			{
				DialogResult warnDialog = MessageBox.Show("The language " + languageName + " already exists.  Do you wish you overwrite?", "Language Name Conflict", MessageBoxButtons.YesNoCancel);
				if (warnDialog == DialogResult.Cancel)
					return -1;
				else if (warnDialog != DialogResult.Yes)
					return 0;
			}

			// Passes both the edited table and the live string table to the writer.
			return writable.SaveLanguage(languageName, LangTable, m_HTStringTable);
		}

		public int GetLanguageID(string languageName)
		{
			return m_AflDataManager.GetLanguageID(languageName);
		}
		#endregion

		#region ISsPpeControllable Members


		public List<string> GetPPEItems()
		{
			return m_AflDataManager.GetPPEItems();
		}

		public List<string> GetPPEItemsByCategory(int category = 0)
		{
			return m_AflDataManager.GetPPEItemsByCategory(category);
		}

		private string getLanguageName(int languageID)
		{
			string retVal = string.Empty;
			// Reads every language row and scans for a matching language_id. If nothing matches,
			// the result is an empty string.
			DBManager.cQueryBuilder q = new DBManager.cQueryBuilder();
			q.SelectAllColumns("languages");
			List<Hashtable> temp = m_AflDataManager.MultiRowQueryHT(q.ToString());
			foreach (Hashtable h in temp)
			{
				if (Convert.ToInt32(h["language_id"]) == languageID)
				{
					retVal = Convert.ToString(h["language_name"]);
					break;
				}
			}
			return retVal;
		}

		public bool DeleteLanguage(string languageName)
		{
			// Deletion goes through the same guards as saving, in order: default names, then
			// read-only sources, then a Yes/No confirmation.
			if (isDefaultLanguage(languageName))
			{
				MessageBox.Show("Cannot delete default languages.");
				return false;
			}

			IWriteAflLanguages writable = m_AflDataManager as IWriteAflLanguages;
			if (writable == null)
			{
				MessageBox.Show("Current data source's languages are read-only.");
				return false;
			}

			if (MessageBox.Show("Do you want to delete the " + languageName + "?", "Delete Language", MessageBoxButtons.YesNo) != DialogResult.Yes)
				return false;

			return writable.DeleteLanguage(languageName);
		}

		protected bool isDefaultLanguage(string langName)
		{
			// Exact match against m_DefaultLangs, which starts with the three names added in the
			// constructor and can be replaced through DefaultLanguages.
			foreach(string str in m_DefaultLangs)
			{
				if(str == langName)
				{
					return true;
				}
			}

			return false;
		}

		#endregion

        public void ReIndexDB()
        {
            // Rebuilds the index on the calling thread, unlike openConnection, which indexes on
            // m_IndexThread.
            this.m_AflDataManager.indexData(ref this.m_EquipmentIds);
        }

        public iAflDatabaseManager AflDataManager
        {
            get { return m_AflDataManager; }
        }


        public void PrintDie(DataRecord record, Graphics g)
        {
            afl aflRec = afl.getBlank();
            // The die-cut record's Id is matched against equipment_id, the same identity column
            // Records fills from column 0.
            Hashtable h = m_AflDataManager.SingleRowQueryHT(
                m_AflDataManager.equipment,
                m_AflDataManager.equipment_id,
                "equals",
                record.Id);

            if (null != h)
            {
                this.fillLabelData(aflRec, h);
                m_Form.DrawLabel(aflRec, g);
            }
            else
            {
                // A missing record is drawn as a red X across the clip bounds, so its cell on the
                // sheet is visibly empty.
                g.DrawLine(
                    Pens.Red,
                    g.ClipBounds.Left, g.ClipBounds.Top,
                    g.ClipBounds.Right, g.ClipBounds.Bottom);
                g.DrawLine(
                    Pens.Red,
                    g.ClipBounds.Left, g.ClipBounds.Bottom,
                    g.ClipBounds.Right, g.ClipBounds.Top);
            }
        }

        public virtual RecordCollection Records
        {
            get
            {
                // Built from every indexed row, ignoring filters: column 0 becomes the int Id and
                // column 1 the Equipment ID string.
                RecordCollection retval = new RecordCollection();

                foreach (DataRow row in m_EquipmentIds.Rows)
                {
                    AflDataRecord rec = new AflDataRecord() 
                    {
                        Id = Convert.ToInt32(row[0]),
                        EquipmentId = (String)row[1]
                    };

                    retval.Add(rec);
                }
                // Sorts by Equipment ID with String.CompareTo, which is culture-sensitive. Any
                // entry that is not an AflDataRecord makes the sort throw ArgumentException.
                retval.Sort(delegate(Object x, Object y)
                {
                    AflDataRecord a = x as AflDataRecord;
                    AflDataRecord b = y as AflDataRecord;

                    if (a == null || b == null) throw new ArgumentException();
                    return a.EquipmentId.CompareTo(b.EquipmentId);
                });

                return retval;
            }
        }

        /// <summary>
        /// Matches the name of the property that Records fills on each AflDataRecord.
        /// </summary>
        public string RecordNameMember
        {
            get { return "EquipmentId"; }
        }
    }
}

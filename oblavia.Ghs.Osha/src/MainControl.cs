using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using oblavia;
using oblavia.Ghs.Core;
using oblavia.Ghs.Osha.Properties;

namespace oblavia.Ghs.Osha
{
	/// <summary>
	/// The GHS (OSHA HazCom) module as the host sees it: made by Load, it opens the GHS database
	/// and the main form, and hands the host's commands to the form.
	/// </summary>
	public class MainControl : MainControlBase, IMainControl, IPrintDieCutSheets
	{
		#region Variables

		private frmMain m_Form;
		private IGhsDatabase m_GhsDatabase;
		private string m_DatabaseFile;
		protected Image m_ModuleIcon;
		protected string m_ModuleName;

		#endregion

		#region Constructor/Load

		private MainControl()
		{
			Assembly assembly = Assembly.GetExecutingAssembly();
			m_ModuleIcon = Image.FromStream(assembly.GetManifestResourceStream("oblavia.Ghs.Osha.Resources.ghs-icon-64x64.png"));
			try
			{
				m_ModuleName = Properties.Resources.modulename;
			}
			catch
			{
				m_ModuleName = assembly.GetName().Name;
			}
			OpenDatabase(string.IsNullOrEmpty(Settings.Default.DatabaseFile) ? DefaultDatabaseFile : Settings.Default.DatabaseFile);
		}

		/// <summary>
		/// Makes the module and its form; the first product (or an empty label) is shown.
		/// </summary>
		public static MainControl Load(string[] args)
		{
			MainControl temp = new MainControl();
			temp.m_Form = new frmMain(temp, args);
			if (temp.DatabaseLoaded)
			{
				temp.m_Form.GoToFirstRecord();
				temp.ReportPosition();
			}
			return temp;
		}

		/// <summary>ghs.db in the program's data folder.</summary>
		public static string DefaultDatabaseFile
		{
			get { return Path.Combine(PathSupport.DraleZoDataPath, "ghs.db"); }
		}

		/// <summary>
		/// Opens the database file, creating it from the shipped schema and data when it does not
		/// exist. Returns false, keeping the database open before, when it cannot be opened.
		/// </summary>
		private bool OpenDatabase(string file)
		{
			try
			{
				m_GhsDatabase = SqliteGhsDatabase.Open(file);
				m_DatabaseFile = file;
				return true;
			}
			catch (Exception ex)
			{
				setStatus("GHS database could not be opened: " + ex.Message);
				return false;
			}
		}

		#endregion

		#region Members used by the form

		public bool DatabaseLoaded
		{
			get { return m_GhsDatabase != null; }
		}

		public IGhsDatabase IGhsDatabase
		{
			get { return m_GhsDatabase; }
		}

		public void SetStatusText(string text)
		{
			setStatus(text);
		}

		#endregion

		#region IMainControl Members

		public void Print()
		{
			m_Form.Print();
		}

		public void QuickPrint()
		{
			m_Form.QuickPrint();
		}

		public void PrintAll()
		{
			m_Form.PrintAll();
		}

		public void PrintSelection()
		{
			m_Form.PrintSelection();
		}

		public void PrintCustom()
		{
			m_Form.PrintCustom();
		}

		public void PrintPreview()
		{
			m_Form.PrintPreview();
		}

		/// <summary>Not offered by this module.</summary>
		public void PrintSign()
		{
		}

		/// <summary>Not offered by this module.</summary>
		public void PageSetup()
		{
		}

		/// <summary>False when the form refused to close (unsaved changes kept).</summary>
		public bool Close()
		{
			m_Form.Close();
			return m_Form.IsDisposed;
		}

		public string[] SearchDatabase(string srchStr, string srchType)
		{
			string[] found = m_Form.SearchDatabase(srchStr, srchType);
			ReportPosition();
			return found;
		}

		public void ClearSearchResults()
		{
			m_Form.ClearSearch();
			ReportPosition();
		}

		public void GoToFirstRecord()
		{
			m_Form.GoToFirstRecord();
			ReportPosition();
		}

		public void GoToPreviousRecord()
		{
			m_Form.GoToPreviousRecord();
			ReportPosition();
		}

		public void GoToNextRecord()
		{
			m_Form.GoToNextRecord();
			ReportPosition();
		}

		public void GoToLastRecord()
		{
			m_Form.GoToLastRecord();
			ReportPosition();
		}

		public bool DeleteRecord()
		{
			bool deleted = m_Form.DeleteRecord();
			ReportPosition();
			return deleted;
		}

		public bool SaveRecord()
		{
			bool saved = m_Form.Save();
			ReportPosition();
			return saved;
		}

		public bool SaveRecordAs()
		{
			return m_Form.SaveAs();
		}

		/// <summary>Products are opened by browsing and searching, not from files.</summary>
		public bool OpenRecord()
		{
			return false;
		}

		public bool SetMode(DisplayMode dm)
		{
			return m_Form.SetDisplayMode(dm);
		}

		public void ShowImages()
		{
		}

		public void HideImages()
		{
		}

		/// <summary>
		/// Switches to another GHS database file (created when missing) and shows its first
		/// product. The file is remembered for the next start.
		/// </summary>
		public bool SetDatabaseFile(string file)
		{
			if (!OpenDatabase(file))
			{
				return false;
			}
			Settings.Default.DatabaseFile = file;
			SaveSettings();
			m_Form.SetDatabase(m_GhsDatabase);
			m_Form.ResetGhsProducts();
			m_Form.ResetGhsLanguages();
			m_Form.GoToFirstRecord();
			ReportPosition();
			return true;
		}

		public string DefaultFont
		{
			get { return Settings.Default.defaultFont; }
			set
			{
				Settings.Default.defaultFont = value;
				SaveSettings();
				m_Form.SetFont(value);
			}
		}

		public string DatabaseFile
		{
			get { return m_DatabaseFile; }
			set { SetDatabaseFile(value); }
		}

		public string[] DatabaseHistory
		{
			get { return m_DatabaseFile == null ? new string[0] : new string[] { m_DatabaseFile }; }
		}

		public string ModuleName
		{
			get { return m_ModuleName; }
		}

		public Image ModuleIcon
		{
			get { return m_ModuleIcon; }
		}

		public string RecordName
		{
			get { return m_Form.RecordName; }
		}

		public Form MainForm
		{
			get { return m_Form; }
		}

		public bool DisplaySymbols
		{
			get { return false; }
		}

		/// <summary>Product list columns, spaces added (SearchDatabase removes them).</summary>
		public string[] SearchTypes
		{
			get { return new string[] { "Product Name", "UN Number", "CAS Number", "EC Number" }; }
		}

		public bool HasImages
		{
			get { return false; }
			set { }
		}

		public int RecordNumber
		{
			get { return m_Form.RecordIndex; }
		}

		public int RecordTotal
		{
			get { return m_Form.RecordTotal; }
		}

		public bool HasDB
		{
			get { return true; }
		}

		public Hashtable GetFunctionalityList()
		{
			Hashtable temp = new Hashtable();
			temp.Add("Print", true);
			temp.Add("QuickPrint", true);
			temp.Add("PrintAll", true);
			temp.Add("PrintSelection", true);
			temp.Add("PrintCustom", true);
			temp.Add("PrintDieCutSheet", true);
			temp.Add("PrintPreview", true);
			temp.Add("Close", true);
			temp.Add("OpenRecord", false);
			temp.Add("SearchDatabase", true);
			temp.Add("ClearSearchResults", true);
			temp.Add("GoToFirstRecord", true);
			temp.Add("GoToPreviousRecord", true);
			temp.Add("GoToNextRecord", true);
			temp.Add("GoToLastRecord", true);
			temp.Add("DeleteRecord", true);
			temp.Add("SaveRecord", true);
			temp.Add("SaveRecordAs", false);
			temp.Add("SetNewMode", true);
			temp.Add("SetEditMode", true);
			temp.Add("ShowImages", false);
			temp.Add("HideImages", false);
			temp.Add("SetDatabaseFile", true);
			temp.Add("DefaultFont", true);
			temp.Add("DatabaseFile", true);
			temp.Add("ModuleName", true);
			temp.Add("RecordName", true);
			temp.Add("Delete", false);
			temp.Add("Cut", false);
			temp.Add("Copy", false);
			temp.Add("Paste", false);
			temp.Add("Undo", false);
			temp.Add("Redo", false);
			temp.Add("PrintSign", false);
			temp.Add("PageSetup", false);
			temp.Add("XOffset", true);
			temp.Add("YOffset", true);
			temp.Add("FullColorPrint", true);
			return temp;
		}

		/// <summary>Printer offset, hundredths of an inch.</summary>
		public int XOffset
		{
			get { return Settings.Default.XOffset; }
			set
			{
				Settings.Default.XOffset = value;
				SaveSettings();
			}
		}

		public int YOffset
		{
			get { return Settings.Default.YOffset; }
			set
			{
				Settings.Default.YOffset = value;
				SaveSettings();
			}
		}

		public bool Delete()
		{
			return false;
		}

		public bool Copy()
		{
			return false;
		}

		public bool Paste()
		{
			return false;
		}

		public bool Cut()
		{
			return false;
		}

		public bool Undo()
		{
			return false;
		}

		public bool Redo()
		{
			return false;
		}

		#endregion

		#region IPrintDieCutSheets Members

		public void PrintDie(DataRecord record, Graphics g)
		{
			m_Form.PrintDie(record, g);
		}

		public Size DieSize
		{
			get { return m_Form.DieSize; }
		}

		public RecordCollection Records
		{
			get { return m_Form.Records; }
		}

		/// <summary>The GhsDataRecord property that names a record.</summary>
		public string RecordNameMember
		{
			get { return "Name"; }
		}

		#endregion

		/// <summary>Tells the host's status strip which product of how many is shown.</summary>
		private void ReportPosition()
		{
			setRecordCount(m_Form.RecordTotal, m_Form.RecordIndex);
		}

		private static void SaveSettings()
		{
			if (MonoSupport.IsRunningOnMono)
			{
				Settings.Default.SaveMono();
			}
			else
			{
				Settings.Default.Save();
			}
		}
	}
}

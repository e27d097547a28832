using System;
using System.Collections;
using System.Collections.Generic;

namespace oblavia
{
	/// <summary>
	/// The Arc Flash controller as the label form, the PPE dialog and the import wizard see it.
	/// mcAfl implements it.
	/// </summary>
	public interface ImcAfl : IMainControl
	{
		Hashtable StringTable { get; }
		string DefaultLanguage { get; }
		string[] Languages { get; }
		string[] Projects { get; }
		iAflDatabaseManager AflDataManager { get; }

		void LoadLanguage(string languageName);
		string NewLanguage();
		string ChangeLanguage(string languageName, Hashtable currentStringTable);
		bool DeleteLanguage(string languageName);
		int GetLanguageID(string languageName);

		List<string> GetPPEItems();
		List<string> GetPPEItemsByCategory(int category = 0);
		bool AddNewPPE();

		void SearchProject(string srchStr);
		void ClearProjectSearchResults();
		void ReIndexDB();
		void SetStatus(string status);
	}

	/// <summary>
	/// The database statement a label record is turned into.
	/// </summary>
	public enum QueryType
	{
		Insert,
		Update,
		Delete
	}

	/// <summary>
	/// A data source whose label languages can be written.
	/// </summary>
	public interface IWriteAflLanguages
	{
		/// <summary>Saves the strings of langTable under the language; -1 on failure.</summary>
		int SaveLanguage(string languageName, Hashtable langTable, Hashtable currentStringTable);
		bool DeleteLanguage(string languageName);
	}

	/// <summary>
	/// An Arc Flash database: the equipment records, their PPE and the label languages.
	/// </summary>
	public interface iAflDatabaseManager
	{
		bool IsConnected { get; }
		bool IsEasy { get; }
		void Disconnect();
		int getDBCount();

		string equipment { get; }
		string equipmentid { get; }
		string equipment_id { get; }
		string project { get; }

		void CreateCategories();
		void indexData(ref System.Data.DataTable table);

		void fillLabelData(ArcFlashLabel label, Hashtable record);
		void InsertPPE(ArcFlashLabel label);
		void CreateInsertArrays(ArcFlashLabel label, ref List<string> columns, ref List<object> values);

		Hashtable SingleRowQueryHT(string table, string column, string op, object value);
		List<Hashtable> MultiRowQueryHT(string query);
		System.Data.DataTable MultiRowQueryDT(string query);
		object ScalarQuery(string query);
		int NonQuery(string query);
		string makeQuery(QueryType type, string eqid, ArcFlashLabel label);
		int ParameterizedQuery(QueryType type, string key, ArcFlashLabel label, string[] columns, object[] values);
		int ParameterizedQuery(string query, string[] columns, object[] values);
		int GetLastIdentity { get; }

		string[] getProjectNames();
		string[] getLanguageNames();
		void LoadLanguage(string languageName, Hashtable stringTable);
		int GetLanguageID(string languageName);
		List<string> GetPPEItems();
		List<string> GetPPEItemsByCategory(int category);
		Hashtable GetFunctionalityList();

		void BeginTransaction();
		void CommitTransaction();
	}

	/// <summary>
	/// One equipment record on a die-cut sheet.
	/// </summary>
	public class AflDataRecord : DataRecord
	{
		public string EquipmentId { get; set; }
	}

	/// <summary>
	/// The most-recent-first list of database paths kept in the module settings.
	/// </summary>
	public class DatabasePathCollection : System.Collections.Specialized.StringCollection
	{
	}

}

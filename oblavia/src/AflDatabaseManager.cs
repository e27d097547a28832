/*
 * Reads and writes the Arc Flash records, PPE links and translated strings over one cAflDBManager
 * connection. Statements are written with named @ markers; cAflDBManager.Bind turns each into "?"
 * and lines up the values in the order the markers appear. A record goes into an ArcFlashLabel
 * through fillLabelData and comes back out through CreateInsertArrays and ParameterizedQuery,
 * after which InsertPPE rewrites its PPE links. CreateCategories fills the category cache that
 * GetPPEItemsByCategory reads, so it has to run first. indexData alone reads over a connection of
 * its own. AflEasyDatabaseManager differs only in IsEasy, which turns off the write commands in
 * GetFunctionalityList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using DBManager;

namespace oblavia
{
	/// <summary>
	/// The Arc Flash database (equipment, ppe, equipment_ppe, string_names, strings, languages)
	/// over a DBManager connection: "Sqlite" for afl.db, "Odbc" for a connection string.
	/// </summary>
	public class AflDatabaseManager : iAflDatabaseManager, IWriteAflLanguages
	{
		/// <summary>
		/// Every instance query except indexData goes through this connection; its Command gives
		/// Scalar and Query statements the connection's current transaction.
		/// </summary>
		protected cAflDBManager m_DB;
		/// <summary>Category (1 to 4) → PPE names required from that category up; 0 → the rest.</summary>
		protected Dictionary<int, List<string>> m_Categories = new Dictionary<int, List<string>>();

		/// <summary>
		/// Kept so indexData can open a second connection of the same kind and to the same
		/// database.
		/// </summary>
		protected string m_ProviderType;
		protected string m_ConnectionString;

		public AflDatabaseManager(string providerType, string conStr)
		{
			m_ProviderType = providerType;
			m_ConnectionString = conStr;
			m_DB = new cAflDBManager(providerType, conStr);
		}

		/// <summary>
		/// Creates an Arc Flash SQLite database at path from the shipped schema (Data/afl.sql).
		/// </summary>
		public static void CreateDatabase(string path)
		{
			string sql;
			using (Stream s = typeof(AflDatabaseManager).Assembly.GetManifestResourceStream("oblavia.Data.afl.sql"))
			using (StreamReader r = new StreamReader(s))
			{
				sql = r.ReadToEnd();
			}
			// The connection string setting holds the text "dbPath", which is replaced by the file
			// path.
			cDBManager db = new cDBManager("Sqlite", oblavia.Properties.Settings.Default.sdfConStr.Replace("dbPath", path));
			try
			{
				db.NonQuery(sql);
			}
			finally
			{
				// Runs even when the schema script fails, so the connection is not left open.
				db.Disconnect();
			}
		}

		#region names
		/// <summary>
		/// equipment_id is the integer key that equipment_ppe links to; equipmentid is the label's
		/// text ID that records are looked up by.
		/// </summary>
		public string equipment { get { return "equipment"; } }
		public string equipmentid { get { return "equipmentid"; } }
		public string equipment_id { get { return "equipment_id"; } }
		public string project { get { return "project"; } }
		#endregion

		#region connection
		public bool IsConnected { get { return m_DB.IsConnected; } }
		public virtual bool IsEasy { get { return false; } }
		public void Disconnect() { m_DB.Disconnect(); }

		public int getDBCount()
		{
			// Convert.ToInt32 accepts whatever numeric type the provider returns for COUNT(*).
			return Convert.ToInt32(m_DB.ScalarQuery("SELECT COUNT(*) FROM equipment"));
		}

		public void BeginTransaction() { m_DB.BeginTransaction(); }
		public void CommitTransaction() { m_DB.CommitTransaction(); }
		#endregion

		#region queries
		public List<Hashtable> MultiRowQueryHT(string query) { return m_DB.MultiRowQueryHT(query); }
		public DataTable MultiRowQueryDT(string query) { return m_DB.MultiRowQueryDT(query); }
		public object ScalarQuery(string query) { return m_DB.ScalarQuery(query); }
		public int NonQuery(string query) { return m_DB.NonQuery(query); }

		/// <summary>
		/// The first row of table whose column matches value ("like" or "equals"); null when none.
		/// </summary>
		public Hashtable SingleRowQueryHT(string table, string column, string op, object value)
		{
			// Only the value is a parameter; table and column go into the text as given. Any op
			// other than "like" gives "=", e.g. ("equipment", "equipmentid", "like", "A%") → "...
			// WHERE equipmentid LIKE @p0".
			string sql = string.Format("SELECT * FROM {0} WHERE {1} {2} @p0", table, column, op == "like" ? "LIKE" : "=");
			List<Hashtable> rows = m_DB.Query(sql, new string[] { "@p0" }, new object[] { value });
			return rows.Count > 0 ? rows[0] : null;
		}

		/// <summary>
		/// Runs a statement with "?" markers (cQueryBuilder.AddParameterizedInsert) on the values.
		/// </summary>
		public int ParameterizedQuery(string query, string[] columns, object[] values)
		{
			return m_DB.ParameterizedQuery(query, columns, values);
		}

		/// <summary>
		/// Inserts the record, or updates the one whose equipmentid is key. Returns the rows
		/// affected.
		/// </summary>
		public int ParameterizedQuery(QueryType type, string key, ArcFlashLabel label, string[] columns, object[] values)
		{
			// One marker per column, e.g. columns {vac, project} give @p0, @p1 and "INSERT INTO
			// equipment (vac, project) VALUES (@p0, @p1)".
			string[] names = new string[columns.Length];
			for (int i = 0; i < columns.Length; i++)
				names[i] = "@p" + i;
			string sql;
			if (type == QueryType.Insert)
			{
				sql = string.Format("INSERT INTO equipment ({0}) VALUES ({1})", string.Join(", ", columns), string.Join(", ", names));
				return m_DB.Execute(sql, names, values);
			}
			if (type == QueryType.Update)
			{
				string[] sets = new string[columns.Length];
				for (int i = 0; i < columns.Length; i++)
					sets[i] = columns[i] + " = " + names[i];
				// @key is added after the column markers and also appears last in the text ("SET
				// vac = @p0, project = @p1 WHERE equipmentid = @key"), so its value binds in the
				// last place.
				List<string> allNames = new List<string>(names);
				List<object> allValues = new List<object>(values);
				allNames.Add("@key");
				allValues.Add(key);
				sql = string.Format("UPDATE equipment SET {0} WHERE equipmentid = @key", string.Join(", ", sets));
				return m_DB.Execute(sql, allNames.ToArray(), allValues.ToArray());
			}
			// Any type other than Insert or Update deletes the record by key alone; the label,
			// columns and values are not used.
			return m_DB.Execute("DELETE FROM equipment WHERE equipmentid = @key", new string[] { "@key" }, new object[] { key });
		}

		/// <summary>
		/// The statement for the record eqid, built with the project's query builder.
		/// </summary>
		public string makeQuery(QueryType type, string eqid, ArcFlashLabel label)
		{
			cQueryBuilder qb = new cSQLiteQueryBuilder();
			cQueryExpression expr = new cQueryExpression();
			cQueryExpressionNode value = new cQueryExpressionNode();
			value.Symbol.Value = eqid;
			value.Symbol.Type = ExpressionType.Text;
			// Where clause: equipment.equipmentid equals eqid as text. It is added only for Update
			// and Delete, so an Insert has none.
			expr.Root = expr.BuildOperatorNode(cQueryBuilder.GetOperator("equals"), expr.BuildTableNode(equipment, equipmentid), value);
			if (type == QueryType.Delete)
			{
				qb.AddDelete(equipment);
			}
			else
			{
				List<string> cols = new List<string>();
				List<object> vals = new List<object>();
				// Fields are added in CreateInsertArrays' order, so the statement lists them in
				// that order.
				CreateInsertArrays(label, ref cols, ref vals);
				for (int i = 0; i < cols.Count; i++)
				{
					if (type == QueryType.Insert)
						qb.AddInsertField(equipment, cols[i], vals[i]);
					else
						qb.AddUpdateField(equipment, cols[i], vals[i]);
				}
			}
			if (type != QueryType.Insert)
				qb.AddWhere("and", expr);
			return qb.ToString();
		}

		public int GetLastIdentity { get { return m_DB.GetLastIdentity(); } }
		#endregion

		#region records
		/// <summary>
		/// Fills table with equipment_id, equipmentid and project of every record, sorted by
		/// Equipment ID. It runs on the module's index thread, so it reads over a connection of
		/// its own.
		/// </summary>
		public virtual void indexData(ref DataTable table)
		{
			// A connection per call, closed in finally, so the index thread never shares m_DB or
			// its transaction.
			cDBManager db = new cDBManager(m_ProviderType, m_ConnectionString);
			DataTable t;
			try
			{
				t = db.MultiRowQueryDT("SELECT equipment_id, equipmentid, project FROM equipment");
			}
			finally
			{
				db.Disconnect();
			}
			// The sort is set on DefaultView only; the rows of t stay in query order.
			t.DefaultView.Sort = "equipmentid ASC";
			// table is replaced only after a successful read; if the query throws, the caller's
			// table is left unchanged.
			table = t;
		}

		/// <summary>
		/// Copies a database row into the label, with its PPE items and language.
		/// </summary>
		public virtual void fillLabelData(ArcFlashLabel a, Hashtable record)
		{
			// Convert.ToString turns null into an empty string, so null columns and keys missing
			// from the row come out as "".
			a.EquipmentID = Convert.ToString(record["equipmentid"]);
			a.Category = Convert.ToString(record["hazard_risk_category"]);
			a.Rating = Convert.ToString(record["incident_energy"]);
			a.Boundary = Convert.ToString(record["arc_flash_protection_boundary"]);
			a.VAC = Convert.ToString(record["vac"]);
			a.Condition = Convert.ToString(record["vac_condition"]);
			a.LimitedApproachBoundary = Convert.ToString(record["limited"]);
			a.RestrictedApproachBoundary = Convert.ToString(record["restricted"]);
			a.ProhibitedApproachBoundary = Convert.ToString(record["prohibited"]);
			a.Comments = Convert.ToString(record["comments"]);
			a.Project = Convert.ToString(record["project"]);
			a.MinArcRatingPPE = Convert.ToString(record["min_arc_rating_ppe"]);
			a.WorkingDistance = Convert.ToString(record["working_distance"]);
			// A null is_ac or an unparsable or null date leaves the label's value unchanged;
			// danger_level and show_category fall back to 0 instead.
			if (!IsNull(record["is_ac"]))
				a.IsAC = Convert.ToInt32(record["is_ac"]);
			DateTime date;
			if (!IsNull(record["date_of_assessment"]) && DateTime.TryParse(Convert.ToString(record["date_of_assessment"]), out date))
				a.DateOfAssessment = date;
			a.DangerLevel = IsNull(record["danger_level"]) ? 0 : Convert.ToInt32(record["danger_level"]);
			a.ShowCategory = IsNull(record["show_category"]) ? 0 : Convert.ToInt32(record["show_category"]);
			if (!IsNull(record["language_id"]))
			{
				a.Language_ID = Convert.ToInt32(record["language_id"]);
				// When no language row matches, Scalar gives null and Language becomes "".
				object name = m_DB.Scalar("SELECT language_name FROM languages WHERE language_id = @id",
					new string[] { "@id" }, new object[] { a.Language_ID });
				a.Language = Convert.ToString(name);
			}
			if (!IsNull(record["equipment_id"]))
			{
				// Each linked item is set as required under its name, so a repeated name
				// overwrites its entry. Entries already in PPEItems are not cleared.
				List<Hashtable> ppe = m_DB.Query(
					"SELECT p.ppe_name AS ppe_name FROM equipment_ppe ep JOIN ppe p ON p.ppe_id = ep.ppe_id WHERE ep.equipment_id = @id",
					new string[] { "@id" }, new object[] { Convert.ToInt32(record["equipment_id"]) });
				foreach (Hashtable h in ppe)
				{
					string name = Convert.ToString(h["ppe_name"]);
					a.PPEItems[name] = new PpeItem(name, true, name);
				}
			}
		}

		/// <summary>
		/// The equipment columns and values of the label, in the order of the equipment table.
		/// </summary>
		public virtual void CreateInsertArrays(ArcFlashLabel a, ref List<string> columns, ref List<object> values)
		{
			Add(columns, values, "equipmentid", a.EquipmentID);
			Add(columns, values, "hazard_risk_category", a.Category);
			Add(columns, values, "incident_energy", a.Rating);
			Add(columns, values, "arc_flash_protection_boundary", a.Boundary);
			Add(columns, values, "vac", a.VAC);
			Add(columns, values, "vac_condition", a.Condition);
			Add(columns, values, "limited", a.LimitedApproachBoundary);
			Add(columns, values, "restricted", a.RestrictedApproachBoundary);
			Add(columns, values, "prohibited", a.ProhibitedApproachBoundary);
			Add(columns, values, "comments", a.Comments);
			Add(columns, values, "project", a.Project);
			// An unknown or null language (id -1) is stored as NULL.
			int lang = GetLanguageID(a.Language);
			Add(columns, values, "language_id", lang == -1 ? (object)DBNull.Value : lang);
			Add(columns, values, "is_ac", a.IsAC);
			Add(columns, values, "min_arc_rating_ppe", a.MinArcRatingPPE);
			Add(columns, values, "working_distance", a.WorkingDistance);
			// Stored as yyyy-MM-dd text, which fillLabelData reads back through DateTime.TryParse.
			Add(columns, values, "date_of_assessment", a.DateOfAssessment.ToString("yyyy-MM-dd"));
			Add(columns, values, "danger_level", a.DangerLevel);
			Add(columns, values, "show_category", a.ShowCategory);
		}

		/// <summary>
		/// Replaces the PPE links of the label's record with its required PPE items.
		/// </summary>
		public virtual void InsertPPE(ArcFlashLabel a)
		{
			// The links need the integer key, so the record must already exist. Without it nothing
			// is changed.
			object id = m_DB.Scalar("SELECT equipment_id FROM equipment WHERE equipmentid = @eqid",
				new string[] { "@eqid" }, new object[] { a.EquipmentID });
			if (IsNull(id))
				return;
			// All old links go first, so the table ends up with exactly the required items.
			m_DB.Execute("DELETE FROM equipment_ppe WHERE equipment_id = @id", new string[] { "@id" }, new object[] { Convert.ToInt32(id) });
			foreach (DictionaryEntry e in a.PPEItems)
			{
				PpeItem item = e.Value as PpeItem;
				if (item == null || !item.Required)
					continue;
				// INSERT ... SELECT adds nothing when the entry's key names no ppe row, and raises
				// no error. The key is used as the name, not item's own name.
				m_DB.Execute(
					"INSERT INTO equipment_ppe (equipment_id, ppe_id) SELECT @id, ppe_id FROM ppe WHERE ppe_name = @name",
					new string[] { "@id", "@name" }, new object[] { Convert.ToInt32(id), (string)e.Key });
			}
		}
		#endregion

		#region lists
		public string[] getProjectNames()
		{
			List<string> names = new List<string>();
			// Distinct, non-empty project names in alphabetical order.
			foreach (Hashtable h in m_DB.MultiRowQueryHT("SELECT DISTINCT project FROM equipment WHERE project IS NOT NULL AND project <> '' ORDER BY project"))
				names.Add(Convert.ToString(h["project"]));
			return names.ToArray();
		}

		public string[] getLanguageNames()
		{
			List<string> names = new List<string>();
			foreach (Hashtable h in m_DB.MultiRowQueryHT("SELECT language_name FROM languages ORDER BY language_id"))
				names.Add(Convert.ToString(h["language_name"]));
			return names.ToArray();
		}

		public int GetLanguageID(string languageName)
		{
			object id = m_DB.Scalar("SELECT language_id FROM languages WHERE language_name = @name",
				new string[] { "@name" }, new object[] { languageName ?? string.Empty });
			// A null name is looked up as the empty string. No match gives -1, which
			// CreateInsertArrays stores as NULL.
			return IsNull(id) ? -1 : Convert.ToInt32(id);
		}

		/// <summary>
		/// Fills stringTable with the strings of the language: string name → text.
		/// </summary>
		public virtual void LoadLanguage(string languageName, Hashtable stringTable)
		{
			List<Hashtable> rows = m_DB.Query(
				"SELECT n.string_name AS string_name, s.language_text AS language_text FROM strings s " +
				"JOIN string_names n ON n.string_id = s.string_id " +
				"JOIN languages l ON l.language_id = s.language_id WHERE l.language_name = @name",
				new string[] { "@name" }, new object[] { languageName });
			// Cleared only after the query has run, so a failing query leaves the old strings in
			// place. An unknown language leaves the table empty.
			stringTable.Clear();
			foreach (Hashtable h in rows)
				stringTable[Convert.ToString(h["string_name"])] = Convert.ToString(h["language_text"]);
		}

		public List<string> GetPPEItems()
		{
			List<string> items = new List<string>();
			foreach (Hashtable h in m_DB.MultiRowQueryHT("SELECT ppe_name FROM ppe ORDER BY ppe_id"))
				items.Add(Convert.ToString(h["ppe_name"]));
			return items;
		}

		/// <summary>
		/// Reads the PPE categories: an item belongs to every category from its min_category up.
		/// </summary>
		public virtual void CreateCategories()
		{
			// Categories are cumulative: min_category 2 puts an item in lists 2, 3 and 4. A null,
			// 0, 5 or other out-of-range value puts it in list 0.
			m_Categories.Clear();
			for (int i = 0; i <= 4; i++)
				m_Categories[i] = new List<string>();
			foreach (Hashtable h in m_DB.MultiRowQueryHT("SELECT ppe_name, min_category FROM ppe ORDER BY ppe_id"))
			{
				string name = Convert.ToString(h["ppe_name"]);
				int min = IsNull(h["min_category"]) ? 0 : Convert.ToInt32(h["min_category"]);
				if (min < 1 || min > 4)
					m_Categories[0].Add(name);
				else
					for (int i = min; i <= 4; i++)
						m_Categories[i].Add(name);
			}
		}

		/// <summary>
		/// The PPE items of a category (1 to 4); 0 gives the items in no category. Items added
		/// since CreateCategories ran count as in no category.
		/// </summary>
		public List<string> GetPPEItemsByCategory(int category)
		{
			// Gives null for a category outside 0 to 4, or for any category before
			// CreateCategories has filled the dictionary.
			if (!m_Categories.ContainsKey(category))
				return null;
			// A copy, so callers cannot change the cached lists.
			List<string> result = new List<string>(m_Categories[category]);
			if (category == 0)
			{
				// Items in the ppe table that are in none of the cached lists are appended to
				// category 0. This reruns the item query on every call.
				foreach (string item in GetPPEItems())
				{
					bool known = false;
					foreach (List<string> l in m_Categories.Values)
						known |= l.Contains(item);
					if (!known)
						result.Add(item);
				}
			}
			return result;
		}

		/// <summary>
		/// The shell commands this data source supports.
		/// </summary>
		public virtual Hashtable GetFunctionalityList()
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
			// False for this class and true for AflEasyDatabaseManager, which turns off delete,
			// save, new and edit.
			temp.Add("DeleteRecord", !IsEasy);
			temp.Add("SaveRecord", !IsEasy);
			temp.Add("SaveRecordAs", false);
			temp.Add("SetNewMode", !IsEasy);
			temp.Add("SetEditMode", !IsEasy);
			temp.Add("ShowImages", false);
			temp.Add("HideImages", false);
			temp.Add("SetDatabaseFile", true);
			temp.Add("DefaultFont", false);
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
			temp.Add("XOffset", false);
			temp.Add("YOffset", false);
			temp.Add("FullColorPrint", true);
			return temp;
		}
		#endregion

		#region IWriteAflLanguages
		/// <summary>
		/// Writes every string of langTable under the language, creating the language and any
		/// missing string name. Returns the language's id.
		/// </summary>
		public int SaveLanguage(string languageName, Hashtable langTable, Hashtable currentStringTable)
		{
			// A null or empty name returns -1 and writes nothing.
			if (string.IsNullOrEmpty(languageName))
				return -1;
			int langId = GetLanguageID(languageName);
			if (langId == -1)
			{
				m_DB.Execute("INSERT INTO languages (language_name) VALUES (@name)", new string[] { "@name" }, new object[] { languageName });
				// The new id is read back by name.
				langId = GetLanguageID(languageName);
			}
			foreach (DictionaryEntry e in langTable)
			{
				string name = Convert.ToString(e.Key);
				object id = m_DB.Scalar("SELECT string_id FROM string_names WHERE string_name = @name", new string[] { "@name" }, new object[] { name });
				if (IsNull(id))
				{
					m_DB.Execute("INSERT INTO string_names (string_name) VALUES (@name)", new string[] { "@name" }, new object[] { name });
					// The new string name's id is read back the same way.
					id = m_DB.Scalar("SELECT string_id FROM string_names WHERE string_name = @name", new string[] { "@name" }, new object[] { name });
				}
				// Both statements share these arrays. Bind takes only the markers each statement
				// contains, so the delete ignores @text.
				string[] names = new string[] { "@sid", "@lid", "@text" };
				object[] values = new object[] { Convert.ToInt32(id), langId, Convert.ToString(e.Value) };
				// Delete, then insert, keeps at most one text for each string and language pair.
				m_DB.Execute("DELETE FROM strings WHERE string_id = @sid AND language_id = @lid", names, values);
				m_DB.Execute("INSERT INTO strings (string_id, language_id, language_text) VALUES (@sid, @lid, @text)", names, values);
			}
			return langId;
		}

		public bool DeleteLanguage(string languageName)
		{
			int langId = GetLanguageID(languageName);
			if (langId == -1)
				return false;
			// The language's strings are removed before the language row; string_names is left as
			// it is. The result says whether a language row was deleted.
			m_DB.Execute("DELETE FROM strings WHERE language_id = @lid", new string[] { "@lid" }, new object[] { langId });
			return m_DB.Execute("DELETE FROM languages WHERE language_id = @lid", new string[] { "@lid" }, new object[] { langId }) > 0;
		}
		#endregion

		/// <summary>
		/// Scalar and Query give null for a database null; other query results may hold DBNull, so
		/// both count.
		/// </summary>
		protected static bool IsNull(object o)
		{
			return o == null || o is DBNull;
		}

		protected static void Add(List<string> columns, List<object> values, string column, object value)
		{
			columns.Add(column);
			values.Add(value);
		}
	}

	/// <summary>
	/// The DBManager connection with statements whose values are named in the text (@name):
	/// each name is bound, in the order it appears, to the value given under it.
	/// </summary>
	public class cAflDBManager : cDBManager
	{
		public cAflDBManager(string type, string conStr)
			: base(type, conStr)
		{
		}

		public int Execute(string sql, string[] names, object[] values)
		{
			object[] bound;
			string text = Bind(sql, names, values, out bound);
			// The "?" text and values already in marker order go to the base ParameterizedQuery,
			// with no column list.
			return ParameterizedQuery(text, null, bound);
		}

		public object Scalar(string sql, string[] names, object[] values)
		{
			using (DbCommand command = Command(sql, names, values))
			{
				object value = command.ExecuteScalar();
				// DBNull becomes null, and ExecuteScalar gives null when there is no row, so
				// callers test for one value.
				return value is DBNull ? null : value;
			}
		}

		public List<Hashtable> Query(string sql, string[] names, object[] values)
		{
			List<Hashtable> rows = new List<Hashtable>();
			using (DbCommand command = Command(sql, names, values))
			using (DbDataReader reader = command.ExecuteReader())
			{
				while (reader.Read())
				{
					Hashtable row = new Hashtable();
					for (int i = 0; i < reader.FieldCount; i++)
						row[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
					rows.Add(row);
				}
			}
			return rows;
		}

		private DbCommand Command(string sql, string[] names, object[] values)
		{
			object[] bound;
			string text = Bind(sql, names, values, out bound);
			// Connect runs before CreateCommand so m_Connection can be used.
			Connect();
			DbCommand command = m_Connection.CreateCommand();
			command.Transaction = m_Transaction;
			command.CommandText = text;
			foreach (object v in bound)
			{
				DbParameter parameter = command.CreateParameter();
				// A null value is sent as DBNull.
				parameter.Value = v ?? DBNull.Value;
				command.Parameters.Add(parameter);
			}
			return command;
		}

		/// <summary>
		/// The statement with "?" markers and its values in marker order.
		/// </summary>
		private static string Bind(string sql, string[] names, object[] values, out object[] bound)
		{
			List<object> ordered = new List<object>();
			// \w+ takes the whole marker, so @p10 is not read as @p1 followed by "0". Every @word
			// in the text, including one inside a string literal, must be in names; otherwise
			// IndexOf gives -1 and indexing values throws.
			string text = System.Text.RegularExpressions.Regex.Replace(sql, @"@\w+", delegate(System.Text.RegularExpressions.Match m)
			{
				// e.g. "... string_id = @sid AND language_id = @lid" with names {@sid, @lid,
				// @text} and values {7, 2, "x"} gives "... string_id = ? AND language_id = ?" and
				// bound {7, 2}. A marker used twice adds its value twice.
				ordered.Add(values[Array.IndexOf(names, m.Value)]);
				return "?";
			});
			bound = ordered.ToArray();
			return text;
		}
	}

	/// <summary>
	/// A read-only EasyPower export (.mdb): the records can be browsed and printed, not written.
	/// </summary>
	public class AflEasyDatabaseManager : AflDatabaseManager
	{
		public AflEasyDatabaseManager(string providerType, string conStr)
			: base(providerType, conStr)
		{
		}

		/// <summary>
		/// Changes only GetFunctionalityList; the write methods themselves stay callable.
		/// </summary>
		public override bool IsEasy { get { return true; } }
	}
}

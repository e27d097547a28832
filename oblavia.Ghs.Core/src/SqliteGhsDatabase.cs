/*
 * Stores and loads GHS reference data, suppliers and product labels in one SQLite file, through a
 * small subclass of cDBManager that binds values to "?" markers in order. Open is the only way to
 * get an instance. It connects, runs the embedded schema and seed scripts for a new file, then
 * confirms the required tables before returning the object. Reference lookups rebuild their
 * objects from fresh queries on each call, except the competent authority, which is cached after
 * its first successful read. Label saves and product deletions run inside a transaction on the
 * shared connection, and on a DbException they undo it by dropping that connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Reflection;
using DBManager;

namespace oblavia.Ghs.Core
{
	/// <summary>
	/// The GHS database in an SQLite file, read and written through DBManager. A file that does
	/// not exist yet is created from the schema and seed data shipped in this assembly
	/// (data/ghs_schema.sql, data/ghs_seed.sql). Every value goes into the SQL as a parameter.
	/// </summary>
	public class SqliteGhsDatabase : IGhsDatabase
	{
		#region Nested types

		/// <summary>
		/// cDBManager with parameterized reads: "?" markers bound in order.
		/// </summary>
		private class GhsDBManager : cDBManager
		{
			public GhsDBManager(string conStr) : base("Sqlite", conStr)
			{
			}

			/// <summary>
			/// Runs a read and returns all rows as a DataTable whose columns are named as in the
			/// SELECT. Each value becomes one unnamed parameter, added in the order given, so the
			/// N-th value fills the N-th "?" marker. That is why GetStrings passes language.Id
			/// twice: its query text has two markers.
			/// </summary>
			public DataTable Query(string sql, params object[] values)
			{
				// Connect comes before every read, so a connection dropped by Rollback is restored
				// here before the command is built.
				Connect();
				using (DbCommand command = m_Connection.CreateCommand())
				{
					// Attaching the current transaction lets reads issued between BeginTransaction
					// and CommitTransaction run inside it.
					command.Transaction = m_Transaction;
					command.CommandText = sql;
					foreach (object value in values)
					{
						DbParameter p = command.CreateParameter();
						// ADO.NET represents SQL NULL as DBNull.Value, so a null value is mapped
						// to it before binding.
						p.Value = value ?? DBNull.Value;
						command.Parameters.Add(p);
					}
					DataTable table = new DataTable();
					using (DbDataReader reader = command.ExecuteReader())
					{
						// Load reads the reader to its end before the reader is disposed, so the
						// returned table no longer depends on the connection.
						table.Load(reader);
					}
					return table;
				}
			}

			/// <summary>
			/// Writes use the same positional binding. The int comes from the base
			/// ParameterizedQuery, and DeleteProduct treats it as the count of changed rows.
			/// </summary>
			public int Execute(string sql, params object[] values)
			{
				return ParameterizedQuery(sql, null, values);
			}

			public void Rollback()
			{
				// Dropping the connection drops its open transaction; the next query reconnects.
				Disconnect();
			}
		}

		#endregion

		#region Fields

		private const string SCHEMA_RESOURCE = "oblavia.Ghs.Core.data.ghs_schema.sql";
		private const string SEED_RESOURCE = "oblavia.Ghs.Core.data.ghs_seed.sql";
		/// <summary>
		/// Open looks up each of these names in sqlite_master and refuses the file when any one is
		/// missing.
		/// </summary>
		private static readonly string[] REQUIRED_TABLES = { "Language", "SignalWord", "HazardStatement", "PrecautionaryStatement", "HazardSymbol", "HazardCategory", "CompetentAuthority", "Supplier", "Product", "ProductText", "Strings" };

		/// <summary>
		/// One connection is shared by every method, including the transactions begun by SaveLabel
		/// and DeleteProduct.
		/// </summary>
		private GhsDBManager m_DB;
		/// <summary>
		/// Cache for the CompetentAuthority property; it stays null until a read finds an authority
		/// row.
		/// </summary>
		private CompetentAuthority m_CompetentAuthority;

		#endregion

		#region Open / create

		/// <summary>
		/// The constructor is private so that callers go through Open, which creates and checks the
		/// file; it connects at once.
		/// </summary>
		private SqliteGhsDatabase(string fileName)
		{
			m_DB = new GhsDBManager("Data Source=" + fileName + ";Version=3;");
			m_DB.Connect();
		}

		/// <summary>
		/// Opens the file, creating it with the shipped schema and seed data when it does not
		/// exist. Throws when the file lacks the GHS tables.
		/// </summary>
		public static SqliteGhsDatabase Open(string fileName)
		{
			// This is read before the constructor connects, so exists still describes the file as
			// it was before opening, and it decides whether the scripts run.
			bool exists = File.Exists(fileName);
			if (!exists)
			{
				// GetFullPath runs first, so a bare name such as ghs.db still yields its folder,
				// the current directory. The folder must exist before the new file can be made in
				// it.
				string dir = Path.GetDirectoryName(Path.GetFullPath(fileName));
				if (!Directory.Exists(dir))
				{
					Directory.CreateDirectory(dir);
				}
			}
			SqliteGhsDatabase db = new SqliteGhsDatabase(fileName);
			if (!exists)
			{
				// The schema runs before the seed because the seed rows go into tables the schema
				// creates; each script is passed whole to NonQuery.
				db.m_DB.NonQuery(ReadScript(SCHEMA_RESOURCE));
				db.m_DB.NonQuery(ReadScript(SEED_RESOURCE));
			}
			// This check also runs for new files, so a schema script that left out a table fails
			// here too. Example: a file holding only Language and Product fails at SignalWord, the
			// second name. The connection is closed before the exception leaves, so the file is
			// not kept open.
			foreach (string table in REQUIRED_TABLES)
			{
				if (db.m_DB.Query("SELECT name FROM sqlite_master WHERE type = 'table' AND name = ?", table).Rows.Count == 0)
				{
					db.Close();
					throw new InvalidDataException(MainControlBase.SCHEMA_ERROR);
				}
			}
			return db;
		}

		private static string ReadScript(string resource)
		{
			// Resource names are the assembly's default namespace plus the folder path joined with
			// dots, hence oblavia.Ghs.Core.data.*. When the name is not found,
			// GetManifestResourceStream returns null and the StreamReader constructor throws
			// ArgumentNullException.
			using (Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream(resource))
			using (StreamReader reader = new StreamReader(s))
			{
				return reader.ReadToEnd();
			}
		}

		public void Close()
		{
			m_DB.Disconnect();
		}

		#endregion

		#region Reference data

		/// <summary>The authority marked default (the first one otherwise), read once.</summary>
		public CompetentAuthority CompetentAuthority
		{
			get
			{
				if (m_CompetentAuthority == null)
				{
					// IsDefault DESC puts a row flagged 1 before unflagged rows, and AuthorityId
					// breaks ties. With authorities 3 (default) and 1 (not default) the result is
					// 3; with none flagged it is 1.
					DataTable t = m_DB.Query("SELECT AuthorityId, Name FROM CompetentAuthority ORDER BY IsDefault DESC, AuthorityId LIMIT 1");
					if (t.Rows.Count == 0)
					{
						// Nothing is cached here, so an empty table is queried again on every
						// access.
						return null;
					}
					CompetentAuthority ca = new CompetentAuthority(t.Rows[0]["Name"].ToString());
					foreach (DataRow r in m_DB.Query("SELECT ItemType, ItemKey FROM AuthorityExclusion WHERE AuthorityId = ?", t.Rows[0]["AuthorityId"]).Rows)
					{
						string key = r["ItemKey"].ToString();
						// Each exclusion row goes into one of three sets according to its
						// ItemType; any other ItemType value is ignored.
						switch (r["ItemType"].ToString())
						{
							case "class":
								ca.ExcludedClasses.Add(key);
								break;
							case "statement":
								ca.ExcludedStatements.Add(key);
								break;
							case "symbol":
								ca.ExcludedSymbols.Add(key);
								break;
						}
					}
					m_CompetentAuthority = ca;
				}
				return m_CompetentAuthority;
			}
		}

		public List<GhsLanguage> GetLanguages()
		{
			List<GhsLanguage> list = new List<GhsLanguage>();
			foreach (DataRow r in m_DB.Query("SELECT LanguageId, Name FROM Language ORDER BY LanguageId").Rows)
			{
				list.Add(new GhsLanguage(Convert.ToInt32(r["LanguageId"]), r["Name"].ToString()));
			}
			return list;
		}

		public GhsHazardStatementCollection GetHazardStatements(GhsLanguage language)
		{
			GhsHazardStatementCollection list = new GhsHazardStatementCollection();
			foreach (DataRow r in m_DB.Query("SELECT Code, Statement FROM HazardStatementText WHERE LanguageId = ? ORDER BY Code", language.Id).Rows)
			{
				list.Add(new GhsHazardStatement(r["Code"].ToString(), r["Statement"].ToString()));
			}
			return list;
		}

		public GhsPrecautionaryStatementCollection GetPrecautionaryStatements(GhsLanguage language)
		{
			GhsPrecautionaryStatementCollection list = new GhsPrecautionaryStatementCollection();
			foreach (DataRow r in m_DB.Query("SELECT Code, Statement FROM PrecautionaryStatementText WHERE LanguageId = ? ORDER BY Code", language.Id).Rows)
			{
				list.Add(new GhsPrecautionaryStatement(r["Code"].ToString(), r["Statement"].ToString()));
			}
			return list;
		}

		public GhsHazardSymbolCollection GetHazardSymbols()
		{
			GhsHazardSymbolCollection list = new GhsHazardSymbolCollection();
			foreach (DataRow r in m_DB.Query("SELECT Name, SortOrder, ViewSvg, PrintSvg FROM HazardSymbol ORDER BY SortOrder").Rows)
			{
				list.Add(new GhsHazardSymbol(r["Name"].ToString(), Convert.ToInt32(r["SortOrder"]), r["ViewSvg"].ToString(), r["PrintSvg"] as string));
			}
			return list;
		}

		public List<GhsSignalWord> GetSignalWords(GhsLanguage language)
		{
			List<GhsSignalWord> list = new List<GhsSignalWord>();
			// The join keeps only signal words that have text in the language, and Severity DESC
			// lists the most severe first.
			foreach (DataRow r in m_DB.Query("SELECT w.SignalWordId, w.Severity, t.Text FROM SignalWord w JOIN SignalWordText t ON t.SignalWordId = w.SignalWordId WHERE t.LanguageId = ? ORDER BY w.Severity DESC", language.Id).Rows)
			{
				list.Add(new GhsSignalWord(Convert.ToInt32(r["SignalWordId"]), r["Text"].ToString(), Convert.ToInt32(r["Severity"])));
			}
			return list;
		}

		public List<GhsHazardCategory> GetHazardCategories(GhsLanguage language)
		{
			// The lookups below are built once, so each category row resolves its class, signal
			// word, pictogram and statements without further queries.
			Dictionary<string, GhsHazardClass> classes = new Dictionary<string, GhsHazardClass>();
			foreach (DataRow r in m_DB.Query("SELECT Code, Name FROM HazardClass").Rows)
			{
				classes[r["Code"].ToString()] = new GhsHazardClass(r["Code"].ToString(), r["Name"].ToString());
			}
			Dictionary<int, GhsSignalWord> words = new Dictionary<int, GhsSignalWord>();
			foreach (GhsSignalWord sw in GetSignalWords(language))
			{
				words[sw.Id] = sw;
			}
			Dictionary<string, GhsHazardSymbol> symbols = new Dictionary<string, GhsHazardSymbol>();
			foreach (GhsHazardSymbol sym in GetHazardSymbols())
			{
				symbols[sym.Name] = sym;
			}
			Dictionary<string, GhsHazardStatement> statements = new Dictionary<string, GhsHazardStatement>();
			foreach (GhsHazardStatement hs in GetHazardStatements(language))
			{
				statements[hs.Code] = hs;
			}

			List<GhsHazardCategory> list = new List<GhsHazardCategory>();
			Dictionary<int, GhsHazardCategory> byId = new Dictionary<int, GhsHazardCategory>();
			foreach (DataRow r in m_DB.Query("SELECT CategoryId, ClassCode, Name, SignalWordId, SymbolName FROM HazardCategory ORDER BY ClassCode, CategoryId").Rows)
			{
				// classes is read through the indexer, so a ClassCode without a HazardClass row
				// throws KeyNotFoundException. The list is ordered by ClassCode, then CategoryId.
				GhsHazardCategory c = new GhsHazardCategory(Convert.ToInt32(r["CategoryId"]), classes[r["ClassCode"].ToString()], r["Name"].ToString());
				// A category without a signal word, or whose word has no text in this language,
				// keeps SignalWord unset instead of failing.
				if (!(r["SignalWordId"] is DBNull) && words.ContainsKey(Convert.ToInt32(r["SignalWordId"])))
				{
					c.SignalWord = words[Convert.ToInt32(r["SignalWordId"])];
				}
				if (!(r["SymbolName"] is DBNull))
				{
					// Symbols do not depend on the language, so a named symbol is expected to
					// exist; an unknown SymbolName throws through the indexer.
					c.HazardSymbol = symbols[r["SymbolName"].ToString()];
				}
				list.Add(c);
				byId[c.Id] = c;
			}
			// Statements are attached in a second pass because a category may have several, and
			// ORDER BY Code gives them in code order. A code with no text in the language is
			// skipped, while an unknown CategoryId throws from the byId indexer.
			foreach (DataRow r in m_DB.Query("SELECT CategoryId, Code FROM HazardCategoryStatement ORDER BY Code").Rows)
			{
				GhsHazardStatement hs;
				if (statements.TryGetValue(r["Code"].ToString(), out hs))
				{
					byId[Convert.ToInt32(r["CategoryId"])].HazardStatements.Add(hs);
				}
			}
			return list;
		}

		/// <summary>
		/// StringName and Text; a string missing in the language comes from the first language.
		/// </summary>
		public DataTable GetStrings(GhsLanguage language)
		{
			// The first SELECT takes the language's own rows; the second adds rows of the lowest
			// LanguageId whose StringName the language lacks. Example: language 2 has Title but
			// not Footer, so the result holds Title from language 2 and Footer from language 1.
			// UNION also drops exact duplicate rows.
			return m_DB.Query("SELECT StringName, Text FROM Strings WHERE LanguageId = ? UNION SELECT StringName, Text FROM Strings s WHERE LanguageId = (SELECT MIN(LanguageId) FROM Language) AND NOT EXISTS (SELECT 1 FROM Strings o WHERE o.LanguageId = ? AND o.StringName = s.StringName)", language.Id, language.Id);
		}

		#endregion

		#region Suppliers

		public GhsSupplierCollection GetSuppliers()
		{
			GhsSupplierCollection list = new GhsSupplierCollection();
			// SELECT * is used because ReadSupplier reads the columns by name.
			foreach (DataRow r in m_DB.Query("SELECT * FROM Supplier ORDER BY Name").Rows)
			{
				list.Add(ReadSupplier(r));
			}
			return list;
		}

		private static GhsSupplier ReadSupplier(DataRow r)
		{
			// as string turns DBNull into null for the optional text columns. Convert.ToInt32
			// accepts whatever integer type the provider returns, such as long.
			return new GhsSupplier(Convert.ToInt32(r["SupplierId"]), r["Name"] as string, r["Address1"] as string, r["Address2"] as string,
				r["City"] as string, r["State"] as string, r["PostalCode"] as string, r["Country"] as string,
				r["Telephone"] as string, r["Fax"] as string, r["EmergencyPhone"] as string);
		}

		public int SaveSupplier(GhsSupplier s)
		{
			// The value order matches the column order of both statements. The update appends Id
			// for its WHERE marker, so a supplier with Id 7 binds ten values and then 7.
			object[] values = { s.Name, s.Address1, s.Address2, s.City, s.State, s.PostalCode, s.Country, s.Telephone, s.Fax, s.EmergencyPhone };
			try
			{
				if (s.Id == -1)
				{
					m_DB.Execute("INSERT INTO Supplier (Name, Address1, Address2, City, State, PostalCode, Country, Telephone, Fax, EmergencyPhone) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", values);
					// An Id of -1 marks a supplier not yet stored, and the new row's id is read on
					// the same connection right after the insert. The supplier object's Id is not
					// changed here.
					return m_DB.GetLastIdentity();
				}
				List<object> update = new List<object>(values);
				update.Add(s.Id);
				m_DB.Execute("UPDATE Supplier SET Name = ?, Address1 = ?, Address2 = ?, City = ?, State = ?, PostalCode = ?, Country = ?, Telephone = ?, Fax = ?, EmergencyPhone = ? WHERE SupplierId = ?", update.ToArray());
				return s.Id;
			}
			catch (DbException)
			{
				// Only a DbException is turned into -1; any other exception reaches the caller.
				return -1;
			}
		}

		#endregion

		#region Products

		public DataTable GetProducts()
		{
			DataTable t = m_DB.Query("SELECT ProductId, ProductName, UNNumber, CASNumber, ECNumber FROM Product ORDER BY ProductName");
			// The form adds rows with these columns itself.
			foreach (DataColumn c in t.Columns)
			{
				// Every column, ProductId included, is made writable and nullable, so new rows can
				// be added without an id.
				c.ReadOnly = false;
				c.AllowDBNull = true;
			}
			return t;
		}

		public GhsLabel GetGhsLabel(int productId, GhsLanguage language)
		{
			// Returns null when no product row matches. Otherwise the label is filled in four
			// steps: product columns, supplier, language texts, then hazard elements according to
			// the mode.
			DataTable p = m_DB.Query("SELECT * FROM Product WHERE ProductId = ?", productId);
			if (p.Rows.Count == 0)
			{
				return null;
			}
			DataRow row = p.Rows[0];
			GhsLabel label = new GhsLabel(language);
			label.ProductId = productId;
			// as string leaves null wherever a column holds DBNull.
			label.ProductName = row["ProductName"] as string;
			label.UNNumber = row["UNNumber"] as string;
			label.CASNumber = row["CASNumber"] as string;
			label.ECNumber = row["ECNumber"] as string;

			if (!(row["SupplierId"] is DBNull))
			{
				DataTable s = m_DB.Query("SELECT * FROM Supplier WHERE SupplierId = ?", row["SupplierId"]);
				// A SupplierId that points to no row leaves Supplier unset.
				if (s.Rows.Count > 0)
				{
					label.Supplier = ReadSupplier(s.Rows[0]);
				}
			}

			DataTable texts = m_DB.Query("SELECT * FROM ProductText WHERE ProductId = ? AND LanguageId = ?", productId, language.Id);
			// Without a text row for this language, the four text fields keep their defaults.
			if (texts.Rows.Count > 0)
			{
				label.PrecautionaryMeasures = texts.Rows[0]["PrecautionaryMeasures"] as string;
				label.SupplementalInformation = texts.Rows[0]["SupplementalInformation"] as string;
				label.FirstAidMeasures = texts.Rows[0]["FirstAidMeasures"] as string;
				label.FireFightingMeasures = texts.Rows[0]["FireFightingMeasures"] as string;
			}

			// The Advanced column decides where the elements come from. Simple mode rebuilds them
			// from the stored categories; advanced mode reads the stored statements, pictograms
			// and signal word directly.
			bool advanced = Convert.ToInt32(row["Advanced"]) != 0;
			if (!advanced)
			{
				// Simple mode: the elements follow from the categories.
				List<int> ids = new List<int>();
				foreach (DataRow r in m_DB.Query("SELECT CategoryId FROM ProductHazardCategory WHERE ProductId = ?", productId).Rows)
				{
					ids.Add(Convert.ToInt32(r["CategoryId"]));
				}
				List<GhsHazardCategory> categories = new List<GhsHazardCategory>();
				// Filtering the full category list means the result follows the order of
				// GetHazardCategories (ClassCode, CategoryId), not the stored order. Stored ids
				// with no matching category are dropped.
				foreach (GhsHazardCategory c in GetHazardCategories(language))
				{
					if (ids.Contains(c.Id))
					{
						categories.Add(c);
					}
				}
				label.HazardCategories = categories;
			}
			else
			{
				label.Advanced = true;
				Dictionary<string, GhsHazardStatement> statements = new Dictionary<string, GhsHazardStatement>();
				foreach (GhsHazardStatement hs in GetHazardStatements(language))
				{
					statements[hs.Code] = hs;
				}
				foreach (DataRow r in m_DB.Query("SELECT Code, StatementData FROM ProductHazardStatement WHERE ProductId = ? ORDER BY SortOrder", productId).Rows)
				{
					GhsHazardStatement known;
					string code = r["Code"].ToString();
					// A stored code missing from the language's statements is kept with empty
					// text, so the label still shows the code. Unknown symbols below are dropped
					// instead.
					GhsHazardStatement hs = new GhsHazardStatement(code, statements.TryGetValue(code, out known) ? known.Statement : string.Empty);
					hs.StatementData = r["StatementData"] as string;
					label.HazardStatements.Add(hs);
				}
				Dictionary<string, GhsHazardSymbol> symbols = new Dictionary<string, GhsHazardSymbol>();
				foreach (GhsHazardSymbol sym in GetHazardSymbols())
				{
					symbols[sym.Name] = sym;
				}
				foreach (DataRow r in m_DB.Query("SELECT SymbolName FROM ProductHazardSymbol WHERE ProductId = ? ORDER BY SortOrder", productId).Rows)
				{
					GhsHazardSymbol sym;
					if (symbols.TryGetValue(r["SymbolName"].ToString(), out sym))
					{
						label.HazardSymbols.Add(sym);
					}
				}
				if (!(row["SignalWordId"] is DBNull))
				{
					foreach (GhsSignalWord sw in GetSignalWords(language))
					{
						// Matching is by Id; a SignalWordId with no text in the language leaves
						// SignalWord unset.
						if (sw.Id == Convert.ToInt32(row["SignalWordId"]))
						{
							label.SignalWord = sw;
						}
					}
				}
			}
			if (!advanced)
			{
				// Placeholder values entered for statements of the categories.
				foreach (DataRow r in m_DB.Query("SELECT Code, StatementData FROM ProductHazardStatement WHERE ProductId = ?", productId).Rows)
				{
					foreach (GhsHazardStatement hs in label.HazardStatements)
					{
						if (hs.Code == r["Code"].ToString())
						{
							hs.StatementData = r["StatementData"] as string;
						}
					}
				}
			}
			return label;
		}

		/// <summary>
		/// Writes the product and its label elements in one transaction. The language-bound texts
		/// are stored for the label's language only. Returns the ProductId, or -1 when the
		/// database refused.
		/// </summary>
		public int SaveLabel(GhsLabel label)
		{
			try
			{
				m_DB.BeginTransaction();
				// A supplier with Id -1 has no row yet, so the product gets a NULL SupplierId,
				// just as it does with no supplier.
				object supplierId = label.Supplier == null || label.Supplier.Id == -1 ? null : (object)label.Supplier.Id;
				object signalWordId = label.SignalWord == null ? null : (object)label.SignalWord.Id;
				int productId = label.ProductId;
				// New products are inserted. Existing ones are updated and their child rows
				// cleared, so the loops below write a full replacement.
				if (productId == -1)
				{
					m_DB.Execute("INSERT INTO Product (ProductName, UNNumber, CASNumber, ECNumber, SupplierId, SignalWordId, Advanced) VALUES (?, ?, ?, ?, ?, ?, ?)",
						label.ProductName, label.UNNumber, label.CASNumber, label.ECNumber, supplierId, signalWordId, label.Advanced ? 1 : 0);
					productId = m_DB.GetLastIdentity();
				}
				else
				{
					m_DB.Execute("UPDATE Product SET ProductName = ?, UNNumber = ?, CASNumber = ?, ECNumber = ?, SupplierId = ?, SignalWordId = ?, Advanced = ? WHERE ProductId = ?",
						label.ProductName, label.UNNumber, label.CASNumber, label.ECNumber, supplierId, signalWordId, label.Advanced ? 1 : 0, productId);
					m_DB.Execute("DELETE FROM ProductHazardCategory WHERE ProductId = ?", productId);
					m_DB.Execute("DELETE FROM ProductHazardStatement WHERE ProductId = ?", productId);
					m_DB.Execute("DELETE FROM ProductHazardSymbol WHERE ProductId = ?", productId);
					// Only this language's texts are removed; texts in other languages stay with
					// the product.
					m_DB.Execute("DELETE FROM ProductText WHERE ProductId = ? AND LanguageId = ?", productId, label.Language.Id);
				}
				// Categories are stored in simple mode only; in advanced mode the statements and
				// symbols below are the source.
				if (!label.Advanced)
				{
					foreach (GhsHazardCategory c in label.HazardCategories)
					{
						m_DB.Execute("INSERT INTO ProductHazardCategory (ProductId, CategoryId) VALUES (?, ?)", productId, c.Id);
					}
				}
				// SortOrder starts at 1 and follows list order, so statements H225 then H319 are
				// stored as 1 and 2. In advanced mode GetGhsLabel reads them back in that order.
				int order = 1;
				foreach (GhsHazardStatement hs in label.HazardStatements)
				{
					m_DB.Execute("INSERT INTO ProductHazardStatement (ProductId, Code, StatementData, SortOrder) VALUES (?, ?, ?, ?)", productId, hs.Code, hs.StatementData, order++);
				}
				order = 1;
				foreach (GhsHazardSymbol sym in label.HazardSymbols)
				{
					m_DB.Execute("INSERT INTO ProductHazardSymbol (ProductId, SymbolName, SortOrder) VALUES (?, ?, ?)", productId, sym.Name, order++);
				}
				m_DB.Execute("INSERT INTO ProductText (ProductId, LanguageId, PrecautionaryMeasures, SupplementalInformation, FirstAidMeasures, FireFightingMeasures) VALUES (?, ?, ?, ?, ?, ?)",
					productId, label.Language.Id, label.PrecautionaryMeasures, label.SupplementalInformation, label.FirstAidMeasures, label.FireFightingMeasures);
				m_DB.CommitTransaction();
				// label.ProductId is not set here; callers learn a new id only from this return
				// value.
				return productId;
			}
			catch (DbException)
			{
				// Rollback drops the connection, which discards the open transaction; only a
				// DbException is handled this way.
				m_DB.Rollback();
				return -1;
			}
		}

		public bool DeleteProduct(int productId)
		{
			try
			{
				m_DB.BeginTransaction();
				// Child rows go first, including texts in every language, and the product row
				// last.
				m_DB.Execute("DELETE FROM ProductHazardCategory WHERE ProductId = ?", productId);
				m_DB.Execute("DELETE FROM ProductHazardStatement WHERE ProductId = ?", productId);
				m_DB.Execute("DELETE FROM ProductHazardSymbol WHERE ProductId = ?", productId);
				m_DB.Execute("DELETE FROM ProductText WHERE ProductId = ?", productId);
				int rows = m_DB.Execute("DELETE FROM Product WHERE ProductId = ?", productId);
				m_DB.CommitTransaction();
				// Returns true only when exactly one product row was removed. For an unknown id
				// the child deletes still commit and false comes back.
				return rows == 1;
			}
			catch (DbException)
			{
				m_DB.Rollback();
				return false;
			}
		}

		public List<string> IsPrecautionaryStatementDefined(GhsLabel label)
		{
			return LanguagesWithText(label, "PrecautionaryMeasures");
		}

		public List<string> IsSupplementalInformationDefined(GhsLabel label)
		{
			return LanguagesWithText(label, "SupplementalInformation");
		}

		/// <summary>Names of the languages in which the product's column holds non-blank text.</summary>
		private List<string> LanguagesWithText(GhsLabel label, string column)
		{
			List<string> list = new List<string>();
			// -1 marks a product that was never saved and so has no text rows; no query is run.
			if (label.ProductId == -1)
			{
				return list;
			}
			// The column name is written into the SQL text, while the product id is bound as a
			// parameter. TRIM(IFNULL(..., '')) counts NULL, empty and space-only text as not
			// defined.
			foreach (DataRow r in m_DB.Query("SELECT l.Name FROM ProductText t JOIN Language l ON l.LanguageId = t.LanguageId WHERE t.ProductId = ? AND TRIM(IFNULL(t." + column + ", '')) <> '' ORDER BY l.LanguageId", label.ProductId).Rows)
			{
				list.Add(r["Name"].ToString());
			}
			return list;
		}

		#endregion
	}
}

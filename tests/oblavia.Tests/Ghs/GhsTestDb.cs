using System;
using System.IO;
using System.Linq;
using oblavia.Ghs.Core;

namespace oblavia.Tests.Ghs
{
	/// <summary>
	/// A fresh copy of the shipped GHS database (schema and seed) in a temporary file.
	/// </summary>
	public sealed class GhsTestDb : IDisposable
	{
		public readonly string FileName;
		public readonly SqliteGhsDatabase Db;

		public GhsTestDb()
		{
			FileName = Path.Combine(Path.GetTempPath(), "ghs-test-" + Guid.NewGuid().ToString("N") + ".db");
			Db = SqliteGhsDatabase.Open(FileName);
		}

		public GhsLanguage English
		{
			get { return Db.GetLanguages()[0]; }
		}

		public int ProductId(string name)
		{
			return Db.GetProducts().Rows.Cast<System.Data.DataRow>().Where(r => (string)r["ProductName"] == name).Select(r => Convert.ToInt32(r["ProductId"])).Single();
		}

		public GhsHazardCategory Category(string classCode, string name)
		{
			return Db.GetHazardCategories(English).Single(c => c.Class.Code == classCode && c.Name == name);
		}

		/// <summary>Runs SQL on the copy, to give a test data the seed lacks.</summary>
		public void Execute(string sql)
		{
			using (Mono.Data.Sqlite.SqliteConnection c = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + FileName + ";Version=3;"))
			{
				c.Open();
				using (Mono.Data.Sqlite.SqliteCommand cmd = c.CreateCommand())
				{
					cmd.CommandText = sql;
					cmd.ExecuteNonQuery();
				}
			}
		}

		public void Dispose()
		{
			Db.Close();
			try
			{
				File.Delete(FileName);
			}
			catch (IOException)
			{
			}
		}
	}
}

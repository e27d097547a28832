using System;
using System.Windows.Forms;
using oblavia.ArcFlash;
using Xunit;

namespace oblavia.Tests.ArcFlash
{
    [Collection("ArcFlash")]
    public class ArcFlashModuleTests
    {
        [Fact]
        public void OpensDatabaseAndShowsFirstRecord()
        {
            using (AflTestDb db = new AflTestDb(new object[] { "MCC-2", "P1", 0 }, new object[] { "MCC-1", "P1", 1 }))
            {
                mcArcFlash mc = db.Open();
                Assert.Contains("arc", mc.ModuleName.ToLower());
                Assert.Equal(2, mc.RecordTotal);
                Assert.Equal("MCC-1", mc.RecordName);
                Assert.Equal(new[] { "English", "Spanish (Mexico)", "French (Canada)" }, mc.Languages);
            }
        }

        /// <summary>
        /// The database is missing and the user declines to search for it: the module does not
        /// start, and says the database could not be opened.
        /// </summary>
        [Fact]
        public void DoesNotStartWhenTheUserDeclinesToFindTheDatabase()
        {
            using (AflTestDb db = new AflTestDb())
            {
                oblavia.ArcFlash.Properties.Settings.Default.DbPath = System.IO.Path.Combine(db.Dir, "missing.db");
                Exception failure = Record.Exception(() => Dialogs.Answer(() => new mcArcFlash(), f => DialogResult.No));
                Assert.IsType<System.Data.DataException>(failure);
            }
        }

        /// <summary>
        /// With a search that matched nothing, a record asked for by its key is found in the
        /// one-row view the key filter leaves.
        /// </summary>
        [Fact]
        public void RecordByKeyAfterEmptySearch()
        {
            using (AflTestDb db = new AflTestDb(new object[] { "A", "P1", 0 }, new object[] { "B", "P1", 0 }, new object[] { "C", "P2", 0 }))
            {
                mcArcFlash mc = db.Open();
                Assert.Empty(mc.SearchDatabase("ZZZ", "Equipment ID"));
                System.Reflection.MethodInfo getRecord = typeof(mcAfl).GetMethod("getRecord",
                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new[] { typeof(int) }, null);
                Assert.True((bool)getRecord.Invoke(mc, new object[] { 2 }));
                Assert.Equal("B", mc.RecordName);
            }
        }

        /// <summary>
        /// Reading the language names fails on a database without its languages table; the
        /// records are indexed all the same, so browsing them does not wait forever.
        /// </summary>
        [Fact]
        public void IndexesRecordsWhenLanguagesCannotBeRead()
        {
            using (AflTestDb db = new AflTestDb(new object[] { "A", "P1", 0 }))
            {
                string noLanguages = db.NewDb("nolang.db", new object[] { "Z-1", "P9", 0 });
                DBManager.cDBManager edit = new DBManager.cDBManager("Sqlite", "Data Source=" + noLanguages);
                edit.NonQuery("UPDATE equipment SET language_id = NULL");
                edit.NonQuery("DROP TABLE languages");
                edit.Disconnect();
                mcArcFlash mc = db.Open();
                Priv.Call(mc, "openConnection", noLanguages);
                Assert.True(Priv.Get<System.Threading.Thread>(mc, "m_IndexThread").Join(10000));
                mc.GoToFirstRecord();
                Assert.Equal("Z-1", mc.RecordName);
            }
        }

        [Fact]
        public void BrowsesRecords()
        {
            using (AflTestDb db = new AflTestDb(new object[] { "A", "P1", 0 }, new object[] { "B", "P1", 0 }, new object[] { "C", "P2", 0 }))
            {
                mcArcFlash mc = db.Open();
                mc.GoToNextRecord();
                Assert.Equal("B", mc.RecordName);
                mc.GoToLastRecord();
                Assert.Equal("C", mc.RecordName);
                Assert.Equal(3, mc.RecordNumber);
                mc.GoToPreviousRecord();
                Assert.Equal("B", mc.RecordName);
                mc.GoToFirstRecord();
                Assert.Equal("A", mc.RecordName);
            }
        }
    }
}

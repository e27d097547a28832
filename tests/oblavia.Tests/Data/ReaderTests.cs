/*
 * Loads each import reader and checks the DataTables it produces. The source is set through
 * DataFiles.Picked instead of a dialog, then loadData runs, its flag telling whether the first row
 * holds headers. Data is checked for single-table sources and DataTables where several tables
 * load. AssertPartsSheet holds the expectations shared by the XLS and XLSX workbooks, and Columns
 * lists column names in order.
 */
using System;
using System.Data;
using System.IO;
using DBManager;
using oblavia;
using oblavia.Odbc;
using Xunit;

namespace oblavia.Tests.Data
{
    /// <summary>
    /// Each import reader loads its source into the DataTables the import screens show.
    /// </summary>
    public class ReaderTests
    {
        [Fact]
        public void CsvFileLoadsWithHeadersQuotesAndRepeatedNames()
        {
            string file = DataFiles.NewPath(".csv");
            // Header "equipmentid,comments,,equipmentid": the blank third name becomes "Column(3)"
            // and the repeated one "equipmentidD". Row one's second field is quoted, holding a
            // comma, doubled quotes and a bare \n.
            File.WriteAllText(file, "equipmentid,comments,,equipmentid\r\nMCC-1,\"Room 2, \"\"east\"\"\nwall\",x,dup\r\nPNL-2,,,\r\n");

            cCSVReader reader = DataFiles.Picked(new cCSVReader(), file);
            Assert.True(reader.loadData(true));

            DataTable t = reader.Data;
            // The table is named after the file name without its folder.
            Assert.Equal(Path.GetFileName(file), t.TableName);
            Assert.Equal(new[] { "equipmentid", "comments", "Column(3)", "equipmentidD" }, Columns(t));
            Assert.Equal(2, t.Rows.Count);
            // Doubled quotes come back as one, and the embedded newline is kept in the field.
            Assert.Equal("Room 2, \"east\"\nwall", t.Rows[0]["comments"]);
            Assert.Equal("PNL-2", t.Rows[1][0]);
        }

        [Fact]
        public void CsvWithoutHeadersNamesColumnsByLetterAndHeaderOnlyFileHasNoRows()
        {
            string file = DataFiles.NewPath(".csv");
            File.WriteAllText(file, "a,b\n1,2\n");
            cCSVReader reader = DataFiles.Picked(new cCSVReader(), file);
            // With headers off, "a,b" is data, so the columns are lettered A and B and both lines
            // become rows.
            Assert.True(reader.loadData(false));
            Assert.Equal(new[] { "A", "B" }, Columns(reader.Data));
            Assert.Equal(2, reader.Data.Rows.Count);

            // The same reader reloads a rewritten file. A header-only file still yields its two
            // columns, with zero rows.
            File.WriteAllText(file, "equipmentid,project\n");
            Assert.True(reader.loadData(true));
            Assert.Equal(2, reader.Data.Columns.Count);
            Assert.Equal(0, reader.Data.Rows.Count);
        }

        [Fact]
        public void XlsWorkbookLoadsOneTablePerSheetWithRows()
        {
            cXLSReader reader = DataFiles.Picked(new cXLSReader(), DataFiles.Shipped("parts.xls"));
            Assert.True(reader.loadData(true));
            AssertPartsSheet(reader);
        }

        [Fact]
        public void XlsxWorkbookLoadsOneTablePerSheetWithRows()
        {
            XlsxDataSource reader = DataFiles.Picked(new XlsxDataSource(), DataFiles.Shipped("parts.xlsx"));
            Assert.True(reader.loadData(true));
            AssertPartsSheet(reader);
        }

        [Fact]
        public void OdbcSourceLoadsEveryTable()
        {
            // The test requires the ODBC layer to be present.
            Assert.True(Odbc.Odbc.IsAvailable);
            string db = DataFiles.NewPath(".db");
            cDBManager m = new cDBManager("Sqlite", "Data Source=" + db);
            m.NonQuery("CREATE TABLE equipment (equipmentid TEXT, incident_energy REAL)");
            m.NonQuery("CREATE TABLE ppe (ppe_name TEXT)");
            cQueryBuilder qb = new cQueryBuilder();
            qb.AddInsert("equipment", new[] { "equipmentid", "incident_energy" }, new object[] { "MCC-1", 8.5 });
            m.NonQuery(qb.ToString());
            m.Disconnect();

            OdbcDataImporter reader = DataFiles.Picked(new OdbcDataImporter(), "Driver=SQLite3;Database=" + db + ";");
            Assert.True(reader.loadData(true));

            // Both tables load. Equipment is found by name because their order is not asserted.
            Assert.Equal(2, reader.DataTables.Count);
            DataTable equipment = reader.DataTables.Find(t => t.TableName == "equipment");
            Assert.Equal("MCC-1", equipment.Rows[0]["equipmentid"]);
            Assert.Equal(8.5, Convert.ToDouble(equipment.Rows[0]["incident_energy"]));
        }

        [Fact]
        public void AccessReaderIsReachedThroughTheOverloadTheScreensCall()
        {
            // Jet exists on Windows only: here the reader reports the provider's failure instead
            // of silently loading nothing.
            cAccessDataReader reader = DataFiles.Picked(new cAccessDataReader(), DataFiles.NewPath(".mdb"));
            // Assert.Throws needs exactly System.Exception, not a subclass. The message must name
            // the reader.
            Exception e = Assert.Throws<Exception>(() => reader.loadData(true));
            Assert.Contains("cAccessDataReader", e.Message);
        }

        /// <summary>
        /// The sheet is named "Equipment". Headers repeat the CSV case: the blank third becomes
        /// "Column(3)" and the duplicate gains a "D".
        /// </summary>
        private static void AssertPartsSheet(cDataSource reader)
        {
            // The second sheet, "Empty", has no rows and gives no table.
            Assert.Single(reader.DataTables);
            DataTable t = reader.Data;
            Assert.Equal("Equipment", t.TableName);
            Assert.Equal(new[] { "equipmentid", "incident_energy", "Column(3)", "equipmentidD" }, Columns(t));
            Assert.Equal(2, t.Rows.Count);
            Assert.Equal("MCC-1", t.Rows[0][0]);
            // Converting with CurrentCulture accepts either a number or its text form in the
            // current culture.
            Assert.Equal(8.5, Convert.ToDouble(t.Rows[0][1], System.Globalization.CultureInfo.CurrentCulture));
            Assert.Equal("PNL-2", t.Rows[1][0]);
        }

        private static string[] Columns(DataTable t)
        {
            string[] names = new string[t.Columns.Count];
            for (int i = 0; i < names.Length; i++)
                names[i] = t.Columns[i].ColumnName;
            return names;
        }
    }
}

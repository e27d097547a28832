/*
 * Exercises cDBManager and the query builders against throwaway SQLite files. NewDatabase gives
 * each test its own database, which is filled through builder-generated statements and read back
 * through the manager's query methods. The first test expects builder values to stay out of the
 * SQL text and be bound only when the same statement string comes back. The second expects each
 * AddWhere to keep the value it was added with. The third covers a transaction, DataTable and
 * Hashtable reads, and the schema listing.
 */
using System;
using System.Collections;
using System.Data;
using DBManager;
using Xunit;

namespace oblavia.Tests.Data
{
    /// <summary>
    /// The DBManager rules the Arc Flash import and PPE screens rest on, over SQLite.
    /// </summary>
    public class DBManagerTests
    {
        /// <summary>
        /// Each call names a new file with a fresh GUID, so tests share no rows.
        /// </summary>
        private static cDBManager NewDatabase()
        {
            cDBManager db = new cDBManager("Sqlite", "Data Source=" + DataFiles.NewPath(".db") + ";Persist Security Info=False;");
            db.NonQuery("CREATE TABLE ppe (ppe_id INTEGER PRIMARY KEY AUTOINCREMENT, ppe_name VARCHAR(100))");
            db.NonQuery("CREATE TABLE strings (string_id INTEGER, language_id INTEGER, language_text VARCHAR(255))");
            return db;
        }

        [Fact]
        public void BuilderValuesTravelAsParametersNotAsSqlText()
        {
            cDBManager db = NewDatabase();
            // Pasted into a string literal, the quote and comment in this value would end the
            // statement early. A one-row insert and a later exact match show it travelled as data.
            string name = "Hood'; DELETE FROM ppe; --";

            cQueryBuilder builder = new cQueryBuilder();
            builder.AddInsertField("ppe", "ppe_name", name);
            string insert = builder.ToString();
            Assert.DoesNotContain("Hood", insert);
            Assert.Equal(1, db.NonQuery(insert));
            // The first row of an empty AUTOINCREMENT table gets id 1.
            Assert.Equal(1, db.GetLastIdentity());

            builder.Clear();
            builder.AddColumn("ppe", "ppe_id");
            cQueryExpression expression = new cQueryExpression();
            cQueryExpressionNode right = new cQueryExpressionNode();
            right.Symbol.Value = name;
            right.Symbol.Type = ExpressionType.Text;
            expression.Root = expression.BuildOperatorNode(cQueryBuilder.GetOperator("equals"), expression.BuildTableNode("ppe", "ppe_name"), right);
            builder.AddWhere("and", expression);
            // The where clause compares ppe_name with the same hostile string, and SQLite returns
            // the matching INTEGER id as a long, hence 1L.
            Assert.Equal(1L, db.ScalarQuery(builder.ToString()));

            // A statement string that went through other hands carries no values.
            Assert.ThrowsAny<System.Data.Common.DbException>(() => db.ScalarQuery(builder.ToString() + " "));
        }

        [Fact]
        public void WhereConditionsKeepTheValuesTheyWereAddedWith()
        {
            cDBManager db = NewDatabase();
            cQueryBuilder builder = new cSQLiteQueryBuilder();
            builder.AddInsert("strings", new[] { "string_id", "language_id", "language_text" }, new object[] { 1, 1, "Hood" });
            db.NonQuery(builder.ToString());
            builder.Clear();
            builder.AddInsert("strings", new[] { "string_id", "language_id", "language_text" }, new object[] { 1, 2, "Capucha" });
            db.NonQuery(builder.ToString());

            // As the PPE editor does: one expression and one value node, changed between AddWhere calls.
            builder.Clear();
            builder.AddColumn("strings", "language_text");
            cQueryExpression expression = new cQueryExpression();
            cQueryExpressionNode right = new cQueryExpressionNode();
            // The value is text "2" marked Numeric, so the first condition is language_id = 2.
            right.Symbol.Value = "2";
            right.Symbol.Type = ExpressionType.Numeric;
            expression.Root = expression.BuildOperatorNode(cQueryBuilder.GetOperator("equals"), expression.BuildTableNode("strings", "language_id"), right);
            builder.AddWhere("and", expression);
            // The same node is changed after the first AddWhere. If the builder kept the node
            // rather than its value, both conditions would read 1 and the query would return
            // "Hood". Worked: language_id = 2 AND string_id = 1 matches only the Capucha row.
            right.Symbol.Value = "1";
            expression.Root = expression.BuildOperatorNode(cQueryBuilder.GetOperator("equals"), expression.BuildTableNode("strings", "string_id"), right);
            builder.AddWhere("and", expression);

            Assert.Equal("Capucha", db.ScalarQuery(builder.ToString()));
            // An operator name the builder does not know is refused with ArgumentException.
            Assert.Throws<ArgumentException>(() => cQueryBuilder.GetOperator("between"));
        }

        [Fact]
        public void ParameterizedInsertsCommitInOneTransactionAndReadBackWithColumnSizes()
        {
            cDBManager db = NewDatabase();
            string[] columns = { "ppe_name" };
            cQueryBuilder insert = new cSQLiteQueryBuilder();
            insert.AddParameterizedInsert("ppe", columns);

            // One parameterized statement string is reused and bound to a new value on each call.
            // After the commit, both rows are expected in insert order.
            db.BeginTransaction();
            db.ParameterizedQuery(insert.ToString(), columns, new object[] { "Gloves" });
            db.ParameterizedQuery(insert.ToString(), columns, new object[] { "Face shield" });
            db.CommitTransaction();

            // The select comes from cAccessQueryBuilder, and the test expects its select-all text
            // to run on SQLite as well.
            cQueryBuilder select = new cAccessQueryBuilder();
            select.SelectAllColumns("ppe");
            DataTable ppe = db.MultiRowQueryDT(select.ToString());
            Assert.Equal(2, ppe.Rows.Count);
            Assert.Equal("Face shield", ppe.Rows[1]["ppe_name"]);
            // The VARCHAR(100) size is expected to reach the DataTable column as MaxLength.
            Assert.Equal(100, ppe.Columns["ppe_name"].MaxLength);

            // Only the first row comes back, keyed by column name.
            Hashtable row = db.SingleRowQueryHT(select.ToString());
            Assert.Equal("Gloves", row["ppe_name"]);
            DataTable tables = db.GetSchema();
            // Select with an empty filter and a "TABLE_NAME" sort orders the schema rows by name,
            // so the list must be exactly the two tables created.
            Assert.Equal(new[] { "ppe", "strings" }, Array.ConvertAll(tables.Select("", "TABLE_NAME"), r => (string)r["TABLE_NAME"]));
        }
    }
}

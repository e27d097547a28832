/*
 * Covers two sources. SqlNfpaDataSource runs over a fresh SQLite file, resolving table and column
 * names with RetrieveString, and the test builds its own schema from those names.
 * OdbcDataImporter.PickDataSource opens frmConnectionString, which a Windows Forms timer fills and
 * confirms. The first test runs create, insert, the query methods and disconnect in that order.
 * The second expects the dialog's fields to become the importer's DataSource and that source to
 * load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Windows.Forms;
using DBManager;
using oblavia;
using oblavia.Odbc;
using Xunit;

namespace oblavia.Tests.Data
{
    public class NfpaAndConnectionTests
    {
        [Fact]
        public void NfpaDatabaseAnswersQueriesThroughItsLogicalNames()
        {
            SqlNfpaDataSource nfpa = new SqlNfpaDataSource("Sqlite", "Data Source=" + DataFiles.NewPath(".db"));
            Assert.True(nfpa.CheckConnection());

            // Logical names resolve to physical ones. The row is later read by "chem_name" and
            // "health_rating", which ChemName and HealthRating must therefore yield.
            string chemicals = nfpa.RetrieveString("Chemicals");
            string name = nfpa.RetrieveString("ChemName");
            string health = nfpa.RetrieveString("HealthRating");
            nfpa.PerformNonQuery("CREATE TABLE " + chemicals + " (chemical_id INTEGER PRIMARY KEY AUTOINCREMENT, " + name + " TEXT, " + health + " INTEGER)");
            cQueryBuilder qb = new cSQLiteQueryBuilder();
            qb.AddInsert(chemicals, new[] { name, health }, new object[] { "Acetone", 1 });
            nfpa.PerformNonQuery(qb.ToString());
            Assert.Equal(1, nfpa.GetLastIdentity());

            qb.Clear();
            qb.SelectAllColumns(chemicals);
            Hashtable row = nfpa.PerformSingleRowQuery(qb.ToString());
            Assert.Equal("Acetone", row["chem_name"]);
            // SQLite hands INTEGER columns back as Int64, hence 1L.
            Assert.Equal(1L, row["health_rating"]);
            Assert.Single(nfpa.PerformMultiRowQueryDT(qb.ToString()).Rows);
            // The using block disposes the reader after its first Read.
            using (DbDataReader reader = nfpa.PerformQueryReading(qb.ToString()))
                Assert.True(reader.Read());

            // After disconnecting, CheckConnection is expected to report false.
            nfpa.DisconnectDatabase();
            Assert.False(nfpa.CheckConnection());
        }

        [Fact]
        public void ConnectionStringDialogBuildsTestsAndHandsOverTheOdbcSource()
        {
            string db = DataFiles.NewPath(".db");
            // Seeds one row and disconnects before the importer opens the same file through ODBC.
            cDBManager m = new cDBManager("Sqlite", "Data Source=" + db);
            m.NonQuery("CREATE TABLE equipment (equipmentid TEXT)");
            m.NonQuery("INSERT INTO equipment VALUES ('MCC-1')");
            m.Disconnect();

            // The ODBC source is picked in frmConnectionString: fill it and press OK as a user
            // would. Past a few ticks any open window is closed, so a failed attempt's message
            // cannot hold the test.
            OdbcDataImporter importer = new OdbcDataImporter();
            // At 100 ms a tick, tick 1 fills the dialog and presses OK, and from tick 21 (about
            // two seconds) every open form is closed.
            int ticks = 0;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                ticks++;
                // Copied first, because closing a form while iterating Application.OpenForms would
                // change the collection mid-loop.
                List<Form> open = new List<Form>();
                foreach (Form f in Application.OpenForms)
                    open.Add(f);
                foreach (Form f in open)
                {
                    frmConnectionString dialog = f as frmConnectionString;
                    if (dialog != null && ticks == 1)
                    {
                        Control(dialog, "txtProvider").Text = "SQLite3";
                        Control(dialog, "txtSource").Text = db;
                        // btnOK_Click is non-public, so it is invoked through reflection with a
                        // null sender.
                        typeof(frmConnectionString).GetMethod("btnOK_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                            .Invoke(dialog, new object[] { null, EventArgs.Empty });
                    }
                    else if (ticks > 20)
                        f.Close();
                }
            };
            timer.Start();
            // Blocks in the dialog's modal loop. The timer's ticks run inside that loop on the
            // same thread.
            DialogResult result = importer.PickDataSource();
            timer.Stop();

            Assert.Equal(DialogResult.OK, result);
            // Provider and source from the two text boxes are expected to be joined in this exact
            // order with the fixed suffix.
            Assert.Equal("Provider=SQLite3;Data Source=" + db + ";Persist Security Info=False;", importer.DataSource);
            Assert.True(importer.loadData(true));
            Assert.Equal("MCC-1", importer.Data.Rows[0]["equipmentid"]);
        }

        private static Control Control(Form form, string name)
        {
            // Reads a non-public field by name. GetField returns null for an unknown name, so the
            // GetValue call then throws NullReferenceException.
            return (Control)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }
    }
}

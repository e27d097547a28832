using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Windows.Forms;
using DBManager;

namespace oblavia.Odbc {
    /// <summary>
    /// Whether ODBC sources can be read here: the ODBC driver manager (odbc32 on Windows,
    /// unixODBC elsewhere) must be installed.
    /// </summary>
    public static class Odbc {
        private static bool? s_IsAvailable;

        public static bool IsAvailable {
            get {
                if(!s_IsAvailable.HasValue) {
                    try {
                        // Only the driver manager answers an empty DSN; without it the library
                        // itself is missing.
                        using(OdbcConnection connection = new OdbcConnection("DSN=")) {
                            connection.Open();
                        }
                        s_IsAvailable = true;
                    } catch(DllNotFoundException) {
                        s_IsAvailable = false;
                    } catch(EntryPointNotFoundException) {
                        s_IsAvailable = false;
                    } catch(TypeInitializationException) {
                        s_IsAvailable = false;
                    } catch(Exception) {
                        s_IsAvailable = true;
                    }
                }
                return s_IsAvailable.Value;
            }
        }
    }

    /// <summary>
    /// Reads every table of an ODBC source. The source is picked as a connection string in
    /// frmConnectionString, which tests it before it is taken.
    /// </summary>
    public class OdbcDataImporter : cDataSource {
        public override DialogResult PickDataSource(IWin32Window owner) {
            using(frmConnectionString form = new frmConnectionString()) {
                DialogResult result = form.ShowDialog(owner);
                if(result == DialogResult.OK) {
                    form.Connection.Disconnect();
                    DataSource = form.ConnectionString;
                }
                return result;
            }
        }

        /// <summary>
        /// One DataTable per table of the source, named after it. The tables have their own
        /// column names, so the flag is not used.
        /// </summary>
        public override bool loadData(bool columnHeaders) {
            cDBManager db = new cDBManager("Odbc", DataSource);
            try {
                this.m_Data = new List<DataTable>();
                cQueryBuilder qb = new cQueryBuilder();
                foreach(DataRow row in db.GetSchema().Rows) {
                    qb.Clear();
                    qb.SelectAllColumns(row["TABLE_NAME"].ToString());
                    DataTable dt = db.MultiRowQueryDT(qb.ToString());
                    dt.TableName = row["TABLE_NAME"].ToString();
                    this.m_Data.Add(dt);
                }
                this.m_DataTableIndex = 0;
                return true;
            } catch(Exception e) {
                throw new Exception("Failed to read data source: OdbcDataImporter loadData", e);
            } finally {
                db.Disconnect();
            }
        }
    }
}

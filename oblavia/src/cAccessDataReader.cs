/*
 * Reads an Access .mdb file, chosen through the inherited file dialog, into one DataTable per
 * table listed in the database schema. Each table is fetched with a select-all query from an
 * Access query builder. A table is named after its schema entry when the query leaves its name
 * blank.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DBManager;

namespace oblavia {
    public class cAccessDataReader : cFileDataSource {

        public cAccessDataReader()
            : base() {
            DefaultExtension = ".mdb";
            Filter = ".mdb Access Database|*.mdb";
        }

        /// <summary>
        /// The import screens call loadData(bool); a database's tables have their own column
        /// names, so the flag is not used. Each table listed in the schema is read in full.
        /// </summary>
        public override bool loadData(bool columnHeaders) {
            try {
                this.m_Data = new List<DataTable>();
                cQueryBuilder qb = new cAccessQueryBuilder();
                DBManager.cDBManager m_DB = new cDBManager();
                m_DB.ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + this.DataSource + 
                                        @";Persist Security Info=True";
                m_DB.Connect();
                DataTable allTables = m_DB.GetSchema();
                foreach(DataRow row in allTables.Rows) {
                    qb.Clear();
                    qb.SelectAllColumns(row["Table_Name"].ToString());
                    DataTable dt = m_DB.MultiRowQueryDT(qb.ToString());
                    if(dt.TableName == string.Empty) {
                        dt.TableName = row["Table_Name"].ToString();
                    }
                    this.m_Data.Add(dt);
                }
                // The first table becomes current. If the schema listed no tables, the list stays
                // empty and Data returns null.
                this.m_DataTableIndex = 0;
                return true;
            } catch(Exception e) {
                // Any failure, from connecting through querying, comes out as one wrapped
                // exception rather than a false result.
                throw new Exception("Failed to read file: cAccessDataReader loadData", e);
            }
        }
    }
}

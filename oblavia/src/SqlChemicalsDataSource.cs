/*
 * Wraps one database connection behind the INfpaDataSource query methods and keeps a table that
 * translates logical names into this schema's table and column names. Both constructors build a
 * cDBManager from a provider type ("SqlCe" by default) and a connection string, then fill the
 * translation table, so lookups work as soon as construction ends. Each query method hands its SQL
 * to that single manager and returns the manager's result unchanged. The finalizer disconnects if
 * the connection is still open. IsNfpaDatabase reports false, which sets this schema apart from
 * the NFPA one.
 */
using System.Collections.Generic;
using DBManager;
using System.Data.Common;
using System.Data.OleDb;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace oblavia
{
    public class SqlChemicalsDataSource : MainControlBase, INfpaDataSource
    {
        private const string DB_ERR = "Database Error";
        private const string DB_NOT_FOUND =
            "Unable to find NFPA database!\nWould you like to search for it now?";
        private const string DB_CON_FAIL = "Failed to open connection to database";

        /// <summary>
        /// Shared by every query method; created once per instance in the constructor.
        /// </summary>
        protected iDBManager m_DBManager;
        /// <summary>
        /// Maps logical names used by callers to this schema's names; filled once by
        /// FillDictionary.
        /// </summary>
        protected Dictionary<string, string> m_TranslateTable;
        protected string m_DBPath = "";

       /// <summary>
       /// Uses the "SqlCe" provider type and passes the connection string through as given.
       /// </summary>
       public SqlChemicalsDataSource(string conStr)
        {
            m_DBManager = new cDBManager("SqlCe", conStr);
            m_TranslateTable = new Dictionary<string, string>();
            FillDictionary();
        }

        /// <summary>
        /// Lets the caller choose the provider type that is passed to cDBManager.
        /// </summary>
        public SqlChemicalsDataSource(string type, string conStr)
        {
            m_DBManager = new cDBManager(type, conStr);
            m_TranslateTable = new Dictionary<string, string>();
            FillDictionary();
        }
        /// <summary>
        /// Runs at finalization and disconnects only when the manager reports an open connection.
        /// </summary>
        ~SqlChemicalsDataSource()
        {
            if (m_DBManager.IsConnected)
            {
                m_DBManager.Disconnect();
            }
        }
        /// <summary>
        /// Keys are the logical names, values are this schema's names. Dictionary.Add throws on a
        /// duplicate key, so each key may appear only once, while values may repeat:
        /// SpecificRatings and ChemSpecificRatings both give SpecificHazard. ProductT and
        /// ProductSignalWord have entries only here, so the same lookups on the NFPA source give
        /// null.
        /// </summary>
        private void FillDictionary()
        {

            m_TranslateTable.Add("ChemName", "ProductName");
            m_TranslateTable.Add("CASNumber", "CASNumber");
            m_TranslateTable.Add("SignalWord", "SignalWord");
            m_TranslateTable.Add("HealthRating", "HealthRating");
            m_TranslateTable.Add("FireRating", "FireRating");
            m_TranslateTable.Add("ReactivityRating", "ReactivityRating");
            m_TranslateTable.Add("Comments", "Comments");
            m_TranslateTable.Add("PPE", "ppe");
            m_TranslateTable.Add("Storage", "storage");

            m_TranslateTable.Add("OrganName", "TargetOrganName");
            m_TranslateTable.Add("SymbolName", "SymbolName");
            m_TranslateTable.Add("FileName", "SymbolFileName");
            m_TranslateTable.Add("OldFileName", "OldSymbolName");
            m_TranslateTable.Add("HealthHazardName", "HazardStatement");
            m_TranslateTable.Add("SpecificRatingExt", "SpecificHazardName");
            m_TranslateTable.Add("SRText", "Symbol");

            m_TranslateTable.Add("ChemicalId", "ProductId");
            m_TranslateTable.Add("SignalWordId", "SignalWordId");
            m_TranslateTable.Add("HealthHazardId", "HazardStatementId");
            m_TranslateTable.Add("SymbolId", "SymbolId");
            m_TranslateTable.Add("SpecificRatingId", "SpecificHazardId");
            m_TranslateTable.Add("OrganId", "TargetOrganId");

            m_TranslateTable.Add("Organs", "TargetOrgan");
            m_TranslateTable.Add("Chemicals", "Product");
            m_TranslateTable.Add("ProductT", "ProductT");
            m_TranslateTable.Add("SpecificRatings", "SpecificHazard");
            m_TranslateTable.Add("Symbols", "PPESymbols");
            m_TranslateTable.Add("SignalWords", "SignalWordT");
            m_TranslateTable.Add("HealthHazards", "HazardStatementT");
            m_TranslateTable.Add("ChemSpecificRatings", "SpecificHazard");
            m_TranslateTable.Add("ChemSymbols", "Product_Symbols");

            m_TranslateTable.Add("ProductSignalWord", "Product_SignalWord");
            m_TranslateTable.Add("ChemOrgans", "Product_TargetOrgan");
            m_TranslateTable.Add("ChemHealthHazards", "Product_HazardStatement");


        }
        /// <summary>
        /// TryGetValue sets val to null when the key is missing, so an unknown term returns null
        /// rather than the empty string, and no message is shown. The catch runs only for a null
        /// key, which makes TryGetValue throw. Example: "ChemName" gives "ProductName" and "PPE"
        /// gives "ppe". Unlike the other members, this method is not virtual.
        /// </summary>
        public string RetrieveString(string translate)
        {
            string val = string.Empty;
            try
            {
                m_TranslateTable.TryGetValue(translate, out val);
            }
            catch
            {
                MessageBox.Show("term:" + translate + "Could not be translated.");
            }
            return val;
        }



        /// <summary>
        /// False marks this as the non-NFPA schema; SqlNfpaDataSource returns true.
        /// </summary>
        public virtual bool IsNfpaDatabase
        {
            get { return false; }
        }
        /// <summary>
        /// The SQL text goes to the manager unchanged; nothing here builds or checks it, for
        /// example by inserting names from RetrieveString.
        /// </summary>
        public virtual Hashtable PerformSingleRowQuery(string query)
        {
            return m_DBManager.SingleRowQueryHT(query);
        }

        public virtual int GetLastIdentity()
        {
            return m_DBManager.GetLastIdentity();
        }
        public virtual object PerformScalarQuery(string query)
        {
            return m_DBManager.ScalarQuery(query);
        }
        public virtual int PerformNonQuery(string query)
        {
            return m_DBManager.NonQuery(query);
        }
        public virtual List<Hashtable> PerformMultiRowQueryHT(string query)
        {
            return m_DBManager.MultiRowQueryHT(query);
        }
        public virtual DataTable PerformMultiRowQueryDT(string query)
        {
            return m_DBManager.MultiRowQueryDT(query);
        }
        /// <summary>
        /// Returns the manager's reader as is; nothing here closes it.
        /// </summary>
        public virtual DbDataReader PerformQueryReading(string query)
        {
            return m_DBManager.QueryReader(query);
        }

        /// <summary>
        /// Only reports the manager's IsConnected flag; it does not try to connect.
        /// </summary>
        public virtual bool CheckConnection()
        {
            return m_DBManager.IsConnected;
        }

        /// <summary>
        /// Disconnects without checking IsConnected first, unlike the finalizer.
        /// </summary>
        public virtual void DisconnectDatabase()
        {
            m_DBManager.Disconnect();
        }
    }
}

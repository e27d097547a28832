/*
 * Exposes the same query wrapper as the chemicals source, but for the NFPA schema, and reports
 * IsNfpaDatabase as true. The constructors create one cDBManager from a provider type ("SqlCe"
 * unless given) and a connection string, then load a table that maps shared logical names to
 * snake_case table and column names. All query methods hand their SQL to that manager and return
 * its result directly. The finalizer closes the connection only if it is still open.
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
    public class SqlNfpaDataSource : MainControlBase, INfpaDataSource
    {
        private const string DB_ERR = "Database Error";
        private const string DB_NOT_FOUND =
            "Unable to find NFPA database!\nWould you like to search for it now?";
        private const string DB_CON_FAIL = "Failed to open connection to database";

        /// <summary>
        /// The single connection manager behind every query method, set in the constructor.
        /// </summary>
        protected iDBManager m_DBManager;
        /// <summary>
        /// Logical-name to NFPA-name map; FillDictionary loads it once per instance.
        /// </summary>
        protected Dictionary<string, string> m_TranslateTable;
        protected string m_DBPath = "";

       /// <summary>
       /// Uses the "SqlCe" provider type together with the given connection string.
       /// </summary>
       public SqlNfpaDataSource(string conStr)
        {
            m_DBManager = new cDBManager("SqlCe", conStr);
            m_TranslateTable = new Dictionary<string, string>();
            FillDictionary();
        }

        /// <summary>
        /// Takes the provider type explicitly instead of assuming "SqlCe".
        /// </summary>
        public SqlNfpaDataSource(string type, string conStr)
        {
            m_DBManager = new cDBManager(type, conStr);
            m_TranslateTable = new Dictionary<string, string>();
            FillDictionary();
        }
        /// <summary>
        /// Finalizer; the IsConnected check skips Disconnect on a connection that is already
        /// closed.
        /// </summary>
        ~SqlNfpaDataSource()
        {
            if (m_DBManager.IsConnected)
            {
                m_DBManager.Disconnect();
            }
        }
        /// <summary>
        /// Uses the same logical keys as the chemicals source, with snake_case values, but has no
        /// ProductT or ProductSignalWord entry, so lookups of those keys return null here. Add
        /// throws on a repeated key, so a key cannot be listed twice.
        /// </summary>
        private void FillDictionary()
        {
            m_TranslateTable.Add("ChemName", "chem_name");
            m_TranslateTable.Add("CASNumber", "cas_number");
            m_TranslateTable.Add("SignalWord", "signal_word");
            m_TranslateTable.Add("HealthRating", "health_rating");
            m_TranslateTable.Add("FireRating", "fire_rating");
            m_TranslateTable.Add("ReactivityRating", "reactivity_rating");
            m_TranslateTable.Add("Comments", "comments");
            m_TranslateTable.Add("PPE", "ppe");
            m_TranslateTable.Add("Storage", "storage");

            m_TranslateTable.Add("OrganName", "organ_name");
            m_TranslateTable.Add("SymbolName", "symbol_name");
            m_TranslateTable.Add("FileName", "symbol_filename");
            m_TranslateTable.Add("OldFileName", "old_symbol_name");
            m_TranslateTable.Add("HealthHazardName", "health_hazard_name");
            m_TranslateTable.Add("SpecificRatingExt", "specific_rating_ext");
            m_TranslateTable.Add("SRText", "sr_text");

            m_TranslateTable.Add("SignalWordId", "signal_word_id");
            m_TranslateTable.Add("ChemicalId", "chemical_id");
            m_TranslateTable.Add("SymbolId", "symbol_id");
            m_TranslateTable.Add("HealthHazardId", "health_hazard_id");
            m_TranslateTable.Add("SpecificRatingId", "specific_rating_id");
            m_TranslateTable.Add("OrganId", "organ_id");

            m_TranslateTable.Add("Organs", "organs");
            m_TranslateTable.Add("Chemicals", "chemicals");
            m_TranslateTable.Add("SpecificRatings", "specific_ratings");
            m_TranslateTable.Add("Symbols", "symbols");
            m_TranslateTable.Add("SignalWords", "signal_words");
            m_TranslateTable.Add("HealthHazards", "health_hazards");
            m_TranslateTable.Add("ChemSpecificRatings", "chemicals_specific_ratings");
            m_TranslateTable.Add("ChemSymbols", "chemicals_symbols");
            m_TranslateTable.Add("ChemOrgans", "chemicals_organs");
            m_TranslateTable.Add("ChemHealthHazards", "chemicals_health_hazards");


        }
        /// <summary>
        /// An unknown term yields null, because TryGetValue sets val to null and returns false
        /// without throwing; the message box appears only for a null term, which makes TryGetValue
        /// throw. Example: "ChemSymbols" gives "chemicals_symbols". This version is virtual, so a
        /// subclass can override it.
        /// </summary>
        public virtual string RetrieveString(string translate)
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
        /// True identifies the NFPA schema; SqlChemicalsDataSource returns false.
        /// </summary>
        public virtual bool IsNfpaDatabase
        {
            get { return true; }
        }
        /// <summary>
        /// Each Perform method passes the SQL string to the manager untouched and returns its
        /// result directly.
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
        /// The reader comes straight from the manager; this class never closes it.
        /// </summary>
        public virtual DbDataReader PerformQueryReading(string query)
        {
            return m_DBManager.QueryReader(query);
        }

        /// <summary>
        /// Reads the manager's IsConnected flag without trying to open a connection.
        /// </summary>
        public virtual bool CheckConnection()
        {
            return m_DBManager.IsConnected;
        }

        /// <summary>
        /// Calls Disconnect directly; only the finalizer checks IsConnected first.
        /// </summary>
        public virtual void DisconnectDatabase()
        {
            m_DBManager.Disconnect();
        }
    }
}

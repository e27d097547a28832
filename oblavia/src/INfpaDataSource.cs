using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace oblavia
{
    /// <summary>
    /// The NFPA / chemicals database as the NFPA Diamond module asks it: logical names mapped to
    /// the layout's tables and columns (RetrieveString) and queries on its connection.
    /// </summary>
    public interface INfpaDataSource
    {
        string RetrieveString(string translate);
        bool IsNfpaDatabase { get; }
        Hashtable PerformSingleRowQuery(string query);
        int GetLastIdentity();
        object PerformScalarQuery(string query);
        int PerformNonQuery(string query);
        List<Hashtable> PerformMultiRowQueryHT(string query);
        DataTable PerformMultiRowQueryDT(string query);
        DbDataReader PerformQueryReading(string query);
        bool CheckConnection();
        void DisconnectDatabase();
    }
}

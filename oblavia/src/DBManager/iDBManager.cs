using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace DBManager
{
    /// <summary>
    /// Runs SQL against one open database connection. A statement string from cQueryBuilder
    /// carries its values, which are bound as parameters.
    /// </summary>
    public interface iDBManager
    {
        bool IsConnected { get; }
        void Disconnect();

        /// <summary>
        /// The first row as column name to value (DBNull as null), or null when there is no row.
        /// </summary>
        Hashtable SingleRowQueryHT(string query);

        /// <summary>
        /// The key of the last row inserted on this connection.
        /// </summary>
        int GetLastIdentity();

        object ScalarQuery(string query);
        int NonQuery(string query);
        List<Hashtable> MultiRowQueryHT(string query);
        DataTable MultiRowQueryDT(string query);

        /// <summary>
        /// The reader belongs to the caller, who closes it.
        /// </summary>
        DbDataReader QueryReader(string query);
    }
}

namespace DBManager
{
    /// <summary>
    /// SQLite dialect: identifiers in double quotes.
    /// </summary>
    public class cSQLiteQueryBuilder : cQueryBuilder
    {
        public cSQLiteQueryBuilder()
        {
            m_Symbols["quote_open"] = "\"";
            m_Symbols["quote_close"] = "\"";
        }
    }
}

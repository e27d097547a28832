namespace DBManager
{
    /// <summary>
    /// Access (Jet) dialect: identifiers in square brackets, which SQLite reads as well.
    /// </summary>
    public class cAccessQueryBuilder : cQueryBuilder
    {
        public cAccessQueryBuilder()
        {
            m_Symbols["quote_open"] = "[";
            m_Symbols["quote_close"] = "]";
        }
    }
}

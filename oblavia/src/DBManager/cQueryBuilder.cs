using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;

namespace DBManager
{
    /// <summary>
    /// Builds one SQL statement at a time (select, insert, update or delete); ToString returns it.
    /// Values never enter the SQL text: each becomes a "?" parameter marker, and the values are
    /// kept with the very string ToString returns, so cDBManager binds them when that string is
    /// run. AddParameterizedInsert leaves its values to the caller
    /// (cDBManager.ParameterizedQuery).
    /// </summary>
    public class cQueryBuilder
    {
        #region Class Variables

        private enum StatementKind { Select, Insert, Update, Delete }

        /// <summary>
        /// The values of each statement string handed out, keyed by that string object.
        /// </summary>
        private static readonly ConditionalWeakTable<string, object[]> s_Parameters = new ConditionalWeakTable<string, object[]>();

        /// <summary>
        /// Symbol name to SQL text: operators (equals, like), conjunctions (and, or), the
        /// identifier quotes (quote_open, quote_close) and the parameter marker (parameter).
        /// </summary>
        protected Dictionary<string, string> m_Symbols = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        private StatementKind m_Kind;
        private string m_Table;
        private bool m_AllColumns;
        private List<string> m_Tables = new List<string>();
        private List<KeyValuePair<string, string>> m_Columns = new List<KeyValuePair<string, string>>();
        private List<object> m_Values = new List<object>();
        private List<KeyValuePair<string, cQueryExpressionNode>> m_Where = new List<KeyValuePair<string, cQueryExpressionNode>>();

        #endregion
        #region Constructors

        public cQueryBuilder()
        {
            m_Symbols["equals"] = "=";
            m_Symbols["like"] = "LIKE";
            m_Symbols["and"] = "AND";
            m_Symbols["or"] = "OR";
            m_Symbols["quote_open"] = string.Empty;
            m_Symbols["quote_close"] = string.Empty;
            m_Symbols["parameter"] = "?";
            Clear();
        }

        #endregion
        #region Class Methods

        /// <summary>
        /// The symbol name of an operator: "equals" or "like".
        /// </summary>
        public static string GetOperator(string name)
        {
            string op = (name ?? string.Empty).Trim().ToLowerInvariant();
            if (op != "equals" && op != "like")
                throw new ArgumentException("Unknown query operator: " + name, "name");
            return op;
        }

        /// <summary>
        /// Reads symbols from a file of "name=text" lines (blank lines and lines starting with '#'
        /// are skipped); each replaces the builder's own text for that name.
        /// </summary>
        public void BuildSymbolTable(string cfgPath)
        {
            foreach (string line in File.ReadAllLines(cfgPath))
            {
                string entry = line.Trim();
                int split = entry.IndexOf('=');
                if (entry.Length == 0 || entry.StartsWith("#") || split <= 0)
                    continue;
                m_Symbols[entry.Substring(0, split).Trim()] = entry.Substring(split + 1).Trim();
            }
        }

        /// <summary>
        /// Starts a new statement; the symbol table stays.
        /// </summary>
        public void Clear()
        {
            m_Kind = StatementKind.Select;
            m_Table = null;
            m_AllColumns = false;
            m_Tables.Clear();
            m_Columns.Clear();
            m_Values.Clear();
            m_Where.Clear();
        }

        public void SelectAllColumns(string table)
        {
            m_Kind = StatementKind.Select;
            m_AllColumns = true;
            AddTable(table);
        }

        public void AddColumn(string table, string column)
        {
            m_Kind = StatementKind.Select;
            AddTable(table);
            m_Columns.Add(new KeyValuePair<string, string>(table, column));
        }

        /// <summary>
        /// Adds a condition, joined to the ones before by conj ("and" or "or"). The expression is
        /// copied, so the caller may reuse and change its nodes afterwards.
        /// </summary>
        public void AddWhere(string conj, cQueryExpression expression)
        {
            if (expression == null || expression.Root == null)
                return;
            m_Where.Add(new KeyValuePair<string, cQueryExpressionNode>(conj, expression.Root.Copy()));
        }

        public void AddDelete(string table)
        {
            m_Kind = StatementKind.Delete;
            m_Table = table;
        }

        public void AddInsertField(string table, string column, object value)
        {
            m_Kind = StatementKind.Insert;
            m_Table = table;
            m_Columns.Add(new KeyValuePair<string, string>(table, column));
            m_Values.Add(value);
        }

        public void AddInsert(string table, string[] columns, object[] values)
        {
            for (int i = 0; i < columns.Length; i++)
                AddInsertField(table, columns[i], values[i]);
        }

        public void AddUpdateField(string table, string column, object value)
        {
            m_Kind = StatementKind.Update;
            m_Table = table;
            m_Columns.Add(new KeyValuePair<string, string>(table, column));
            m_Values.Add(value);
        }

        /// <summary>
        /// An insert of the columns with one parameter marker each; the values are given when it
        /// is run (cDBManager.ParameterizedQuery), in the order of the columns.
        /// </summary>
        public void AddParameterizedInsert(string table, string[] columns)
        {
            m_Kind = StatementKind.Insert;
            m_Table = table;
            foreach (string column in columns)
                m_Columns.Add(new KeyValuePair<string, string>(table, column));
        }

        /// <summary>
        /// The statement. Its values are bound as parameters when this very string is run through
        /// cDBManager.
        /// </summary>
        public override string ToString()
        {
            List<object> parameters = new List<object>();
            StringBuilder sql = new StringBuilder();
            switch (m_Kind)
            {
                case StatementKind.Select:
                    if (m_Tables.Count == 0)
                        return string.Empty;
                    sql.Append("SELECT ");
                    if (m_AllColumns)
                        sql.Append("*");
                    else
                        sql.Append(string.Join(", ", m_Columns.ConvertAll(c => Column(c.Key, c.Value))));
                    sql.Append(" FROM ").Append(string.Join(", ", m_Tables.ConvertAll(t => Quote(t))));
                    break;
                case StatementKind.Insert:
                    sql.Append("INSERT INTO ").Append(Quote(m_Table)).Append(" (");
                    sql.Append(string.Join(", ", m_Columns.ConvertAll(c => Quote(c.Value))));
                    sql.Append(") VALUES (");
                    for (int i = 0; i < m_Columns.Count; i++)
                    {
                        sql.Append(i > 0 ? ", " : string.Empty).Append(Symbol("parameter"));
                        if (i < m_Values.Count)
                            parameters.Add(m_Values[i]);
                    }
                    sql.Append(")");
                    break;
                case StatementKind.Update:
                    sql.Append("UPDATE ").Append(Quote(m_Table)).Append(" SET ");
                    for (int i = 0; i < m_Columns.Count; i++)
                    {
                        sql.Append(i > 0 ? ", " : string.Empty).Append(Quote(m_Columns[i].Value)).Append(" = ").Append(Symbol("parameter"));
                        parameters.Add(m_Values[i]);
                    }
                    break;
                case StatementKind.Delete:
                    sql.Append("DELETE FROM ").Append(Quote(m_Table));
                    break;
            }
            for (int i = 0; i < m_Where.Count; i++)
            {
                sql.Append(i == 0 ? " WHERE " : " " + Symbol(m_Where[i].Key) + " ");
                sql.Append("(").Append(Render(m_Where[i].Value, parameters)).Append(")");
            }

            string text = sql.ToString();
            if (parameters.Count > 0)
                s_Parameters.Add(text, parameters.ToArray());
            return text;
        }

        /// <summary>
        /// The values a statement string from ToString carries, or null.
        /// </summary>
        internal static object[] GetParameters(string sql)
        {
            object[] values;
            if (sql != null && s_Parameters.TryGetValue(sql, out values))
                return values;
            return null;
        }

        private void AddTable(string table)
        {
            if (!m_Tables.Contains(table))
                m_Tables.Add(table);
        }

        private string Symbol(string name)
        {
            string text;
            if (m_Symbols.TryGetValue(name, out text))
                return text;
            throw new ArgumentException("Unknown query symbol: " + name);
        }

        private string Quote(string identifier)
        {
            return Symbol("quote_open") + identifier + Symbol("quote_close");
        }

        private string Column(string table, string column)
        {
            return Quote(table) + "." + Quote(column);
        }

        private string Render(cQueryExpressionNode node, List<object> parameters)
        {
            switch (node.Symbol.Type)
            {
                case ExpressionType.Operator:
                    string text = Render(node.Left, parameters) + " " + Symbol((string)node.Symbol.Value) + " " + Render(node.Right, parameters);
                    return node.Left.Symbol.Type == ExpressionType.Operator ? "(" + text + ")" : text;
                case ExpressionType.Column:
                    return Column(node.Table, (string)node.Symbol.Value);
                case ExpressionType.Numeric:
                    parameters.Add(ToNumber(node.Symbol.Value));
                    return Symbol("parameter");
                default:
                    parameters.Add(node.Symbol.Value);
                    return Symbol("parameter");
            }
        }

        /// <summary>
        /// Numeric values given as text are passed as numbers.
        /// </summary>
        private static object ToNumber(object value)
        {
            string text = value as string;
            if (text == null)
                return value;
            long whole;
            if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out whole))
                return whole;
            return double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        #endregion
    }
}

namespace DBManager
{
    /// <summary>
    /// The kind of a node in a query expression. Literal, etValue and Text are values compared as
    /// given, Numeric a value compared as a number; Column and Operator are the nodes that
    /// cQueryExpression builds itself. Every value reaches the database as a parameter, never as
    /// SQL text.
    /// </summary>
    public enum ExpressionType
    {
        Literal,
        etValue,
        Text,
        Numeric,
        Column,
        Operator
    }

    /// <summary>
    /// What a node stands for: a value, a column name or an operator symbol.
    /// </summary>
    public class cQuerySymbol
    {
        public object Value { get; set; }
        public ExpressionType Type { get; set; }
    }

    /// <summary>
    /// One node of a where-expression tree: an operator with two operands, a table column, or a
    /// value.
    /// </summary>
    public class cQueryExpressionNode
    {
        private cQuerySymbol m_Symbol = new cQuerySymbol();

        public cQuerySymbol Symbol
        {
            get { return m_Symbol; }
        }

        internal string Table;
        internal cQueryExpressionNode Left;
        internal cQueryExpressionNode Right;

        public cQueryExpressionNode()
        {
            m_Symbol.Type = ExpressionType.Text;
        }

        /// <summary>
        /// A deep copy: the callers reuse and change nodes after handing an expression to
        /// cQueryBuilder.AddWhere, so the builder keeps its own copy.
        /// </summary>
        internal cQueryExpressionNode Copy()
        {
            cQueryExpressionNode copy = new cQueryExpressionNode();
            copy.m_Symbol.Value = m_Symbol.Value;
            copy.m_Symbol.Type = m_Symbol.Type;
            copy.Table = Table;
            copy.Left = Left == null ? null : Left.Copy();
            copy.Right = Right == null ? null : Right.Copy();
            return copy;
        }
    }

    /// <summary>
    /// A where-expression: Root is the top node. The Build methods make nodes; they do not change
    /// Root.
    /// </summary>
    public class cQueryExpression
    {
        public cQueryExpressionNode Root { get; set; }

        /// <summary>
        /// An operator node; op is a symbol name as cQueryBuilder.GetOperator returns it.
        /// </summary>
        public cQueryExpressionNode BuildOperatorNode(string op, cQueryExpressionNode left, cQueryExpressionNode right)
        {
            cQueryExpressionNode node = new cQueryExpressionNode();
            node.Symbol.Value = op;
            node.Symbol.Type = ExpressionType.Operator;
            node.Left = left;
            node.Right = right;
            return node;
        }

        /// <summary>
        /// A node naming the column of a table.
        /// </summary>
        public cQueryExpressionNode BuildTableNode(string table, string column)
        {
            cQueryExpressionNode node = new cQueryExpressionNode();
            node.Symbol.Value = column;
            node.Symbol.Type = ExpressionType.Column;
            node.Table = table;
            return node;
        }
    }
}

using System.Text.RegularExpressions;

namespace oblavia.Ghs.Core
{
	/// <summary>
	/// One hazard statement (H-code). The text may hold &lt;placeholders&gt; which StatementData
	/// fills by position, as "&lt;v1&gt;&lt;v2&gt;". Statements match by Code.
	/// </summary>
	public class GhsHazardStatement
	{
		private string m_Code;
		private string m_Statement;
		private string m_StatementData;

		public GhsHazardStatement(string code, string statement)
		{
			m_Code = code;
			m_Statement = statement;
		}

		public string Code
		{
			get { return m_Code; }
		}

		public string Statement
		{
			get { return m_Statement; }
			set { m_Statement = value; }
		}

		public string StatementData
		{
			get { return m_StatementData; }
			set { m_StatementData = value; }
		}

		/// <summary>
		/// The statement as printed: each placeholder replaced by the saved value at the same
		/// position. A placeholder without a value is an instruction to the author, so it is left
		/// out, with the space before it.
		/// </summary>
		public string GetFilledStatement()
		{
			if (string.IsNullOrEmpty(m_Statement) || m_Statement.IndexOf('<') == -1)
			{
				return m_Statement;
			}
			MatchCollection values = Regex.Matches(m_StatementData ?? string.Empty, "<[^>]*>");
			int i = 0;
			string filled = Regex.Replace(m_Statement, " ?<[^>]+>", delegate(Match m)
			{
				string value = i < values.Count ? values[i].Value.Substring(1, values[i].Value.Length - 2) : string.Empty;
				i++;
				return value.Length == 0 ? string.Empty : (m.Value.StartsWith(" ") ? " " : string.Empty) + value;
			});
			return filled;
		}

		public override string ToString()
		{
			return m_Code + " " + m_Statement;
		}

		public override bool Equals(object obj)
		{
			return obj is GhsHazardStatement && ((GhsHazardStatement)obj).m_Code == m_Code;
		}

		public override int GetHashCode()
		{
			return m_Code == null ? 0 : m_Code.GetHashCode();
		}
	}

	/// <summary>
	/// The hazard statements of one label.
	/// </summary>
	public class GhsHazardStatementCollection : GhsObservableCollection<GhsHazardStatement>
	{
		private GhsLabel m_Label;

		public GhsHazardStatementCollection()
		{
		}

		public GhsHazardStatementCollection(GhsLabel label)
		{
			m_Label = label;
		}
	}
}

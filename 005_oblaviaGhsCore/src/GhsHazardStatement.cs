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
		/// The statement with each placeholder replaced by the saved value at the same position.
		/// A placeholder without a value stays as written.
		/// </summary>
		public string GetFilledStatement()
		{
			if (string.IsNullOrEmpty(m_Statement) || string.IsNullOrEmpty(m_StatementData))
			{
				return m_Statement;
			}
			MatchCollection values = Regex.Matches(m_StatementData, "<[^>]*>");
			int i = 0;
			return Regex.Replace(m_Statement, "<[^>]+>", delegate(Match m)
			{
				string value = i < values.Count ? values[i].Value.Substring(1, values[i].Value.Length - 2) : string.Empty;
				i++;
				return value.Length > 0 ? value : m.Value;
			});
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

		public GhsLabel Label
		{
			get { return m_Label; }
		}
	}
}

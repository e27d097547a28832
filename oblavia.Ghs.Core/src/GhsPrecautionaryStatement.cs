/*
 * Holds one precautionary statement's code and text. Two statements are equal when their codes
 * match, so the collection below, which skips items it already holds, keeps one entry per code.
 */
namespace oblavia.Ghs.Core
{
	/// <summary>
	/// One precautionary statement (P-code) in one language.
	/// </summary>
	public class GhsPrecautionaryStatement
	{
		private string m_Code;
		private string m_Statement;

		public GhsPrecautionaryStatement(string code, string statement)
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
		}

		public override bool Equals(object obj)
		{
			return obj is GhsPrecautionaryStatement && ((GhsPrecautionaryStatement)obj).m_Code == m_Code;
		}

		public override int GetHashCode()
		{
			// A null code hashes to 0, which agrees with Equals, where two null codes compare
			// equal.
			return m_Code == null ? 0 : m_Code.GetHashCode();
		}
	}

	public class GhsPrecautionaryStatementCollection : GhsObservableCollection<GhsPrecautionaryStatement>
	{
	}
}

namespace oblavia.Ghs.Core
{
	/// <summary>
	/// "Danger" or "Warning" in one language. Signal words match by Id across languages, so a
	/// combo box finds the label's word after a language change. Severity orders them: the
	/// higher wins when several hazard categories apply (Danger over Warning).
	/// </summary>
	public class GhsSignalWord
	{
		private int m_Id;
		private string m_SignalWord;
		private int m_Severity;

		public GhsSignalWord(int id, string signalWord, int severity)
		{
			m_Id = id;
			m_SignalWord = signalWord;
			m_Severity = severity;
		}

		public int Id
		{
			get { return m_Id; }
		}

		public string SignalWord
		{
			get { return m_SignalWord; }
		}

		public int Severity
		{
			get { return m_Severity; }
		}

		public override string ToString()
		{
			return m_SignalWord;
		}

		public override bool Equals(object obj)
		{
			return obj is GhsSignalWord && ((GhsSignalWord)obj).m_Id == m_Id;
		}

		public override int GetHashCode()
		{
			return m_Id;
		}
	}
}

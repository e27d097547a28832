namespace oblavia.Ghs.Core
{
	/// <summary>
	/// A label language. Languages match by Id; the combo box shows the Name.
	/// </summary>
	public class GhsLanguage
	{
		private int m_Id;
		private string m_Name;

		public GhsLanguage(int id, string name)
		{
			m_Id = id;
			m_Name = name;
		}

		public int Id
		{
			get { return m_Id; }
		}

		public string Name
		{
			get { return m_Name; }
		}

		public override string ToString()
		{
			return m_Name;
		}

		public override bool Equals(object obj)
		{
			return obj is GhsLanguage && ((GhsLanguage)obj).m_Id == m_Id;
		}

		public override int GetHashCode()
		{
			return m_Id;
		}
	}
}

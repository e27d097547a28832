using System.Collections.Generic;

namespace oblavia.Ghs.Core
{
	/// <summary>
	/// A hazard class, e.g. "Flammable liquids". Classes match by Code.
	/// </summary>
	public class GhsHazardClass
	{
		private string m_Code;
		private string m_Name;

		public GhsHazardClass(string code, string name)
		{
			m_Code = code;
			m_Name = name;
		}

		public string Code
		{
			get { return m_Code; }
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
			return obj is GhsHazardClass && ((GhsHazardClass)obj).m_Code == m_Code;
		}

		public override int GetHashCode()
		{
			return m_Code == null ? 0 : m_Code.GetHashCode();
		}
	}

	/// <summary>
	/// One category of a hazard class (e.g. Flammable liquids, Category 2) with the label
	/// elements GHS assigns to it: signal word (or none), hazard statements and pictogram (or
	/// none). Categories match by Id.
	/// </summary>
	public class GhsHazardCategory
	{
		private int m_Id;
		private GhsHazardClass m_Class;
		private string m_Name;
		private GhsSignalWord m_SignalWord;
		private List<GhsHazardStatement> m_HazardStatements = new List<GhsHazardStatement>();
		private GhsHazardSymbol m_HazardSymbol;

		public GhsHazardCategory(int id, GhsHazardClass hazardClass, string name)
		{
			m_Id = id;
			m_Class = hazardClass;
			m_Name = name;
		}

		public int Id
		{
			get { return m_Id; }
		}

		public GhsHazardClass Class
		{
			get { return m_Class; }
		}

		public string Name
		{
			get { return m_Name; }
		}

		public GhsSignalWord SignalWord
		{
			get { return m_SignalWord; }
			set { m_SignalWord = value; }
		}

		public List<GhsHazardStatement> HazardStatements
		{
			get { return m_HazardStatements; }
		}

		public GhsHazardSymbol HazardSymbol
		{
			get { return m_HazardSymbol; }
			set { m_HazardSymbol = value; }
		}

		public override string ToString()
		{
			return m_Class.Name + ", " + m_Name;
		}

		public override bool Equals(object obj)
		{
			return obj is GhsHazardCategory && ((GhsHazardCategory)obj).m_Id == m_Id;
		}

		public override int GetHashCode()
		{
			return m_Id;
		}
	}
}

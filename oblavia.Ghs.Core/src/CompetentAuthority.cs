using System.Collections.Generic;

namespace oblavia.Ghs.Core
{
	/// <summary>
	/// The body whose adoption of GHS a label follows (e.g. OSHA HazCom 2012). It names the hazard
	/// classes, hazard statements and pictograms it has not adopted; a label holding any of them
	/// is not valid for this module.
	/// </summary>
	public class CompetentAuthority
	{
		private string m_Name;
		private HashSet<string> m_ExcludedClasses = new HashSet<string>();
		private HashSet<string> m_ExcludedStatements = new HashSet<string>();
		private HashSet<string> m_ExcludedSymbols = new HashSet<string>();

		public CompetentAuthority(string name)
		{
			m_Name = name;
		}

		public string Name
		{
			get { return m_Name; }
		}

		/// <summary>Hazard class codes not adopted.</summary>
		public HashSet<string> ExcludedClasses
		{
			get { return m_ExcludedClasses; }
		}

		/// <summary>Hazard statement codes not adopted.</summary>
		public HashSet<string> ExcludedStatements
		{
			get { return m_ExcludedStatements; }
		}

		/// <summary>Pictogram names not adopted.</summary>
		public HashSet<string> ExcludedSymbols
		{
			get { return m_ExcludedSymbols; }
		}

		public bool Accepts(GhsHazardClass hazardClass)
		{
			return !m_ExcludedClasses.Contains(hazardClass.Code);
		}

		public bool Accepts(GhsHazardStatement statement)
		{
			return !m_ExcludedStatements.Contains(statement.Code);
		}

		public bool Accepts(GhsHazardSymbol symbol)
		{
			return !m_ExcludedSymbols.Contains(symbol.Name);
		}

		public override string ToString()
		{
			return m_Name;
		}
	}
}

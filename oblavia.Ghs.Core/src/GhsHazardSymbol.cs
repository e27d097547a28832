namespace oblavia.Ghs.Core
{
	/// <summary>
	/// A hazard pictogram. ViewSymbol is the full-colour art (red diamond) shown on screen and
	/// printed in full colour; PrintSymbol is the art printed on labels whose red border is
	/// pre-printed. Both are SVG text from the database, turned into images on first use.
	/// Symbols match by Name.
	/// </summary>
	public class GhsHazardSymbol
	{
		private string m_Name;
		private string m_ViewSvg;
		private string m_PrintSvg;
		private SvgImage m_ViewSymbol;
		private SvgImage m_PrintSymbol;
		private int m_SortOrder;

		public GhsHazardSymbol(string name, int sortOrder, string viewSvg, string printSvg)
		{
			m_Name = name;
			m_SortOrder = sortOrder;
			m_ViewSvg = viewSvg;
			m_PrintSvg = printSvg;
		}

		public string Name
		{
			get { return m_Name; }
		}

		/// <summary>Place in the pictogram list; derived pictograms follow this order.</summary>
		public int SortOrder
		{
			get { return m_SortOrder; }
		}

		public SvgImage ViewSymbol
		{
			get
			{
				if (m_ViewSymbol == null)
				{
					m_ViewSymbol = new SvgImage(m_ViewSvg);
				}
				return m_ViewSymbol;
			}
		}

		public SvgImage PrintSymbol
		{
			get
			{
				if (m_PrintSymbol == null)
				{
					m_PrintSymbol = new SvgImage(string.IsNullOrEmpty(m_PrintSvg) ? m_ViewSvg : m_PrintSvg);
				}
				return m_PrintSymbol;
			}
		}

		public override string ToString()
		{
			return m_Name;
		}

		public override bool Equals(object obj)
		{
			return obj is GhsHazardSymbol && ((GhsHazardSymbol)obj).m_Name == m_Name;
		}

		public override int GetHashCode()
		{
			return m_Name == null ? 0 : m_Name.GetHashCode();
		}
	}

	public class GhsHazardSymbolCollection : GhsObservableCollection<GhsHazardSymbol>
	{
	}
}

using System.Collections;
using System.Windows.Forms;

namespace printlib
{
	/// <summary>
	/// How the tab order runs over the screen.
	/// </summary>
	public enum TabScheme
	{
		/// <summary>Row by row: top to bottom, left to right within a row.</summary>
		AcrossFirst,
		/// <summary>Column by column: left to right, top to bottom within a column.</summary>
		DownFirst
	}

	/// <summary>
	/// Orders controls by their position on screen for the tab order.
	/// </summary>
	public class TabSchemeComparer : IComparer
	{
		private TabScheme m_Scheme;

		public TabSchemeComparer(TabScheme scheme)
		{
			m_Scheme = scheme;
		}

		public int Compare(object x, object y)
		{
			Control c1 = (Control)x;
			Control c2 = (Control)y;
			if (m_Scheme == TabScheme.AcrossFirst)
			{
				return c1.Top != c2.Top ? c1.Top.CompareTo(c2.Top) : c1.Left.CompareTo(c2.Left);
			}
			return c1.Left != c2.Left ? c1.Left.CompareTo(c2.Left) : c1.Top.CompareTo(c2.Top);
		}
	}
}

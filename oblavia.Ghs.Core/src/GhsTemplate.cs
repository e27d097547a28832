using System.Collections.Generic;
using EditModule;

namespace oblavia.Ghs.Core
{
	/// <summary>
	/// One label layout: its style name, the key of its .dlpx resource and, once opened, the
	/// panel read from it. Family is set when the template is added to a family.
	/// </summary>
	public class GhsTemplate
	{
		private string m_StyleName;
		private string m_ResKey;
		private GhsTemplateFamily m_Family;
		private cPanel m_Template;

		public GhsTemplate(string styleName, string resourceKey, GhsTemplateFamily family)
		{
			m_StyleName = styleName;
			m_ResKey = resourceKey;
			m_Family = family;
		}

		public string StyleName
		{
			get { return m_StyleName; }
		}

		public string ResKey
		{
			get { return m_ResKey; }
		}

		public GhsTemplateFamily Family
		{
			get { return m_Family; }
			set { m_Family = value; }
		}

		/// <summary>The opened layout, cached by the caller.</summary>
		public cPanel Template
		{
			get { return m_Template; }
			set { m_Template = value; }
		}

		public override string ToString()
		{
			return m_StyleName;
		}
	}

	/// <summary>
	/// The variants of one label size, keyed by the number of pictogram slots they hold.
	/// </summary>
	public class GhsTemplateFamily : Dictionary<int, GhsTemplate>
	{
		private string m_Name;
		private float m_Height;

		public GhsTemplateFamily(string name, float width, float height)
		{
			m_Name = name;
			m_Height = height;
		}

		public float Height
		{
			get { return m_Height; }
		}

		/// <summary>The most pictograms any variant holds (0 for an empty family).</summary>
		public int MaxSymbols
		{
			get
			{
				int max = 0;
				foreach (int count in Keys)
				{
					if (count > max)
					{
						max = count;
					}
				}
				return max;
			}
		}

		/// <summary>Adds the variant and makes this family its Family.</summary>
		public new void Add(int symbolCount, GhsTemplate template)
		{
			base.Add(symbolCount, template);
			template.Family = this;
		}

		public override string ToString()
		{
			return m_Name;
		}
	}
}

using System;
using System.Collections.Generic;
using System.Text;

namespace oblavia.Ghs.Core
{
	/// <summary>
	/// Every element of one product's GHS label in one language.
	/// A label is entered either in simple mode, where the user picks hazard categories and the
	/// hazard statements, pictograms and signal word follow from them by the GHS rules, or in
	/// Advanced mode, where statements, pictograms and signal word are picked directly.
	/// ProductId -1 marks a label not yet saved.
	/// </summary>
	public class GhsLabel
	{
		#region Fields

		private const string SYMBOL_SKULL = "Skull and crossbones";
		private const string SYMBOL_EXCLAMATION = "Exclamation mark";
		private const string SYMBOL_CORROSION = "Corrosion";
		private const string RESP_SENSITIZATION = "H334";
		private static readonly string[] IRRITATION_CODES = { "H315", "H319", "H320" };
		private const string SKIN_SENSITIZATION = "H317";

		private int m_ProductId = -1;
		private string m_ProductName = string.Empty;
		private GhsLanguage m_Language;
		private bool m_Advanced;
		private GhsHazardStatementCollection m_HazardStatements;
		private List<GhsHazardCategory> m_HazardCategories = new List<GhsHazardCategory>();
		private GhsHazardSymbolCollection m_HazardSymbols = new GhsHazardSymbolCollection();
		private GhsSignalWord m_SignalWord;
		// No supplier chosen is an unsaved supplier (Id -1), as the form's supplier list sets it.
		private GhsSupplier m_Supplier = new GhsSupplier();
		private string m_UNNumber = string.Empty;
		private string m_CASNumber = string.Empty;
		private string m_ECNumber = string.Empty;
		private string m_PrecautionaryMeasures = string.Empty;
		private string m_SupplementalInformation = string.Empty;
		private string m_FirstAidMeasures = string.Empty;
		private string m_FireFightingMeasures = string.Empty;

		#endregion

		#region Constructors

		public GhsLabel(GhsLanguage language)
		{
			m_Language = language;
			m_HazardStatements = new GhsHazardStatementCollection(this);
		}

		#endregion

		#region Properties

		public int ProductId
		{
			get { return m_ProductId; }
			set { m_ProductId = value; }
		}

		public string ProductName
		{
			get { return m_ProductName; }
			set { m_ProductName = value; }
		}

		public GhsLanguage Language
		{
			get { return m_Language; }
			set { m_Language = value; }
		}

		/// <summary>
		/// True when statements, pictograms and signal word are picked directly. Changed through
		/// SetAdvanced, which checks that the label can be expressed the other way.
		/// </summary>
		public bool Advanced
		{
			get { return m_Advanced; }
			internal set { m_Advanced = value; }
		}

		public GhsHazardStatementCollection HazardStatements
		{
			get { return m_HazardStatements; }
			set { m_HazardStatements = value ?? new GhsHazardStatementCollection(this); }
		}

		/// <summary>
		/// The chosen hazard categories. Setting them (simple mode) derives the hazard
		/// statements, pictograms and signal word.
		/// </summary>
		public List<GhsHazardCategory> HazardCategories
		{
			get { return m_HazardCategories; }
			set
			{
				m_HazardCategories = value ?? new List<GhsHazardCategory>();
				DeriveFromCategories();
			}
		}

		public GhsHazardSymbolCollection HazardSymbols
		{
			get { return m_HazardSymbols; }
			set { m_HazardSymbols = value ?? new GhsHazardSymbolCollection(); }
		}

		public GhsSignalWord SignalWord
		{
			get { return m_SignalWord; }
			set { m_SignalWord = value; }
		}

		public GhsSupplier Supplier
		{
			get { return m_Supplier; }
			set { m_Supplier = value; }
		}

		public string UNNumber
		{
			get { return m_UNNumber; }
			set { m_UNNumber = value; }
		}

		public string CASNumber
		{
			get { return m_CASNumber; }
			set { m_CASNumber = value; }
		}

		public string ECNumber
		{
			get { return m_ECNumber; }
			set { m_ECNumber = value; }
		}

		public string PrecautionaryMeasures
		{
			get { return m_PrecautionaryMeasures; }
			set { m_PrecautionaryMeasures = value ?? string.Empty; }
		}

		public string SupplementalInformation
		{
			get { return m_SupplementalInformation; }
			set { m_SupplementalInformation = value; }
		}

		public string FirstAidMeasures
		{
			get { return m_FirstAidMeasures; }
			set { m_FirstAidMeasures = value; }
		}

		public string FireFightingMeasures
		{
			get { return m_FireFightingMeasures; }
			set { m_FireFightingMeasures = value; }
		}

		/// <summary>
		/// The hazard statements as printed: each with its placeholders filled, separated by a
		/// space.
		/// </summary>
		public string HazardStatement
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				foreach (GhsHazardStatement hs in m_HazardStatements)
				{
					if (sb.Length > 0)
					{
						sb.Append(" ");
					}
					sb.Append(hs.GetFilledStatement());
				}
				return sb.ToString();
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// True when the competent authority has adopted every element of the label.
		/// </summary>
		public bool IsValid(CompetentAuthority authority)
		{
			return GetInvalidObjects(authority).Length == 0;
		}

		/// <summary>
		/// The hazard classes, hazard statements and pictograms the authority has not adopted.
		/// A class is listed once however many of its categories the label holds.
		/// </summary>
		public object[] GetInvalidObjects(CompetentAuthority authority)
		{
			List<object> invalids = new List<object>();
			if (authority == null)
			{
				return invalids.ToArray();
			}
			foreach (GhsHazardCategory category in m_HazardCategories)
			{
				if (!authority.Accepts(category.Class) && !invalids.Contains(category.Class))
				{
					invalids.Add(category.Class);
				}
			}
			foreach (GhsHazardStatement hs in m_HazardStatements)
			{
				if (!authority.Accepts(hs))
				{
					invalids.Add(hs);
				}
			}
			foreach (GhsHazardSymbol sym in m_HazardSymbols)
			{
				if (!authority.Accepts(sym))
				{
					invalids.Add(sym);
				}
			}
			return invalids.ToArray();
		}

		/// <summary>
		/// Moves the label to another language: statement, category and signal word texts are
		/// taken from the database in that language (entered placeholder values stay), and a
		/// saved product's own texts are read in that language.
		/// </summary>
		public void SetLanguage(GhsLanguage language, IGhsDatabase database)
		{
			m_Language = language;

			Dictionary<string, GhsHazardStatement> statements = new Dictionary<string, GhsHazardStatement>();
			foreach (GhsHazardStatement hs in database.GetHazardStatements(language))
			{
				statements[hs.Code] = hs;
			}
			foreach (GhsHazardStatement hs in m_HazardStatements)
			{
				GhsHazardStatement translated;
				if (statements.TryGetValue(hs.Code, out translated))
				{
					hs.Statement = translated.Statement;
				}
			}

			if (m_SignalWord != null)
			{
				foreach (GhsSignalWord sw in database.GetSignalWords(language))
				{
					if (sw.Equals(m_SignalWord))
					{
						m_SignalWord = sw;
					}
				}
			}

			if (m_HazardCategories.Count > 0)
			{
				List<GhsHazardCategory> translated = new List<GhsHazardCategory>();
				foreach (GhsHazardCategory category in database.GetHazardCategories(language))
				{
					if (m_HazardCategories.Contains(category))
					{
						translated.Add(category);
					}
				}
				m_HazardCategories = translated;
			}

			if (m_ProductId != -1)
			{
				GhsLabel stored = database.GetGhsLabel(m_ProductId, language);
				if (stored != null)
				{
					m_PrecautionaryMeasures = stored.PrecautionaryMeasures;
					m_SupplementalInformation = stored.SupplementalInformation;
					m_FirstAidMeasures = stored.FirstAidMeasures;
					m_FireFightingMeasures = stored.FireFightingMeasures;
				}
			}
		}

		/// <summary>
		/// Switches between Advanced and simple input. Going simple works only when each hazard
		/// statement belongs to exactly one hazard category and no two of those categories share a
		/// hazard class; the elements are then derived again from those categories. Returns false,
		/// leaving the label unchanged, when that is not possible.
		/// </summary>
		public bool SetAdvanced(bool advanced, IGhsDatabase database)
		{
			if (advanced == m_Advanced)
			{
				return true;
			}
			if (advanced)
			{
				m_Advanced = true;
				return true;
			}

			List<GhsHazardCategory> allCategories = database.GetHazardCategories(m_Language);
			List<GhsHazardCategory> chosen = new List<GhsHazardCategory>();
			foreach (GhsHazardStatement hs in m_HazardStatements)
			{
				GhsHazardCategory match = null;
				int matches = 0;
				foreach (GhsHazardCategory category in allCategories)
				{
					if (category.HazardStatements.Contains(hs))
					{
						match = category;
						matches++;
					}
				}
				if (matches != 1)
				{
					return false;
				}
				if (!chosen.Contains(match))
				{
					foreach (GhsHazardCategory other in chosen)
					{
						if (other.Class.Equals(match.Class))
						{
							return false;
						}
					}
					chosen.Add(match);
				}
			}
			m_Advanced = false;
			HazardCategories = chosen;
			return true;
		}

		/// <summary>
		/// Simple mode: the statements of all categories (by code, keeping entered placeholder
		/// values), their pictograms with the GHS precedence rules, and the most severe signal
		/// word (Danger over Warning).
		/// </summary>
		private void DeriveFromCategories()
		{
			List<GhsHazardStatement> statements = new List<GhsHazardStatement>();
			GhsHazardSymbolCollection symbols = new GhsHazardSymbolCollection();
			GhsSignalWord signalWord = null;
			foreach (GhsHazardCategory category in m_HazardCategories)
			{
				foreach (GhsHazardStatement hs in category.HazardStatements)
				{
					if (!statements.Contains(hs))
					{
						int old = m_HazardStatements.IndexOf(hs);
						GhsHazardStatement copy = new GhsHazardStatement(hs.Code, hs.Statement);
						copy.StatementData = old != -1 ? m_HazardStatements[old].StatementData : hs.StatementData;
						statements.Add(copy);
					}
				}
				if (category.HazardSymbol != null)
				{
					symbols.Add(category.HazardSymbol);
				}
				if (category.SignalWord != null && (signalWord == null || category.SignalWord.Severity > signalWord.Severity))
				{
					signalWord = category.SignalWord;
				}
			}

			GhsHazardSymbol exclamation = null;
			foreach (GhsHazardSymbol sym in symbols)
			{
				if (sym.Name == SYMBOL_EXCLAMATION)
				{
					exclamation = sym;
				}
			}
			if (exclamation != null && IsExclamationMarkSuperseded(symbols, statements))
			{
				symbols.Remove(exclamation);
			}

			statements.Sort(delegate(GhsHazardStatement a, GhsHazardStatement b) { return string.CompareOrdinal(a.Code, b.Code); });
			List<GhsHazardSymbol> ordered = new List<GhsHazardSymbol>(symbols);
			ordered.Sort(delegate(GhsHazardSymbol a, GhsHazardSymbol b) { return a.SortOrder.CompareTo(b.SortOrder); });
			symbols = new GhsHazardSymbolCollection();
			foreach (GhsHazardSymbol sym in ordered)
			{
				symbols.Add(sym);
			}
			m_HazardStatements = new GhsHazardStatementCollection(this);
			foreach (GhsHazardStatement hs in statements)
			{
				m_HazardStatements.Add(hs);
			}
			m_HazardSymbols = symbols;
			m_SignalWord = signalWord;
		}

		/// <summary>
		/// GHS 1.4.10.5.3.1: no exclamation mark with the skull and crossbones; none for skin or
		/// eye irritation with the corrosion pictogram or the health hazard pictogram for
		/// respiratory sensitization; none for skin sensitization with the latter.
		/// </summary>
		private bool IsExclamationMarkSuperseded(GhsHazardSymbolCollection symbols, List<GhsHazardStatement> statements)
		{
			bool respSens = false;
			bool corrosion = false;
			foreach (GhsHazardSymbol sym in symbols)
			{
				if (sym.Name == SYMBOL_SKULL)
				{
					return true;
				}
				if (sym.Name == SYMBOL_CORROSION)
				{
					corrosion = true;
				}
			}
			foreach (GhsHazardStatement hs in statements)
			{
				if (hs.Code == RESP_SENSITIZATION)
				{
					respSens = true;
				}
			}
			foreach (GhsHazardCategory category in m_HazardCategories)
			{
				if (category.HazardSymbol == null || category.HazardSymbol.Name != SYMBOL_EXCLAMATION)
				{
					continue;
				}
				foreach (GhsHazardStatement hs in category.HazardStatements)
				{
					bool irritation = Array.IndexOf(IRRITATION_CODES, hs.Code) != -1;
					bool covered = (irritation && (corrosion || respSens)) || (hs.Code == SKIN_SENSITIZATION && respSens);
					if (!covered)
					{
						return false;
					}
				}
			}
			return true;
		}

		#endregion
	}
}

using System.Collections.Generic;
using System.Data;

namespace oblavia.Ghs.Core
{
	/// <summary>
	/// Everything the GHS module reads from and writes to its database.
	/// </summary>
	public interface IGhsDatabase
	{
		/// <summary>The authority whose adoption of GHS labels are checked against.</summary>
		CompetentAuthority CompetentAuthority { get; }

		/// <summary>Columns ProductId, ProductName, UNNumber, CASNumber, ECNumber.</summary>
		DataTable GetProducts();

		List<GhsLanguage> GetLanguages();

		GhsHazardStatementCollection GetHazardStatements(GhsLanguage language);

		GhsPrecautionaryStatementCollection GetPrecautionaryStatements(GhsLanguage language);

		GhsHazardSymbolCollection GetHazardSymbols();

		/// <summary>Every hazard category with its label elements in the language.</summary>
		List<GhsHazardCategory> GetHazardCategories(GhsLanguage language);

		List<GhsSignalWord> GetSignalWords(GhsLanguage language);

		GhsSupplierCollection GetSuppliers();

		/// <summary>Adds a new supplier (Id -1) or updates one; returns its Id, -1 on failure.</summary>
		int SaveSupplier(GhsSupplier supplier);

		/// <summary>Columns StringName, Text: the label's fixed texts in the language.</summary>
		DataTable GetStrings(GhsLanguage language);

		/// <summary>The stored label, or null when there is no such product.</summary>
		GhsLabel GetGhsLabel(int productId, GhsLanguage language);

		/// <summary>Adds (ProductId -1) or updates the product; returns its ProductId, -1 on failure.</summary>
		int SaveLabel(GhsLabel label);

		bool DeleteProduct(int productId);

		/// <summary>The names of the languages in which the product has precautionary statements.</summary>
		List<string> IsPrecautionaryStatementDefined(GhsLabel label);

		/// <summary>The names of the languages in which the product has supplemental information.</summary>
		List<string> IsSupplementalInformationDefined(GhsLabel label);
	}
}

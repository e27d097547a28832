/*
 * Runs the GHS database layer against GhsTestDb. Each test opens its own instance in a using
 * block, and it is disposed at the end. Labels are loaded by product id and language, and a simple
 * label's statements, pictograms and signal word are checked as derived from its hazard
 * categories. A new label goes through save, reload, update and delete, a supplier is saved then
 * edited, and the string table is checked for the keys a label reads.
 */
using System.Linq;
using oblavia.Ghs.Core;
using Xunit;

namespace oblavia.Tests.Ghs
{
	// Windows Forms under Mono is not safe to drive from parallel threads: these run one at a time.
	[Collection("Ghs")]
	public class GhsDatabaseTests
	{
		[Fact]
		public void ShippedProductLoadsWithElementsDerivedFromItsCategories()
		{
			using (GhsTestDb t = new GhsTestDb())
			{
				GhsLabel acetone = t.Db.GetGhsLabel(t.ProductId("Acetone"), t.English);

				Assert.False(acetone.Advanced);
				// For a label that is not Advanced, these codes follow from its stored categories,
				// in this order.
				Assert.Equal(new[] { "H225", "H319", "H336" }, acetone.HazardStatements.Select(h => h.Code));
				Assert.Equal(new[] { "Flame", "Exclamation mark" }, acetone.HazardSymbols.Select(s => s.Name));
				Assert.Equal("Danger", acetone.SignalWord.SignalWord);
				Assert.Equal("1090", acetone.UNNumber);
				Assert.Equal("Example Chemical Supply Co.", acetone.Supplier.Name);
				// Validity is judged against the database's CompetentAuthority setting.
				Assert.True(acetone.IsValid(t.Db.CompetentAuthority));
			}
		}

		[Fact]
		public void AdvancedProductKeepsItsPicksAndFillsPlaceholders()
		{
			using (GhsTestDb t = new GhsTestDb())
			{
				GhsLabel methanol = t.Db.GetGhsLabel(t.ProductId("Methanol"), t.English);

				// An Advanced label keeps the three pictograms picked for it.
				Assert.True(methanol.Advanced);
				Assert.Equal(3, methanol.HazardSymbols.Count);
				// The organs are filled in; the unfilled route placeholder is left out.
				Assert.Contains("Causes damage to organs optic nerve, central nervous system.", methanol.HazardStatement);
				Assert.DoesNotContain("<", methanol.HazardStatement);
			}
		}

		[Fact]
		public void NewLabelSavesReloadsUpdatesAndDeletes()
		{
			using (GhsTestDb t = new GhsTestDb())
			{
				GhsLabel label = new GhsLabel(t.English);
				label.ProductName = "Toluene";
				label.CASNumber = "108-88-3";
				label.Supplier = t.Db.GetSuppliers()[0];
				label.HazardCategories = new[] { t.Category("FlamLiq", "Category 2"), t.Category("SkinCorrIrrit", "Category 2") }.ToList();
				label.PrecautionaryMeasures = "Keep container tightly closed.";

				// The assertion treats -1 as a failed save, and any other value as the new product
				// id.
				int id = t.Db.SaveLabel(label);
				Assert.NotEqual(-1, id);
				GhsLabel stored = t.Db.GetGhsLabel(id, t.English);
				Assert.Equal("Toluene", stored.ProductName);
				// Derived on reload: FlamLiq Category 2 gives H225 and SkinCorrIrrit Category 2
				// gives H315.
				Assert.Equal(new[] { "H225", "H315" }, stored.HazardStatements.Select(h => h.Code));
				Assert.Equal("Keep container tightly closed.", stored.PrecautionaryMeasures);
				// Lists the language names that have precautionary text for the label: only
				// English here. None have supplemental information.
				Assert.Equal(new[] { "English" }, t.Db.IsPrecautionaryStatementDefined(stored));
				Assert.Empty(t.Db.IsSupplementalInformationDefined(stored));

				stored.UNNumber = "UN1294";
				// Saving a stored label again returns its existing id, so the change updates the
				// product rather than adding one.
				Assert.Equal(id, t.Db.SaveLabel(stored));
				Assert.Equal("UN1294", t.Db.GetGhsLabel(id, t.English).UNNumber);

				Assert.True(t.Db.DeleteProduct(id));
				Assert.Null(t.Db.GetGhsLabel(id, t.English));
				// Once deleted, the product loads as null, and a second delete reports false.
				Assert.False(t.Db.DeleteProduct(id));
			}
		}

		[Fact]
		public void NewSupplierGetsAnIdAndEditsAreStored()
		{
			using (GhsTestDb t = new GhsTestDb())
			{
				GhsSupplier s = new GhsSupplier { Name = "Acme Solvents", City = "Dayton" };
				// The returned id is written back so the next save updates this supplier.
				s.Id = t.Db.SaveSupplier(s);
				Assert.NotEqual(-1, s.Id);
				s.City = "Toledo";
				Assert.Equal(s.Id, t.Db.SaveSupplier(s));
				Assert.Equal("Toledo", t.Db.GetSuppliers().Single(x => x.Id == s.Id).City);
			}
		}

		[Fact]
		public void StringsHoldEveryKeyTheLabelReads()
		{
			using (GhsTestDb t = new GhsTestDb())
			{
				// Collects the StringName column of every English string row.
				var names = t.Db.GetStrings(t.English).Rows.Cast<System.Data.DataRow>().Select(r => (string)r["StringName"]).ToList();
				foreach (string key in new[] { "UNNumberHeaderText", "CASNumberHeaderText", "ECNumberHeaderText", "DisclaimerText", "EmergencyPhoneHeaderText" })
				{
					Assert.Contains(key, names);
				}
			}
		}
	}
}

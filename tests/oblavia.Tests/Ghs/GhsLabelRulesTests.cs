/*
 * Builds labels in simple mode from hazard categories of a GhsTestDb and checks what the label
 * derives from them: pictograms, signal word and hazard statement text. It also checks when a
 * switch out of advanced mode is refused, and which elements the competent authority rejects. Each
 * test opens its own GhsTestDb in a using block, so that database is disposed when the test ends.
 */
using System.Linq;
using oblavia.Ghs.Core;
using Xunit;

namespace oblavia.Tests.Ghs
{
	/// <summary>
	/// The GHS rules a simple-mode label follows, and the checks on switching modes and on the
	/// competent authority.
	/// </summary>
	// Windows Forms under Mono is not safe to drive from parallel threads: these run one at a time.
	[Collection("Ghs")]
	public class GhsLabelRulesTests
	{
		/// <summary>
		/// Makes an English label and assigns its categories through the setter; every assertion
		/// below reads the symbols, signal word or statements the label holds after this
		/// assignment.
		/// </summary>
		private static GhsLabel Simple(GhsTestDb t, params GhsHazardCategory[] categories)
		{
			GhsLabel label = new GhsLabel(t.English);
			label.HazardCategories = categories.ToList();
			return label;
		}

		[Fact]
		public void ExclamationMarkGivesWayToSkullAndToCorrosionForIrritationOnly()
		{
			using (GhsTestDb t = new GhsTestDb())
			{
				// Dermal category 3 brings the skull; oral category 4 would bring the exclamation
				// mark, but beside the skull it is dropped, so only one symbol remains.
				GhsLabel skull = Simple(t, t.Category("AcuteToxDermal", "Category 3"), t.Category("AcuteToxOral", "Category 4"));
				Assert.Equal(new[] { "Skull and crossbones" }, skull.HazardSymbols.Select(s => s.Name));

				// Eye irritation 2A is an irritation, so its exclamation mark yields to corrosion.
				GhsLabel irritation = Simple(t, t.Category("MetCorr", "Category 1"), t.Category("EyeDamIrrit", "Category 2A"));
				Assert.Equal(new[] { "Corrosion" }, irritation.HazardSymbols.Select(s => s.Name));

				// Oral toxicity category 4 is not an irritation, so its exclamation mark stays
				// beside corrosion.
				GhsLabel harmful = Simple(t, t.Category("MetCorr", "Category 1"), t.Category("AcuteToxOral", "Category 4"));
				Assert.Equal(new[] { "Corrosion", "Exclamation mark" }, harmful.HazardSymbols.Select(s => s.Name));

				// The respiratory sensitizer's health hazard symbol displaces the skin
				// sensitizer's exclamation mark.
				GhsLabel sensitizer = Simple(t, t.Category("RespSens", "Category 1"), t.Category("SkinSens", "Category 1"));
				Assert.Equal(new[] { "Health hazard" }, sensitizer.HazardSymbols.Select(s => s.Name));
			}
		}

		[Fact]
		public void DangerOutranksWarningAndSomeCategoriesHaveNoPictogram()
		{
			using (GhsTestDb t = new GhsTestDb())
			{
				// Eye damage category 1 carries Danger and the flammable liquid category 3 carries
				// Warning; the label takes Danger.
				Assert.Equal("Danger", Simple(t, t.Category("FlamLiq", "Category 3"), t.Category("EyeDamIrrit", "Category 1")).SignalWord.SignalWord);
				Assert.Equal("Warning", Simple(t, t.Category("FlamLiq", "Category 3")).SignalWord.SignalWord);
				GhsLabel cat5 = Simple(t, t.Category("AcuteToxOral", "Category 5"));
				Assert.Empty(cat5.HazardSymbols);
				// With no categories at all there is no signal word, not an empty one.
				Assert.Null(Simple(t).SignalWord);
			}
		}

		[Fact]
		public void CategoriesChangedKeepEnteredPlaceholderValues()
		{
			using (GhsTestDb t = new GhsTestDb())
			{
				GhsLabel label = Simple(t, t.Category("STOTSE", "Category 1"));
				// The statement's two placeholders are filled with angle-bracketed values; after
				// the categories are reassigned, the expected text shows those values kept and the
				// new flammable statement placed first.
				label.HazardStatements[0].StatementData = "<liver><by ingestion>";
				label.HazardCategories = new[] { t.Category("STOTSE", "Category 1"), t.Category("FlamLiq", "Category 2") }.ToList();
				Assert.Equal("Highly flammable liquid and vapour. Causes damage to organs liver by ingestion.", label.HazardStatement);
			}
		}

		[Fact]
		public void LeavingAdvancedNeedsOneCategoryPerStatementAndPerClass()
		{
			using (GhsTestDb t = new GhsTestDb())
			{
				// Methanol is stored as an advanced label; leaving advanced mode succeeds because
				// its statements map onto five distinct categories.
				GhsLabel methanol = t.Db.GetGhsLabel(t.ProductId("Methanol"), t.English);
				Assert.True(methanol.SetAdvanced(false, t.Db));
				Assert.False(methanol.Advanced);
				Assert.Equal(5, methanol.HazardCategories.Count);
				Assert.Equal(new[] { "Flame", "Skull and crossbones", "Health hazard" }, methanol.HazardSymbols.Select(s => s.Name));
				Assert.Contains("optic nerve", methanol.HazardStatement);

				GhsLabel corrosive = new GhsLabel(t.English);
				corrosive.SetAdvanced(true, t.Db);
				// The label is made advanced before the statement is added straight to its list,
				// with no category behind it.
				corrosive.HazardStatements.Add(t.Db.GetHazardStatements(t.English).Single(h => h.Code == "H314"));
				// H314 belongs to skin corrosion categories 1A and 1B.
				Assert.False(corrosive.SetAdvanced(false, t.Db));
				Assert.True(corrosive.Advanced);

				GhsLabel twoFlammable = new GhsLabel(t.English);
				twoFlammable.SetAdvanced(true, t.Db);
				// H225 and H226 both belong to flammable liquids, so leaving advanced mode would
				// need two categories of one class and is refused.
				foreach (string code in new[] { "H225", "H226" })
				{
					twoFlammable.HazardStatements.Add(t.Db.GetHazardStatements(t.English).Single(h => h.Code == code));
				}
				Assert.False(twoFlammable.SetAdvanced(false, t.Db));
			}
		}

		[Fact]
		public void ElementsTheAuthorityHasNotAdoptedMakeTheLabelInvalid()
		{
			using (GhsTestDb t = new GhsTestDb())
			{
				// Of these two classes, only acute aquatic hazard is missing from the test
				// database's authority, so one class, one statement and one symbol are reported.
				GhsLabel label = Simple(t, t.Category("FlamLiq", "Category 2"), t.Category("AquaticAcute", "Category 1"));
				object[] invalid = label.GetInvalidObjects(t.Db.CompetentAuthority);

				Assert.False(label.IsValid(t.Db.CompetentAuthority));
				Assert.Equal("AquaticAcute", invalid.OfType<GhsHazardClass>().Single().Code);
				Assert.Equal("H400", invalid.OfType<GhsHazardStatement>().Single().Code);
				Assert.Equal("Environment", invalid.OfType<GhsHazardSymbol>().Single().Name);
			}
		}
	}
}

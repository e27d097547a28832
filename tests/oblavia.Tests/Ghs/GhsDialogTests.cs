/*
 * Drives the GHS editing forms without a modal loop. Each test opens a GhsTestDb, builds a form
 * from a label or the database, calls Show, and works its controls found by name. It then reads
 * the form's result properties, often copying them into the label to check the derived text.
 * Find<T> searches every level beneath a parent. DialogDriver answers the one message box a test
 * expects.
 */
using System.Linq;
using System.Windows.Forms;
using oblavia.Ghs.Core;
using Xunit;

namespace oblavia.Tests.Ghs
{
	/// <summary>
	/// The GHS editing dialogs, shown without a modal loop and driven through their controls.
	/// </summary>
	// Windows Forms under Mono is not safe to drive from parallel threads: these run one at a time.
	[Collection("Ghs")]
	public class GhsDialogTests
	{
		private static T Find<T>(Control parent, string name) where T : Control
		{
			// Single throws unless exactly one control with that name exists anywhere below the
			// parent.
			return (T)parent.Controls.Find(name, true).Single();
		}

		[Fact]
		public void HazardStatementPlaceholdersAreFilledInTheDialog()
		{
			using (GhsTestDb t = new GhsTestDb())
			{
				GhsLabel label = t.Db.GetGhsLabel(t.ProductId("Methanol"), t.English);
				using (frmGhsHazardStatements form = new frmGhsHazardStatements(label, t.Db))
				{
					form.Show();
					ListView list = Find<ListView>(form, "lvHazardStatements");
					// H370 starts ticked because the stored Methanol label carries it.
					Assert.True(list.Items.Cast<ListViewItem>().Single(i => i.Text == "H370").Checked);
					// Unticking removes a statement; ticking adds one.
					list.Items.Cast<ListViewItem>().Single(i => i.Text == "H311").Checked = false;
					list.Items.Cast<ListViewItem>().Single(i => i.Text == "H351").Checked = true;

					TableLayoutPanel panels = Find<TableLayoutPanel>(form, "tlpHazardStatements");
					// Each row panel carries its statement in Tag, so rows are found by code
					// rather than by position.
					Control h351 = panels.Controls.Cast<Control>().Single(p => ((GhsHazardStatement)p.Tag).Code == "H351");
					h351.Controls.OfType<TextBox>().Single().Text = "by inhalation";
					Control h370 = panels.Controls.Cast<Control>().Single(p => ((GhsHazardStatement)p.Tag).Code == "H370");
					// H370 has two placeholders: the organs come filled from the label, the route
					// is empty.
					Assert.Equal(new[] { "optic nerve, central nervous system", "" }, h370.Controls.OfType<TextBox>().Select(b => b.Text));
					// OK writes the box texts into the statements that HazardStatements then
					// returns.
					Find<Button>(form, "btnOK").PerformClick();

					label.HazardStatements = form.HazardStatements;
					Assert.DoesNotContain(label.HazardStatements, h => h.Code == "H311");
					// The text typed into H351's box replaces its placeholder in the composed
					// statement.
					Assert.Contains("Suspected of causing cancer by inhalation.", label.HazardStatement);
					Assert.Contains("Causes damage to organs optic nerve, central nervous system.", label.HazardStatement);
				}
			}
		}

		[Fact]
		public void EmptyPlaceholderAndRemovedStatementKeepTheOthersInPlace()
		{
			using (GhsTestDb t = new GhsTestDb())
			{
				GhsLabel label = t.Db.GetGhsLabel(t.ProductId("Methanol"), t.English);
				using (frmGhsHazardStatements form = new frmGhsHazardStatements(label, t.Db))
				{
					form.Show();
					// Unticking the first of five statements moves each one after it up a row.
					Find<ListView>(form, "lvHazardStatements").Items.Cast<ListViewItem>().Single(i => i.Text == "H225").Checked = false;
					TableLayoutPanel panels = Find<TableLayoutPanel>(form, "tlpHazardStatements");
					// With H225 gone, the four rows left close up to rows 0 to 3 and RowCount
					// shrinks to match.
					Assert.Equal(new[] { 0, 1, 2, 3 }, panels.Controls.Cast<Control>().Select(c => panels.GetRow(c)).OrderBy(r => r));
					Assert.Equal(4, panels.RowCount);

					// The organs are left empty, the route filled in.
					Control h370 = panels.Controls.Cast<Control>().Single(p => ((GhsHazardStatement)p.Tag).Code == "H370");
					// The first box is the organs placeholder and the last is the route.
					h370.Controls.OfType<TextBox>().First().Text = "";
					h370.Controls.OfType<TextBox>().Last().Text = "by inhalation";
					Find<Button>(form, "btnOK").PerformClick();
					label.HazardStatements = form.HazardStatements;
				}
				// Reopened from the saved label, the empty organs box stays empty and the route
				// stays in the second box, so the values do not shift.
				using (frmGhsHazardStatements again = new frmGhsHazardStatements(label, t.Db))
				{
					Control h370 = Find<TableLayoutPanel>(again, "tlpHazardStatements").Controls.Cast<Control>().Single(p => ((GhsHazardStatement)p.Tag).Code == "H370");
					Assert.Equal(new[] { "", "by inhalation" }, h370.Controls.OfType<TextBox>().Select(b => b.Text));
				}
			}
		}

		[Fact]
		public void PrecautionaryStatementsAreAppendedFromTheList()
		{
			using (GhsTestDb t = new GhsTestDb())
			{
				using (frmPrecautionaryStatements form = new frmPrecautionaryStatements(t.English, t.Db))
				{
					form.Show();
					form.PrecautionaryStatements = "Keep cool. ";
					DataGridView grid = Find<DataGridView>(form, "dgvStatements");
					grid.ClearSelection();
					// Only P233 is selected, so one statement is added.
					grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Code"].Value == "P233").Selected = true;
					Find<Button>(form, "btnAddStatement").PerformClick();
					// The statement is appended after the existing text, with a trailing space.
					Assert.Equal("Keep cool. Keep container tightly closed. ", form.PrecautionaryStatements);
				}
			}
		}

		[Fact]
		public void PictogramsAreAddedUpToTheMaximum()
		{
			using (GhsTestDb t = new GhsTestDb())
			{
				GhsLabel label = t.Db.GetGhsLabel(t.ProductId("Acetone"), t.English);
				using (frmGhsHazardSymbols form = new frmGhsHazardSymbols(label.HazardSymbols, t.Db))
				{
					// Acetone already has two pictograms (Flame, Exclamation mark), and 7 remain
					// available. Adding two more would make 4, over the limit of 3.
					form.MaximumSymbols = 3;
					form.Show();
					ListView available = Find<ListView>(form, "lvAvailable");
					Assert.Equal(7, available.Items.Count);
					foreach (string name in new[] { "Corrosion", "Health hazard" })
					{
						available.Items[name].Selected = true;
					}
					// The add button sits in a ToolStrip inside a TableLayoutPanel, so
					// Controls.Find cannot reach it and the items are searched directly.
					ToolStripItem add = form.Controls.OfType<TableLayoutPanel>().SelectMany(p => p.Controls.OfType<ToolStrip>()).SelectMany(s => s.Items.Cast<ToolStripItem>()).Single(i => i.Name == "tsbtnAddSelected");
					// Exactly one message box is expected for the refused excess, answered OK. The
					// count is capped at 3 and the existing pair stay first.
					using (DialogDriver answers = DialogDriver.MessageBoxes(DialogResult.OK))
					{
						add.PerformClick();
						Assert.Single(answers.Answered);
					}
					Assert.Equal(3, form.SelectedHazardSymbols.Count);
					Assert.Equal(new[] { "Flame", "Exclamation mark" }, form.SelectedHazardSymbols.Take(2).Select(s => s.Name));
				}
			}
		}

		[Fact]
		public void HazardCategoriesAreOnePerClassAndWithinThePictogramLimit()
		{
			using (GhsTestDb t = new GhsTestDb())
			{
				GhsLabel label = t.Db.GetGhsLabel(t.ProductId("Acetone"), t.English);
				using (frmGhsHazardCategories form = new frmGhsHazardCategories(label, t.Db))
				{
					// Acetone's two pictograms already fill this limit of 2.
					form.MaximumSymbols = 2;
					form.Show();
					ListView list = Find<ListView>(form, "lvCategories");
					ListViewItem Item(string cls, string name) => list.Items.Cast<ListViewItem>().Single(i => ((GhsHazardCategory)i.Tag).Class.Code == cls && ((GhsHazardCategory)i.Tag).Name == name);

					// A third pictogram (health hazard) is refused.
					Item("Carc", "Category 2").Checked = true;
					Assert.False(Item("Carc", "Category 2").Checked);
					// Another category of a ticked class replaces it.
					Item("FlamLiq", "Category 3").Checked = true;
					Assert.False(Item("FlamLiq", "Category 2").Checked);

					label.HazardCategories = form.HazardCategories;
					// The switch turns H225 into H226 and lowers the signal word from Danger to
					// Warning.
					Assert.Equal(new[] { "H226", "H319", "H336" }, label.HazardStatements.Select(h => h.Code));
					Assert.Equal("Warning", label.SignalWord.SignalWord);
				}
			}
		}

		[Fact]
		public void SupplierDialogAddsASupplierAndRefusesABlankName()
		{
			using (GhsTestDb t = new GhsTestDb())
			{
				using (frmSupplierInfo form = new frmSupplierInfo(t.Db, t.Db.GetSuppliers()))
				{
					form.Show();
					form.SelectedSupplier = form.Suppliers[0];
					Find<Button>(form, "btnNew").PerformClick();
					// A new entry with a blank name is refused and returns false.
					Assert.False(form.SaveSupplier());
					// The first text box in tlpFields takes the name.
					form.Controls.Find("tlpFields", true).Single().Controls.OfType<TextBox>().First().Text = "Acme Solvents";
					Assert.True(form.SaveSupplier());

					Assert.Equal("Acme Solvents", form.SelectedSupplier.Name);
					// The original supplier plus the new one. The database must hold the same id
					// the form selected.
					Assert.Equal(2, form.Suppliers.Count);
					Assert.Contains(t.Db.GetSuppliers(), s => s.Name == "Acme Solvents" && s.Id == form.SelectedSupplier.Id);
				}
			}
		}

		[Fact]
		public void CustomPrintMovesProductsBetweenTheLists()
		{
			using (GhsTestDb t = new GhsTestDb())
			{
				using (frmGhsPrintCustom form = new frmGhsPrintCustom())
				{
					form.AvailableItems = t.Db.GetProducts();
					// DataTable.Clone copies the columns but no rows, so the selected list starts
					// empty.
					form.SelectedItems = form.AvailableItems.Clone();
					form.Show();
					ToolStripItem[] tools = form.Controls.Find("tsControls", true).OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().ToArray();
					DataGridView available = Find<DataGridView>(form, "dgvAvailable");
					available.ClearSelection();
					// Row 1 of the available list is Methanol. Adding it moves it, leaving one
					// available row.
					available.Rows[1].Selected = true;
					tools.Single(i => i.Name == "tsbtnAddSelected").PerformClick();
					Assert.Equal(new[] { "Methanol" }, form.SelectedItems.Rows.Cast<System.Data.DataRow>().Select(r => (string)r["ProductName"]));
					Assert.Equal(1, form.AvailableItems.Rows.Count);

					tools.Single(i => i.Name == "tsbtnAddAll").PerformClick();
					Assert.Equal(2, form.SelectedItems.Rows.Count);
					// Remove all empties the selected list again.
					tools.Single(i => i.Name == "tsbtnRemoveAll").PerformClick();
					Assert.Equal(0, form.SelectedItems.Rows.Count);
				}
			}
		}
	}
}

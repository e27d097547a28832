using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using cPanel = EditModule.cPanel;
using oblavia.Ghs.Core;
using oblavia.Ghs.Osha;
using oblavia.Ghs.Osha.Properties;
using Xunit;

namespace oblavia.Tests.Ghs
{
	/// <summary>
	/// The GHS module as the host drives it, on a copy of the shipped data.
	/// </summary>
	public class GhsModuleTests
	{
		private static MainControl Load(GhsTestDb t)
		{
			Settings.Default.DatabaseFile = t.FileName;
			MainControl mc = MainControl.Load(new string[0]);
			mc.MainForm.Show();
			return mc;
		}

		private static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true).Single();
		}

		private static ToolStripItem Tool(Form form, string name)
		{
			return form.Controls.OfType<ToolStrip>().SelectMany(ts => ts.Items.Find(name, true)).Single();
		}

		/// <summary>The layout shown in the form.</summary>
		private static cPanel ViewLabel(Form form)
		{
			return Find<PictureBox>(form, "pbLabel").Controls.OfType<cPanel>().Single();
		}

		[Fact]
		public void BrowsesTheProductsInNameOrder()
		{
			using (GhsTestDb t = new GhsTestDb())
			{
				MainControl mc = Load(t);
				try
				{
					Assert.Contains("ghs", mc.ModuleName.ToLower());
					Assert.Equal(2, mc.RecordTotal);
					Assert.Equal("Acetone", mc.RecordName);
					Assert.Equal("DANGER", ViewLabel(mc.MainForm).Controls["SignalWord"].Text);
					mc.GoToNextRecord();
					Assert.Equal("Methanol", mc.RecordName);
					mc.GoToNextRecord();
					Assert.Equal(1, mc.RecordNumber);
					mc.GoToFirstRecord();
					Assert.Equal("Acetone", mc.RecordName);
				}
				finally
				{
					mc.MainForm.Dispose();
				}
			}
		}

		[Fact]
		public void SearchFiltersByPrefixAndClearingShowsAll()
		{
			using (GhsTestDb t = new GhsTestDb())
			{
				MainControl mc = Load(t);
				try
				{
					Assert.Equal(new[] { "Methanol" }, mc.SearchDatabase("Meth", mc.SearchTypes[0]));
					Assert.Equal("Methanol", mc.RecordName);
					Assert.Equal(1, mc.RecordTotal);
					Assert.Equal(new[] { "67-64-1" }, mc.SearchDatabase("67-64", "CAS Number"));
					Assert.Equal("Acetone", mc.RecordName);
					Assert.Empty(mc.SearchDatabase("O'Brien", "Product Name"));
					mc.ClearSearchResults();
					Assert.Equal(2, mc.RecordTotal);
				}
				finally
				{
					mc.MainForm.Dispose();
				}
			}
		}

		[Fact]
		public void ChoosingAStylePicksTheVariantForThePictogramCount()
		{
			using (GhsTestDb t = new GhsTestDb())
			{
				MainControl mc = Load(t);
				try
				{
					ToolStripDropDownButton styles = (ToolStripDropDownButton)Tool(mc.MainForm, "tsddbtnStyle");
					Assert.Equal("OSHA-4x6", styles.Text);
					Assert.Equal("OSHA-4x6-2.dlpx", ViewLabel(mc.MainForm).Name);

					styles.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "OSHA-3x5").PerformClick();
					Assert.Equal("OSHA-3x5", styles.Text);
					Assert.Equal("OSHA-3x5-2.dlpx", ViewLabel(mc.MainForm).Name);

					// Methanol has three pictograms.
					mc.GoToNextRecord();
					Assert.Equal("OSHA-3x5-3.dlpx", ViewLabel(mc.MainForm).Name);
				}
				finally
				{
					mc.MainForm.Dispose();
				}
			}
		}
	}
}

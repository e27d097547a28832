using System;
using System.Linq;
using System.Windows.Forms;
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
					mc.GoToNextRecord();
					Assert.Equal("Methanol", mc.RecordName);
					mc.GoToFirstRecord();
					Assert.Equal(0, mc.RecordNumber);
				}
				finally
				{
					mc.MainForm.Dispose();
				}
			}
		}
	}
}

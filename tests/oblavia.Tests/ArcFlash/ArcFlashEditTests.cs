using oblavia.ArcFlash;
using Xunit;

namespace oblavia.Tests.ArcFlash
{
    // Found trying the program: Record > Edit then Save turned every AC record into DC.
    [Collection("ArcFlash")]
    public class ArcFlashEditTests
    {
        [Fact]
        public void EditingARecordKeepsItsAcVoltage()
        {
            using (AflTestDb db = new AflTestDb(new object[] { "A-1", "North", 0 }))
            {
                mcArcFlash mc = db.Open();
                Assert.True(mc.SetMode(DisplayMode.Edit));
                Assert.True(mc.SaveRecord());
                mc.SetMode(DisplayMode.Display);
                Assert.Equal(1L, db.Scalar("SELECT is_ac FROM equipment WHERE equipmentid = 'A-1'"));
            }
        }
    }
}

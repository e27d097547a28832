using System;
using System.Drawing;
using System.Windows.Forms;
using oblavia.ArcFlash;
using Xunit;

namespace oblavia.Tests.ArcFlash
{
    // Found trying the program: closing Record > PPE... while a record is shown changed the label.
    [Collection("ArcFlash")]
    public class ArcFlashPpeDialogTests
    {
        static void ClosePpeDialog()
        {
            Dialogs.Answer(() => Priv.Call(mcAfl.m_Form, "tsbPPE_Click", null, EventArgs.Empty), f => DialogResult.OK);
        }

        [Fact]
        public void AnAcRecordStaysAcAfterThePpeDialog()
        {
            using (AflTestDb db = new AflTestDb(new object[] { "A-1", "North", 0 }))
            {
                mcArcFlash mc = db.Open();
                // Record > New, then back to the record without saving it (the new one starts at DC).
                Assert.True(mc.SetMode(DisplayMode.New));
                Assert.True(Dialogs.Answer(() => mc.SetMode(DisplayMode.Display), f => DialogResult.No));
                Label shock = Priv.Get<Label>(mcAfl.m_Form, "lblVacShock");
                string shown = shock.Text;
                Assert.Contains("VAC", shown);
                ClosePpeDialog();
                Assert.Equal(shown, shock.Text);
            }
        }

        [Fact]
        public void TheShownPpeListKeepsItsDisplayBackgroundAfterThePpeDialog()
        {
            using (AflTestDb db = new AflTestDb(new object[] { "A-1", "North", 0 }))
            {
                db.Open();
                ListView ppe = Priv.Get<ListView>(mcAfl.m_Form, "listViewPPE");
                // Mono greys the text of the disabled list; it needs the dark background to be read.
                Color shown = ppe.BackColor;
                Assert.Equal(Color.DarkGray, shown);
                ClosePpeDialog();
                Assert.Equal(shown, ppe.BackColor);
            }
        }
    }
}

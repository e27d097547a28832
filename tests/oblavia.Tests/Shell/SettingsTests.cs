/*
 * Drives the settings dialog through its private controls and its OK handler. It then reloads the
 * shell and core settings from storage to check that the flipped values were saved, and checks
 * that an added module tab was told to accept its settings. The original values are read first and
 * saved back in finally.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using oblavia.DraleZo;
using Xunit;

namespace oblavia.Tests.Shell
{
    // The tests that save the program's settings run one at a time (the settings file is shared).
    [Collection("Shell settings")]
    public class SettingsTests
    {
        private class Module : FakeMainControl { }

        /// <summary>
        /// A tab that records whether the dialog called AcceptSettings on it.
        /// </summary>
        private class ModuleTab : UserControl, IAcceptSettings
        {
            public bool Accepted;
            public void AcceptSettings() { Accepted = true; }
        }

        [Fact]
        public void SettingsDialogSavesWhatIsReadBack()
        {
            DraleZo.Properties.Settings shell = DraleZo.Properties.Settings.Default;
            oblavia.Properties.Settings core = oblavia.Properties.Settings.Default;
            // Reads the originals before any change, so each check can expect the opposite value.
            bool splash = shell.showSplash, color = core.PrintFullColor;
            try
            {
                // The module's DefaultFont names no installed font, and the dialog must still open
                // and accept.
                Module mc = new Module { DefaultFont = "No Such Font" };
                ModuleTab tab = new ModuleTab();
                using (frmSettings dlg = new frmSettings(mc, null))
                {
                    dlg.AddSettingsTab(tab);
                    ((CheckBox)Field(dlg, "cbSplash")).Checked = !splash;
                    ((RadioButton)Field(dlg, "rbColorLabels")).Checked = !color;
                    ((RadioButton)Field(dlg, "rbMonochromeLabels")).Checked = color;
                    // The OK handler is private and the dialog is never shown, so the handler is
                    // invoked directly through reflection.
                    typeof(frmSettings).GetMethod("btnOK_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(dlg, new object[] { dlg, EventArgs.Empty });
                    Assert.Equal(DialogResult.OK, dlg.DialogResult);
                }
                Assert.True(tab.Accepted);

                // Reload discards the values held in memory and reads the stored ones. The asserts
                // that follow therefore prove the values were saved, not merely set.
                shell.Reload();
                core.Reload();
                Assert.Equal(!splash, shell.showSplash);
                Assert.Equal(!color, core.PrintFullColor);
            }
            finally
            {
                shell.showSplash = splash;
                core.PrintFullColor = color;
                shell.SaveMono();
                core.SaveMono();
            }
        }

        /// <summary>
        /// Reads a private instance field by name. A wrong name makes GetField return null, which
        /// throws on GetValue.
        /// </summary>
        private static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }
    }
}

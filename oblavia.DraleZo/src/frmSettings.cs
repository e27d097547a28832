/*
 * Fills the settings dialog from two application settings stores and the main control. On OK, each
 * control is compared with its stored value, and only the values that differ are written back and
 * saved. Turning analytics on or off also updates the analytics library's live state. A module can
 * append its own settings tab through AddSettingsTab; on OK, that control is given a chance to
 * accept its settings after the built-in ones are handled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using oblavia.Printing;
using GoogleAnalytics;

namespace oblavia.DraleZo
{
    public partial class frmSettings : Form
    {
        /// <summary>
        /// Supplies the current default font name when the dialog opens and receives the new name
        /// on OK.
        /// </summary>
        private IMainControl mc;
        private frmPrinting frmP;
        private Control m_ModuleSettings;

        public frmSettings(IMainControl mc, frmPrinting fp)
        {
            InitializeComponent();

            this.mc = mc;
            this.frmP = fp;
            this.cbSplash.Checked = DraleZo.Properties.Settings.Default.showSplash;
            // The inner assignment sets the color option from the stored flag, and its result,
            // negated, sets the monochrome option, so exactly one radio button ends up checked.
            this.rbMonochromeLabels.Checked = !(this.rbColorLabels.Checked = oblavia.Properties.Settings.Default.PrintFullColor);

            foreach (FontFamily family in FontFamily.Families)
            {
                this.lbFonts.Items.Add(family.Name);
            }
            // IndexOf returns -1 when the main control's font is not among the installed families,
            // which leaves the list with no selection and the preview unchanged.
            this.lbFonts.SelectedIndex = this.lbFonts.Items.IndexOf(mc.DefaultFont);

            this.cbDefaultUnit.DataSource = MeasurementUnit.GetStandardUnits();
            if (oblavia.Properties.Settings.Default.defaultUnit != null)
            {
                // Units are matched by Name, not by instance; if no name matches, the loop leaves
                // the combo box selection as it is.
                foreach (MeasurementUnit unit in this.cbDefaultUnit.Items)
                {
                    if (string.Equals(unit.Name, oblavia.Properties.Settings.Default.defaultUnit.Name))
                    {
                        this.cbDefaultUnit.SelectedItem = unit;
                        break;
                    }
                }
            }
            else
            {
                // With no stored unit, the first standard unit becomes the default. It is held in
                // memory here and written only by a later SaveMono call.
                this.cbDefaultUnit.SelectedIndex = 0;
                oblavia.Properties.Settings.Default.defaultUnit = (MeasurementUnit)this.cbDefaultUnit.SelectedItem;
            }

            this.chkAnalytics.Checked = oblavia.Properties.Settings.Default.AnalyticsEnabled;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.cbSplash.Checked != DraleZo.Properties.Settings.Default.showSplash)
            {
                DraleZo.Properties.Settings.Default.showSplash = this.cbSplash.Checked;
                DraleZo.Properties.Settings.Default.SaveMono();
            }
            if (this.rbColorLabels.Checked != oblavia.Properties.Settings.Default.PrintFullColor)
            {
                oblavia.Properties.Settings.Default.PrintFullColor = this.rbColorLabels.Checked;
                oblavia.Properties.Settings.Default.SaveMono();
            }
            // Checking the index first keeps SelectedItem from being null when ToString is called.
            if (this.lbFonts.SelectedIndex != -1 && this.lbFonts.SelectedItem.ToString() != this.mc.DefaultFont)
            {
                this.mc.DefaultFont = this.lbFonts.SelectedItem.ToString();
            }
            if (this.cbDefaultUnit.SelectedIndex != -1 && this.cbDefaultUnit.SelectedItem as MeasurementUnit != oblavia.Properties.Settings.Default.defaultUnit)
            {
                oblavia.Properties.Settings.Default.defaultUnit = (MeasurementUnit)this.cbDefaultUnit.SelectedItem;
                oblavia.Properties.Settings.Default.SaveMono();
            }
            if (chkAnalytics.Checked != oblavia.Properties.Settings.Default.AnalyticsEnabled)
            {
                // A random client id is created only when the stored id equals Guid.Empty, so an
                // existing id survives later toggles.
                if (oblavia.Properties.Settings.Default.AnalyticsClientId == Guid.Empty)
                {
                    AbstractHit.DefaultClientId = oblavia.Properties.Settings.Default.AnalyticsClientId = Guid.NewGuid();
                }
                // The chained assignment keeps the library flag and the stored setting equal.
                AbstractHit.Enabled = oblavia.Properties.Settings.Default.AnalyticsEnabled = chkAnalytics.Checked;
                oblavia.Properties.Settings.Default.SaveMono();
            }
            // Only the control from the most recent AddSettingsTab call is asked to accept its
            // settings.
            if ((this.m_ModuleSettings != null) && (this.m_ModuleSettings is IAcceptSettings))
            {
                (this.m_ModuleSettings as IAcceptSettings).AcceptSettings();
            }
            // When the form is shown with ShowDialog, setting DialogResult closes it.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Tries the regular style first and falls back to italic for families that reject it; if
        /// both attempts throw, the preview keeps its current font.
        /// </summary>
        private void lbFonts_SelectedIndexChanged(object sender, EventArgs e)
        {
            Font fnt = this.lblPreview.Font;

            try
            {
                fnt = new Font(this.lbFonts.SelectedItem.ToString(), this.lblPreview.Font.Size);
            }
            catch
            {
                try
                {
                    fnt = new Font(this.lbFonts.SelectedItem.ToString(), this.lblPreview.Font.Size, FontStyle.Italic);
                }
                catch { }
            }

            this.lblPreview.Font = fnt;
            // Shows the name of the font actually created, so the text stays on the previous
            // font's name when both attempts fail.
            this.lblPreview.Text = fnt.Name;
        }

        public void AddSettingsTab(Control settings)
        {
            TabPage tab = new TabPage("Module settings");
            tab.UseVisualStyleBackColor = true;
            // The tab is added after the built-in tabs and fills the page.
            tab.Controls.Add(settings);
            settings.Dock = DockStyle.Fill;
            this.m_ModuleSettings = settings;
            this.tcSettings.TabPages.Add(tab);
        }

        private void cbDefaultUnit_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void rtbDisclaimer_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(e.LinkText);
        }
    }
}

/*
 * Loads designer preferences from application settings into this control's check boxes and radio
 * buttons on construction; AcceptSettings copies them back both to the stored settings and to the
 * designer form it was given, then saves them. The ruler-highlight box is enabled only while the
 * rulers box is checked, both at load and on every toggle.
 */
using System;
using System.Windows.Forms;
using oblavia;

namespace EditModule
{
    public partial class LabelDesignerSettings : UserControl, IAcceptSettings
    {
        private frmLabelDesigner m_LdForm;
        
        public LabelDesignerSettings(frmLabelDesigner ldForm)
        {
            InitializeComponent();
            m_LdForm = ldForm;
            rbClickDragAdd.Checked = Properties.Settings.Default.UseClickDragAdd;
            // One stored boolean drives both radio buttons, so pick-add is always its inverse.
            rbClickPickAdd.Checked = !Properties.Settings.Default.UseClickDragAdd;
            chkShowCursorPos.Checked = Properties.Settings.Default.ShowCursorPos;
            chkShowObjPos.Checked = Properties.Settings.Default.ShowRulerArtifactPos;
            chkShowObjSize.Checked = Properties.Settings.Default.ShowRulerArtifactSize;
            // The chained assignment sets the rulers box and makes the highlight box's Enabled
            // follow that same value.
            chkShowRulerHighlighting.Enabled = chkShowRulers.Checked = Properties.Settings.Default.ShowRulers;
            chkShowRulerHighlighting.Checked = Properties.Settings.Default.ShowRulerHighlight;
            chkPrintBackgroundImage.Checked = Properties.Settings.Default.PrintBackgroundImage;
        }

        public void AcceptSettings()
        {
            m_LdForm.UseClickDragAdd = Properties.Settings.Default.UseClickDragAdd = rbClickDragAdd.Checked;
            m_LdForm.ShowCursorPos = Properties.Settings.Default.ShowCursorPos = chkShowCursorPos.Checked;
            m_LdForm.ShowObjectPos = Properties.Settings.Default.ShowRulerArtifactPos = chkShowObjPos.Checked;
            m_LdForm.ShowObjectSize = Properties.Settings.Default.ShowRulerArtifactSize = chkShowObjSize.Checked;
            m_LdForm.ShowRulerHighlights = Properties.Settings.Default.ShowRulerHighlight = chkShowRulerHighlighting.Checked;
            m_LdForm.ShowRulers = Properties.Settings.Default.ShowRulers = chkShowRulers.Checked;
            // This one is only stored in settings and is not pushed to the designer form.
            Properties.Settings.Default.PrintBackgroundImage = chkPrintBackgroundImage.Checked;
            // Under Mono, saving goes through the extension helper instead of Save.
            if (MonoSupport.IsRunningOnMono)
            {
                ApplicationSettingsBaseExtensions.SaveMono(Properties.Settings.Default);
            }
            else
            {
                Properties.Settings.Default.Save();
            }
        }

        private void chkShowRulers_CheckedChanged(object sender, EventArgs e)
        {
            chkShowRulerHighlighting.Enabled = chkShowRulers.Checked;
        }
    }
}

using System;
using System.Configuration;
using System.Reflection;
using oblavia;
using oblavia.PipeMarking.Properties;

namespace oblavia.PipeMarking
{
    /// <summary>
    /// The shell's handle on the Pipe Marking module. The shell makes it through Load, and every
    /// command is passed through to the embedded frmMain (PipeMainControl).
    /// </summary>
    public class MainControl : PipeMainControl<frmMain>
    {
        #region Constructor/Load
        /// <summary>
        /// Reads the icon and the module name from the assembly's resources.
        /// </summary>
        private MainControl()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            m_ModuleIcon = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream("oblavia.PipeMarking.Resources.pipe-marking-icon-64x64.png"));
            // A missing resource set throws here, and the assembly name is used as the module name
            // instead.
            try
            {
                m_ModuleName = Resources.modulename;
            }
            catch
            {
                m_ModuleName = assembly.GetName().Name;
            }
        }

        /// <summary>
        /// The constructor is private, so this is the only way to get an instance. The form is
        /// built after the control so it can be handed the finished instance.
        /// </summary>
        public static MainControl Load(string[] args)
        {
            MainControl temp = new MainControl();
            temp.m_Form = new frmMain(temp, args);
            return temp;
        }
        #endregion Constructor/Load

        /// <summary>
        /// The module's settings.
        /// </summary>
        protected override ApplicationSettingsBase ModuleSettings
        {
            get
            {
                return Settings.Default;
            }
        }
    }
}

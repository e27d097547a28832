using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using oblavia;
using oblavia.AmmoniaPipeMarking.Properties;

namespace oblavia.AmmoniaPipeMarking
{
    /// <summary>
    /// The shell's handle on the Ammonia Pipe Marking module. The shell makes it through Load, and every
    /// command is passed through to the embedded frmMain (PipeMainControl).
    /// </summary>
    public class MainControl : oblavia.PipeMarking.PipeMainControl<frmMain>
    {
        #region Constructor/Load
        /// <summary>
        /// Reads the icon and the module name from the assembly's resources.
        /// </summary>
        private MainControl()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            m_ModuleIcon = System.Drawing.Image.FromStream(assembly.GetManifestResourceStream("oblavia.AmmoniaPipeMarking.Resources.ammonia-pipe-marking-icon-64x64.png"));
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

            // The starting component and marker lists ship beside the module and are copied into
            // the data folder the form reads them from, the first time only.
            CopyStartingList(assembly, "apm_comp.cfg");
            CopyStartingList(assembly, "apm_mark.cfg");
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
        /// Copies a list shipped beside the module assembly into PathSupport.DraleZoDataPath when
        /// it is not there yet. The user's edited lists are never overwritten.
        /// </summary>
        private static void CopyStartingList(Assembly assembly, string fileName)
        {
            string target = Path.Combine(PathSupport.DraleZoDataPath, fileName);
            string shipped = Path.Combine(Path.GetDirectoryName(assembly.Location), fileName);
            if (!File.Exists(target) && File.Exists(shipped))
            {
                File.Copy(shipped, target);
            }
        }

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

        /// <summary>
        /// The host's Open, Save and Save As commands are not offered.
        /// </summary>
        protected override bool OpensFiles
        {
            get
            {
                return false;
            }
        }
    }
}

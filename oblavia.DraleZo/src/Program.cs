using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace oblavia.DraleZo
{
    static class Program
    {
        /// <summary>
        /// The program's start: the main window picks and hosts a module. The arguments (a file
        /// to open) are handed to the module.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // modules, and the assemblies they bring, are found in the modules folder
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(ResolveFromModules);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain(args));
        }

        /// <summary>
        /// resolves an assembly the runtime did not find beside the program from the modules folder
        /// </summary>
        internal static Assembly ResolveFromModules(object sender, ResolveEventArgs e)
        {
            string file = Path.Combine(frmMain.ModulesPath, new AssemblyName(e.Name).Name + ".dll");
            return File.Exists(file) ? Assembly.LoadFrom(file) : null;
        }
    }
}

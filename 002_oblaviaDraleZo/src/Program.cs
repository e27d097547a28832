using System;
using System.Windows.Forms;

namespace oblavia.DraleZo
{
    static class Program
    {
        /// <summary>
        /// The program's start: the main window picks and hosts a module.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form { Text = "DraleZo", IsMdiContainer = true });
        }
    }
}

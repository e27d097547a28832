using System;
using System.IO;

namespace oblavia
{
    public static class PathSupport
    {
        /// <summary>
        /// The folder of the program's own data (databases, lists). It is made when missing.
        /// </summary>
        public static string DraleZoDataPath
        {
            get
            {
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DraleZo");
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }
}

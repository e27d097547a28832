using System;
using System.IO;
using oblavia;

namespace oblavia.Tests.Data
{
    /// <summary>
    /// Scratch files for the data tests, and the picked file a reader would get from its dialog.
    /// </summary>
    internal static class DataFiles
    {
        public static string NewPath(string extension)
        {
            string dir = Path.Combine(Path.GetTempPath(), "oblavia-data-tests");
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, Guid.NewGuid().ToString("N") + extension);
        }

        /// <summary>
        /// A file shipped beside the tests (Data/parts.xls, Data/parts.xlsx).
        /// </summary>
        public static string Shipped(string name)
        {
            return Path.Combine(Path.GetDirectoryName(new Uri(typeof(DataFiles).Assembly.CodeBase).LocalPath), "Data", name);
        }

        /// <summary>
        /// Sets the source a reader's PickDataSource dialog would set.
        /// </summary>
        public static T Picked<T>(T reader, string source) where T : cDataSource
        {
            typeof(cDataSource).GetProperty("DataSource").SetValue(reader, source);
            return reader;
        }
    }
}

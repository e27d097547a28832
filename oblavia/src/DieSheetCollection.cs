using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace oblavia
{
    /// <summary>
    /// The die sheet layouts frmPrintSheet offers. Each layout is one XML file (root element
    /// DieSheet, sizes in hundredths of an inch) in the DieSheets folder beside the program.
    /// </summary>
    public class DieSheetCollection : Collection<DieSheet>
    {
        /// <summary>
        /// The DieSheets folder beside the program.
        /// </summary>
        public static string DefaultFolder
        {
            get { return Path.Combine(Application.StartupPath, "DieSheets"); }
        }

        /// <summary>
        /// Loads the layouts shipped with the program.
        /// </summary>
        public static DieSheetCollection Load()
        {
            return Load(DefaultFolder);
        }

        /// <summary>
        /// Loads every *.xml layout in folder, in file name order. A missing folder gives an
        /// empty collection.
        /// </summary>
        public static DieSheetCollection Load(string folder)
        {
            DieSheetCollection sheets = new DieSheetCollection();
            if (!Directory.Exists(folder))
            {
                return sheets;
            }

            string[] files = Directory.GetFiles(folder, "*.xml");
            Array.Sort(files, StringComparer.OrdinalIgnoreCase);
            XmlSerializer serializer = new XmlSerializer(typeof(DieSheet));
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            foreach (string file in files)
            {
                using (XmlReader reader = XmlReader.Create(file, settings))
                {
                    sheets.Add((DieSheet)serializer.Deserialize(reader));
                }
            }
            return sheets;
        }
    }
}

#region Using Directives

using System;
using System.Collections.Generic;
using System.Diagnostics;

#endregion

namespace oblavia.DraleZo
{
    /// <summary>
    /// Printer auto-configuration: the supplies (formats, materials, ribbons) a printer's driver
    /// offers, and writing a chosen set as the printer's defaults. The driver options are read
    /// and written through CUPS (lpoptions, lpadmin): PageSize holds the formats, MediaType the
    /// materials, an option named like "Ribbon" the ribbons.
    /// </summary>
    public static class AutoConfig
    {
        #region Variables

        private const string FORMAT_OPTION = "PageSize";
        private const string MATERIAL_OPTION = "MediaType";
        private const string RIBBON_OPTION = "Ribbon";

        #endregion

        #region Properties

        /// <summary>format last set as default</summary>
        public static string FormatName { get; private set; }

        /// <summary>material last set as default</summary>
        public static string MaterialName { get; private set; }

        /// <summary>ribbon last set as default</summary>
        public static string RibbonName { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// a printer can be auto-configured when its driver offers formats to choose from
        /// </summary>
        public static bool IsPrinterSupported(string printer)
        {
            return GetFormats(printer).Length > 0;
        }

        public static string[] GetFormats(string printer)
        {
            return GetChoices(printer, FORMAT_OPTION);
        }

        public static string[] GetMaterials(string printer)
        {
            return GetChoices(printer, MATERIAL_OPTION);
        }

        public static string[] GetRibbons(string printer)
        {
            return GetChoices(printer, RIBBON_OPTION);
        }

        /// <summary>
        /// writes the choices as the printer's default options (for every user of the printer)
        /// </summary>
        public static void SetAsDefault(string printer, string format, string material, string ribbon)
        {
            List<string> args = new List<string>();
            args.Add("-p " + Quote(printer));
            args.Add("-o " + Quote(FORMAT_OPTION + "-default=" + format));
            args.Add("-o " + Quote(MATERIAL_OPTION + "-default=" + material));
            string ribbonOption = FindOption(printer, RIBBON_OPTION);
            if (ribbonOption != null)
                args.Add("-o " + Quote(ribbonOption + "-default=" + ribbon));

            if (Run("lpadmin", string.Join(" ", args.ToArray())) != null)
            {
                FormatName = format;
                MaterialName = material;
                RibbonName = ribbon;
            }
        }

        /// <summary>
        /// the choices of the first driver option whose keyword starts with the name
        /// </summary>
        private static string[] GetChoices(string printer, string option)
        {
            foreach (KeyValuePair<string, string[]> pair in ReadOptions(printer))
            {
                if (pair.Key.StartsWith(option, StringComparison.OrdinalIgnoreCase))
                    return pair.Value;
            }
            return new string[0];
        }

        private static string FindOption(string printer, string option)
        {
            foreach (KeyValuePair<string, string[]> pair in ReadOptions(printer))
            {
                if (pair.Key.StartsWith(option, StringComparison.OrdinalIgnoreCase))
                    return pair.Key;
            }
            return null;
        }

        /// <summary>
        /// the driver options of a printer, from lines such as
        /// "PageSize/Media Size: Letter *A4 Custom.WIDTHxHEIGHT"
        /// </summary>
        private static List<KeyValuePair<string, string[]>> ReadOptions(string printer)
        {
            List<KeyValuePair<string, string[]>> options = new List<KeyValuePair<string, string[]>>();
            string output = Run("lpoptions", "-p " + Quote(printer) + " -l");
            if (output == null)
                return options;

            foreach (string line in output.Split('\n'))
            {
                int colon = line.IndexOf(':');
                if (colon <= 0)
                    continue;
                string keyword = line.Substring(0, colon).Split('/')[0].Trim();
                List<string> choices = new List<string>();
                foreach (string choice in line.Substring(colon + 1).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // the current default is marked with a star; custom sizes are not a choice
                    string value = choice.TrimStart('*');
                    if (!value.StartsWith("Custom."))
                        choices.Add(value);
                }
                options.Add(new KeyValuePair<string, string[]>(keyword, choices.ToArray()));
            }
            return options;
        }

        /// <summary>
        /// runs a CUPS command; its output, or null when it is missing or fails
        /// </summary>
        private static string Run(string command, string arguments)
        {
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo(command, arguments);
                psi.UseShellExecute = false;
                psi.RedirectStandardOutput = true;
                psi.RedirectStandardError = true;
                psi.CreateNoWindow = true;
                using (Process p = Process.Start(psi))
                {
                    string output = p.StandardOutput.ReadToEnd();
                    p.StandardError.ReadToEnd();
                    p.WaitForExit();
                    return p.ExitCode == 0 ? output : null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static string Quote(string s)
        {
            return "\"" + s.Replace("\"", "\\\"") + "\"";
        }

        #endregion
    }
}

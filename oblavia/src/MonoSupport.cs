using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Reflection;
using System.Text;

namespace oblavia
{
    /// <summary>
    /// What differs when the program runs under Mono: documents print through here, the printing
    /// calls that translate a printer's Graphics go through here, and a pause follows each job.
    /// </summary>
    public static class MonoSupport
    {
        private static readonly bool s_IsRunningOnMono = Type.GetType("Mono.Runtime") != null;

        public static bool IsRunningOnMono
        {
            get { return s_IsRunningOnMono; }
        }

        /// <summary>Milliseconds to wait after a print job under Mono.</summary>
        public static int PrintDelay
        {
            get { return 500; }
        }

        /// <summary>
        /// The scale of a translation on a printer's Graphics. Printed pages are drawn on the
        /// MonoPrintController's bitmap, which translates in hundredths of an inch as a preview
        /// does, so the scale is 1.
        /// </summary>
        public static float TranslateCorrection
        {
            get { return 1f; }
        }

        public static void PrintTranslate(Graphics g, float dx, float dy)
        {
            PrintTranslate(g, dx, dy, MatrixOrder.Prepend);
        }

        public static void PrintTranslate(Graphics g, float dx, float dy, MatrixOrder order)
        {
            g.TranslateTransform(dx * TranslateCorrection, dy * TranslateCorrection, order);
        }

        /// <summary>
        /// Prints the document. On Mono a document that is not printing into a preview prints
        /// through a MonoPrintController, so its text stands where the preview shows it.
        /// </summary>
        public static void Print(PrintDocument document)
        {
            if (IsRunningOnMono && !document.PrintController.IsPreview)
            {
                document.PrintController = new MonoPrintController();
            }
            UsePrinterDefaultResolution(document);
            document.Print();
        }

        /// <summary>
        /// Gives the document its printer's default resolution. Mono reads it from the printer's
        /// PPD only when it first loads the printer in a run and keeps those settings; later
        /// documents get "Medium" (200 dpi). libgdiplus lays text out at the resolution, so a
        /// text fitted on screen could wrap on every print but the first. The resolution comes
        /// from the settings Mono kept.
        /// </summary>
        public static void UsePrinterDefaultResolution(PrintDocument document)
        {
            Type services = typeof(PrinterSettings).Assembly.GetType("System.Drawing.Printing.PrintingServicesUnix");
            FieldInfo printers = services == null ? null : services.GetField("installed_printers", BindingFlags.NonPublic | BindingFlags.Static);
            object printer = printers == null ? null : ((IDictionary)printers.GetValue(null))[document.PrinterSettings.PrinterName ?? string.Empty];
            PrinterSettings loaded = printer == null ? null : printer.GetType().GetField("Settings").GetValue(printer) as PrinterSettings;
            if (loaded != null)
            {
                document.DefaultPageSettings.PrinterResolution = loaded.DefaultPageSettings.PrinterResolution;
            }
        }

        /// <summary>Selects the preferred printer when it is installed; otherwise the default stays.</summary>
        public static void AssignPreferredPrinter(PrinterSettings settings, string printerName)
        {
            if (string.IsNullOrEmpty(printerName))
            {
                return;
            }

            foreach (string installed in PrinterSettings.InstalledPrinters)
            {
                if (installed == printerName)
                {
                    settings.PrinterName = printerName;
                    return;
                }
            }
        }

        /// <summary>
        /// Escapes a value for a LIKE comparison in a DataView RowFilter: quotes are doubled and
        /// the wildcard and bracket characters are enclosed in brackets.
        /// </summary>
        public static string EscapeCharsForRowFilter(string value)
        {
            StringBuilder sb = new StringBuilder(value.Length);

            foreach (char c in value)
            {
                switch (c)
                {
                    case '\'':
                        sb.Append("''");
                        break;
                    case '*':
                    case '%':
                    case '[':
                    case ']':
                        sb.Append('[').Append(c).Append(']');
                        break;
                    default:
                        sb.Append(c);
                        break;
                }
            }

            return sb.ToString();
        }
    }
}

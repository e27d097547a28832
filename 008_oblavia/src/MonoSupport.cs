using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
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
            document.Print();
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

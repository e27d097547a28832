using System;
using System.Drawing.Printing;

namespace oblavia
{
    /// <summary>
    /// Extended printing: a label longer than the page length a continuous-supply printer takes
    /// is printed as tiles of at most DefaultMaxLength that overlap by DefaultOverlap, for the
    /// user to join. Lengths are in hundredths of an inch, as PrintDocument pages are.
    /// </summary>
    public static class ExtendedPrint
    {
        /// <summary>
        /// The longest tile, in hundredths of an inch (24 inches).
        /// </summary>
        public static int DefaultMaxLength
        {
            get { return 2400; }
        }

        /// <summary>
        /// The length two neighbouring tiles share, in hundredths of an inch (half an inch).
        /// </summary>
        public static int DefaultOverlap
        {
            get { return 50; }
        }

        /// <summary>
        /// The label printers of the product family (4000, 4TTP, Pro, Pro 300 and Toro).
        /// </summary>
        public static bool IsPrinterSupported(string printerName)
        {
            return DL4000Support.Is4000Printer(printerName)
                || DL4TTPSupport.Is4TTPPrinter(printerName)
                || DLProSupport.IsProPrinter(printerName)
                || DLPro300Support.IsPro300Printer(printerName)
                || ToroSupport.IsToroPrinter(printerName);
        }

        /// <summary>
        /// Whether a label of this length is printed in tiles: on a supported printer, when it is
        /// longer than one tile.
        /// </summary>
        public static bool IsSupported(string printerName, int labelLength)
        {
            return labelLength > DefaultMaxLength && IsPrinterSupported(printerName);
        }

        /// <summary>
        /// Tiles are printed edge to edge: no margins.
        /// </summary>
        public static void ConfigureForExtendedPrint(PrinterSettings settings)
        {
            settings.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
        }

        /// <summary>
        /// How much shorter than pageDimension (hundredths of an inch) the printer really feeds:
        /// it prints whole dots at its resolution, so a page of 367 at 203 dpi is 745 dots,
        /// 366.995. Tiles advance by the fed length so that they join without a gap. 0 when the
        /// printer is not installed or its resolution is not known.
        /// </summary>
        public static double CalculateRoundingError(string printerName, int pageDimension)
        {
            // Mono throws when PrinterName is set to a printer that is not installed.
            bool installed = false;
            foreach (string name in PrinterSettings.InstalledPrinters)
            {
                installed |= (name == printerName);
            }
            if (!installed)
            {
                return 0;
            }

            PrinterSettings settings = new PrinterSettings();
            settings.PrinterName = printerName;
            int dpi = settings.DefaultPageSettings.PrinterResolution.Y;
            if (dpi <= 0)
            {
                return 0;
            }

            double dots = Math.Floor(pageDimension * dpi / 100.0);
            return pageDimension - (dots * 100.0 / dpi);
        }
    }
}

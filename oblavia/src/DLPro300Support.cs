/*
 * Decides whether a named printer is a particular label-printer model, by queue name on Unix and
 * by driver name on Windows. The Windows path opens the printer and gets level-2 printer info from
 * a helper that sizes the buffer first. It copies that into a struct, frees the buffer and checks
 * the driver name, while a finally block closes the handle. Exceptions give false.
 */
using System;
using System.Runtime.InteropServices;

namespace oblavia
{
    public static class DLPro300Support
    {
        /// <summary>
        /// Value GetLastWin32Error yields when the zero-length size query to GetPrinter needs a
        /// bigger buffer.
        /// </summary>
        const int ERROR_INSUFFICIENT_BUFFER = 122;

        /**
         * Determines if a printer possesses DuraLabel Pro 300 drivers
         * @return bool is device a DuraLabel Pro 300 
         */
        public static bool IsPro300Printer(string printerName)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                return IsPro300PrinterUnix(printerName);
            else
                return IsPro300PrinterWindows(printerName);
        }

        private static bool IsPro300PrinterWindows(string printerName)
        {
            try
            {
                IntPtr phPrinter = IntPtr.Zero;
                WinSpool.PrinterDefaults pd = new WinSpool.PrinterDefaults();
                pd.DesiredAccess = WinSpool.PrinterAccessFlags.Use;
                if (WinSpool.WinSpoolFunctions.OpenPrinter(printerName, out phPrinter, ref pd))
                {
                    try
                    {
                        // Level 2 selects the printer-info layout that holds the driver name.
                        IntPtr phPrinterInfo = GetHPrinterInfo(phPrinter, 2);
                        WinSpool.PrinterInfo2 sPrinterInfo =
                          (WinSpool.PrinterInfo2)Marshal.PtrToStructure(phPrinterInfo, typeof(WinSpool.PrinterInfo2));
                        Marshal.FreeHGlobal(phPrinterInfo);
                        // Case-sensitive ordinal match; a driver name that only differs in letter
                        // case from the model text gives false.
                        if (sPrinterInfo.pDriverName.Contains("JallaVo DuraLabel Pro 300"))
                            return true;
                        else
                            return false;
                    }
                    finally
                    {
                        WinSpool.WinSpoolFunctions.ClosePrinter(phPrinter);
                    }
                }
            }
            catch
            {
                return false;
            }
            return false;
        }

        private static IntPtr GetHPrinterInfo(IntPtr hPrinter, uint level)
        {
            uint dwBytesNeeded = 0;

            // With a null buffer and size 0 this call normally fails and writes the needed size
            // into dwBytesNeeded; success here means there is nothing to read.
            if (WinSpool.WinSpoolFunctions.GetPrinter(hPrinter, level, IntPtr.Zero, 0, ref dwBytesNeeded))
            {
                return IntPtr.Zero;
            }

            if (System.Runtime.InteropServices.Marshal.GetLastWin32Error() ==
                DLPro300Support.ERROR_INSUFFICIENT_BUFFER)
            {
                // The size reported by the first call, cast to int for AllocHGlobal.
                IntPtr hPrinterInfo = System.Runtime.InteropServices.Marshal.AllocHGlobal((int)dwBytesNeeded);

                if (WinSpool.WinSpoolFunctions.GetPrinter(hPrinter, level, hPrinterInfo, dwBytesNeeded, ref dwBytesNeeded))
                {
                    return hPrinterInfo;
                }
            }

            return IntPtr.Zero;
        }

        private static bool IsPro300PrinterUnix(string printerName)
        {
            // Requires the space: "Label Pro 300" matches in any case, but "Pro300" does not.
            if (printerName.ToLower().Contains("pro 300"))
                return true;
            else
                return false;
        }
    }
}

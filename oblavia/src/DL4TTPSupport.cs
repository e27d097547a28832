/*
 * Decides whether a named printer is a particular label-printer model, using the queue name on
 * Unix and the installed driver name on Windows. On Windows the printer is opened for use, and
 * level-2 info is fetched with a size query followed by a filled buffer. That info is copied into
 * a struct, the buffer is freed and the driver name is tested. A finally block closes the handle
 * once it is open, and an outer catch turns any exception into false.
 */
using System;
using System.Runtime.InteropServices;

namespace oblavia
{
    public static class DL4TTPSupport
    {
        /// <summary>
        /// Error code meaning the buffer passed to GetPrinter was too small to hold the requested
        /// info.
        /// </summary>
        const int ERROR_INSUFFICIENT_BUFFER = 122;

        /**
         * Determines if a printer possesses DuraLabel 4TTP drivers
         * @return bool is device a DuraLabel 4TTP 
         */
        public static bool Is4TTPPrinter(string printerName)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                return Is4TTPPrinterUnix(printerName);
            else
                return Is4TTPPrinterWindows(printerName);
        }

        private static bool Is4TTPPrinterWindows(string printerName)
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
                        // The helper returns a block from AllocHGlobal that the caller must free,
                        // which the next steps do after copying it out.
                        IntPtr phPrinterInfo = GetHPrinterInfo(phPrinter, 2);
                        WinSpool.PrinterInfo2 sPrinterInfo =
                          (WinSpool.PrinterInfo2)Marshal.PtrToStructure(phPrinterInfo, typeof(WinSpool.PrinterInfo2));
                        Marshal.FreeHGlobal(phPrinterInfo);
                        // Substring match, case-sensitive, on the 4TTP model name, so a 4000
                        // driver name does not count.
                        if (sPrinterInfo.pDriverName.Contains("JallaVo DuraLabel 4TTP"))
                            return true;
                        else
                            return false;
                    }
                    finally
                    {
                        // Runs on both returns above and on exceptions, so the handle opened here
                        // is always closed.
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

        /// <summary>
        /// Asks once with no buffer to learn the byte count, then allocates exactly that and asks
        /// again. It returns IntPtr.Zero if the first call succeeds, fails with any other error, or
        /// the second call fails.
        /// </summary>
        private static IntPtr GetHPrinterInfo(IntPtr hPrinter, uint level)
        {
            uint dwBytesNeeded = 0;

            if (WinSpool.WinSpoolFunctions.GetPrinter(hPrinter, level, IntPtr.Zero, 0, ref dwBytesNeeded))
            {
                return IntPtr.Zero;
            }

            if (System.Runtime.InteropServices.Marshal.GetLastWin32Error() ==
                DL4TTPSupport.ERROR_INSUFFICIENT_BUFFER)
            {
                IntPtr hPrinterInfo = System.Runtime.InteropServices.Marshal.AllocHGlobal((int)dwBytesNeeded);

                if (WinSpool.WinSpoolFunctions.GetPrinter(hPrinter, level, hPrinterInfo, dwBytesNeeded, ref dwBytesNeeded))
                {
                    return hPrinterInfo;
                }
            }

            return IntPtr.Zero;
        }

        private static bool Is4TTPPrinterUnix(string printerName)
        {
            // Compared in lower case, so "DL4TTP" and "4ttp-lab" both match.
            if (printerName.ToLower().Contains("4ttp"))
                return true;
            else
                return false;
        }
    }
}

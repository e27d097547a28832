/*
 * Decides whether a named printer is a particular label-printer model. On Unix it checks the queue
 * name. On Windows it opens the printer, reads level-2 printer info through the two-call
 * GetPrinter helper, closes the handle, copies the buffer into a struct, frees the buffer and
 * tests the driver name. Any exception on the Windows path makes the result false.
 */
using System;
using System.Runtime.InteropServices;

namespace oblavia
{
    public static class DL4000Support
    {
        /// <summary>
        /// Win32 code that GetPrinter reports when the buffer it was given is too small; the helper
        /// uses it to tell a size query from a real failure.
        /// </summary>
        const int ERROR_INSUFFICIENT_BUFFER = 122;

        /**
         * Determines if a printer possesses DuraLabel 4000 drivers
         * @return bool is device a DuraLabel 4000 
         */
        public static bool Is4000Printer(string printerName)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                return Is4000PrinterUnix(printerName);
            else
                return Is4000PrinterWindows(printerName);
        }

        private static bool Is4000PrinterWindows(string printerName)
        {
            try
            {
                IntPtr phPrinter = IntPtr.Zero;
                WinSpool.PrinterDefaults pd = new WinSpool.PrinterDefaults();
                pd.DesiredAccess = WinSpool.PrinterAccessFlags.Use;
                // Use access is enough to read printer info; if the open fails, control falls
                // through to the final return false.
                if (WinSpool.WinSpoolFunctions.OpenPrinter(printerName, out phPrinter, ref pd))
                {
                    // Level 2 is the printer-info layout that carries the driver name; this method
                    // owns the returned unmanaged buffer and frees it right after copying.
                    IntPtr phPrinterInfo = GetHPrinterInfo(phPrinter, 2);
                    WinSpool.WinSpoolFunctions.ClosePrinter(phPrinter);
                    WinSpool.PrinterInfo2 sPrinterInfo =
                      (WinSpool.PrinterInfo2)Marshal.PtrToStructure(phPrinterInfo, typeof(WinSpool.PrinterInfo2));
                    Marshal.FreeHGlobal(phPrinterInfo);
                    // Ordinal, case-sensitive substring test, so extra text before or after the
                    // model name in the driver name still matches.
                    if (sPrinterInfo.pDriverName.Contains("JallaVo DuraLabel 4000"))
                        return true;
                    else
                        return false;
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

            if (WinSpool.WinSpoolFunctions.GetPrinter(hPrinter, level, IntPtr.Zero, 0, ref dwBytesNeeded))
            {
                return IntPtr.Zero;
            }

            if (System.Runtime.InteropServices.Marshal.GetLastWin32Error() ==
                DL4000Support.ERROR_INSUFFICIENT_BUFFER)
            {
                IntPtr hPrinterInfo = System.Runtime.InteropServices.Marshal.AllocHGlobal((int)dwBytesNeeded);

                if (WinSpool.WinSpoolFunctions.GetPrinter(hPrinter, level, hPrinterInfo, dwBytesNeeded, ref dwBytesNeeded))
                {
                    return hPrinterInfo;
                }
            }

            return IntPtr.Zero;
        }

        private static bool Is4000PrinterUnix(string printerName)
        {
            // Only the queue name is available here; lower-casing makes the test case-insensitive,
            // so names like "DL-4000" or "Lab4000b" both match, and a null name throws.
            if (printerName.ToLower().Contains("4000"))
                return true;
            else
                return false;
        }
    }
}

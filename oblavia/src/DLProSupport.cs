/*
 * Decides whether a named printer is a particular label-printer model: on Windows by its installed
 * driver name, on Unix by its queue name. The Windows path opens the printer, fetches level-2 info
 * via a GetPrinter size query and second call, copies it into a struct, frees the buffer and tests
 * the name. The handle is closed in finally, and any exception yields false.
 */
using System;
using System.Runtime.InteropServices;

namespace oblavia
{
    public static class DLProSupport
    {
        /// <summary>
        /// Win32 code for a buffer that is too small, expected from the first, size-only GetPrinter
        /// call.
        /// </summary>
        const int ERROR_INSUFFICIENT_BUFFER = 122;

        /**
         * Determines if a printer possesses DuraLabel Pro drivers
         * @return bool is device a DuraLabel Pro 
         */
        public static bool IsProPrinter(string printerName)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                return IsProPrinterUnix(printerName);
            else
                return IsProPrinterWindows(printerName);
        }

        private static bool IsProPrinterWindows(string printerName)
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
                        // Returns unmanaged memory from AllocHGlobal, or IntPtr.Zero if the
                        // two-call query did not complete.
                        IntPtr phPrinterInfo = GetHPrinterInfo(phPrinter, 2);
                        WinSpool.PrinterInfo2 sPrinterInfo =
                          (WinSpool.PrinterInfo2)Marshal.PtrToStructure(phPrinterInfo, typeof(WinSpool.PrinterInfo2));
                        Marshal.FreeHGlobal(phPrinterInfo);
                        // Ordinal and case-sensitive: the model word must appear in upper case, so
                        // a driver name spelling it "Pro" does not match.
                        if (sPrinterInfo.pDriverName.Contains("JallaVo DuraLabel PRO"))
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

            // Size query: a zero-length buffer makes GetPrinter report the byte count needed.
            if (WinSpool.WinSpoolFunctions.GetPrinter(hPrinter, level, IntPtr.Zero, 0, ref dwBytesNeeded))
            {
                return IntPtr.Zero;
            }

            if (System.Runtime.InteropServices.Marshal.GetLastWin32Error() ==
                DLProSupport.ERROR_INSUFFICIENT_BUFFER)
            {
                IntPtr hPrinterInfo = System.Runtime.InteropServices.Marshal.AllocHGlobal((int)dwBytesNeeded);

                if (WinSpool.WinSpoolFunctions.GetPrinter(hPrinter, level, hPrinterInfo, dwBytesNeeded, ref dwBytesNeeded))
                {
                    return hPrinterInfo;
                }
            }

            return IntPtr.Zero;
        }

        private static bool IsProPrinterUnix(string printerName)
        {
            // Matches "pro" anywhere in any case, so a name such as "Label Pro 300" passes here as
            // well as in the Pro 300 check, and so does a name containing "product".
            if (printerName.ToLower().Contains("pro"))
                return true;
            else
                return false;
        }
    }
}

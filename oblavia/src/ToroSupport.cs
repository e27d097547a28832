using System;
using System.Runtime.InteropServices;

namespace oblavia
{
    /// <summary>
    /// Tells whether a printer is a Toro model. Windows checks the installed driver name from
    /// level 2 printer info, as DL4000Support does for its model. Unix checks only the printer
    /// name.
    /// </summary>
    public static class ToroSupport
    {
        const int ERROR_INSUFFICIENT_BUFFER = 122;

        public static bool IsToroPrinter(string printerName)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                return IsToroPrinterUnix(printerName);
            else
                return IsToroPrinterWindows(printerName);
        }

        private static bool IsToroPrinterWindows(string printerName)
        {
            // Any failure while opening or reading the printer counts as not a Toro printer.
            try
            {
                IntPtr hPrinter = IntPtr.Zero;
                WinSpool.PrinterDefaults defaults = new WinSpool.PrinterDefaults();
                defaults.DesiredAccess = WinSpool.PrinterAccessFlags.Use;
                if (WinSpool.WinSpoolFunctions.OpenPrinter(printerName, out hPrinter, ref defaults))
                {
                    IntPtr ptrPrinterInfo = GetHPrinterInfo(hPrinter, 2);
                    WinSpool.WinSpoolFunctions.ClosePrinter(hPrinter);
                    if (ptrPrinterInfo == IntPtr.Zero)
                        return false;
                    WinSpool.PrinterInfo2 printerInfo =
                      (WinSpool.PrinterInfo2)Marshal.PtrToStructure(ptrPrinterInfo, typeof(WinSpool.PrinterInfo2));
                    Marshal.FreeHGlobal(ptrPrinterInfo);
                    // The model name ends the driver name.
                    return printerInfo.pDriverName != null && printerInfo.pDriverName.Contains(" Toro");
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
            uint bytesNeeded = 0;

            // The first call, with no buffer, only asks for the size.
            if (WinSpool.WinSpoolFunctions.GetPrinter(hPrinter, level, IntPtr.Zero, 0, ref bytesNeeded))
            {
                return IntPtr.Zero;
            }

            if (Marshal.GetLastWin32Error() == ERROR_INSUFFICIENT_BUFFER)
            {
                // The caller owns this buffer and frees it with FreeHGlobal.
                IntPtr printerInfo = Marshal.AllocHGlobal((int)bytesNeeded);
                if (WinSpool.WinSpoolFunctions.GetPrinter(hPrinter, level, printerInfo, bytesNeeded, ref bytesNeeded))
                {
                    return printerInfo;
                }
                Marshal.FreeHGlobal(printerInfo);
            }

            return IntPtr.Zero;
        }

        private static bool IsToroPrinterUnix(string printerName)
        {
            // Lowercased, so the match ignores case.
            return printerName.ToLower().Contains("toro");
        }
    }
}

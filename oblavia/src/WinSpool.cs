/*
 * Declares the spooler structures and imports that ToroSupport uses to open a printer with Use
 * access, read its level 2 info into an unmanaged buffer and close the handle. GetPrinter is
 * called twice, first with no buffer to learn the size and then to fill the buffer.
 * Marshal.PtrToStructure reads that buffer through PrinterInfo2, so the field order here decides
 * which pointer ends up in pDriverName.
 */
using System;
using System.Runtime.InteropServices;

namespace oblavia
{
    /// <summary>
    /// The print spooler calls (winspool.drv) used to read a printer's driver name. Windows only:
    /// under Mono on Linux the library is missing and the calls throw DllNotFoundException,
    /// which every caller catches.
    /// </summary>
    public static class WinSpool
    {
        /// <summary>Access rights asked of OpenPrinter.</summary>
        [Flags]
        public enum PrinterAccessFlags : uint
        {
            /// <summary>
            /// Use asks only for the rights needed to query the printer, which is all ToroSupport
            /// requests.
            /// </summary>
            Use = 0x00000008,
            Administer = 0x00000004
        }

        /// <summary>PRINTER_DEFAULTS.</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct PrinterDefaults
        {
            /// <summary>
            /// ToroSupport leaves both pointers zero, so the spooler's default data type and device
            /// mode apply.
            /// </summary>
            public IntPtr pDatatype;
            public IntPtr pDevMode;
            public PrinterAccessFlags DesiredAccess;
        }

        /// <summary>PRINTER_INFO_2.</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct PrinterInfo2
        {
            /// <summary>
            /// CharSet.Auto marshals these strings as Unicode pointers on Windows; adding, dropping
            /// or reordering a field would shift every later field, including pDriverName.
            /// </summary>
            public string pServerName;
            public string pPrinterName;
            public string pShareName;
            public string pPortName;
            public string pDriverName;
            public string pComment;
            public string pLocation;
            public IntPtr pDevMode;
            public string pSepFile;
            public string pPrintProcessor;
            public string pDatatype;
            public string pParameters;
            public IntPtr pSecurityDescriptor;
            public uint Attributes;
            public uint Priority;
            public uint DefaultPriority;
            public uint StartTime;
            public uint UntilTime;
            public uint Status;
            public uint cJobs;
            public uint AveragePPM;
        }

        public static class WinSpoolFunctions
        {
            /// <summary>
            /// CharSet.Auto binds the wide entry point on Windows, matching the string layout of
            /// the structures.
            /// </summary>
            [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
            public static extern bool OpenPrinter(string pPrinterName, out IntPtr phPrinter, ref PrinterDefaults pDefault);

            /// <summary>
            /// SetLastError lets GetHPrinterInfo read ERROR_INSUFFICIENT_BUFFER through
            /// Marshal.GetLastWin32Error after the sizing call, and pcbNeeded receives the byte
            /// count to allocate.
            /// </summary>
            [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
            public static extern bool GetPrinter(IntPtr hPrinter, uint dwLevel, IntPtr pPrinter, uint cbBuf, ref uint pcbNeeded);

            /// <summary>
            /// Each handle from OpenPrinter needs this call; ToroSupport closes it right after
            /// reading the info.
            /// </summary>
            [DllImport("winspool.drv", SetLastError = true)]
            public static extern bool ClosePrinter(IntPtr hPrinter);
        }
    }
}

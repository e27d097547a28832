/*
 * Shows a printer's settings in a dialog and writes the accepted choices back into the same
 * PrinterSettings object, which every path also returns. On Windows the current DEVMODE is
 * exported to a global handle and locked. DocumentProperties is called twice, once for the size
 * and once to prompt. On OK the driver's output DEVMODE is applied to both the printer settings
 * and the default page settings, and a finally block releases both unmanaged blocks.
 */
using System;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace oblavia
{
    /// <summary>
    /// Opens the printer driver's own properties dialog (resolution, paper source, size ...) for
    /// the settings' printer. Where Windows' dialog does not exist (Unix), a page setup dialog
    /// for paper size, source, orientation and margins stands in. The settings come back with
    /// the choices made; Cancel leaves them as they were.
    /// </summary>
    public static class cPrinterPropertiesDialog
    {
        /// <summary>
        /// Combined in the prompting call as 8 | 4 | 2 = 14: merge the input DEVMODE, show the
        /// driver's dialog, write the result to the output buffer.
        /// </summary>
        private const int DM_OUT_BUFFER = 2;
        private const int DM_IN_PROMPT = 4;
        private const int DM_IN_BUFFER = 8;
        /// <summary>
        /// Any other result, Cancel included, leaves the settings untouched.
        /// </summary>
        private const int IDOK = 1;

        [DllImport("winspool.drv", EntryPoint = "DocumentPropertiesW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int DocumentProperties(IntPtr hwnd, IntPtr hPrinter, string pDeviceName, IntPtr pDevModeOutput, IntPtr pDevModeInput, int fMode);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GlobalLock(IntPtr hMem);

        [DllImport("kernel32.dll")]
        private static extern bool GlobalUnlock(IntPtr hMem);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GlobalFree(IntPtr hMem);

        public static PrinterSettings OpenPrinterPropertiesDialog(IntPtr hwnd, PrinterSettings settings)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                return OpenPageSetupDialog(hwnd, settings);
            }

            // GetHdevmode hands back a new global block that this method owns, which is why
            // finally unlocks and frees it.
            IntPtr hDevMode = settings.GetHdevmode(settings.DefaultPageSettings);
            IntPtr pDevMode = GlobalLock(hDevMode);
            IntPtr devModeOut = IntPtr.Zero;
            try
            {
                // The first call, with no output buffer, gives the size the driver needs.
                int sizeNeeded = DocumentProperties(hwnd, IntPtr.Zero, settings.PrinterName, IntPtr.Zero, pDevMode, 0);
                // Zero or a negative error code means no usable size, so the settings come back
                // unchanged.
                if (sizeNeeded <= 0)
                {
                    return settings;
                }
                devModeOut = Marshal.AllocHGlobal(sizeNeeded);
                int result = DocumentProperties(hwnd, IntPtr.Zero, settings.PrinterName, devModeOut, pDevMode,
                    DM_IN_BUFFER | DM_IN_PROMPT | DM_OUT_BUFFER);
                if (result == IDOK)
                {
                    // The page settings get the same DEVMODE so that paper and orientation follow
                    // the driver's choice too.
                    settings.SetHdevmode(devModeOut);
                    settings.DefaultPageSettings.SetHdevmode(devModeOut);
                }
            }
            finally
            {
                // Unlock comes before free, and both run even after the early return.
                GlobalUnlock(hDevMode);
                GlobalFree(hDevMode);
                // devModeOut is still zero after the early return, so it is freed only when it was
                // allocated.
                if (devModeOut != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(devModeOut);
                }
            }
            return settings;
        }

        private static PrinterSettings OpenPageSetupDialog(IntPtr hwnd, PrinterSettings settings)
        {
            using (PageSetupDialog dialog = new PageSetupDialog())
            {
                // Editing a clone instead of DefaultPageSettings itself is what keeps Cancel from
                // changing anything.
                PageSettings page = (PageSettings)settings.DefaultPageSettings.Clone();
                dialog.PrinterSettings = settings;
                dialog.PageSettings = page;
                // Hides the printer button, so the printer cannot be switched from this dialog.
                dialog.AllowPrinter = false;

                DialogResult result = (hwnd != IntPtr.Zero)
                    ? dialog.ShowDialog(Control.FromHandle(hwnd))
                    : dialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // Only these four values are copied back.
                    settings.DefaultPageSettings.PaperSize = page.PaperSize;
                    settings.DefaultPageSettings.PaperSource = page.PaperSource;
                    settings.DefaultPageSettings.Landscape = page.Landscape;
                    settings.DefaultPageSettings.Margins = page.Margins;
                }
            }
            return settings;
        }
    }
}

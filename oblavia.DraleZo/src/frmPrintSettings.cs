/*
 * Lets the user pick an installed printer and, for printers the code recognises, choose ribbon,
 * vinyl format and vinyl material from lists supplied by AutoConfig. Picking a printer drives
 * everything: cmbPrinters_SelectedIndexChanged first checks the printer by name and with
 * AutoConfig, then enables the supply panel, refills the three lists and restores earlier choices.
 * IsToroPrinter reads the printer's driver name through the Win32 spooler, using GetHPrinterInfo
 * for the sized buffer. The chosen texts are read back through the properties after OK, or written
 * as printer defaults through AutoConfig.SetAsDefault.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace oblavia.DraleZo
{
    public partial class frmPrintSettings : Form
    {
        #region Attributes (2) 

        private IMainControl m_MainControl;
        /// <summary>
        /// Win32 error code that GetPrinter leaves when the supplied buffer is too small, which is
        /// the expected result of the size-only first call.
        /// </summary>
        private const int ERROR_INSUFFICIENT_BUFFER = 122;

        #endregion Attributes 

        #region Constructors (1) 

        public frmPrintSettings(IMainControl mainControl)
        {
            this.InitializeComponent();
            this.m_MainControl = mainControl;

            foreach (String strPrinterName in PrinterSettings.InstalledPrinters)
            {
                cmbPrinters.Items.Add(strPrinterName);
            }

            // A saved name is selected only when the list already holds it, so an unknown or stale
            // name leaves the list with no selection.
            if (!string.IsNullOrEmpty(AutoConfig.FormatName) && this.cmbFormats.Items.Contains(AutoConfig.FormatName))
            {
                cmbFormats.SelectedIndex = cmbFormats.Items.IndexOf(AutoConfig.FormatName);
            }
            if (!string.IsNullOrEmpty(AutoConfig.MaterialName) && this.cmbMaterials.Items.Contains(AutoConfig.MaterialName))
            {
                cmbMaterials.SelectedIndex = cmbMaterials.Items.IndexOf(AutoConfig.MaterialName);
            }
            if (!string.IsNullOrEmpty(AutoConfig.RibbonName) && this.cmbRibbon.Items.Contains(AutoConfig.RibbonName))
            {
                cmbRibbon.SelectedIndex = cmbRibbon.Items.IndexOf(AutoConfig.RibbonName);
            }
        }

        #endregion Constructors 

        #region Properties (3) 

        /// <summary>
        /// Returns the combo text, which is an empty string while nothing is selected.
        /// </summary>
        public string VinylFormat
        {
            get { return this.cmbFormats.Text; }
        }

        public string VinylMaterial
        {
            get { return this.cmbMaterials.Text; }
        }

        public string Ribbon
        {
            get { return this.cmbRibbon.Text; }
        }

        #endregion Properties 

        #region Methods (13) 


        // Private Methods (13) 

        private void cmbPrinters_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A negative index means no printer is selected, and the panel state is left
            // unchanged.
            if (cmbPrinters.SelectedIndex >= 0)
            {
                if (QueryPrinterDriver(cmbPrinters.Text) &&
                    AutoConfig.IsPrinterSupported(cmbPrinters.Text))
                {
                    this.lblNoAutoConfig.Visible = false;
                    pnlAutoConfig.Enabled = true;
                    gbToro.Visible = IsToroPrinter(cmbPrinters.Text);

                    // The current texts are captured before the lists are cleared, because
                    // clearing drops the selection; an empty text falls back to the name saved in
                    // AutoConfig.
                    String strSelectedVinylFormat = String.IsNullOrEmpty(cmbFormats.Text) ? AutoConfig.FormatName : cmbFormats.Text;
                    String strSelectedVinylMaterial = String.IsNullOrEmpty(cmbMaterials.Text) ? AutoConfig.MaterialName : cmbMaterials.Text;
                    String strSelectedRibbon = String.IsNullOrEmpty(cmbRibbon.Text) ? AutoConfig.RibbonName : cmbRibbon.Text;

                    cmbFormats.Items.Clear();
                    cmbMaterials.Items.Clear();
                    cmbRibbon.Items.Clear();

                    cmbFormats.Items.AddRange(AutoConfig.GetFormats(cmbPrinters.Text));
                    cmbMaterials.Items.AddRange(AutoConfig.GetMaterials(cmbPrinters.Text));
                    cmbRibbon.Items.AddRange(AutoConfig.GetRibbons(cmbPrinters.Text));

                    // A previous choice survives a printer switch only if the new printer's list
                    // contains the same string; for example, a format chosen for one printer stays
                    // selected only when the next printer offers that format too.
                    if (!string.IsNullOrEmpty(strSelectedVinylFormat) && cmbFormats.Items.Contains(strSelectedVinylFormat))
                    {
                        cmbFormats.SelectedIndex = cmbFormats.Items.IndexOf(strSelectedVinylFormat);
                    }
                    if (!string.IsNullOrEmpty(strSelectedVinylMaterial) && this.cmbMaterials.Items.Contains(strSelectedVinylMaterial))
                    {
                        cmbMaterials.SelectedIndex = cmbMaterials.Items.IndexOf(strSelectedVinylMaterial);
                    }
                    if (!string.IsNullOrEmpty(strSelectedRibbon) && this.cmbRibbon.Items.Contains(strSelectedRibbon))
                    {
                        cmbRibbon.SelectedIndex = cmbRibbon.Items.IndexOf(strSelectedRibbon);
                    }
                }
                else
                {
                    // Unrecognised printers get the red warning, and the whole supply panel is
                    // disabled.
                    this.lblNoAutoConfig.Visible = true;
                    pnlAutoConfig.Enabled = false;
                    gbToro.Visible = false;
                }
            }
        }

        private bool IsToroPrinter(String printerName)
        {
            try
            {
                //Grab a hold of our printer
                IntPtr hPrinter = IntPtr.Zero;

                WinSpool.PrinterDefaults defaults = new WinSpool.PrinterDefaults();
                defaults.DesiredAccess = WinSpool.PrinterAccessFlags.Use;

                // Without the handle, nothing can be queried, so a failed open ends in the final
                // false.
                if (WinSpool.WinSpoolFunctions.OpenPrinter(printerName, out hPrinter, ref defaults))
                {
                    IntPtr ptrPrinterInfo = GetHPrinterInfo(hPrinter, 2);  //PRINTER_INFO_2
                    // The handle is closed right after GetHPrinterInfo returns, because the copied
                    // PRINTER_INFO_2 buffer is separate from the handle; that buffer is then freed
                    // after being marshalled.
                    WinSpool.WinSpoolFunctions.ClosePrinter(hPrinter);
                    WinSpool.PrinterInfo2 printerinfo2 = (WinSpool.PrinterInfo2)Marshal.PtrToStructure(ptrPrinterInfo, typeof(WinSpool.PrinterInfo2));
                    Marshal.FreeHGlobal(ptrPrinterInfo);

                    if (printerinfo2.pDriverName.Contains("Graphic Products DuraLabel Toro"))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch
            {
                // Any exception while opening or reading the printer is treated as not a Toro.
                return false;
            }
            return false;
        }

        /// <summary>
        /// Returns an unmanaged buffer that the caller must release with Marshal.FreeHGlobal, or
        /// IntPtr.Zero when either GetPrinter call fails.
        /// </summary>
        private IntPtr GetHPrinterInfo(IntPtr hPrinter, uint level)
        {
            uint cbNeeded = 0;
            IntPtr ptrPrinterInfo = IntPtr.Zero;
            // The first call, with no buffer, only asks for the size.
            if (!WinSpool.WinSpoolFunctions.GetPrinter(hPrinter, level, IntPtr.Zero, 0, ref cbNeeded)
                && Marshal.GetLastWin32Error() == ERROR_INSUFFICIENT_BUFFER)
            {
                ptrPrinterInfo = Marshal.AllocHGlobal(unchecked((int)cbNeeded));
                // The second call fills the buffer allocated at the size reported by the first
                // call; on failure that buffer is freed here so that no memory leaks.
                if (WinSpool.WinSpoolFunctions.GetPrinter(hPrinter, level, ptrPrinterInfo, cbNeeded, ref cbNeeded))
                {
                    return ptrPrinterInfo;
                }
                Marshal.FreeHGlobal(ptrPrinterInfo);
            }
            return IntPtr.Zero;
        }

        private bool QueryPrinterDriver(String printerName)
        {
            // Only the display name is checked. Contains is case-sensitive, so "Duralabel" and
            // "DuraLabel" are listed separately, and "duralabel" would not match.
            if (printerName.Contains("Duralabel")
                || printerName.Contains("DuraLabel")
                || printerName.Contains("Graphic Products")
                || printerName.Contains("TSCTTP342M+")
                || printerName.Contains("Godex EZ-6200 Plus"))
            {
                return true;
            }
            return false;
        }

        private void chkAllowSelection_CheckedChanged(object sender, EventArgs e)
        {
            // The preset group starts disabled in the designer and is enabled only while this box
            // is checked.
            gbPreset.Enabled = chkAllowSelection.Checked;
        }


        private void LoadedSupplyChanged(object sender, EventArgs e)
        {
        }

        private void btnSetDefault_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("This option will update the printer's global default settings with DraleZo's recommendations. Do you want to continue?", "Override defaults", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // Nothing is written unless all four lists have a selection, and a missing choice
                // gives no message.
                if (cmbPrinters.SelectedIndex >= 0 && cmbFormats.SelectedIndex >= 0 && cmbMaterials.SelectedIndex >= 0 && cmbRibbon.SelectedIndex >= 0)
                {
                    AutoConfig.SetAsDefault(cmbPrinters.Text, cmbFormats.Text, cmbMaterials.Text, cmbRibbon.Text);
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal dialog, so the caller can then read
            // VinylFormat, VinylMaterial and Ribbon.
            DialogResult = DialogResult.OK;
        }

        #endregion Methods 
    }


}

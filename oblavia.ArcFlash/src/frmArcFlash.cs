using System.Drawing;
using System.Drawing.Printing;

namespace oblavia.ArcFlash
{
	/// <summary>
	/// The Arc Flash label form: frmAfl joined to its controller, drawing the label with the
	/// signal word, the symbol and the common label parts.
	/// </summary>
	public class frmArcFlash : frmAfl
	{
		public frmArcFlash(ImcAfl controller)
		{
			MainController = controller;
			SetupPrintDocument(pDoc.PrinterSettings.PrinterName, ArcFlashLabel.getBlank());
		}

		/// <summary>
		/// Draws the whole label at the layout of the form's label area.
		/// </summary>
		public override void DrawLabel(ArcFlashLabel label, Graphics g)
		{
			// The header fill comes first, then the signal word on it; level 3 has no header.
			DrawCommonLabel(label, g);
			printControl(g, lblHeading, lblHeading.Text);
			if (MainController.AflDataManager.IsEasy || (label.DangerLevel >= 0 && label.DangerLevel <= 2))
			{
				DrawSignalWordAndSymbol(g, pAfl.Width - pbSymbol.Width - 80, label);
			}
		}

		/// <summary>
		/// The page is the label area; each page draws the label being printed.
		/// </summary>
		protected override void SetupPrintDocument(string printerName, ArcFlashLabel lbl)
		{
			ArcFlashLabel sized = new ArcFlashLabel(LabelSize.Width, LabelSize.Height, true);
			base.SetupPrintDocument(printerName, sized);
			pDoc.DocumentName = "DraleZo - " + GetType().Assembly.GetName().Name + " - " + lbl.EquipmentID;
			pDoc.PrintPage += new PrintPageEventHandler(pDoc_PrintPage);
		}

		/// <summary>
		/// A page left portrait (Mono sets no landscape) takes the label turned a quarter.
		/// </summary>
		private void pDoc_PrintPage(object sender, PrintPageEventArgs e)
		{
			if (e.PageBounds.Width < e.PageBounds.Height && LabelSize.Width > LabelSize.Height)
			{
				e.Graphics.TranslateTransform(e.PageBounds.Width, 0);
				e.Graphics.RotateTransform(90);
			}
			DrawLabel(printLabel ?? currentLabel, e.Graphics);
			e.HasMorePages = false;
		}

		protected override bool testData()
		{
			return getLabel().EquipmentID != string.Empty;
		}
	}
}

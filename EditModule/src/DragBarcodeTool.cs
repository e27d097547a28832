/*
 * Drag tool whose mock, shown while dragging, is a Code 39 barcode drawn by the TBarCode library
 * on a white background. The constructor sets up one Barcode instance with placeholder data,
 * quarter-module quiet zones and a fixed 96 DPI. Each CurrentScale change resizes the control from
 * the barcode's data-dependent width. MockFont changes during a drag pass the font to the barcode.
 * DrawMock draws the barcode into the bounding rectangle left by the last size calculation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TECIT.TBarCode;

namespace EditModule
{
	public class DragBarcodeTool : DragTool
	{
		#region Variables

		/// <summary>
		/// The barcode.
		/// </summary>
		private Barcode m_Barcode;

		#endregion

		#region Properties

		public override Font MockFont
		{
			get
			{
				return base.MockFont;
			}
			set
			{
				base.MockFont = value;

				// The font reaches the barcode only on the dragging copy; a toolbox tool rescaled
				// by the base CurrentScale setter keeps the barcode's font unchanged.
				if (IsDragging == true)
				{
					m_Barcode.Font = value;
				}
			}
		}

		public override string ToolTipText
		{
			get
			{
				return Localizable.BarcodeToolTipText;
			}
		}

		public override float CurrentScale
		{
			set
			{
				base.CurrentScale = value;
				// Runs after the base setter has scaled the control and font, so the
				// barcode-derived size replaces the generic scaled size; invalid data or a library
				// exception yields Size.Empty.
				this.Size = CalculateMinimumBarcodeSize();
			}
		}

		#endregion

		#region Class constructor

		/// <summary>
		/// The default constructor.
		/// </summary>
		public DragBarcodeTool(DragToolType type)
			: base(type)
		{
			#region Inherited values

			ImageOff = EditModule.Properties.Resources.sm_barcode_off;
			ImageOn = EditModule.Properties.Resources.sm_barcode_on;
			Icon = ImageOff;
			IsDesignTool = false;
			ToolName = Localizable.BarcodeToolName;

			#endregion

			#region Barcode

			m_Barcode = new Barcode();

			m_Barcode.Licensee = "Mem: Northwind Traders XX-00000";
			m_Barcode.LicenseType = LicenseType.Developer;
			m_Barcode.LicenseCount = 1;
			m_Barcode.LicenseKey = "YOUR_LICENSE_KEY";
			m_Barcode.LicensedProduct = TBarCodeProduct.TBarCode_Enterprise;

			// Single placeholder character so the mock has something to encode.
			m_Barcode.Data = "1";
			m_Barcode.BarcodeType = TECIT.TBarCode.BarcodeType.Code39;
			m_Barcode.GdiDrawingMode = GdiDrawingMethod.GdiPlus;
			m_Barcode.Decoder = Decoder.Bwip;

			m_Barcode.QuietZoneLeft = m_Barcode.QuietZoneRight = 0.25;
			m_Barcode.QuietZoneUnit = QuietZoneUnit.Module;

			m_Barcode.Dpi = 96.0;
			m_Barcode.IgnoreDpiFromDC = true;
			m_Barcode.BoundingRectangle = this.ClientRectangle;

			#endregion
		}

		#endregion

		#region Methods

		private Size CalculateMinimumBarcodeSize()
		{
			Exception exception = new Exception();

			Size result = Size.Empty;
			try
			{
				if (m_Barcode.IsDataValid(out exception) == true)
				{
					m_Barcode.Dpi = 96.0;
					// Data-dependent mode lets the library report the natural size; the mode is
					// switched back to Fixed below so Draw fills the rectangle set here.
					m_Barcode.SizeMode = SizeMode.DataDepended;
					SizeF size = m_Barcode.CalculateBarcodeSize(null);
					// Treats the library size as millimetres and converts to pixels at 96 DPI,
					// e.g. 25.4 mm becomes 96 px.
					size = new SizeF(size.Width / 25.4F * 96.0F, size.Height / 25.4F * 96.0F);

					// Height does not come from the barcode: with Font.Height 13 and scale 1 it is
					// (24 + 13) * 1 = 37 px.
					result = new Size(
						Convert.ToInt32(size.Width * CurrentScale),
						Convert.ToInt32((24 + this.Font.Height) * CurrentScale));

					m_Barcode.BoundingRectangle = new Rectangle(0, 0, result.Width, result.Height);
					m_Barcode.SizeMode = SizeMode.Fixed;
				}
			}
			catch
			{
			}

			return result;
		}

		#endregion

		#region Drawing

		protected override void DrawMock(Graphics g)
		{
			base.DrawMock(g);
			g.Clear(Color.White);

			m_Barcode.Draw(g);
		}

		#endregion
	}
}

/*
 * Contract for a control that paints into a buffer, paints its background separately, and prints
 * onto a Graphics target. It tracks an actual position apart from its scaled on-screen size and
 * location. Mouse and click events reach it through the RaiseOn methods, and InputFocus links one
 * control to another.
 */
namespace EditModule
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	public interface iPrintableControl
	{
		
		Rectangle ActualPosition { get; set; }
		Font PrintFont { get; set; }
		bool InputMode { get; set; }
		bool Transparent { get; set; }
		bool Negative { get; set; }
		bool DisplayTransparent { get; }

		bool BufferVisible { get; set; }
		
		bool CanResizeHeight { get; }
		bool CanResizeWidth { get; }
		
		void PaintToBuffer(System.Drawing.Graphics paintTarget);
		void PaintBackgroundToBuffer(System.Drawing.Graphics paintTarget);
		void Print(System.Drawing.Graphics printTarget);

		/// <summary>
		/// Each SetScaled method takes a location or size measured at currentScale together with
		/// that factor.
		/// </summary>
		void SetScaledLocation(float currentScale, Point scaledLocation);
		void SetScaledWidth(float currentScale, int scaledWidth);
		void SetScaledHeight(float currentScale, int scaledHeight);
		void ScaleReset();
		void ScaleFont(float currentScale);
		void ScaleControl(float currentScale);
		void ScaleLocation(float currentScale);

		// Events
		void RaiseOnClick(EventArgs e);
		void RaiseOnMouseDown(MouseEventArgs e);
		void RaiseOnMouseUp(MouseEventArgs e);
		void RaiseOnMouseEnter(EventArgs e);
		void RaiseOnMouseLeave(EventArgs e);
		void RaiseOnMouseMove(MouseEventArgs e);

		iPrintableControl InputFocus { get; set; }
		bool IsEntered { get; }

	}
}

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;


namespace oblavia
{
	public class frmProgressBar: System.Windows.Forms.Form
	{
		private const int SC_CLOSE = 0xF060;
		private const uint MF_GRAYED = 0x1;
		private const uint MF_BYCOMMAND = 0x0;

		[DllImport("user32.dll")]
		private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);
		[DllImport("user32.dll")]
		private static extern bool EnableMenuItem(IntPtr hMenu, uint uIDEnableItem, uint uEnable);
		/// <summary>
		/// Greying the Close item in the system menu also disables the title bar X. FormClosing
		/// still guards closing via Alt+F4.
		/// </summary>
		private void DisableCloseButton()
		{
			IntPtr hMenu = GetSystemMenu(this.Handle, false);
			EnableMenuItem(hMenu, SC_CLOSE, MF_GRAYED);
		}

		// properties
		public string Caption
		{
			get { return this.lblCaption.Text; }
			set { this.lblCaption.Text = value; }
		}

		public bool ShowCancel
		{
			get { return this.btnCancel.Visible; }
			set { this.btnCancel.Visible = value; }
		}

		/// <summary>
		/// DoWork handlers poll this and set e.Cancel themselves, because CancelAsync only raises
		/// the flag.
		/// </summary>
		public bool WorkerCancellationPending
		{
			get { return this.bgwWorkerThread.CancellationPending; }
		}

		public int ProgressMaximum
		{
			get { return this.prgProgress.Maximum; }
			set { this.prgProgress.Maximum = value; }
		}

		public int ProgressMinimum
		{
			get { return this.prgProgress.Minimum; }
			set { this.prgProgress.Minimum = value; }
		}

		public System.Windows.Forms.ProgressBarStyle ProgressStyle
		{
			get { return this.prgProgress.Style; }
			set { this.prgProgress.Style = value; }
		}

		public object WorkerObject { get; set; }
		public System.ComponentModel.DoWorkEventHandler WorkerThread;

		// functions
		public frmProgressBar()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The button is disabled so that repeated clicks cannot queue more cancellations. The
		/// DialogResult set here does not close the dialog while the worker is busy, because
		/// FormClosing blocks it.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.btnCancel.Enabled = false;
			this.bgwWorkerThread.CancelAsync();
			this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Safe to call from the DoWork thread, because ProgressChanged is raised on the thread
		/// that started the worker.
		/// </summary>
		public void ReportProgress(int percentProgress)
		{
			this.bgwWorkerThread.ReportProgress(percentProgress);
		}

		public void ReportProgress(int percentProgress, object userState)
		{
			this.bgwWorkerThread.ReportProgress(percentProgress, userState);
		}

		// eventhandler
		private void bgwWorkerThread_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
		{
			frmProgressUserState userState = e.UserState as frmProgressUserState;
			if (userState != null)
			{
				this.lblCaption.Text = userState.Caption;
			}
			// Each report adds that percentage of Maximum to the current Value instead of setting
			// it, and the sum is clamped at Maximum. For example, with Maximum 200, two reports of
			// 10 move Value from 0 to 20 and then to 40. A negative percentage lowers Value, and
			// ProgressBar throws if Value falls below Minimum.
			int obj = (int)(this.prgProgress.Maximum * e.ProgressPercentage * 0.01);
			if (this.prgProgress.Value + obj <= this.prgProgress.Maximum)
			{
				this.prgProgress.Value += obj;
			}
			else
			{
				this.prgProgress.Value = this.prgProgress.Maximum;
			}
		}

		/// <summary>
		/// Cancelled is true only when the DoWork handler set e.Cancel. A handler that polls
		/// WorkerCancellationPending but just returns ends with OK.
		/// </summary>
		private void bgwWorkerThread_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			if (!e.Cancelled)
			{
				this.DialogResult = DialogResult.OK;
			}
			else
			{
				this.DialogResult = DialogResult.Cancel;
			}
		}

		/// <summary>
		/// While the worker runs, every close attempt is refused and turned into a cancellation
		/// request. This includes the one caused by setting DialogResult. The dialog closes only
		/// when RunWorkerCompleted sets DialogResult again.
		/// </summary>
		private void frmProgressBar_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (bgwWorkerThread.IsBusy)
			{
				bgwWorkerThread.CancelAsync();
				e.Cancel = true;
			}
		}

		private void frmProgressBar_Shown(object sender, System.EventArgs e)
		{
			//not supported on mono at the moment: http://www.mono-project.com/docs/gui/winforms/missing-features/
			if (!MonoSupport.IsRunningOnMono) {
				DisableCloseButton();
			}
			// The worker is built and wired here so that DoWork picks up whatever WorkerThread
			// holds when the dialog is shown. WorkerThread and WorkerObject must therefore be
			// assigned before ShowDialog.
			this.bgwWorkerThread = new System.ComponentModel.BackgroundWorker();
			this.bgwWorkerThread.WorkerReportsProgress = true;
			this.bgwWorkerThread.WorkerSupportsCancellation = true;
			this.bgwWorkerThread.DoWork += this.WorkerThread;
			this.bgwWorkerThread.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwWorkerThread_ProgressChanged);
			this.bgwWorkerThread.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwWorkerThread_RunWorkerCompleted);

			this.bgwWorkerThread.RunWorkerAsync(WorkerObject);
		}

		// override
		protected override void Dispose(bool disposing)
		{
			if ((disposing) && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		// designer
		private IContainer components;
		private ProgressBar prgProgress;
		private Label lblCaption;
		private Button btnCancel;
		private System.ComponentModel.BackgroundWorker bgwWorkerThread;

		private void InitializeComponent()
		{
			this.prgProgress = new System.Windows.Forms.ProgressBar();
			this.lblCaption = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.bgwWorkerThread = new System.ComponentModel.BackgroundWorker();
			this.SuspendLayout();
			// 
			// prgProgress
			// 
			this.prgProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.prgProgress.Location = new System.Drawing.Point(12, 34);
			this.prgProgress.Name = "prgProgress";
			this.prgProgress.Size = new System.Drawing.Size(288, 23);
			this.prgProgress.TabIndex = 0;
			// 
			// lblCaption
			// 
			this.lblCaption.AutoSize = true;
			this.lblCaption.Location = new System.Drawing.Point(12, 9);
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.Size = new System.Drawing.Size(43, 13);
			this.lblCaption.TabIndex = 1;
			this.lblCaption.Text = "Caption";
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(225, 66);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// bgwWorkerThread
			// 
			this.bgwWorkerThread.RunWorkerCompleted += this.bgwWorkerThread_RunWorkerCompleted;
			this.bgwWorkerThread.ProgressChanged += this.bgwWorkerThread_ProgressChanged;
			// 
			// frmProgressBar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(312, 98);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.lblCaption);
			this.Controls.Add(this.prgProgress);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmProgressBar";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmProgressBar";
			this.Shown += new System.EventHandler(this.frmProgressBar_Shown);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmProgressBar_FormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}

	/// <summary>
	/// A report whose userState is one of these replaces the dialog caption before the bar moves.
	/// </summary>
	public class frmProgressUserState
	{

		public string Caption
		{
			get;
			set;
		}

	}

	/// <summary>
	/// Provides extension methods for the Graphics class,
	/// that allows to draw text with origin at the top-left corner of output string,
	/// as opposite to baseline of text by default
	/// </summary>
	public static class GraphicsExtensions
	{
		// some Dictionary to store factor of translate for scaled Graphics
		private static Dictionary<Graphics, float> s_Factors = new Dictionary<Graphics, float>();

		/// <summary>
		/// Obtains translate factor for a particular Graphics
		/// </summary>
		/// <param name="g">An instance of Graphics object</param>
		/// <returns>Translate factor</returns>
		public static float GetTranslateFactor(this Graphics g)
		{
			// A Graphics with no stored factor uses 1, which is a plain untranslated origin.
			float res = 1;
			// The dictionary is shared by all threads. Entries are keyed by Graphics reference and
			// stay until UnsetTranslateFactor removes them.
			lock (typeof(GraphicsExtensions))
			{
				if (!s_Factors.TryGetValue(g, out res))
					res = 1;
			}
			return res;
		}

		/// <summary>
		/// Forces a Graphics object to use a specific scale factor
		/// (helps to get a correct behavior for scaled contexts)
		/// </summary>
		/// <param name="g">An instance of Graphics object</param>
		/// <param name="factor">A scale factor</param>
		public static void SetTranslateFactor(this Graphics g, float factor)
		{
			lock (typeof(GraphicsExtensions))
			{
				if (!s_Factors.ContainsKey(g))
				{
					s_Factors.Add(g, factor);
				}
				else
				{
					s_Factors[g] = factor;
				}
			}
		}

		/// <summary>
		/// Releases a scale factor from a particular Graphics object
		/// </summary>
		/// <param name="g">An instance of Graphics object</param>
		/// <param name="factor">A scale factor</param>
		public static void UnsetTranslateFactor(this Graphics g, float factor)
		{
			lock (typeof(GraphicsExtensions))
			{
				if (s_Factors.ContainsKey(g))
				{
					s_Factors.Remove(g);
				}
			}
		}

		/// <summary>
		/// Draws specificied string with origin at the top-left corner of output string
		/// </summary>
		/// <param name="g">An instance of Graphics object</param>
		/// <param name="text">Target string</param>
		/// <param name="font">Font</param>
		/// <param name="brush">Brush</param>
		/// <param name="x">X coordinate</param>
		/// <param name="y">Y coordinate</param>
		public static void DrawText(this Graphics g, string text, Font font, Brush brush, float x, float y)
		{
			DrawText(g, text, font, brush, new RectangleF(x, y, 0, 0));
		}

		/// <summary>
		/// Draws specificied string with origin at the top-left corner of output string
		/// </summary>
		/// <param name="g">An instance of Graphics object</param>
		/// <param name="text">Target string</param>
		/// <param name="font">Font</param>
		/// <param name="brush">Brush</param>
		/// <param name="point">Output point</param>
		public static void DrawText(this Graphics g, string text, Font font, Brush brush, PointF point)
		{
			DrawText(g, text, font, brush, new RectangleF(point, new Size(0, 0)));
		}

		/// <summary>
		/// Draws specificied string with origin at the top-left corner of output string
		/// </summary>
		/// <param name="g">An instance of Graphics object</param>
		/// <param name="text">Target string</param>
		/// <param name="font">Font</param>
		/// <param name="brush">Brush</param>
		/// <param name="rect">Output rectangle</param>
		public static void DrawText(this Graphics g, string text, Font font, Brush brush, RectangleF rect)
		{
			// The translation moves the origin to the rect corner, scaled by the stored factor.
			// For example, X 10 with factor 2 shifts by 20. Save and Restore undo that shift for
			// the caller.
			GraphicsState state = g.Save();
			// NoClip lets text extend past the rect. With a zero-size rect, as the point overloads
			// pass, the text is also laid out without wrapping.
			StringFormat format = new StringFormat(StringFormatFlags.NoClip);
			g.TranslateTransform(rect.X * g.GetTranslateFactor(), rect.Y * g.GetTranslateFactor());
			g.DrawString(
					text,
					font,
					brush,
					new RectangleF(PointF.Empty, rect.Size),
					format
			);
			g.Restore(state);
		}

		/// <summary>
		/// Draws specificied string with origin at the top-left corner of output string
		/// </summary>
		/// <param name="g">An instance of Graphics object</param>
		/// <param name="text">Target string</param>
		/// <param name="font">Font</param>
		/// <param name="brush">Brush</param>
		/// <param name="rect">Output rectangle</param>
		/// <param name="format">StringFormat</param>
		public static void DrawText(this Graphics g, string text, Font font, Brush brush, RectangleF rect, StringFormat format)
		{
			GraphicsState state = g.Save();
			// The caller's StringFormat keeps the NoClip flag after this call.
			format.FormatFlags |= StringFormatFlags.NoClip;
			g.TranslateTransform(rect.X * g.GetTranslateFactor(), rect.Y * g.GetTranslateFactor());
			g.DrawString(
					text,
					font,
					brush,
					new RectangleF(PointF.Empty, rect.Size),
					format
			);
			g.Restore(state);
		}

		/// <summary>
		/// Switches the colors of an SVG element and its children using a color map
		/// </summary>
		/// <param name="element">SVG element to be recolored</param>
		/// <param name="remap">Color map for "switching"</param>
		public static void SwitchColor(Svg.SvgElement element, System.Drawing.Imaging.ColorMap[] remap)
		{
			if (remap != null)
			{
				if (element is Svg.SvgVisualElement)
				{
					var visual = element as Svg.SvgVisualElement;
					if (visual.Fill is Svg.SvgColourServer)
					{
						var fill = visual.Fill as Svg.SvgColourServer;
						for (int i = 0; i < remap.Length; i++)
						{
							// Color equality also compares the name, so a named colour does not
							// match the same ARGB built from numbers. The first matching entry
							// wins.
							if (remap[i].OldColor == fill.Colour)
							{
								visual.Fill = new Svg.SvgColourServer(remap[i].NewColor);
								break;
							}
						}
						// The stroke is only looked at when the fill is a solid colour. An element
						// with a gradient fill keeps its stroke unchanged.
						var stroke = visual.Stroke as Svg.SvgColourServer;
						if (stroke != null)
						{
							for (int i = 0; i < remap.Length; i++)
							{
								if (remap[i].OldColor == stroke.Colour)
								{
									visual.Stroke = new Svg.SvgColourServer(remap[i].NewColor);
									break;
								}
							}
						}
					}
				}
				// Children are visited even when this element is not visual. A null remap skips
				// the whole subtree.
				foreach (var child in element.Children)
				{
					SwitchColor(child, remap);
				}
			}
		}

		public static void NegativeColor(Svg.SvgElement element)
		{
			if (element is Svg.SvgVisualElement)
			{
				var visual = element as Svg.SvgVisualElement;
				if (visual.Fill is Svg.SvgColourServer)
				{
					var fill = visual.Fill as Svg.SvgColourServer;
					if (visual.Fill is Svg.SvgColourServer)
					{
						visual.Fill = new Svg.SvgColourServer(fill.Colour.Negative());
					}
					// The stroke is only inverted when the fill is a solid colour.
					var stroke = visual.Stroke as Svg.SvgColourServer;
					if (visual.Stroke is Svg.SvgColourServer)
					{
						visual.Stroke = new Svg.SvgColourServer(stroke.Colour.Negative());
					}
				}
			}
			foreach (var child in element.Children)
			{
				NegativeColor(child);
			}
		}

		/// <summary>
		/// "Unswitches" the colors of an SVG element and its children back from the temporary color map to the original
		/// </summary>
		/// <param name="element">SVG element to be recolored</param>
		/// <param name="remap">Color map for "switching"</param>
		public static void UnswitchColor(Svg.SvgElement element, System.Drawing.Imaging.ColorMap[] remap)
		{
			// This is the reverse lookup by NewColor. It edits the existing colour servers in
			// place. Any element whose colour already equalled some NewColor before switching is
			// also changed to that entry's OldColor.
			if (remap != null)
			{
				if (element is Svg.SvgVisualElement)
				{
					var visual = element as Svg.SvgVisualElement;
					if (visual.Fill is Svg.SvgColourServer)
					{
						var fill = visual.Fill as Svg.SvgColourServer;
						for (int i = 0; i < remap.Length; i++)
						{
							if (remap[i].NewColor == fill.Colour)
							{
								fill.Colour = remap[i].OldColor;
								break;
							}
						}
						var stroke = visual.Stroke as Svg.SvgColourServer;
						if (stroke != null)
						{
							for (int i = 0; i < remap.Length; i++)
							{
								if (remap[i].NewColor == stroke.Colour)
								{
									stroke.Colour = remap[i].OldColor;
									break;
								}
							}
						}
					}
				}
				foreach (var child in element.Children)
				{
					UnswitchColor(child, remap);
				}
			}
		}

	}

	public class RecordCollection : System.ComponentModel.BindingList<object>
	{
		/// <summary>
		/// Sorts the records in place with the comparison, then tells bound lists to refresh.
		/// </summary>
		public void Sort(Comparison<object> comparison)
		{
			((List<object>)this.Items).Sort(comparison);
			this.ResetBindings();
		}
	}
	public class DataRecord
	{
		#region "Attribute -----------------------------------------------------------------"
		public int Copies { get; set; }
		public int Id
		{
			get;
			// Only derived types or this assembly can assign Id.
			protected internal set;
		}
		#endregion
	}

	[TypeConverter(typeof(oblavia.MeasurementUnitConverter))]
	public class MeasurementUnit
	{
		private string m_Name;
		public string Name
		{
			get{ return m_Name; }
			set{ m_Name = value; }
		}

		private string m_Abbreviation;
		public string Abbreviation
		{
			get{ return m_Abbreviation; }
			set{ m_Abbreviation = value; }
		}

		private float m_PointsPerInch;
		public float PointsPerInch
		{
			get{ return m_PointsPerInch; }
			set{ m_PointsPerInch = value; }
		}

		/// <summary>
		/// PointsPerInch 0 here makes this unit unusable as the source of Convert.
		/// </summary>
		public MeasurementUnit()
		{
			m_Name = string.Empty;
			m_PointsPerInch = 0;
		}

		public MeasurementUnit(string name, float pointsPerInch)
		{
			m_Name = name;
			m_PointsPerInch = pointsPerInch;
		}

		public MeasurementUnit(string name, float pointsPerInch, string abbreviation)
		{
			m_Name = name;
			m_PointsPerInch = pointsPerInch;
			m_Abbreviation = abbreviation;
		}

		public static oblavia.MeasurementUnit[] GetStandardUnits()
		{
			return new MeasurementUnit[] {
				MeasurementUnits.Inch,
				MeasurementUnits.HundredthInch,
				MeasurementUnits.Millimeter,
				MeasurementUnits.Centimeter,
				MeasurementUnits.Pixel,
				MeasurementUnits.Point,
				MeasurementUnits.Document
			};
		}
		/// <summary>
		/// For example, 2 inches to millimetres is 2 * 25.4 / 1 = 50.8, and 96 pixels to points is
		/// 96 * 72 / 96 = 72. A source unit with PointsPerInch 0 gives Infinity or NaN, not an
		/// exception.
		/// </summary>
		public static float Convert(float value, MeasurementUnit unitFrom, MeasurementUnit unitTo)
		{
			return value * (unitTo.PointsPerInch / unitFrom.PointsPerInch);
		}
		public override string ToString()
		{
			return m_Name;
		}

		/// <summary>
		/// How many of this unit make an inch, e.g. 1" = 25.4mm.
		/// </summary>
		public string GetPointsPerInchText()
		{
			return string.Format(System.Globalization.CultureInfo.CurrentCulture, "1\" = {0}{1}", m_PointsPerInch, m_Abbreviation);
		}
	}
	/// <summary>
	/// Every getter returns a new instance, and MeasurementUnit does not override Equals. Two reads
	/// of the same property therefore never compare equal by reference.
	/// </summary>
	public static class MeasurementUnits
	{
		public static MeasurementUnit Inch
		{
			get
			{
				return new MeasurementUnit("Inches", 1.0f, "\"");
			}
		}

		public static MeasurementUnit HundredthInch
		{
			get
			{
				return new MeasurementUnit("1/100 Inch", 100.0f, "/100\"");
			}
		}

		public static MeasurementUnit Millimeter
		{
			get
			{
				return new MeasurementUnit("Millimeters", 25.4f, "mm");
			}
		}

		public static MeasurementUnit Centimeter
		{
			get
			{
				return new MeasurementUnit("Centimeters", 2.54f, "cm");
			}
		}

		public static MeasurementUnit Pixel
		{
			get
			{
				return new MeasurementUnit("Pixels", 96f, "px");
			}
		}

		public static MeasurementUnit Point
		{
			get
			{
				return new MeasurementUnit("Points", 72f, "pt");
			}
		}

		public static MeasurementUnit Document
		{
			get
			{
				return new MeasurementUnit("Document", 300, "doc");
			}
		}
	}

	public class MeasurementUnitConverter : System.ComponentModel.TypeConverter
	{
		public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(string))
			{
				return true;
			}
			return base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			string text = value as string;

			if (text != null)
			{
				// The keys are the MeasurementUnits property names and the Name values that
				// ToString, and so ConvertTo, writes. Matching is case sensitive. Any other text
				// yields Inch.
				switch (text)
				{
				case "HundredthInch":
				case "1/100 Inch":
					return MeasurementUnits.HundredthInch;

				case "Millimeter":
				case "Millimeters":
					return MeasurementUnits.Millimeter;

				case "Centimeter":
				case "Centimeters":
					return MeasurementUnits.Centimeter;

				case "Pixel":
				case "Pixels":
					return MeasurementUnits.Pixel;

				case "Point":
				case "Points":
					return MeasurementUnits.Point;

				case "Document":
					return MeasurementUnits.Document;

				case "Inch":
				default:
					break;
				}
				return MeasurementUnits.Inch;
			}
			return base.ConvertFrom(context, culture, value);
		}
	}
	public struct GlyphMetrics
	{
		public int Width { get; set; }
		public int Height { get; set; }
		public int HorizontalBearingY { get; set; }
		public int HorizontalBearingX { get; set; }
		public int Ascent { get; set; }
		public int Descent { get; set; }

		/// <summary>
		/// All metrics are zero.
		/// </summary>
		public static readonly GlyphMetrics Empty;
	}
}

using System;
using System.Globalization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using System.Reflection;

using oblavia;

namespace EditModule
{
	/// <summary>
	/// Summary description for cDateTimePicker.
	/// </summary>
	[Serializable]
	public  class cDateTimePicker :  Panel, ISerializable, System.ICloneable, iPrintableControl, IXmlSerializable
	{
		protected DateTimePickerForMono m_DateTimePicker;
		protected Font m_CalendarFont = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular);
		protected PrintableControl m_PrintableControl;

		/// <summary>
		/// Looked up once through reflection on Mono and then invoked from
		/// SetHostedDateTimePickerFont; it stays null on other runtimes, so every use has to be
		/// guarded by MonoSupport.IsRunningOnMono.
		/// </summary>
		private static MethodInfo m_MonoCalcFormats;

		//BufferVisible property
		/// <summary>
		/// This indicates if the user wants the offscreen buffer visible
		/// to the user.  Used for debugging purposes only
		/// </summary>
		public bool BufferVisible			
		{
			get 
			{
				return m_PrintableControl.BufferVisible;
			}
			set 
			{
				m_PrintableControl.BufferVisible = value;
			}

		}
		//InputFocus property
		/// <summary>
		/// If this is an input control this can be used to set which control
		/// will have the focus when the user enters input mode
		/// </summary>
		public iPrintableControl InputFocus			
		{
			get 
			{
				return m_PrintableControl.InputFocus;
			}
			set 
			{
				m_PrintableControl.InputFocus = value;
			}

		}
		//IsEntered property
		/// <summary>
		/// This property indicates if we are currently entered in this control.
		/// It is used for painting logic
		/// </summary>
		public bool IsEntered			
		{
			get 
			{
				return m_PrintableControl.IsEntered;
			}
			set 
			{
				m_PrintableControl.IsEntered = value;
			}

		}
		#region ICloneable Members

		public object Clone()
		{
			cDateTimePicker ctrl = new cDateTimePicker();			

			// The shared printable state is copied first so the picker settings below are applied
			// on top of it rather than being overwritten by it.
			this.m_PrintableControl.CloneParentControl(ctrl);
			//now do our stuff
			ctrl.m_DateTimePicker.Value = this.m_DateTimePicker.Value;
			ctrl.m_DateTimePicker.Format = this.m_DateTimePicker.Format;
			ctrl.m_DateTimePicker.Enabled = this.m_DateTimePicker.Enabled;
			// The calendar font is cloned so that disposing one control never disposes the font
			// still held by its copy.
			ctrl.m_DateTimePicker.CalendarFont = (Font)this.m_DateTimePicker.CalendarFont.Clone ();
			return ctrl;
		}

		#endregion


		#region Serialization code
		//protected constructor needed for Serialization
		protected cDateTimePicker(SerializationInfo info, StreamingContext context) 
		{
			// This constructor does not chain to the public one, so it has to build the
			// PrintableControl and the hosted picker itself before anything is deserialized into
			// them.
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.UpdateStyles();
			m_PrintableControl = new PrintableControl(this);
			m_DateTimePicker = new DateTimePickerForMono ();
			
			m_PrintableControl.DeserializeControlProperties(info);
			m_DateTimePicker.Value = (System.DateTime)info.GetValue("Value", typeof(System.DateTime));
			m_DateTimePicker.Format = (System.Windows.Forms.DateTimePickerFormat)info.GetValue("Format", typeof(System.Windows.Forms.DateTimePickerFormat));
			// The calendar font is not part of the serialized data, so it is always reset to a
			// fixed font on load.
			m_DateTimePicker.CalendarFont = new Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		}

		/// <summary>
		/// Implements serialization
		/// </summary>
		/// <param name="info"></param>
		/// <param name="stream"></param>
		public void GetObjectData( SerializationInfo info, StreamingContext stream )
		{
			if( info == null )
				throw new ArgumentNullException( "info" );		
	
			// Keys "Value" and "Format" must match the names read back in the serialization
			// constructor.
			info.AddValue("Value", m_DateTimePicker.Value);
			info.AddValue("Format", m_DateTimePicker.Format);

			m_PrintableControl.SerializeControlProperties(info);
		}

		#endregion
		#region IXmlSerializable Members

		System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema()
		{
			throw new NotImplementedException("The method or operation is not implemented.");
		}

		void IXmlSerializable.ReadXml(System.Xml.XmlReader reader)
		{
			reader.ReadStartElement();

			m_PrintableControl.DeserializeControlProperties(reader);
			// note: DateTime.Ticks: the value of this instance expressed as the number of 100-nanosecond intervals that have elapsed since January 1, 0001 at 00:00:00.000 in the Gregorian calendar.
			long t = reader.ReadElementContentAsLong("value", string.Empty);
			m_DateTimePicker.Value = new DateTime(t);
			// The format is stored as its integer enum value, the same "{0:d}" form that WriteXml
			// writes.
			m_DateTimePicker.Format = (System.Windows.Forms.DateTimePickerFormat)reader.ReadElementContentAsInt("format", string.Empty);

			//xml consistence, read the size as last element from xml document and overwrite during 
			// deserialization	
			Size = XmlSerializationExtensions.ReadXmlAsSize("size", reader); //overwrite

			// Scaling at 1.0 aligns the hosted picker width with the size just read and takes the
			// height back from the picker.
			ScaleControl (1.0f);

			// Skips any element this reader did not consume until the closing element is reached,
			// so that newer or extra elements do not break loading.
			while (reader.Name != "date_time_picker")
				reader.Read ();

			reader.ReadEndElement ();
		}

		void IXmlSerializable.WriteXml(System.Xml.XmlWriter writer)
		{
			writer.WriteStartElement ("date_time_picker", string.Empty);
			m_PrintableControl.SerializeControlProperties(writer);

			// note: DateTime.Ticks: the value of this instance expressed as the number of 100-nanosecond intervals that have elapsed since January 1, 0001 at 00:00:00.000 in the Gregorian calendar.
			writer.WriteElementString("value", m_DateTimePicker.Value.Ticks.ToString(CultureInfo.InvariantCulture));
			// "{0:d}" writes the enum as its number, not its name, so ReadXml can parse it with
			// ReadElementContentAsInt.
			writer.WriteElementString("format", string.Format(CultureInfo.InvariantCulture, "{0:d}", m_DateTimePicker.Format));

			//xml consistence, write the Size at last.
			XmlSerializationExtensions.WriteXmlAsSize("size", this.Size, writer);

			writer.WriteEndElement ();
		}

		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public cDateTimePicker()
		{            
			m_PrintableControl = new PrintableControl(this);
			this.Name = "dtpTemplate";			
			m_DateTimePicker = new DateTimePickerForMono ();
			m_DateTimePicker.Format = DateTimePickerFormat.Short;
			// The picker is disabled outside input mode; the InputMode setter is the place that
			// enables it.
			this.m_DateTimePicker.Enabled = false;
			this.BackColor = System.Drawing.Color.White;
			this.ForeColor = System.Drawing.Color.Black;			
			ActualPosition = this.Bounds;
			this.ForeColor = System.Drawing.Color.Black;                
			this.BackColor = System.Drawing.Color.White;

			// The lookup runs on every construction, but the result is static and is the same each
			// time.
			if (MonoSupport.IsRunningOnMono) {
				// store this to allow subsequent calls without slow calls to GetType(), GetMethod() on each subsequent call
				m_MonoCalcFormats = typeof(DateTimePicker).GetMethod(
					"CalculateFormats",
					BindingFlags.Instance | BindingFlags.NonPublic);
			}
		}
		/// <summary>
		/// Dispose called by mainform to dispose this control
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// The hosted picker and the calendar font are owned here, and are only disposed when
			// disposing is true.
			base.Dispose (disposing);
			
			if(disposing)
			{
				if(m_DateTimePicker != null)
				{
					m_DateTimePicker.Dispose ();
				}
				if(m_CalendarFont != null)
				{
					m_CalendarFont.Dispose ();
				}
			}
		}
		/// <summary>
		/// OnPaint method.  Only painted if we are not in input mode because the
		/// textbox knows how to paint itself
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint (PaintEventArgs e)
		{			
			// While the picker is a child control it paints itself, so the buffer image is only
			// drawn when it has been removed, which happens outside input mode.
			if(!this.Controls.Contains (m_DateTimePicker))	
			{
				PaintToBuffer (e.Graphics );				
			}

			base.OnPaint (e);
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground (e);
		}
		#region iPrintableControl Members

		/// <summary>
		/// Print this label in a generic graphics device including PDF print device
		/// </summary>
		/// <param name="printTarget"></param>
		public void Print(Graphics printTarget)
		{
            // The graphics state is saved so that the translation and clip applied below are
            // undone for the next control printed on the same target.
            GraphicsState gState = printTarget.Save();
			GraphicsExtensions.TranslateTransform(printTarget, ActualPosition.X, ActualPosition.Y);
            printTarget.SetClip(new Region(new Rectangle(new Point(0, 0), ActualPosition.Size)), CombineMode.Replace);
			// In negative mode both colours are inverted, so the text stays readable against the
			// background.
			Color backColoArgb = this.Negative ? this.BackColor.Negative() : this.BackColor;
            Color textColoArgb = this.Negative ? this.ForeColor.Negative() : this.ForeColor;
            Rectangle rText = new Rectangle(Point.Empty, ActualPosition.Size);
			// A transparent control leaves whatever is already printed underneath it visible.
			if (!this.Transparent) 
			{
				printTarget.Clear (backColoArgb);
			}

			using (Brush b = new SolidBrush (textColoArgb))
				printTarget.DrawText (m_DateTimePicker.Value.ToShortDateString (), this.PrintFont, b, rText);
            
			printTarget.Restore(gState);
		}

		/// <summary>
		/// Paint this control to a graphics
		/// </summary>
		/// <param name="paintTarget"></param>
		public virtual void PaintToBuffer(Graphics paintTarget)
		{
			// A Bitmap cannot be created with a zero width or height, so painting is skipped in
			// that case.
			if(Width == 0 || Height == 0)
				return;

			using (Bitmap b = new Bitmap(this.Width, this.Height, PixelFormat.Format32bppArgb))
			{
				//Contains image of datetimepicker including own background color
				m_DateTimePicker.DrawToBitmap (b, new Rectangle (0, 0, Width, Height));
				//copy the bitmap of the datetimepicker to bit area of this control
				paintTarget.DrawImage (b, Point.Empty);
				if (!m_DateTimePicker.Enabled && MonoSupport.IsRunningOnMono) {
					// "emulate" the disabled control:
					paintTarget.FillRectangle (new SolidBrush (Color.FromArgb (128, SystemColors.Control)), ClientRectangle);
				}				
			}

		}

		/// <summary>
		/// Paint the background to the buffer
		/// </summary>
		/// <param name="paintTarget"></param>
		public virtual void PaintBackgroundToBuffer(Graphics paintTarget)
		{
			//nop	
		}

		/// <summary>
		/// Raise an OnClick event.  Not overridden here
		/// </summary>
		/// <param name="e"></param>
		public virtual void RaiseOnClick(EventArgs e)
		{
			this.OnClick (e);
		}

		/// <summary>
		/// Raise an OnMouseDown event
		/// </summary>
		/// <param name="e"></param>
		public virtual void RaiseOnMouseDown(MouseEventArgs e)
		{
			this.OnMouseDown (e);
		}


		/// <summary>
		/// Raise an OnMouseUp event
		/// </summary>
		/// <param name="e"></param>
		public virtual void RaiseOnMouseUp(MouseEventArgs e)
		{
			this.OnMouseUp (e);
			if(e.Button == MouseButtons.Right && ContextMenuStrip != null)
			{
				// On Mono the menu is told about its source control explicitly; this assumes the
				// strip is a ContextMenuStripEx.
				if (MonoSupport.IsRunningOnMono) {
					(ContextMenuStrip as ContextMenuStripEx).SetSourceControl (this);
				}
				ContextMenuStrip.Show(this, e.Location);
			}
		}

		/// <summary>
		/// Raise an OnMouseEnter event
		/// </summary>
		/// <param name="e"></param>
		public virtual void RaiseOnMouseEnter(EventArgs e)
		{
			this.IsEntered = true;
			this.OnMouseEnter (e);
		}

		/// <summary>
		/// Raise an OnMouseLeave event
		/// </summary>
		/// <param name="e"></param>
		public virtual void RaiseOnMouseLeave (EventArgs e)
		{
			this.IsEntered = false;		
			this.OnMouseLeave (e);
		}

		/// <summary>
		/// Raise an OnMouseMove event
		/// </summary>
		/// <param name="e"></param>
		public virtual void RaiseOnMouseMove(MouseEventArgs e)
		{
			this.OnMouseMove (e);
		}

		/// <summary>
		/// This method calls down into the PrintableControl
		/// </summary>
		/// <param name="currentScale"></param>
		/// <param name="scaledLocation"></param>		
		public void SetScaledLocation(float currentScale, Point scaledLocation)
		{
			m_PrintableControl.SetScaledLocation (currentScale, scaledLocation);
		}

		/// <summary>
		/// This method calls down into the PrintableControl
		/// </summary>		
		public void ScaleReset()
		{
			m_PrintableControl.ScaleReset();
		}

		/// <summary>
		/// This method sets if this is an input mode control or not and
		/// changes visibility accordingly
		/// </summary>
		public bool InputMode		
		{
			get 
			{				
				return m_PrintableControl.InputMode;
			}
			set 
			{
				// The contains check keeps the picker from being added twice when input mode is
				// switched on again.
				if (value && !this.Controls.Contains(m_DateTimePicker)) {
					this.Controls.Add(m_DateTimePicker);
				} else if (!value) {
					this.Controls.Remove(m_DateTimePicker);
				}
				// The control is hidden whenever input mode is off, not only when the picker is
				// removed.
				this.Visible = value;
				m_DateTimePicker.Enabled = value;
				m_PrintableControl.InputMode = value;
			}

		}
		#endregion
		#region Sizing
		/// <summary>
		/// set the width only.  The control height will remain the same
		/// </summary>
		/// <param name="currentScale"></param>
		/// <param name="width"></param>
		public void SetScaledWidth(float currentScale, int width)
		{
			//call parent method
			m_PrintableControl.SetScaledWidth (currentScale, width);
			// The picker width follows the width the panel has after scaling.
			m_DateTimePicker.Width = this.Width;            
		}

		/// <summary>
		/// This method sets the height only leaving the width constant
		/// </summary>
		/// <param name="currentScale"></param>
		/// <param name="height"></param>
		public void SetScaledHeight(float currentScale, int height)
		{
			m_PrintableControl.SetScaledHeight (currentScale, height);
		}

		/// <summary>
        /// Sets the location and scaling for the control
		/// </summary>
		/// <param name="currentScale"></param>		
		public void ScaleLocation (float currentScale)
		{
			m_PrintableControl.ScaleLocation (currentScale);			
		}

		/// <summary>
		/// Sets or gets the location, size of this control in
		/// the factory_label 
		/// </summary>
		public Rectangle ActualPosition			
		{
			get 
			{				
				return m_PrintableControl.ActualPosition;
			}
			set 
			{
				m_PrintableControl.ActualPosition = value;
			}

		}

		/// <summary>
		/// This controls if the boundary of the control shows up in test mode.
		/// One is supposed to see through a [oly control
		/// </summary>
		public bool DisplayTransparent			
		{
			get 
			{				
				return false;
			}
		}

		/// <summary>
		/// Does this control allow width resizing
		/// </summary>
		public bool CanResizeWidth			
		{
			get 
			{				
				return true;
			}
		}

		/// <summary>
		/// Can this control have its height resized
		/// </summary>
		public bool CanResizeHeight			
		{
			get 
			{				
				// The height is always taken from the hosted picker, which is why it cannot be
				// resized.
				return false;
			}
		}
		#region Font Handling
		/// <summary>
		/// returns the physical font that we print with
		/// </summary>
		public Font PrintFont			
		{
			get 
			{				
				return m_PrintableControl.PrintFont ;
			}
			set 
			{
				// call parent method
				m_PrintableControl.PrintFont = value;            
				// The scaled display font (this.Font) is passed on here, not the print font that
				// was just set.
				SetHostedDateTimePickerFont (this.Font);
			}

		}

		/// <summary>
		/// Sets the font for this control and the hosted DateTimePicker
		/// </summary>
		/// <param name="font"></param>
		protected void SetHostedDateTimePickerFont (Font font)
		{
			m_DateTimePicker.Font =  font;
			
			if (MonoSupport.IsRunningOnMono) {
				// On Mono the picker has to recalculate its format layout after a font change,
				// which is done through the private method cached at construction.
				m_MonoCalcFormats.Invoke (m_DateTimePicker, null);
			}

			m_DateTimePicker.CalendarFont = m_CalendarFont;
		}

		/// <summary>
		/// This is the one that scales the PRINTING size (i.e., when the
		/// font is originally set, logically like a tex box appears differently
		/// when it is printes than it appears on screen
		/// </summary>
		/// <param name="currentScale"></param>
		public void ScaleFont (float currentScale)
		{
			m_PrintableControl.ScaleFont (currentScale);
			//then we can set the font
			SetHostedDateTimePickerFont (this.Font);			
			//then set the height as just large as necessary
			this.Height=m_DateTimePicker.Height;
			//finally, and this is important, save the strictly scaled height
			SetScaledHeight (currentScale, this.Height);
		}
		#endregion

		#region Scaling Sizing
		/// <summary>
		/// This is the one that scales the DISPLAY size (i.e., when the
		/// font is originally set, logically like a tex box appears differently
		/// when it is printes than it appears on screen
		/// </summary>
		/// <param name="currentScale"></param>
		public void ScaleControl (float currentScale) 
		{
			m_PrintableControl.ScaleControl (currentScale);            
			// Width flows from the panel to the picker, while height flows from the picker back to
			// the panel.
			m_DateTimePicker.Width = this.Width;			
			this.Height= m_DateTimePicker.Height;

		}
		#endregion
		#endregion

		#region Source Control Replacement code

		#region iPrintableControl Members


		/// <summary>
		/// Sets or gets the transparency property
		/// </summary>
		public bool Transparent			
		{
			get 
			{				
				return m_PrintableControl.Transparent;
			}
			set 
			{
				m_PrintableControl.Transparent = value;
			}

		}

		#endregion
		#region Negative/Transparent
		/// <summary>
		/// Sets or gets if we are printing this control in negative
		/// </summary>
		public bool Negative			
		{
			get 
			{				
				return m_PrintableControl.Negative ;
			}
			set 
			{
				m_PrintableControl.Negative = value;
			}

		}

		#endregion
		#endregion
	}
}

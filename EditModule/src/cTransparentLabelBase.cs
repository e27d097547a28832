/*
 * A WinForms panel that draws a text label for a printable layout, with quarter-turn rotation,
 * mirroring, negative colours and an optional list of values to step through. Most shared state
 * (print position, print font, negative, transparency, focus) lives in a PrintableControl helper
 * created with this instance, while this class adds the StringFormat, rotation, flip and scaling
 * flags. PaintToBuffer (screen) and Print (printer) both go through Draw, which saves the Graphics
 * state, applies rotation then flip, fills the background, draws an optional border and the text,
 * and restores. When text is not scaleable, ScaleFont sizes the control and
 * autoSizeActualPositionToText sizes the print rectangle from the measured text.
 */
using System;
using System.IO.Compression;

using System.Xml;
using System.Xml.Serialization;


using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

using oblavia;

namespace EditModule
{
    [Serializable()]
	public class cTransparentLabelBase :  System.Windows.Forms.Panel, iPrintableControl, ICloneable, ISerializable, IXmlSerializable, iIncrementable, iFlipable
	{
        /// <summary>
        /// Degrees of rotation. The drawing code has branches only for 0, 90, 180 and 270; for any
        /// other value the background fill is skipped and no extra translation is applied.
        /// </summary>
        protected int m_Rotation = 0;

        /// <summary>
        /// Holds the properties shared with other printable controls; every property and method
        /// that forwards to it depends on it being created before use, which both constructors do.
        /// </summary>
        protected PrintableControl m_PrintableControl;

        /// <summary>
        /// Used for drawing, measuring and both kinds of serialization. This instance owns it and
        /// disposes it in Dispose.
        /// </summary>
        protected System.Drawing.StringFormat m_Format;
        /// <summary>
        /// False: text is drawn at font size and the control and ActualPosition are resized to fit
        /// it. True: the measured text is stretched to fill the rectangle and no auto-sizing
        /// happens.
        /// </summary>
        protected bool m_Scaleable = false;
        /// <summary>
        /// Only stored, cloned into nothing and serialized here; no drawing code in this class
        /// reads it.
        /// </summary>
        protected bool m_MultiLine;
        protected bool m_AutoIncrement = true;
        /// <summary>
        /// Position in m_ItemList of the value shown as Text; it can hold an out-of-range value, in
        /// which case the text is left alone.
        /// </summary>
        protected int m_Index;
        /// <summary>
        /// Values stepped through by the iIncrementable members; PrintText writes edits back into
        /// the entry at m_Index.
        /// </summary>
        protected System.Collections.Generic.List<string> m_ItemList = new System.Collections.Generic.List<string>();

        /// <summary>
        /// flip the text vertically
        /// </summary>
        protected bool m_FlipVertically;
        /// <summary>
        /// flip the text horizontally
        /// </summary>
        protected bool m_FlipHorizontally;

        /// <summary>
        /// When this value is true a border is drawn around the model Label Designer Items
        /// </summary>
        public bool BorderVisible
        {
            get
            {
                return m_BorderVisible;
            }
            set
            {
                m_BorderVisible = value;
                // Repaint at once, since PaintToBuffer reads m_BorderVisible on each paint.
                this.Invalidate();
            }
        }
        private bool m_BorderVisible = true;

        #region iPrintableControl Members
        /// <summary>
        /// This value is true when the mouse cursor is within the bounds of a Label Designer Item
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

        public bool AutoIncrement
        {
            get
            {
                return m_AutoIncrement;
            }
            set
            {
                m_AutoIncrement = value;
            }
        }

        /// <summary>
        /// This value is when the Label Designer Item has a transparent background
        /// </summary>
        public virtual bool Transparent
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

        /// <summary>
        /// This value is true when the Label Designer Item is larger than its bounds 
        /// and the text will get truncated
        /// </summary>
        public bool IsTruncated
        {
            get
            {
                // Scaleable text is stretched to its rectangle, so it cannot overflow. Otherwise
                // the text is measured with PrintFont wrapped at ActualPosition.Width; for example
                // a measured height of 30 against an ActualPosition height of 20 gives true.
                if (!m_Scaleable)
                {
                    // Reading Handle creates the window handle if it does not exist yet.
                    using (Graphics g = Graphics.FromHwnd(this.Handle))
                    {
                        SizeF fullSize = g.MeasureString(PrintText,
                                PrintFont, ActualPosition.Width, m_Format);
                        return (fullSize.Height > ActualPosition.Height);
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        #endregion
        
        public cTransparentLabelBase() : base()
		{
            m_PrintableControl = new PrintableControl(this);

            m_Format = new System.Drawing.StringFormat();
            // Removes FitBlackBox and adds LineLimit, so only whole lines are laid out, plus
            // NoClip, with no trimming; DrawText and every measuring call rely on these flags.
            m_Format.FormatFlags = m_Format.FormatFlags & ~(StringFormatFlags.FitBlackBox);

            //7.2.0.6540
            m_Format.FormatFlags |= StringFormatFlags.LineLimit | StringFormatFlags.NoClip;
            m_Format.Trimming = StringTrimming.None;

			Negative = false; 

			this.Text = Localizable.TextLabelToolText;
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8 + System.Convert.ToSingle(.25), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			// Digits of hour, minute and millisecond with no separators, e.g. 14:05 with 37 ms
			// gives "TrasparentLabel14537"; two labels can end up with the same name.
			this.Name = "TrasparentLabel" + System.DateTime.Now.Hour.ToString(System.Globalization.CultureInfo.InvariantCulture) 
				+ System.DateTime.Now.Minute.ToString(System.Globalization.CultureInfo.InvariantCulture) + System.DateTime.Now.Millisecond.ToString(System.Globalization.CultureInfo.InvariantCulture);
			// The PrintFont setter already sizes ActualPosition to the text, but the assignment
			// two lines below replaces that with the control's Bounds.
			PrintFont = new System.Drawing.Font("Microsoft Sans Serif", 8 + Convert.ToSingle(.25), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Size = new System.Drawing.Size(60, this.Height);
            ActualPosition = this.Bounds;
			m_Scaleable = false;

            //We may not be able to simulate GDI+ size calculation at this point . . . 
			m_Format.Alignment = System.Drawing.StringAlignment.Center;
			m_Format.LineAlignment = System.Drawing.StringAlignment.Near;

            ForeColor = Color.Black;
            BackColor = Color.White;

		}

		protected override void Dispose( bool disposing )
		{
			// Base disposal runs first, then the StringFormat this instance owns is released.
			base.Dispose(disposing);
            if (disposing)
            {
                if (m_Format != null)
                {
                    m_Format.Dispose();
                }
            }
		}

        #region PaintToGraphics

        protected void Draw(Graphics g, Font font, Rectangle rect, 
                bool drawBorder)
        {
            // Negative mode swaps in the inverted colour; the same choice is repeated in
            // DrawBorder and DrawText.
            Color _BackColor = Negative ? BackColor.Negative() : BackColor;
            
            // The saved state is restored at the end, so rotation, flip, scaling and pixel offset
            // never leak into the caller's Graphics.
            GraphicsState gState = g.Save();
            // Rotation is applied before the flip, so the flip works in the rotated local frame,
            // where a 90 or 270 degree label is rect.Height wide and rect.Width tall.
            ApplyRotation(g, rect);
            ApplyFlip(g, rect);
           
            if (!Transparent)
            {
                using (SolidBrush b = new SolidBrush(_BackColor))
                {
                    
                    if (m_Rotation == 0 || m_Rotation == 180)
                    {
                        g.FillRectangle(b, rect);
                    }
                    else if (m_Rotation == 90 || m_Rotation == 270)
                    {
                        // In a 90 or 270 degree frame the width and height are swapped, so a 100
                        // by 40 rect becomes a 40 by 100 fill from the local origin.
                        g.FillRectangle(b, new Rectangle(0, 0, rect.Height, rect.Width));
                    }
                }
            }

            if (drawBorder)
            {
                DrawBorder(g, rect);
            }

            DrawText(g, font, rect, drawBorder);
              
             // Undoes everything applied since the Save above.
             g.Restore(gState);
             

        }//end of protected void Draw(Graphics g, Font font, Rectangle rect, bool drawBorder)

        private void ApplyRotation(Graphics g, Rectangle rect)
        {
            g.RotateTransform(m_Rotation);
            // Each angle gets a shift that moves the rotated drawing area back onto the rectangle;
            // 0 needs none and other angles get none.
            switch (m_Rotation)
            {
                case 90:
                    GraphicsExtensions.TranslateTransform(g, 0, (float)-rect.Width);//7.2.0.6540
                    break;

                case 180:
                    GraphicsExtensions.TranslateTransform(g, -rect.Width, -rect.Height);//7.2.0.6540
                    break;

                case 270:
                    GraphicsExtensions.TranslateTransform(g, -rect.Height, 0);//7.2.0.6540
                    break;
            }
        }

        /// <summary>
        /// Mirrors by moving the origin to the far edge along each flipped axis and then scaling
        /// that axis by -1. For example a horizontal flip at rotation 0 with width 100 maps local x
        /// 0 to 100 and x 100 to 0. At 90 or 270 the local box is swapped, so Height and Width
        /// trade places in the shift.
        /// </summary>
        private void ApplyFlip(Graphics g, Rectangle rect)
        {
            //7.2.0.6540
            if (m_FlipHorizontally && m_FlipVertically)
            {
                if (m_Rotation == 0 || m_Rotation == 180)
                {
                    GraphicsExtensions.TranslateTransform(g, rect.Width, (float)rect.Height);
                }
                else
                {
                    GraphicsExtensions.TranslateTransform(g, rect.Height, (float)rect.Width);
                }

                g.ScaleTransform(-1, -1);
            }
            else if (m_FlipVertically)
            {
                if (m_Rotation == 0 || m_Rotation == 180)
                {
                    GraphicsExtensions.TranslateTransform(g, 0, (float)rect.Height);
                }
                else
                {
                    GraphicsExtensions.TranslateTransform(g, 0, (float)rect.Width);
                }

                g.ScaleTransform(1, -1);
            }
            else if (m_FlipHorizontally)
            {
                if (m_Rotation == 0 || m_Rotation == 180)
                {
                    GraphicsExtensions.TranslateTransform(g, rect.Width, 0);
                }
                else
                {
                    GraphicsExtensions.TranslateTransform(g, rect.Height, 0);
                }

                g.ScaleTransform(-1, 1);
            }
        }


        /// <summary>
        /// Draws a 1-pixel dashed frame in the (possibly inverted) background colour, sized to the
        /// local box, which is swapped for 90 and 270 degrees.
        /// </summary>
        protected void DrawBorder(Graphics g, Rectangle rect)
        {
            Color _BackColor = Negative ? BackColor.Negative() : BackColor;
            Pen p = new Pen(_BackColor, 1);
            p.DashCap = System.Drawing.Drawing2D.DashCap.Flat;
            p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

            // With half-pixel offset, starting at 0.5 and taking 1 off each side keeps the whole
            // line inside the box; Draw restores the previous mode afterwards.
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;

            RectangleF realRect = Rectangle.Empty;
            if (m_Rotation == 0 || m_Rotation == 180)
            {
                realRect = new RectangleF(.5f, .5f,
                                            rect.Width - 1, rect.Height - 1);
            }
            else if (m_Rotation == 90 || m_Rotation == 270)
            {
                realRect = new RectangleF(.5f, .5f,
                                            rect.Height - 1, rect.Width - 1);
            }

            g.DrawRectangle(p, realRect.X, realRect.Y, 
                realRect.Width, realRect.Height);

            if (MonoSupport.IsRunningOnMono)
            {
                g.DrawRectangle(Pens.Black, Rectangle.Empty);
            }
        }

        /// <summary>
        /// Draws nothing when Text is empty. Fixed-size text is laid out in the rect, swapped for
        /// 90 and 270, using m_Format. Scaleable text is measured at its natural size and the
        /// Graphics is scaled so that size fills the rect.
        /// </summary>
        protected virtual void DrawText(Graphics g, Font font, Rectangle rect, bool drawBorder)
        {
            Color _BackColor = Negative ? BackColor.Negative() : BackColor;
            Color _ForeColor = Negative ? ForeColor.Negative() : ForeColor;

            if (this.Text != string.Empty)
            {
                Brush brush = new SolidBrush(_ForeColor);
                if (!m_Scaleable)
                {
                    if (m_Rotation == 0 || m_Rotation == 180)
                    {
                        g.DrawText(Text, font, brush, rect, m_Format);
                    }
                    else
                    {
                        g.DrawText(Text, font, brush, new RectangleF(0, 0, rect.Height, rect.Width), m_Format);
                    }
                }
                else
                {
                    if (MonoSupport.IsRunningOnMono)
                    {
                        System.Drawing.Size sz = System.Windows.Forms.TextRenderer.MeasureText(g, Text, font);
                        if (m_Rotation == 0 || m_Rotation == 180)
                        {
                            // Example: text measuring 50 by 15 in a 100 by 30 rect gives scale
                            // factors 2 and 2, so the text drawn at its natural size fills the
                            // whole rect.
                            g.ScaleTransform((float)rect.Width / (float)sz.Width,
                              (float)rect.Height / (float)sz.Height);
                        }
                        else
                        {
                            g.ScaleTransform((float)rect.Height / (float)sz.Width,
                              (float)rect.Width / (float)sz.Height);
                            
                        }
                        System.Windows.Forms.TextRenderer.DrawText(g, Text, font,
                                new Rectangle(Point.Empty, sz), _ForeColor, System.Windows.Forms.TextFormatFlags.NoClipping);
                    }
                    else
                    {
                        StringFormat form = (StringFormat)m_Format.Clone();
                        form.Trimming = StringTrimming.None;
                        // NoWrap keeps the text on one line so it matches the single-line size
                        // from MeasureString, which the scale factors below are based on.
                        form.FormatFlags |= StringFormatFlags.FitBlackBox | StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
                        SizeF s = g.MeasureString(Text, font);
                        if (m_Rotation == 0 || m_Rotation == 180)
                        {

                            g.ScaleTransform((float)rect.Width / s.Width, (float)rect.Height / s.Height);
                            g.DrawText(Text, font, brush, new RectangleF(PointF.Empty, s), form);
                        }
                        else
                        {
                            // For 90 and 270 degrees the local box is rect.Height wide and
                            // rect.Width tall, so the factors use the swapped sides.
                            g.ScaleTransform((float)rect.Height / s.Width, (float)rect.Width / s.Height);
                            g.DrawText(Text, font, brush, new RectangleF(PointF.Empty, s), form);
                        }

                        // The adjusted copy is released here, so m_Format keeps its own flags
                        // for later layout, measuring and saving.
                        form.Dispose();

                    }
                }
            }
        }
        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }
        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaintBackground(e);
        }
        #region iTransparentControl Members

        /// <summary>
        /// Screen rendering: uses the control's own Font and Size at the origin, with the border
        /// when BorderVisible is true.
        /// </summary>
        virtual public void PaintToBuffer(System.Drawing.Graphics paintTarget)
        {
            Draw(paintTarget, this.Font, new Rectangle(Point.Empty, this.Size), m_BorderVisible);
        }

        virtual public void PaintBackgroundToBuffer(System.Drawing.Graphics paintTarget)
        {
        }

        /// <summary>
        /// Print rendering: moves the origin to ActualPosition, draws with PrintFont and no border,
        /// then restores the caller's state.
        /// </summary>
        virtual public void Print(Graphics printTarget)
        {
            GraphicsState state = printTarget.Save();
            GraphicsExtensions.TranslateTransform(printTarget, this.ActualPosition.X, this.ActualPosition.Y);
            // Intersects with any existing clip, so nothing is drawn outside the ActualPosition
            // rectangle.
            printTarget.SetClip(new Region(new Rectangle(new Point(0, 0), this.ActualPosition.Size)), System.Drawing.Drawing2D.CombineMode.Intersect);
            Draw(printTarget, this.PrintFont, new Rectangle(Point.Empty, ActualPosition.Size), false);
            printTarget.Restore(state);
        }

        virtual public void SetScaledLocation(float currentScale, Point scaledLocation)
        {
            m_PrintableControl.SetScaledLocation(currentScale, scaledLocation);
        }

        virtual public void SetScaledWidth(float currentScale, int width)
        {
            m_PrintableControl.SetScaledWidth(currentScale, width);
        }

        virtual public void SetScaledHeight(float currentScale, int height)
        {
            m_PrintableControl.SetScaledHeight(currentScale, height);
        }

        virtual public void ScaleLocation(float currentScale)
        {
            m_PrintableControl.ScaleLocation(currentScale);
        }

        virtual public bool Negative
        {
            get
            {
                return m_PrintableControl.Negative;
            }
            set
            {
                m_PrintableControl.Negative = value;
            }
        }

        virtual public bool InputMode
        {
            get
            {
                return m_PrintableControl.InputMode;
            }
            set
            {
                m_PrintableControl.InputMode = value;
            }
        }

        virtual public void ScaleReset()
        {
            m_PrintableControl.ScaleReset();
        }

        /// <summary>
        /// The scale is reset first so the control is not scaled again on top of an earlier factor;
        /// the font is then rescaled to match.
        /// </summary>
        virtual public void ScaleControl(float scaleFactor)
        {		
            ScaleReset();
            this.Scale(scaleFactor);
            ScaleFont(scaleFactor);
        }

        /// <summary>
        /// After the helper rescales the font, fixed-size text makes the control fit it: width is
        /// the measured text width plus 2 and height is Font.Height, swapped for 90 and 270.
        /// Example: a measured width of 47.6 and Font.Height 13 give Width 50 and Height 13 at
        /// rotation 0.
        /// </summary>
        virtual public void ScaleFont(float currentScale)
        {
            m_PrintableControl.ScaleFont(currentScale);
            if (!m_Scaleable)
            {
                Graphics g;
                // The Graphics comes from the top-level control when the label is hosted,
                // otherwise from the label itself, and is disposed below.
                if (this.TopLevelControl != null)
                {
                    g = this.TopLevelControl.CreateGraphics();
                }
                else
                {
                    g = this.CreateGraphics();
                }
                SizeF _Size = g.MeasureString(this.Text, this.Font,
                    new PointF(), m_Format);

                if (m_Rotation == 0 || m_Rotation == 180)
                {
                    this.Width = Convert.ToInt32(_Size.Width) + 2;
                    this.Height = Convert.ToInt32(this.Font.Height);
                }
                else
                {
                    this.Height = Convert.ToInt32(_Size.Width) + 2;
                    this.Width = Convert.ToInt32(this.Font.Height);
                }

                g.Dispose();
                
            }
        }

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

        public virtual Font PrintFont
        {
            get
            {
                return m_PrintableControl.PrintFont;
            }
            set
            {
                m_PrintableControl.PrintFont = value;
                this.autoSizeActualPositionToText();
            }
        }

        /// <summary>
        /// Picks a Graphics the same way as ScaleFont and disposes it after the measuring overload
        /// runs.
        /// </summary>
        protected void autoSizeActualPositionToText()
        {
            Graphics g;
            if (this.TopLevelControl != null)
            {
                g = this.TopLevelControl.CreateGraphics();
            }
            else
            {
                g = this.CreateGraphics();
            }
            this.autoSizeActualPositionToText(g); 
            g.Dispose();
        }

        /// <summary>
        /// For fixed-size text only: measures Text with PrintFont and no wrap width, adds 2 to each
        /// side, swaps the sides for 90 and 270, and keeps the current location. Example: 80.3 by
        /// 14.7 becomes 82 by 17 at rotation 0 and 17 by 82 at 90.
        /// </summary>
        protected void autoSizeActualPositionToText(Graphics g)
        {
            if (!m_Scaleable)
            {
                SizeF s = g.MeasureString(this.Text, m_PrintableControl.PrintFont, new PointF(), m_Format);
                Size newActualPositionSize;
                if (m_Rotation == 0 || m_Rotation == 180)
                {
                    newActualPositionSize = new Size(Convert.ToInt32(s.Width) + 2, Convert.ToInt32(s.Height) + 2);
                }
                else
                {
                    newActualPositionSize = new Size(Convert.ToInt32(s.Height) + 2, Convert.ToInt32(s.Width) + 2);
                }
                this.ActualPosition = new Rectangle(this.ActualPosition.Location,
                                                    newActualPositionSize);
            }
        }

        /// <summary>
        /// This method is used for duplication (copy and paste, or save and load) 
        /// of Label Designer Items.  Implements ICloneable.Clone
        /// When a control in label designer is copied, it is cloned and inserted in 
        /// a list . . .
        /// </summary>
        /// <returns>a duplicated Label Designer Item</returns>
        virtual public object Clone()
        {
            // Starts from a default instance so it gets its own StringFormat, then has the helper
            // copy the shared properties onto it.
            cTransparentLabelBase r = new cTransparentLabelBase();
            m_PrintableControl.CloneParentControl(r);
            r.Alignment = this.Alignment;
            r.m_Rotation = m_Rotation;
            // Going through the property also re-sizes the clone's ActualPosition when the text is
            // not scaleable.
            r.Scaleable = this.Scaleable;
            // A separate list, so stepping or editing items on the copy leaves this instance
            // unchanged.
            r.m_ItemList = new System.Collections.Generic.List<string>(m_ItemList);
            r.m_Index = this.m_Index;

            return r;
        }

        #endregion

        #region ISerializable Members

        /// <summary>
        /// The keys written here must match those read by the serialization constructor below.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            m_PrintableControl.SerializeControlProperties(info);
            info.AddValue("MultiLine", m_MultiLine);
            info.AddValue("Format", m_Format); 
            info.AddValue("Scaleable", m_Scaleable);
            info.AddValue("Rotation", m_Rotation);
        }

        /// <summary>
        /// Reads this class's fields first, then creates the helper and lets it restore its own
        /// properties from the same info.
        /// </summary>
        public cTransparentLabelBase(SerializationInfo info, StreamingContext context)
        {
            m_MultiLine = (bool)info.GetValue("MultiLine", typeof(bool));
            m_Format = (StringFormat)info.GetValue("Format", typeof(StringFormat));
            m_Scaleable = (bool)info.GetValue("Scaleable", typeof(bool));
            m_Rotation = (int)info.GetValue("Rotation", typeof(int));
            
            m_PrintableControl = new PrintableControl(this);
            m_PrintableControl.DeserializeControlProperties(info);

            // Opaque labels get user painting with double buffering to cut flicker; transparent
            // ones keep the default styles.
            if (!Transparent)
            {
                this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
                this.UpdateStyles();
            }

            // Resizes the control to the restored text and font at scale 1.
            ScaleFont(1);

        }
        #endregion

        #region IXmlSerializable Members

        System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema()
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            // Elements must appear in the order WriteXml writes them: multi_line, format,
            // scaleable, rotation, then the helper's properties.
            reader.ReadStartElement();
            /*
             * <multi_line>false</multi_line>
      <format></format>
      <scaleable>false</scaleable>
      <rotation>0</rotation>
             
             */
            m_MultiLine = reader.ReadElementContentAsBoolean("multi_line", string.Empty);
            m_Format = XmlSerializationExtensions.ReadXmlAsStringFormat("format", reader);
            m_Scaleable = reader.ReadElementContentAsBoolean("scaleable", string.Empty);
            m_Rotation = reader.ReadElementContentAsInt("rotation", string.Empty);

            m_PrintableControl.DeserializeControlProperties(reader);

            if (!Transparent)
            {
                this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
                this.UpdateStyles();
            }

            ScaleFont(1);
            // Skips any nodes left unread until the closing wrapper element, so ReadEndElement
            // consumes exactly this label's element.
            while (reader.Name != "transparent_label_base")
            {
                reader.Read();
            }
            reader.ReadEndElement();
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("transparent_label_base", string.Empty);
            // Lower-cased because bool.ToString gives "True" or "False", which the xs:boolean
            // parsing in ReadElementContentAsBoolean rejects.
            writer.WriteElementString("multi_line", m_MultiLine.ToString().ToLowerInvariant());
            XmlSerializationExtensions.WriteXmlAsStringFormat("format", m_Format, writer);
            writer.WriteElementString("scaleable", m_Scaleable.ToString().ToLowerInvariant());
            writer.WriteElementString("rotation", m_Rotation.ToString(System.Globalization.CultureInfo.InvariantCulture));
            m_PrintableControl.SerializeControlProperties(writer);
            writer.WriteEndElement();
        }

        #endregion

        public virtual string PrintText
        {
            get
            {
                return this.Text;
            }
            set
            {
                
                this.Text = value;
                // Keeps the current list entry in step with edited text, so stepping away and back
                // shows the edit.
                if (m_ItemList != null && m_Index >= 0 & m_Index < m_ItemList.Count)
                {
                    m_ItemList[m_Index] = value;
                }
            }
        }

        public virtual bool DisplayTransparent
        {
            get
            {
                return this.Transparent;
            }
        }

        public virtual bool Scaleable
        {
            get
            {
                return m_Scaleable;
            }
            set
            {
                m_Scaleable = value;
                // Switching to scaleable leaves ActualPosition as it is; switching back re-sizes
                // it to the text.
                this.autoSizeActualPositionToText();
            }
        }
        /// <summary>
        /// Indirectly determines whether TextLabels are 
        /// allowed to resize their heights.  The TextLabel
        /// can't resize its height unless m_Scaleable is true.
        /// </summary>
        public virtual bool CanResizeHeight
        {
            get
            {
                return m_Scaleable; 
            }
        }
        /// <summary>
        /// Indirectly determines whether TextLabels are 
        /// allowed to resize their Widths.  The TextLabel
        /// can't resize its Width unless m_Scaleable is true.
        /// </summary>
        public virtual bool CanResizeWidth
        {
            get
            {
                return m_Scaleable; 
            }
        }
        public virtual bool MultiLine
        {
            get
            {
                return m_MultiLine;
            }
            set
            {
                m_MultiLine = value;
            }
        }
        #region iIncrementable Members

        /// <summary>
        /// Wants to return the underlying reference, but must be passed as copy.
        /// </summary>
        public string[] ItemArray
        {
            get
            {
                // Returns a copy, so changing the array does not change the stored list.
                return m_ItemList.ToArray();
            }
            set
            {
                // Copies the input and reshows the entry at the current index when it is in range;
                // a null array throws from the List constructor.
                m_ItemList = new System.Collections.Generic.List<string>(value);
                if (m_Index >= 0 & m_Index < m_ItemList.Count)
                {
                    PrintText = m_ItemList[m_Index];
                }
            }
        }

        /// <summary>
        /// Empties the list but leaves m_Index and the shown text unchanged.
        /// </summary>
        public void Clear()
        {
            m_ItemList.Clear();
        }

        /// <summary>
        /// Moves forward only while a later entry exists. Example: with 3 items and index 2 it
        /// returns false and nothing changes.
        /// </summary>
        public bool IncrementIndex()
        {
            if ((m_ItemList != null) && (m_ItemList.Count > 0) && (m_Index < (m_ItemList.Count - 1)))
            {
                m_Index++;
                PrintText = m_ItemList[m_Index];
                return true;
            }
            return false;
        }

        /// <summary>
        /// Moves back only while the index is above 0, and returns whether it moved.
        /// </summary>
        public bool DecrementIndex()
        {
            if ((m_ItemList != null) && (m_ItemList.Count > 0) && (m_Index > 0))
            {
                m_Index--;
                PrintText = m_ItemList[m_Index];
                return true;
            }
            return false;
        }

        public void GoToFirstIndex()
        {
            // Does nothing when the list is empty or the first entry is already current.
            if ((m_ItemList != null) && (m_ItemList.Count > 0) && (m_Index != 0))
            {
                m_Index = 0;
                PrintText = m_ItemList[m_Index];
            }
        }

        public void GoToLastIndex()
        {
            if ((m_ItemList != null) && (m_ItemList.Count > 0) && (m_Index != (m_ItemList.Count - 1)))
            {
                m_Index = m_ItemList.Count - 1;
                PrintText = m_ItemList[m_Index];
            }
        }

        /// <summary>
        /// Appends without changing the index or the shown text; a null array throws from AddRange.
        /// </summary>
        public void AddItems(string[] items)
        {
            m_ItemList.AddRange(items);
        }

        public int MinimumIndex
        {
            get
            {
                return 0;
            }
        }

        public int MaximumIndex
        {
            get
            {
                // Gives -1 for an empty list.
                return m_ItemList.Count - 1;
            }
        }

        public int Index
        {
            get
            {
                return m_Index;
            }
            set
            {
                // The value is stored even when out of range.
                m_Index = value;
                //if wrong inputs, try to be cool about it and stay in bounds
                if (m_Index >= 0 & m_Index < m_ItemList.Count)
                {
                    PrintText = m_ItemList[m_Index];
                }
            }
        }
        #endregion
        #region Event Handler chain helpers
        /// <summary>
        /// Exists to help with Controling event chains.
        /// </summary>
        /// <param name="e">The event to be raised.</param>
        public virtual void RaiseOnClick(EventArgs e)
        {
            this.OnClick(e);
        }

        /// <summary>
        /// Exists to help with Controling event chains.
        /// </summary>
        /// <param name="e">The event to be raised.</param>
        public virtual void RaiseOnMouseDown(MouseEventArgs e)
        {
            this.OnMouseDown(e);
        }

        /// <summary>
        /// Exists to help with Controling event chains.
        /// </summary>
        /// <param name="e">The event to be raised.</param>
        public virtual void RaiseOnMouseUp(MouseEventArgs e)
        {
            // The handler chain runs first, then a right-click opens the context menu at the mouse
            // position.
            this.OnMouseUp(e);
            if (e.Button == MouseButtons.Right)
            {
                if (this.ContextMenuStrip != null)
                {
                    if (MonoSupport.IsRunningOnMono)
                    {
                        ContextMenuStripEx cmsx = this.ContextMenuStrip as ContextMenuStripEx;
                        cmsx.SetSourceControl(this);
                    }
                    this.ContextMenuStrip.Show(this, e.Location);
                }
            }
        }

        /// <summary>
        /// Exists to help with Controling event chains.
        /// </summary>
        /// <param name="e">The event to be raised.</param>
        public virtual void RaiseOnMouseEnter(EventArgs e)
        {
            // The flag is set before the event is raised, so handlers already see the label as
            // entered.
            IsEntered = true;
            this.OnMouseEnter(e);
        }

        /// <summary>
        /// Exists to help with Controling event chains.
        /// </summary>
        /// <param name="e">The event to be raised.</param>
        public virtual void RaiseOnMouseLeave(EventArgs e)
        {
            IsEntered = false;
           
            this.OnMouseLeave(e);
        }

        /// <summary>
        /// Exists to help with Controling event chains.
        /// </summary>
        /// <param name="e">The event to be raised.</param>
        public virtual void RaiseOnMouseMove(MouseEventArgs e)
        {
            this.OnMouseMove(e);
        }

        #endregion

        /// <summary>
        /// Stored in m_Format, so it affects both drawing and measuring and is saved with the
        /// format.
        /// </summary>
        public virtual StringAlignment Alignment
        {
            get 
            {
                return m_Format.Alignment;
            }
            set
            {
                m_Format.Alignment = value;
            }
        }
        #region iFlippable Members

        /// <summary>
        /// flip the text horizontally
        /// </summary>
        public void FlipHorizontally()
        {
            // At 90 or 270 degrees the flip flags act in the rotated frame, so an on-screen
            // horizontal flip toggles the vertical flag instead. Example: at rotation 90 this
            // toggles m_FlipVertically.
            if (m_Rotation % 180 == 0)
            {
                m_FlipHorizontally = m_FlipHorizontally ? false : true;
            }
            else
            {
                m_FlipVertically = m_FlipVertically ? false : true;
            }
            this.Invalidate();
        }

        /// <summary>
        /// flip the text vertically
        /// </summary>
        public void FlipVertically()
        {
            // Mirrors FlipHorizontally: at 90 or 270 degrees the horizontal flag is the one
            // toggled.
            if (m_Rotation % 180 == 0)
            {
                m_FlipVertically = m_FlipVertically ? false : true;
            }
            else
            {
                m_FlipHorizontally = m_FlipHorizontally ? false : true;
            }
            this.Invalidate();
        }

        #endregion
    }
}

/*
 * Wraps a NumericUpDown inside a Panel so it can be shown as a live input field or drawn as a
 * static picture, either for printing or into a buffer. The inner m_NumericUpDown holds the
 * minimum, maximum, increment, value and alignment, while m_PrintableControl holds position,
 * scale, negative and transparency state; most members only forward to one of the two. The state
 * is saved and restored through binary ISerializable and through XML, and in both paths the range
 * is restored before the value. InputMode attaches, shows and enables the inner control; otherwise
 * it is detached and the panel is only drawn through Print or PaintToBuffer.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using oblavia;

namespace EditModule
{
    /// <summary>
    /// Serves as a printable, incrementable and alignable form element; the iIncrementable members
    /// treat the numeric range as a list of steps numbered from zero.
    /// </summary>
    [Serializable()]
    public class cNumericUpDown : Panel, ISerializable, ICloneable, iPrintableControl, iIncrementable, IXmlSerializable, iAlignable
    {
        #region Constructors

        /// <summary>
        /// Builds a hidden, non-editable template named "NUDTemplate" with the inner range set to 0
        /// to 10; Clone also starts from this constructor.
        /// </summary>
        public cNumericUpDown()
        {
            // Must come first because ActualPosition, assigned a few lines below, forwards to this
            // helper.
            m_PrintableControl = new PrintableControl(this);

            Name = "NUDTemplate";

            m_NumericUpDown = new NumericUpDown();

            Controls.Add(m_NumericUpDown);

            // Stays disabled until InputMode is turned on, so the field shows its value but takes
            // no keyboard or mouse input.
            m_NumericUpDown.Enabled = false;

            // Keeps the panel's Text in step with the inner value, so readers of Text see the
            // current number.
            m_NumericUpDown.ValueChanged += new System.EventHandler(m_NumericUpDown_ValueChanged);

            // Only Maximum changes here; Minimum keeps the NumericUpDown default of 0, giving a
            // range of 0 to 10.
            Max = 10;

            ActualPosition = Bounds;

            // Hidden until InputMode is set to true.
            Visible = false;

            ForeColor = Color.Black;
            BackColor = Color.White;
        }

        protected NumericUpDown m_NumericUpDown;

        protected override void Dispose(bool disposing)
        {
            // The inner control may have been removed from Controls by InputMode, so the panel no
            // longer owns it at that point; disposing it explicitly covers that case.
            base.Dispose(disposing);

            if (disposing)
            {
                if (m_NumericUpDown != null)
                {
                    m_NumericUpDown.Dispose();
                }
            }
        }

        private void m_NumericUpDown_ValueChanged(System.Object sender, System.EventArgs e)
        {
            // Uses the current culture, so a value of 2.5 becomes "2,5" under a culture that uses
            // a comma as the decimal separator.
            Text = m_NumericUpDown.Value.ToString(CultureInfo.CurrentCulture);
        }

        public object Clone()
        {
            // Starts from the default template and then overwrites its range, step, value and
            // alignment with this instance's values.
            cNumericUpDown local_ret = new cNumericUpDown();

            m_PrintableControl.CloneParentControl(local_ret);

            // Maximum is copied before Minimum and Value, and Value comes last, because the
            // NumericUpDown Value setter throws when the value lies outside the current range.
            local_ret.m_NumericUpDown.Maximum = m_NumericUpDown.Maximum;
            local_ret.m_NumericUpDown.Minimum = m_NumericUpDown.Minimum;
            local_ret.m_NumericUpDown.Increment = m_NumericUpDown.Increment;
            local_ret.m_NumericUpDown.Value = m_NumericUpDown.Value;
            local_ret.m_NumericUpDown.TextAlign = m_NumericUpDown.TextAlign;
            local_ret.AutoIncrement = AutoIncrement;

            return local_ret;
        }

        /// <summary>
        /// Serialization constructor. It does not chain to the default constructor, so it repeats
        /// the inner control setup itself and also turns on user-painted double buffering.
        /// </summary>
        protected cNumericUpDown(SerializationInfo info, StreamingContext context)
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            UpdateStyles();

            BorderStyle = BorderStyle.None;

            Margin = new Padding(8);

            m_PrintableControl = new PrintableControl(this);
            // The helper's properties are read from the same SerializationInfo before the numeric
            // entries.
            m_PrintableControl.DeserializeControlProperties(info);

            m_NumericUpDown = new NumericUpDown();
            Controls.Add(m_NumericUpDown);
            m_NumericUpDown.Enabled = false;
            m_NumericUpDown.ValueChanged += new System.EventHandler(m_NumericUpDown_ValueChanged);

            // Minimum is restored first; if it exceeds the default maximum, NumericUpDown raises
            // Maximum to match. Value is restored last so it falls inside the restored range
            // instead of throwing.
            m_NumericUpDown.Minimum = (decimal)info.GetValue("Minimum", typeof(decimal));
            m_NumericUpDown.Maximum = (decimal)info.GetValue("Maximum", typeof(decimal));
            m_NumericUpDown.Increment = (decimal)info.GetValue("Increment", typeof(decimal));
            m_NumericUpDown.Value = (decimal)info.GetValue("Value", typeof(decimal));
            m_NumericUpDown.ReadOnly = (bool)info.GetValue("ReadOnly", typeof(bool));
        }

        /// <summary>
        /// The key names written here must match the ones the serialization constructor reads.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext stream)
        {
            if (info is null)
            {
                throw new ArgumentNullException("info");
            }

            info.AddValue("Minimum", m_NumericUpDown.Minimum);
            info.AddValue("Maximum", m_NumericUpDown.Maximum);
            info.AddValue("Value", m_NumericUpDown.Value);
            info.AddValue("Increment", m_NumericUpDown.Increment);
            info.AddValue("ReadOnly", m_NumericUpDown.ReadOnly);

            // The helper adds its own entries to the same SerializationInfo that holds the numeric
            // entries.
            m_PrintableControl.SerializeControlProperties(info);
        }

        XmlSchema IXmlSerializable.GetSchema()
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        /// <summary>
        /// Reads the elements in exactly the order WriteXml writes them, because each
        /// ReadElementContentAs call expects the next element to have the given name and throws
        /// otherwise.
        /// </summary>
        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            // Consumes the numeric_up_down start element that WriteXml writes itself.
            reader.ReadStartElement();
            m_PrintableControl.DeserializeControlProperties(reader);
            // As in the binary path, the range is read before the value so the Value setter
            // accepts it.
            m_NumericUpDown.Minimum = reader.ReadElementContentAsDecimal("minimum", String.Empty);
            m_NumericUpDown.Maximum = reader.ReadElementContentAsDecimal("maximum", String.Empty);
            m_NumericUpDown.Increment = reader.ReadElementContentAsDecimal("increment", String.Empty);
            m_NumericUpDown.Value = reader.ReadElementContentAsDecimal("value", String.Empty);
            m_NumericUpDown.ReadOnly = reader.ReadElementContentAsBoolean("read_only", String.Empty);
            // Size is applied and then ScaleControl(1) runs, which fits the inner control to the
            // panel width and sets the panel height from the inner control's height.
            Size = XmlSerializationExtensions.ReadXmlAsSize("size", reader);

            ScaleControl(1);

            // The auto_increment element is optional; documents without it fall back to true, the
            // same as the field default.
            if (reader.Name == "auto_increment")
            {
                AutoIncrement = reader.ReadElementContentAsBoolean("auto_increment", String.Empty);
            }
            else
            {
                AutoIncrement = true;
            }

            // Skips any remaining content until the reader reaches the closing numeric_up_down
            // tag, so ReadEndElement consumes the right element.
            while (reader.Name != "numeric_up_down")
                reader.Read();

            reader.ReadEndElement();
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            // Writes its own wrapper element, which ReadXml consumes with ReadStartElement.
            writer.WriteStartElement("numeric_up_down", string.Empty);

            m_PrintableControl.SerializeControlProperties(writer);
            // Written with the invariant culture so ReadElementContentAsDecimal can parse it back;
            // for example, 2.5 is written as "2.5" even under a comma culture.
            writer.WriteElementString("minimum", m_NumericUpDown.Minimum.ToString(CultureInfo.InvariantCulture));
            writer.WriteElementString("maximum", m_NumericUpDown.Maximum.ToString(CultureInfo.InvariantCulture));
            writer.WriteElementString("increment", m_NumericUpDown.Increment.ToString(CultureInfo.InvariantCulture));
            writer.WriteElementString("value", m_NumericUpDown.Value.ToString(CultureInfo.InvariantCulture));
            // Written in lowercase because the XML boolean parser accepts "true" and "false" but
            // not bool.ToString's "True".
            writer.WriteElementString("read_only", m_NumericUpDown.ReadOnly.ToString().ToLowerInvariant());
            XmlSerializationExtensions.WriteXmlAsSize("size", Size, writer);

            writer.WriteElementString("auto_increment", AutoIncrement.ToString().ToLowerInvariant());

            writer.WriteEndElement();
        }

        #endregion

        /// <summary>
        /// Same inner property as Max; both names stay in sync because neither keeps its own copy.
        /// </summary>
        public decimal Maximum
        {
            get { return m_NumericUpDown.Maximum; }
            set { m_NumericUpDown.Maximum = value; }
        }

        public decimal Minimum
        {
            get { return m_NumericUpDown.Minimum; }
            set { m_NumericUpDown.Minimum = value; }
        }

        /// <summary>
        /// Moves up one step and clamps at the maximum instead of throwing: with value 9, increment
        /// 3 and maximum 10, the sum 12 is too large, so the value becomes 10.
        /// </summary>
        public void IncrementValue()
        {
            if (m_NumericUpDown.Value + m_NumericUpDown.Increment <= m_NumericUpDown.Maximum)
            {
                m_NumericUpDown.Value = m_NumericUpDown.Value + m_NumericUpDown.Increment;
            }
            else
            {
                m_NumericUpDown.Value = m_NumericUpDown.Maximum;
            }
        }

        private void countDecimal(decimal nonInt)
        {
            decimal adjustInt = nonInt;
            int decPlaces = 0;
            while (adjustInt - decimal.Truncate(adjustInt) != 0)
            {
                adjustInt = adjustInt * 10;
                decPlaces += 1;
            }
            if (decPlaces > m_NumericUpDown.DecimalPlaces)
            {
                m_NumericUpDown.DecimalPlaces = decPlaces;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
        }

        /// <summary>
        /// Draws only the current value as text, with no arrows or border, inside the
        /// ActualPosition rectangle of the print surface.
        /// </summary>
        public void Print(Graphics printTarget)
        {
            // Saving and restoring the graphics state keeps this method's translation and clip
            // from affecting later drawing on the same target.
            GraphicsState savedState = printTarget.Save();

            GraphicsExtensions.TranslateTransform(printTarget, ActualPosition.X, (float)ActualPosition.Y);

            // After the translation, the origin is the control's corner, so the clip covers
            // exactly the control's own size.
            printTarget.SetClip(new Region(new Rectangle(new Point(0, 0), ActualPosition.Size)), CombineMode.Replace);

            // In negative mode both colors are inverted through the Negative extension.
            Color backColor = Negative ? BackColor.Negative() : BackColor;
            Color foreColor = Negative ? ForeColor.Negative() : ForeColor;
            Rectangle imageRect = new Rectangle(Point.Empty, ActualPosition.Size);

            // When Transparent is set, no background is filled and whatever was already on the
            // target shows through behind the text.
            if (!Transparent)
            {
                printTarget.Clear(backColor);
            }

            Brush brush = new SolidBrush(foreColor);
            try
            {
                // Alignment is set on a copy of the shared typographic format.
                StringFormat format = (StringFormat)StringFormat.GenericTypographic.Clone();
                format.Alignment = Alignment;
                printTarget.DrawText(m_NumericUpDown.Value.ToString(CultureInfo.CurrentCulture), m_PrintableControl.PrintFont, brush, imageRect, format);
            }
            finally
            {
                if (brush != null)
                {
                    brush.Dispose();
                }
            }

            printTarget.Restore(savedState);
        }

        /// <summary>
        /// Draws a static imitation of the field into a buffer. On other runtimes it picks classic
        /// or themed arrows from the ComCtl32 version and the visual-style setting; under Mono it
        /// renders the inner child controls to a bitmap and draws scroll buttons on top.
        /// </summary>
        public virtual void PaintToBuffer(Graphics paintTarget)
        {
            if (!MonoSupport.IsRunningOnMono)
            {
                // Child 0 is treated as the whole arrow strip and split into top and bottom
                // halves; a strip 20 pixels high gives an up rectangle of height 10 at its
                // location and a down rectangle of height 10 starting at y 10.
                System.Windows.Forms.Control upArrow = m_NumericUpDown.Controls[0];
                System.Windows.Forms.Control downArrow = m_NumericUpDown.Controls[1];
                Rectangle upArrowRect = new Rectangle(upArrow.Location, new Size(upArrow.Width, upArrow.Height / 2));
                Rectangle downArrowRect = new Rectangle(new Point(upArrow.Left, upArrow.Height / 2), new Size(upArrow.Width, upArrow.Height / 2));

                //draw background
                paintTarget.FillRectangle(SystemBrushes.Control, ClientRectangle);

                //draw arrow buttons
                if ((ComCtl32.Version.CompareTo(new Version("6.10")) < 0) || (!Application.RenderWithVisualStyles))
                {
                    ControlPaint.DrawBorder(paintTarget, ClientRectangle, Color.Black, ButtonBorderStyle.Inset);
                    //down/up arrow buttons has 2px border, so we use translate transform
                    GraphicsExtensions.TranslateTransform(paintTarget, 2f, 2f);
                    ControlPaint.DrawScrollButton(paintTarget, upArrowRect, ScrollButton.Up, ButtonState.Inactive);
                    ControlPaint.DrawScrollButton(paintTarget, downArrowRect, ScrollButton.Down, ButtonState.Inactive);
                }
                else
                {
                    // Creating a Bitmap with a zero width or height throws, so the themed arrows
                    // are skipped for an empty control.
                    if (Width > 0 && Height > 0)
                    {
                        // draw visual styled arrow buttons
                        using (Bitmap bmpArrows = new Bitmap(Width, Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
                        {
                            // Negative button coordinates are clamped to zero so the arrows are
                            // rendered inside the bitmap before the whole bitmap is drawn at the
                            // origin.
                            Rectangle ownerDraw = upArrow.Bounds;
                            ownerDraw.X = ownerDraw.X > 0 ? ownerDraw.X : 0;
                            ownerDraw.Y = ownerDraw.Y > 0 ? ownerDraw.Y : 0;
                            upArrow.DrawToBitmap(bmpArrows, ownerDraw);
                            paintTarget.DrawImage(bmpArrows, 0, 0);
                        }
                    }

                    //draw border
                    Rectangle borderRect = ClientRectangle;
                    borderRect.Width += 1;
                    borderRect.Height += 1;
                    ControlPaint.DrawBorder3D(paintTarget, borderRect);
                }

                //draw text
                TextFormatFlags flags = TextFormatFlags.TextBoxControl | TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.PreserveGraphicsTranslateTransform | TextFormatFlags.NoPadding;
                // Maps the alignment to text flags; Near adds nothing and keeps the default left
                // alignment, Center centres the text, and Far or any other value aligns it right.
                switch (Alignment)
                {
                    case StringAlignment.Near:
                        flags = flags;
                        break;
                    case StringAlignment.Center:
                        flags |= TextFormatFlags.HorizontalCenter;
                        break;
                    default:
                        flags |= TextFormatFlags.Right;
                        break;
                }

                // The value is drawn in the greyed disabled style inside the bounds of child 1,
                // the edit area of the inner control.
                ControlPaint.DrawStringDisabled(paintTarget, m_NumericUpDown.Value.ToString(CultureInfo.CurrentCulture), m_NumericUpDown.Font, SystemColors.Control, m_NumericUpDown.Controls[1].Bounds, flags);
            }
            else
            {
                // The Mono path clears and draws a 3D border first, then shifts everything else by
                // 2 pixels.
                paintTarget.Clear(SystemColors.Control);
                ControlPaint.DrawBorder3D(paintTarget, ClientRectangle);
                GraphicsExtensions.TranslateTransform(paintTarget, 2f, 2f);

                using (Bitmap bmp = new Bitmap(Width, Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
                {
                    // Iterates from the last child to the first, so child 0 is drawn last and ends
                    // up on top.
                    for (int i = m_NumericUpDown.Controls.Count - 1; i >= 0; i--)
                    {
                        m_NumericUpDown.Controls[i].DrawToBitmap(bmp, m_NumericUpDown.Controls[i].Bounds);
                    }

                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        // Under Mono, child 1 is treated as the arrow strip and split into halves,
                        // the same way child 0 is on the other path.
                        Rectangle upRect = new Rectangle(m_NumericUpDown.Controls[1].Location, new Size(m_NumericUpDown.Controls[1].Width, m_NumericUpDown.Controls[1].Height / 2));
                        Rectangle downRect = new Rectangle(new Point(m_NumericUpDown.Controls[1].Left, m_NumericUpDown.Controls[1].Height / 2), new Size(m_NumericUpDown.Controls[1].Width, m_NumericUpDown.Controls[1].Height / 2));
                        // Each button is drawn inside its own clip so it stays within its half of
                        // the strip.
                        g.SetClip(upRect);
                        ControlPaint.DrawScrollButton(g, upRect, ScrollButton.Up, ButtonState.Inactive);
                        g.ResetClip();

                        g.SetClip(downRect);
                        ControlPaint.DrawScrollButton(g, downRect, ScrollButton.Down, ButtonState.Inactive);
                        g.ResetClip();
                    }
                    paintTarget.DrawImage(bmp, Point.Empty);
                }
            }
        }

        public virtual void PaintBackgroundToBuffer(Graphics paintTarget)
        {
        }

        /// <summary>
        /// The Raise methods let a host surface forward its input events to this control while the
        /// field is only painted and not live.
        /// </summary>
        public virtual void RaiseOnClick(System.EventArgs e)
        {
            OnClick(e);
        }

        public virtual void RaiseOnMouseDown(MouseEventArgs e)
        {
            OnMouseDown(e);
        }

        public virtual void RaiseOnMouseUp(MouseEventArgs e)
        {
            OnMouseUp(e);
            // A right-click opens the context menu at the click point; under Mono the menu is
            // first told which control it was opened from.
            if (e.Button == MouseButtons.Right && ContextMenuStrip != null)
            {
                // if mono is running set the source control
                if (MonoSupport.IsRunningOnMono)
                    (this.ContextMenuStrip as ContextMenuStripEx).SetSourceControl(this);

                //display the design mode context menu for the control
                ContextMenuStrip.Show(this, e.Location);
            }
        }

        public virtual void RaiseOnMouseEnter(System.EventArgs e)
        {
            // IsEntered is set before the event is raised, so handlers already see the new state.
            IsEntered = true;
            OnMouseEnter(e);
        }

        public virtual void RaiseOnMouseLeave(System.EventArgs e)
        {
            IsEntered = false;
            OnMouseLeave(e);
        }

        public virtual void RaiseOnMouseMove(MouseEventArgs e)
        {
            OnMouseMove(e);
        }

        /// <summary>
        /// After the helper applies the scale, the inner control takes the panel's width, child 1
        /// is fixed at 16 pixels, and the panel height follows the inner control.
        /// </summary>
        public void ScaleControl(float currentScale)
        {
            m_PrintableControl.ScaleControl(currentScale);
            this.m_NumericUpDown.Width = this.Width;
            this.m_NumericUpDown.Controls[1].Width = 16; // the width Of scroll bar
            this.Height = m_NumericUpDown.Height;
        }


        public void ScaleFont(float currentScale)
        {
            // The inner control takes the panel's font after the helper scales it; the height the
            // inner control then reports becomes the panel height and is stored as the scaled
            // height.
            m_PrintableControl.ScaleFont(currentScale);
            m_NumericUpDown.Font = Font;
            Height = m_NumericUpDown.Height;
            SetScaledHeight(currentScale, Height);
        }

        public void ScaleLocation(float currentScale)
        {
            m_PrintableControl.ScaleLocation(currentScale);
        }

        public void ScaleReset()
        {
            m_PrintableControl.ScaleReset();
        }

        public void SetScaledHeight(float currentScale, int height)
        {
            m_PrintableControl.SetScaledHeight(currentScale, height);
        }

        public void SetScaledLocation(float currentScale, Point scaledLocation)
        {
            m_PrintableControl.SetScaledLocation(currentScale, scaledLocation);
        }

        /// <summary>
        /// After the helper changes the width, the inner control width and the 16-pixel child width
        /// are applied again, as in ScaleControl.
        /// </summary>
        public void SetScaledWidth(float currentScale, int width)
        {
            m_PrintableControl.SetScaledWidth(currentScale, width);
            this.m_NumericUpDown.Width = this.Width;
            this.m_NumericUpDown.Controls[1].Width = 16; // the width Of scroll bar
        }

        public Rectangle ActualPosition
        {
            get { return m_PrintableControl.ActualPosition; }
            set { m_PrintableControl.ActualPosition = value; }
        }

        public bool BufferVisible
        {
            get { return m_PrintableControl.BufferVisible; }
            set { m_PrintableControl.BufferVisible = value; }
        }

        /// <summary>
        /// Neither dimension can be resized by the user; the width is set through scaling and the
        /// height follows the font.
        /// </summary>
        public bool CanResizeHeight
        {
            get { return false; }
        }

        public bool CanResizeWidth
        {
            get { return false; }
        }

        public bool DisplayTransparent
        {
            get { return false; }
        }

        public iPrintableControl InputFocus
        {
            get { return m_PrintableControl.InputFocus; }
            set { m_PrintableControl.InputFocus = value; }
        }

        /// <summary>
        /// Turning input on shows the panel and attaches and enables the inner control. Turning it
        /// off hides the panel and removes the inner control, so the field is only drawn through
        /// the buffer and print paths.
        /// </summary>
        public bool InputMode
        {
            get { return m_PrintableControl.InputMode; }
            set
            {
                Visible = value;
                if (value)
                {
                    // The Contains check prevents adding the inner control a second time when
                    // input is turned on repeatedly.
                    if (!Controls.Contains(m_NumericUpDown))
                    {
                        Controls.Add(m_NumericUpDown);
                    }
                }
                else
                {
                    Controls.Remove(m_NumericUpDown);
                }
                m_NumericUpDown.Enabled = value;
                m_PrintableControl.InputMode = value;
            }
        }
        public bool IsEntered
        {
            get { return m_PrintableControl.IsEntered; }
            set { m_PrintableControl.IsEntered = value; }
        }

        public bool Negative
        {
            get { return m_PrintableControl.Negative; }
            set { m_PrintableControl.Negative = value; }
        }

        public Font PrintFont
        {
            get { return m_PrintableControl.PrintFont; }
            set { m_PrintableControl.PrintFont = value; }
        }

        protected PrintableControl m_PrintableControl;

        public bool Transparent
        {
            get { return m_PrintableControl.Transparent; }
            set { m_PrintableControl.Transparent = value; }
        }

        #region iIncrementable Members

        /// <summary>
        /// Gives the iIncrementable interface access to the same inner maximum as Maximum.
        /// </summary>
        public decimal Max
        {
            get { return m_NumericUpDown.Maximum; }
            set { m_NumericUpDown.Maximum = value; }
        }

        public decimal Min
        {
            get { return m_NumericUpDown.Minimum; }
            set { m_NumericUpDown.Minimum = value; }
        }

        public decimal IncrementAmmount
        {
            get { return m_NumericUpDown.Increment; }
            set { m_NumericUpDown.Increment = value; }
        }

        public string[] ItemArray
        {
            get;
            set;
        }

        public void Clear()
        {
        }
        /// <summary>
        /// Returns false without changing anything at the maximum; otherwise UpButton moves up one
        /// step, and NumericUpDown stops it at Maximum.
        /// </summary>
        public bool IncrementIndex()
        {
            if (m_NumericUpDown.Value != m_NumericUpDown.Maximum)
            {
                m_NumericUpDown.UpButton();
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Mirrors IncrementIndex: returns false at the minimum, otherwise DownButton moves down
        /// one step.
        /// </summary>
        public bool DecrementIndex()
        {
            if (m_NumericUpDown.Value != m_NumericUpDown.Minimum)
            {
                m_NumericUpDown.DownButton();
                return true;
            }
            else
                return false;
        }
        public void GoToFirstIndex()
        {
            m_NumericUpDown.Value = m_NumericUpDown.Minimum;
        }
        public void GoToLastIndex()
        {
            m_NumericUpDown.Value = m_NumericUpDown.Maximum;
        }
        /// <summary>
        /// The step number is the distance from Minimum divided by Increment; an increment of zero
        /// throws DivideByZeroException.
        /// </summary>
        public int Index
        {
            get
            {
                // Convert.ToInt32 rounds halves to even, so with minimum 0 and increment 3, a
                // value of 4.5 gives 1.5 and index 2, and a value of 10 gives 3.33 and index 3.
                return Convert.ToInt32((m_NumericUpDown.Value - m_NumericUpDown.Minimum) / m_NumericUpDown.Increment);
            }
            set
            {
                // With minimum 0, increment 3 and index 4, the value becomes 12; the Value setter
                // throws if this is above Maximum.
                m_NumericUpDown.Value = m_NumericUpDown.Minimum + value * m_NumericUpDown.Increment;
            }
        }
        public void AddItems(string[] items)
        {

        }
        /// <summary>
        /// Index 0 is always the Minimum value, because Index counts steps from Minimum.
        /// </summary>
        public int MinimumIndex
        {
            get { return 0; }
        }
        /// <summary>
        /// Floor is used instead of Convert.ToInt32 rounding, so the last index never maps to a
        /// value above Maximum; 3.5 steps gives 3, not 4.
        /// </summary>
        public int MaximumIndex
        {
            // For example, Min 0, Max 10 and Increment 3 gives 3.33, which rounds down to 3.
            get { return Convert.ToInt32(decimal.Floor((m_NumericUpDown.Maximum - m_NumericUpDown.Minimum) / m_NumericUpDown.Increment)); }
        }
        #endregion

        /// <summary>
        /// Defaults to true, the same fallback ReadXml uses when the auto_increment element is
        /// missing.
        /// </summary>
        protected bool m_AutoIncrement = true;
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
        /// Converts between the inner HorizontalAlignment and StringAlignment: Left matches Near,
        /// Center matches Center, and Right matches Far. Any StringAlignment other than Center or
        /// Near is stored as Right.
        /// </summary>
        public StringAlignment Alignment
        {
            get
            {
                if (m_NumericUpDown.TextAlign == HorizontalAlignment.Center)
                {
                    return StringAlignment.Center;
                }
                else if (m_NumericUpDown.TextAlign == HorizontalAlignment.Left)
                {
                    return StringAlignment.Near;
                }

                return StringAlignment.Far;
            }
            set
            {
                if (value == StringAlignment.Center)
                {
                    m_NumericUpDown.TextAlign = HorizontalAlignment.Center;
                }
                else if (value == StringAlignment.Near)
                {
                    m_NumericUpDown.TextAlign = HorizontalAlignment.Left;
                }
                else
                {
                    m_NumericUpDown.TextAlign = HorizontalAlignment.Right;
                }
            }
        }
    }
}

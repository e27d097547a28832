/*
 * Provides a print-template picture-box control that draws an SvgImage with quarter-turn rotation,
 * mirroring and a negative mode, both on screen and on a printer. Most layout and print state
 * lives in a PrintableControl helper created in each constructor, and many members only forward to
 * it: the print rectangle, font, transparency, negative and input flags. Painting, buffer painting
 * and printing all go through Draw, which saves the Graphics state, applies rotation, then flip,
 * then fills and draws the image, and restores the state. Rotate normalizes the angle and, on
 * quarter turns, swaps width and height around the control's center. Rotation and flip state
 * round-trip through binary serialization, XML serialization and Clone alike.
 */
#region Using Directives

using System;
using System.Data;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;

using oblavia;

#endregion Using Directives

namespace EditModule
{
    /// <summary>
    /// Because the class is [Serializable] and implements ISerializable, a binary formatter writes
    /// it through GetObjectData and rebuilds it through the (SerializationInfo, StreamingContext)
    /// constructor rather than copying fields.
    /// </summary>
    [Serializable()]
    public class cPictureBox : PictureBox, ISerializable, ICloneable, iPrintableControl, IXmlSerializable, iFlipable, iRotatable
    {
        #region Member Fields

        /// <summary>
        /// Flip flags are kept in the image's own axes, before rotation; ApplyFlip combines them
        /// with m_Rotation, and the public flip methods toggle the opposite flag when the picture
        /// lies sideways.
        /// </summary>
        private bool m_FlipVertically = false;
        private bool m_FlipHorizontally = false;

        /// <summary>
        /// Forwards to the PrintableControl helper, which holds this state for the control.
        /// </summary>
        public bool BufferVisible
        {
            get { return m_PrintableControl.BufferVisible; }
            set { m_PrintableControl.BufferVisible = value; }
        }

        public iPrintableControl InputFocus
        {
            get { return m_PrintableControl.InputFocus; }
            set { m_PrintableControl.InputFocus = value; }
        }

        public bool IsEntered
        {
            get { return m_PrintableControl.IsEntered; }
            set { m_PrintableControl.IsEntered = value; }
        }

        private SvgImage m_Image;
        /// <summary>
        /// Hides PictureBox.Image, so the base control never receives this image; only Draw renders
        /// it. The control owns the instance stored here and disposes it in Dispose.
        /// </summary>
        public new SvgImage Image
        {
            get { return m_Image; }
            set { m_Image = value; }
        }

        public SvgImage PrintImage
        {
            get { return Image; }
            // Besides storing the image, switches the control to a white background with no
            // border.
            set 
            {
                Image = value;
                this.BackColor = Color.White;
                this.BorderStyle = System.Windows.Forms.BorderStyle.None;
            }
        }

        /// <summary>
        /// Holds the angle in degrees. Rotate keeps it in 0..359, but this setter stores any value
        /// unchanged. ApplyRotation, ApplyFlip and DrawPictureBox only correct the layout for
        /// exactly 0, 90, 180 and 270.
        /// </summary>
        private int m_Rotation;
        public int Rotation
        {
            get { return m_Rotation; }
            set { m_Rotation = value; }
        }

        /// <summary>
        /// Created first in both constructors, because ActualPosition, PrintFont, Negative and the
        /// other forwarding properties dereference it.
        /// </summary>
        protected PrintableControl m_PrintableControl;
 
        #endregion Member Fields

        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public cPictureBox()
        {
            // Must come before the property assignments below, since PrintFont, ActualPosition and
            // Negative all forward to this helper.
            m_PrintableControl = new PrintableControl(this);

            //Background color to visualize the control
            this.BackColor = Color.Black;

            // Goes through the hiding property, so Draw will clear to black until an SvgImage is
            // assigned.
            Image = null;
            this.Name = "pbTemplate";

            this.PrintFont = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Size = new System.Drawing.Size(100, 100);
            this.SizeMode = PictureBoxSizeMode.StretchImage;

            // Copies the 100x100 bounds just set, so the print rectangle starts out equal to the
            // on-screen rectangle.
            this.ActualPosition = this.Bounds;

            this.Negative = false;
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the SvgImage only on an explicit dispose, not from the finalizer path.
            base.Dispose(disposing);

            if (disposing)
            {
                if (this.m_Image != null)
                {
                    this.m_Image.Dispose();
                }
            }
        }

        /// <summary>
        /// Deserialization constructor
        /// </summary>
        public cPictureBox(SerializationInfo info, StreamingContext context)
        {
            // To avoid flickering
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            // Unlike the default constructor, this one sets no name, size, font or colors itself.
            // Those values come from what DeserializeControlProperties restores or stay at
            // PictureBox defaults.
            UpdateStyles();

            m_PrintableControl = new PrintableControl(this);
            // Must run before reading Image and SizeMode, mirroring the order in GetObjectData.
            // Entries are looked up by name, so only the presence of each name matters.
            m_PrintableControl.DeserializeControlProperties(info);

            this.Image = (SvgImage)info.GetValue("Image", typeof(Image));

            this.SizeMode = (PictureBoxSizeMode)info.GetValue("SizeMode", typeof(PictureBoxSizeMode));

            // Rotation and flip values are optional, so data written without them still loads.
            foreach (SerializationEntry entry in info)
            {
                if (entry.Name == "Rotation")
                    m_Rotation = info.GetInt32("Rotation");
                else if (entry.Name == "FlipHorizontally")
                    m_FlipHorizontally = info.GetBoolean("FlipHorizontally");
                else if (entry.Name == "FlipVertically")
                    m_FlipVertically = info.GetBoolean("FlipVertically");
            }

        }

        #endregion Constructors

        #region Public Methods

        #region ISerializable Members

        /// <summary>
        /// Writes the helper's properties, then the image, size mode, rotation and both flip flags
        /// under the names the deserialization constructor looks up.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            m_PrintableControl.SerializeControlProperties(info);

            info.AddValue("Image", this.Image);
            info.AddValue("SizeMode", this.SizeMode);
            info.AddValue("Rotation", m_Rotation);
            info.AddValue("FlipHorizontally", m_FlipHorizontally);
            info.AddValue("FlipVertically", m_FlipVertically);
        }

        #endregion ISerializable Members

        #region IXmlSerializable Members

        XmlSchema IXmlSerializable.GetSchema()
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            // Consumes the picture_box start tag that WriteXml emits, so the reads below must
            // follow the exact element order WriteXml writes.
            reader.ReadStartElement();

            m_PrintableControl.DeserializeControlProperties(reader);

            this.Image = XmlSerializationExtensions.ReadXmlAsImage("image", reader);
            // WriteXml stores the enum as its decimal number, so it is read back as an int and
            // cast.
            this.SizeMode = (PictureBoxSizeMode)reader.ReadElementContentAsInt("size_mode", String.Empty);

            // Rotation and the flip elements are optional: each is read only when the reader is
            // currently positioned on that element name.
            if (reader.Name == "rotation")
                m_Rotation = reader.ReadElementContentAsInt("rotation", String.Empty);
            else
                m_Rotation = 0;

            if (reader.Name == "flip_horizontally")
                m_FlipHorizontally = reader.ReadElementContentAsBoolean("flip_horizontally", String.Empty);
            else
                m_FlipVertically = false;

            if (reader.Name == "flip_vertically")
                m_FlipVertically = reader.ReadElementContentAsBoolean("flip_vertically", String.Empty);
            else
                m_FlipVertically = false;

            // Skips any further content until the reader reaches a node named picture_box,
            // expected to be the closing tag, so that ReadEndElement can consume it.
            while (reader.Name != "picture_box")
            {
                reader.Read();
            }

            reader.ReadEndElement();
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("picture_box", String.Empty);

            m_PrintableControl.SerializeControlProperties(writer);
            XmlSerializationExtensions.WriteXmlAsImage("image", Image, writer);
            // The "d" format writes the enum's numeric value, for example Zoom as 4, independent
            // of culture.
            writer.WriteElementString("size_mode", String.Format(System.Globalization.CultureInfo.InvariantCulture,"{0:d}", SizeMode));
            writer.WriteElementString("rotation", String.Format(System.Globalization.CultureInfo.InvariantCulture,"{0:d}", m_Rotation));
            // Lowercased because XML boolean content accepts "true" and "false" but not the "True"
            // that bool.ToString produces.
            writer.WriteElementString("flip_horizontally", m_FlipHorizontally.ToString().ToLowerInvariant());
            writer.WriteElementString("flip_vertically", m_FlipVertically.ToString().ToLowerInvariant());

            writer.WriteEndElement();
        }

        #endregion IXmlSerializable Members

        #region ICloneable Members

        /// <summary>
        /// Clone the current instance
        /// </summary>
        /// <returns>Returns a clone of the current instance</returns>
        public virtual object Clone() 
        {
            // Starts from the default constructor's settings. CloneParentControl then copies the
            // helper-held properties onto the new control.
            cPictureBox ctrlClone = new cPictureBox();
            m_PrintableControl.CloneParentControl(ctrlClone);

            // The clone is given a copy of the SvgImage, since each control disposes its own.
            ctrlClone.Image = this.Image == null ? null : this.Image.Clone();
            ctrlClone.SizeMode = this.SizeMode;
            ctrlClone.Rotation = this.Rotation;

            // Set through the fields, since the public flip methods toggle rather than assign.
            ctrlClone.m_FlipHorizontally = m_FlipHorizontally;
            ctrlClone.m_FlipVertically = m_FlipVertically;

            return ctrlClone;
        }

        #endregion ICloneable Members

        /// <summary>
        /// Print image to a buffer (in this case the PictureBox).
        /// </summary>
        /// <param name="g">Target to paint</param>
        private void Draw(Graphics g, Rectangle rect)
        {
            // With no image, the target is cleared to black instead, matching the black background
            // the default constructor uses to make an empty control visible.
            if (this.Image != null)
            {
                // Saving and restoring keeps the rotation, flip and pixel-offset changes from
                // leaking into the caller's Graphics, such as the translation Print applies.
                GraphicsState oldState = g.Save();

                g.PixelOffsetMode = PixelOffsetMode.HighQuality;

                // Order matters: rotation is applied first, so the flip's translate and scale act
                // in the rotated coordinate system that DrawPictureBox then draws in.
                ApplyRotation(g, rect);
                ApplyFlip(g, rect);
                DrawPictureBox(g, rect);

                g.Restore(oldState);
            }
            else
            {
                g.Clear(Color.Black);
            }
        }

        /// <summary>
        /// Apply rotation to the graphics object
        /// </summary>
        /// <param name="g">Graphics object where to print the image</param>
        private void ApplyRotation(Graphics g, Rectangle rect)
        {
            //Rotate image
            g.RotateTransform(m_Rotation);

            // Rotating about the origin moves the picture out of the target rectangle. Each
            // quarter-turn case shifts it back by the appropriate side length. Any other angle is
            // rotated with no correction.
            switch (m_Rotation)
            {
                case 90:
                    GraphicsExtensions.TranslateTransform(g, 0, -rect.Width);
                    break;
                case 180:
                    GraphicsExtensions.TranslateTransform(g, -rect.Width, -rect.Height);
                    break;
                case 270:
                    GraphicsExtensions.TranslateTransform(g, -rect.Height, 0);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Apply flip effect to graphics object
        /// </summary>
        /// <param name="g">Graphics object where to print the image</param>
        private void ApplyFlip(Graphics g, Rectangle rect)
        {
            if (m_FlipHorizontally && m_FlipVertically)
            {
                // At 90 or 270 degrees the drawing area is Height wide and Width tall, so the
                // translation uses the swapped sides. Translating to the far edge before scaling
                // by -1 mirrors the picture in place rather than off-screen.
                if ((m_Rotation == 0) || (m_Rotation == 180))
                    GraphicsExtensions.TranslateTransform(g, rect.Width, rect.Height);
                else
                    GraphicsExtensions.TranslateTransform(g, rect.Height, rect.Width);

                g.ScaleTransform(-1, -1);
            }
            else if (m_FlipVertically)
            {
                if ((m_Rotation == 0) || (m_Rotation == 180))
                    GraphicsExtensions.TranslateTransform(g, 0, rect.Height);
                else
                    GraphicsExtensions.TranslateTransform(g, 0, rect.Width);

                g.ScaleTransform(1, -1);
            }
            else if (m_FlipHorizontally)
            {
                if ((m_Rotation == 0) || (m_Rotation == 180))
                    GraphicsExtensions.TranslateTransform(g, rect.Width, 0);
                else
                    GraphicsExtensions.TranslateTransform(g, rect.Height, 0);
 
                g.ScaleTransform(-1, 1);
            }
        }

        private void DrawPictureBox(Graphics g, Rectangle rect)
        {
            // When Negative is set, both the background fill and the image colors are inverted,
            // via BackColor.Negative() and ColorMatrixCommon.Negative.
            Color fillColor = (this.Negative) ? this.BackColor.Negative() : this.BackColor;

            if (!this.Transparent)
            {
                using (SolidBrush brushFill = new SolidBrush(fillColor))
                {
                    // The fill happens in the rotated space, so at 90 or 270 it uses the swapped
                    // rectangle. At any other angle nothing is filled.
                    if (m_Rotation == 0 || m_Rotation == 180)
                        g.FillRectangle(brushFill, rect);
                    else if (m_Rotation == 90 || m_Rotation == 270)
                        g.FillRectangle(brushFill, new Rectangle(0, 0, rect.Height, rect.Width));
                }
            }

            ColorMatrix colorMatrix = (this.Negative) ? ColorMatrixCommon.Negative : null;

            if (m_Rotation == 0 || m_Rotation == 180)
            {
                //Print image
                g.DrawImage(this.Image, rect, colorMatrix);
            }
            else
            {
                // At 90 or 270 degrees the image is drawn into a rectangle with swapped sides, so
                // it fills the control once the rotation turns it back.
                g.DrawImage(this.Image, new Rectangle(rect.X, rect.Y, rect.Height, rect.Width), colorMatrix);
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // Drawn before base.OnPaint, so handlers of the Paint event draw on top of the
            // picture.
            Draw(pe.Graphics, this.ClientRectangle);

            base.OnPaint(pe);
        }

        public virtual void PaintToBuffer(Graphics paintTarget) 
        {
            Draw(paintTarget, this.ClientRectangle);
        }

        public virtual void PaintBackgroundToBuffer(Graphics paintTarget)
        {
            // Draws the same full picture as PaintToBuffer, background and image together.
            Draw(paintTarget, this.ClientRectangle);
        }

        /// <summary>
        /// Print image to a real printer
        /// </summary>
        /// <param name="printTarget">Target to print</param>
        public void Print(Graphics printTarget)
        {
            // Unlike Draw, prints nothing at all when there is no image, rather than a black box.
            if (this.Image != null)
            {
                GraphicsState oldState = printTarget.Save();

                // Printing uses ActualPosition, the print rectangle, rather than the screen
                // bounds. The origin is moved to its corner and the picture is drawn at (0, 0)
                // with the print size.
                GraphicsExtensions.TranslateTransform(printTarget, this.ActualPosition.X, this.ActualPosition.Y);

                Draw(printTarget, new Rectangle(0, 0, this.ActualPosition.Width, this.ActualPosition.Height));

                printTarget.Restore(oldState);
            }
        }

        /// <summary>
        /// Simulate System.Windows.Forms.Control.OnClick(EventArgs e).
        /// </summary>
        /// <param name="e">Event data</param>
        public virtual void RaiseOnClick(EventArgs e)
        {
            this.OnClick(e);
        }

        /// <summary>
        /// Simulate System.Windows.Forms.Control.OnMouseDown(MouseEventArgs e).
        /// </summary>
        /// <param name="e">Event data</param>
        public virtual void RaiseOnMouseDown(MouseEventArgs e)
        {
            this.OnMouseDown(e);
        }

        /// <summary>
        /// Simulate System.Windows.Forms.Control.OnMouseUp(MouseEventArgs e).
        /// </summary>
        /// <param name="e">Event data</param>
        public virtual void RaiseOnMouseUp(MouseEventArgs e)
        {
            this.OnMouseUp(e);

            // A right-button release shows the control's context menu at the mouse point, which
            // the base control does not do when OnMouseUp is only called directly.
            if (e.Button == MouseButtons.Right)
            {
                if (this.ContextMenuStrip != null)
                {
                    // On Mono the menu is told its source control explicitly before being shown.
                    if (MonoSupport.IsRunningOnMono)
                    {
                        (this.ContextMenuStrip as ContextMenuStripEx).SetSourceControl(this);
                    }

                    this.ContextMenuStrip.Show(this,e.Location);
                }
            }
        }

        /// <summary>
        /// Simulate System.Windows.Forms.Control.OnMouseEnter(EventArgs e).
        /// </summary>
        /// <param name="e">Event data</param>
        public virtual void RaiseOnMouseEnter(EventArgs e)
        {
            // Set before raising the event, so MouseEnter handlers already see the entered state.
            // RaiseOnMouseLeave clears it the same way.
            this.IsEntered = true;
            this.OnMouseEnter(e);
        }

        /// <summary>
        /// Simulate System.Windows.Forms.Control.OnMouseLeave(EventArgs e).
        /// </summary>
        /// <param name="e">Event data</param>
        public virtual void RaiseOnMouseLeave(EventArgs e)
        {
            this.IsEntered = false;
            this.OnMouseLeave(e);
        }

        /// <summary>
        /// Simulate System.Windows.Forms.Control.OnMouseMove(MouseEventArgs e).
        /// </summary>
        /// <param name="e">Event data</param>
        public virtual void RaiseOnMouseMove(MouseEventArgs e)
        {
            this.OnMouseMove(e);
        }

        /// <summary>
        /// Rotate the picture by a number of degrees.
        /// </summary>
        /// <param name="degrees">Number of degrees to rotate</param>
        public void Rotate(int degrees)
        {
            // Captures the print-rectangle corner before Left and Top are changed below.
            int x,y;
            x = this.ActualPosition.X;
            y = this.ActualPosition.Y;
            int oldRotation = m_Rotation;
            m_Rotation += degrees;

            // Normalizes into 0..359: 270 + 180 = 450 becomes 90, and 0 - 90 = -90 becomes (-90 +
            // 360) % 360 = 270. A net zero gives (0 + 360) % 360 = 0.
            if (m_Rotation > 0)
                m_Rotation %= 360;
            else
                m_Rotation = (m_Rotation + 360) % 360;

            // Only a change between an upright angle (0, 180) and a sideways one (90, 270) resizes
            // the control. Going from 0 to 180, or from 90 to 270, only repaints.
            if (m_Rotation == 90 || m_Rotation == 270)
            {
                if (oldRotation == 180 || oldRotation == 0)
                {
                    // Swaps width and height around the center. For example, a 100x40 control at
                    // (10, 50) turning to 90 gets the offset 50 - 20 = 30, moving it to (40, 20)
                    // and resizing it to 40x100. Its center stays at (60, 70).
                    this.Left += this.Width / 2 - this.Height / 2;
                    this.Top -= this.Width / 2 - this.Height / 2;
                    x += this.ActualPosition.Width / 2 - this.ActualPosition.Height / 2;
                    y -= this.ActualPosition.Width / 2 - this.ActualPosition.Height / 2;

                    // Keeps the location just adjusted through Left and Top and only exchanges the
                    // size. The print rectangle gets the same centered swap from the captured x
                    // and y.
                    this.Bounds = new Rectangle(this.Bounds.Location, new Size(this.Bounds.Height, this.Bounds.Width));
                    this.ActualPosition = new Rectangle(x, y, this.ActualPosition.Height, this.ActualPosition.Width);
                }

  
            }
            else if (m_Rotation == 0 || m_Rotation == 180)
            {
                if (oldRotation == 270 || oldRotation == 90)
                {
                    // The reverse of the swap above, turning a sideways control upright about its
                    // center.
                    this.Left -= this.Height / 2 - this.Width / 2;
                    this.Top += this.Height / 2 - this.Width / 2;
                    x -= ActualPosition.Height / 2 - ActualPosition.Width / 2;
                    y += ActualPosition.Height / 2 - ActualPosition.Width / 2;

                    this.Bounds = new Rectangle(this.Bounds.Location, new Size(this.Bounds.Height, this.Bounds.Width));
                    this.ActualPosition = new Rectangle(x, y, this.ActualPosition.Height, this.ActualPosition.Width);

                }
            }
            // The size may not have changed, so a repaint is forced for the new angle.
            this.Invalidate();
        }

        public void SetScaledLocation(float currentScale, Point scaledLocation)
        {
            m_PrintableControl.SetScaledLocation(currentScale, scaledLocation);
        }

        public void ScaleReset()
        {
            m_PrintableControl.ScaleReset();
        }

        public void SetScaledWidth(float currentScale, int width)
        {
            m_PrintableControl.SetScaledWidth(currentScale, width);
        }

        public void SetScaledHeight(float currentScale, int height)
        {
            m_PrintableControl.SetScaledHeight(currentScale,height);
        }

        public void ScaleLocation(float currentScale)
        {
            m_PrintableControl.ScaleLocation(currentScale);
        }
 
        #endregion Public Methods

        #region Properties

        /// <summary>
        /// Gets or sets the actual size/position for this control on the printed output
        /// </summary>
        public Rectangle ActualPosition
        {
            get { return m_PrintableControl.ActualPosition; }
            set { m_PrintableControl.ActualPosition = value; }
        }


        /// <summary>
        /// Gets a value indicating whether transparency is currently displayed
        /// </summary>
        public bool DisplayTransparent
        {
            get { return this.Transparent; }
        }

        /// <summary>
        /// Gets a value indicating whether the width of the control can be resized
        /// </summary>
        public bool CanResizeWidth
        {
            // The picture stretches to any size, so both dimensions are always resizable.
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether the height of the control can be resized
        /// </summary>
        public bool CanResizeHeight
        {
            get { return true; }
        }

         /// <summary>
        /// Gets or sets the font to be used when printing
        /// </summary>
        public Font PrintFont
        {
            get { return m_PrintableControl.PrintFont; }
            set { m_PrintableControl.PrintFont = value; }
        }


        /// <summary>
        /// Gets or sets a value to this control is enabled for input before printing
        /// </summary>
        public bool InputMode
        {
            get { return m_PrintableControl.InputMode; }
            set { m_PrintableControl.InputMode = value; }
        }

        /// <summary>
        /// Defines if transparency should be visible when printing
        /// </summary>
        public bool Transparent
        {
            get { return m_PrintableControl.Transparent;  }
            set { m_PrintableControl.Transparent = value; }
        }

        #endregion Properties

        #region Scale Functions

        /// <summary>
        /// Draw renders no text, so there is nothing to scale and this does nothing.
        /// </summary>
        public virtual void ScaleFont(float currentScale)
        {
        }

        public virtual void ScaleControl(float currentScale)
        {
            m_PrintableControl.ScaleControl(currentScale);
        }

        #endregion Scale Functions

        #region iNegative implementation

        public bool Negative
        {
            get { return m_PrintableControl.Negative; }
            set { m_PrintableControl.Negative = value; }
        }

        #endregion iNegative implementation

        public void FlipHorizontally()
        {
            // At 0 or 180 degrees (any multiple of 180) the screen's horizontal axis is the
            // image's horizontal axis. At 90 or 270 it is the image's vertical axis, so the other
            // flag is toggled.
            if ((m_Rotation % 180) == 0)
                m_FlipHorizontally = m_FlipHorizontally ? false : true;
            else
                m_FlipVertically = m_FlipVertically ? false : true;

            Invalidate();
        }

        public void FlipVertically()
        {
            // Mirrors FlipHorizontally: a sideways picture's screen vertical axis is the image's
            // horizontal axis.
            if ((m_Rotation % 180) == 0)
                m_FlipVertically = m_FlipVertically ? false : true;
            else
                m_FlipHorizontally = m_FlipHorizontally ? false : true;

            Invalidate();
        }

        #region ICardinalRotation implementation

        public void RotateRight90Degrees()
        {
            Rotate(90);
        }

        public void RotateLeft90Degrees()
        {
            Rotate(-90);
        }

        /// <summary>
        /// Left means counterclockwise: the angle is negated and Rotate normalizes the result, so
        /// RotateLeft(90) from 0 gives 270.
        /// </summary>
        public void RotateLeft(int degrees)
        {
            Rotate(-degrees);
        }

        public void RotateRight(int degrees)
        {
            Rotate(degrees);
        }

        public void RotateLeft(CardinalRotation rotation)
        {
            // Any CardinalRotation value other than the three listed leaves the picture unchanged.
            // Rotate(-270) ends at the same angle as Rotate(90), for example from 180: -90
            // normalizes to 270.
            switch(rotation)
            {
                case CardinalRotation.Degree90:
                    Rotate(-90);
                    break;
                case CardinalRotation.Degree180:
                    Rotate(-180);
                    break;
                case CardinalRotation.Degree270:
                    Rotate(-270);
                    break;
            }

        }

        public void RotateRight(CardinalRotation rotation)
        {
            // As in RotateLeft, any value other than the three listed leaves the picture
            // unchanged.
            switch (rotation)
            {
                case CardinalRotation.Degree90:
                    Rotate(90);
                    break;
                case CardinalRotation.Degree180:
                    Rotate(180);
                    break;
                case CardinalRotation.Degree270:
                    Rotate(270);
                    break;
            }
        }

        #endregion ICardinalRotation implementation


    }
}

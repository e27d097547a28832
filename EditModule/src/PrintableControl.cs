/*
 * Serves as a helper that an owning WinForms control hands its printing, scaling and persistence
 * work to. It keeps an unscaled layout, made of the actual position rectangle and the print font,
 * apart from the owner's on-screen Bounds and Font, which it derives by multiplying by a zoom
 * scale. ScaleControl runs reset, then scale, then font through the owner's iPrintableControl
 * interface. The SetScaled methods work the other way: they divide on-screen values by the scale
 * to update the unscaled layout. Binary and XML serialization store the unscaled values. Every
 * member that touches the owner assumes the owner constructor was used.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;

namespace EditModule
{
    public class PrintableControl : iPrintableControl
    {
        /// <summary>
        /// Control whose Bounds and Font are driven from here; the casts to iPrintableControl
        /// assume it implements that interface, so calls like ScaleReset go through the owner's own
        /// implementation.
        /// </summary>
        private Control m_Owner;
        /// <summary>
        /// Bounds at scale 1; on-screen bounds are computed from it rather than stored.
        /// </summary>
        private Rectangle m_ActualPosition;
        /// <summary>
        /// Font at scale 1; the owner's displayed font is rebuilt from it for each scale.
        /// </summary>
        private Font m_PrintFont;
        private bool m_InputMode;
        private bool m_Transparent;
        protected bool m_BufferVisible = true;
        private bool m_Negative;

        public event EventHandler ActualPositionChanged;

        /// <summary>
        /// Raised by the ActualPosition setter and the SetScaled methods, but not by the direct
        /// field writes in the deserializers.
        /// </summary>
        protected virtual void OnActualPositionChanged(EventArgs e)
        {
            if (ActualPositionChanged != null)
            {
                ActualPositionChanged(this, e);
            }
        }

        public bool BufferVisible
        {
            get
            {
                return m_BufferVisible;
            }
            set
            {
                m_BufferVisible = value;
            }
        }

        public iPrintableControl InputFocus { set; get; }

        public bool IsEntered { get; set; }

        /// <summary>
        /// The direct casts throw InvalidCastException unless both the clone and the owner
        /// implement iPrintableControl; setting the clone's ActualPosition also raises its
        /// ActualPositionChanged.
        /// </summary>
        public void CloneParentControl(Control cloneControl)
        {

            cloneControl.Text = m_Owner.Text;
            cloneControl.Bounds = m_Owner.Bounds;
            cloneControl.Name = m_Owner.Name;
            cloneControl.ForeColor = m_Owner.ForeColor;
            cloneControl.Font = m_Owner.Font;
            cloneControl.AutoSize = m_Owner.AutoSize;
            cloneControl.BackgroundImage = m_Owner.BackgroundImage;
            cloneControl.BackgroundImageLayout = m_Owner.BackgroundImageLayout;
            cloneControl.Visible = m_Owner.Visible;
            cloneControl.Enabled = m_Owner.Enabled;
            ((iPrintableControl)cloneControl).ActualPosition = ((iPrintableControl)m_Owner).ActualPosition;
            ((iPrintableControl)cloneControl).PrintFont = ((iPrintableControl)m_Owner).PrintFont;
            ((iPrintableControl)cloneControl).Transparent = ((iPrintableControl)m_Owner).Transparent;
            ((iPrintableControl)cloneControl).InputMode = ((iPrintableControl)m_Owner).InputMode;
            ((iPrintableControl)cloneControl).Negative = ((iPrintableControl)m_Owner).Negative;
            cloneControl.BackColor = m_Owner.BackColor;
        }

        public PrintableControl()
        {
        }

        /// <summary>
        /// Only the print font is taken from the owner; the actual position stays an empty
        /// rectangle until it is set or deserialized.
        /// </summary>
        public PrintableControl(Control Owner)
        {
            m_Owner = Owner;

            m_PrintFont = m_Owner.Font;
        }

        public void Print(Graphics printTarget)
        {

        }

        /// <summary>
        /// These painting and input hooks do nothing here; a derived class overrides the ones it
        /// needs.
        /// </summary>
        public virtual void PaintToBuffer(Graphics paintTarget)
        {

        }

        public virtual void PaintBackgroundToBuffer(Graphics paintTarget)
        {

        }

        public virtual void RaiseOnClick(EventArgs e)
        {

        }

        public virtual void RaiseOnMouseDown(MouseEventArgs e)
        {

        }

        public virtual void RaiseOnMouseUp(MouseEventArgs e)
        {

        }

        public virtual void RaiseOnMouseEnter(EventArgs e)
        {

        }

        public virtual void RaiseOnMouseLeave(EventArgs e)
        {

        }

        public virtual void RaiseOnMouseMove(MouseEventArgs e)
        {

        }

        /// <summary>
        /// Puts the owner back to its unscaled bounds and font, giving the scaling steps a fixed
        /// base.
        /// </summary>
        public void ScaleReset()
        {
            m_Owner.Bounds = m_ActualPosition;
            m_Owner.Font = m_PrintFont;
        }

        /// <summary>
        /// Resetting first keeps scaling from compounding: an actual width of 100 at scale 1.5
        /// gives 150, and calling again with 1.5 still gives 150 rather than 225.
        /// </summary>
        public void ScaleControl(float curretScale)
        {
            ((iPrintableControl)m_Owner).ScaleReset();
            m_Owner.Scale(curretScale);
            ((iPrintableControl)m_Owner).ScaleFont(curretScale);
        }

        /// <summary>
        /// A new font is built from the unscaled one each time, so a 10 pt print font at scale 1.5
        /// shows as 15 pt.
        /// </summary>
        public void ScaleFont(float currentScale)
        {
            m_Owner.Font = new Font(m_PrintFont.FontFamily, m_PrintFont.Size * currentScale,
                                    m_PrintFont.Style, m_PrintFont.Unit);
        }

        /// <summary>
        /// Converts an on-screen width back to unscaled form, so 150 at scale 1.5 stores 100.
        /// Convert.ToInt32 rounds to the nearest integer, and a scale of 0 gives an infinite or NaN
        /// value that makes it throw OverflowException.
        /// </summary>
        public void SetScaledWidth(float currentScale, int width)
        {
            float scaledWidth = width * (1.0f / currentScale);
            m_ActualPosition.Width = Convert.ToInt32(scaledWidth);
            OnActualPositionChanged(EventArgs.Empty);
        }

        public void SetScaledHeight(float currentScale, int height)
        {
            float scaledHeight = height * (1.0f / currentScale);
            m_ActualPosition.Height = Convert.ToInt32(scaledHeight);
            OnActualPositionChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Both coordinates are divided by the scale, and the event is raised once for the pair.
        /// </summary>
        public void SetScaledLocation(float currentScale, Point scaledLocation)
        {
            var scaledX = scaledLocation.X * (1.0f / currentScale);
            m_ActualPosition.X = Convert.ToInt32(scaledX);
            var scaledY = scaledLocation.Y * (1.0f / currentScale);
            m_ActualPosition.Y = Convert.ToInt32(scaledY);
            OnActualPositionChanged(EventArgs.Empty);
            
        }

        /// <summary>
        /// Fixed to false here, as are CanResizeWidth and CanResizeHeight.
        /// </summary>
        public bool DisplayTransparent
        {
            get
            {
                return false;
            }
        }

        public bool CanResizeWidth
        {
            get
            {
                return false;
            }
        }

        public bool CanResizeHeight
        {
            get
            {
                return false;
            }
        }

        public bool Negative
        {
            get
            {
                return m_Negative;
            }
            set
            {
                m_Negative = value;
            }
        }

        public bool Transparent
        {
            get
            {
                return m_Transparent;
            }
            set
            {
                m_Transparent = value;
            }
        }

        public bool InputMode
        {
            get
            {
                return m_InputMode;
            }
            set
            {
                m_InputMode = value;
            }
        }

        public Font PrintFont
        {
            get
            {
                return m_PrintFont;
            }
            set
            {
                m_PrintFont = value;
            }
        }

        /// <summary>
        /// The setter raises ActualPositionChanged on every assignment, even when the value is
        /// unchanged.
        /// </summary>
        public Rectangle ActualPosition
        {
            get
            {
                return m_ActualPosition;
            }
            set
            {
                m_ActualPosition = value;
                OnActualPositionChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Stores the unscaled position and print font rather than the owner's current values, so
        /// saved data does not depend on the zoom. Keys must match the ones read in
        /// DeserializeControlProperties, including their casing.
        /// </summary>
        public void SerializeControlProperties(SerializationInfo info)
        {
            info.AddValue("Name", m_Owner.Name);
            info.AddValue("ForeColor", m_Owner.ForeColor);
            info.AddValue("Font", m_PrintFont);
            info.AddValue("AutoSize", m_Owner.AutoSize);
            info.AddValue("Bounds", m_ActualPosition);
            info.AddValue("BackColor", m_Owner.BackColor);
            info.AddValue("BackGroundImage", m_Owner.BackgroundImage);
            info.AddValue("BackGroundImageLayout", m_Owner.BackgroundImageLayout);
            info.AddValue("Text", m_Owner.Text);
            info.AddValue("Transparency", m_Transparent);
            info.AddValue("Negative", m_Negative);
        }

        /// <summary>
        /// SerializationInfo looks values up by name, so reading order does not matter here.
        /// </summary>
        public void DeserializeControlProperties(SerializationInfo info)
        {
            m_Owner.Name = (string)info.GetValue("Name", typeof(string));
            m_Owner.ForeColor = (Color)info.GetValue("ForeColor", typeof(Color));
            m_Owner.AutoSize = (bool)info.GetValue("AutoSize", typeof(bool));
            // Owner bounds and the stored position are both set from the saved unscaled rectangle;
            // the caller has to rescale afterwards to match the current zoom.
            m_Owner.Bounds = m_ActualPosition = (Rectangle)info.GetValue("Bounds", typeof(Rectangle));
            m_Owner.BackColor = (Color)info.GetValue("BackColor", typeof(Color));
            m_Owner.BackgroundImage = (System.Drawing.Image)info.GetValue("BackGroundImage", typeof(System.Drawing.Image));
            m_Owner.BackgroundImageLayout = (ImageLayout)info.GetValue("BackGroundImageLayout", typeof(ImageLayout));
            m_Owner.Text = (string)info.GetValue("Text", typeof(string));
            (m_Owner as iPrintableControl).Transparent = (bool)info.GetValue("Transparency", typeof(bool));
            m_Owner.Font = m_PrintFont = (Font)info.GetValue("Font", typeof(Font));
            // GetValue throws SerializationException when the key is absent, so data without
            // "Negative" falls back to false.
            try
            {
                (m_Owner as iPrintableControl).Negative = (bool)info.GetValue("Negative", typeof(bool));
            }
            catch
            {
                (m_Owner as iPrintableControl).Negative = false;
            }
        }


        /// <summary>
        /// Elements are read strictly in the order SerializeControlProperties(XmlWriter) writes
        /// them. Each ReadElementContentAs call checks the current element's name and throws
        /// XmlException on a mismatch.
        /// </summary>
        public void DeserializeControlProperties(System.Xml.XmlReader reader)
        {
            reader.ReadStartElement("printable_control");
            m_Owner.Name = reader.ReadElementContentAsString("name", string.Empty);
            m_Owner.ForeColor = Color.FromArgb(reader.ReadElementContentAsInt("fore_color", string.Empty));

            m_Owner.AutoSize = reader.ReadElementContentAsBoolean("auto_size", string.Empty);
            m_Owner.Bounds = m_ActualPosition = XmlSerializationExtensions.ReadXmlAsRectangle("bounds", reader);
            m_Owner.BackColor = Color.FromArgb(reader.ReadElementContentAsInt("back_color", string.Empty));
            m_Owner.BackgroundImage = (Image)XmlSerializationExtensions.ReadXmlAsImage("background_image", reader);
            m_Owner.BackgroundImageLayout = (ImageLayout)reader.ReadElementContentAsInt("background_image_layout", string.Empty);
            m_Owner.Text = reader.ReadElementContentAsString("text", string.Empty);
            (m_Owner as iPrintableControl).Transparent = reader.ReadElementContentAsBoolean("transparency", string.Empty);
            m_Owner.Font = m_PrintFont = XmlSerializationExtensions.ReadXmlAsFont("font", reader);
            // A missing or unreadable "negative" element makes the read throw, and the value
            // defaults to false.
            try
            {
                (m_Owner as iPrintableControl).Negative = reader.ReadElementContentAsBoolean("negative", string.Empty);
            }
            catch
            {
                (m_Owner as iPrintableControl).Negative = false;
            }
            // Skips anything left unread, for example after a failed "negative" read, until the
            // reader reaches the closing printable_control tag.
            while (reader.Name != "printable_control")
            {
                reader.Read();
            }

            // Consumes the end tag so the caller's reader sits just past this block.
            reader.ReadEndElement();
        }

        /// <summary>
        /// Element order here must mirror the XML reader above.
        /// </summary>
        public void SerializeControlProperties(System.Xml.XmlWriter writer)
        {
            writer.WriteStartElement("printable_control");
            writer.WriteElementString("name", m_Owner.Name);
            // Colors are written as ARGB integers in invariant culture so that
            // ReadElementContentAsInt and Color.FromArgb can restore them.
            writer.WriteElementString("fore_color", m_Owner.ForeColor.ToArgb().ToString(System.Globalization.CultureInfo.InvariantCulture));
            // Lowercased because XML boolean parsing accepts "true" and "false" but not "True".
            writer.WriteElementString("auto_size", m_Owner.AutoSize.ToString().ToLowerInvariant());
            XmlSerializationExtensions.WriteXmlAsRectangle("bounds", m_ActualPosition, writer);
            writer.WriteElementString("back_color", m_Owner.BackColor.ToArgb().ToString(System.Globalization.CultureInfo.InvariantCulture));
            XmlSerializationExtensions.WriteXmlAsImage("background_image", m_Owner.BackgroundImage, writer);
            // The "d" format writes the enum as its integer value, which the reader casts back
            // from an int.
            writer.WriteElementString("background_image_layout", string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:d}", m_Owner.BackgroundImageLayout));
            writer.WriteElementString("text", m_Owner.Text);
            writer.WriteElementString("transparency", m_Transparent.ToString().ToLowerInvariant());

            XmlSerializationExtensions.WriteXmlAsFont("font", m_PrintFont, writer);

            writer.WriteElementString("negative", m_Negative.ToString().ToLowerInvariant());
            writer.WriteEndElement();
        }


        /// <summary>
        /// Moves the owner to its scaled location but keeps its current width and height, so an
        /// actual X of 40 at scale 2 places it at 80.
        /// </summary>
        public void ScaleLocation(float currentScale)
        {
            m_Owner.Bounds = new Rectangle(Convert.ToInt32(ActualPosition.X * currentScale),
                                           Convert.ToInt32(ActualPosition.Y * currentScale),
                                            m_Owner.Width,
                                            m_Owner.Height);
        }
    }
}

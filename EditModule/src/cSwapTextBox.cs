/*
 * A printable label whose text can be edited in place. Switching input mode on lays a child
 * TextBox over the control at the control's size, font and alignment. Edits then flow back into
 * Text and into the current entry of an item list. Binary serialization stores multi-line,
 * scaleable, alignment and rotation, and hands the rest to m_PrintableControl; XML adds the item
 * list, index, auto-increment and flip flags, read back in the order they are written. Quarter
 * turns swap width and height about the centre, while turns by any number of degrees change only
 * the stored angle.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Drawing;

namespace EditModule
{
    [Serializable()]
    public class cSwapTextBox : cTransparentLabelBase, ISerializable, ICloneable, System.Xml.Serialization.IXmlSerializable, iRotatable, iAlignable
    {
        /// <summary>
        /// Editing surface, created by both constructors. It sits in Controls only while input mode
        /// is on.
        /// </summary>
        TextBox m_OverText;

        public cSwapTextBox()
            : base()
        {
            m_Format.Trimming = StringTrimming.Word;
            m_OverText = new TextBox();
            m_OverText.TextChanged += new EventHandler(m_OverText_TextChanged);
            m_OverText.GotFocus += new EventHandler(m_OverText_GotFocus);
            m_OverText.LostFocus += new EventHandler(m_OverText_LostFocus);
            // Hour, minute and millisecond are joined without padding, so 9:05 and 7 ms give
            // "TextBox957".
            m_OverText.Name = "TextBox" + DateTime.Now.Hour.ToString(System.Globalization.CultureInfo.InvariantCulture) + DateTime.Now.Minute.ToString(System.Globalization.CultureInfo.InvariantCulture) + DateTime.Now.Millisecond.ToString(System.Globalization.CultureInfo.InvariantCulture);
            m_OverText.BorderStyle = BorderStyle.FixedSingle;
            // One assignment sets both the TextBox and the field, so a new box starts multi-line
            // and CanResizeHeight returns true.
            m_OverText.Multiline = m_MultiLine = true;
            m_OverText.Text = Localizable.TextBoxToolText;
            m_OverText.AcceptsTab = true;
            // Maps Center to Center, Far to Right and Near to Left; the InputMode setter repeats
            // the same mapping.
            if (Alignment == StringAlignment.Center)
            {
                m_OverText.TextAlign = HorizontalAlignment.Center;
            }
            else if (Alignment == StringAlignment.Far)
            {
                m_OverText.TextAlign = HorizontalAlignment.Right;
            }
            else if (Alignment == StringAlignment.Near)
            {
                m_OverText.TextAlign = HorizontalAlignment.Left;
            }

            // Default size is 200 by 114, and ActualPosition is then taken from the resulting
            // Bounds.
            Size = new Size(200, 114);
            ActualPosition = Bounds;
        }
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Outside input mode the TextBox is not in Controls, so base disposal would not reach
            // it and it is disposed here.
            if (disposing)
            {
                if (m_OverText != null)
                {
                    m_OverText.Dispose();
                }
            }
        }

        /// <summary>
        /// Focus changes in the child are raised as this control's own events, so listeners see
        /// them while editing is active.
        /// </summary>
        void m_OverText_LostFocus(object sender, EventArgs e)
        {
            OnLostFocus(e);
        }

        void m_OverText_GotFocus(object sender, EventArgs e)
        {
            OnGotFocus(e);
        }

        /// <summary>
        /// Pushes typed text into Text and the current item. Grows the TextBox height when the text
        /// needs more room.
        /// </summary>
        void m_OverText_TextChanged(object sender, EventArgs e)
        {
            // The check skips work when Text already matches, as when InputMode or PrintText has
            // just copied Text into the box.
            if (Text != m_OverText.Text)
            {
                Text = m_OverText.Text;
                // Measured height plus a tenth of the font height, rounded: 30.0 measured with a
                // 20 pixel font gives 32.
                int height = Convert.ToInt32(m_OverText.CreateGraphics().MeasureString(Text, m_OverText.Font).Height + m_OverText.Font.Height * 0.1F);
                // The box only grows past the control's Height and is never shrunk here.
                if (height > Height)
                {
                    m_OverText.Height = height;
                }

                // An index of -1 (no items) or one out of range leaves the item list untouched.
                if (m_ItemList != null && m_Index >= 0 && m_Index < m_ItemList.Count)
                {
                    m_ItemList[m_Index] = m_OverText.Text;
                }
            }
        }

        #region ISerializable Members

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("MultiLine", m_MultiLine);
            // Only the alignment of the StringFormat is stored under "Format".
            info.AddValue("Format", m_Format.Alignment);
            info.AddValue("Scaleable", m_Scaleable);
            info.AddValue("Rotation", m_Rotation);

            // Text is refreshed from the TextBox before m_PrintableControl writes its properties,
            // so the two stay in step. Unlike WriteXml, the item list, index, auto-increment and
            // flip flags are not added in this form.
            Text = m_OverText.Text;
            m_PrintableControl.SerializeControlProperties(info);

        }

        public cSwapTextBox(SerializationInfo info, StreamingContext context)
        {
            // Each entry is read in its own try/catch, so a missing or mistyped one falls back to
            // its default and the others still load.
            try
            {
                m_MultiLine = (bool)info.GetValue("MultiLine", typeof(bool));
            }
            catch
            {
                m_MultiLine = false;
            }

            try
            {
                m_Scaleable = (bool)info.GetValue("Scaleable", typeof(bool));
            }
            catch
            {
                m_Scaleable = false;
            }

            try
            {
                m_Format.Alignment = (StringAlignment)info.GetValue("Format", typeof(StringAlignment));
            }
            catch
            {
                m_Format.Alignment = StringAlignment.Center;
            }

            try
            {
                m_Rotation = (int)info.GetValue("Rotation", typeof(int));
            }
            catch
            {
                m_Rotation = 0;
            }

            // The shared properties are restored before the TextBox is built, so Text already
            // holds the saved value when it is copied in below.
            m_PrintableControl = new PrintableControl(this);
            m_PrintableControl.DeserializeControlProperties(info);

            // Unlike the default constructor, TextAlign is not set here; the InputMode setter
            // applies it when editing starts.
            m_OverText = new TextBox();
            m_OverText.TextChanged += new EventHandler(m_OverText_TextChanged);
            m_OverText.GotFocus += new EventHandler(m_OverText_GotFocus);
            m_OverText.LostFocus += new EventHandler(m_OverText_LostFocus);
            m_OverText.Multiline = m_MultiLine;
            m_OverText.Name = "TextBox" + DateTime.Now.Hour.ToString(System.Globalization.CultureInfo.InvariantCulture) + DateTime.Now.Minute.ToString(System.Globalization.CultureInfo.InvariantCulture) + DateTime.Now.Millisecond.ToString(System.Globalization.CultureInfo.InvariantCulture);
            m_OverText.BorderStyle = BorderStyle.FixedSingle;
            m_OverText.Text = Text;
            m_OverText.AcceptsTab = true;
            // Gives the TextBox the font and bounds, and snaps a single-line control's height to
            // the font height.
            ScaleFont(1F);
        }

        #endregion

        #region IXmlSerializable Members

        System.Xml.Schema.XmlSchema System.Xml.Serialization.IXmlSerializable.GetSchema()
        {
            return null;
        }

        void System.Xml.Serialization.IXmlSerializable.ReadXml(System.Xml.XmlReader reader)
        {
            // Enters the swap_text_box element. Each optional child is then tested by name in the
            // order WriteXml writes it, and a missing one gets its default.
            reader.ReadStartElement();

            if (reader.Name == "multi_line")
            {
                m_MultiLine = reader.ReadElementContentAsBoolean("multi_line", string.Empty);
            }
            else
            {
                m_MultiLine = false;
            }

            if (reader.Name == "scaleable")
            {
                m_Scaleable = reader.ReadElementContentAsBoolean("scaleable", string.Empty);
            }
            else
            {
                m_Scaleable = false;
            }

            if (reader.Name == "format")
            {
                m_Format = XmlSerializationExtensions.ReadXmlAsStringFormat("format", reader);
            }
            else
            {
                m_Format.Alignment = StringAlignment.Center;
            }

            if (reader.Name == "rotation")
            {
                m_Rotation = reader.ReadElementContentAsInt("rotation", string.Empty);
            }
            else
            {
                m_Rotation = 0;
            }

            // Unlike the elements above, alignment is read without a name check.
            Alignment = (StringAlignment)XmlSerializationExtensions.ReadXmlAsEnum("alignment", reader);

            m_PrintableControl = new PrintableControl(this);
            m_PrintableControl.DeserializeControlProperties(reader);

            // Uses the TextBox made by the parameterless constructor, which XmlSerializer calls
            // before ReadXml.
            m_OverText.Multiline = m_MultiLine;
            m_OverText.Text = Text;
            m_OverText.AcceptsTab = true;

            if (reader.Name == "items")
            {
                // A self-closing <items /> has no end tag, so it is consumed by ReadStartElement
                // alone.
                if (!reader.IsEmptyElement)
                {
                    reader.ReadStartElement("items", string.Empty);
                    while (reader.Name == "item")
                    {
                        // Items are appended to the existing list rather than replacing it.
                        m_ItemList.Add(reader.ReadElementContentAsString("item", string.Empty));
                    }
                    reader.ReadEndElement();
                }
                else
                {
                    reader.ReadStartElement("items", string.Empty);
                }
            }
            else
            {
                // Without an items element, the list is replaced by a new empty one.
                m_ItemList = new List<string>();
            }

            if (reader.Name == "index")
            {
                Index = reader.ReadElementContentAsInt("index", string.Empty);
            }
            else
            {
                // The default index is 0 when items exist, else -1, matching the range checks in
                // TextChanged and PrintText.
                if (m_ItemList.Count > 0)
                {
                    m_Index = 0;
                }
                else
                {
                    m_Index = -1;
                }
            }

            // When these elements are absent, auto-increment and the flip flags keep their current
            // values.
            if (reader.Name == "auto_increment")
            {
                m_AutoIncrement = reader.ReadElementContentAsBoolean("auto_increment", string.Empty);
            }

            if (reader.Name == "flip_horizontally")
            {
                m_FlipHorizontally = reader.ReadElementContentAsBoolean("flip_horizontally", string.Empty);
            }

            if (reader.Name == "flip_vertically")
            {
                m_FlipVertically = reader.ReadElementContentAsBoolean("flip_vertically", string.Empty);
            }

            ScaleFont(1F);

            // Skips any remaining content up to the closing swap_text_box tag and consumes it, so
            // the reader ends just past this object.
            while (reader.Name != "swap_text_box")
            {
                reader.Read();
            }
            reader.ReadEndElement();
        }

        void System.Xml.Serialization.IXmlSerializable.WriteXml(System.Xml.XmlWriter writer)
        {
            // Writes its own wrapping element, the one ReadXml enters and later scans for.
            writer.WriteStartElement("swap_text_box", string.Empty);

            // Booleans are lower-cased to "true"/"false" and numbers use the invariant culture, so
            // ReadElementContentAs reads them back under any locale.
            writer.WriteElementString("multi_line", m_MultiLine.ToString().ToLowerInvariant());
            writer.WriteElementString("scaleable", m_Scaleable.ToString().ToLowerInvariant());
            XmlSerializationExtensions.WriteXmlAsStringFormat("format", m_Format, writer);
            writer.WriteElementString("rotation", m_Rotation.ToString(System.Globalization.CultureInfo.InvariantCulture));

            XmlSerializationExtensions.WriteXmlAsEnum("alignment", (int)Alignment, writer);

            Text = m_OverText.Text;
            m_PrintableControl.SerializeControlProperties(writer);

            // The items element is written even when the list is empty, giving <items />, which
            // ReadXml handles in its empty-element branch.
            writer.WriteStartElement("items");
            foreach (string item in m_ItemList)
            {
                writer.WriteElementString("item", item);
            }
            writer.WriteEndElement();
            writer.WriteElementString("index", m_Index.ToString(System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteElementString("auto_increment", m_AutoIncrement.ToString().ToLowerInvariant());

            writer.WriteElementString("flip_horizontally", m_FlipHorizontally.ToString().ToLowerInvariant());
            writer.WriteElementString("flip_vertically", m_FlipVertically.ToString().ToLowerInvariant());

            writer.WriteEndElement();
        }

        #endregion

        public override bool InputMode
        {
            get
            {
                return base.InputMode;
            }
            set
            {
                // The whole control is shown only while in input mode.
                Visible = value;
                if (value)
                {
                    if (!Controls.Contains(m_OverText))
                    {
                        Controls.Add(m_OverText);
                    }
                    // The TextBox covers the control from its top-left corner and takes the
                    // current font, text and alignment.
                    m_OverText.Location = Point.Empty;
                    m_OverText.Size = Size;
                    m_OverText.Font = Font;
                    m_OverText.Text = Text;
                    if (Alignment == StringAlignment.Center)
                    {
                        m_OverText.TextAlign = HorizontalAlignment.Center;
                    }
                    else if (Alignment == StringAlignment.Far)
                    {
                        m_OverText.TextAlign = HorizontalAlignment.Right;
                    }
                    else if (Alignment == StringAlignment.Near)
                    {
                        m_OverText.TextAlign = HorizontalAlignment.Left;
                    }
                }
                else
                {
                    // Text is copied back before the TextBox is removed, so edits survive leaving
                    // input mode.
                    Text = m_OverText.Text;
                    Controls.Remove(m_OverText);
                }
                
                m_OverText.Enabled = value;
                // The printable control is told of the mode change as well.
                m_PrintableControl.InputMode = value;
            }
        }


        public override void ScaleControl(float scaleFactor)
        {
            base.ScaleControl(scaleFactor);
            // After rescaling, the TextBox is pinned to the origin and resized to fill the control
            // again.
            m_OverText.Location = Point.Empty;
            m_OverText.Size = Size;
        }

        public override void ScaleFont(float currentScale)
        {
            // The font is scaled first so the height and TextBox font below use the new size.
            m_PrintableControl.ScaleFont(currentScale);
            if(!m_MultiLine)
                Height = Convert.ToInt32(Font.Height);
            m_OverText.Font = Font;
            m_OverText.Bounds = Bounds;
        }

        public override Font PrintFont
        {
            get
            {
                return base.PrintFont;
            }
            set
            {
                // For single-line text, ActualPosition keeps its location and width but takes the
                // new print font's height.
                m_PrintableControl.PrintFont = value;
                if (!m_MultiLine)
                {
                    ActualPosition = new Rectangle(ActualPosition.Location, new Size(ActualPosition.Width, PrintFont.Height));
                }
            }
        }

        public override string PrintText
        {
            get
            {
                return Text;
            }
            set
            {
                // Setting the TextBox makes TextChanged fire, but it finds Text already equal and
                // does nothing more.
                Text = value;
                m_OverText.Text = value;
                // The current item is kept equal to the printed text.
                if (m_ItemList != null && m_Index >= 0 & m_Index < m_ItemList.Count)
                {
                    m_ItemList[m_Index] = value;
                }
            }
        }

        public override bool DisplayTransparent
        {
            get
            {
                return Transparent;
            }
        }

        /// <summary>
        /// Width is always resizable; height only when multi-line, since a single line's height
        /// follows the font.
        /// </summary>
        public override bool CanResizeWidth
        {
            get
            {
                return true;
            }
        }

        public override bool CanResizeHeight
        {
            get
            {
                return m_MultiLine;
            }
        }

        public override bool Scaleable
        {
            get
            {
                return m_Scaleable;
            }
            set
            {
                m_Scaleable = value;
            }
        }

        public override bool MultiLine
        {
            get
            {
                return m_MultiLine;
            }
            set
            {
                m_MultiLine = value;
                if (!m_MultiLine)
                {
                    // Going single-line strips CR and LF through PrintText, so Text, TextBox and
                    // item all change: "A\r\nB" becomes "AB".
                    PrintText = PrintText.Replace("\n", "").Replace("\r", "");
                }
                if (m_OverText != null)
                    m_OverText.Multiline = m_MultiLine;
            }
        }


        public override object Clone()
        {
            // Starts from a default instance and lets the printable control copy the shared
            // properties onto it.
            cSwapTextBox CloneCopy = new cSwapTextBox();
            m_PrintableControl.CloneParentControl(CloneCopy);
          
            CloneCopy.m_OverText.Text = m_OverText.Text;
            CloneCopy.m_OverText.Bounds = m_OverText.Bounds;
            CloneCopy.m_OverText.Font = m_OverText.Font;
            CloneCopy.m_Scaleable = m_Scaleable;
            CloneCopy.MultiLine = m_MultiLine;
            // The format and item list are copied into new objects, so later edits to the clone do
            // not reach the original.
            CloneCopy.m_Format = (StringFormat)m_Format.Clone();
            CloneCopy.m_Rotation = m_Rotation;
            CloneCopy.Alignment = Alignment;
            CloneCopy.m_ItemList = new List<string>(m_ItemList);
            // The index is set before PrintText, so the assignment below writes into the clone's
            // own list.
            CloneCopy.m_Index = m_Index;
            CloneCopy.PrintText = PrintText;
            CloneCopy.m_AutoIncrement = m_AutoIncrement;
            CloneCopy.Visible = Visible;
            CloneCopy.m_FlipHorizontally = m_FlipHorizontally;
            CloneCopy.m_FlipVertically = m_FlipVertically;
            return CloneCopy;
        }

        #region iRotatable Members

        public void RotateRight90Degrees()
        {
            // Advances a quarter turn and wraps: 270 becomes 0.
            m_Rotation = (m_Rotation + 90) % 360;
            SwapDimensions();
        }

        /// <summary>
        /// Swaps width and height and moves the location by half their difference so the centre
        /// stays put. For 200 by 114 at (0,0) turned to 90 degrees, the difference is 100 - 57 =
        /// 43, giving Left 43, Top -43 and size 114 by 200. The centre stays at (100,57).
        /// </summary>
        private void SwapDimensions()
        {
            int actualX = 0;
            int actualY = 0;

            if (m_Rotation == 90 || m_Rotation == 270)
            {
                Left += Width / 2 - Height / 2;
                Top -= Width / 2 - Height / 2;

                // ActualPosition is shifted by the same half-difference rule, using its own width
                // and height.
                actualX = m_PrintableControl.ActualPosition.X + (m_PrintableControl.ActualPosition.Width / 2 - m_PrintableControl.ActualPosition.Height / 2);
                actualY = m_PrintableControl.ActualPosition.Y - (m_PrintableControl.ActualPosition.Width / 2 - m_PrintableControl.ActualPosition.Height / 2);
            }
            else
            {
                // Expanded, this equals the 90/270 branch, since Left -= H/2 - W/2 is Left += W/2
                // - H/2.
                Left -= Height / 2 - Width / 2;
                Top += Height / 2 - Width / 2;

                actualX = m_PrintableControl.ActualPosition.X - (m_PrintableControl.ActualPosition.Height / 2 - m_PrintableControl.ActualPosition.Width / 2);
                actualY = m_PrintableControl.ActualPosition.Y + (m_PrintableControl.ActualPosition.Height / 2 - m_PrintableControl.ActualPosition.Width / 2);
            }

            Bounds = new Rectangle(Bounds.Location, new Size(Bounds.Height, Bounds.Width));
            m_PrintableControl.ActualPosition = new Rectangle(actualX, actualY, m_PrintableControl.ActualPosition.Height, m_PrintableControl.ActualPosition.Width);
        }

        public void RotateLeft90Degrees()
        {
            // Steps back a quarter turn: 0 gives -90, which becomes 270.
            int rotation = m_Rotation - 90;
            if (rotation < 0)
            {
                rotation += 360;
            }
            m_Rotation = rotation % 360;
            SwapDimensions();
        }

        public void RotateLeft(int degrees)
        {
            // Only the angle changes; bounds are not swapped. For example, 30 minus 90 gives -60,
            // which becomes 300.
            int rotation = m_Rotation - degrees;
            if (rotation < 0)
            {
                rotation += 360;
            }
            m_Rotation = rotation % 360;
        }


        public void RotateRight(int degrees)
        {
            // Wraps past a full turn: 300 plus 90 gives 390, stored as 30.
            int rotation = m_Rotation + degrees;
            m_Rotation = rotation % 360;
        }

        /// <summary>
        /// Quarter turns, one RotateLeft90Degrees/RotateRight90Degrees a step, so width and
        /// height swap as with the 90 degree commands.
        /// </summary>
        public void RotateLeft(CardinalRotation rotation)
        {
            for (int i = 0; i < (int)rotation; i++)
            {
                RotateLeft90Degrees();
            }
        }

        public void RotateRight(CardinalRotation rotation)
        {
            // Each step is one RotateRight90Degrees, so the size swaps and the centre is kept as
            // with the single command.
            for (int i = 0; i < (int)rotation; i++)
            {
                RotateRight90Degrees();
            }
        }

        /// <summary>
        /// Read-only angle; the rotate methods are the only setters.
        /// </summary>
        public int Rotation
        {
            get { return m_Rotation; }
        }

        #endregion
    }
}

/*
 * A fixed text element for a printed label, built on cTransparentLabelBase, whose text, font and
 * print rectangle (ActualPosition) are held by a PrintableControl. It saves and loads in two
 * forms, binary through GetObjectData and the deserializing constructor, and XML through WriteXml
 * and ReadXml, which read back the same element order. Both loaders rebuild the PrintableControl
 * first and then rescale the font. Any PrintText change refits the print area to the text. Quarter
 * turns swap width and height about the centre, while arbitrary-degree turns change only the
 * stored angle.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Drawing;
using System.Windows.Forms;

namespace EditModule
{
    /// <summary>
    /// Fixed text element whose print area is sized to its text; values can cycle through a list.
    /// </summary>
    [Serializable()]
    public class cTransparentLabel : cTransparentLabelBase, ISerializable, ICloneable, System.Xml.Serialization.IXmlSerializable, iRotatable
    {
        public cTransparentLabel()
            : base()
        {
            // Going through the PrintText property rather than the field means a new label's print
            // area is already fitted to the placeholder text.
            PrintText = Localizable.TextLabelToolText;
        }

        #region ISerializable Members

        /// <summary>
        /// The binary form writes only Scaleable and Rotation itself; everything else is whatever
        /// SerializeControlProperties stores, and the two key names must match the constructor
        /// below.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            m_PrintableControl.SerializeControlProperties(info);
            info.AddValue("Scaleable", m_Scaleable);
            info.AddValue("Rotation", m_Rotation);
        }

        /// <summary>
        /// Control properties are loaded first, then custom painting with double buffering;
        /// scaleable and rotation fall back to defaults when absent in older streams.
        /// </summary>
        public cTransparentLabel(SerializationInfo info, StreamingContext context)
        {
            // The PrintableControl is rebuilt before anything else, because the control properties
            // are loaded into it and the final ScaleFont call works from them.
            m_PrintableControl = new PrintableControl(this);
            m_PrintableControl.DeserializeControlProperties(info);

            // Unlike ReadXml, which turns on custom painting only for an opaque label, the binary
            // path turns it on regardless of Transparent.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            UpdateStyles();

            // The bare catch turns any failure of the lookup, not only a missing key, into the
            // default.
            try
            {
                m_Scaleable = (bool)info.GetValue("Scaleable", typeof(bool));
            }
            catch
            {
                m_Scaleable = false;
            }

            try {
                m_Rotation = (int)info.GetValue("Rotation", typeof(int));
            }
            catch
            {
                m_Rotation = 0;
            }

            // Scale 1 recomputes the font from the loaded properties.
            ScaleFont(1F);
        }

        #endregion

        #region IXmlSerializable Members

        System.Xml.Schema.XmlSchema System.Xml.Serialization.IXmlSerializable.GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Booleans are lower-cased because ReadElementContentAsBoolean expects the XML Schema
        /// forms "true" and "false", while bool.ToString gives "True".
        /// </summary>
        void System.Xml.Serialization.IXmlSerializable.WriteXml(System.Xml.XmlWriter writer)
        {
            // Element order here must match ReadXml exactly, since ReadXml reads elements in
            // sequence.
            writer.WriteStartElement("transparent_label", string.Empty);

            m_PrintableControl.SerializeControlProperties(writer);
            writer.WriteElementString("scaleable", m_Scaleable.ToString().ToLowerInvariant());
            // Invariant culture keeps the digits parseable by ReadElementContentAsInt whatever the
            // current locale.
            writer.WriteElementString("rotation", m_Rotation.ToString(System.Globalization.CultureInfo.InvariantCulture));

            XmlSerializationExtensions.WriteXmlAsEnum("alignment", (int)Alignment, writer);

            // The items element is written even for an empty list, which then comes out as an
            // empty items element with no end tag, the case ReadXml checks with IsEmptyElement.
            writer.WriteStartElement("items");
            foreach (string item in m_ItemList)
            {
                writer.WriteElementString("item", item);
            }
            writer.WriteEndElement();

            // The index is written even when it is -1, so a reload keeps "no selection" rather
            // than falling back to the first item.
            writer.WriteElementString("index", m_Index.ToString(System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteElementString("auto_increment", m_AutoIncrement.ToString().ToLowerInvariant());

            writer.WriteElementString("flip_horizontally", m_FlipHorizontally.ToString().ToLowerInvariant());
            writer.WriteElementString("flip_vertically", m_FlipVertically.ToString().ToLowerInvariant());

            writer.WriteEndElement();
        }

        void System.Xml.Serialization.IXmlSerializable.ReadXml(System.Xml.XmlReader reader)
        {
            // Consumes the opening transparent_label tag; every later step expects the reader to
            // sit on the next child element.
            reader.ReadStartElement();

            // Control properties are read first because WriteXml writes them first, ahead of every
            // optional element.
            m_PrintableControl = new PrintableControl(this);
            m_PrintableControl.DeserializeControlProperties(reader);

            // Custom double-buffered painting is turned on only for an opaque label.
            if (!Transparent)
            {
                SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
                UpdateStyles();
            }

            if (reader.Name == "scaleable")
            {
                m_Scaleable = reader.ReadElementContentAsBoolean("scaleable", string.Empty);
            }
            else
            {
                m_Scaleable = false;
            }

            if (reader.Name == "rotation")
            {
                m_Rotation = reader.ReadElementContentAsInt("rotation", string.Empty);
            }
            else
            {
                m_Rotation = 0;
            }

            // Font is scaled before alignment and items are read, in the same order as the saved
            // stream.
            ScaleFont(1F);

            // A stream without an alignment element loads as centred text.
            if (reader.Name == "alignment")
            {
                Alignment = (StringAlignment)XmlSerializationExtensions.ReadXmlAsEnum("alignment", reader);
            }
            else
            {
                Alignment = StringAlignment.Center;
            }

            // Stored items are appended to the existing m_ItemList, so it must already be non-null
            // here; the list is replaced with a new empty one only when the element is absent.
            if (reader.Name == "items")
            {
                if (!reader.IsEmptyElement)
                {
                    reader.ReadStartElement("items", string.Empty);
                    // Each ReadElementContentAsString moves past one item, so the loop ends on the
                    // first node that is not an item, normally the closing items tag.
                    while (reader.Name == "item")
                    {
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
                m_ItemList = new List<string>();
            }

            // A stored index goes through the Index property; without one the field is set
            // directly, e.g. three loaded items give 0 and none gives -1.
            if (reader.Name == "index")
            {
                Index = reader.ReadElementContentAsInt("index", string.Empty);
            }
            else
            {
                if (m_ItemList.Count > 0)
                {
                    m_Index = 0;
                }
                else
                {
                    m_Index = -1;
                }
            }

            // When these last three elements are absent, the fields keep whatever value they
            // already had instead of being reset.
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

            // Skips any unknown trailing content up to the closing transparent_label tag so the
            // reader stays aligned for the next element.
            while (reader.Name != "transparent_label")
            {
                reader.Read();
            }
            // Consumes the closing transparent_label tag, leaving the reader on the node that
            // follows this label.
            reader.ReadEndElement();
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
                base.InputMode = value;
            }
        }

        public override string PrintText
        {
            get
            {
                return base.PrintText;
            }
            set
            {
                base.PrintText = value;
                // Every text change resizes the print area to fit the new text.
                autoSizeActualPositionToText();
            }
        }

        public override object Clone()
        {
            // The default constructor first gives the clone the placeholder text and its fitted
            // area; the copies below then overwrite that state.
            cTransparentLabel CloneCopy = new cTransparentLabel();
            CloneCopy.m_Scaleable = m_Scaleable;
            // Scaleable is copied before the parent properties are cloned; PrintText is set last
            // so the clone's print area is sized to its text.
            m_PrintableControl.CloneParentControl(CloneCopy);
	        CloneCopy.m_Rotation = m_Rotation;
			CloneCopy.Alignment = Alignment;
			// The StringFormat and the item list are copied into new objects, so edits to the
			// clone's format or list do not reach the original.
			CloneCopy.m_Format = (StringFormat)m_Format.Clone();
			CloneCopy.m_ItemList = new List<string>(m_ItemList);
			CloneCopy.m_Index = m_Index;
			CloneCopy.PrintText = PrintText;
			CloneCopy.m_AutoIncrement = m_AutoIncrement;
			CloneCopy.m_FlipHorizontally = m_FlipHorizontally;
			CloneCopy.m_FlipVertically = m_FlipVertically;
            return CloneCopy;
        }

		/// <summary>
		/// The fit to the target device may change font and print area, so both are saved and
		/// restored so printing leaves the layout as it was.
		/// </summary>
		public override void Print(Graphics printTarget)
		{
			Font oldPrintFont = PrintFont;
			Rectangle oldActualPos = ActualPosition;
			// The overload taking the Graphics fits the print area against the device being
			// printed to, not against the editor's surface.
			autoSizeActualPositionToText(printTarget);
			base.Print(printTarget);
			PrintFont = oldPrintFont;
			ActualPosition = oldActualPos;
		}
		
        #region iRotatable Members

        public void RotateRight90Degrees()
        {
            // The modulo keeps the angle in 0..359, e.g. 270 turns to 0.
            m_Rotation = (m_Rotation + 90) % 360;
            SwapDimensions();
        }

        /// <summary>
        /// Same centre-preserving swap as the editable box: 200 x 100 at 90 moves left +50 and top
        /// -50.
        /// </summary>
        private void SwapDimensions()
        {
            int actualX = 0;
            int actualY = 0;

            // The branch is chosen from the new angle, so callers must update m_Rotation before
            // calling this; 90 or 270 means the box is turning from landscape, 0 or 180 means it
            // is turning back.
            if (m_Rotation == 90 || m_Rotation == 270)
            {
                Left += Width / 2 - Height / 2;
                Top -= Width / 2 - Height / 2;

                // The print rectangle is shifted by its own half-sizes, which may differ from the
                // on-screen size.
                actualX = m_PrintableControl.ActualPosition.X + (m_PrintableControl.ActualPosition.Width / 2 - m_PrintableControl.ActualPosition.Height / 2);
                actualY = m_PrintableControl.ActualPosition.Y - (m_PrintableControl.ActualPosition.Width / 2 - m_PrintableControl.ActualPosition.Height / 2);
            }
            else
            {
                // Turning back a 100 x 200 box moves left by 200/2 - 100/2 = 50 and top by +50,
                // undoing the earlier shift; integer division can drop a pixel on odd sizes.
                Left -= Height / 2 - Width / 2;
                Top += Height / 2 - Width / 2;

                actualX = m_PrintableControl.ActualPosition.X - (m_PrintableControl.ActualPosition.Height / 2 - m_PrintableControl.ActualPosition.Width / 2);
                actualY = m_PrintableControl.ActualPosition.Y + (m_PrintableControl.ActualPosition.Height / 2 - m_PrintableControl.ActualPosition.Width / 2);
            }

            // Location was already moved above, so only the size is swapped here.
            Bounds = new Rectangle(Bounds.Location, new Size(Bounds.Height, Bounds.Width));
            m_PrintableControl.ActualPosition = new Rectangle(actualX, actualY, m_PrintableControl.ActualPosition.Height, m_PrintableControl.ActualPosition.Width);
        }

        public void RotateLeft90Degrees()
        {
            // Adding 360 once wraps the angle below zero, e.g. 0 becomes 270 and 90 becomes 0.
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
            // Only one 360 is added, so the result stays in 0..359 only while degrees is at most
            // m_Rotation + 360; from 30, turning 100 gives -70 + 360 = 290.
            int rotation = m_Rotation - degrees;
            if (rotation < 0)
            {
                rotation += 360;
            }
            m_Rotation = rotation % 360;
        }


        public void RotateRight(int degrees)
        {
            // From 300, turning right 100 gives 400 % 360 = 40; a negative argument can leave a
            // negative angle.
            int rotation = m_Rotation + degrees;
            m_Rotation = rotation % 360;
        }

        /// <summary>
        /// Quarter turns, one RotateLeft90Degrees/RotateRight90Degrees a step, so width and
        /// height swap as with the 90 degree commands.
        /// </summary>
        public void RotateLeft(CardinalRotation rotation)
        {
            // Runs as many quarter turns as the integer value of the CardinalRotation argument, so
            // zero turns nothing.
            for (int i = 0; i < (int)rotation; i++)
            {
                RotateLeft90Degrees();
            }
        }

        public void RotateRight(CardinalRotation rotation)
        {
            for (int i = 0; i < (int)rotation; i++)
            {
                RotateRight90Degrees();
            }
        }

        /// <summary>
        /// Read-only; within this class the angle changes only through the rotate methods, the two
        /// loaders and Clone.
        /// </summary>
        public int Rotation
        {
            get { return m_Rotation; }
        }

        #endregion
    }
}

/*
 * Holds one die's position, size and rotation on a die sheet, read from and written to XML as
 * attributes, with a collection type for the sheet's list of dies. Location and Size are both
 * taken from a Bounds rectangle built from the four numbers.
 */
using System.Xml.Serialization;
using System.Collections.ObjectModel;
using System.Drawing;

namespace oblavia {
    /// <summary>
    /// Defines information about a die on a die sheet.
    /// </summary>
    public class Die {
        [XmlAttribute]
        public float X { get; set; }
        [XmlAttribute]
        public float Y { get; set; }
        [XmlAttribute]
        public float Width { get; set; }
        [XmlAttribute]
        public float Height { get; set; }
        [XmlAttribute]
        public float Rotation { get; set; }

        [XmlIgnore]
        public PointF Location {
            get { return Bounds.Location; }
        }

        [XmlIgnore]
        public SizeF Size {
            get { return Bounds.Size; }
        }

        /// <summary>
        /// Built from X, Y, Width and Height on the first read and then reused; an all-zero
        /// rectangle equals Empty, so that one is rebuilt on every read.
        /// </summary>
        RectangleF m_Bounds = RectangleF.Empty;
        [XmlIgnore]
        public RectangleF Bounds {
            get {
                if(m_Bounds==RectangleF.Empty) m_Bounds = new RectangleF(X, Y, Width, Height);
                return m_Bounds;
            }
        }
    }

    public class DieCollection : Collection<Die>
    {

    }
}

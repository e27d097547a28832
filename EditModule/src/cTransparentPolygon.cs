/*
 * A shape control that draws a regular polygon inscribed in its rectangle, either as an outline or
 * filled, chosen from the two entries buildShapeList puts in m_Shapes. The vertices come from
 * CalculatePoints, which the draw delegates call with the rectangle they are handed; Sides only
 * stores the count used by the next draw. Clone and the XML reader and writer carry the line
 * width, shape index, side count, rotation and flip flags together with the PrintableControl
 * properties.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Windows.Forms;

using oblavia;
using System.Drawing;

namespace EditModule
{
	public class cTransparentPolygon : cTransparentShape, iPrintableControl, ICloneable, ISerializable, IXmlSerializable
	{
        /// <summary>
        /// Vertex cache filled by CalculatePoints, one point per side.
        /// </summary>
        protected PointF[] m_Points;
        protected int m_Sides = 5;

		public cTransparentPolygon() : base()
		{ 
		}
  
        #region ICloneable Members

        /// <summary>
        /// Builds a fresh instance so it gets its own shape list and vertex array, then copies the
        /// shared properties through the helper and the polygon's own fields.
        /// </summary>
        public override object Clone()
        {
            cTransparentPolygon r = new cTransparentPolygon();
            m_PrintableControl.CloneParentControl(r);
            r.m_PrintLineWidth = m_PrintLineWidth;
            r.m_LineWidth = m_LineWidth;
            r.m_CurrentShapeIndex = m_CurrentShapeIndex;
            r.m_Sides = m_Sides;
            r.m_Rotation = m_Rotation;
            r.m_FlipHorizontally = m_FlipHorizontally;
            r.m_FlipVertically = m_FlipVertically;

            return r;
        }

        #endregion

        #region IXmlSerializable Members

        System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema()
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            reader.ReadStartElement();

            // A new helper is created before reading, so properties from an earlier state are not
            // carried over.
            m_PrintableControl = new PrintableControl(this);
            m_PrintableControl.DeserializeControlProperties(reader);

            if (!Transparent)
            {
                this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
                this.UpdateStyles();
            }

            // The stored width is used both on screen and for printing.
            m_LineWidth = m_PrintLineWidth = reader.ReadElementContentAsInt("line_width", string.Empty);
            m_CurrentShapeIndex = reader.ReadElementContentAsInt("shape_index", string.Empty);
            m_Sides = reader.ReadElementContentAsInt("sides", string.Empty);
            // Rotation and the two flip flags are read only when present, so documents without
            // them still load with the current values.
            if (reader.Name == "rotation")
            {
                m_Rotation = reader.ReadElementContentAsInt("rotation", string.Empty);//7.2.0.6540
            }
            if (reader.Name == "flip_horizontally")
            {
                m_FlipHorizontally = reader.ReadElementContentAsBoolean("flip_horizontally", string.Empty);
            }
            if (reader.Name == "flip_vertically")
            {
                m_FlipVertically = reader.ReadElementContentAsBoolean("flip_vertically", string.Empty);//7.2.0.6540 
            }

            // Skips any unread nodes up to the closing wrapper element before consuming it.
            while (reader.Name != "transparent_polygon")
            {
                reader.Read();
            }

            reader.ReadEndElement();
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("transparent_polygon", string.Empty);
            m_PrintableControl.SerializeControlProperties(writer);
            // Element order here must match the order ReadXml reads them.
            writer.WriteElementString("line_width", m_PrintLineWidth.ToString(System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteElementString("shape_index", m_CurrentShapeIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteElementString("sides", m_Sides.ToString(System.Globalization.CultureInfo.InvariantCulture));
            //7.2.0.6540
            writer.WriteElementString("rotation", m_Rotation.ToString(System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteElementString("flip_horizontally", m_FlipHorizontally.ToString().ToLowerInvariant());
            writer.WriteElementString("flip_vertically", m_FlipVertically.ToString().ToLowerInvariant());

            writer.WriteEndElement();
        }

        #endregion

        protected override void buildShapeList()
        {
            // Adding order fixes each entry's position in m_Shapes: 0 is the outline and 1 is the
            // filled polygon.
            m_Shapes = new System.Collections.Generic.List<DrawingShape>();
            m_Shapes.Add(new EditModule.DrawingShape(new DrawingShape.DrawShape(delegate(Rectangle r, int lineWidth, Graphics g)
            {
                if (m_Points == null || (m_Sides * 2) != m_Points.Length)
                {
                    CalculatePoints(r);
                }

                // The outline uses the (possibly inverted) foreground colour and the given line
                // width.
                using (SolidBrush b = new SolidBrush(Negative ? ForeColor.Negative() : ForeColor))
                {
                    using (Pen thePen = new Pen(b, lineWidth))
                    {
                        g.DrawPolygon(thePen, m_Points);
                    }
                }
            }), new DrawingShape.FillShape(delegate(Rectangle r, Graphics g)
            {
                // Both entries fill the whole rectangle, not just the polygon, with the (possibly
                // inverted) background colour.
                using (SolidBrush b = new SolidBrush(Negative ? BackColor.Negative() : BackColor))
                {
                    g.FillRectangle(b, r);
                }
            }), "Polygon"));

            m_Shapes.Add(new EditModule.DrawingShape(new DrawingShape.DrawShape(delegate(Rectangle r, int lineWidth, Graphics g)
            {
                if (m_Points == null || (m_Sides * 2) != m_Points.Length)
                {
                    CalculatePoints(r);
                }

                using (SolidBrush b = new SolidBrush(Negative ? ForeColor.Negative() : ForeColor))
                {
                    g.FillPolygon(b, m_Points);
                }
            }), new DrawingShape.FillShape(delegate(Rectangle r, Graphics g)
            {
                using (SolidBrush b = new SolidBrush(Negative ? BackColor.Negative() : BackColor))
                {
                    g.FillRectangle(b, r);
                }
            }), "Filled Polygon"));
            


        }

        /// <summary>
        /// Spaces the vertices 2π/m_Sides apart on an ellipse filling r, starting at angle -π/2,
        /// which is the top centre because y grows downward. Example: r = (0, 0, 100, 80) with 4
        /// sides gives (50, 0), (100, 40), (50, 80) and (0, 40). With zero sides the array is
        /// empty; a negative count makes the array allocation throw.
        /// </summary>
        protected void CalculatePoints(Rectangle r)
        {
            double theta = 2 * Math.PI / m_Sides;
            double offset = Math.PI / 2;
            double xRadius = (double)r.Width / 2;
            double yRadius = (double)r.Height / 2;

            m_Points = new PointF[m_Sides];
            for (int i = 0; i < m_Sides; i++)
            {
                m_Points[i] = new PointF((float)(r.Left + xRadius + (Math.Cos(theta * i - offset) * xRadius)),
                                  (float)(r.Top + yRadius + (Math.Sin(theta * i - offset) * yRadius)));
            }


        }

        public int Sides
        {
            get
            {
                return m_Sides;
            }
            set
            {
                // Only stores the count; the vertices are rebuilt by the draw delegates in
                // buildShapeList.
                m_Sides = value;
            }
        }

    }
}

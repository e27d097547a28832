/*
 * Draws one of six predefined shapes, chosen by CurrentShapeIndex, on a cTransparentPanel,
 * optionally turned in 90-degree steps and mirrored. Every paint path goes through Draw, which
 * adds rotation and flip transforms to the given Graphics and then calls the selected
 * DrawingShape's fill and outline delegates. Screen painting uses m_LineWidth, which ScaleControl
 * derives from the unscaled m_PrintLineWidth, while Print uses the unscaled width at
 * ActualPosition. Binary serialization stores only line width and shape index besides the helper's
 * properties; XML also stores rotation and flips, and Clone copies all of them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Xml;
using EditModule.Properties;
using oblavia;

namespace EditModule
{
    [Serializable]
    public  class cTransparentShape : cTransparentPanel, iPrintableControl, ICloneable, ISerializable,IXmlSerializable, iRotatable, iFlipable
	{
		/// <summary>
		/// Index into m_Shapes, 0 to 5 in buildShapeList order. Draw indexes the list with it
		/// directly, so any other value throws ArgumentOutOfRangeException when painting.
		/// </summary>
		protected int m_CurrentShapeIndex;
		/// <summary>
		/// Stroke width for on-screen painting: m_PrintLineWidth times the current view scale,
		/// rounded.
		/// </summary>
		protected int m_LineWidth;
		/// <summary>
		/// Unscaled stroke width, used for printing and serialization and as the base for
		/// m_LineWidth.
		/// </summary>
		protected int m_PrintLineWidth;
		protected List<DrawingShape> m_Shapes;
        /// <summary>
        /// Degrees clockwise. Rotate keeps it within 0–359 as long as a single step turns no more
        /// than 360 degrees left. Draw treats 90, 180 and 270 specially.
        /// </summary>
        protected int m_Rotation;
        protected bool m_FlipVertically;
        protected bool m_FlipHorizontally;
        /// <summary>
        /// Reads and writes the unscaled print width. A new value reaches screen painting only
        /// after the next ScaleControl or ScaleReset recomputes m_LineWidth.
        /// </summary>
        public int LineWidth
		{
			get
			{
				return m_PrintLineWidth;
			}
			set
			{
				m_PrintLineWidth = value;
			}
		}

		public int CurrentShapeIndex
		{
			get
			{
				return m_CurrentShapeIndex;
			}
			set
			{
				m_CurrentShapeIndex = value;
			}
		}

		/// <summary>
		/// Built fresh on every read, in m_Shapes order, so a name's position equals the
		/// CurrentShapeIndex that selects it.
		/// </summary>
		public List<string> ShapeList
		{
			get 
			{
				List<string> list = new List<string>();
				foreach(DrawingShape ds in m_Shapes)
					list.Add(ds.Name);
				return list;
			}
		}
		
        public cTransparentShape()
        {
            this.ForeColor = Color.Black;
            this.BackColor = Color.White;
            m_PrintLineWidth = 3;
            m_LineWidth = 3;
            this.Width = 100;
            this.Height = 100;
            // Concatenates hour, minute and millisecond with no separators; hour 9, minute 5 and
            // millisecond 42 give TransparentShape9542.
            this.Name = "TransparentShape" + DateTime.Now.Hour.ToString(System.Globalization.CultureInfo.InvariantCulture) + DateTime.Now.Minute.ToString(System.Globalization.CultureInfo.InvariantCulture) + DateTime.Now.Millisecond.ToString(System.Globalization.CultureInfo.InvariantCulture);
            // Taken after the 100 by 100 size is set, so the print rectangle starts equal to the
            // on-screen bounds.
            this.ActualPosition = this.Bounds;
            buildShapeList();
        }

		/// <summary>
		/// Each entry pairs a delegate that draws the outline or fill in ForeColor with one that
		/// fills the whole rectangle in BackColor; both use Negative() when Negative is set. The
		/// delegates read this at draw time, so color changes need no rebuild. The list order fixes
		/// the indices stored as shape_index and ShapeIndex.
		/// </summary>
		protected virtual void buildShapeList()
		{
            m_Shapes = new List<DrawingShape>();
            m_Shapes.Add(new DrawingShape((r, lineWidth, g) => { g.DrawRectangle(new System.Drawing.Pen(new SolidBrush(this.Negative ? this.ForeColor.Negative() : this.ForeColor), lineWidth), r); },
            (r, g) => { g.FillRectangle(new SolidBrush(this.Negative ? this.BackColor.Negative() : this.BackColor), r); },
                                      Localizable.Rectangle));
			// The filled variants ignore the stroke width passed to them.
			m_Shapes.Add(new  DrawingShape((r,lineWidth,g) => {g.FillRectangle(new SolidBrush(this.Negative ? this.ForeColor.Negative() : this.ForeColor), r);},
                                         (r,g) => {g.FillRectangle(new SolidBrush(this.Negative ? this.BackColor.Negative() : this.BackColor),r);},
                                         Localizable.FilledRectangle));
            m_Shapes.Add(new DrawingShape((r, lineWidth, g) => { g.DrawEllipse(new System.Drawing.Pen(new SolidBrush(this.Negative ? this.ForeColor.Negative() : this.ForeColor), lineWidth), r); },
                                           (r, g) => { g.FillRectangle(new SolidBrush(this.Negative ? this.BackColor.Negative() : this.BackColor), r); },
                                           Localizable.Ellipse));
			m_Shapes.Add(new  DrawingShape((r,lineWidth,g) => {g.FillEllipse(new SolidBrush(this.Negative ? this.ForeColor.Negative() : this.ForeColor), r);},
                                           (r,g) => {	g.FillRectangle(new SolidBrush(this.Negative ? this.BackColor.Negative() : this.BackColor),r);},
                                           Localizable.FilledEllipse));
			// Vertices are bottom-left, top-centre and bottom-right; for r = (2,2,95,95) they are
			// (2,97), (49,2) and (97,97).
			m_Shapes.Add(new  DrawingShape((r,lineWidh,g) => {Point[] points = new Point[]{new Point(r.Left,r.Bottom),
                                                                                              new Point(r.Width/2+r.Left,r.Top),
                                                                                              new Point(r.Right,r.Bottom)};
                                                             g.DrawPolygon(new System.Drawing.Pen(new SolidBrush(this.Negative ? this.ForeColor.Negative() : this.ForeColor),lineWidh),points);},
													       (r,g) => {g.FillRectangle(new SolidBrush(this.Negative ? this.BackColor.Negative() : this.BackColor), r);},
													       Localizable.Triangle));
			m_Shapes.Add(new  DrawingShape((r,lineWidh,g) => {Point[] points = new Point[]{new Point(r.Left,r.Bottom),
                                                                                              new Point(r.Width/2+r.Left,r.Top),
                                                                                              new Point(r.Right,r.Bottom)};
                                                             g.FillPolygon(new SolidBrush(this.Negative ? this.ForeColor.Negative() : this.ForeColor),points);},
													       (r,g) => {g.FillRectangle(new SolidBrush(this.Negative ? this.BackColor.Negative() : this.BackColor), r);},
													       Localizable.FilledTriangle));
		}
		/// <summary>
		/// The panel's parameterless constructor runs first, so the helper it created is replaced
		/// by one filled from info. Rotation and flips are not in this format and stay 0 and false.
		/// </summary>
		public cTransparentShape(SerializationInfo info, StreamingContext context)
		{
            m_PrintableControl = new PrintableControl(this);
			m_PrintableControl.DeserializeControlProperties(info);
			if(!this.Transparent)
			{
				// Opaque shapes switch to user painting with double buffering; transparent ones
				// keep the default styles.
				this.SetStyle(ControlStyles.UserPaint |
							  ControlStyles.AllPaintingInWmPaint | 
							  ControlStyles.DoubleBuffer,true);
				this.UpdateStyles();
			}
			m_PrintLineWidth = (int)info.GetValue("LineWidth",typeof(int));
            m_LineWidth = m_PrintLineWidth;
            m_CurrentShapeIndex =(int)info.GetValue("ShapeIndex",typeof(int));
            buildShapeList();
            this.Name = "TransparentShape" + DateTime.Now.Hour.ToString(System.Globalization.CultureInfo.InvariantCulture) + DateTime.Now.Minute.ToString(System.Globalization.CultureInfo.InvariantCulture) + DateTime.Now.Millisecond.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        #region IXmlSerializable Members


        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            m_PrintableControl.SerializeControlProperties(info);
            info.AddValue("LineWidth", m_PrintLineWidth);
            info.AddValue("ShapeIndex", m_CurrentShapeIndex);
        }


        System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Elements must follow WriteXml's order. Rotation and the two flip elements are read only
        /// when the reader is on them, so XML without them loads with 0 and false; when present,
        /// they must come in that order.
        /// </summary>
        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            reader.ReadStartElement();
            m_PrintableControl = new PrintableControl(this);
            m_PrintableControl.DeserializeControlProperties(reader);
            if (!this.Transparent)
            {
                this.SetStyle(ControlStyles.UserPaint |
                              ControlStyles.AllPaintingInWmPaint |
                              ControlStyles.DoubleBuffer, true);
                this.UpdateStyles();
            }
            m_PrintLineWidth = reader.ReadElementContentAsInt("line_width", String.Empty);
            m_LineWidth = m_PrintLineWidth;
            m_CurrentShapeIndex = reader.ReadElementContentAsInt("shape_index", String.Empty);
            if(reader.Name == "rotation")
            {
                m_Rotation = reader.ReadElementContentAsInt("rotation",String.Empty);
            }
            if(reader.Name == "flip_horizontally")
            {
                m_FlipHorizontally = reader.ReadElementContentAsBoolean("flip_horizontally", String.Empty);
            }
            if(reader.Name == "flip_vertically")
            {
                m_FlipVertically = reader.ReadElementContentAsBoolean("flip_vertically", String.Empty);
            }
                // Skips remaining nodes up to one named transparent_shape and consumes it as the
                // closing tag. ReadEndElement throws if that node is not an end element.
                while (reader.Name != "transparent_shape")
                reader.Read();
            reader.ReadEndElement();
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("transparent_shape", String.Empty);
            m_PrintableControl.SerializeControlProperties(writer);
            writer.WriteElementString("line_width", m_PrintLineWidth.ToString(System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteElementString("shape_index", m_CurrentShapeIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteElementString("rotation", m_Rotation.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // bool.ToString gives True or False, which the xs:boolean parsing in
            // ReadElementContentAsBoolean rejects, so the value is lowercased.
            writer.WriteElementString("flip_horizontally", this.m_FlipHorizontally.ToString().ToLowerInvariant());
            writer.WriteElementString("flip_vertically", this.m_FlipVertically.ToString().ToLowerInvariant());
            writer.WriteEndElement();
        }
        #endregion

        /// <summary>
        /// Builds a new instance instead of copying m_Shapes, so the clone's shape delegates read
        /// the clone's own colors and Negative flag.
        /// </summary>
        public virtual object Clone()
		{
            cTransparentShape item = new cTransparentShape();
			m_PrintableControl.CloneParentControl(item);
			item.m_PrintLineWidth = m_PrintLineWidth;
			item.m_LineWidth = m_LineWidth;
			item.m_CurrentShapeIndex = m_CurrentShapeIndex;
            item.m_Rotation = m_Rotation;
            item.m_FlipHorizontally = m_FlipHorizontally;
            item.m_FlipVertically = m_FlipVertically;
			return item;
		}
		
        /// <summary>
        /// Draw does not undo the transforms it adds to g. Print wraps the call in Save and
        /// Restore, so its caller's transform comes back unchanged.
        /// </summary>
        private void Draw(Graphics g, int strokeWidth, Rectangle rect)
        {
            ApplyRotation(g, rect);
            ApplyFlip(g, rect);
            // After a 90 or 270 degree turn the axes are exchanged, so a 200 by 100 control is
            // drawn into a 100 by 200 rectangle.
            if (this.m_Rotation == 90 || this.m_Rotation == 270)
            {
                rect.Size = new Size(rect.Height, rect.Width);
            }
            if(!this.Transparent)
            {
                m_Shapes[m_CurrentShapeIndex].BackFill(rect, g);
            }

            // Insets by half the stroke plus one so a centred pen stays inside the control. For
            // 100 by 100 with stroke 3, w = h = 97 and r = (2,2,95,95), whose pen edge reaches
            // 98.5. w and h are clamped to at least 1 when the stroke is as wide as the rectangle.
            int w = rect.Width - strokeWidth;
            if (w <= 0) w = 1;
            int h = rect.Height - strokeWidth;
            if (h <= 0) h = 1;
            Rectangle r = new Rectangle(strokeWidth / 2 + 1, strokeWidth / 2 + 1, w - 2, h - 2);
            m_Shapes[m_CurrentShapeIndex].Shape(r, strokeWidth, g);
        }

        /// <summary>
        /// Rotates, then prepends a shift that brings the turned drawing back into the control.
        /// With a translate factor of 1, a 200-wide control at 90 degrees is shifted by (0,-200),
        /// which maps local (0,0) to the top-right corner (200,0). Other angles rotate with no
        /// shift.
        /// </summary>
        private void ApplyRotation(Graphics g, Rectangle rect)
        {
            g.RotateTransform((float)this.m_Rotation);
            switch (this.m_Rotation)
            {
                case 90 : GraphicsExtensions.TranslateTransform(g, 0, -rect.Width);
                    break;
                case 180 : GraphicsExtensions.TranslateTransform(g, -rect.Width, -rect.Height);
                    break;
                case 270 : GraphicsExtensions.TranslateTransform(g, -rect.Height, 0);
                    break;
            }
        }

        /// <summary>
        /// Works in the already-rotated space, where the extents are height by width at 90 and 270
        /// degrees. It shifts by the extent along each mirrored axis, then scales that axis by -1,
        /// so an unrotated width of 200 flipped horizontally maps x to 200 - x. Only one branch
        /// runs; both flags together use the combined shift and scale.
        /// </summary>
        private void ApplyFlip(Graphics g, Rectangle rect)
        {
            if (this.m_FlipHorizontally && this.m_FlipVertically)
            {
                if (this.m_Rotation == 0 || this.m_Rotation == 180)
                {
                    GraphicsExtensions.TranslateTransform(g, rect.Width, rect.Height);
                }
                else
                {
                    GraphicsExtensions.TranslateTransform(g, rect.Height, rect.Width);
                }
                g.ScaleTransform(-1, -1);
                return;
            }
            if (this.m_FlipVertically)
            {
                if (this.m_Rotation == 0 || this.m_Rotation == 180)
                {
                    GraphicsExtensions.TranslateTransform(g, 0, rect.Height);
                }
                else
                {
                    GraphicsExtensions.TranslateTransform(g, 0, rect.Width);
                }
                g.ScaleTransform(1, -1);
                return;
            }
            if(this.m_FlipHorizontally)
            {
                if (this.m_Rotation == 0 || this.m_Rotation == 180)
                {
                    GraphicsExtensions.TranslateTransform(g, rect.Width, 0);
                }
                else
                {
                    GraphicsExtensions.TranslateTransform(g, rect.Height, 0);
                }
                g.ScaleTransform(-1, 1);
                return;
            }
        }
		/// <summary>
		/// The shape is drawn before base.OnPaint, so buffered children are painted over it.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{	
			this.Draw(e.Graphics,m_LineWidth,new Rectangle(Point.Empty,this.Size));
			base.OnPaint (e);
		}

		/// <summary>
		/// Replaces the base border drawing. When the parent is a cTransparentPanel, paintTarget
		/// arrives already translated and clipped to this control.
		/// </summary>
		public override void PaintToBuffer(Graphics paintTarget)
		{
			this.Draw(paintTarget,m_LineWidth,new Rectangle(Point.Empty,this.Size));
		}

		public override void PaintBackgroundToBuffer(Graphics paintTarget)
		{
		}

		/// <summary>
		/// This hides the base Print for calls typed as cTransparentPanel. Because the class lists
		/// iPrintableControl again, calls through that interface reach this method. It draws at
		/// ActualPosition with the unscaled stroke between Save and Restore.
		/// </summary>
		public void Print(Graphics printTarget)
		{
			GraphicsState state = printTarget.Save();
			GraphicsExtensions.TranslateTransform(printTarget,this.ActualPosition.X,this.ActualPosition.Y);
			this.Draw(printTarget,m_PrintLineWidth,new Rectangle(Point.Empty,this.ActualPosition.Size));
			printTarget.Restore(state);
		}
		
		/// <summary>
		/// Returns the screen stroke to the unscaled width along with the helper's scale state.
		/// </summary>
		public override void ScaleReset()
		{
			m_LineWidth = m_PrintLineWidth;
			m_PrintableControl.ScaleReset();
		}

		/// <summary>
		/// Scaling goes through the helper instead of Control.Scale. Convert.ToInt32 rounds half to
		/// even, so width 3 gives 4 at scale 1.5 (4.5) and 8 at scale 2.5 (7.5).
		/// </summary>
		public override void ScaleControl(float currentScale)
		{
			m_PrintableControl.ScaleControl(currentScale);
			m_LineWidth = Convert.ToInt32(m_PrintLineWidth * currentScale);
		}

        /// <summary>
        /// Follows Transparent, unlike the panel's always-true version; it is reached through
        /// iPrintableControl for the same reason as Print.
        /// </summary>
        public bool DisplayTransparent
        {
            get { return this.Transparent; }
        }

        public bool CanResizeWidth
        {
            get { return true; }
        }

        public bool CanResizeHeight
        {
            get { return true; }
        }
        #region iRotatable Members

        /// <summary>
        /// Normalises the angle. Only when the turn moves between 0/180 and 90/270 does it swap
        /// width and height of both Bounds and ActualPosition and move the corner so the centre
        /// stays fixed. For example, Left 10, Top 20, 200 by 100 turned from 0 to 90 becomes Left
        /// 60, Top -30, 100 by 200, with centre (110,70) both times.
        /// </summary>
        private void Rotate(int degrees)
        {
            int originalX = this.m_PrintableControl.ActualPosition.X;
            int originalY = this.m_PrintableControl.ActualPosition.Y;
            int previousRotation = m_Rotation;
            m_Rotation += degrees;
            // Positive sums use plain modulo; zero or negative sums add 360 first, so 0 - 90 gives
            // 270.
            if (m_Rotation > 0)
            {
                m_Rotation %= 360;
            }
            else
            {
                m_Rotation = (m_Rotation + 360) % 360;
            }
            if (m_Rotation == 90 || m_Rotation == 270)
            {
                if (previousRotation == 180 || previousRotation == 0)
                {
                    this.Left = this.Left + this.Width / 2 - this.Height / 2;
                    this.Top = this.Top - this.Width / 2 + this.Height / 2;
                    originalX = this.m_PrintableControl.ActualPosition.X + (this.m_PrintableControl.ActualPosition.Width / 2 - this.m_PrintableControl.ActualPosition.Height / 2);
                    originalY = this.m_PrintableControl.ActualPosition.Y - (this.m_PrintableControl.ActualPosition.Width / 2 - this.m_PrintableControl.ActualPosition.Height / 2);
                    // Bounds reuses the Location just set through Left and Top, so those
                    // assignments must come first.
                    this.Bounds = new Rectangle(this.Bounds.Location, new Size(this.Bounds.Height, this.Bounds.Width));
                    this.m_PrintableControl.ActualPosition = new Rectangle(originalX, originalY, this.m_PrintableControl.ActualPosition.Height, this.m_PrintableControl.ActualPosition.Width);
                }
            }
            else if (m_Rotation == 180 || m_Rotation == 0)
            {
                if (previousRotation == 270 || previousRotation == 90)
                {
                    this.Left = this.Left - this.Height / 2 + this.Width / 2;
                    this.Top = this.Top + this.Height / 2 - this.Width / 2;
                    originalX = this.m_PrintableControl.ActualPosition.X - (this.m_PrintableControl.ActualPosition.Height / 2 - this.m_PrintableControl.ActualPosition.Width / 2);
                    originalY = this.m_PrintableControl.ActualPosition.Y + (this.m_PrintableControl.ActualPosition.Height / 2 - this.m_PrintableControl.ActualPosition.Width / 2);
                    this.Bounds = new Rectangle(this.Bounds.Location, new Size(this.Bounds.Height, this.Bounds.Width));
                    this.m_PrintableControl.ActualPosition = new Rectangle(originalX, originalY, this.m_PrintableControl.ActualPosition.Height, this.m_PrintableControl.ActualPosition.Width);
                }
            }
            this.Invalidate();
        }
        public void RotateRight90Degrees()
        {
            this.Rotate(90);
        }

        public void RotateLeft90Degrees()
        {
            this.Rotate(-90);
        }

        public void RotateLeft(int degrees)
        {
            this.Rotate(-degrees);
        }

        public void RotateRight(int degrees)
        {
            this.Rotate(degrees);
        }

        /// <summary>
        /// Values other than these three leave the shape unchanged.
        /// </summary>
        public void RotateLeft(CardinalRotation rotation)
        {
            switch (rotation)
            {
                case CardinalRotation.Degree90 : Rotate(-90);
                    break;
                case CardinalRotation.Degree180 : Rotate(-180);
                    break;
                case CardinalRotation.Degree270 : Rotate(-270);
                    break;
            }
        }

        public void RotateRight(CardinalRotation rotation)
        {
            switch (rotation)
            {
                case CardinalRotation.Degree90: Rotate(90);
                    break;
                case CardinalRotation.Degree180: Rotate(180);
                    break;
                case CardinalRotation.Degree270: Rotate(270);
                    break;
            }
        }

        public int Rotation
        {
            get { return this.m_Rotation; }
        }

        #endregion

        #region iFlipable Members

        /// <summary>
        /// At 90 or 270 degrees the local axes are swapped relative to the screen, so a
        /// screen-horizontal mirror toggles the vertical flag. Any other angle that is not a
        /// multiple of 180 does the same.
        /// </summary>
        public void FlipHorizontally()
        {
            if (this.m_Rotation % 180 == 0)
            {
                this.m_FlipHorizontally = (this.m_FlipHorizontally == true ? false : true);
            }
            else
            {
                this.m_FlipVertically = (this.m_FlipVertically == true ? false : true);
            }
            this.Invalidate();
        }

        /// <summary>
        /// Mirror of FlipHorizontally: at 90 or 270 degrees it toggles the horizontal flag instead.
        /// </summary>
        public void FlipVertically()
        {
            if (this.m_Rotation % 180 == 0)
            {
                this.m_FlipVertically = (this.m_FlipVertically == true ? false : true);
            }
            else
            {
                this.m_FlipHorizontally = (this.m_FlipHorizontally == true ? false : true);
            }
            this.Invalidate();
        }
        #endregion
    }
}

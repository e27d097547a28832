/*
 * Hosts printable child controls on an editing surface and takes over their drawing, mouse input,
 * printing, scaling and persistence. Children are hidden as they are added, and OnPaint draws each
 * visible one back to front through PaintToBuffer. Mouse events hit the panel and are forwarded to
 * a child found by bounds or held in InputFocus, with coordinates translated into that child's
 * client space. State such as InputFocus, IsEntered, ActualPosition and InputMode is delegated to
 * a PrintableControl helper created in each constructor. The panel persists through binary
 * serialization, XML with a generated thumbnail, and Clone, each of which skips helper panels and
 * text boxes by exact type.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Drawing.Drawing2D;

namespace EditModule
{
    /// <summary>
    /// Print layout panel that holds printable children and routes input, painting and printing to
    /// them instead of letting WinForms do it.
    /// </summary>
    [Serializable()]
    public class cPanel : Panel, ISerializable, ICloneable, EditModule.iPrintableControl, IXmlSerializable
    {
        /// <summary>
        /// Extra width and height added around the editing surface by SetEditingSurface, leaving
        /// half of it (200) on each side once CenterEditingSurface runs.
        /// </summary>
        private const Int32 m_EditingBorderWidth = 400;

        /// <summary>
        /// Only stored here; the Register*WithControls methods add a new subscription on each call,
        /// so callers can use this flag to avoid attaching handlers twice.
        /// </summary>
        [XmlIgnore]
        public bool EventsRegistered
        {
            get
            {
                return m_EventsRegistered;
            }
            set
            {
                m_EventsRegistered = value;
            }
        }

        public Point PrintSize
        {
            get
            {
                return m_PrintSize;
            }
            set
            {
                m_PrintSize = value;
                // The on-screen size is 0.96 of the print size: a print size of (850, 1100) gives
                // an ActualPosition size of (816, 1056), while the location is kept.
                ActualPosition = new Rectangle(ActualPosition.Location, new Size(Convert.ToInt32(value.X * 0.96F), Convert.ToInt32(value.Y * 0.96F)));
            }
        }

        public int PrintWidth
        {
            get
            {
                return m_PrintSize.X;
            }
            set
            {
                m_PrintSize.X = value;
                // Only the width of ActualPosition follows the new value, scaled by 0.96; its
                // height is kept.
                ActualPosition = new Rectangle(ActualPosition.Location, new Size(Convert.ToInt32(value * 0.96F), this.ActualPosition.Height));
            }
        }

        public int PrintHeight
        {
            get
            {
                return m_PrintSize.Y;
            }
            set
            {
                m_PrintSize.Y = value;
                // Only the height of ActualPosition follows the new value, scaled by 0.96; its
                // width is kept.
                ActualPosition = new Rectangle(ActualPosition.Location, new Size(this.ActualPosition.Width, Convert.ToInt32(value * 0.96F)));
            }
        }

        /// <summary>
        /// Area drawn white (plus the background image) in OnPaint; SetEditingSurface sizes it and
        /// CenterEditingSurface positions it inside the panel.
        /// </summary>
        public Rectangle EditingSurface
        {
            get
            {
                return m_EditingSurface;
            }
            set
            {
                m_EditingSurface = value;
            }
        }

        public Image EditingSurfaceBackgroundImage
        {
            get
            {
                return m_EditingSurfaceBackgroundImage;
            }
            set
            {
                m_EditingSurfaceBackgroundImage = value;
            }
        }

        /// <summary>
        /// The list is replaced by reference in the setter; Clone keeps the selected order of the
        /// copied children, and ClearSelection empties it.
        /// </summary>
        public List<Control> SelectedControls
        {
            get
            {
                return m_SelectedControls;
            }
            set
            {
                m_SelectedControls = value;
            }
        }

        public cTransparentPanel pHighlight
        {
            get
            {
                return m_pHighlight;
            }
            set
            {
                m_pHighlight = value;
            }
        }

        public cTransparentPanel pDragSelect
        {
            get
            {
                return m_pDragSelect;
            }
            set
            {
                m_pDragSelect = value;
            }
        }

        /// <summary>
        /// Stored only; no shown method reads it back except Clone, which copies it.
        /// </summary>
        public float CumulativeScale
        {
            get
            {
                return m_CumulativeScale;
            }
            set
            {
                m_CumulativeScale = value;
            }
        }

        public bool IsPortrait
        {
            get
            {
                return m_IsPortrait;
            }
            set
            {
                m_IsPortrait = value;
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
        /// Pass-through to the PrintableControl helper; OnPaint reads BufferVisible on each child
        /// to decide whether to draw it.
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

        /// <summary>
        /// Child that currently receives forwarded mouse events, or this panel when it handles
        /// input itself, or null when none is captured; OnControlRemoved clears it if that child
        /// goes away.
        /// </summary>
        public EditModule.iPrintableControl InputFocus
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

        /// <summary>
        /// Backing fields; m_SelectedControls starts empty and m_CumulativeScale starts at 1, so a
        /// new panel is unscaled.
        /// </summary>
        private List<Control> m_SelectedControls = new List<Control>();
        private bool m_EventsRegistered;
        private float m_CumulativeScale = 1;
        private bool m_IsPortrait = true;
        private bool m_AutoIncrement = true;
        private Point m_PrintSize;
        private Rectangle m_EditingSurface;
        /// <summary>
        /// OnPaint draws children only while this is Rectangle.Empty and resets it to Empty at the
        /// end of each paint.
        /// </summary>
        private Rectangle m_InvalidRect = Rectangle.Empty;
        private Image m_EditingSurfaceBackgroundImage;
        private cTransparentPanel m_pHighlight;
        private cTransparentPanel m_pDragSelect;

        /// <summary>
        /// Marker panel drawn around the dominant control; its Tag holds the marked control and it
        /// is kept disabled so it never takes input.
        /// </summary>
        private cTransparentPanel m_DominantControl = new cTransparentPanel();

        /// <summary>
        /// Setting a new control unhooks the old one's Move and Resize handlers, removes the
        /// marker, then, for a non-null value, places the marker 3 pixels outside the control on
        /// each side and brings it to front; setting null just removes the marker.
        /// </summary>
        public Control DominantControl
        {
            get { return (Control)m_DominantControl.Tag; }
            set
            {
                // Skipping an unchanged value avoids subscribing DominantControlMoveResize to the
                // same control twice.
                if (m_DominantControl.Tag != value)
                {
                    if (Controls.Contains(m_DominantControl))
                    {
                        ((Control)m_DominantControl.Tag).Move -= DominantControlMoveResize;
                        ((Control)m_DominantControl.Tag).Resize -= DominantControlMoveResize;
                        Controls.Remove(m_DominantControl);
                    }
                    m_DominantControl.Tag = value;
                    if (value != null)
                    {
                        // A 100x40 control at (50, 60) gets a marker at (47, 57) sized 106x46.
                        m_DominantControl.Bounds = new Rectangle(value.Left - 3, value.Top - 3, value.Width + 6, value.Height + 6);
                        ((Control)m_DominantControl.Tag).Move += DominantControlMoveResize;
                        ((Control)m_DominantControl.Tag).Resize += DominantControlMoveResize;
                        Controls.Add(m_DominantControl);
                        m_DominantControl.BringToFront();
                    }
                }
            }
        }

        /// <summary>
        /// Child that received the last forwarded move, so OnMouseMove can raise MouseLeave on it
        /// when the pointer goes elsewhere.
        /// </summary>
        private iPrintableControl m_LastTargetControl;
        private PrintableControl m_PrintableControl;

        /// <summary>
        /// The helper must exist before any property that delegates to it is touched; the highlight
        /// and drag panels start hidden and empty, and the editing surface starts at 1x1 so
        /// SetEditingSurface will size it on its first call.
        /// </summary>
        public cPanel()
            : base()
        {
            m_PrintableControl = new PrintableControl(this);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();

            m_pHighlight = new cTransparentPanel();
            m_pHighlight.Bounds = Rectangle.Empty;

            m_pDragSelect = new cTransparentPanel();
            m_pDragSelect.Bounds = Rectangle.Empty;


            m_pHighlight.Visible = false;
            m_pDragSelect.Visible = false;

            m_DominantControl.HighlightColor = Color.Goldenrod;
            // Disabled so it is never treated as an input target.
            m_DominantControl.Enabled = false;

            m_EditingSurface = new Rectangle(0, 0, 1, 1);
        }

        /// <summary>
        /// After the base disposal, disposes each child still in Controls, the background image and
        /// both helper panels.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                foreach (Control c in Controls)
                {
                    if (c != null)
                    {
                        c.Dispose();
                    }
                }
                if (m_EditingSurfaceBackgroundImage != null)
                {
                    m_EditingSurfaceBackgroundImage.Dispose();
                }
                if (m_pDragSelect != null)
                {
                    m_pDragSelect.Dispose();
                }
                if (m_pHighlight != null)
                {
                    m_pHighlight.Dispose();
                }
            }
        }

        /// <summary>
        /// Converts the panel-relative mouse position to the child's client coordinates through
        /// screen space, keeping button, click count and wheel delta.
        /// </summary>
        private MouseEventArgs MakeChildMouseEventArgs(Control c, MouseEventArgs e)
        {
            Point clientMouseLocation = c.PointToClient(this.PointToScreen(e.Location));
            return new MouseEventArgs(e.Button, e.Clicks, clientMouseLocation.X, clientMouseLocation.Y, e.Delta);
        }

        /// <summary>
        /// Returns the first enabled iPrintableControl, other than the dominant marker, whose
        /// bounds contain the point; lower indices sit higher in the WinForms z-order, so the
        /// topmost match wins; null when nothing matches.
        /// </summary>
        private iPrintableControl FindControlAtPoint(Point mouseLocation)
        {
            iPrintableControl targetControl = null;
            for (int i = 0; i < Controls.Count; i++)
            {
                if (Controls[i].Bounds.Contains(mouseLocation) && Controls[i] is iPrintableControl && Controls[i].Enabled && Controls[i] != m_DominantControl)
                {
                    targetControl = (iPrintableControl)Controls[i];
                    i = Controls.Count;
                    break;
                }
            }
            return targetControl;
        }

        /// <summary>
        /// While the panel itself holds input it handles the press; otherwise a captured child
        /// loses capture if the press lands outside it, or the topmost child under the pointer
        /// captures input and gets the press, or the panel takes input, marks itself entered and
        /// raises its own enter and down.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (InputFocus == this)
            {
                base.OnMouseDown(e);
            }
            else
            {
                MouseEventArgs n;

                if (InputFocus != null)
                {
                    n = this.MakeChildMouseEventArgs((Control)(InputFocus), e);
                    if (!((Control)InputFocus).Bounds.Contains(e.Location))
                    {
                        InputFocus = null;
                    }
                }
                else
                {
                    iPrintableControl targetControl = FindControlAtPoint(e.Location);
                    if (targetControl != null)
                    {
                        InputFocus = targetControl;
                        targetControl.RaiseOnMouseDown(this.MakeChildMouseEventArgs((Control)targetControl, e));
                    }
                    else
                    {
                        InputFocus = this;
                        IsEntered = true;
                        RaiseOnMouseEnter(e);
                        base.OnMouseDown(e);
                    }
                }
            }
        }

        /// <summary>
        /// Ends a press: if the panel held input, it passes the release on, then hands hover to any
        /// child under the pointer with leave on itself and enter plus move on the child; a
        /// captured child gets up and leave and the panel's visible context menu is hidden; with no
        /// capture, the release goes to the child under the pointer or to the panel.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (InputFocus == this)
            {
                base.OnMouseUp(e);
                iPrintableControl targetControl = FindControlAtPoint(e.Location);
                if (targetControl != null)
                {
                    IsEntered = false;
                    base.OnMouseLeave(e);
                    MouseEventArgs n = this.MakeChildMouseEventArgs((Control)(targetControl), e);
                    targetControl.RaiseOnMouseEnter(EventArgs.Empty);
                    targetControl.RaiseOnMouseMove(n);
                }
                // Releasing always drops capture, so the next press starts a fresh hit test.
                InputFocus = null;
            }
            else
            {
                if (InputFocus != null)
                {
                    MouseEventArgs n = this.MakeChildMouseEventArgs((Control)(InputFocus), e);
                    InputFocus.RaiseOnMouseUp(n);
                    InputFocus.RaiseOnMouseLeave(EventArgs.Empty);
                    if (this.ContextMenuStrip != null && this.ContextMenuStrip.Visible)
                    {
                        this.ContextMenuStrip.Hide();
                    }
                    InputFocus = null;
                }
                else
                {
                    iPrintableControl targetControl = FindControlAtPoint(e.Location);
                    if (targetControl != null)
                    {
                        targetControl.RaiseOnMouseUp(this.MakeChildMouseEventArgs((Control)(targetControl), e));
                    }
                    else
                    {
                        base.OnMouseUp(e);
                    }
                }
            }

        }

        /// <summary>
        /// Moves go to the captured child only while a button is held; with no button the target is
        /// whatever child lies under the pointer, so hover follows the mouse.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (InputFocus == this)
            {
                base.OnMouseMove(e);
            }
            else
            {
                iPrintableControl targetControl = null;
                if (e.Button != 0 && InputFocus != null)
                {
                    targetControl = InputFocus;
                }
                else
                {
                    targetControl = FindControlAtPoint(e.Location);
                }
                if (targetControl != null)
                {
                    // Raises enter only once per hover, based on the child's own IsEntered state.
                    if (!targetControl.IsEntered)
                    {
                        targetControl.RaiseOnMouseEnter(EventArgs.Empty);
                    }
                    targetControl.RaiseOnMouseMove(this.MakeChildMouseEventArgs((Control)(targetControl), e));
                }
                else
                {
                    base.OnMouseMove(e);
                }
                // Leaving is raised on the previous target only when the target changed, including
                // when the pointer moves from a child to empty panel space (target null).
                if (m_LastTargetControl != null)
                {
                    if (m_LastTargetControl != targetControl)
                    {
                        m_LastTargetControl.RaiseOnMouseLeave(EventArgs.Empty);
                    }
                }
                m_LastTargetControl = targetControl;
            }
        }

        /// <summary>
        /// Clicks go to the captured child if any, else to the child under the pointer; a click on
        /// empty space with no capture is not raised on the panel.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (InputFocus == this)
            {
                base.OnMouseClick(e);
            }
            else
            {
                iPrintableControl targetControl = InputFocus == null ? FindControlAtPoint(e.Location) : InputFocus;

                if (targetControl != null)
                {
                    targetControl.RaiseOnClick(this.MakeChildMouseEventArgs((Control)targetControl, e));
                }
            }
        }

        /// <summary>
        /// Each dimension is resized only when the surface does not already match the panel size
        /// minus the border; then the current panel size becomes the surface size and the panel
        /// grows by the border. From width 800 and surface width 1, the surface becomes 800 and the
        /// panel 1200; a second call finds 1200 - 400 = 800 and leaves both alone.
        /// </summary>
        public void SetEditingSurface()
        {

            if (m_EditingSurface.Width != Width - m_EditingBorderWidth)
            {
                m_EditingSurface.Width = this.Width;
                this.Width += m_EditingBorderWidth;

            }

            if (m_EditingSurface.Height != Height - m_EditingBorderWidth)
            {
                m_EditingSurface.Height = this.Height;
                this.Height += m_EditingBorderWidth;

            }
            CenterEditingSurface();
        }

        /// <summary>
        /// Integer division splits the spare space evenly: panel width 1200 with surface width 800
        /// gives X = 200.
        /// </summary>
        private void CenterEditingSurface()
        {
            m_EditingSurface.X = (Width - m_EditingSurface.Width) / 2;
            m_EditingSurface.Y = (Height - m_EditingSurface.Height) / 2;
        }


        /// <summary>
        /// Left empty so the background is painted only in OnPaint, which fills the whole client
        /// area first.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            base.OnInvalidated(e);
        }

        /// <summary>
        /// Draws back to front: panel color, white surface, optional background image, then each
        /// visible printable child from the highest index down so lower-index (topmost) children
        /// are drawn last.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The brush is created on each paint and not disposed here.
            e.Graphics.FillRectangle(new SolidBrush(BackColor), ClientRectangle);
            if (m_EditingSurface.Width > 0)
            {
                e.Graphics.FillRectangle(Brushes.White, m_EditingSurface);
                if (m_EditingSurfaceBackgroundImage != null)
                {
                    e.Graphics.DrawImage(m_EditingSurfaceBackgroundImage, m_EditingSurface);
                }
            }

            for (int i = Controls.Count - 1; i >= 0; --i)
            {
                if (Controls[i] is iPrintableControl && m_InvalidRect == Rectangle.Empty)
                {
                    iPrintableControl c = (iPrintableControl)Controls[i];
                    if (c.BufferVisible)
                    {
                        // Shifts the origin to the child's location and clips to its size so
                        // PaintToBuffer can draw in its own 0,0-based coordinates; ResetTransform
                        // afterwards stops the shift from stacking onto the next child.
                        e.Graphics.TranslateTransform(((Control)c).Location.X, ((Control)c).Location.Y, System.Drawing.Drawing2D.MatrixOrder.Append);

                        e.Graphics.SetClip(new Region(new Rectangle(new Point(0, 0), ((Control)c).Size)), CombineMode.Replace);
                        c.PaintToBuffer(e.Graphics);
                        e.Graphics.ResetTransform();
                    }
                }
            }
            m_InvalidRect = Rectangle.Empty;

        }

        /// <summary>
        /// Every added child is hidden, because the panel paints children itself; printable
        /// children also take the panel's current InputMode.
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.Hide();
            iPrintableControl c = e.Control as iPrintableControl;
            if (c != null)
            {
                c.InputMode = this.InputMode;
            }
        }

        /// <summary>
        /// Drops capture when the captured child is removed so mouse routing does not forward to a
        /// control that is gone.
        /// </summary>
        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            if (e.Control == InputFocus)
            {
                InputFocus = null;
            }
        }

        #region Serialization

        /// <summary>
        /// Reads the entries written by GetObjectData: helper properties, the background image
        /// under "PrePrintedImage", then "Count" children stored under keys "0", "1", and so on,
        /// and finally "PrintSize". The highlight and drag panels are added as children before the
        /// stored ones.
        /// </summary>
        protected cPanel(SerializationInfo info, StreamingContext context)
        {
            m_PrintableControl = new PrintableControl(this);
            m_PrintableControl.DeserializeControlProperties(info);
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();

            m_EditingSurface = new Rectangle();
            m_EditingSurfaceBackgroundImage = (Image)info.GetValue("PrePrintedImage", typeof(Image));
            m_pHighlight = new cTransparentPanel();
            m_pDragSelect = new cTransparentPanel();
            this.Controls.Add(m_pHighlight);
            this.Controls.Add(m_pDragSelect);

            Int32 numControls = (Int32)info.GetValue("Count", typeof(Int32));
            for (int i = 0; i < numControls; ++i)
            {
                // Keys are formatted with the invariant culture to match how GetObjectData wrote
                // them.
                this.Controls.Add((Control)info.GetValue(i.ToString(System.Globalization.CultureInfo.InvariantCulture), typeof(ISerializable)));
            }
            m_PrintSize = (Point)info.GetValue("PrintSize", typeof(Point));
        }

        /// <summary>
        /// Stores every child except those whose exact type is Panel, TextBox or cTransparentPanel,
        /// numbered from 0 so the count written after the loop equals the number of stored
        /// children; subclasses of those types are still stored.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            int count = 0;
            foreach (Control c in this.Controls)
            {
                if (c.GetType() != typeof(Panel) && c.GetType() != typeof(TextBox) && c.GetType() != typeof(cTransparentPanel))
                {
                    info.AddValue(count.ToString(System.Globalization.CultureInfo.InvariantCulture), c);
                    ++count;
                }
            }
            info.AddValue("Count", count);
            info.AddValue("PrintSize", m_PrintSize);
            info.AddValue("PrePrintedImage", m_EditingSurfaceBackgroundImage);
            m_PrintableControl.SerializeControlProperties(info);
        }

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Writes, in order, helper properties, the background image, a "controls" element with
        /// each child's XML, the print size, the auto-increment flag as lowercase text, and a
        /// 256x256 thumbnail; ReadXml expects this same order.
        /// </summary>
        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            m_PrintableControl.SerializeControlProperties(writer);
            XmlSerializationExtensions.WriteXmlAsImage("pre_printed_image", m_EditingSurfaceBackgroundImage, writer);

            writer.WriteStartElement("controls");
            foreach (Control c in this.Controls)
            {
                // Nested cPanel children are also left out of the XML, unlike GetObjectData.
                if (c.GetType() != typeof(Panel) && c.GetType() != typeof(TextBox) && c.GetType() != typeof(cTransparentPanel) && c.GetType() != typeof(cPanel))
                {
                    ((IXmlSerializable)c).WriteXml(writer);
                }
            }
            writer.WriteEndElement();

            XmlSerializationExtensions.WriteXmlAsPoint("print_size", this.m_PrintSize, writer);
            writer.WriteElementString("auto_increment", m_AutoIncrement.ToString().ToLowerInvariant());

            RectangleF imageRect = RectangleF.Empty;
            {
                // Fits the print page into a 256-pixel square keeping its aspect ratio. For
                // PrintWidth 400 and PrintHeight 200, newWidth is 512 and newHeight 128, so the
                // else branch gives a rectangle at (0, 64) sized 256x128.
                float newWidth = 256.0F * ((float)this.PrintWidth / (float)this.PrintHeight);
                {
                    float newHeight = 256.0F * ((float)this.PrintHeight / (float)this.PrintWidth);

                    if (newWidth <= 256.0F)
                    {
                        imageRect = new RectangleF((256.0F - newWidth) / 2.0F, 0.0F, newWidth, 256.0F);
                    }
                    else
                    {
                        imageRect = new RectangleF(0.0F, (256.0F - newHeight) / 2.0F, 256.0F, newHeight);
                    }

                    using (Bitmap image = new Bitmap(256, 256, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
                    {
                        using (Graphics barcodeGfx = Graphics.FromImage(image))
                        {
                            barcodeGfx.Clear(Color.Transparent);

                            barcodeGfx.TranslateTransform(imageRect.X, imageRect.Y);
                            // Maps print units onto the thumbnail rectangle; in the 400x200
                            // example both factors are 0.64, so the white page exactly fills the
                            // 256x128 area.
                            barcodeGfx.ScaleTransform(imageRect.Width / (float)this.PrintWidth, (imageRect.Height / (float)this.PrintHeight));
                            barcodeGfx.FillRectangle(Brushes.White, 0.0F, 0.0F, this.PrintWidth, this.PrintHeight);

                            // 1.0416666 is about 1 / 0.96, the inverse of the factor between print
                            // size and ActualPosition, so children drawn at their ActualPosition
                            // land on the print-size page.
                            barcodeGfx.ScaleTransform(1.0416666F, 1.0416666F);
                            Print(barcodeGfx);

                            XmlSerializationExtensions.WriteXmlAsImage("thumbnail", image, writer);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the layout written by WriteXml inside a "dlpx" wrapper element: properties,
        /// background image, children by element name, print size, then the optional auto_increment
        /// and thumbnail.
        /// </summary>
        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            reader.ReadStartElement("dlpx");
            m_PrintableControl.DeserializeControlProperties(reader);
            m_EditingSurfaceBackgroundImage = (Image)(XmlSerializationExtensions.ReadXmlAsImage("pre_printed_image", reader));

            // For a non-empty "controls" element the loop runs until the reader reaches the
            // closing "controls" tag; each known child element name creates the matching control,
            // lets it read its own XML and adds it to the panel.
            if (!reader.IsEmptyElement)
            {
                reader.ReadStartElement("controls");
                while (reader.Name != "controls")
                {
                    switch (reader.Name)
                    {
                        case "barcode":
                            {
                                cBarcode b = new cBarcode();
                                ((IXmlSerializable)b).ReadXml(reader);
                                this.Controls.Add(b);
                                break;
                            }
                        case "combo_box":
                            {
                                cComboBox b = new cComboBox();
                                ((IXmlSerializable)b).ReadXml(reader);
                                this.Controls.Add(b);
                                break;
                            }
                        case "date_time_picker":
                            {
                                cDateTimePicker b = new cDateTimePicker();
                                ((IXmlSerializable)b).ReadXml(reader);
                                this.Controls.Add(b);
                                break;
                            }
                        case "numeric_up_down":
                            {
                                cNumericUpDown b = new cNumericUpDown();
                                ((IXmlSerializable)b).ReadXml(reader);
                                this.Controls.Add(b);
                                break;
                            }
                        case "panel":
                            {
                                cPanel b = new cPanel();
                                ((IXmlSerializable)b).ReadXml(reader);
                                this.Controls.Add(b);
                                break;
                            }
                        case "picture_box":
                            {
                                cPictureBox b = new cPictureBox();
                                ((IXmlSerializable)b).ReadXml(reader);
                                this.Controls.Add(b);
                                break;
                            }
                        case "swap_text_box":
                            {
                                cSwapTextBox b = new cSwapTextBox();
                                ((IXmlSerializable)b).ReadXml(reader);
                                this.Controls.Add(b);
                                break;
                            }
                        case "transparent_label":
                            {
                                cTransparentLabel b = new cTransparentLabel();
                                ((IXmlSerializable)b).ReadXml(reader);
                                this.Controls.Add(b);
                                break;
                            }
                        case "transparent_label_base":
                            {
                                cTransparentLabelBase b = new cTransparentLabelBase();
                                ((IXmlSerializable)b).ReadXml(reader);
                                this.Controls.Add(b);
                                break;
                            }
                        case "transparent_shape":
                            {
                                cTransparentShape b = new cTransparentShape();
                                ((IXmlSerializable)b).ReadXml(reader);
                                this.Controls.Add(b);
                                break;
                            }
                        case "transparent_polygon":
                            {
                                cTransparentPolygon b = new cTransparentPolygon();
                                ((IXmlSerializable)b).ReadXml(reader);
                                this.Controls.Add(b);
                                break;
                            }
                        // Skipped so the reader moves past this element without building a
                        // control.
                        case "printable_control":
                            reader.Skip();
                            break;
                    }
                }
                reader.ReadEndElement();
            }
            else
            {
                // An empty "controls" element is consumed by ReadStartElement alone, with no end
                // tag to read.
                reader.ReadStartElement("controls");
            }

            m_PrintSize = XmlSerializationExtensions.ReadXmlAsPoint("print_size", reader);
            // Files without auto_increment load with the flag set to true.
            if (reader.Name == "auto_increment")
            {
                m_AutoIncrement = reader.ReadElementContentAsBoolean("auto_increment", string.Empty);
            }
            else
            {
                m_AutoIncrement = true;
            }

            if (reader.Name == "thumbnail")
            {
                // The stored thumbnail is read only to advance past it; WriteXml draws a new one
                // on each save.
                XmlSerializationExtensions.ReadXmlAsImage("thumbnail", reader);
            }

            // ... to ensure that reads are finished if some items have yet to be loaded/swapped.
            while (reader.Name != "dlpx")
            {
                // Advances to the closing "dlpx" tag so the reader is left after this panel's
                // element.
                reader.Read();
            }
            reader.ReadEndElement();
        }
        #endregion

        #region ICloneable Members

        /// <summary>
        /// Builds a fresh panel and copies helper state, print size, editing surface, a cloned
        /// background image, scale, border style and cloned highlight and drag panels, then clones
        /// every child except exact Panel, cTransparentPanel and TextBox types.
        /// </summary>
        public object Clone()
        {
            cPanel newPanel = new cPanel();
            this.m_PrintableControl.CloneParentControl(newPanel);

            newPanel.m_PrintSize = this.m_PrintSize;
            newPanel.m_EditingSurface = new Rectangle(this.m_EditingSurface.Location, this.m_EditingSurface.Size);
            newPanel.m_EditingSurfaceBackgroundImage = this.m_EditingSurfaceBackgroundImage == null ? null : (Image)this.m_EditingSurfaceBackgroundImage.Clone();
            newPanel.CumulativeScale = this.m_CumulativeScale;

            newPanel.BorderStyle = BorderStyle;

            newPanel.Controls.Remove(newPanel.pHighlight);
            newPanel.Controls.Remove(newPanel.pDragSelect);
            newPanel.pDragSelect = (cTransparentPanel)this.m_pDragSelect.Clone();
            newPanel.pHighlight = (cTransparentPanel)this.m_pHighlight.Clone();
            newPanel.Controls.Add(newPanel.pHighlight);
            newPanel.Controls.Add(newPanel.pDragSelect);

            foreach (Control c in this.Controls)
            {
                if (c.GetType() != typeof(Panel) && c.GetType() != typeof(cTransparentPanel) && c.GetType() != typeof(TextBox))
                {
                    Control n = (Control)((ICloneable)c).Clone();
                    newPanel.Controls.Add(n);
                    // The dominant marker is moved to the clone of the marked child, so the copy
                    // shows the same highlight.
                    if (this.m_DominantControl.Tag == c)
                    {
                        newPanel.DominantControl = n;
                    }
                    if (this.m_SelectedControls.Contains(c))
                    {
                        // Keeps the selection order where possible: a clone is inserted at its
                        // original selection index if the new list is long enough, else appended.
                        // With selection [A, B, C] and children met in order C then A, C' is
                        // appended (index 2, count 0) and A' is inserted at 0, giving [A', C'].
                        if (newPanel.m_SelectedControls.Count >= this.m_SelectedControls.IndexOf(c))
                        {
                            newPanel.m_SelectedControls.Insert(this.m_SelectedControls.IndexOf(c), n);
                        }
                        else
                        {
                            newPanel.SelectedControls.Add(n);
                        }
                    }
                }
            }
            // Puts the highlight above the cloned children; the drag panel was added after it and
            // so sits below.
            newPanel.pHighlight.BringToFront();

            // The copy always starts outside input mode regardless of the source, and its marker
            // is kept disabled.
            newPanel.m_PrintableControl.InputMode = false;
            newPanel.AutoIncrement = this.m_AutoIncrement;
            newPanel.m_DominantControl.Enabled = false;
            return newPanel;
        }
        #endregion

        /// <summary>
        /// Each Register*WithControls method subscribes the handler on the children present at call
        /// time, skipping exact cPanel, Panel and cTransparentPanel types; children added later get
        /// nothing, and calling twice subscribes twice.
        /// </summary>
        public void RegisterMouseDownEventWithControls(MouseEventHandler newHandler)
        {
            foreach (Control c in Controls)
            {
                if (c.GetType() != typeof(cPanel) && c.GetType() != typeof(Panel) && c.GetType() != typeof(cTransparentPanel))
                {
                    c.MouseDown += new MouseEventHandler(newHandler);
                }
            }
        }

        public void RegisterMouseUpEventWithControls(MouseEventHandler newHandler)
        {
            foreach (Control c in Controls)
            {
                if (c.GetType() != typeof(cPanel) && c.GetType() != typeof(Panel) && c.GetType() != typeof(cTransparentPanel))
                {
                    c.MouseUp += new MouseEventHandler(newHandler);
                }

            }
        }

        public void RegisterMouseMoveEventWithControls(MouseEventHandler newHandler)
        {
            foreach (Control c in Controls)
            {
                if (c.GetType() != typeof(cPanel) && c.GetType() != typeof(Panel) && c.GetType() != typeof(cTransparentPanel))
                {
                    c.MouseMove += new MouseEventHandler(newHandler);
                }

            }
        }

        public void RegisterMouseEnterEventWithControls(EventHandler newHandler)
        {
            foreach (Control c in Controls)
            {
                if (c.GetType() != typeof(cPanel) && c.GetType() != typeof(Panel) && c.GetType() != typeof(cTransparentPanel))
                {
                    c.MouseEnter += new EventHandler(newHandler);
                }

            }
        }

        public void RegisterMouseLeaveEventWithControls(EventHandler newHandler)
        {
            foreach (Control c in Controls)
            {
                if (c.GetType() != typeof(cPanel) && c.GetType() != typeof(Panel) && c.GetType() != typeof(cTransparentPanel))
                {
                    c.MouseLeave += new EventHandler(newHandler);
                }
            }
        }

        /// <summary>
        /// Assigns the same menu to each current child not of exact type cPanel, Panel or
        /// cTransparentPanel.
        /// </summary>
        public void RegisterContextMenuStrip(ContextMenuStrip menuStrip)
        {
            foreach (Control c in Controls)
            {
                if (c.GetType() != typeof(cPanel) && c.GetType() != typeof(Panel) && c.GetType() != typeof(cTransparentPanel))
                {
                    c.ContextMenuStrip = menuStrip;
                }
            }
        }

        public void RegisterMouseClickEventWithControls(MouseEventHandler newHandler)
        {
            foreach (Control c in Controls)
            {
                if (c.GetType() != typeof(cPanel) && c.GetType() != typeof(Panel) && c.GetType() != typeof(cTransparentPanel))
                {
                    c.MouseClick += new MouseEventHandler(newHandler);
                }
            }
        }

        public void RegisterGotFocusEventWithControls(EventHandler newHandler)
        {
            foreach (Control c in Controls)
            {
                if (c.GetType() != typeof(cPanel) && c.GetType() != typeof(Panel) && c.GetType() != typeof(cTransparentPanel))
                {
                    c.GotFocus += new EventHandler(newHandler);
                }
            }
        }

        /// <summary>
        /// Unlike the other Register methods, this subscribes every child with no type filter.
        /// </summary>
        public void RegisterTextChangedEventWithControls(EventHandler newHandler)
        {
            foreach (Control c in Controls)
            {
                c.TextChanged += new EventHandler(newHandler);
            }
        }

        /// <summary>
        /// Also subscribes every child with no type filter.
        /// </summary>
        public void RegisterLostFocusEventWithControls(EventHandler newHandler)
        {
            foreach (Control c in Controls)
            {
                c.LostFocus += new EventHandler(newHandler);
            }
        }

        /// <summary>
        /// Keeps the marker 3 pixels outside the dominant control and on top whenever that control
        /// moves or resizes.
        /// </summary>
        private void DominantControlMoveResize(Object sender, EventArgs e)
        {
            Control c = (Control)m_DominantControl.Tag;
            if (m_DominantControl.Tag != null)
            {
                m_DominantControl.Bounds = new Rectangle(c.Left - 3, c.Top - 3, c.Width + 6, c.Height + 6);
                m_DominantControl.BringToFront();
            }
        }

        #region iPrintableControl Members

        /// <summary>
        /// Setting the mode enables the panel, colors it dark orange in input mode and gray
        /// otherwise, and pushes the mode to each printable child.
        /// </summary>
        public bool InputMode
        {
            get
            {
                return m_PrintableControl.InputMode;
            }
            set
            {
                m_PrintableControl.InputMode = value;
                Enabled = true;
                if (value)
                {
                    this.BackColor = System.Drawing.Color.DarkOrange;
                }
                else
                {
                    this.BackColor = System.Drawing.Color.Gray;
                }

                // Iterates over a copy of the children, so the loop is unaffected if a child's
                // setter changes this collection.
                Control[] controls = new Control[Controls.Count];
                this.Controls.CopyTo(controls, 0);
                foreach (Control c in controls)
                {
                    if (c is iPrintableControl)
                    {
                        (c as iPrintableControl).InputMode = value;
                    }
                }
                // Kept disabled after the pass over the children so the marker never takes input.
                m_DominantControl.Enabled = false;
            }
        }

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

        /// <summary>
        /// Draws the background image at ActualPosition only when the surface has width, an image
        /// exists and the PrintBackgroundImage setting is on, then prints children back to front.
        /// </summary>
        public void Print(Graphics printTarget)
        {
            if (m_EditingSurface.Width > 0 && m_EditingSurfaceBackgroundImage != null && Properties.Settings.Default.PrintBackgroundImage)
            {
                printTarget.DrawImage(m_EditingSurfaceBackgroundImage, this.ActualPosition);
            }
            // Shifts the target by -200, half of m_EditingBorderWidth, undoing the offset that
            // CenterEditingSurface gives children inside the bordered panel.
            GraphicsExtensions.TranslateTransform(printTarget, -200F, -200F);
            for (int i = Controls.Count - 1; i >= 0; --i)
            {
                if (Controls[i].GetType() != typeof(Panel) && Controls[i].GetType() != typeof(cTransparentPanel) && Controls[i].GetType() != typeof(cPanel) && Controls[i].GetType() != typeof(TextBox))
                {
                    ((iPrintableControl)Controls[i]).Print(printTarget);
                }
            }
        }

        /// <summary>
        /// Empty: the panel itself draws nothing into the buffer; OnPaint does its drawing.
        /// </summary>
        public virtual void PaintToBuffer(Graphics paintTarget)
        {
        }

        public virtual void PaintBackgroundToBuffer(Graphics paintTarget)
        {
        }

        /// <summary>
        /// The Raise* methods let a parent cPanel forward events into this panel's own routing
        /// through the protected On* handlers.
        /// </summary>
        public virtual void RaiseOnClick(EventArgs e)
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
        }

        public virtual void RaiseOnMouseEnter(EventArgs e)
        {
            OnMouseEnter(e);
        }

        public virtual void RaiseOnMouseLeave(EventArgs e)
        {
            OnMouseLeave(e);
        }

        public virtual void RaiseOnMouseMove(MouseEventArgs e)
        {
            OnMouseMove(e);
        }

        /// <summary>
        /// Resets the panel to its ActualPosition size, scales the size and location of each child,
        /// re-creates the border with SetEditingSurface, scales the panel and surface by the factor
        /// and centers the surface. With width 816 and factor 2: the surface becomes 816 and the
        /// panel 1216, then the panel is 2432 and the surface 1632, centered at X 400.
        /// </summary>
        public void ScaleLabel(float scaleFactor)
        {
            bool visibility = this.Visible;
            // Hidden during the changes and shown again only if it was visible before.
            this.Visible = false;
            this.Width = this.ActualPosition.Width;
            this.Height = this.ActualPosition.Height;
            foreach (Control c in this.Controls)
            {
                if (c.GetType() != typeof(cTransparentPanel) && c.GetType() != typeof(cPanel) && c.GetType() != typeof(TextBox))
                {
                    ((iPrintableControl)c).ScaleControl(scaleFactor);
                    ((iPrintableControl)c).ScaleLocation(scaleFactor);
                    c.Invalidate();

                }

            }
            this.SetEditingSurface();

            this.Width = Convert.ToInt32(scaleFactor * this.Width);
            this.Height = Convert.ToInt32(scaleFactor * this.Height);

            this.m_EditingSurface.X = Convert.ToInt32(this.m_EditingSurface.X * scaleFactor);
            this.m_EditingSurface.Y = Convert.ToInt32(this.m_EditingSurface.Y * scaleFactor);
            this.m_EditingSurface.Width = Convert.ToInt32(this.m_EditingSurface.Width * scaleFactor);
            this.m_EditingSurface.Height = Convert.ToInt32(this.m_EditingSurface.Height * scaleFactor);

            CenterEditingSurface();
            if (visibility)
            {
                this.Visible = true;
            }
        }

        /// <summary>
        /// Puts the panel back to its ActualPosition bounds and asks each child not of exact type
        /// cTransparentPanel, Panel or TextBox to reset its own scale.
        /// </summary>
        public void ScaleReset()
        {
            this.Bounds = this.ActualPosition;
            foreach (Control c in this.Controls)
            {
                if (c.GetType() != typeof(cTransparentPanel) && c.GetType() != typeof(Panel) && c.GetType() != typeof(TextBox))
                {
                    ((iPrintableControl)c).ScaleReset();
                }

            }
        }

        public void ScaleLocation(float currentScale)
        {
            m_PrintableControl.ScaleLocation(currentScale);
        }



        /// <summary>
        /// Refreshes the panel, then each child from the highest index down.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            for (int i = Controls.Count - 1; i >= 0; --i)
                Controls[i].Refresh();
        }

        /// <summary>
        /// Removes every child whose exact type is cPanel or cTransparentPanel, then empties the
        /// selection list.
        /// </summary>
        public void ClearSelection()
        {
            for (int i = 0; i < Controls.Count; ++i)
            {
                if (Controls[i].GetType() == typeof(cPanel) || Controls[i].GetType() == typeof(cTransparentPanel))
                {
                    Controls.RemoveAt(i);
                    // Restarts the scan after each removal because indices shift; the loop
                    // increment turns -1 into 0.
                    i = -1;
                }
            }
            SelectedControls.Clear();
        }

        public void SetScaledLocation(float currentScale, Point scaledLocation)
        {
            m_PrintableControl.SetScaledLocation(currentScale, scaledLocation);
        }

        public void SetScaledWidth(float currentScale, Int32 width)
        {
            m_PrintableControl.SetScaledWidth(currentScale, width);
        }

        public void SetScaledHeight(float currentScale, Int32 height)
        {
            m_PrintableControl.SetScaledHeight(currentScale, height);
        }

        /// <summary>
        /// Unscaled position and size held by the helper; PrintSize, PrintWidth and PrintHeight
        /// write it, and ScaleLabel, ScaleReset and Print read it.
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

        public bool DisplayTransparent
        {
            get
            {
                return true;
            }
        }

        public bool CanResizeWidth
        {
            get
            {
                return true;
            }
        }

        public bool CanResizeHeight
        {
            get
            {
                return true;
            }
        }

        public Font PrintFont
        {
            get
            {
                return m_PrintableControl.PrintFont;
            }
            set
            {
                m_PrintableControl.PrintFont = value;
            }
        }

        /// <summary>
        /// Passes the scale to every child except exact Panel and TextBox types; the panel's own
        /// font is not scaled here.
        /// </summary>
        public void ScaleFont(float currentScale)
        {
            foreach (Control c in Controls)
            {
                if (c.GetType() != typeof(Panel) && c.GetType() != typeof(TextBox))
                {
                    ((iPrintableControl)c).ScaleFont(currentScale);
                }
            }
        }

        public void ScaleControl(float currentScale)
        {
            m_PrintableControl.ScaleControl(currentScale);
        }

        public bool Negative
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

        #endregion
    }
}

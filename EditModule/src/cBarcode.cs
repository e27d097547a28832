/*
 * Shows a TBarCode barcode in a Windows Forms panel, holds a list of data strings to step through,
 * and draws the symbol on screen, into a scaled buffer or for printing. Changing the data index,
 * print font or rotation runs CalcMinBarcodeSize, which measures the symbol and grows
 * ActualPosition to fit. It then runs RedrawBarcodeImage, which sets the bounding rectangle from
 * alignment or scale-to-fit and renders the metafile that painting and printing draw. Position,
 * font and input state live in a PrintableControl helper, and assigning the ActualPosition
 * property renders again. Binary and XML persistence each read back exactly what their writer
 * produces.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TECIT.TBarCode;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using EditModule;
using oblavia;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using System.Globalization;
using Svg;

namespace EditModule
{
    /// <summary>
    /// [Serializable] together with ISerializable means binary formatting goes through
    /// GetObjectData and the (SerializationInfo, StreamingContext) constructor rather than copying
    /// fields.
    /// </summary>
    [Serializable]
    public class cBarcode : Panel, ISerializable, ICloneable, iPrintableControl, iIncrementable, IXmlSerializable, iRotatable, iAlignable
    {
        /// <summary>
        /// Stored and persisted as the auto_increment XML element; ReadXml falls back to true when
        /// that element is absent, matching this default.
        /// </summary>
        private bool m_AutoIncrement = true;
        /// <summary>
        /// When true the bounding rectangle covers the whole ActualPosition and the symbol
        /// stretches; when false it keeps the measured minimum width and is placed by m_Align. Both
        /// Scaleable and ScaletoFit read and write this field.
        /// </summary>
        private bool m_Scaleable;
        /// <summary>
        /// Position in m_BarcodeData of the string currently held in m_Barcode.Data. The stepping
        /// methods keep the two in step and use 0 and Count - 1 as limits.
        /// </summary>
        private int m_BarcodeDataIndex;
        /// <summary>
        /// Data strings the control can step through; the constructor starts it with a single "1"
        /// that matches the initial barcode data.
        /// </summary>
        private List<string> m_BarcodeData;
        /// <summary>
        /// Read only by CorrectHumanReadable: when false, a copy of the old data at the start of
        /// the human-readable text is also replaced, not only one at its end.
        /// </summary>
        private bool m_DataAtEnd = true;
        /// <summary>
        /// Drag distance, in unscaled pixels, that SetScaledWidth and SetScaledHeight have received
        /// but not yet applied because it is smaller than one step. Width and height share it, and
        /// replacing the Barcode resets it to 0.
        /// </summary>
        private int m_CumulativeChange;
        /// <summary>
        /// Resolution set on the barcode while CalcMinBarcodeSize measures it; the result is then
        /// converted to pixels at 96 per inch.
        /// </summary>
        private double m_PrintDpi = 96;
        private TECIT.TBarCode.Barcode m_Barcode;
        /// <summary>
        /// Last rendered metafile, replaced only when the data is valid, so a failed render leaves
        /// the previous image in place.
        /// </summary>
        private Image m_BarcodeImage;
        /// <summary>
        /// Zoom factor last passed to ScaleControl; PaintToBuffer multiplies offsets and sizes by
        /// it. Starts at 1.
        /// </summary>
        private float m_scale = 1;
        /// <summary>
        /// Smallest size in pixels the control may take for the current data and rotation, set by
        /// CalcMinBarcodeSize and used as the lower bound when resizing.
        /// </summary>
        private Size m_MinBarcodeSize;
        /// <summary>
        /// A fresh document is created just before each DrawMetafile call, and the DrawBar and
        /// DrawText handlers add shapes to whichever document is current.
        /// </summary>
        private Svg.SvgDocument m_Svg;
        /// <summary>
        /// Horizontal placement of the symbol when it is not scaled to fit; the Alignment setter
        /// changes it together with the text alignment.
        /// </summary>
        private BarcodeAlignment m_Align;

        /// <summary>
        /// Placement of a fixed-width symbol inside a wider control; in the drawing switches any
        /// other value is drawn the same way as Left.
        /// </summary>
        public enum BarcodeAlignment
        {
            Center,
            Left,
            Right
        }
        /// <summary>
        /// Holds the control's position, font and input state; the forwarding properties below read
        /// and write its state directly.
        /// </summary>
        protected PrintableControl m_PrintableControl;
        /// <summary>
        /// BufferVisible, InputFocus and IsEntered only forward to the helper; RaiseOnMouseEnter
        /// and RaiseOnMouseLeave set IsEntered before raising their events.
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

        /// <summary>
        /// Builds a Code 39 barcode with data "1" and sizes the control to its measured minimum.
        /// Data and type are set before CalcMinBarcodeSize because measuring runs only on valid
        /// data. The custom drawing handlers are attached last, after the first metafile has been
        /// rendered.
        /// </summary>
        public cBarcode()
        {
            m_BarcodeData = new List<string>();
            m_PrintableControl = new PrintableControl(this);
            m_Barcode = new TECIT.TBarCode.Barcode();
            // The same licensing values are set in both constructors, ahead of the properties that
            // measure or draw.
            m_Barcode.Licensee = "<LICENSEE>";
            m_Barcode.LicenseType = LicenseType.License5;
            m_Barcode.LicenseCount = 1;
            m_Barcode.LicenseKey = "<LICENSE_KEY>";
            m_Barcode.LicensedProduct = TBarCodeProduct.TBC_SDK;
            // List entry 0 and the barcode data start equal, so index 0 describes the current
            // state.
            m_BarcodeData.Add("1");
            m_Barcode.Data = "1";
            m_Barcode.BarcodeType = BarcodeType.Code39;
            m_Barcode.GdiDrawingMode = GdiDrawingMethod.Vector;
            m_Barcode.Decoder = TECIT.TBarCode.Decoder.Zebra;
            m_Barcode.QuietZoneLeft = m_Barcode.QuietZoneRight = 0.25; //New v9 Property
            m_Barcode.QuietZoneUnit = QuietZoneUnit.Pixel; //New v9 Property
            // Fixed at 96 with the device context's resolution ignored, matching the 96 pixels per
            // inch used when converting measured sizes to pixels.
            m_Barcode.Dpi = 96;
            m_Barcode.IgnoreDpiFromDC = true;
            // Runs before ActualPosition is given a value, so it grows whatever rectangle the new
            // helper starts with; the next line then replaces it with exactly the minimum size.
            CalcMinBarcodeSize();
            // Assigning through the property also renders the image once.
            this.ActualPosition = new Rectangle(new Point(0, 0), m_MinBarcodeSize);
            // The bounding rectangle starts equal to the control's own rectangle;
            // RedrawBarcodeImage overwrites it on each render.
            m_Barcode.BoundingRectangle = m_PrintableControl.ActualPosition;
            // Setting Index reloads entry 0 into the barcode data, remeasures and renders again.
            this.Index = 0;
            // Panel bounds follow the helper's position so the on-screen control matches it.
            this.Bounds = m_PrintableControl.ActualPosition;
            RedrawBarcodeImage();
            m_Barcode.DrawBar += new EventHandler<CustomDrawingEventArgs>(m_Barcode_DrawBar);
            m_Barcode.DrawHexagon += new EventHandler<CustomDrawingEventArgs>(m_Barcode_DrawHexagon);
            m_Barcode.DrawRing += new EventHandler<CustomDrawingEventArgs>(m_Barcode_DrawRing);
            m_Barcode.DrawRow += new EventHandler<CustomDrawingEventArgs>(m_Barcode_DrawRow);
            m_Barcode.DrawText += new EventHandler<CustomDrawingEventArgs>(m_Barcode_DrawText);
        }

        /// <summary>
        /// Rebuilds the control from the keys GetObjectData writes; each key must be present, as
        /// SerializationInfo.GetValue throws when a name is missing. Control properties come first
        /// so ActualPosition is known before the size is recalculated.
        /// </summary>
        public cBarcode(SerializationInfo info, StreamingContext context)
            :base()
        {
            m_PrintableControl = new PrintableControl(this);
            m_Barcode = new TECIT.TBarCode.Barcode();
            m_Barcode.Licensee = "<LICENSEE>";
            m_Barcode.LicenseType = LicenseType.License5;
            m_Barcode.LicenseCount = 1;
            m_Barcode.LicenseKey = "<LICENSE_KEY>";
            m_Barcode.LicensedProduct = TBarCodeProduct.TBC_SDK;
            m_PrintableControl.DeserializeControlProperties(info);
            m_Barcode.BarcodeType = (BarcodeType)info.GetValue("BarcodeType", typeof(BarcodeType));
            m_Barcode.BoundingRectangle = (Rectangle)info.GetValue("BarcodeBoundingRectangle", typeof(Rectangle));
            m_Barcode.Data = (string)info.GetValue("BarcodeData", typeof(string));
            m_Barcode.Dpi = (double)info.GetValue("BarcodeDpi", typeof(double));
            m_Barcode.EncodingMode = (EncodingMode)info.GetValue("BarcodeEncodingMode", typeof(EncodingMode));
            m_Barcode.Font = (Font)info.GetValue("BarcodeFont", typeof(Font));
            m_Barcode.Rotation = (Rotation)info.GetValue("BarcodeRotation", typeof(Rotation));
            m_Barcode.IgnoreDpiFromDC = (bool)info.GetValue("BarcodeIgnoreDpiFromDC", typeof(bool));
            // The saved list and index are restored as stored, without reloading data from the
            // list, since the BarcodeData key already held the saved current value.
            m_BarcodeData = new List<string>();
            m_BarcodeData.AddRange((string[])info.GetValue("BarcodeDataArray",typeof(string[])));
            m_BarcodeDataIndex = (int)info.GetValue("BarcodeDataArrayIndex", typeof(int));
            m_Barcode.SizeMode = (SizeMode)info.GetValue("BarcodeSizeMode", typeof(SizeMode));
            m_Barcode.ModuleWidth = (float)info.GetValue("BarcodeModuleWidth", typeof(float));
            // Measuring grows the restored position if the saved one is now too small; then the
            // image is rendered and the panel bounds copied from the helper.
            CalcMinBarcodeSize();
            RedrawBarcodeImage();
            this.Bounds = m_PrintableControl.ActualPosition;
        }

        /// <summary>
        /// Writes every value the deserialization constructor reads, under the same key names; a
        /// new persisted value has to be added in both places.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            //This method is called when the Serializer needs someone to serialize your object
            //You need to simply put the values that you want to have serialized into the info object.
            //Note that you just need to put simple classes that will be serialized later.
            m_PrintableControl.SerializeControlProperties(info);
            info.AddValue("BarcodeType",m_Barcode.BarcodeType);
            info.AddValue("BarcodeBoundingRectangle", m_Barcode.BoundingRectangle);
            info.AddValue("BarcodeData", m_Barcode.Data);
            info.AddValue("BarcodeDpi", m_Barcode.Dpi);
            info.AddValue("BarcodeEncodingMode", m_Barcode.EncodingMode);
            info.AddValue("BarcodeFont", m_Barcode.Font);
            info.AddValue("BarcodeRotation", m_Barcode.Rotation);
            info.AddValue("BarcodeIgnoreDpiFromDC", m_Barcode.IgnoreDpiFromDC);
            // Stored as an array because the reading side casts the value to string[].
            info.AddValue("BarcodeDataArray", m_BarcodeData.ToArray());
            info.AddValue("BarcodeDataArrayIndex", m_BarcodeDataIndex);
            info.AddValue("BarcodeSizeMode", m_Barcode.SizeMode);
            info.AddValue("BarcodeModuleWidth", m_Barcode.ModuleWidth);
        }

        #region IXmlSerializable Members

        /// <summary>
        /// No schema is supplied, which is the usual return for IXmlSerializable.
        /// </summary>
        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Reads the elements in the exact order WriteXml writes them, since each
        /// ReadElementContentAs call takes the current element and throws if its name differs. Only
        /// the last two elements are optional, and they are checked by name first.
        /// </summary>
        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            // Consumes the outer barcode start tag.
            reader.ReadStartElement();
            m_PrintableControl.DeserializeControlProperties(reader);
            // Enum values are stored as their integer form, which is how WriteXml formats them
            // with {0:d}.
            m_Barcode.BarcodeType = (BarcodeType)reader.ReadElementContentAsInt("barcode_type", string.Empty);
            m_Barcode.BoundingRectangle = XmlSerializationExtensions.ReadXmlAsRectangle("barcode_bounding_rectangle", reader);
            m_Barcode.Data = (string)reader.ReadElementContentAsString("barcode_data", string.Empty);
            m_Barcode.Dpi = reader.ReadElementContentAsDouble("barcode_dpi", string.Empty);
            m_Barcode.EncodingMode = (EncodingMode)reader.ReadElementContentAsInt("barcode_encoding_mode", string.Empty);
            m_Barcode.Font = XmlSerializationExtensions.ReadXmlAsFont("barcode_font", reader);
            m_Barcode.Rotation = (Rotation)reader.ReadElementContentAsInt("barcode_rotation", string.Empty);
            m_Barcode.IgnoreDpiFromDC = reader.ReadElementContentAsBoolean("barcode_ignore_dpi_from_dc", string.Empty);
            // Reads the list written by WriteXmlAsList, which is given no element name here, so it
            // has to sit directly after barcode_ignore_dpi_from_dc.
            m_BarcodeData = XmlSerializationExtensions.ReadXmlAsList<string>(reader);
            m_BarcodeDataIndex = reader.ReadElementContentAsInt("barcode_data_array_index", string.Empty);
            m_Barcode.SizeMode = (SizeMode)reader.ReadElementContentAsInt("barcode_size_mode", string.Empty);
            m_Barcode.ModuleWidth = reader.ReadElementContentAsFloat("barcode_module_width", string.Empty);
            // A document without auto_increment gives true, the field's default.
            if (reader.Name == "auto_increment")
            {
                this.AutoIncrement = reader.ReadElementContentAsBoolean("auto_increment", string.Empty);
            }
            else
            {
                this.AutoIncrement = true;
            }

            // Without scale_to_fit the current setting is left unchanged.
            if (reader.Name == "scale_to_fit")
            {
                this.ScaletoFit = reader.ReadElementContentAsBoolean("scale_to_fit", string.Empty);
            }
            // Once all values are loaded the size is remeasured, the image rendered and the panel
            // bounds copied from the helper.
            CalcMinBarcodeSize();
            RedrawBarcodeImage();
            this.Bounds = m_PrintableControl.ActualPosition;
            // Skips any remaining nodes until the reader reaches the end tag of barcode, which
            // ReadEndElement then consumes, leaving the reader on the next sibling.
            while(reader.Name != "barcode")
	        {
                reader.Read();
	        }
            reader.ReadEndElement();
        }

        /// <summary>
        /// Writes one barcode element holding the values ReadXml expects, in the same order.
        /// Numbers use the invariant culture, so a Dpi of 96.5 is written as 96.5 and never with a
        /// comma.
        /// </summary>
        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("barcode", string.Empty);
            m_PrintableControl.SerializeControlProperties(writer);
            writer.WriteElementString("barcode_type", string.Format(CultureInfo.InvariantCulture,"{0:d}",m_Barcode.BarcodeType));
            XmlSerializationExtensions.WriteXmlAsRectangle("barcode_bounding_rectangle", m_Barcode.BoundingRectangle, writer);
            writer.WriteElementString("barcode_data", m_Barcode.Data);
            writer.WriteElementString("barcode_dpi", m_Barcode.Dpi.ToString(CultureInfo.InvariantCulture));
            writer.WriteElementString("barcode_encoding_mode", string.Format(CultureInfo.InvariantCulture,"{0:d}", m_Barcode.EncodingMode));
            XmlSerializationExtensions.WriteXmlAsFont("barcode_font", m_Barcode.Font, writer);
            writer.WriteElementString("barcode_rotation", string.Format(CultureInfo.InvariantCulture,"{0:d}",m_Barcode.Rotation));
            // Lower-cased because bool.ToString gives True and False, while XML boolean parsing on
            // the reading side expects true or false.
            writer.WriteElementString("barcode_ignore_dpi_from_dc", m_Barcode.IgnoreDpiFromDC.ToString().ToLowerInvariant());
            XmlSerializationExtensions.WriteXmlAsList<string>(m_BarcodeData, writer);
            writer.WriteElementString("barcode_data_array_index", m_BarcodeDataIndex.ToString(CultureInfo.InvariantCulture));
            writer.WriteElementString("barcode_size_mode", string.Format(CultureInfo.InvariantCulture,"{0:d}",m_Barcode.SizeMode));
            writer.WriteElementString("barcode_module_width", m_Barcode.ModuleWidth.ToString(CultureInfo.InvariantCulture));
            writer.WriteElementString("auto_increment", this.AutoIncrement.ToString().ToLowerInvariant());
            writer.WriteElementString("scale_to_fit", this.ScaletoFit.ToString().ToLowerInvariant());
            writer.WriteEndElement();
        }
        #endregion
        
        #region Accessors
        /// <summary>
        /// Gets or Sets The data array used by the barcode
        /// </summary>
        public string[] BarcodeData
        {
            // Returns a copy, so changes to the returned array do not reach the list.
            get
            {
                return m_BarcodeData.ToArray();
            }
            // Replaces the list in place and then calls GoToFirstIndex, which loads entry 0 into
            // the barcode only when the index is not already 0.
            set
            {
                m_BarcodeData.Clear();
                m_BarcodeData.AddRange(value);
                GoToFirstIndex();
            }
        }
        public TECIT.TBarCode.Barcode Barcode
        {
            get
            {
                return m_Barcode;
            }
            set
            {
                // Any pending drag distance is dropped, then the new object is measured and
                // rendered.
                m_CumulativeChange = 0;
                m_Barcode = value;
                CalcMinBarcodeSize();
                RedrawBarcodeImage();
            }
        }
        /// <summary>
        /// Sets only the field; unlike the Alignment setter it neither changes the text alignment
        /// nor renders, so the change shows at the next redraw.
        /// </summary>
        public BarcodeAlignment AlignmentPosition
        {
            get
            {
                return m_Align;
            }
            set
            {
                m_Align = value;
            }
        }
        public bool Scaleable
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
        public bool DataAtEnd
        {
            get
            {
                return m_DataAtEnd;
            }
            set
            {
                m_DataAtEnd = value;
            }
        }
        /// <summary>
        /// Read-only; only CalcMinBarcodeSize and Clone change the value.
        /// </summary>
        public Size MinimumBarcodeSize
        {
            get
            {
                return m_MinBarcodeSize;
            }
        }
        /// <summary>
        /// Converts the barcode's rotation to degrees, reading the enum value as a count of quarter
        /// turns as the rotate methods do, so a value of 3 gives 270.
        /// </summary>
        int iRotatable.Rotation
        {
            get
            {
                return (int)m_Barcode.Rotation * 90;
            }
        }
        #endregion
        #region Functions
        /// <summary>
        /// Appends to the list without changing the index or the current barcode data; a null array
        /// makes AddRange throw ArgumentNullException.
        /// </summary>
        public void AddBarcodeData(string[] data)
        {
            m_BarcodeData.AddRange(data);
        }

        public void AddBarcodeData(string data)
        {
            m_BarcodeData.Add(data);
        }

        /// <summary>
        /// List.Remove drops only the first equal entry and does nothing when none matches; the
        /// index is left as it is.
        /// </summary>
        public void RemoveBarcodeData(string data)
        {
            m_BarcodeData.Remove(data);
        }

        /// <summary>
        /// Empties the list; the index and the current barcode data keep their values.
        /// </summary>
        public void ClearBarcodeData(string data)
        {
            m_BarcodeData.Clear();
        }

        /// <summary>
        /// Moves to the next entry and loads it, doing nothing at the last entry or on an empty
        /// list, where Count - 1 is -1. Unlike IncrementIndex it neither remeasures nor renders.
        /// </summary>
        public void IncrementBarcodeData()
        {
            if (m_BarcodeDataIndex < m_BarcodeData.Count - 1)
            {
                m_BarcodeDataIndex++;
                m_Barcode.Data = m_BarcodeData[m_BarcodeDataIndex];
            }
        }

        /// <summary>
        /// Measures the symbol and stores the minimum control size, growing ActualPosition when it
        /// is smaller. The barcode is measured at m_PrintDpi, unrotated and in fixed-module mode,
        /// then rotation and Dpi are restored. Invalid data or any exception leaves
        /// m_MinBarcodeSize unchanged.
        /// </summary>
        private void CalcMinBarcodeSize()
        {
            // The initial value is replaced by the out parameter of IsDataValid.
            Exception ex = new Exception();
            try
            {
                if (m_Barcode.IsDataValid(out ex))
                {
                    double OldDpi = m_Barcode.Dpi;
                    m_Barcode.Dpi = m_PrintDpi;
                    Rotation oldRotation = m_Barcode.Rotation;
                    m_Barcode.Rotation = Rotation.rotNone;
                    m_Barcode.SizeMode = SizeMode.sizeFixedModule;
                    SizeF siz = m_Barcode.CalculateBarcodeSize(null);
                    // Converts from millimetres to pixels at 96 per inch: a 50.8 mm width becomes
                    // 50.8 / 25.4 * 96 = 192 pixels.
                    siz = new SizeF((siz.Width / 25.4f) * 96, (siz.Height / 25.4f) * 96);
                    // Only the length along the bars is measured; the other side is fixed at 24
                    // pixels plus the control font's height. For quarter turns the two swap, so a
                    // 192 pixel symbol with a 15 pixel font needs 192 x 39 upright and 39 x 192
                    // turned.
                    if (oldRotation == Rotation.rotNone || oldRotation == Rotation.rot180)
                    {
                        m_MinBarcodeSize = new Size((int)siz.Width, 24 + this.Font.Height);
                    }
                    else
                    {
                        m_MinBarcodeSize = new Size(24 + this.Font.Height, (int)siz.Width);
                    }
                    // Each assignment goes through the ActualPosition property and so renders the
                    // image again; height and width are grown separately.
                    if (this.ActualPosition.Height < m_MinBarcodeSize.Height)
                    {
                        this.ActualPosition = new Rectangle(this.ActualPosition.X, this.ActualPosition.Y, this.ActualPosition.Width, m_MinBarcodeSize.Height);
                    }
                    if (this.ActualPosition.Width < m_MinBarcodeSize.Width)
                    {
                        this.ActualPosition = new Rectangle(this.ActualPosition.X, this.ActualPosition.Y, m_MinBarcodeSize.Width, ActualPosition.Height);
                    }
                    ///Set it back
                    m_Barcode.Rotation = oldRotation;
                    m_Barcode.Dpi = OldDpi;
                    // Fit-to-bounding-rectangle is set here whatever the mode was before, so
                    // rendering stretches the symbol into the rectangle RedrawBarcodeImage
                    // chooses.
                    m_Barcode.SizeMode = SizeMode.sizeFitToBoundingRectangle;
                }
            }
            catch { }
            return;
        }

        /// <summary>
        /// Replaces Control.Refresh with a remeasure and render; the base method is not called
        /// here.
        /// </summary>
        public override void Refresh()
        {
            CalcMinBarcodeSize();
            RedrawBarcodeImage();
        }

        /// <summary>
        /// Renders the symbol into m_BarcodeImage, doing nothing while the control has no area.
        /// When not scaled to fit, the bounding rectangle keeps the minimum width and full height
        /// and is offset by alignment; when scaled to fit it covers the whole control.
        /// </summary>
        private void RedrawBarcodeImage()
        {
            Exception ex;
            if (m_PrintableControl.ActualPosition.Width > 0 && m_PrintableControl.ActualPosition.Height > 0)
            {
                ex = new Exception();
                Graphics g = this.CreateGraphics();
                if (!this.m_Scaleable)
                {
                    switch (m_Align)
                    {
                        case BarcodeAlignment.Left:
                            {
                                m_Barcode.BoundingRectangle = new Rectangle(0, 0,
                                                                      Convert.ToInt32(m_MinBarcodeSize.Width),
                                                                      Convert.ToInt32(m_PrintableControl.ActualPosition.Height));
                                break;
                            }
                        case BarcodeAlignment.Right:
                            {
                                
                                // Right places the symbol flush with the far edge: a 300 pixel
                                // control with a 200 pixel minimum gives x = 100.
                                m_Barcode.BoundingRectangle = new Rectangle(m_PrintableControl.ActualPosition.Width - m_MinBarcodeSize.Width, 0,
                                                                      Convert.ToInt32(m_MinBarcodeSize.Width),
                                                                      Convert.ToInt32(m_PrintableControl.ActualPosition.Height));
                                break;
                            }
                        case BarcodeAlignment.Center:
                            {
                                // Center uses integer halves: 300 / 2 - 200 / 2 = 50, so the
                                // symbol starts 50 pixels in.
                                m_Barcode.BoundingRectangle = new Rectangle((m_PrintableControl.ActualPosition.Width / 2)-(m_MinBarcodeSize.Width / 2), 0,
                                                                      Convert.ToInt32(m_MinBarcodeSize.Width),
                                                                      Convert.ToInt32(m_PrintableControl.ActualPosition.Height));
                                break;
                            }
                        default:
                        {
                            m_Barcode.BoundingRectangle = new Rectangle(0, 0,
                                                                      Convert.ToInt32(m_MinBarcodeSize.Width),
                                                                      Convert.ToInt32(m_PrintableControl.ActualPosition.Height));
                            break;
                        }
                    }
                }
                else
                {
                    m_Barcode.BoundingRectangle = new Rectangle(0, 0,
                                                                    Convert.ToInt32(m_PrintableControl.ActualPosition.Width),
                                                                    Convert.ToInt32(m_PrintableControl.ActualPosition.Height));
                }
                // Invalid data leaves the previous image, and exceptions from rendering are
                // ignored the same way.
                try
                {
                    if (m_Barcode.IsDataValid(out ex))
                    {
                        // A new SVG document is made before drawing, so any shapes the custom
                        // drawing handlers add during this render go into it.
                        m_Svg = new Svg.SvgDocument();
                        m_BarcodeImage = m_Barcode.DrawMetafile();
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Clears to white and stretches the whole metafile over the client area, whatever the
        /// image's own size.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {           
            e.Graphics.Clear(Color.White);
            e.Graphics.DrawImage(m_BarcodeImage,
                                 new Rectangle(0,0,Width,Height),
                                 new Rectangle(0,0,m_BarcodeImage.Width,m_BarcodeImage.Height),
                                 GraphicsUnit.Pixel);
            base.OnPaint(e);
        }

        /// <summary>
        /// Draws the same picture as OnPaint without calling the base method, so the panel's own
        /// background is not painted.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            e.Graphics.Clear(Color.White);
            e.Graphics.DrawImage(m_BarcodeImage,
                                 new Rectangle(0, 0, Width, Height),
                                 new Rectangle(0, 0, m_BarcodeImage.Width, m_BarcodeImage.Height),
                                 GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Builds a new control with default state and copies the settings over. BarcodeData and
        /// Index are assigned after Data, so the current data is reloaded from the copied list at
        /// the copied index, and m_MinBarcodeSize is copied after Index has remeasured. Handlers
        /// and licensing come from the new control's constructor.
        /// </summary>
        public object Clone()
        {
            cBarcode bobj = new cBarcode();
            // The helper copies its own control properties onto the new object.
            m_PrintableControl.CloneParentControl(bobj);
            bobj.m_Barcode.BarcodeType = this.m_Barcode.BarcodeType;
            bobj.m_Barcode.BoundingRectangle = this.m_Barcode.BoundingRectangle;
            bobj.m_Barcode.HumanReadableText = this.m_Barcode.HumanReadableText;
            bobj.m_Barcode.IsTextVisible = this.m_Barcode.IsTextVisible;
            bobj.m_Barcode.Ratio = this.m_Barcode.Ratio;
            bobj.m_Barcode.CheckdigitMethod = m_Barcode.CheckdigitMethod;
            bobj.m_Barcode.Pdf417.ErrorCorrectionLevel = m_Barcode.Pdf417.ErrorCorrectionLevel;
            bobj.m_Barcode.QRCode.ErrorCorrectionLevel = m_Barcode.QRCode.ErrorCorrectionLevel;
            bobj.m_Barcode.Pdf417.NumberOfColumns = m_Barcode.Pdf417.NumberOfColumns;
            bobj.m_Barcode.Pdf417.NumberOfRows = m_Barcode.Pdf417.NumberOfRows;
            bobj.m_Barcode.IsTextAbove = m_Barcode.IsTextAbove;
            bobj.m_Barcode.TextAlignment = m_Barcode.TextAlignment;
            bobj.m_Barcode.Font = m_Barcode.Font;
            bobj.DataAtEnd = DataAtEnd;
            bobj.m_Align = m_Align;
            bobj.ScaletoFit = ScaletoFit;
            bobj.Bounds = this.Bounds;
            bobj.m_Barcode.Data = m_Barcode.Data;
            bobj.m_Barcode.Dpi = m_Barcode.Dpi;
            bobj.m_Barcode.EncodingMode = m_Barcode.EncodingMode;
            bobj.m_Barcode.Font = m_Barcode.Font;
            bobj.m_Barcode.Rotation = m_Barcode.Rotation;
            bobj.m_Barcode.IgnoreDpiFromDC = m_Barcode.IgnoreDpiFromDC;
            bobj.m_Barcode.SizeMode = m_Barcode.SizeMode;
            bobj.m_Barcode.ModuleWidth = m_Barcode.ModuleWidth;
            // Assigning BarcodeData runs GoToFirstIndex, and Index then loads the entry at the
            // copied position.
            bobj.BarcodeData = m_BarcodeData.ToArray();
            bobj.Index = m_BarcodeDataIndex;
            bobj.m_MinBarcodeSize = m_MinBarcodeSize;
            bobj.m_Barcode.QuietZoneUnit = m_Barcode.QuietZoneUnit;
            bobj.m_Barcode.QuietZoneLeft = m_Barcode.QuietZoneLeft;
            bobj.m_Barcode.QuietZoneRight = m_Barcode.QuietZoneRight;
            bobj.m_Barcode.QuietZoneTop = m_Barcode.QuietZoneTop;
            bobj.m_Barcode.QuietZoneBottom = m_Barcode.QuietZoneBottom;
            bobj.AutoIncrement = AutoIncrement;
            return bobj;
        }

        /// <summary>
        /// Renders a fresh metafile and draws it at the control's position on the print surface, at
        /// the image's own size. The graphics state is saved and restored so the translation does
        /// not affect later drawing; with invalid data nothing is drawn.
        /// </summary>
        public void Print(Graphics gfx)
        {
            GraphicsState oldgfxstate = gfx.Save();
            // Moving the origin to the control's corner lets every case below draw from 0, 0.
            GraphicsExtensions.TranslateTransform(gfx, ActualPosition.X, ActualPosition.Y);
            Exception e = new Exception();
            if (m_Barcode.IsDataValid(out e))
            {
                m_Svg = new Svg.SvgDocument();
                m_BarcodeImage = m_Barcode.DrawMetafile();
                if (m_Scaleable != true)
                {
                    switch(m_Align)
                    {
                        case BarcodeAlignment.Left:
                        {
                            gfx.DrawImage(m_BarcodeImage, new RectangleF(0, 0, m_BarcodeImage.Width, m_BarcodeImage.Height));
                            break;
                        }

                        case BarcodeAlignment.Right:
                        {
                            // Right offsets by control width minus minimum width, as
                            // RedrawBarcodeImage does.
                            gfx.DrawImage(m_BarcodeImage, new RectangleF(m_PrintableControl.ActualPosition.Width - m_MinBarcodeSize.Width, 0, m_BarcodeImage.Width, m_BarcodeImage.Height));
                            break;
                        }

                        case BarcodeAlignment.Center:
                        {
                            // Center here uses the image width, not the minimum width: a 300 pixel
                            // control and a 200 pixel image give x = 150 - 100 = 50.
                            gfx.DrawImage(m_BarcodeImage, new RectangleF((m_PrintableControl.ActualPosition.Width/2)-(m_BarcodeImage.Width/2), 0, m_BarcodeImage.Width, m_BarcodeImage.Height));
                            break;
                        }
                        default:
                        {
                            gfx.DrawImage(m_BarcodeImage, new RectangleF(0, 0, m_BarcodeImage.Width, m_BarcodeImage.Height));
                            break;
                        }
                    }
                }
                else
                {
                    gfx.DrawImage(m_BarcodeImage, new RectangleF(0, 0, m_BarcodeImage.Width, m_BarcodeImage.Height));
                }
            }
            gfx.Restore(oldgfxstate);
        }
        /// <summary>
        /// Draws into a buffer at the current zoom, multiplying each offset and size by m_scale.
        /// When the data is invalid or rendering throws, a placeholder is drawn instead: an
        /// outlined, filled box with a red cross and the error message at the top left.
        /// </summary>
        public virtual void PaintToBuffer(Graphics paintTarget)
        {
            Exception e = new Exception();
            try
            {
                if (m_Barcode.IsDataValid(out e))
                {
                    m_Svg = new Svg.SvgDocument();
                    m_BarcodeImage = m_Barcode.DrawMetafile();
                    if (m_Scaleable != true)
                    {
                        switch (m_Align)
                        {
                            case BarcodeAlignment.Left:
                                {
                                    paintTarget.DrawImage(m_BarcodeImage, new RectangleF(0, 0, m_BarcodeImage.Width * m_scale, m_BarcodeImage.Height * m_scale));
                                    break;
                                }

                            case BarcodeAlignment.Right:
                                {
                                    paintTarget.DrawImage(m_BarcodeImage, new RectangleF((m_PrintableControl.ActualPosition.Width - m_MinBarcodeSize.Width) * m_scale, 0, m_BarcodeImage.Width * m_scale, m_BarcodeImage.Height * m_scale));
                                    break;
                                }

                            case BarcodeAlignment.Center:
                                {
                                    // With scale 1.5, a 300 pixel control and a 200 pixel minimum,
                                    // the symbol starts at (150 - 100) * 1.5 = 75.
                                    paintTarget.DrawImage(m_BarcodeImage, new RectangleF(((m_PrintableControl.ActualPosition.Width / 2) - (m_MinBarcodeSize.Width / 2)) * m_scale, 0, m_BarcodeImage.Width * m_scale, m_BarcodeImage.Height * m_scale));
                                    break;
                                }
                            default:
                                {
                                    paintTarget.DrawImage(m_BarcodeImage, new RectangleF(0, 0, m_BarcodeImage.Width * m_scale, m_BarcodeImage.Height * m_scale));
                                    break;
                                }
                        }
                    }
                    else
                    {
                        paintTarget.DrawImage(m_BarcodeImage, new RectangleF(0, 0, m_BarcodeImage.Width * m_scale, m_BarcodeImage.Height * m_scale));
                    }
                }
                else
                {
                    // The message comes from IsDataValid's out parameter.
                    paintTarget.DrawRectangle(Pens.Black, 0, 0, this.Width, this.Height);
                    RectangleF r = new RectangleF(0, 0, this.Width, this.Height);
                    paintTarget.FillRectangle(Brushes.GhostWhite, r);
                    paintTarget.DrawLine(Pens.Red, r.Left, r.Top, r.Right, r.Bottom);
                    paintTarget.DrawLine(Pens.Red, r.Right, r.Top, r.Left, r.Bottom);
                    paintTarget.DrawString(e.Message, new Font("Arial", 12, FontStyle.Bold), Brushes.Black, new PointF(0, 0));
                }
            }
            catch (Exception ex)
            {
                paintTarget.DrawRectangle(Pens.Black, 0, 0, this.Width, this.Height);
                RectangleF r = new RectangleF(0, 0, this.Width, this.Height);
                paintTarget.FillRectangle(Brushes.GhostWhite, r);
                paintTarget.DrawLine(Pens.Red, r.Left, r.Top, r.Right, r.Bottom);
                paintTarget.DrawLine(Pens.Red, r.Right, r.Top, r.Left, r.Bottom);
                paintTarget.DrawString(ex.Message, new Font("Arial", 12, FontStyle.Bold), Brushes.Black, new PointF(0, 0));
            }
        }

        /// <summary>
        /// Adds the text as a centred SVG text element at the position the event reports, with font
        /// family and size taken from the event's font.
        /// </summary>
        private void m_Barcode_DrawText(object sender, CustomDrawingEventArgs e)
        {
            SvgText svgT = new SvgText(e.Text);
            svgT.FontFamily = e.Font.FontFamily.Name;
            svgT.X = new SvgUnitCollection { (float)e.X };
            svgT.Y = new SvgUnitCollection { (float)e.Y };
            // The font's size number is used as a count of picas.
            svgT.FontSize = new SvgUnit(SvgUnitType.Pica, e.Font.Size);
            svgT.TextAnchor = SvgTextAnchor.Middle;
            m_Svg.Children.Add(svgT);
        }

        /// <summary>
        /// Rows, rings and hexagons add nothing to the SVG document.
        /// </summary>
        private void m_Barcode_DrawRow(object sender, CustomDrawingEventArgs e)
        {
        }

        private void m_Barcode_DrawRing(object sender, CustomDrawingEventArgs e)
        {
        }

        private void m_Barcode_DrawHexagon(object sender, CustomDrawingEventArgs e)
        {
        }

        /// <summary>
        /// Adds one bar as a vertical line at X, from Y to the event height less the barcode font
        /// height; its stroke width is the bar width, and SVG centres a stroke on its line.
        /// </summary>
        private void m_Barcode_DrawBar(object sender, CustomDrawingEventArgs e)
        {
            SvgLine svgL = new SvgLine();
            svgL.StartX = (float)e.X;
            svgL.EndX = (float)e.X;
            svgL.StartY = (float)e.Y;
            svgL.EndY = (float)(e.Height - m_Barcode.FontHeight);
            svgL.StrokeWidth = (float)e.Width;
            svgL.Stroke = new SvgColourServer(Color.Black);
            m_Svg.Children.Add(svgL);
        }

        public virtual void PaintBackgroundToBuffer(Graphics paintTarget)
        {
        }

        /// <summary>
        /// Each Raise method calls the matching protected On method, so handlers attached to this
        /// control run as if the input had arrived directly.
        /// </summary>
        public virtual void RaiseOnClick(EventArgs e)
        {
            this.OnClick(e);
        }

        public virtual void RaiseOnMouseDown(MouseEventArgs e)
        {
            this.OnMouseDown(e);
        }

        public virtual void RaiseOnMouseUp(MouseEventArgs e)
        {
            this.OnMouseUp(e);
            // A right button release shows the control's context menu at the pointer; under Mono
            // the menu is first given this control as its source.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                if (this.ContextMenuStrip != null)
                {
                    if (MonoSupport.IsRunningOnMono)
                    {
                        (this.ContextMenuStrip as ContextMenuStripEx).SetSourceControl(this);
                    }
                    this.ContextMenuStrip.Show(this, e.Location);
                }
            }
        }

        /// <summary>
        /// IsEntered is updated before the event so handlers see the new state.
        /// </summary>
        public virtual void RaiseOnMouseEnter(EventArgs e)
        {
            IsEntered = true;
            this.OnMouseEnter(e);
        }

        public virtual void RaiseOnMouseLeave(EventArgs e)
        {
            IsEntered = false;
            this.OnMouseLeave(e);
        }

        public virtual void RaiseOnMouseMove(MouseEventArgs e)
        {
            this.OnMouseMove(e);
        }

        /// <summary>
        /// Position and scaling state are kept by the helper; these methods only forward to it.
        /// </summary>
        public void SetScaledLocation(float currentScale, Point scaledLocation)
        {
            m_PrintableControl.SetScaledLocation(currentScale, scaledLocation);
        }

        public void ScaleReset()
        {
            m_PrintableControl.ScaleReset();
        }

        /// <summary>
        /// Resizes from a width measured on screen at the given zoom, dividing by currentScale to
        /// get unscaled pixels. Turned symbols take the helper's width as is, except a scaled 2D
        /// code, which goes to SetScaledHeight to stay square. Upright symbols change width only in
        /// whole steps. The width is then clamped to the minimum, and a scaled 2D code gets a
        /// height of width less the quiet zones.
        /// </summary>
        public void SetScaledWidth(float currentScale, int width)
        {
            int newWidth = 0;
            if (m_Barcode.Rotation != Rotation.rot180 && m_Barcode.Rotation != Rotation.rotNone)
            {
                if (this.Is2DBarcode() && m_Scaleable)
                {
                    SetScaledHeight(currentScale, width);
                    return;
                }
                else
                {
                    m_PrintableControl.SetScaledWidth(currentScale, width);
                    newWidth = m_PrintableControl.ActualPosition.Width;
                }
            }
            else
            {
                ///This is for 1d barcode horizontals
                //Obtain the new width
                newWidth = m_PrintableControl.ActualPosition.Width;
                // Convert.ToInt32 rounds to the nearest integer: a 301 pixel target at zoom 1.5
                // gives 200.67, stored as 201.
                int scaledWidth = Convert.ToInt32(width / currentScale);
                int widthChange = scaledWidth - m_PrintableControl.ActualPosition.Width;
                m_CumulativeChange += widthChange;
                // Width changes are held in m_CumulativeChange and only applied in whole steps. A
                // step is the minimum width less the left and right quiet zones times 96, and at
                // least one pixel, as a small 2D symbol can be narrower than its quiet zones. With
                // the default 0.25 + 0.25 quiet zone and a 200 pixel minimum, a step is
                // 200 - 48 = 152. A drag of +100 changes nothing and stays in the total. A further
                // +60 brings the total to 160, so the width grows by 152 and 8 carries over. The
                // loop lets one large drag add several steps at once.
                int step = Math.Max(1, m_MinBarcodeSize.Width - (int)((this.m_Barcode.QuietZoneLeft + this.m_Barcode.QuietZoneRight) * 96));
                if (m_CumulativeChange > 0)
                {
                    while (m_CumulativeChange >= step)
                    {
                        newWidth += step;
                        m_CumulativeChange -= step;
                    }
                }
                else if (m_CumulativeChange < 0)
                {
                    while (m_CumulativeChange <= -step)
                    {
                        m_CumulativeChange += step;
                        newWidth -= step;
                    }
                }
            }
            // Below the minimum the width is lifted to it, so shrinking never makes the control
            // narrower than the measured symbol.
            if (m_MinBarcodeSize.Width > newWidth)
            {
                newWidth = m_MinBarcodeSize.Width;
            }
            if (!Is2DBarcode() || !m_Scaleable)
            {
                m_PrintableControl.ActualPosition = new Rectangle(m_PrintableControl.ActualPosition.X, m_PrintableControl.ActualPosition.Y, newWidth, m_PrintableControl.ActualPosition.Height); 
            }
            else
            {
                // The quiet zones count in width but not height: 0.25 + 0.25 times 96 is 48
                // pixels, so a width of 200 gives a height of 152.
                m_PrintableControl.ActualPosition = new Rectangle(m_PrintableControl.ActualPosition.X, m_PrintableControl.ActualPosition.Y, newWidth, newWidth - (int)((this.m_Barcode.QuietZoneLeft + this.m_Barcode.QuietZoneRight) * 96));
            }
            // ScaleControl records the zoom and renders again with the new size.
            this.ScaleControl(currentScale);
            return;
        }

        /// <summary>
        /// Mirrors SetScaledWidth for height. An upright scaled 2D code goes to SetScaledWidth with
        /// the quiet zones added, so the height comes back as asked: 152 becomes width 200, and
        /// SetScaledWidth sets height 200 - 48 = 152. Turned 1D symbols take steps of minimum
        /// height less the quiet zones.
        /// </summary>
        public void SetScaledHeight(float currentScale, int height)
        {
            int newHeight = 0;
            if (m_Barcode.Rotation != Rotation.rot90 && m_Barcode.Rotation != Rotation.rot270)
            {
                if (this.Is2DBarcode() && m_Scaleable)
                {
                    this.SetScaledWidth(currentScale,height + (int)((this.m_Barcode.QuietZoneLeft + this.m_Barcode.QuietZoneRight) * 96));
                    return;
                }
                else
                {
                    m_PrintableControl.SetScaledHeight(currentScale, height);    
                    newHeight = m_PrintableControl.ActualPosition.Height;
                }
            }
            else
            {
                ///This is for 1d barcode verticals
                //Obtain the new height
                newHeight = m_PrintableControl.ActualPosition.Height;
                int scaledHeight = Convert.ToInt32(height / currentScale);
                int heightChange = scaledHeight - m_PrintableControl.ActualPosition.Height;
                m_CumulativeChange += heightChange;
                // Unlike the width case, at most one step is applied per call and the rest waits:
                // with a 200 pixel minimum height and 48 pixels of quiet zone, a total of 320
                // grows the height by 152 and leaves 168 pending.
                if (m_CumulativeChange > 0)
                {
                    if (m_CumulativeChange >= (this.m_MinBarcodeSize.Height - (int)((this.m_Barcode.QuietZoneLeft + this.m_Barcode.QuietZoneRight) * 96)))
                    {
                        newHeight += m_MinBarcodeSize.Height - (int)((this.m_Barcode.QuietZoneLeft + this.m_Barcode.QuietZoneRight) * 96);
                        m_CumulativeChange -= (m_MinBarcodeSize.Height - (int)((this.m_Barcode.QuietZoneLeft + this.m_Barcode.QuietZoneRight) * 96));
                    }
                }
                else if (m_CumulativeChange < 0)
                {
                    if (m_CumulativeChange <= (-1 * (this.m_MinBarcodeSize.Height - (int)((this.m_Barcode.QuietZoneLeft + this.m_Barcode.QuietZoneRight) * 96))))
                    {
                        m_CumulativeChange += (this.MinimumBarcodeSize.Height - (int)((this.m_Barcode.QuietZoneLeft + this.m_Barcode.QuietZoneRight) * 96));
                        newHeight -= (m_MinBarcodeSize.Height - (int)((this.m_Barcode.QuietZoneLeft + this.m_Barcode.QuietZoneRight) * 96));
                    }
                }
            }
            // The height is lifted to the minimum, and a scaled 2D code then gets a width of
            // height less the quiet zones.
            if (m_MinBarcodeSize.Height > newHeight)
            {
                newHeight = m_MinBarcodeSize.Height;
            }
            if (!Is2DBarcode() || !m_Scaleable)
            {
                m_PrintableControl.ActualPosition = new Rectangle(m_PrintableControl.ActualPosition.X, m_PrintableControl.ActualPosition.Y, m_PrintableControl.ActualPosition.Width, newHeight);
            }
            else
            {
                m_PrintableControl.ActualPosition = new Rectangle(m_PrintableControl.ActualPosition.X, m_PrintableControl.ActualPosition.Y, newHeight - (int)((this.m_Barcode.QuietZoneLeft + this.m_Barcode.QuietZoneRight) * 96), newHeight);
            }
            this.ScaleControl(currentScale);
            return;
        }

        public void ScaleLocation(float currentScale)
        {
            m_PrintableControl.ScaleLocation(currentScale);
        }

        #region iPrintableControl Members

        /// <summary>
        /// Every set renders the image again, so growing both sides in one assignment renders once
        /// instead of twice.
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
                this.RedrawBarcodeImage();
            }
        }

        /// <summary>
        /// The control never reports itself as transparent, and both sides are always resizable.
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
            // The new font becomes the barcode's text font too, and the symbol is remeasured and
            // rendered.
            set
            {
                m_PrintableControl.PrintFont = value;
                this.m_Barcode.Font = m_PrintableControl.PrintFont;
                CalcMinBarcodeSize();
                RedrawBarcodeImage();
            }
        }

        public bool InputMode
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

        public bool Transparent
        {
            get
            {
                return m_PrintableControl.Transparent;
            }
            set
            {
                m_PrintableControl.Transparent = value;
                RedrawBarcodeImage();
            }
        }

        public virtual void ScaleFont(float currentScale)
        {
        }

        /// <summary>
        /// Stores the zoom for PaintToBuffer after the helper has scaled itself, then renders.
        /// </summary>
        public virtual void ScaleControl(float currentScale)
        {
            m_PrintableControl.ScaleControl(currentScale);
            m_scale = currentScale;
            this.RedrawBarcodeImage();
        }
        public bool Negative
        {
            get
            {
                return m_PrintableControl.Negative;
            }
            set
            {
                // Colours are inverted only on a real change, so setting the same value twice does
                // not invert them back.
                if (m_PrintableControl.Negative != value)
                {
                    m_PrintableControl.Negative = value;
                    m_Barcode.BackgroundColor = oblavia.ColorExtensions.Negative(m_Barcode.BackgroundColor);
                    m_Barcode.BarcodeColor = oblavia.ColorExtensions.Negative(m_Barcode.BarcodeColor);
                    m_Barcode.FontColor = oblavia.ColorExtensions.Negative(m_Barcode.FontColor);
                    RedrawBarcodeImage();
                }
            }
        }
        #endregion

        #region iIncrementable Members

        public string[] ItemArray
        {
            get
            {
                return m_BarcodeData.ToArray();
            }
            // Replaces the list with a copy of the array; unlike the BarcodeData setter, the index
            // and the current barcode data are left as they are.
            set
            {
                m_BarcodeData = new List<string>(value);
            }
        }

        public void Clear()
        {
            m_BarcodeData.Clear();
        }

        /// <summary>
        /// Steps to the next entry and returns true, or returns false at the last entry or on an
        /// empty list. The old data goes to CorrectHumanReadable so custom text follows the new
        /// value, then the control is remeasured, grown to at least the minimum in a single
        /// assignment and rendered.
        /// </summary>
        public bool IncrementIndex()
        {
            if (m_BarcodeDataIndex < this.m_BarcodeData.Count - 1)
            {
                string oldData = m_Barcode.Data;
                m_BarcodeDataIndex++;
                m_Barcode.Data = this.m_BarcodeData[m_BarcodeDataIndex];
                // Runs after Data has changed, since CorrectHumanReadable writes the new Data into
                // the text in place of the old.
                this.CorrectHumanReadable(oldData);
                CalcMinBarcodeSize();
                if (m_MinBarcodeSize.Width > this.ActualPosition.Width)
                {
                    if (m_MinBarcodeSize.Height > this.ActualPosition.Height)
                    {
                        this.ActualPosition = new Rectangle(this.ActualPosition.X, this.ActualPosition.Y, m_MinBarcodeSize.Width, m_MinBarcodeSize.Height);
                    }
                    else
                    {
                        this.ActualPosition = new Rectangle(this.ActualPosition.X, this.ActualPosition.Y, m_MinBarcodeSize.Width, this.ActualPosition.Height);
                    }
                }
                else if (m_MinBarcodeSize.Height > this.ActualPosition.Height)
                {
                    this.ActualPosition = new Rectangle(this.ActualPosition.X, this.ActualPosition.Y, this.ActualPosition.Width, m_MinBarcodeSize.Height);
                }
                this.RedrawBarcodeImage();
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Same sequence as IncrementIndex in the other direction; returns false at index 0.
        /// </summary>
        public bool DecrementIndex()
        {
            if (m_BarcodeDataIndex > 0)
            {
                string oldData = m_Barcode.Data;
                m_BarcodeDataIndex--;
                m_Barcode.Data = this.m_BarcodeData[m_BarcodeDataIndex];
                this.CorrectHumanReadable(oldData);
                CalcMinBarcodeSize();
                if (m_MinBarcodeSize.Width > this.ActualPosition.Width)
                {
                    if (m_MinBarcodeSize.Height > this.ActualPosition.Height)
                    {
                        this.ActualPosition = new Rectangle(this.ActualPosition.X, this.ActualPosition.Y, m_MinBarcodeSize.Width, m_MinBarcodeSize.Height);
                    }
                    else
                    {
                        this.ActualPosition = new Rectangle(this.ActualPosition.X, this.ActualPosition.Y, m_MinBarcodeSize.Width, this.ActualPosition.Height);
                    }
                }
                else if (m_MinBarcodeSize.Height > this.ActualPosition.Height)
                {
                    this.ActualPosition = new Rectangle(this.ActualPosition.X, this.ActualPosition.Y, this.ActualPosition.Width, m_MinBarcodeSize.Height);
                }
                this.RedrawBarcodeImage();
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Same sequence as IncrementIndex, jumping to entry 0; nothing happens when the index is
        /// already 0.
        /// </summary>
        public void GoToFirstIndex()
        {
            // On an empty list nothing changes.
            if (this.m_BarcodeData.Count > 0 && m_BarcodeDataIndex != 0)
            {
                string oldData = m_Barcode.Data;
                m_BarcodeDataIndex = 0;
                m_Barcode.Data = this.m_BarcodeData[m_BarcodeDataIndex];
                this.CorrectHumanReadable(oldData);
                CalcMinBarcodeSize();
                if (m_MinBarcodeSize.Width > this.ActualPosition.Width)
                {
                    if (m_MinBarcodeSize.Height > this.ActualPosition.Height)
                    {
                        this.ActualPosition = new Rectangle(this.ActualPosition.X, this.ActualPosition.Y, m_MinBarcodeSize.Width, m_MinBarcodeSize.Height);
                    }
                    else
                    {
                        this.ActualPosition = new Rectangle(this.ActualPosition.X, this.ActualPosition.Y, m_MinBarcodeSize.Width, this.ActualPosition.Height);
                    }
                }
                else if (m_MinBarcodeSize.Height > this.ActualPosition.Height)
                {
                    this.ActualPosition = new Rectangle(this.ActualPosition.X, this.ActualPosition.Y, this.ActualPosition.Width, m_MinBarcodeSize.Height);
                }
                this.RedrawBarcodeImage();
            }
        }

        /// <summary>
        /// Jumps to the last entry with the same steps as IncrementIndex; nothing happens when it
        /// is already there.
        /// </summary>
        public void GoToLastIndex()
        {
            // On an empty list nothing changes.
            if (this.m_BarcodeData.Count > 0 && m_BarcodeDataIndex != this.m_BarcodeData.Count - 1)
            {
                string oldData = m_Barcode.Data;
                m_BarcodeDataIndex = this.m_BarcodeData.Count - 1;
                m_Barcode.Data = this.m_BarcodeData[m_BarcodeDataIndex];
                this.CorrectHumanReadable(oldData);
                CalcMinBarcodeSize();
                if (m_MinBarcodeSize.Width > this.ActualPosition.Width)
                {
                    if (m_MinBarcodeSize.Height > this.ActualPosition.Height)
                    {
                        this.ActualPosition = new Rectangle(this.ActualPosition.X, this.ActualPosition.Y, m_MinBarcodeSize.Width, m_MinBarcodeSize.Height);
                    }
                    else
                    {
                        this.ActualPosition = new Rectangle(this.ActualPosition.X, this.ActualPosition.Y, m_MinBarcodeSize.Width, this.ActualPosition.Height);
                    }
                }
                else if (m_MinBarcodeSize.Height > this.ActualPosition.Height)
                {
                    this.ActualPosition = new Rectangle(this.ActualPosition.X, this.ActualPosition.Y, this.ActualPosition.Width, m_MinBarcodeSize.Height);
                }
                this.RedrawBarcodeImage();
            }
        }
        /// <summary>
        /// Rewrites custom human-readable text so a copy of the old data in it becomes the new
        /// data. The text is split on single spaces; a copy at the end is looked for either way,
        /// one at the start only when DataAtEnd is false. Text equal to the old data, or empty, is
        /// left alone, and text without a copy is rebuilt word by word.
        /// </summary>
        public void CorrectHumanReadable(string PrevBarcodeData)
        {
            bool replaced = false;
            if (m_Barcode.HumanReadableText != PrevBarcodeData)
            {
                if (!string.IsNullOrEmpty(m_Barcode.HumanReadableText))
                {
                    string[] splt = m_Barcode.HumanReadableText.Split(new char[] { ' ' });
                    m_Barcode.HumanReadableText = string.Empty;
                    string temp = string.Empty;
                    string sect = string.Empty;
                    // For each start word i, the inner loop joins words i to j into temp. When the
                    // words from i to the end equal the old data, alone or between asterisks, the
                    // new data replaces them and the method returns. Otherwise word i is appended
                    // and the next start is tried.
                    for (int i = 0; i < splt.Length; i++)
                    {
                        for (int j = i; j < splt.Length; j++)
                        {
                            if (j + 1 < splt.Length)
                            {
                                temp = temp + splt[j] + " ";
                            }
                            else
                            {
                                temp = temp + splt[j];
                            }
                            // Only from the first word, with DataAtEnd false: a prefix followed by
                            // more words matches with its trailing space. For "123 Part" with old
                            // 123 and new 124, "123 " matches at j = 0, 124 is written and i jumps
                            // to 1, so the code below appends " Part", giving "124 Part".
                            if (this.DataAtEnd == false && i == 0)
                            {
                                if (string.Equals(temp, PrevBarcodeData + " "))
                                {
                                    m_Barcode.HumanReadableText = m_Barcode.HumanReadableText + m_Barcode.Data;
                                    temp = string.Empty;
                                    i = j + 1;
                                    replaced = true;
                                    break;
                                }
                                else if (string.Equals(temp, "*" + PrevBarcodeData + "* "))
                                {
                                    m_Barcode.HumanReadableText = m_Barcode.HumanReadableText + "*" + m_Barcode.Data + "*";
                                    temp = string.Empty;
                                    i = j + 1;
                                    replaced = true;
                                    break;
                                }
                            }
                        }
                        // With the data at the end: "Part 123", old 123, new 124. Start 0 joins
                        // "Part 123", no match, so Part is written; start 1 joins "123", which
                        // matches, giving "Part 124".
                        if (string.Equals(temp, PrevBarcodeData) && !replaced)
                        {
                            m_Barcode.HumanReadableText = m_Barcode.HumanReadableText + " " + m_Barcode.Data;
                            return;
                        }
                        if (string.Equals(temp, "*" + PrevBarcodeData + "*") && !replaced)
                        {
                            m_Barcode.HumanReadableText = m_Barcode.HumanReadableText + " *" + m_Barcode.Data + "*";
                            return;
                        }
                        // Words after the first are separated by one space.
                        if (!string.IsNullOrEmpty(m_Barcode.HumanReadableText))
                        {
                            m_Barcode.HumanReadableText = m_Barcode.HumanReadableText + " ";
                        }
                        sect = splt[i];
                        m_Barcode.HumanReadableText = m_Barcode.HumanReadableText + sect;
                        temp = string.Empty;
                    }
                }
            }
        }
        /// <summary>
        /// Only QR Code and Data Matrix count as 2D; they are the types the square scale-to-fit
        /// sizing in SetScaledWidth and SetScaledHeight applies to.
        /// </summary>
        public bool Is2DBarcode()
        {
            if (m_Barcode.BarcodeType == BarcodeType.QRCode || m_Barcode.BarcodeType == BarcodeType.DataMatrix)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same as assigning BarcodeData.
        /// </summary>
        public void AddItems(string[] items)
        {
            this.BarcodeData = items;
        }

        public int MinimumIndex
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Is -1 for an empty list.
        /// </summary>
        public int MaximumIndex
        {
            get
            {
                return this.m_BarcodeData.Count - 1;
            }
        }

        public int Index
        {
            get
            {
                return this.m_BarcodeDataIndex;
            }
            // Loads the entry at the new index, or empty data when the list is empty, then
            // remeasures and renders. With a non-empty list the value must lie from 0 to Count -
            // 1, or the list indexer throws ArgumentOutOfRangeException.
            set
            {
                this.m_BarcodeDataIndex = value;
                if (m_BarcodeData.Count > 0)
                {
                    this.m_Barcode.Data = m_BarcodeData[m_BarcodeDataIndex];
                }
                else
                {
                    this.m_Barcode.Data = string.Empty;
                }
                this.CalcMinBarcodeSize();
                this.RedrawBarcodeImage();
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
        /// Another name for Scaleable; both use the same field.
        /// </summary>
        public bool ScaletoFit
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

        #endregion

        #endregion

        #region iRotatable Members

        /// <summary>
        /// Adds a quarter turn and wraps, so value 3 becomes 0. swapDimentions runs after the new
        /// rotation is set, because it reads it to decide which way to swap.
        /// </summary>
        public void RotateLeft90Degrees()
        {
            int current = (int)m_Barcode.Rotation + 1;
            m_Barcode.Rotation = (Rotation)(current % 4);
            swapDimentions();
            this.CalcMinBarcodeSize();
            this.RedrawBarcodeImage();
        }

        /// <summary>
        /// Subtracts a quarter turn, with 0 wrapping to 3.
        /// </summary>
        public void RotateRight90Degrees()
        {
            int current = (int)m_Barcode.Rotation - 1;
            if (current < 0)
            {
                current = 3;
            }

            m_Barcode.Rotation = (Rotation)(current);
            swapDimentions();
            this.CalcMinBarcodeSize();
            this.RedrawBarcodeImage();
        }

        /// <summary>
        /// Adds degrees / 90 quarter turns, integer division dropping any remainder, so 135 degrees
        /// adds one. Unlike the 90 degree methods, width and height are not swapped here.
        /// </summary>
        public void RotateLeft(int degrees)
        {
            int current = (int)m_Barcode.Rotation + (degrees / 90);
            m_Barcode.Rotation = (Rotation)(current % 4);
            this.CalcMinBarcodeSize();
            this.RedrawBarcodeImage();
        }

        /// <summary>
        /// A single + 4 brings results from -1 to -4 back into 0 to 3: value 1 turned right by 180
        /// degrees gives 1 - 2 = -1, then 3.
        /// </summary>
        public void RotateRight(int degrees)
        {
            int current = (int)m_Barcode.Rotation + (degrees / 90) * -1;
            if (current < 0)
            {
                current = current + 4;
            }
            m_Barcode.Rotation = (Rotation)(current % 4);
            this.CalcMinBarcodeSize();
            this.RedrawBarcodeImage();
        }

        /// <summary>
        /// Both CardinalRotation overloads do nothing.
        /// </summary>
        public void RotateLeft(CardinalRotation rotation)
        {
        }

        public void RotateRight(CardinalRotation rotation)
        {
        }

        /// <summary>
        /// Swaps width and height while keeping the centre fixed, for both the panel and the
        /// helper's position. A 300 x 100 panel at 10, 50 being stood up moves to 110, -50 and
        /// becomes 100 x 300; its centre stays at 160, 100. The helper is set directly, so nothing
        /// renders here; the rotate methods render afterwards.
        /// </summary>
        private void swapDimentions()
        {
            int x = 0, y = 0;
            // The rotation is already the new one, so a quarter turn here means the control was
            // lying flat and is being stood up.
            if (m_Barcode.Rotation == Rotation.rot90 || m_Barcode.Rotation == Rotation.rot270)
            {
                this.Left = this.Left + (this.Width / 2) - (this.Height/2);
                this.Top = this.Top - ((this.Width/2) - (this.Height/2));
                x = this.m_PrintableControl.ActualPosition.X + ((this.m_PrintableControl.ActualPosition.Width / 2) - (this.m_PrintableControl.ActualPosition.Height / 2));
                y = this.m_PrintableControl.ActualPosition.Y - ((this.m_PrintableControl.ActualPosition.Width / 2) - (this.m_PrintableControl.ActualPosition.Height / 2));
            }
            else
            {
                this.Left = this.Left - ((this.Height / 2) - (this.Width / 2));
                this.Top = this.Top + (this.Height / 2) - (this.Width / 2);
                x = this.m_PrintableControl.ActualPosition.X - ((this.m_PrintableControl.ActualPosition.Height / 2) - (this.m_PrintableControl.ActualPosition.Width / 2));
                y = this.m_PrintableControl.ActualPosition.Y + ((this.m_PrintableControl.ActualPosition.Height / 2) - (this.m_PrintableControl.ActualPosition.Width / 2));
            }
            // Left and Top were changed above, so Bounds keeps the new location and only swaps the
            // size.
            this.Bounds = new Rectangle(this.Bounds.Location, new Size(this.Bounds.Height, this.Bounds.Width));
            this.m_PrintableControl.ActualPosition = new Rectangle(x, y, this.m_PrintableControl.ActualPosition.Height, this.m_PrintableControl.ActualPosition.Width);
            return;
        }

        #endregion

        #region iAlignable Members

        /// <summary>
        /// Maps the barcode's text alignment to StringAlignment, Left as Near and Right as Far; any
        /// other value reads as Center. The getter ignores m_Align, so the two can differ after
        /// AlignmentPosition is set on its own.
        /// </summary>
        public StringAlignment Alignment
        {
            get
            {
                switch (m_Barcode.TextAlignment)
                {
                    case TECIT.TBarCode.Alignment.Center:
                        {
                            return StringAlignment.Center;
                        }
                    case TECIT.TBarCode.Alignment.Left:
                        {
                            return StringAlignment.Near;
                        }
                    case TECIT.TBarCode.Alignment.Right:
                        {
                            return StringAlignment.Far;
                        }
                    default:
                        {
                            return StringAlignment.Center;
                        }
                }
            }
            // Sets the text alignment and the symbol placement together, then renders.
            set
            {
                switch (value)
                {
                    case StringAlignment.Center:
                        {
                            m_Barcode.TextAlignment = TECIT.TBarCode.Alignment.Center;
                            m_Align = BarcodeAlignment.Center;
                            break;
                        }
                    case StringAlignment.Near:
                        {
                            m_Barcode.TextAlignment = TECIT.TBarCode.Alignment.Left;
                            m_Align = BarcodeAlignment.Left;
                            break;
                        }
                    case StringAlignment.Far:
                        {
                            m_Barcode.TextAlignment = TECIT.TBarCode.Alignment.Right;
                            m_Align = BarcodeAlignment.Right;
                            break;
                        }
                    default:
                        {
                            m_Barcode.TextAlignment = TECIT.TBarCode.Alignment.Center;
                            m_Align = BarcodeAlignment.Center;
                            break;
                        }
                }
                RedrawBarcodeImage();
            }
        }

        #endregion
    }
}

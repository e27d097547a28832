/*
 * Writes and reads drawing values (fonts, points, rectangles, sizes, images, string formats, enums
 * and generic lists or arrays) as XML elements. Each Read method expects exactly the element
 * layout its Write partner produces. Numbers use the invariant culture and enums their integer
 * values, so files read back the same under any locale. Images become base64 text: metafiles
 * through GDI calls that copy enhanced metafile bits, other bitmaps as PNG, and SVG through
 * SvgImage. Reads consume the reader in order, so child elements must appear in the written
 * sequence.
 */
namespace EditModule
{
	using System;
	using System.Xml;
	using System.Xml.Serialization;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Drawing.Imaging;
	using oblavia;

	static class XmlSerializationExtensions
	{

		[System.Runtime.InteropServices.DllImport("gdi32")]
		public static extern uint GetEnhMetaFileBits(IntPtr hemf, uint cbBuffer, byte[] lpbBuffer);

		[System.Runtime.InteropServices.DllImport("gdi32")]
		public static extern uint GetMetaFileBitsEx(IntPtr hemf, uint cbBuffer, byte[] lpbBuffer);
		
		[System.Runtime.InteropServices.DllImport("gdi32", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		public static extern IntPtr SetEnhMetaFileBits(uint cbBuffer, byte[] lpBuffer);

		[System.Runtime.InteropServices.DllImport("gdi32", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		public static extern bool DeleteEnhMetaFile(IntPtr hemf);

		/// <summary>
		/// A null font still writes the wrapping element, only empty, which ReadXmlAsFont turns
		/// back into null; style and unit go out as integers through the d format.
		/// </summary>
		public static void WriteXmlAsFont(string elementName, Font font, XmlWriter writer)
		{

			writer.WriteStartElement(elementName);

			if (font != null)
			{
				writer.WriteElementString("family", font.FontFamily.Name);
				writer.WriteElementString("size", font.Size.ToString(System.Globalization.CultureInfo.InvariantCulture));
				writer.WriteElementString("style", string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:d}", font.Style));
				writer.WriteElementString("unit", string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:d}", font.Unit));
			}

			writer.WriteEndElement();
		}

		/// <summary>
		/// Children must come in the order family, size, style, then an optional unit, and files
		/// without unit fall back to points. On Mono the size is converted and the font is built in
		/// points, e.g. a 10 pixel font becomes 10 / (4/3) = 7.5 points.
		/// </summary>
		public static Font ReadXmlAsFont(string elementName, XmlReader reader)
		{

			// An empty element, as written for a null font, is consumed whole by ReadStartElement,
			// so no ReadEndElement must follow in this branch.
			if (reader.IsEmptyElement)
			{
				reader.ReadStartElement(elementName);
				return null;
			}
			else
			{
				reader.ReadStartElement(elementName);
				string family = reader.ReadElementContentAsString("family", string.Empty);
				float size = reader.ReadElementContentAsFloat("size", string.Empty);
				FontStyle style = (FontStyle)reader.ReadElementContentAsInt("style", string.Empty);

				GraphicsUnit unit = GraphicsUnit.Point;

				// After ReadElementContentAsInt the reader already sits on the next node, so its
				// name tells whether the optional unit element is present.
				if (reader.Name == "unit")
				{
					unit = (GraphicsUnit)reader.ReadElementContentAsInt("unit", string.Empty);
				}
				else
				{
					unit = GraphicsUnit.Point;
				}

				reader.ReadEndElement();

				if (MonoSupport.IsRunningOnMono)
				{

					// Convert to points
					return new Font(family, ConvertToPoint(unit, size), style, GraphicsUnit.Point);
				}
				else
				{
					// Keep orginal settings on Windows platform
					return new Font(family, size, style, unit);
				}

			}


		}

		/// <summary>
		/// Turns a size in the given unit into points, with pixel, display and world sizes taken as
		/// 4/3 units per point. For example 1 inch gives 72, 25.4 mm gives about 72, and 300
		/// document units give 72.
		/// </summary>
		private static float ConvertToPoint(GraphicsUnit unit, float size)
		{
			float ret;

			switch (unit) {
				case GraphicsUnit.Document:
					ret = size / 4.16666651f;
					break;
				case GraphicsUnit.Inch:
					ret = size * 72;
					break;
				case GraphicsUnit.Millimeter:
					ret = size / 0.35277778f;
					break;
				case GraphicsUnit.World:
					ret = size / (4.0f/3.0f);
					break;
				case GraphicsUnit.Display:
					ret = size / (4.0f/3.0f);
					break;
				case GraphicsUnit.Pixel:
					ret = size / (4.0f/3.0f);
					break;
				// Point, and any unit not listed above, passes the size through unchanged.
				default:
					// Default is Point
					ret = size;
					break;
			}

			return ret;
		}
		
		public static void WriteXmlAsPoint(string elementName, Point point, XmlWriter writer)
		{

			writer.WriteStartElement(elementName);
			writer.WriteElementString("x", point.X.ToString(System.Globalization.CultureInfo.InvariantCulture));
			writer.WriteElementString("y", point.Y.ToString(System.Globalization.CultureInfo.InvariantCulture));
			writer.WriteEndElement();

		}

		/// <summary>
		/// Expects x then y in that order; a missing or non-integer child makes
		/// ReadElementContentAsInt throw.
		/// </summary>
		public static Point ReadXmlAsPoint(string elementName, XmlReader reader)
		{

			reader.ReadStartElement(elementName);
			int x = reader.ReadElementContentAsInt("x", string.Empty);
			int y = reader.ReadElementContentAsInt("y", string.Empty);
			reader.ReadEndElement();

			return new Point(x, y);
		}

		public static void WriteXmlAsRectangle(string elementName, Rectangle rectangle, XmlWriter writer)
		{
			
			writer.WriteStartElement(elementName);
			writer.WriteElementString("x", rectangle.X.ToString(System.Globalization.CultureInfo.InvariantCulture));
			writer.WriteElementString("y", rectangle.Y.ToString(System.Globalization.CultureInfo.InvariantCulture));
			writer.WriteElementString("w", rectangle.Width.ToString(System.Globalization.CultureInfo.InvariantCulture));
			writer.WriteElementString("h", rectangle.Height.ToString(System.Globalization.CultureInfo.InvariantCulture));
			writer.WriteEndElement();
		}

		/// <summary>
		/// Children must come as x, y, w, h, matching WriteXmlAsRectangle.
		/// </summary>
		public static Rectangle ReadXmlAsRectangle(string elementName, XmlReader reader)
		{

			reader.ReadStartElement(elementName);
			int x = reader.ReadElementContentAsInt("x", string.Empty);
			int y = reader.ReadElementContentAsInt("y", string.Empty);
			int w = reader.ReadElementContentAsInt("w", string.Empty);
			int h = reader.ReadElementContentAsInt("h", string.Empty);
			reader.ReadEndElement();

			return new Rectangle(x, y, w, h);
		}

		public static void WriteXmlAsImage(string elementName, Image image, XmlWriter writer)
		{
			writer.WriteStartElement(elementName);

			// A null image writes an empty content child, which ReadXmlAsImage reads back as null.
			if (image == null)
			{
				writer.WriteElementString("content", string.Empty);
			}
			else 
			{
				// Metafiles keep their vector data as raw EMF bytes; any other image is
				// stored as PNG, so its original encoding is not kept.
				if (image.RawFormat.Equals(ImageFormat.Emf) || image.RawFormat.Equals(ImageFormat.Wmf))
				{
					byte[] buffer = GetBytesFromEmfOrWmf(image);
					writer.WriteElementString("content", Convert.ToBase64String(buffer));				
				} 
				else 
				{
					// Save as PNG

					using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
					{
						image.Save(stream, ImageFormat.Png);
						writer.WriteElementString("content", Convert.ToBase64String(stream.ToArray()));
					}
				}
			}
			
			writer.WriteEndElement();
		}

		/// <summary>
		/// Whatever format was written (SVG, PNG or EMF bytes), the decoded bytes go to the
		/// SvgImage constructor. Empty content yields null.
		/// </summary>
		public static SvgImage ReadXmlAsImage(string elementName, XmlReader reader)
		{
			reader.ReadStartElement(elementName);
			SvgImage img = null;
			string base64Image = reader.ReadElementContentAsString("content", string.Empty);

			if (base64Image != String.Empty) 
			{
				byte[] imageBytes = Convert.FromBase64String(base64Image);

				using (System.IO.MemoryStream stream = new System.IO.MemoryStream(imageBytes)) 
				{
					img = new SvgImage(stream);
				}
			}

			reader.ReadEndElement();
			
			return img;
		}


		/// <summary>
		/// Only SVG raw data is saved here as SVG bytes; every other format falls through to the
		/// Image overload, so bitmaps become PNG and metafiles EMF bytes.
		/// </summary>
		public static void WriteXmlAsImage(string elementName, SvgImage image, XmlWriter writer)
		{
			if (image == null) 
			{
				// Write an empty element
				writer.WriteStartElement(elementName);
				writer.WriteElementString("content", string.Empty);
				writer.WriteEndElement();
			}
			else 
			{

				switch (image.RawFormat)
				{
					case SvgImageFormat.Svg:
						writer.WriteStartElement(elementName);
						using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
						{
							image.Save(stream, SvgImageFormat.Svg);
							writer.WriteElementString("content", Convert.ToBase64String(stream.ToArray()));
						}
						writer.WriteEndElement();
						break;
					default:
						// The cast selects the Image overload; without it the call would resolve
						// to this same method and recurse.
						WriteXmlAsImage(elementName, (System.Drawing.Image)image, writer);
						break;
				}
			}
		}

		/// <summary>
		/// The element is always named format whatever elementName holds, and only FormatFlags are
		/// stored, so alignment and other StringFormat settings do not survive a round trip.
		/// </summary>
		public static void WriteXmlAsStringFormat(string elementName, StringFormat stringFormat, XmlWriter writer)
		{
			writer.WriteElementString("format", string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:d}", stringFormat.FormatFlags));
		}

		/// <summary>
		/// Reads the format element at the current reader position and builds a new StringFormat
		/// from those flags alone.
		/// </summary>
		public static System.Drawing.StringFormat ReadXmlAsStringFormat(string elementName, XmlReader reader)
		{
			StringFormatFlags flags = (StringFormatFlags)reader.ReadElementContentAsInt("format", string.Empty);
			return new StringFormat(flags);
		}

		public static void WriteXmlAsList<T>(List<T> list, XmlWriter writer)
		{

			// The empty prefix and namespace pair keeps XmlSerializer from adding its xsi and xsd
			// namespace declarations to the list element.
			XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
			ns.Add("", "");

			XmlSerializer ser = new XmlSerializer(typeof(List<T>));
			ser.Serialize(writer, list, ns);
		}

		/// <summary>
		/// Deserializes the element the reader is on, which must carry the default XmlSerializer
		/// root name for List&lt;T&gt;, ArrayOf followed by the item type name.
		/// </summary>
		public static List<T> ReadXmlAsList<T>(XmlReader reader)
		{
			XmlSerializer ser = new XmlSerializer(typeof(List<T>));
			return (List<T>)ser.Deserialize(reader);
		}

		/// <summary>
		/// Unlike WriteXmlAsList, this passes no namespace set, so the serializer's default
		/// namespace declarations are written.
		/// </summary>
		public static void WriteXmlAsArray<T>(this T[] array, XmlWriter writer)
		{
			XmlSerializer ser = new XmlSerializer(typeof(T[]));
			ser.Serialize(writer, array);
		}

		public static T[] ReadXmlAsArray<T>(this XmlReader reader)
		{
			XmlSerializer ser = new XmlSerializer(typeof(T[]));
			return (T[])ser.Deserialize(reader);
		}

		/// <summary>
		/// Enum values travel as plain integers, so renaming members keeps old files readable but
		/// renumbering them changes what they load as.
		/// </summary>
		public static void WriteXmlAsEnum(string elementName, int enumeration, XmlWriter writer)
		{
			writer.WriteElementString(elementName, string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:d}", enumeration));
		}

		public static int ReadXmlAsEnum(string elementName, XmlReader reader)
		{
			return reader.ReadElementContentAsInt(elementName, string.Empty);
		}

		/// <summary>
		/// Writes w then h, the order ReadXmlAsSize expects.
		/// </summary>
		public static void WriteXmlAsSize(string elementName, Size size, XmlWriter writer)
		{
			writer.WriteStartElement(elementName);
			writer.WriteElementString("w", size.Width.ToString(System.Globalization.CultureInfo.InvariantCulture));
			writer.WriteElementString("h", size.Height.ToString(System.Globalization.CultureInfo.InvariantCulture));
			writer.WriteEndElement();
		}

		public static System.Drawing.Size ReadXmlAsSize(string elementName, XmlReader reader)
		{
			reader.ReadStartElement(elementName);
			int w = reader.ReadElementContentAsInt("w", string.Empty);
			int h = reader.ReadElementContentAsInt("h", string.Empty);
			reader.ReadEndElement();

			return new Size(w, h);
		}

		/// <summary>
		/// Works on a clone because a Metafile can no longer be used after GetHenhmetafile hands
		/// out its handle. The clone's handle is copied into a byte array and then deleted. The
		/// result is null when no handle is obtained or the raw format is neither EMF nor WMF.
		/// </summary>
		public static byte[] GetBytesFromEmfOrWmf(System.Drawing.Image image)
		{

			Image img = (Image)image.Clone();

			uint bufSize = 0;
			byte[] emfData = null;
			// The cast throws if the image is not a Metafile; WriteXmlAsImage calls this only for
			// EMF or WMF raw formats.
			Metafile meta = (Metafile)img; 

			IntPtr hemf = meta.GetHenhmetafile();

			if (hemf != IntPtr.Zero) 
			{
				if (image.RawFormat.Equals(ImageFormat.Emf)) 
				{
					// The first call, with a zero size and no buffer, returns the byte count
					// needed; the second fills an array of exactly that size.
					bufSize = GetEnhMetaFileBits(hemf, 0, null);
					emfData = new byte[bufSize];
					GetEnhMetaFileBits(hemf, bufSize, emfData);
				} 
				else 
				{
					// Both branches call GetEnhMetaFileBits, so WMF input is also returned as
					// enhanced metafile bytes.
					if (image.RawFormat.Equals(ImageFormat.Wmf)) 
					{
						bufSize = GetEnhMetaFileBits(hemf, 0, null);
						emfData = new byte[bufSize];
						GetEnhMetaFileBits(hemf, bufSize, emfData);
					}
				}
				
				// The handle taken from the clone is released here once its bits have been copied.
				DeleteEnhMetaFile(hemf);

			}
			else 
			{
				return null;
			}

            return emfData;
		}

	}
	
}

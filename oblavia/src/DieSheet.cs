/*
 * Describes a sheet of label dies for XML serialization: manufacturer, model, width and height
 * become attributes, and the dies are written as a Dies element holding Die items.
 */
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace oblavia
{
  public class DieSheet // label dies output info
    {

      [XmlAttribute]
        public string Manufacturer { get; set; }
      [XmlAttribute]
        public string Model { get; set; }
      [XmlAttribute]
        public int Width { get; set; }
      [XmlAttribute]
        public int Height { get; set; }
      [XmlArray("Dies")]
      [XmlArrayItem("Die")]
        public DieCollection Dies { get; set; }
        
    }


    
}

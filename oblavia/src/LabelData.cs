using System.Collections;

namespace oblavia.LabelData
{
    /// <summary>
    /// The record behind a printed label: its size, its orientation and its field values by name.
    /// It stands in its own namespace, because a type oblavia.Label would hide
    /// System.Windows.Forms.Label in every oblavia file.
    /// </summary>
    public class Label
    {
        private Hashtable m_Fields = new Hashtable();

        public Label(int w, int h, bool landscape)
        {
            Width = w;
            Height = h;
            Landscape = landscape;
        }

        /// <summary>
        /// A field's value; null for a field never set.
        /// </summary>
        public object this[string key]
        {
            get { return m_Fields[key]; }
            set { m_Fields[key] = value; }
        }

        public int Width { get; private set; }
        public int Height { get; private set; }
        public bool Landscape { get; private set; }
    }
}

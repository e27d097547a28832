// Stand-in for RulerUI (an outside ruler control library that can't be had): a unit of the ruler.
namespace RulerUI
{
    /// <summary>A ruler unit: how many screen pixels (at zoom 1) make one unit, its symbol and its name.</summary>
    public class RulerUnit
    {
        private readonly double m_PixelsPerUnit;
        private readonly string m_Symbol;
        private readonly string m_Name;

        public RulerUnit(double pixelsPerUnit, string symbol, string name)
        {
            m_PixelsPerUnit = pixelsPerUnit;
            m_Symbol = symbol;
            m_Name = name;
        }

        public double PixelsPerUnit
        {
            get { return m_PixelsPerUnit; }
        }

        public string Symbol
        {
            get { return m_Symbol; }
        }

        public string Name
        {
            get { return m_Name; }
        }

        public override string ToString()
        {
            return m_Name;
        }
    }
}

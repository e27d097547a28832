using System;
using System.Globalization;

namespace oblavia
{
    /// <summary>
    /// A pipe diameter offered by the arrow wrap, with the least wrap width for it. The combo box
    /// shows ConvertedPipeDiameterText, the diameter in the unit chosen (ConversionFactor units
    /// per inch, ConversionSymbol after the number).
    /// </summary>
    public class cPipeDiameter
    {
        private double m_DiameterInInches;
        private double m_MinWidthInInches;
        private float m_ConversionFactor = 1f;
        private string m_ConversionSymbol = "\"";

        public cPipeDiameter(double diameterInInches, double minWidthInInches)
        {
            m_DiameterInInches = diameterInInches;
            m_MinWidthInInches = minWidthInInches;
            // Shown in the user's default unit, the unit the arrow wrap starts with.
            MeasurementUnit unit = Properties.Settings.Default.defaultUnit;
            if (unit != null && unit.PointsPerInch > 0)
            {
                m_ConversionFactor = unit.PointsPerInch;
                m_ConversionSymbol = unit.Abbreviation;
            }
        }

        public double DiameterInInches
        {
            get { return m_DiameterInInches; }
        }

        public double MinWidthInInches
        {
            get { return m_MinWidthInInches; }
        }

        public float ConversionFactor
        {
            get { return m_ConversionFactor; }
            set { m_ConversionFactor = value; }
        }

        public string ConversionSymbol
        {
            get { return m_ConversionSymbol; }
            set { m_ConversionSymbol = value; }
        }

        public string ConvertedPipeDiameterText
        {
            get
            {
                return (m_DiameterInInches * m_ConversionFactor).ToString("0.##", CultureInfo.CurrentCulture) + m_ConversionSymbol;
            }
        }

        /// <summary>
        /// A diameter equals another with the same inches, and a double of those inches; the
        /// arrow wrap's diameter list uses this to leave out repeats.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is double)
            {
                return (double)obj == m_DiameterInInches;
            }
            cPipeDiameter other = obj as cPipeDiameter;
            return other != null && other.m_DiameterInInches == m_DiameterInInches;
        }

        public override int GetHashCode()
        {
            return m_DiameterInInches.GetHashCode();
        }

        public override string ToString()
        {
            return ConvertedPipeDiameterText;
        }
    }
}

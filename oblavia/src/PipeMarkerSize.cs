using System.Collections.Generic;

namespace oblavia
{
    /// <summary>
    /// A pipe marker size for a range of outside pipe diameters: the least length of the marker,
    /// the letter height and the marker (band) height, all in inches. Entry 0 of a size list is
    /// the custom size, with no diameter range.
    /// </summary>
    public class PipeMarkerSize
    {
        /// <summary>
        /// A size list; it can be a combo box DataSource.
        /// </summary>
        public class PipeMarkerSizeCollection : List<PipeMarkerSize>
        {
        }

        public PipeMarkerSize()
        {
        }

        public PipeMarkerSize(string pipeDiameterInch, double pipeDiameterInchesMin, double pipeDiameterInchesMax,
            double minLength, double fontHeightInches, double labelHeightInches)
        {
            PipeDiameterInch = pipeDiameterInch;
            PipeDiameterInchesMin = pipeDiameterInchesMin;
            PipeDiameterInchesMax = pipeDiameterInchesMax;
            MinLength = minLength;
            FontHeightInches = fontHeightInches;
            LabelHeightInches = labelHeightInches;
        }

        /// <summary>
        /// The diameter range as shown to the user.
        /// </summary>
        public string PipeDiameterInch { get; set; }
        /// <summary>
        /// Smallest and largest outside diameter of the range; 0 where the range has no bound.
        /// </summary>
        public double PipeDiameterInchesMin { get; set; }
        public double PipeDiameterInchesMax { get; set; }
        /// <summary>
        /// Least length of the marker's colour field.
        /// </summary>
        public double MinLength { get; set; }
        public double FontHeightInches { get; set; }
        public double LabelHeightInches { get; set; }

        /// <summary>
        /// Sizes by outside pipe diameter after ANSI/ASME A13.1: colour field length and letter
        /// height per range.
        /// </summary>
        public static PipeMarkerSizeCollection AnsiSizes
        {
            get
            {
                PipeMarkerSizeCollection sizes = new PipeMarkerSizeCollection();
                sizes.Add(new PipeMarkerSize("Custom", 0, 0, 8, 0.5, 1));
                sizes.Add(new PipeMarkerSize("3/4\" - 1 1/4\"", 0.75, 1.25, 8, 0.5, 1));
                sizes.Add(new PipeMarkerSize("1 1/2\" - 2\"", 1.5, 2, 8, 0.75, 1.25));
                sizes.Add(new PipeMarkerSize("2 1/2\" - 6\"", 2.5, 6, 12, 1.25, 2));
                sizes.Add(new PipeMarkerSize("8\" - 10\"", 8, 10, 24, 2.5, 3.5));
                sizes.Add(new PipeMarkerSize("Over 10\"", 12, 0, 32, 3.5, 4.5));
                return sizes;
            }
        }
    }
}

namespace oblavia.AmmoniaPipeMarking
{
    /// <summary>
    /// A size preset for ammonia pipe markers: the pipe marker sizes plus the width of the physical
    /// state and pressure bands. All sizes are in inches. DraleZoSizes are the presets offered in
    /// the diameter list; IiarSizes are the minimums the form warns below. Both lists hold the same
    /// diameter ranges in the same order, so an index into one is valid in the other. Entry 0 is
    /// "Custom": all sizes zero, so the form asks for sizes and no minimum is checked. A zero
    /// diameter bound is left out of the arrow wrap's diameter list ("Over 10" has no upper one).
    /// </summary>
    public class AmmoniaPipeMarkerSize : PipeMarkerSize
    {
        private double m_MinBandWidth;

        public AmmoniaPipeMarkerSize(string pipeDiameterInch, double pipeDiameterInchesMin, double pipeDiameterInchesMax,
            double minLength, double fontHeightInches, double labelHeightInches, double minBandWidth)
            : base(pipeDiameterInch, pipeDiameterInchesMin, pipeDiameterInchesMax, minLength, fontHeightInches, labelHeightInches)
        {
            m_MinBandWidth = minBandWidth;
        }

        /// <summary>
        /// The width of one physical state or pressure band, in inches.
        /// </summary>
        public double MinBandWidth
        {
            get { return m_MinBandWidth; }
        }

        /// <summary>
        /// The presets offered for each outside pipe diameter (insulation included).
        /// </summary>
        public static PipeMarkerSizeCollection DraleZoSizes
        {
            get
            {
                PipeMarkerSizeCollection sizes = new PipeMarkerSizeCollection();
                sizes.Add(new AmmoniaPipeMarkerSize("Custom", 0, 0, 0, 0, 0, 0));
                sizes.Add(new AmmoniaPipeMarkerSize("3/4\" - 1 1/4\"", 0.75, 1.25, 8, 0.5, 1.125, 1.125));
                sizes.Add(new AmmoniaPipeMarkerSize("1 1/2\" - 2\"", 1.5, 2, 8, 0.75, 1.5, 1.5));
                sizes.Add(new AmmoniaPipeMarkerSize("2 1/2\" - 6\"", 2.5, 6, 12, 1.25, 2.25, 2.25));
                sizes.Add(new AmmoniaPipeMarkerSize("8\" - 10\"", 8, 10, 24, 2.5, 4, 4));
                sizes.Add(new AmmoniaPipeMarkerSize("Over 10\"", 12, 0, 32, 3.5, 5, 5));
                return sizes;
            }
        }

        /// <summary>
        /// The smallest marker length, letter height, marker height and band width for each
        /// diameter range, in the order of DraleZoSizes.
        /// </summary>
        public static PipeMarkerSizeCollection IiarSizes
        {
            get
            {
                PipeMarkerSizeCollection sizes = new PipeMarkerSizeCollection();
                sizes.Add(new AmmoniaPipeMarkerSize("Custom", 0, 0, 0, 0, 0, 0));
                sizes.Add(new AmmoniaPipeMarkerSize("3/4\" - 1 1/4\"", 0.75, 1.25, 8, 0.5, 1, 1));
                sizes.Add(new AmmoniaPipeMarkerSize("1 1/2\" - 2\"", 1.5, 2, 8, 0.75, 1.25, 1.25));
                sizes.Add(new AmmoniaPipeMarkerSize("2 1/2\" - 6\"", 2.5, 6, 12, 1.25, 2, 2));
                sizes.Add(new AmmoniaPipeMarkerSize("8\" - 10\"", 8, 10, 24, 2.5, 3.5, 3.5));
                sizes.Add(new AmmoniaPipeMarkerSize("Over 10\"", 12, 0, 32, 3.5, 4.5, 4.5));
                return sizes;
            }
        }
    }
}

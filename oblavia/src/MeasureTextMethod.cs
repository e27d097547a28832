namespace oblavia
{
    /// <summary>
    /// How MeasureText measures a character for text set one character per line.
    /// </summary>
    public enum MeasureTextMethod
    {
        /// <summary>
        /// Every metric from the character's own outline: its height is the height of its ink,
        /// so characters stack by their own size.
        /// </summary>
        VCharSpacingAllFontMetrics,

        /// <summary>
        /// The height is the font's maximum (ascent plus descent) for every character, so all
        /// characters take the same line; width and horizontal bearing are the character's own.
        /// </summary>
        VCharSpacingMaxFontMetrics
    }
}

namespace oblavia
{
    /// <summary>
    /// The format an SvgImage was loaded from: Svg for vector art, otherwise the raster or
    /// metafile format of the wrapped Image (MemoryBmp for a bitmap made in memory).
    /// </summary>
    public enum SvgImageFormat
    {
        Unknown,
        Svg,
        Bmp,
        MemoryBmp,
        Png,
        Jpeg,
        Gif,
        Tiff,
        Icon,
        Emf,
        Wmf,
        Exif
    }
}

using Svg;

namespace oblavia
{
    /// <summary>
    /// Opens SVG files as documents of the Svg library.
    /// </summary>
    public static class SvgFactory
    {
        public static SvgDocument OpenSvg(string path)
        {
            return SvgDocument.Open<SvgDocument>(path);
        }
    }
}

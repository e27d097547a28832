using System.Drawing;
using oblavia;
using Xunit;

namespace oblavia.Tests.Core
{
    // Windows Forms under Mono is not safe to drive from parallel threads: these run one at a time.
    [Collection("Core")]
    public class FontSupportTests
    {
        [Fact]
        public void FontInInchesHasCapitalsThatHigh()
        {
            using (Bitmap bitmap = new Bitmap(10, 10))
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Font font = new Font(FontFamily.GenericSansSerif, 12f))
            {
                int offset = 0;
                Font inches = FontSupport.GetFontInInches(g, font, 0.5, ref offset);
                GlyphMetrics m = MeasureText.MeasureCharacter(g, 'M', inches, FontSupport.MeasureMethod);

                // Half an inch at 96 pixels per inch, within a pixel of rounding.
                Assert.InRange(m.Height, 47, 49);
                // The offset is where the top of the 'M' lies below the top of the line.
                Assert.InRange(offset, m.Ascent - m.HorizontalBearingY - 1, m.Ascent - m.HorizontalBearingY + 1);
            }
        }
    }
}

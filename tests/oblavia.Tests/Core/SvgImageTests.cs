using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using oblavia;
using Xunit;

namespace oblavia.Tests.Core
{
    // Windows Forms under Mono is not safe to drive from parallel threads: these run one at a time.
    [Collection("Core")]
    public class SvgImageTests
    {
        // Left half black, right half white, 40 x 20.
        private const string ARROW = "<svg xmlns='http://www.w3.org/2000/svg' width='40' height='20'>"
            + "<rect x='0' y='0' width='20' height='20' fill='black'/>"
            + "<rect x='20' y='0' width='20' height='20' fill='#ffffff'/></svg>";

        private const string BLOCK = "<svg xmlns='http://www.w3.org/2000/svg' width='40' height='20'>"
            + "<rect x='0' y='0' width='40' height='20' fill='black'/></svg>";

        [Fact]
        public void SvgArtIsDrawnAtTheRectangleInTheMappedColours()
        {
            // The pipe markers draw white as the background and black as the foreground.
            ColorMap[] map = {
                new ColorMap { OldColor = Color.White, NewColor = Color.Yellow },
                new ColorMap { OldColor = Color.Black, NewColor = Color.Blue }
            };
            SvgImage arrow = new SvgImage(ARROW);
            using (Bitmap page = new Bitmap(100, 50))
            using (Graphics g = Graphics.FromImage(page))
            {
                g.Clear(Color.Red);
                g.DrawImage(arrow, new RectangleF(10, 10, 80, 40), map);
                // Missing art is null and draws nothing.
                g.DrawImage((SvgImage)null, new RectangleF(0, 0, 100, 50), map);

                Assert.Equal(Color.Red.ToArgb(), page.GetPixel(5, 5).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), page.GetPixel(30, 30).ToArgb());
                Assert.Equal(Color.Yellow.ToArgb(), page.GetPixel(70, 30).ToArgb());
            }

            // The map is undone after drawing: the art keeps its own colours.
            Bitmap plain = (Bitmap)(Image)arrow;
            Assert.Equal(Color.Black.ToArgb(), plain.GetPixel(5, 10).ToArgb());
            Assert.Equal(Color.White.ToArgb(), plain.GetPixel(35, 10).ToArgb());
        }

        [Fact]
        public void SvgArtLandsOnTheRectangleUnderAClip()
        {
            // A control paints with a clip and a moved origin (libgdiplus misplaced the art there).
            using (Bitmap surface = new Bitmap(200, 200))
            using (Graphics g = Graphics.FromImage(surface))
            {
                g.Clear(Color.White);
                g.SetClip(new Rectangle(0, 0, 150, 150));
                g.TranslateTransform(20, 20);
                g.DrawImage(new SvgImage(BLOCK), new Rectangle(50, 50, 80, 40));

                Assert.Equal(Color.Black.ToArgb(), surface.GetPixel(75, 85).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), surface.GetPixel(145, 105).ToArgb());
                Assert.Equal(Color.White.ToArgb(), surface.GetPixel(65, 65).ToArgb());
                Assert.Equal(Color.White.ToArgb(), surface.GetPixel(75, 115).ToArgb());
            }
        }

        [Fact]
        public void RasterImageConvertsBothWays()
        {
            // A symbol resource read with Image.FromStream and cast, as the Arc Flash form does.
            byte[] png;
            using (Bitmap source = new Bitmap(8, 4))
            using (MemoryStream stream = new MemoryStream())
            {
                using (Graphics g = Graphics.FromImage(source))
                {
                    g.Clear(Color.Green);
                }
                source.Save(stream, ImageFormat.Png);
                png = stream.ToArray();
            }

            SvgImage symbol = (SvgImage)Image.FromStream(new MemoryStream(png));
            Assert.Equal(SvgImageFormat.Png, symbol.RawFormat);
            Assert.Equal(8, symbol.Width);
            Assert.Equal(Color.Green.ToArgb(), ((Bitmap)(Image)symbol).GetPixel(7, 3).ToArgb());

            using (Bitmap page = new Bitmap(16, 8))
            using (Graphics g = Graphics.FromImage(page))
            {
                g.DrawImage(symbol, 0, 0, 16, 8);
                Assert.Equal(Color.Green.ToArgb(), page.GetPixel(8, 4).ToArgb());
            }
        }

        [Fact]
        public void SvgSavedInALabelFileLoadsBackAsSvg()
        {
            // The designer stores SVG art as SVG and reads it back from a stream it then closes.
            byte[] saved;
            using (MemoryStream stream = new MemoryStream())
            {
                new SvgImage(ARROW).Save(stream, SvgImageFormat.Svg);
                saved = stream.ToArray();
            }

            SvgImage loaded;
            using (MemoryStream stream = new MemoryStream(saved))
            {
                loaded = new SvgImage(stream);
            }

            Assert.Equal(SvgImageFormat.Svg, loaded.RawFormat);
            Assert.Equal(40, loaded.Width);
            Assert.Equal(20, loaded.Height);
            Assert.Equal(Color.Black.ToArgb(), ((Bitmap)(Image)loaded).GetPixel(5, 10).ToArgb());
        }
    }
}

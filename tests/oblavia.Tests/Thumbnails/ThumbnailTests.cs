/*
 * Checks that Program.MakeThumbnail scales an image so that its longer side matches the requested
 * size while keeping the aspect ratio, and that it returns null for a file that is not an image.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using EMFThumbs_x64.Example;
using Xunit;

namespace oblavia.Tests.Thumbnails
{
    public class ThumbnailTests
    {
        [Theory]
        [InlineData(300, 200, 256, 170)]
        [InlineData(200, 300, 170, 256)]
        public void LongerSideIsScaledToTheRequestedSize(int w, int h, int thumbW, int thumbH)
        {
            string file = Path.GetTempFileName();
            try
            {
                using (Bitmap src = new Bitmap(w, h))
                {
                    src.Save(file, ImageFormat.Png);
                }

                // The requested size is the larger expected side, 256 in both cases.
                using (Bitmap thumb = Program.MakeThumbnail(file, thumbW > thumbH ? thumbW : thumbH))
                {
                    Assert.Equal(thumbW, thumb.Width);
                    Assert.Equal(thumbH, thumb.Height);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void AFileThatIsNoImageGivesNoThumbnail()
        {
            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, "not an image");
                // A file of plain text gives null instead of throwing.
                Assert.Null(Program.MakeThumbnail(file, 64));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}

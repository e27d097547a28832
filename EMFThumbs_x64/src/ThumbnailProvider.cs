/*
 * Implements the Windows shell thumbnail interfaces: the shell passes a COM stream to Initialize,
 * then calls GetThumbnail, which copies the whole stream into memory, decodes it with GDI+, scales
 * it so its longer side equals cx, and returns a GDI bitmap handle. Any exception is swallowed,
 * leaving a zero handle and an unknown alpha type.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace EMFThumbs_x64
{
    public enum WTS_ALPHATYPE
    {
        WTSAT_UNKNOWN = 0,
        WTSAT_RGB = 1,
        WTSAT_ARGB = 2
    }

    [ComVisible(true)]
    [Guid("b824b49d-22ac-4161-ac8a-9916e8fa3f7f")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IInitializeWithStream
    {
        void Initialize(IStream stream, int grfMode);
    }

    [ComVisible(true)]
    [Guid("77bd553f-5201-4236-b178-13b371bfa586")]
    [ProgId("EMFThumbs.ThumbnailProvider")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ThumbnailProvider : IThumbnailProvider, IInitializeWithStream
    {
        private const int STATFLAG_NONAME = 1;

        private IStream BaseStream { get; set; }
        private Image.GetThumbnailImageAbort abortCallback;

        public void Initialize(IStream stream, int grfMode)
        {
            BaseStream = stream;
        }

        public void GetThumbnail(int cx, out IntPtr hBitmap, out WTS_ALPHATYPE bitmapType)
        {
            hBitmap = IntPtr.Zero;
            bitmapType = WTS_ALPHATYPE.WTSAT_UNKNOWN;

            try
            {
                using (Image src = Image.FromStream(GetStreamContents()))
                {
                    int width, height;

                    if (src.Width > src.Height)
                    {
                        width = cx;
                        // Example: a 400x200 source with cx 100 gives width 100 and height
                        // 200*100/400 = 50; integer division truncates, and square images take the
                        // else branch.
                        height = src.Height * cx / src.Width;
                    }
                    else
                    {
                        height = cx;
                        width = src.Width * cx / src.Height;
                    }

                    using (Image resized = src.GetThumbnailImage(width, height, abortCallback, IntPtr.Zero))
                    using (Bitmap bmp = new Bitmap(resized))
                    {
                        // Transparent areas are drawn over white; the handle outlives bmp, so
                        // releasing it falls to the caller.
                        hBitmap = bmp.GetHbitmap(Color.White);
                    }
                }
            }
            catch { }
        }

        private Stream GetStreamContents()
        {
            if (BaseStream == null)
            {
                // A null stream makes Image.FromStream throw, and GetThumbnail's catch absorbs it.
                return null;
            }

            System.Runtime.InteropServices.ComTypes.STATSTG stat;
            // STATFLAG_NONAME skips fetching the stream name; only cbSize is used, to size the
            // buffer.
            BaseStream.Stat(out stat, STATFLAG_NONAME);

            byte[] buffer = new byte[stat.cbSize];
            IntPtr readBytes = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(UInt64)));
            try
            {
                // One Read call reads from the stream's current position into the buffer.
                BaseStream.Read(buffer, buffer.Length, readBytes);
            }
            finally
            {
                Marshal.FreeCoTaskMem(readBytes);
            }

            return new MemoryStream(buffer);
        }
    }
}

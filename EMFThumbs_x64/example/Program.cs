using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using STATSTG = System.Runtime.InteropServices.ComTypes.STATSTG;
using System.Runtime.InteropServices.ComTypes;

namespace EMFThumbs_x64.Example
{
    /// <summary>
    /// Does the part of the shell's thumbnail host, which these machines lack: hands a file to the
    /// provider as an IStream, asks for the thumbnail and writes the bitmap behind the handle.
    /// Usage: ThumbnailExample.exe FILE SIZE OUT.png
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: ThumbnailExample FILE SIZE OUT.png");
                return 2;
            }

            using (Bitmap thumb = MakeThumbnail(args[0], int.Parse(args[1])))
            {
                if (thumb == null)
                {
                    Console.Error.WriteLine("the provider gave no thumbnail for " + args[0]);
                    return 1;
                }

                thumb.Save(args[2], ImageFormat.Png);
                Console.WriteLine("{0}x{1} -> {2}", thumb.Width, thumb.Height, args[2]);
            }

            return 0;
        }

        /// <summary>The bitmap the provider hands back for the file, or null when it gives none.</summary>
        public static Bitmap MakeThumbnail(string file, int cx)
        {
            ThumbnailProvider provider = new ThumbnailProvider();
            IntPtr hBitmap;
            WTS_ALPHATYPE alpha;

            using (FileStream fs = File.OpenRead(file))
            {
                ((IInitializeWithStream)provider).Initialize(new ManagedIStream(fs), 0);
                ((IThumbnailProvider)provider).GetThumbnail(cx, out hBitmap, out alpha);
            }

            return hBitmap == IntPtr.Zero ? null : Image.FromHbitmap(hBitmap);
        }
    }

    /// <summary>A read-only IStream over a .NET stream, as the host hands the file to the provider.</summary>
    public class ManagedIStream : IStream
    {
        private readonly Stream m_Stream;

        public ManagedIStream(Stream stream)
        {
            m_Stream = stream;
        }

        public void Read(byte[] pv, int cb, IntPtr pcbRead)
        {
            int total = 0, n;
            while (total < cb && (n = m_Stream.Read(pv, total, cb - total)) > 0)
            {
                total += n;
            }

            if (pcbRead != IntPtr.Zero)
            {
                Marshal.WriteInt64(pcbRead, total);
            }
        }

        public void Stat(out STATSTG pstatstg, int grfStatFlag)
        {
            pstatstg = new STATSTG();
            pstatstg.type = 2; // STGTY_STREAM
            pstatstg.cbSize = m_Stream.Length;
        }

        public void Seek(long dlibMove, int dwOrigin, IntPtr plibNewPosition)
        {
            long pos = m_Stream.Seek(dlibMove, (SeekOrigin)dwOrigin);
            if (plibNewPosition != IntPtr.Zero)
            {
                Marshal.WriteInt64(plibNewPosition, pos);
            }
        }

        public void Write(byte[] pv, int cb, IntPtr pcbWritten) { throw new NotSupportedException(); }
        public void SetSize(long libNewSize) { throw new NotSupportedException(); }
        public void CopyTo(IStream pstm, long cb, IntPtr pcbRead, IntPtr pcbWritten) { throw new NotSupportedException(); }
        public void Commit(int grfCommitFlags) { }
        public void Revert() { throw new NotSupportedException(); }
        public void LockRegion(long libOffset, long cb, int dwLockType) { throw new NotSupportedException(); }
        public void UnlockRegion(long libOffset, long cb, int dwLockType) { throw new NotSupportedException(); }
        public void Clone(out IStream ppstm) { throw new NotSupportedException(); }
    }
}

using System;
using System.Runtime.InteropServices;

namespace EMFThumbs_x64
{
    /// <summary>
    /// The Windows shell's thumbnail interface (IUnknown-based), which the shell's thumbnail
    /// host calls after IInitializeWithStream.Initialize.
    /// </summary>
    [ComImport]
    [Guid("e357fccd-a995-4576-b01f-234630154e96")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IThumbnailProvider
    {
        void GetThumbnail(int cx, out IntPtr hBitmap, out WTS_ALPHATYPE bitmapType);
    }
}

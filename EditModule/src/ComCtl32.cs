/*
 * Reads the common controls library version once, in the static constructor, by calling its
 * DllGetVersion export. The major, minor and build numbers are kept in a Version, which the
 * read-only property returns.
 */
namespace EditModule
{
	using System;
	using System.Runtime.InteropServices;

	public static class ComCtl32
	{
		private struct DLLVERSIONINFO
		{
			public int cbSize;
			public int dwMajorVersion;
			public int dwMinorVersion;
			public int dwBuildNumber;
			public int dwPlatformID;
		}
	
		private struct DLLVERSIONINFO2
		{
			public ComCtl32.DLLVERSIONINFO info1;
			public int dwFlags;
			public long ullVersion;
		}

		[DllImport("comctl32")]
		private static extern int DllGetVersion(ref DLLVERSIONINFO2 pdvi);
		
		private static Version s_Version;

		public static Version Version
		{
			get { return s_Version; }
		}

		static ComCtl32()
		{
			ComCtl32.DLLVERSIONINFO2 vi = new ComCtl32.DLLVERSIONINFO2();

			// cbSize must hold the full DLLVERSIONINFO2 size, so the export can tell which
			// structure layout it was given.
			vi.info1.cbSize = Marshal.SizeOf(vi);
			DllGetVersion(ref vi);

			s_Version = new Version(vi.info1.dwMajorVersion, vi.info1.dwMinorVersion, vi.info1.dwBuildNumber);
		}

	}

	
}

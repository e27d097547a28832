using System.Drawing.Imaging;

namespace EditModule
{
	/// <summary>
	/// Colour matrices shared by the label items.
	/// </summary>
	public static class ColorMatrixCommon
	{
		/// <summary>
		/// Inverts red, green and blue (each becomes 1 - value) and keeps alpha: the negative of
		/// an image. A new matrix each call, so a caller may change it.
		/// </summary>
		public static ColorMatrix Negative
		{
			get
			{
				return new ColorMatrix(new float[][] {
					new float[] { -1, 0, 0, 0, 0 },
					new float[] { 0, -1, 0, 0, 0 },
					new float[] { 0, 0, -1, 0, 0 },
					new float[] { 0, 0, 0, 1, 0 },
					new float[] { 1, 1, 1, 0, 1 }
				});
			}
		}
	}
}

/*
 * Contract for items that can mirror themselves horizontally or vertically.
 */
namespace EditModule
{
	public interface iFlipable
	{
		void FlipHorizontally();
		void FlipVertically();
	}
}

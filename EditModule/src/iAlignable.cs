/*
 * Lets an item expose a settable text alignment of type StringAlignment.
 */
namespace EditModule
{
	using System.Drawing;

	public interface iAlignable
	{
		StringAlignment Alignment { get; set; }
	}
}

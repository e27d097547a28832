/*
 * Contract for turning an item left or right by quarter turns, by degrees or by CardinalRotation,
 * and reporting its Rotation.
 */
namespace EditModule
{
	public interface iRotatable
	{
		void RotateRight90Degrees();
		void RotateLeft90Degrees();
		void RotateLeft(int degrees);
		void RotateRight(int degrees);
		void RotateLeft(CardinalRotation rotation);
		void RotateRight(CardinalRotation rotation);
		int Rotation { get; }
	}
}

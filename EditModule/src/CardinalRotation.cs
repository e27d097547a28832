/*
 * Names the four quarter-turn rotations as values 0 to 3.
 */
namespace EditModule
{
	public enum CardinalRotation: int
	{
		Degree0 = 0,
		Degree90 = 1,
		Degree180 = 2,
		Degree270 = 3
	}
}

/*
 * Puzzle kinds; PuzzleHelper and PuzzleState build only Puzzle2 and Puzzle11.
 */
namespace DataBaseLib
{
	public enum PuzzleType
	{
		Puzzle2,
		Puzzle10,
		Puzzle11
	}
}

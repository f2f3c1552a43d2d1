/*
 * Lists the three kinds of stage: main, bonus and puzzle.
 */
namespace GameLogic
{
	public enum SublevelType
	{
		Main,
		Bonus,
		Puzzle
	}
}

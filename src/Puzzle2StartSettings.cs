/*
 * Start settings for a Puzzle2 puzzle, adding MatchCount to the grid size and level index passed
 * to the base.
 */
using DataBaseLib;

namespace GameLogic
{
  public class Puzzle2StartSettings : StartSettings
  {
    /// <summary>
    /// Tiles in each matching group.
    /// </summary>
    public readonly int MatchCount;

    public Puzzle2StartSettings(int matchCount, int row, int column, Index1<LevelSet> levelIndex)
      : base(row, column, PuzzleType.Puzzle2, levelIndex)
    {
      MatchCount = matchCount;
    }
  }
}

/*
 * Start settings for the mirror puzzle, with a Full flag that selects which shuffle
 * Puzzle11Progress uses.
 */
using DataBaseLib;

namespace GameLogic
{
  public class Puzzle11StartSettings : StartSettings
  {
    public readonly bool Full;

    public Puzzle11StartSettings
      (bool full, int row, int column, Index1<LevelSet> levelIndex)
      : base(row, column, PuzzleType.Puzzle11, levelIndex)
    {
      Full = full;
    }
  }
}

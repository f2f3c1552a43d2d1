/*
 * Start settings for a Puzzle10 puzzle: grid size, level index and an Iteration value.
 */
using DataBaseLib;

namespace GameLogic
{
  public class Puzzle10StartSettings : StartSettings
  {
    public readonly int Iteration;

    public Puzzle10StartSettings(int iteration, int row, int column, Index1<LevelSet> levelIndex)
      : base(row, column, PuzzleType.Puzzle10, levelIndex)
    {
      Iteration = iteration;
    }
  }
}

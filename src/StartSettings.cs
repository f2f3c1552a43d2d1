using DataBaseLib;

namespace GameLogic
{
  /// <summary>
  /// What a puzzle starts from: its type, grid size and the level whose picture it uses.
  /// </summary>
  public class StartSettings
  {
    public readonly int Row;
    public readonly int Column;
    public readonly PuzzleType PuzzleType;
    public readonly Index1<LevelSet> LevelIndex;

    protected StartSettings(int row, int column, PuzzleType puzzleType, Index1<LevelSet> levelIndex)
    {
      Row = row;
      Column = column;
      PuzzleType = puzzleType;
      LevelIndex = levelIndex;
    }
  }
}

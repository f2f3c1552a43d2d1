using System;
using DataBaseLib;
using UnityEngine;

namespace GameLogic
{
  public static class PuzzleHelper
  {
    /// <summary>
    /// The puzzle of the level's puzzle stage, as DataBase.json gives it.
    /// </summary>
    public static StartSettings GetPuzzleStartSetting(DataBase dataBase, Index1<LevelSet> levelIndex)
    {
      var level = DataBaseHelper.GetLevel(dataBase, levelIndex);
      switch (level.PuzzleType)
      {
        case PuzzleType.Puzzle2:
          return new Puzzle2StartSettings(level.MatchCount, level.PuzzleRows, level.PuzzleColumns, levelIndex);
        case PuzzleType.Puzzle11:
          return new Puzzle11StartSettings(level.Full, level.PuzzleRows, level.PuzzleColumns, levelIndex);
      }
      throw new Exception(String.Format("Unknown puzzleType {0}", level.PuzzleType.ToString().Envelope()));
    }

    /// <summary>
    /// Column is x and row is negative y, one unit a cell; z is the depth.
    /// </summary>
    public static Vector3 GetPositionLocal(Index2<RealCoord> coord, int z)
    {
      return new Vector3(coord.Column, -coord.Row, z);
    }

    public static string GetPuzzleImageName(Index1<LevelSet> levelIndex)
    {
      return "Puzzle/PuzzleImage" + levelIndex;
    }
  }
}

/*
 * Fills the grid with shuffled values and turns each tile opening into a MoveResult of effect
 * processes chained by StartAfter: the open, then a pause, then a close or a hide. OpenList holds
 * the tiles opened since the last group ended, and Solved marks the found tiles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utils;

namespace GameLogic
{
  /// <summary>
  /// State of the memory puzzle. Each value lies on MatchCount tiles. Opening a tile that differs
  /// from the open ones closes them all after a pause; opening the last tile of a group solves the
  /// group, which hides after a pause.
  /// </summary>
  public class Puzzle2Progress : PuzzleProgress<Puzzle2StartSettings>
  {
    private const float Pause = 0.6f;
    public readonly RightCoord SetInfo;
    public readonly Array2<RightCoord, int> Array;
    public readonly Array2<RightCoord, bool> Solved;
    private readonly List<Index2<RightCoord>> OpenList = new List<Index2<RightCoord>>();

    public Puzzle2Progress(Random random, Puzzle2StartSettings startSettings)
      : base(startSettings)
    {
      SetInfo = new RightCoord(StartSettings.Row, StartSettings.Column);
      Array = new Array2<RightCoord, int>(SetInfo);
      Solved = new Array2<RightCoord, bool>(SetInfo);
      // With 2 rows, 3 columns and MatchCount 2, indices 0 to 5 give values 1,1,2,2,3,3, which the
      // random keys then shuffle.
      var values = (SetInfo.RowCount * SetInfo.ColumnCount).Traverse()
        .Select(i => i / StartSettings.MatchCount + 1)
        .OrderBy(i => random.Next())
        .ToList();
      foreach (var pair in SetInfo.Zip(values, (coord, value) => new { coord, value }))
        Array.Set(pair.coord, pair.value);
    }

    public bool CanOpen(Index2<RightCoord> coord)
    {
      // Refusing an already open tile keeps one tile from being counted twice toward a group.
      return !Solved[coord] && !OpenList.Contains(coord);
    }

    public MoveResult Open(Index2<RightCoord> coord)
    {
      var moveResult = new MoveResult();
      var open = moveResult.Add(new OpenPuzzleFxProcess(coord));
      // All the open tiles share one value, so comparing with the first one is enough.
      var mismatch = OpenList.Count > 0 && Array[OpenList[0]] != Array[coord];
      OpenList.Add(coord);
      // A matching tile that doesn't complete the group just stays open, with no pause.
      if (!mismatch && OpenList.Count < StartSettings.MatchCount)
        return moveResult;

      var pause = moveResult.Add(new TimeoutFxProcess(Pause, FxProcess.GroupType.PuzzleSimple));
      pause.StartAfter(open);
      // The close or hide process gets a copy, because OpenList is cleared for the next group.
      var tileList = OpenList.ToList();
      OpenList.Clear();
      if (mismatch)
      {
        moveResult.Add(new ClosePuzzleFxProcess(tileList)).StartAfter(pause);
        return moveResult;
      }
      foreach (var tile in tileList)
        Solved[tile] = true;
      moveResult.Add(new HidePuzzleFxProcess(tileList)).StartAfter(pause);
      CheckComplete();
      return moveResult;
    }

    public override bool IsComplete()
    {
      return Solved.All(solved => solved);
    }
  }
}

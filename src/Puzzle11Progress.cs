/*
 * Keeps the mirror puzzle's logical state. Array maps each RightCoord cell to the RealCoord board
 * position where that tile currently lies. The constructor sizes both coordinate sets from the
 * start settings and shuffles the board. Move swaps the tiles at two adjacent positions, checks
 * for completion and returns the effect processes to play.
 */
using System;
using System.Linq;
using Utils;

namespace GameLogic
{
  public class Puzzle11Progress : PuzzleProgress<Puzzle11StartSettings>
  {
    public RightCoord SetInfoRight;
    public RealCoord SetInfoReal;
    public Array2<RightCoord, Index2<RealCoord>> Array;
    public Maybe<Index2<RightCoord>> SelectedTileCoord;

    public Puzzle11Progress(Random random, Puzzle11StartSettings startSettings)
      : base(startSettings)
    {
      SetInfoRight = new RightCoord(StartSettings.Row, StartSettings.Column);
      SetInfoReal = new RealCoord(StartSettings.Row, StartSettings.Column);
      Array = new Array2<RightCoord, Index2<RealCoord>>(SetInfoRight);
      SelectedTileCoord.SetToNull();

      Generate(random);
    }

    /// <summary>
    /// In Full mode the board starts point-mirrored, so on a 3x4 grid the tile for (0,0) lies at
    /// (2,3), and then up to three random swaps follow. Otherwise the board starts solved and gets
    /// up to fifty swaps.
    /// </summary>
    private void Generate(Random random)
    {
      if (StartSettings.Full)
      {
        foreach (var tileRightCoord in SetInfoRight)
        {
          var tileRealCoord = new Index2<RealCoord>(
            SetInfoReal.RowCount - tileRightCoord.Row - 1,
            SetInfoReal.ColumnCount - tileRightCoord.Column - 1
            );
          Array.Set(tileRightCoord, tileRealCoord);
        }

        foreach (var _ in 3.Traverse())
          SwapTiles(random);
      }
      else
      {
        foreach (var tileRightCoord in SetInfoRight)
          Array.Set(tileRightCoord, tileRightCoord.ToOtherIndex<RealCoord>());
        foreach (var _ in 50.Traverse())
          SwapTiles(random);
      }
    }

    private void SwapTiles(Random random)
    {
      Index2<RightCoord> rightCoord1 = SetInfoRight.GetRandom(random);
      Index2<RightCoord> rightCoord2 = SetInfoRight.GetRandom(random);
      // When both random picks land on the same cell, that swap is skipped, which is why the
      // counts above are upper limits.
      if (rightCoord1 != rightCoord2)
        Array.Swap(rightCoord1, rightCoord2);
    }

    public bool CanMove(Index2<RealCoord> realPosition1, Index2<RealCoord> realPosition2)
    {
      return realPosition1.IsNear(realPosition2);
    }

    public MoveResult Move(Index2<RealCoord> realPosition1, Index2<RealCoord> realPosition2)
    {
      if (!CanMove(realPosition1, realPosition2))
        throw new Exception();

      // Calling .Value assumes each position is held by some tile. Generation fills every board
      // position, and swaps keep it that way.
      Index2<RightCoord> index1 = Array.FindIndex(i => i.IsEqual(realPosition1)).Value;
      Index2<RightCoord> index2 = Array.FindIndex(i => i.IsEqual(realPosition2)).Value;

      Array.Swap(index1, index2);

      CheckComplete();

      var moveResult = new MoveResult();
      moveResult.Add(new MirrorMovePuzzleFxProcess(index1, index2));
      // This pause lasts 0.333 s, the same length as the move animation in Puzzle11TileRender.
      moveResult.Add(new TimeoutFxProcess(0.333f,
        GameLogic.FxProcess.GroupType.PuzzleSimple));
      return moveResult;
    }

    public override bool IsComplete()
    {
      return 
        Array.TraverseWithIndex().All(pair =>
        {
          // A tile is home when its board position, read as a RightCoord, equals the cell it is
          // stored under.
          return pair.Object.ToOtherIndex<RightCoord>() == pair.Index;
        });
    }
  }
}

/*
 * Holds the mirror puzzle's visual tiles, indexed by RightCoord, along with a background and a
 * green selection marker. The constructor creates one tile render per cell and places it at the
 * board position that Progress stores for that cell. OnUpdate advances every tile and the marker
 * each frame. Move exchanges the board positions of two tiles so that each animates to where the
 * other stood.
 */
using System.Collections.Generic;
using System.Linq;

namespace GameLogic
{
  public class Puzzle11GridManager : PuzzleGridManager<Puzzle11Progress, Puzzle11TileRender>
  {
    /// <summary>
    /// Keyed by each tile's RightCoord. A tile's current board position lives in its RealCoord
    /// field, so finding a tile by board position takes a search.
    /// </summary>
    public readonly Array2<RightCoord, Puzzle11TileRender> PuzzleTile;
    private readonly PuzzleTileSelection PuzzleTileSelection;
    private readonly Puzzle11Progress Progress;
    private readonly PuzzleTileRender PuzzleBackgroundRender;

    public Puzzle11GridManager(
      Puzzle11Progress puzzle11Progress,
      AssetBundleManager assetBundleManager)
      : base(puzzle11Progress, assetBundleManager)
    {
      Progress = puzzle11Progress;
      PuzzleTile = new Array2<RightCoord, Puzzle11TileRender>(this.PuzzleProgress.SetInfoRight);
      PuzzleBackgroundRender = CreateBackground(PuzzleTile.SetInfo,
        PuzzleTileRender.MaterialType.Blue, puzzle11Progress.StartSettings.LevelIndex);
      // The background's collider is switched off so that it takes no part in collider hits.
      PuzzleBackgroundRender.SetColliderEnabled(false);
      PuzzleTileSelection = new PuzzleTileSelection(PuzzleGameObject);
      PuzzleTileSelection.Color = GameLogic.PuzzleTileSelection.GreenColor;

      foreach (var rightCoord in PuzzleTile.SetInfo)
      {
        var realCoord = puzzle11Progress.Array[rightCoord];
        var puzzle11TileRender = new Puzzle11TileRender(puzzle11Progress.SetInfoReal,
          realCoord,
          PuzzleGameObject,
          rightCoord,
          puzzle11Progress.StartSettings.LevelIndex,
          assetBundleManager);
        PuzzleTile.Set(rightCoord, puzzle11TileRender);
        SetScaleOffset(puzzle11TileRender);
      }
    }

    public override void OnUpdate(float elapse)
    {
      foreach (var puzzleTile in PuzzleTile)
        puzzleTile.OnUpdate(elapse);
      PuzzleTileSelection.OnUpdate(elapse);
    }

    public Puzzle11TileRender GetPuzzleTile(Index2<RightCoord> coord)
    {
      return PuzzleTile[coord];
    }

    public Puzzle11TileRender GetPuzzleTile(Index2<RealCoord> coord)
    {
      // Linear search over all tiles. LINQ First throws InvalidOperationException if no tile
      // currently holds that position.
      return PuzzleTile.First(tile => tile.RealCoord.IsEqual(coord));
    }

    protected override IEnumerable<Puzzle11TileRender> TraversePuzzleTile()
    {
      return PuzzleTile;
    }

    public void ShowSelection(Puzzle11TileRender puzzleTile, float z)
    {
      PuzzleTileSelection.Show(puzzleTile, z);
    }

    public void HideSelection()
    {
      PuzzleTileSelection.Hide();
    }

    /// <summary>
    /// Both positions are read before either tile moves, so the second tile gets the first tile's
    /// old position rather than its new one.
    /// </summary>
    public void Move(Index2<RightCoord> rightCoord1, Index2<RightCoord> rightCoord2)
    {
      Puzzle11TileRender puzzle11TileRender1 = PuzzleTile.Get(rightCoord1);
      Puzzle11TileRender puzzle11TileRender2 = PuzzleTile.Get(rightCoord2);
      Index2<RealCoord> realCoord1 = puzzle11TileRender1.RealCoord;
      Index2<RealCoord> realCoord2 = puzzle11TileRender2.RealCoord;
      puzzle11TileRender1.MoveTo(realCoord2, true);
      puzzle11TileRender2.MoveTo(realCoord1, false);
    }
  }
}

/*
 * Owns the Puzzle2 tile renders, one per grid cell indexed by RightCoord, plus a background and a
 * green selection marker. Each tile is built from the value that Progress stores at its cell.
 * OnUpdate advances all tiles and the marker. The Open, Hide and Close methods pass
 * effect-controller requests on to the tile at the given cell.
 */
using System.Collections.Generic;

namespace GameLogic
{
  public class Puzzle2GridManager : PuzzleGridManager<Puzzle2Progress, Puzzle2TileRender>
  {
    private readonly Array2<RightCoord, Puzzle2TileRender> PuzzleTile;
    private readonly PuzzleTileSelection PuzzleTileSelection;
    private readonly PuzzleTileRender PuzzleBackgroundRender;

    public Puzzle2GridManager
      (Puzzle2Progress puzzle2Progress, AssetBundleManager assetBundleManager)
      : base(puzzle2Progress, assetBundleManager)
    {
      // Sized from Progress's SetInfo, so the render grid matches the logical grid cell for cell.
      // The loop below fills every cell through TraverseIndex.
      PuzzleTile = new Array2<RightCoord, Puzzle2TileRender>(this.PuzzleProgress.SetInfo);

      PuzzleBackgroundRender = CreateBackground(PuzzleTile.SetInfo,
        PuzzleTileRender.MaterialType.Unlit, puzzle2Progress.StartSettings.LevelIndex);

      PuzzleTileSelection = new PuzzleTileSelection(PuzzleGameObject);
      PuzzleTileSelection.Color = GameLogic.PuzzleTileSelection.GreenColor;

      foreach (Index2<RightCoord> coord in PuzzleTile.TraverseIndex())
      {
        var tileRender =
          new Puzzle2TileRender(this.PuzzleProgress.Array.Get(coord),
            PuzzleGameObject,
            coord,
            assetBundleManager);
        PuzzleTile.Set(coord, tileRender);
      }
    }

    public override void OnUpdate(float elapse)
    {
      foreach (var puzzleTile in PuzzleTile)
        puzzleTile.OnUpdate(elapse);
      PuzzleTileSelection.OnUpdate(elapse);
    }

    protected override IEnumerable<Puzzle2TileRender> TraversePuzzleTile()
    {
      return PuzzleTile;
    }

    public void ShowSelection(Puzzle2TileRender puzzleTile, float z)
    {
      PuzzleTileSelection.Show(puzzleTile, z);
    }

    public void HideSelection()
    {
      PuzzleTileSelection.Hide();
    }

    public void OpenPuzzleTile(Index2<RightCoord> index)
    {
      PuzzleTile.Get(index).Open();
    }

    public void HidePuzzleTile(Index2<RightCoord> index)
    {
      PuzzleTile.Get(index).Hide();
    }

    public void ClosePuzzleTile(Index2<RightCoord> index)
    {
      PuzzleTile.Get(index).Close();
    }
  }
}

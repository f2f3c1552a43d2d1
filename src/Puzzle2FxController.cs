/*
 * Maps Puzzle2 effect processes to renders and tile actions. Hide processes get a generic render,
 * and Execute hides each listed tile with a sound. Open and close processes get their own renders,
 * which call back into OpenTile or CloseTile. Any other process falls through to the base
 * controller.
 */
using System;

namespace GameLogic
{
  public class Puzzle2FxController : PuzzleFxController<Puzzle2GridManager>
  {
    public Puzzle2FxController(Puzzle2GridManager puzzle2GridManager)
      : base(puzzle2GridManager)
    {
    }

    public override FxProcessRender GetPuzzleFxProcessRender(FxProcess fxProcess)
    {
      // Always returns null. Puzzle2 chooses its renders in GetFxProcessRender instead.
      return null;
    }

    public override FxProcessRender GetFxProcessRender(FxProcess fxProcess)
    {
      if (fxProcess is HidePuzzleFxProcess)
        return new PuzzleFxProcessRender<Puzzle2GridManager>(this, fxProcess);
      if (fxProcess is OpenPuzzleFxProcess)
      {
        return new OpenPuzzleFxProcessRender(this, fxProcess as OpenPuzzleFxProcess);
      }
      if (fxProcess is ClosePuzzleFxProcess)
      {
        return new ClosePuzzleFxProcessRender(this, fxProcess as ClosePuzzleFxProcess);
      }
      return base.GetFxProcessRender(fxProcess);
    }

    public override void Execute(FxProcess fxProcess)
    {
      if (fxProcess is HidePuzzleFxProcess)
      {
        var hidePuzzleFxProcess = fxProcess as HidePuzzleFxProcess;
        foreach (var tilePosition in hidePuzzleFxProcess.TilePositionList)
          GridManager.HidePuzzleTile(tilePosition);
        SoundManager.Instance.Play(DataBaseLib.SoundType.Puzzle6DelEffect);
      }
      else
        throw new Exception(
          String.Format("Unknown stateFxProcess {0}", fxProcess.GetType().Name.Envelope()));
    }

    public void OpenTile(Index2<RightCoord> index)
    {
      GridManager.OpenPuzzleTile(index);
      SoundManager.Instance.Play(DataBaseLib.SoundType.Puzzle6ValueEffect);
    }

    public void CloseTile(Index2<RightCoord> index)
    {
      GridManager.ClosePuzzleTile(index);
      SoundManager.Instance.Play(DataBaseLib.SoundType.Puzzle6minusEffect);
    }
  }
}

/*
 * Turns mirror-move processes into grid animation. A MirrorMovePuzzleFxProcess gets a generic
 * render, and executing it swaps the two tiles in the grid and plays the move sound.
 */
using System;

namespace GameLogic
{
  public class Puzzle11FxController : PuzzleFxController<Puzzle11GridManager>
  {
    public Puzzle11FxController(Puzzle11GridManager puzzle11GridManager)
      : base(puzzle11GridManager)
    {
    }

    public override FxProcessRender GetPuzzleFxProcessRender(FxProcess fxProcess)
    {
      if (fxProcess is MirrorMovePuzzleFxProcess)
        return new PuzzleFxProcessRender<Puzzle11GridManager>(this, fxProcess);
      return null;
    }

    public override void Execute(FxProcess fxProcess)
    {
      if (fxProcess is MirrorMovePuzzleFxProcess)
      {
        var mirrorMovePuzzleFxProcess = fxProcess as MirrorMovePuzzleFxProcess;
        GridManager.Move(mirrorMovePuzzleFxProcess.TileRightCoord1,
          mirrorMovePuzzleFxProcess.TileRightCoord2);
        SoundManager.Instance.Play(DataBaseLib.SoundType.Puzzle10moveEffect);
      }
      else
      {
        // Only mirror moves are handled here, so any other process type raises an exception that
        // names the type.
        throw new Exception(
          String.Format("Unknown stateFxProcess {0}", fxProcess.GetType().Name.Envelope()));
      }
    }
  }
}

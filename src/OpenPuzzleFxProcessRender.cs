/*
 * Renders the Puzzle2 open effect for a single tile. On start it tells the effect controller to
 * open the process's tile position and flags itself for destruction straight away, so update and
 * destroy have nothing left to do.
 */
namespace GameLogic
{
  public class OpenPuzzleFxProcessRender : FxProcessRender
  {
    private readonly OpenPuzzleFxProcess OpenPuzzleStateFxProcess;
    private readonly Puzzle2FxController FxController;

    public OpenPuzzleFxProcessRender
      (Puzzle2FxController fxController, OpenPuzzleFxProcess stateFxProcess) : base(stateFxProcess)
    {
      FxController = fxController;
      OpenPuzzleStateFxProcess = stateFxProcess;
    }

    public override void OnStartProcess()
    {
      FxController.OpenTile(OpenPuzzleStateFxProcess.TilePosition);
      SetNeedDestroy();
    }

    public override void OnUpdateProcess(float elapse)
    {
    }

    public override void OnDestroyProcess()
    {
    }
  }
}

/*
 * Renders the Puzzle2 close effect. When the process starts, it asks the effect controller to
 * close every tile listed in the process and then flags itself for destruction at once, so its
 * update and destroy hooks stay empty.
 */
namespace GameLogic
{
  public class ClosePuzzleFxProcessRender : FxProcessRender
  {
    private readonly ClosePuzzleFxProcess ClosePuzzleStateFxProcess;
    private readonly Puzzle2FxController FxController;

    public ClosePuzzleFxProcessRender
      (Puzzle2FxController fxController, ClosePuzzleFxProcess stateFxProcess)
      : base(stateFxProcess)
    {
      FxController = fxController;
      ClosePuzzleStateFxProcess = stateFxProcess;
    }

    public override void OnStartProcess()
    {
      foreach (var tilePosition in ClosePuzzleStateFxProcess.TilePositionList)
        FxController.CloseTile(tilePosition);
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

/*
 * Runs a puzzle effect in one step: on start it passes its process to the puzzle controller's
 * Execute and then asks to be destroyed, and its update and destroy hooks are empty.
 */
namespace GameLogic
{
  /// <summary>
  /// Hands its process to the controller's Execute and ends.
  /// </summary>
  public class PuzzleFxProcessRender<TGridManager> : FxProcessRender
  {
    private readonly PuzzleFxController<TGridManager> FxController;

    public PuzzleFxProcessRender(PuzzleFxController<TGridManager> fxController, FxProcess fxProcess)
      : base(fxProcess)
    {
      FxController = fxController;
    }

    public override void OnStartProcess()
    {
      FxController.Execute(FxProcess);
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

namespace GameLogic
{
  /// <summary>
  /// Effect controller of a puzzle: it plays pauses itself and asks the puzzle for the other
  /// renders.
  /// </summary>
  public abstract class PuzzleFxController<TGridManager> : FxController
  {
    protected TGridManager GridManager { get; private set; }

    protected PuzzleFxController(TGridManager gridManager)
    {
      GridManager = gridManager;
    }

    public abstract FxProcessRender GetPuzzleFxProcessRender(FxProcess fxProcess);

    public abstract void Execute(FxProcess fxProcess);

    public override FxProcessRender GetFxProcessRender(FxProcess fxProcess)
    {
      if (fxProcess is TimeoutFxProcess)
        return new TimeoutFxProcessRender(fxProcess as TimeoutFxProcess);
      return GetPuzzleFxProcessRender(fxProcess);
    }
  }
}

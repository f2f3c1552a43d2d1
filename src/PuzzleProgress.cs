namespace GameLogic
{
  /// <summary>
  /// State of a puzzle. Complete holds the result of the last CheckComplete.
  /// </summary>
  public abstract class PuzzleProgress<TSettings> where TSettings : StartSettings
  {
    public TSettings StartSettings { get; private set; }
    public bool Complete { get; private set; }

    protected PuzzleProgress(TSettings startSettings)
    {
      StartSettings = startSettings;
    }

    public abstract bool IsComplete();

    protected void CheckComplete()
    {
      Complete = IsComplete();
    }
  }
}

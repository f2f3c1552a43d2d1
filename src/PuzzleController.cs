/*
 * Base for the puzzle types: a subclass supplies the progress, grid manager and effect controller
 * through the abstract factories, along with its win reaction and help text. The base sets itself
 * as listener of four panels, forwards each frame's elapsed time to the effects, the grid and the
 * panels, and watches Progress.Complete to end the stage. Subclasses read Enable to ignore input
 * while the help or the win windows are up.
 */
using System;
using DataBaseLib;
using UnityEngine;

namespace GameLogic
{
  /// <summary>
  /// Runs a puzzle: the help opens first and the puzzle waits while it or the win windows show.
  /// When the progress is complete and no effect plays, the stage is completed with 3 stars and
  /// the win shows; its OK, like the close button, goes back to the level menu.
  /// </summary>
  public abstract class PuzzleController<TSettings, TProgress, TGridManager, TFx> :
    IPuzzleController,
    PuzzlePanelGui.IListener,
    PuzzleTopRightPanelGui.IListener,
    PuzzleHelpPanelGui.IListener,
    PuzzleWinPanelGui.IListener
    where TSettings : StartSettings
    where TProgress : PuzzleProgress<TSettings>
    where TGridManager : IPuzzleGridManager
    where TFx : FxController
  {
    private readonly LevelNumber LevelNumber;
    private readonly PuzzlePanelGui PuzzlePanelGui;
    private readonly PuzzleTopRightPanelGui PuzzleTopRightPanelGui;
    private readonly PuzzleTopLeftPanelGui PuzzleTopLeftPanelGui;
    private readonly PuzzleHelpPanelGui PuzzleHelpPanelGui;
    private readonly PuzzleCompletedPanelGui PuzzleCompletedPanelGui;
    private readonly PuzzleWinPanelGui PuzzleWinPanelGui;
    private readonly ZtmlPanelGui ZtmlPanelGui;
    private readonly IStateMachine StateMachine;
    /// <summary>
    /// Set once on winning and never cleared, so the win steps run only once.
    /// </summary>
    private bool Won;
    protected TSettings StartSettings { get; private set; }
    protected TProgress Progress { get; private set; }
    protected TGridManager GridManager { get; private set; }
    protected TFx FxController { get; private set; }
    protected StateMachineData StateMachineData { get; private set; }
    protected Camera Camera { get; private set; }

    protected PuzzleController(
      LevelNumber levelNumber,
      TSettings startSettings,
      PuzzlePanelGui puzzlePanelGui,
      PuzzleTopRightPanelGui puzzleTopRightPanelGui,
      PuzzleTopLeftPanelGui puzzleTopLeftPanelGui,
      PuzzleHelpPanelGui puzzleHelpPanelGui,
      PuzzleCompletedPanelGui puzzleCompletedPanelGui,
      PuzzleWinPanelGui puzzleWinPanelGui,
      ZtmlPanelGui ztmlPanelGui,
      StateMachineData stateMachineData,
      IStateMachine stateMachine)
    {
      LevelNumber = levelNumber;
      StartSettings = startSettings;
      PuzzlePanelGui = puzzlePanelGui;
      PuzzleTopRightPanelGui = puzzleTopRightPanelGui;
      PuzzleTopLeftPanelGui = puzzleTopLeftPanelGui;
      PuzzleHelpPanelGui = puzzleHelpPanelGui;
      PuzzleCompletedPanelGui = puzzleCompletedPanelGui;
      PuzzleWinPanelGui = puzzleWinPanelGui;
      ZtmlPanelGui = ztmlPanelGui;
      StateMachineData = stateMachineData;
      StateMachine = stateMachine;

      // The factories run in this order from the base constructor: progress from the settings and
      // a fresh Random, then the grid from the progress, then the effects from the grid. The
      // subclass constructor body has not run yet at this point, so the factories can use only
      // their arguments and fields that have initializers.
      Progress = ConstructPuzzleProgress(new Random(), startSettings);
      GridManager = ConstructGridManager(Progress);
      FxController = ConstructPuzzleFxController(GridManager);
      // Unity's main camera, taken once here for subclasses to use.
      Camera = Camera.main;

      PuzzleTopLeftPanelGui.SetCaption(DataBaseHelper.GetLevel(stateMachineData.DataBase, startSettings.LevelIndex).GetCaption());
      PuzzlePanelGui.SetListener(this);
      PuzzleTopRightPanelGui.SetListener(this);
      PuzzleHelpPanelGui.SetListener(this);
      PuzzleWinPanelGui.SetListener(this);
    }

    protected bool Enable
    {
      // False after the win and while the help shows; the Ztml panel has no effect on it.
      get { return !Won && !PuzzleHelpPanelGui.IsVisible(); }
    }

    protected abstract TProgress ConstructPuzzleProgress(Random random, TSettings startSettings);
    protected abstract TGridManager ConstructGridManager(TProgress progress);
    protected abstract TFx ConstructPuzzleFxController(TGridManager gridManager);
    protected abstract void OnWin();
    protected abstract string GetPuzzleDescription();

    public void OnEnter()
    {
      SetPanelsActive(true);
      // Entering shows the help through the same path as the book button, so the puzzle starts
      // disabled until the help closes.
      OnBookButtonClick();
    }

    public virtual void OnUpdate(float elapse)
    {
      FxController.OnUpdate(elapse);
      GridManager.OnUpdate(elapse);
      PuzzlePanelGui.OnUpdate(elapse);
      PuzzleTopRightPanelGui.OnUpdate(elapse);
      PuzzleHelpPanelGui.OnUpdate(elapse);
      PuzzleCompletedPanelGui.OnUpdate(elapse);
      PuzzleWinPanelGui.OnUpdate(elapse);
      ZtmlPanelGui.OnUpdate(elapse);
      // Waiting for the effects lets the last move finish playing before the win; Won is set first
      // so that these steps run only once.
      if (!Won && Progress.Complete && !FxController.InProcess())
      {
        Won = true;
        OnWin();
        // A solved puzzle always completes its stage with 3 stars.
        StateMachineData.ProfileManager.CompleteSublevel(LevelNumber, 3);
        PuzzleCompletedPanelGui.Show(StartSettings.LevelIndex);
        PuzzleWinPanelGui.Show();
        ZtmlPanelGui.SetVisible(true, false);
      }
    }

    /// <summary>
    /// The screen is black by now, so the panels and the puzzle go at once.
    /// </summary>
    public void OnExit()
    {
      // The puzzle objects go first; the help, completed and win windows are outside
      // SetPanelsActive, so they are turned off one by one.
      GridManager.Destroy();
      SetPanelsActive(false);
      PuzzleHelpPanelGui.SetActive(false);
      PuzzleCompletedPanelGui.SetActive(false);
      PuzzleWinPanelGui.SetActive(false);
      ZtmlPanelGui.SetVisible(false, true);
    }

    private void SetPanelsActive(bool active)
    {
      PuzzlePanelGui.SetActive(active);
      PuzzleTopLeftPanelGui.SetActive(active);
      PuzzleTopRightPanelGui.SetActive(active);
    }

    public void OnBookButtonClick()
    {
      PuzzleHelpPanelGui.Show(GetPuzzleDescription());
      ZtmlPanelGui.SetVisible(true, false);
    }

    public void OnHelpCloseButtonClick()
    {
      // Closing the help makes Enable true again, unless the puzzle is already won.
      PuzzleHelpPanelGui.Hide();
      ZtmlPanelGui.SetVisible(false, false);
    }

    public void OnCloseButtonClick()
    {
      // Leaving through the close button before a win completes nothing, and the stage stays as it
      // was.
      GameplayHelper.SetLevelMenuState(StateMachine, StateMachineData.ProfileManager);
    }

    public void OnWinOkButtonClick()
    {
      GameplayHelper.SetLevelMenuState(StateMachine, StateMachineData.ProfileManager);
    }
  }
}

/*
 * Runs the mirror puzzle's input loop on top of the shared puzzle controller. The base class calls
 * the three Construct methods to build the progress, the grid manager and the effect controller.
 * Each frame, OnUpdate finds the tile under the cursor and starts a drag on mouse press. While the
 * button is held, it asks Progress to swap the dragged tile with each adjacent position it passes
 * over and hands each result to the effect controller. Drag and SelectedRealCoord carry the drag
 * between frames.
 */
using System;

namespace GameLogic
{
  public class Puzzle11Controller : PuzzleController<Puzzle11StartSettings, Puzzle11Progress, Puzzle11GridManager,
    Puzzle11FxController>
  {
    private bool Drag;
    /// <summary>
    /// Board position of the dragged tile. It is reassigned after every swap, so the drag keeps
    /// following the tile that just moved.
    /// </summary>
    private Index2<RealCoord> SelectedRealCoord;

    public Puzzle11Controller(
      LevelNumber levelNumber,
      Puzzle11StartSettings puzzle11StartSettings,
      PuzzlePanelGui puzzlePanelGui,
      PuzzleTopRightPanelGui puzzleTopRightPanelGui,
      PuzzleTopLeftPanelGui puzzleTopLeftPanelGui,
      PuzzleHelpPanelGui puzzleHelpPanelGui,
      PuzzleCompletedPanelGui puzzleCompletedPanelGui,
      PuzzleWinPanelGui puzzleWinPanelGui,
      ZtmlPanelGui ztmlPanelGui,
      StateMachineData stateMachineData,
      IStateMachine stateMachine)
      : base(levelNumber,
        puzzle11StartSettings,
        puzzlePanelGui,
        puzzleTopRightPanelGui,
        puzzleTopLeftPanelGui,
        puzzleHelpPanelGui,
        puzzleCompletedPanelGui,
        puzzleWinPanelGui,
        ztmlPanelGui,
        stateMachineData,
        stateMachine)
    {
    }

    protected override Puzzle11Progress ConstructPuzzleProgress(
      Random random,
      Puzzle11StartSettings startSettings)
    {
      return new Puzzle11Progress(random, startSettings);
    }

    protected override Puzzle11GridManager ConstructGridManager(Puzzle11Progress progress)
    {
      return new Puzzle11GridManager(progress, StateMachineData.AssetBundleManager);
    }

    protected override Puzzle11FxController ConstructPuzzleFxController(
      Puzzle11GridManager gridManager)
    {
      return new Puzzle11FxController(gridManager);
    }

    protected override void OnWin()
    {
      GridManager.HideSelection();
    }

    protected override string GetPuzzleDescription()
    {
      return StateMachineData.GetLocalizedText(
        DataBaseLib.LocalizedTextType.Puzzle11_mameplayu_mirror_);
    }

    public override void OnUpdate(float elapse)
    {
      base.OnUpdate(elapse);
      if (!Enable)
        return;

      var selectedTile = GridManager.GetSelectedPuzzleTile(Camera);
      if (selectedTile != null)
      {
        // A drag can start only if the hovered tile's board position is one that Progress
        // currently holds.
        var selectedTileIndex = Progress.Array.FindIndex(i => selectedTile.RealCoord.IsEqual(i));
        if (selectedTileIndex.IsJust && UnityEngine.Input.GetMouseButtonDown(0) && !Drag)
        {
          Drag = true;
          SelectedRealCoord = selectedTile.RealCoord;
          GridManager.ShowSelection(GridManager.PuzzleTile.Get(selectedTileIndex.Value), 1f);
        }
        
        if (Drag && UnityEngine.Input.GetMouseButton(0))
        {
          // A swap needs three things: no effect still running, a cursor on a different position,
          // and a target that Progress reports as adjacent. Otherwise the drag simply waits.
          if (!FxController.InProcess() &&
            SelectedRealCoord.NotEqual(selectedTile.RealCoord) &&
            Progress.CanMove(SelectedRealCoord, selectedTile.RealCoord))
          {
            var moveResult = Progress.Move(SelectedRealCoord, selectedTile.RealCoord);
            FxController.Execute(moveResult);
            SelectedRealCoord = selectedTile.RealCoord;
          }
        }
      }
      // This is checked even when no tile is hovered, so releasing the button outside the grid
      // still ends the drag and hides the highlight.
      if (Drag && !UnityEngine.Input.GetMouseButton(0))
      {
        Drag = false;
        GridManager.HideSelection();
      }
    }
  }
}

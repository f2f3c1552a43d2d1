/*
 * Runs the Puzzle2 input loop on top of the shared puzzle controller. The base class calls the
 * Construct methods to build the progress, the grid manager and the effect controller. Each frame,
 * OnUpdate highlights the hovered tile. On mouse press it asks Progress to open that tile and
 * passes the result to the effect controller.
 */
using System;

namespace GameLogic
{
  public class Puzzle2Controller : PuzzleController<Puzzle2StartSettings, Puzzle2Progress,
    Puzzle2GridManager, Puzzle2FxController>
  {
    public Puzzle2Controller(
      LevelNumber levelNumber, 
      Puzzle2StartSettings puzzle2StartSettings, 
      PuzzlePanelGui puzzlePanelGui, 
      PuzzleTopRightPanelGui puzzleTopRightPanelGui,
      PuzzleTopLeftPanelGui puzzleTopLeftPanelGui,
      PuzzleHelpPanelGui puzzleHelpPanelGui,
      PuzzleCompletedPanelGui puzzleCompletedPanelGui, 
      PuzzleWinPanelGui puzzleWinPanelGui,
      ZtmlPanelGui ztmlPanelGui,
      StateMachineData stateMachineData,
      IStateMachine stateMachine) :
      base(levelNumber, puzzle2StartSettings, puzzlePanelGui, 
        puzzleTopRightPanelGui,        puzzleTopLeftPanelGui, 
        puzzleHelpPanelGui, puzzleCompletedPanelGui, 
        puzzleWinPanelGui, ztmlPanelGui, stateMachineData, stateMachine)
    {
    }

    protected override Puzzle2Progress ConstructPuzzleProgress(Random random,
      Puzzle2StartSettings startSettings)
    {
      return new Puzzle2Progress(random, startSettings);
    }

    protected override Puzzle2GridManager ConstructGridManager(Puzzle2Progress progress)
    {
      return new Puzzle2GridManager(progress, StateMachineData.AssetBundleManager);
    }

    protected override Puzzle2FxController ConstructPuzzleFxController
      (Puzzle2GridManager gridManager)
    {
      return new Puzzle2FxController(gridManager);
    }

    protected override void OnWin()
    {
    }

    protected override string GetPuzzleDescription()
    {
      var description =
        StateMachineData.GetLocalizedText(DataBaseLib.LocalizedTextType.Puzzle2_vybratiIRaspolojitM);
      // Any {count} placeholder in the localized text is replaced with StartSettings.MatchCount.
      description = description.Replace("{count}", StartSettings.MatchCount.ToString());
      return description;
    }
    
    public override void OnUpdate(float elapse)
    {
      base.OnUpdate(elapse);
      if (!Enable)
        return;

      var selectedTile = GridManager.GetSelectedPuzzleTile(Camera);
      if (selectedTile != null)
      {
        // Tiles that are already solved, or that refuse selection, count as not hovered, so they
        // get no highlight and cannot be opened.
        if (Progress.Solved[selectedTile.RightCoord] || !selectedTile.CanBeSelected())
          selectedTile = null;
      }
      if (selectedTile != null)
        GridManager.ShowSelection(selectedTile, 1f);
      else
        GridManager.HideSelection();

      if (selectedTile != null)
      {
        if (UnityEngine.Input.GetMouseButtonDown(0))
        {
          // Open runs only after CanOpen agrees. Its result goes straight to the effect
          // controller, which plays the processes it holds.
          if (Progress.CanOpen(selectedTile.RightCoord))
          {
            var moveResult = Progress.Open(selectedTile.RightCoord);
            FxController.Execute(moveResult);
          }
        }
      }
    }
  }
}

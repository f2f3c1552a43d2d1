/*
 * Builds a puzzle screen. The constructor finds each puzzle panel in the scene, then picks the
 * controller class from the settings' puzzle type and hands it the panels and the state machine.
 * After that the state only forwards update, enter and exit to that controller, and gives its own
 * BlackZtmlPanelGui to the state machine for fades.
 */
using System;
using DataBaseLib;
using UnityEngine;

namespace GameLogic
{
	/// <summary>
	/// Puzzle state. Finds the puzzle panels and builds the controller of the settings' puzzle type.
	/// </summary>
	public class PuzzleState : State
	{
		/// <summary>
		/// Either a Puzzle2Controller or a Puzzle11Controller, set once in the constructor.
		/// </summary>
		private readonly IPuzzleController PuzzleController;
		private readonly BlackZtmlPanelGui BlackZtmlPanelGui;

		public PuzzleState(StateMachineData stateMachineData, IStateMachine stateMachine, LevelNumber levelNumber, StartSettings startSettings)
			: base(stateMachineData, stateMachine)
		{
			Debug.Log(String.Format("{0} for stage {1}", startSettings.PuzzleType, levelNumber.Log()));
			var puzzlePanelGui = PuzzlePanelGui.Find(stateMachine);
			var puzzleTopRightPanelGui = PuzzleTopRightPanelGui.Find(stateMachine);
			var puzzleTopLeftPanelGui = PuzzleTopLeftPanelGui.Find();
			var puzzleHelpPanelGui = PuzzleHelpPanelGui.Find();
			var puzzleCompletedPanelGui = PuzzleCompletedPanelGui.Find();
			var puzzleWinPanelGui = PuzzleWinPanelGui.Find();
			var ztmlPanelGui = ZtmlPanelGui.Find();
			BlackZtmlPanelGui = BlackZtmlPanelGui.Find();

			// Only Puzzle2 and Puzzle11 are handled; Puzzle10 or any other value reaches the
			// default and throws, so the state is never built with a null controller.
			switch (startSettings.PuzzleType)
			{
				case PuzzleType.Puzzle2:
					// The cast assumes the settings object matches its PuzzleType; if it does not,
					// the cast throws InvalidCastException.
					PuzzleController = new Puzzle2Controller(levelNumber, (Puzzle2StartSettings)startSettings, puzzlePanelGui, puzzleTopRightPanelGui, puzzleTopLeftPanelGui,
						puzzleHelpPanelGui, puzzleCompletedPanelGui, puzzleWinPanelGui, ztmlPanelGui, stateMachineData, stateMachine);
					break;
				case PuzzleType.Puzzle11:
					PuzzleController = new Puzzle11Controller(levelNumber, (Puzzle11StartSettings)startSettings, puzzlePanelGui, puzzleTopRightPanelGui, puzzleTopLeftPanelGui,
						puzzleHelpPanelGui, puzzleCompletedPanelGui, puzzleWinPanelGui, ztmlPanelGui, stateMachineData, stateMachine);
					break;
				default:
					throw new Exception(String.Format("Unknown puzzleType {0}", startSettings.PuzzleType.ToString().Envelope()));
			}
		}

		public override void OnUpdate(float elapse)
		{
			PuzzleController.OnUpdate(elapse);
		}

		public override void OnEnter(AnimationTriggerType closeButtonAnimation, AnimationTriggerType leftArrowButtonAnimation, AnimationTriggerType rightArrowButtonAnimation)
		{
			PuzzleController.OnEnter();
		}

		public override BlackZtmlPanelGui GetBlackZtmlPanelGui()
		{
			return BlackZtmlPanelGui;
		}

		public override void OnExit(bool hideCloseButton, bool hideLeftArrowButton, bool hideRightArrowButton)
		{
			PuzzleController.OnExit();
		}
	}
}

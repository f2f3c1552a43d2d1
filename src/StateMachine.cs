/*
 * Runs the game's screen flow as a Unity component. Start builds the shared data and the message
 * and tooltip panels, then requests the main menu. Each Set...State call stores a factory and the
 * wanted button visibility and shows the current screen's black panel. Update changes screens only
 * once the black panel reports Showed, then ticks the screen and the overlay panels.
 */
using System;
using DataBaseLib;
using UnityEngine;

namespace GameLogic
{
	/// <summary>
	/// The start of the game. It opens the main menu and changes screens: the current screen fades
	/// to black, exits, and the next one is built and fades in.
	/// </summary>
	public class StateMachine : MonoBehaviour, IStateMachine
	{
		public StateMachineData StateMachineData { get; private set; }
		private State CurrentState;
		/// <summary>
		/// Factory for the pending screen, or null when no change is waiting; the next screen is
		/// therefore built only after the fade finishes.
		/// </summary>
		private Func<State> NextState;
		private bool CloseButtonVisible;
		private bool LeftArrowVisible;
		private bool RightArrowVisible;
		private bool NextCloseButtonVisible;
		private bool NextLeftArrowVisible;
		private bool NextRightArrowVisible;
		private MessagePanelGui MessagePanelGui;
		private TooltipPanelGui TooltipPanelGui;
		private DialoguePanelGui DialoguePanelGui;
		/// <summary>
		/// Toggled by F1 only while cheats are enabled; OnGUI then lets the current screen draw its
		/// cheat menu and closes it when OnCheatGui returns true.
		/// </summary>
		private bool CheatMenuVisible;

		private void Start()
		{
			StateMachineData = new StateMachineData(GetComponent<AudioSource>());
			MessagePanelGui = MessagePanelGui.Find();
			TooltipPanelGui = TooltipPanelGui.Find();
			SetMainMenuState();
		}

		private void Update()
		{
			var elapse = Time.deltaTime;
			if (StateMachineData.CheatManager.CheatEnabled && Input.GetKeyDown(KeyCode.F1))
			{
				CheatMenuVisible = !CheatMenuVisible;
			}
			// On the first frame CurrentState is null, so the main menu requested in Start is
			// built without waiting for a fade.
			if (NextState != null && (CurrentState == null || CurrentState.GetBlackZtmlPanelGui().Showed()))
			{
				ChangeState();
			}
			// This runs after any change, so a new screen gets its first update in the same frame
			// it was built.
			CurrentState.OnUpdate(elapse);
			CurrentState.GetBlackZtmlPanelGui().OnUpdate(elapse);
			MessagePanelGui.OnUpdate(elapse);
			TooltipPanelGui.OnUpdate(elapse);
			if (DialoguePanelGui != null)
			{
				DialoguePanelGui.OnUpdate(elapse);
			}
		}

		private void OnGUI()
		{
			if (CheatMenuVisible && CurrentState.OnCheatGui())
			{
				CheatMenuVisible = false;
			}
		}

		private void RequestState(Func<State> nextState, bool closeButtonVisible, bool leftArrowVisible, bool rightArrowVisible)
		{
			NextState = nextState;
			NextCloseButtonVisible = closeButtonVisible;
			NextLeftArrowVisible = leftArrowVisible;
			NextRightArrowVisible = rightArrowVisible;
			// With no current screen nothing fades; a second request before the change replaces
			// the pending factory and flags.
			if (CurrentState != null)
			{
				CurrentState.GetBlackZtmlPanelGui().Show();
			}
		}

		private void ChangeState()
		{
			if (CurrentState != null)
			{
				// A hide flag is true only for a button that is visible now and not wanted next;
				// the close button visible and the next close flag false gives hideCloseButton
				// true.
				CurrentState.OnExit(CloseButtonVisible && !NextCloseButtonVisible, LeftArrowVisible && !NextLeftArrowVisible, RightArrowVisible && !NextRightArrowVisible);
			}
			HideTooltipPanel();
			// NextState is cleared before the factory runs, so a request made while the new screen
			// is built or entered is kept for a later frame instead of being wiped.
			var nextState = NextState;
			NextState = null;
			CurrentState = nextState();
			CurrentState.OnEnter(GetAnimation(CloseButtonVisible, NextCloseButtonVisible), GetAnimation(LeftArrowVisible, NextLeftArrowVisible), GetAnimation(RightArrowVisible, NextRightArrowVisible));
			CloseButtonVisible = NextCloseButtonVisible;
			LeftArrowVisible = NextLeftArrowVisible;
			RightArrowVisible = NextRightArrowVisible;
		}

		/// <summary>
		/// A newly wanted button shows, one that stays visible shows instantly, any other hides.
		/// </summary>
		private static AnimationTriggerType GetAnimation(bool visible, bool nextVisible)
		{
			if (!nextVisible)
				return AnimationTriggerType.Hide;
			return visible ? AnimationTriggerType.ShowInstantly : AnimationTriggerType.Show;
		}

		public void SetMainMenuState()
		{
			// The main menu, puzzle, mosaic, paywall and store requests ask for no buttons; only
			// the level menu shows the close button, with the arrows as the caller asks.
			RequestState(() => new MainMenuState(StateMachineData, this), false, false, false);
		}

		public void SetLevelMenuState(bool showLeftArrow, bool showRightArrow)
		{
			RequestState(() => new LevelMenuState(StateMachineData, this), true, showLeftArrow, showRightArrow);
		}

		public void SetMosaicState(LevelDataBaseItem level, bool a, bool b)
		{
			RequestState(() => new StandInState(StateMachineData, this, "Mosaic", String.Format("{0} {1} {2}", level.LevelNumber.Log(), a, b)), false, false, false);
		}

		public void SetPuzzleState(LevelNumber levelNumber, StartSettings startSettings)
		{
			RequestState(() => new PuzzleState(StateMachineData, this, levelNumber, startSettings), false, false, false);
		}

		public void SetPaywallState()
		{
			RequestState(() => new StandInState(StateMachineData, this, "Paywall", ""), false, false, false);
		}

		public void SetStoreState(bool value)
		{
			LevelMenuController.RemoveStoreButtonJimJim();
			RequestState(() => new StandInState(StateMachineData, this, "Store", value.ToString()), false, false, false);
		}

		public void ShowMessagePanel(string text, MessagePanelGui.PanelSize size)
		{
			MessagePanelGui.Show(text, size);
		}

		public void ShowDialoguePanel(string text, Action onOk, Action onCancel)
		{
			// Only one dialogue is kept: an open one is destroyed before a new one is created
			// under "Canvas".
			if (DialoguePanelGui != null)
			{
				DialoguePanelGui.Destroy();
			}
			DialoguePanelGui = DialoguePanelGui.Create(this, RenderHelper.Find("Canvas"));
			DialoguePanelGui.SetText(text);
			DialoguePanelGui.SetListener(onOk, onCancel);
		}

		public void ShowTooltipPanel(LocalizedTextType localizedTextType, Vector3 position)
		{
			TooltipPanelGui.Show(StateMachineData.GetLocalizedText(localizedTextType), position);
		}

		public void HideTooltipPanel()
		{
			TooltipPanelGui.Hide();
		}
	}
}

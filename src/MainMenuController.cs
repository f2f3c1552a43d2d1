/*
 * Reacts to the main menu buttons and to the difficulty and crystal windows, writing each choice
 * into the profile or the settings held by StateMachineData. Each window opens with the Ztml panel
 * made visible and hides that panel again when it closes. Choosing a difficulty is the step that
 * leaves the main menu for the level menu.
 */
namespace GameLogic
{
	using DataBaseLib;
	using UnityEngine;

	/// <summary>
	/// Controller of the main menu: Play picks the difficulty and opens the level menu, Crystal
	/// picks the crystal of the pictures, the checkbox turns sounds on and off, Exit asks first.
	/// </summary>
	public class MainMenuController :
		MainMenuPanelGui.IListener,
		DifficultyPanelGui.IListener,
		CrystalWindowPanelGui.IListener
	{
		private readonly DifficultyPanelGui DifficultyPanelGui;
		private readonly CrystalWindowPanelGui CrystalWindowPanelGui;
		private readonly ZtmlPanelGui ZtmlPanelGui;
		private readonly StateMachineData StateMachineData;
		private readonly IStateMachine StateMachine;

		public MainMenuController(
			DifficultyPanelGui difficultyPanelGui,
			CrystalWindowPanelGui crystalWindowPanelGui,
			ZtmlPanelGui ztmlPanelGui,
			StateMachineData stateMachineData,
			IStateMachine stateMachine)
		{
			DifficultyPanelGui = difficultyPanelGui;
			CrystalWindowPanelGui = crystalWindowPanelGui;
			ZtmlPanelGui = ztmlPanelGui;
			StateMachineData = stateMachineData;
			StateMachine = stateMachine;
		}

		public void OnPlayButtonClick()
		{
			// The window opens on the difficulty already stored in the current profile.
			DifficultyPanelGui.Show(StateMachineData.ProfileManager.CurrentProfile.GameplayMode);
			ZtmlPanelGui.SetVisible(true, false);
		}

		public void OnDifficultyWindowClose(GameplayMode gameplayMode)
		{
			// The choice is written to the profile before the state changes, so the level menu
			// state is entered with the new mode already set.
			StateMachineData.ProfileManager.CurrentProfile.GameplayMode = gameplayMode;
			DifficultyPanelGui.Hide();
			ZtmlPanelGui.SetVisible(false, false);
			GameplayHelper.SetLevelMenuState(StateMachine, StateMachineData.ProfileManager);
		}

		public void OnCrystalButtonClick()
		{
			// The refresh runs first, so the window opens marking the crystal now stored in
			// settings.
			CrystalWindowPanelGui.RefreshSelectedCrystal();
			CrystalWindowPanelGui.Show();
			ZtmlPanelGui.SetVisible(true, false);
		}

		public void OnSelectCrystal(Index1<CrystalSet> crystalIndex)
		{
			// Picking a crystal saves it at once; the OK button only closes the window.
			StateMachineData.SettingsManager.CurrentCrystalIndex = crystalIndex;
			CrystalWindowPanelGui.RefreshSelectedCrystal();
		}

		public void OnCrystalWindowOkClick()
		{
			CrystalWindowPanelGui.Hide();
			ZtmlPanelGui.SetVisible(false, false);
		}

		public void OnSoundChange(bool soundEnabled)
		{
			StateMachineData.SettingsManager.SoundEnabled = soundEnabled;
		}

		public void OnExitButtonClick()
		{
			// The game quits only through the dialogue's action, so pressing the exit button alone
			// never closes it.
			StateMachine.ShowDialoguePanel(StateMachineData.GetLocalizedText(LocalizedTextType.ExitQuestion), Application.Quit, null);
		}
	}
}

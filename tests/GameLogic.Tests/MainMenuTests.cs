/*
 * Checks the main menu and its dialogs through the Game harness: the difficulty choice, the
 * crystal window, the sound toggle and the quit confirmation. Each test clicks screen paths, then
 * checks Screen lines, profile or settings values, console output or Host flags.
 */
using UnityEngine;
using Xunit;

namespace GameLogic.Tests
{
	public class MainMenuTests
	{
		[Fact]
		public void PlayPicksDifficultyStoresItAndPreselectsItNextTime()
		{
			var game = new Game();
			game.Click("MainMenuPanelGui/PlayButton");
			// OK stays disabled until a difficulty is picked.
			Assert.Equal("DifficultyPanelGui/OkButton: button(off)", game.Line("DifficultyPanelGui/OkButton"));
			game.Click("DifficultyPanelGui/ExpertButton");
			// The picked button becomes disabled with the Selected flag, so Host.Click must refuse
			// a second click on it.
			Assert.Equal("DifficultyPanelGui/ExpertButton: button(off) bools=[Selected]", game.Line("DifficultyPanelGui/ExpertButton"));
			Assert.False(Host.Click("DifficultyPanelGui/ExpertButton"));
			game.Click("DifficultyPanelGui/OkButton");
			Assert.Equal(GameplayMode.Expert, game.Data.ProfileManager.CurrentProfile.GameplayMode);
			Assert.Contains("LevelBoxContainerGui/Caption: text=\"Level 1: Meadow\"", game.Screen);

			game.Click("LevelTopRightPanelGui/CloseButton");
			game.Click("MainMenuPanelGui/PlayButton");
			// On the next visit the stored choice is preselected and OK is enabled at once.
			Assert.Equal("DifficultyPanelGui/OkButton: button", game.Line("DifficultyPanelGui/OkButton"));
			Assert.Equal("DifficultyPanelGui/ExpertButton: button(off) bools=[Selected]", game.Line("DifficultyPanelGui/ExpertButton"));
		}

		[Fact]
		public void CrystalWindowStoresCrystalMovesFrameAndRecoloursPictures()
		{
			var game = new Game();
			game.Click("MainMenuPanelGui/CrystalButton");
			// CrystalButton3 is moved to x = 30 first, so the test can tell that the selection
			// frame follows the clicked button's position.
			Host.FindPath("CrystalWindowPanelGui/CrystalButton3").transform.localPosition = new Vector3(30, 0, 0);
			game.Click("CrystalWindowPanelGui/CrystalButton3");
			Assert.Equal(new Index1<CrystalSet>(3), game.Data.SettingsManager.CurrentCrystalIndex);
			Assert.Equal(30, Host.FindPath("CrystalWindowPanelGui/Selection").transform.localPosition.x);
			game.Click("CrystalWindowPanelGui/OkButton");
			Assert.Null(game.Line("CrystalWindowPanelGui"));

			game.EnterLevelMenu();
			// The chosen crystal also recolours the level pictures: Crystal3 sprites appear and
			// none of Crystal1.
			Assert.Contains("PictureColorGui/Color: sprite=Crystal/Crystal3_1", game.Screen);
			Assert.DoesNotContain("Crystal/Crystal1_", game.Screen);
		}

		[Fact]
		public void SoundCheckboxTurnsSoundsOffAndOn()
		{
			var game = new Game();
			game.Click("MainMenuPanelGui/SoundCheckbox");
			Assert.False(game.Data.SettingsManager.SoundEnabled);
			// With sound off, the checkbox line has no flag after "button".
			Assert.Equal("MainMenuPanelGui/SoundCheckbox: button", game.Line("MainMenuPanelGui/SoundCheckbox"));
			Assert.DoesNotContain("sound:", Game.Output(() => game.Click("MainMenuPanelGui/PlayButton")));
			game.Click("DifficultyPanelGui/EasyButton");
			game.Click("DifficultyPanelGui/OkButton");
			game.Click("LevelTopRightPanelGui/CloseButton");
			game.Click("MainMenuPanelGui/SoundCheckbox");
			Assert.Contains("sound: Sound/Button", Game.Output(() => game.Click("MainMenuPanelGui/PlayButton")));
		}

		[Fact]
		public void ExitAsksFirstCancelStaysOkQuits()
		{
			var game = new Game();
			game.Click("MainMenuPanelGui/ExitButton");
			Assert.Contains("Canvas/DialoguePanelPref/MainPanel/Caption: text=\"Do you really want to quit?\"", game.Screen);
			game.Click("Canvas/DialoguePanelPref/MainPanel/CancelButton");
			// Cancel closes the dialog without setting QuitRequested; only OK sets it.
			Assert.Null(game.Line("Canvas/DialoguePanelPref"));
			Assert.False(Host.QuitRequested);
			game.Click("MainMenuPanelGui/ExitButton");
			game.Click("Canvas/DialoguePanelPref/MainPanel/OkButton");
			Assert.True(Host.QuitRequested);
		}
	}
}

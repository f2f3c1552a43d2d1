/*
 * Drives the level menu through the Game harness: each test clicks screen paths, runs frames and
 * checks Screen lines, and it wraps actions in Game.Output where sounds or log lines matter.
 * Progress is often changed straight in ProfileManager, and a click on the current page dot then
 * makes the menu pick the changes up and play them. The last test runs the separate Player program
 * instead, feeding it a command script and checking what it prints.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace GameLogic.Tests
{
	public class LevelMenuTests
	{
		/// <summary>
		/// Reaches the menu with Normal difficulty, then dismisses the info panel that the first
		/// visit to level 1 shows.
		/// </summary>
		private static Game EnterLevelMenu()
		{
			var game = new Game();
			game.EnterLevelMenu();
			game.Click("InfoPanelGui/OkButton");
			return game;
		}

		/// <summary>
		/// Keeps only "sound:" lines and drops the button click sound, so the arrays hold just the
		/// sounds that progress changes play.
		/// </summary>
		private static string[] Sounds(string output)
		{
			return output.Split('\n').Where(line => line.StartsWith("sound:") && line != "sound: Sound/Button").ToArray();
		}

		[Fact]
		public void LevelMenuShowsTheLevelAndItsInfoOnTheFirstVisitOnly()
		{
			var game = new Game();
			game.EnterLevelMenu();
			var screen = game.Screen;
			Assert.Contains("InfoPanelGui/Caption: text=\"Level 1: Meadow\"", screen);
			Assert.Contains("LevelBoxContainerGui/Caption: text=\"Level 1: Meadow\"", screen);
			// Equal rather than Contains: the first box's line must read exactly "button", with no
			// lock, animation or flags after it.
			Assert.Equal("LevelBoxContainerGui/LevelBox_1: button", game.Line("LevelBoxContainerGui/LevelBox_1"));
			Assert.Contains("LevelBoxContainerGui/LevelBox_2/LockIcon: sprite=Gui/LockIcon", screen);
			Assert.Contains("LevelBoxContainerGui/LevelBox_4/Frame: sprite=Gui/FrameBonus", screen);
			Assert.Contains("LevelBoxContainerGui/LevelBox_5/PuzzleImage: sprite=Puzzle/PuzzleImage1", screen);
			Assert.Contains("LevelBoxContainerGui/LevelBox_1/Picture/PictureColorGui/Color: sprite=Crystal/Crystal1_3", screen);
			// The current page dot carries the Current flag at full alpha, while the second
			// level's dot is disabled and dimmed to 0.30.
			Assert.Contains("LevelPanelGui/DotPanel/PageDot_1: button bools=[Current] alpha=1.00", screen);
			Assert.Contains("LevelPanelGui/DotPanel/PageDot_2: button(off) alpha=0.30", screen);
			Assert.Contains("RightArrowButton/LockIcon: sprite=Gui/LockIcon", screen);

			// Clicking the current page dot reloads the page, and the info panel must not come
			// back after it has been dismissed once.
			game.Click("InfoPanelGui/OkButton");
			game.Click("LevelPanelGui/DotPanel/PageDot_1");
			Assert.Null(game.Line("InfoPanelGui"));

			// Hovering a box for three frames puts a rotation on its picture. One frame after the
			// hover ends, no rot= may remain anywhere on the screen.
			Host.Hover("LevelBoxContainerGui/LevelBox_1");
			game.Frames(3);
			Assert.Contains("LevelBox_1/Picture/PictureColorGui: rot=", game.Screen);
			Host.Hover(null);
			game.Frames(1);
			Assert.DoesNotContain("rot=", game.Screen);
		}

		[Fact]
		public void ReturnPlaysEachChangeOnceInOrder()
		{
			var game = EnterLevelMenu();
			// Completes stages 1 to 3 of level 1 straight in the profile, and the menu only learns
			// of this on the page dot click below.
			game.Complete(1, 1, 2, 3);
			// The click's own 20 frames must start only the first change, a single CrystalUnlocked
			// sound.
			var first = Game.Output(() => game.Click("LevelPanelGui/DotPanel/PageDot_1"));
			Assert.Equal(new[] { "sound: Sound/CrystalUnlocked" }, Sounds(first));
			// Steps one frame at a time for 300 frames while collecting output. On every frame,
			// the first box's Star_1 may be on screen only once a StarGained sound has printed, so
			// a star never appears ahead of its sound.
			for (var frame = 0; frame < 300; frame++)
			{
				first += Game.Output(() => game.Frames(1));
				Assert.True(first.Contains("StarGained") || game.Line("LevelBoxContainerGui/LevelBox_1/Star_1") == null);
			}
			// Exact equality: three CrystalUnlocked and StarGained pairs, then two more
			// CrystalUnlocked and one LevelUnlocked, with no other sound in between or after.
			Assert.Equal(new[]
			{
				"sound: Sound/CrystalUnlocked", "sound: Sound/StarGained",
				"sound: Sound/CrystalUnlocked", "sound: Sound/StarGained",
				"sound: Sound/CrystalUnlocked", "sound: Sound/StarGained",
				"sound: Sound/CrystalUnlocked", "sound: Sound/CrystalUnlocked", "sound: Sound/LevelUnlocked"
			}, Sounds(first));
			// After the sequence the unlock shows on screen: the third box has its third star, the
			// right arrow has lost its lock, and the second page dot is enabled at full alpha.
			Assert.Contains("LevelBoxContainerGui/LevelBox_3/Star_3", game.Screen);
			Assert.Null(game.Line("RightArrowButton/LockIcon"));
			Assert.Contains("LevelPanelGui/DotPanel/PageDot_2: button alpha=1.00", game.Screen);

			// A second reload logs "stats: stored" and shows the First crystal achievement, which
			// OK closes.
			Assert.Contains("stats: stored", Game.Output(() => game.Click("LevelPanelGui/DotPanel/PageDot_1")));
			Assert.Equal("AchievementPanelGui/Caption: text=\"First crystal\"", game.Line("AchievementPanelGui/Caption"));
			game.Click("AchievementPanelGui/OkButton");
			Assert.Null(game.Line("AchievementPanelGui"));

			// A third reload followed by 100 frames must replay nothing, neither sounds nor the
			// achievement, so each change plays only once.
			var third = Game.Output(() => { game.Click("LevelPanelGui/DotPanel/PageDot_1"); game.Frames(100); });
			Assert.Empty(Sounds(third));
			Assert.Null(game.Line("AchievementPanelGui"));
		}

		[Fact]
		public void MainLevelsCompleteShowsOnceWhenEveryMainStageIsDone()
		{
			var game = EnterLevelMenu();
			game.Data.PurchaseManager.SetState(true, true);
			game.Complete(1, 1, 2, 3);
			game.Complete(2, 1, 2, 3);
			game.Complete(3, 1, 2, 3);
			// The reload and 200 frames let all queued changes play before the big-frame message
			// is checked.
			game.Click("LevelPanelGui/DotPanel/PageDot_1");
			game.Frames(200);
			Assert.Contains("MessagePanelGui/Text: text=\"Every main stage is complete. Well done!\"", game.Screen);
			Assert.Contains("MessagePanelGui/BigFrame", game.Screen);
			game.Click("MessagePanelGui/OkButton");
			// A second reload must not show the message again.
			game.Click("LevelPanelGui/DotPanel/PageDot_1");
			game.Frames(200);
			Assert.Null(game.Line("MessagePanelGui"));
		}

		[Fact]
		public void ArrowsAndDotsChangeLevelAndALockedArrowExplains()
		{
			var game = EnterLevelMenu();
			// While level 1's main stages are incomplete, the right arrow shows a message
			// explaining the lock.
			game.Click("LevelArrowPanelGui/RightArrowPanel/RightArrowButton");
			Assert.Contains("MessagePanelGui/Text: text=\"Complete the main stages of this level to open the next one.\"", game.Screen);
			game.Click("MessagePanelGui/OkButton");

			game.Complete(1, 1, 2, 3);
			// Once the unlock has played over 200 frames, the right arrow opens level 2, and its
			// first visit shows an info panel that has to be dismissed.
			game.Click("LevelPanelGui/DotPanel/PageDot_1");
			game.Frames(200);
			game.Click("LevelArrowPanelGui/RightArrowPanel/RightArrowButton");
			Assert.Contains("LevelBoxContainerGui/Caption: text=\"Level 2: River\"", game.Screen);
			game.Click("InfoPanelGui/OkButton");
			// Level 2's main stages are not complete, so the right arrow keeps the caption and
			// shows its message in the small frame rather than the big one.
			game.Click("LevelArrowPanelGui/RightArrowPanel/RightArrowButton");
			Assert.Contains("Level 2: River", game.Line("LevelBoxContainerGui/Caption"));
			Assert.Contains("MessagePanelGui/SmallFrame", game.Screen);
			game.Click("MessagePanelGui/OkButton");
			// The left arrow goes back one level, and a page dot jumps straight to its own level.
			game.Click("LevelArrowPanelGui/LeftArrowPanel/LeftArrowButton");
			Assert.Contains("Level 1: Meadow", game.Line("LevelBoxContainerGui/Caption"));
			game.Click("LevelPanelGui/DotPanel/PageDot_2");
			Assert.Contains("Level 2: River", game.Line("LevelBoxContainerGui/Caption"));
		}

		[Fact]
		public void OnMobileAPurchaseLockOpensThePaywall()
		{
			var game = new Game();
			// Mobile is switched on after the Game is built. Level 2 is made current before
			// entering the menu, so the info panel shown is level 2's, and the right arrow is
			// pressed from level 2.
			Host.Mobile = true;
			game.Complete(1, 1, 2, 3);
			game.Data.ProfileManager.SetCurrentLevelIndex(new Index1<LevelSet>(2));
			game.EnterLevelMenu();
			game.Click("InfoPanelGui/OkButton");
			game.Click("LevelArrowPanelGui/RightArrowPanel/RightArrowButton");
			// On mobile the arrow opens the paywall and shows no lock message, even though level
			// 2's main stages are not complete here.
			Assert.Contains("PaywallPanelGui/Caption", game.Screen);
			Assert.Null(game.Line("MessagePanelGui"));
		}

		[Fact]
		public void StageClicksShowLockMessagesOrOpenTheMosaic()
		{
			var game = EnterLevelMenu();
			// There is no OK between these three clicks. Each locked box must stay clickable while
			// the previous message is open, and its own text must replace that message.
			game.Click("LevelBoxContainerGui/LevelBox_2");
			Assert.Contains("Complete the stage before to open this one.", game.Line("MessagePanelGui/Text"));
			game.Click("LevelBoxContainerGui/LevelBox_4");
			Assert.Contains("The bonus stage opens when the main stages are complete.", game.Line("MessagePanelGui/Text"));
			game.Click("LevelBoxContainerGui/LevelBox_5");
			Assert.Contains("The puzzle opens when the main stages are complete.", game.Line("MessagePanelGui/Text"));
			game.Click("MessagePanelGui/OkButton");

			// Box 1 is open, so clicking it logs the mosaic start for stage [1, 1], and the
			// mosaic's close button leads back to the same level.
			Assert.Contains("Mosaic opened with [1, 1] False False", Game.Output(() => game.Click("LevelBoxContainerGui/LevelBox_1")));
			Assert.Contains("MosaicPanelGui/Caption", game.Screen);
			game.Click("MosaicPanelGui/CloseButton");
			Assert.Null(game.Line("MosaicPanelGui/Caption"));
			Assert.Contains("Level 1: Meadow", game.Line("LevelBoxContainerGui/Caption"));
		}

		[Fact]
		public void BookShowsHelpAndCloseRestoresOnlyTheShownArrowsThenLeaves()
		{
			var game = EnterLevelMenu();
			game.Click("LevelPanelGui/BottomLeftPanel/BookButton");
			Assert.Contains("LevelHelpPanelGui/Text: text=\"Green hills", game.Screen);
			Assert.Equal("LevelBoxContainerGui: anim=Hide", game.Line("LevelBoxContainerGui"));
			Assert.Equal("LevelArrowPanelGui/RightArrowPanel: anim=Hide", game.Line("LevelArrowPanelGui/RightArrowPanel"));
			// Closing help shows the boxes and the right arrow again, but the left arrow stays
			// hidden.
			game.Click("LevelHelpPanelGui/CloseButton");
			Assert.Null(game.Line("LevelHelpPanelGui"));
			Assert.Equal("LevelBoxContainerGui: anim=Show", game.Line("LevelBoxContainerGui"));
			Assert.Equal("LevelArrowPanelGui/RightArrowPanel: anim=Show", game.Line("LevelArrowPanelGui/RightArrowPanel"));
			Assert.Equal("LevelArrowPanelGui/LeftArrowPanel: anim=Hide", game.Line("LevelArrowPanelGui/LeftArrowPanel"));

			game.Click("LevelPanelGui/BottomLeftPanel/BookButton");
			// With help open, the top-right close button closes only the help; a second press
			// leaves for the main menu.
			game.Click("LevelTopRightPanelGui/CloseButton");
			Assert.Null(game.Line("LevelHelpPanelGui"));
			game.Click("LevelTopRightPanelGui/CloseButton");
			Assert.Contains("MainMenuPanelGui/PlayButton: button", game.Screen);
		}

		[Fact]
		public void PaywallStoreAndTheStoreButtonAttention()
		{
			var game = EnterLevelMenu();
			Assert.Null(game.Line("LevelPanelGui/BottomRightPanel/StoreButton/AttentionIcon"));
			game.Click("LevelTopLeftPanelGui/PaywallButton");
			Assert.Contains("PaywallPanelGui/Caption", game.Screen);
			game.Click("PaywallPanelGui/CloseButton");
			game.Click("LevelPanelGui/BottomRightPanel/StoreButton");
			Assert.Contains("StorePanelGui/Caption: text=\"Store False\"", game.Screen);
			game.Click("StorePanelGui/CloseButton");
			// With SetState(false, false), the paywall button shows a store-unavailable message
			// instead of the paywall.
			game.Data.PurchaseManager.SetState(false, false);
			game.Click("LevelTopLeftPanelGui/PaywallButton");
			Assert.Contains("The store service is not available.", game.Line("MessagePanelGui/Text"));
			game.Click("MessagePanelGui/OkButton");

			game.Complete(1, 1, 2, 3);
			game.Click("LevelPanelGui/DotPanel/PageDot_1");
			game.Frames(200);
			// Reaching level 2 after the unlock puts the attention icon and the IdleJimJim flag on
			// the store button. Visiting the store clears the flag but leaves the icon.
			game.Click("LevelArrowPanelGui/RightArrowPanel/RightArrowButton");
			Assert.NotNull(game.Line("LevelPanelGui/BottomRightPanel/StoreButton/AttentionIcon"));
			Assert.Contains("bools=[IdleJimJim]", game.Line("LevelPanelGui/BottomRightPanel/StoreButton"));
			game.Click("LevelPanelGui/BottomRightPanel/StoreButton");
			game.Click("StorePanelGui/CloseButton");
			Assert.NotNull(game.Line("LevelPanelGui/BottomRightPanel/StoreButton/AttentionIcon"));
			Assert.DoesNotContain("IdleJimJim", game.Line("LevelPanelGui/BottomRightPanel/StoreButton"));
		}

		[Fact]
		public void TooltipShowsAfterHalfASecondAndHidesOnLeave()
		{
			var game = EnterLevelMenu();
			// The tooltip delay lies between 5 and 15 frames, since nothing shows after 5 and the
			// Help text shows after 15. Ending the hover removes the whole tooltip panel within 10
			// frames.
			Host.Hover("LevelPanelGui/BottomLeftPanel/BookButton");
			game.Frames(5);
			Assert.Null(game.Line("TooltipPanelGui/Text"));
			game.Frames(10);
			Assert.Equal("TooltipPanelGui/Text: text=\"Help\"", game.Line("TooltipPanelGui/Text"));
			Host.Hover(null);
			game.Frames(10);
			Assert.Null(game.Line("TooltipPanelGui"));
		}

		private static string Play(string arguments, string commands)
		{
			// Starts the Player executable beside the test assembly, with standard input and
			// output redirected.
			var player = Process.Start(new ProcessStartInfo(Path.Combine(AppContext.BaseDirectory, "Player"), arguments)
			{
				RedirectStandardInput = true,
				RedirectStandardOutput = true
			});
			player.StandardInput.Write(commands);
			// Closing input ends the script, so the player's standard input reaches end of file.
			player.StandardInput.Close();
			// Output is read to the end before WaitForExit, because waiting first could block once
			// the player fills the output pipe.
			var output = player.StandardOutput.ReadToEnd();
			player.WaitForExit();
			return output;
		}

		/// <summary>
		/// The script runs 20 frames, goes through the main menu with Normal difficulty, runs 20
		/// more frames, presses F1, runs one frame and prints the screen; the info panel is left
		/// open.
		/// </summary>
		private const string ToCheatMenu = "frames 20\nclick MainMenuPanelGui/PlayButton\nclick DifficultyPanelGui/NormalButton\nclick DifficultyPanelGui/OkButton\nframes 20\nkey F1\nframes 1\nscreen\n";

		[Fact]
		public void CheatMenuCompletesStagesAndSuperCheatStartsPuzzle10()
		{
			// With -cheat, F1 lists two buttons in the "[text]" form that GUILayout.Button
			// records. Pressing Complete 1 and running 80 frames completes box 1 with its stars.
			var output = Play("-cheat", ToCheatMenu + "gui Complete 1\nframes 80\nscreen\n");
			Assert.Contains("gui: [Complete 1] [Complete All]\n", output);
			Assert.Contains("LevelBoxContainerGui/LevelBox_1/Star_3", output);
			Assert.Contains("LevelBoxContainerGui/LevelBox_1: button anim=Show bools=[Completed]", output);

			// With -supercheat, the Puzzle 10 entry is pressed after Row is set. The output must
			// show the entry starting for stage [1, 1], followed by the error line printed for the
			// unknown puzzle type.
			output = Play("-supercheat", ToCheatMenu + "field Row 4\nframes 1\ngui Puzzle 10 ()\nframes 20\n");
			Assert.Contains("[Puzzle 10 ()] Row 5 Column 8", output);
			Assert.Contains("Puzzle10 for stage [1, 1]", output);
			Assert.Contains("error: Exception: Unknown puzzleType \"Puzzle10\"", output);
		}
	}
}

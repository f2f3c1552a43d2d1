/*
 * Boots the game from a bare camera and state machine, then checks the rendered screen text for
 * the black fade and the main menu.
 */
using Xunit;

namespace GameLogic.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartShowsMainMenuAfterBlackFadesIn()
		{
			UnityEngine.Host.Reset();
			new UnityEngine.GameObject("Main Camera").AddComponent<UnityEngine.Camera>();
			new UnityEngine.GameObject("StateMachine").AddComponent<StateMachine>();
			// After one frame the black panel is still mostly opaque. Ten frames later it has
			// faded out.
			UnityEngine.Host.Frames(1);
			Assert.Contains("BlackZtmPanelGui: alpha=0.80", UnityEngine.Host.Screen());
			UnityEngine.Host.Frames(10);
			var screen = UnityEngine.Host.Screen();
			Assert.Contains("BlackZtmPanelGui: alpha=0.00", screen);
			Assert.Contains("MainMenuPanelGui/PlayButton: button", screen);
		}
	}
}

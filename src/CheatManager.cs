using System.Linq;

namespace GameLogic
{
	/// <summary>
	/// Cheats are on when the game is started with -cheat; -supercheat adds the puzzle cheats.
	/// </summary>
	public class CheatManager
	{
		public bool CheatEnabled { get; private set; }
		public bool SuperCheatEnabled { get; private set; }

		public CheatManager(string[] commandLine)
		{
			SuperCheatEnabled = commandLine.Contains("-supercheat");
			CheatEnabled = SuperCheatEnabled || commandLine.Contains("-cheat");
		}
	}
}

/*
 * The difficulty choice; Unsellected comes first, so it is the enum's default value.
 */
namespace GameLogic
{
	public enum GameplayMode
	{
		Unsellected,
		Easy,
		Normal,
		Expert
	}
}

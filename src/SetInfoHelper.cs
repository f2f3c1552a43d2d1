namespace GameLogic
{
	/// <summary>
	/// The sizes of the game's sets. LevelSet matches the levels of DataBase.json.
	/// </summary>
	public static class SetInfoHelper
	{
		public static readonly LevelSet LevelSet = new LevelSet(3);
		public static readonly SublevelSet SublevelSet = new SublevelSet(5);
		public static readonly CrystalSet CrystalSet = new CrystalSet(4);
		public static readonly AchievementSet AchievementSet = new AchievementSet(3);
	}
}

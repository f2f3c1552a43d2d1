namespace GameLogic
{
	/// <summary>
	/// A stage: its level and its sublevel within the level.
	/// </summary>
	public struct LevelNumber
	{
		public readonly Index1<LevelSet> Level;
		public readonly Index1<SublevelSet> Sublevel;

		public LevelNumber(Index1<LevelSet> level, Index1<SublevelSet> sublevel)
		{
			Level = level;
			Sublevel = sublevel;
		}
	}
}

namespace GameLogic
{
	/// <summary>
	/// Stage roles within a level and the ways into the game's screens.
	/// </summary>
	public static class GameplayHelper
	{
		/// <summary>
		/// Stages 1 up to this one are main stages.
		/// </summary>
		public static readonly Index1<SublevelSet> MainSublevelIndex = new Index1<SublevelSet>(3);
		public static readonly Index1<SublevelSet> BonusSublevelIndex = new Index1<SublevelSet>(4);
		public static readonly Index1<SublevelSet> PuzzleSublevelIndex = new Index1<SublevelSet>(5);
		public static readonly Index1<PaletteSlot> SettingsPaletteIndex = new Index1<PaletteSlot>(1);

		public static void SetMainMenuState(IStateMachine stateMachine)
		{
			stateMachine.SetMainMenuState();
		}

		/// <summary>
		/// The left arrow shows unless the current level is the first, the right unless it is the last.
		/// </summary>
		public static void SetLevelMenuState(IStateMachine stateMachine, ProfileManager profileManager)
		{
			var levelIndex = profileManager.CurrentProfile.CurrentLevelIndex;
			stateMachine.SetLevelMenuState(levelIndex != SetInfoHelper.LevelSet.MinIndex, levelIndex != SetInfoHelper.LevelSet.MaxIndex);
		}

		public static void SetMosaicState(IStateMachine stateMachine, LevelDataBaseItem level, bool a, bool b)
		{
			stateMachine.SetMosaicState(level, a, b);
		}

		public static void SetPuzzleState(IStateMachine stateMachine, LevelNumber levelNumber, StartSettings startSettings)
		{
			stateMachine.SetPuzzleState(levelNumber, startSettings);
		}

		public static SublevelType GetSublevelType(Index1<SublevelSet> sublevelIndex)
		{
			if (sublevelIndex <= MainSublevelIndex)
				return SublevelType.Main;
			return sublevelIndex == BonusSublevelIndex ? SublevelType.Bonus : SublevelType.Puzzle;
		}

		/// <summary>
		/// Stages numbered through all levels: level 2, stage 1 is stage 6.
		/// </summary>
		public static int GetSublevelTotalNumber(LevelNumber levelNumber)
		{
			return (levelNumber.Level.Value - 1) * SetInfoHelper.SublevelSet.Count + levelNumber.Sublevel.Value;
		}
	}
}

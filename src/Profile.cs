/*
 * Plain data for one player that ProfileManager reads and changes; the constructor fills in one
 * record per level and sublevel.
 */
using System.Collections.Generic;

namespace GameLogic
{
	/// <summary>
	/// The player's progress. Each logic value changes at once; its visual value catches up only
	/// when the level menu has shown the change.
	/// </summary>
	public class Profile
	{
		/// <summary>
		/// The current level and both unlocked level indices start at the first level.
		/// </summary>
		public Index1<LevelSet> CurrentLevelIndex = SetInfoHelper.LevelSet.MinIndex;
		public Index1<LevelSet> UnlockedLevelLogic = SetInfoHelper.LevelSet.MinIndex;
		public Index1<LevelSet> UnlockedLevelVisual = SetInfoHelper.LevelSet.MinIndex;
		public readonly List<Index1<AchievementSet>> AchievementListLogic = new List<Index1<AchievementSet>>();
		public readonly List<Index1<AchievementSet>> AchievementListVisual = new List<Index1<AchievementSet>>();
		/// <summary>
		/// Holds one visual lock status per level; ProfileManager computes the logic status instead
		/// of storing it.
		/// </summary>
		public readonly Array1<LevelSet, LockStatus> LockStatusVisual = new Array1<LevelSet, LockStatus>(SetInfoHelper.LevelSet);
		public readonly Array1<LevelSet, Array1<SublevelSet, SublevelProfile>> Sublevels = new Array1<LevelSet, Array1<SublevelSet, SublevelProfile>>(SetInfoHelper.LevelSet);
		public GameplayMode GameplayMode;
		public bool MainLevelsCompleteShowed;

		public Profile()
		{
			// Every level and sublevel gets its own SublevelProfile, so GetSublevel returns a
			// record for any valid number.
			foreach (var levelIndex in SetInfoHelper.LevelSet)
			{
				Sublevels[levelIndex] = new Array1<SublevelSet, SublevelProfile>(SetInfoHelper.SublevelSet);
				foreach (var sublevelIndex in SetInfoHelper.SublevelSet)
				{
					Sublevels[levelIndex][sublevelIndex] = new SublevelProfile();
				}
			}
		}

		public SublevelProfile GetSublevel(LevelNumber levelNumber)
		{
			// Indexed first by level, then by sublevel within that level.
			return Sublevels[levelNumber.Level][levelNumber.Sublevel];
		}
	}
}

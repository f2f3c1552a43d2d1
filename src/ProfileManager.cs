/*
 * Every query and sync works on CurrentProfile, which is created once in the constructor. Each
 * visual value changes only through a Sync method that copies the logic value over it. The logic
 * lock status is not stored: it is computed from the unlocked level, DataBase.FreeLevelCount and
 * PurchaseManager. After construction, CompleteSublevel is the one method that opens stages and
 * levels.
 */
using System;
using DataBaseLib;

namespace GameLogic
{
	/// <summary>
	/// Keeps the profile in memory and holds the rules of unlocking: completing the main stages in
	/// order opens the bonus and puzzle stages and the next level, unless that level must be bought.
	/// </summary>
	public class ProfileManager
	{
		private readonly DataBase DataBase;
		private readonly PurchaseManager PurchaseManager;
		public Profile CurrentProfile { get; private set; }

		public ProfileManager(DataBase dataBase, PurchaseManager purchaseManager)
		{
			DataBase = dataBase;
			PurchaseManager = purchaseManager;
			CurrentProfile = new Profile();
			// The first main stage of the first level starts unlocked in both logic and visual
			// state, so there is a stage to play from the start.
			var firstSublevel = CurrentProfile.GetSublevel(new LevelNumber(SetInfoHelper.LevelSet.MinIndex, SetInfoHelper.SublevelSet.MinIndex));
			firstSublevel.StateLogic = SublevelStateType.Unlocked;
			firstSublevel.StateVisual = SublevelStateType.Unlocked;
			// The visual lock status starts out equal to the logic status for every level.
			foreach (var levelIndex in SetInfoHelper.LevelSet)
			{
				SyncLockStatus(levelIndex);
			}
		}

		public bool GetNeedPaywallButton()
		{
			return !PurchaseManager.IsBought();
		}

		public bool NeedAttentionButton()
		{
			return GetLockStatusLogic(CurrentProfile.CurrentLevelIndex) == LockStatus.LockedByPurchase;
		}

		public LockStatus GetLockStatusLogic(Index1<LevelSet> levelIndex)
		{
			// The last level has nothing after it to lock, and a level below the unlocked one has
			// its successor open. Otherwise the status is the lock on the next level: with
			// FreeLevelCount 3, unlocked level 2 and nothing bought, level 2 gets LockedByLevel
			// because level 3 is free, and level 3 gets LockedByPurchase.
			if (levelIndex == SetInfoHelper.LevelSet.MaxIndex || CurrentProfile.UnlockedLevelLogic > levelIndex)
				return LockStatus.None;
			return IsLockedByPurchase(levelIndex.Plus(1)) ? LockStatus.LockedByPurchase : LockStatus.LockedByLevel;
		}

		public LockStatus GetLockStatusVisual(Index1<LevelSet> levelIndex)
		{
			return CurrentProfile.LockStatusVisual[levelIndex];
		}

		public void SyncLockStatus(Index1<LevelSet> levelIndex)
		{
			CurrentProfile.LockStatusVisual[levelIndex] = GetLockStatusLogic(levelIndex);
		}

		public SublevelStateType GetSublevelStateTypeLogic(LevelNumber levelNumber)
		{
			return CurrentProfile.GetSublevel(levelNumber).StateLogic;
		}

		public SublevelStateType GetSublevelStateTypeVisual(LevelNumber levelNumber)
		{
			return CurrentProfile.GetSublevel(levelNumber).StateVisual;
		}

		public int GetSublevelStarLogic(LevelNumber levelNumber)
		{
			return CurrentProfile.GetSublevel(levelNumber).StarLogic;
		}

		public int GetSublevelStarVisual(LevelNumber levelNumber)
		{
			return CurrentProfile.GetSublevel(levelNumber).StarVisual;
		}

		public void SyncSublevel(LevelNumber levelNumber, bool syncStar)
		{
			var sublevel = CurrentProfile.GetSublevel(levelNumber);
			sublevel.StateVisual = sublevel.StateLogic;
			if (syncStar)
			{
				sublevel.StarVisual = sublevel.StarLogic;
			}
		}

		public void SyncUnlockedLevel()
		{
			CurrentProfile.UnlockedLevelVisual = CurrentProfile.UnlockedLevelLogic;
		}

		public void SyncAchievementVisual(Index1<AchievementSet> achievementIndex)
		{
			CurrentProfile.AchievementListVisual.Add(achievementIndex);
		}

		public bool NeedShowMainLevelsComplete()
		{
			if (CurrentProfile.MainLevelsCompleteShowed)
				return false;
			// Only sublevels at or before MainSublevelIndex are checked, and a single one that is
			// not completed is enough to return false.
			foreach (var levelIndex in SetInfoHelper.LevelSet)
			{
				foreach (var sublevelIndex in SetInfoHelper.SublevelSet)
				{
					if (sublevelIndex <= GameplayHelper.MainSublevelIndex &&
						GetSublevelStateTypeLogic(new LevelNumber(levelIndex, sublevelIndex)) != SublevelStateType.Completed)
						return false;
				}
			}
			return true;
		}

		public void SetMainLevelCompleteShowed()
		{
			CurrentProfile.MainLevelsCompleteShowed = true;
		}

		public void SetCurrentLevelIndex(Index1<LevelSet> levelIndex)
		{
			CurrentProfile.CurrentLevelIndex = levelIndex;
		}

		public int GetCompletedSublevelCount()
		{
			var count = 0;
			// Counts completed sublevels of all kinds across all levels.
			foreach (var levelSublevels in CurrentProfile.Sublevels)
			{
				foreach (var sublevel in levelSublevels)
				{
					if (sublevel.StateLogic == SublevelStateType.Completed)
						count++;
				}
			}
			return count;
		}

		/// <summary>
		/// Stars only rise. A completed main stage unlocks the next main stage; once all main stages
		/// of the level are completed, its bonus and puzzle stages and the next level open.
		/// </summary>
		public void CompleteSublevel(LevelNumber levelNumber, int star)
		{
			var sublevel = CurrentProfile.GetSublevel(levelNumber);
			sublevel.StateLogic = SublevelStateType.Completed;
			// Replaying with fewer stars keeps the best result: star 2 followed by star 1 leaves
			// StarLogic at 2.
			sublevel.StarLogic = Math.Max(sublevel.StarLogic, star);

			// Completing the last main stage, the one at MainSublevelIndex, unlocks no further
			// main stage here.
			if (levelNumber.Sublevel < GameplayHelper.MainSublevelIndex)
			{
				UnlockSublevel(new LevelNumber(levelNumber.Level, levelNumber.Sublevel.Plus(1)));
			}
			// Any main stage not yet completed ends the method here, so the bonus stage, the
			// puzzle stage and the next level open only once all main stages are done. A replay
			// after that passes this check again, and the unlock calls then leave stages already
			// opened as they are.
			for (var index = SetInfoHelper.SublevelSet.MinIndex; index <= GameplayHelper.MainSublevelIndex; index = index.Plus(1))
			{
				if (GetSublevelStateTypeLogic(new LevelNumber(levelNumber.Level, index)) != SublevelStateType.Completed)
					return;
			}
			UnlockSublevel(new LevelNumber(levelNumber.Level, GameplayHelper.BonusSublevelIndex));
			UnlockSublevel(new LevelNumber(levelNumber.Level, GameplayHelper.PuzzleSublevelIndex));

			var nextLevelIndex = levelNumber.Level.Plus(1);
			// A next level that must be bought stays shut; completing this level again after the
			// purchase opens it.
			if (nextLevelIndex <= SetInfoHelper.LevelSet.MaxIndex && !IsLockedByPurchase(nextLevelIndex))
			{
				// UnlockedLevelLogic only rises, so completing an earlier level never lowers it.
				if (CurrentProfile.UnlockedLevelLogic < nextLevelIndex)
				{
					CurrentProfile.UnlockedLevelLogic = nextLevelIndex;
				}
				UnlockSublevel(new LevelNumber(nextLevelIndex, SetInfoHelper.SublevelSet.MinIndex));
			}
		}

		private void UnlockSublevel(LevelNumber levelNumber)
		{
			var sublevel = CurrentProfile.GetSublevel(levelNumber);
			// Only a stage in state None becomes Unlocked; a stage in any other state keeps it.
			if (sublevel.StateLogic == SublevelStateType.None)
			{
				sublevel.StateLogic = SublevelStateType.Unlocked;
			}
		}

		private bool IsLockedByPurchase(Index1<LevelSet> levelIndex)
		{
			// Levels whose value is above FreeLevelCount need the purchase; once it is bought, no
			// level is locked this way.
			return levelIndex.Value > DataBase.FreeLevelCount && !PurchaseManager.IsBought();
		}
	}
}

/*
 * Builds all shared services in its constructor, in the order their dependencies need. It then
 * offers two helpers that read the loaded database: localized text lookup and an achievement sync
 * that checks the profile's stage progress.
 */
using System;
using DataBaseLib;
using UnityEngine;

namespace GameLogic
{
	/// <summary>
	/// The data and managers every state shares.
	/// </summary>
	public class StateMachineData
	{
		public readonly DataBase DataBase;
		public readonly LevelDataBase LevelDataBase;
		public readonly PurchaseManager PurchaseManager;
		public readonly ProfileManager ProfileManager;
		public readonly CheatManager CheatManager;
		public readonly PlatformController PlatformController;
		public readonly AssetBundleManager AssetBundleManager;
		public readonly ResourceReferenceManager ResourceReferenceManager;
		public readonly SettingsManager SettingsManager;
		public readonly SoundManager SoundManager;

		/// <summary>
		/// LevelDataBase and ProfileManager take DataBase, ProfileManager also takes
		/// PurchaseManager, and SoundManager takes SettingsManager and AssetBundleManager, so each
		/// is built after the fields it reads.
		/// </summary>
		public StateMachineData(AudioSource audioSource)
		{
			DataBase = DataBaseHelper.Load();
			LevelDataBase = new LevelDataBase(DataBase);
			PurchaseManager = new PurchaseManager();
			ProfileManager = new ProfileManager(DataBase, PurchaseManager);
			CheatManager = new CheatManager(Environment.GetCommandLineArgs());
			PlatformController = new PlatformController();
			AssetBundleManager = new AssetBundleManager();
			ResourceReferenceManager = new ResourceReferenceManager();
			SettingsManager = new SettingsManager();
			SoundManager = new SoundManager(SettingsManager, AssetBundleManager, audioSource);
		}

		public string GetLocalizedText(LocalizedTextType localizedTextType)
		{
			return DataBase.GetLocalizedText(localizedTextType);
		}

		/// <summary>
		/// Gains every achievement whose count of completed stages is reached.
		/// </summary>
		public void SyncAchievement()
		{
			// The count is read once before the loop, so every achievement is compared against the
			// same total.
			var completedCount = ProfileManager.GetCompletedSublevelCount();
			foreach (var achievementIndex in SetInfoHelper.AchievementSet)
			{
				var achievementList = ProfileManager.CurrentProfile.AchievementListLogic;
				// Value is offset by one into DataBase.Achievements, so a Value of 3 reads entry
				// 2. The Contains check keeps an achievement from being added twice when the sync
				// runs again.
				if (completedCount >= DataBase.Achievements[achievementIndex.Value - 1].CompletedCount && !achievementList.Contains(achievementIndex))
				{
					achievementList.Add(achievementIndex);
				}
			}
		}
	}
}

/*
 * Plays a one-shot clip loaded from the asset bundle as "Sound/" plus the SoundType name, such as
 * "Sound/Button", but only while SettingsManager.SoundEnabled is true. The constructor stores the
 * instance in Instance, so the last one built replaces any earlier one.
 */
using DataBaseLib;
using UnityEngine;

namespace GameLogic
{
	/// <summary>
	/// Plays each SoundType's clip while sound is on in the settings.
	/// </summary>
	public class SoundManager
	{
		public static SoundManager Instance { get; private set; }
		private readonly SettingsManager SettingsManager;
		private readonly AssetBundleManager AssetBundleManager;
		private readonly AudioSource AudioSource;

		public SoundManager(SettingsManager settingsManager, AssetBundleManager assetBundleManager, AudioSource audioSource)
		{
			SettingsManager = settingsManager;
			AssetBundleManager = assetBundleManager;
			AudioSource = audioSource;
			Instance = this;
		}

		public void Play(SoundType soundType)
		{
			if (SettingsManager.SoundEnabled)
			{
				AudioSource.PlayOneShot(AssetBundleManager.Load<AudioClip>("Sound/" + soundType));
			}
		}
	}
}

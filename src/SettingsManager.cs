/*
 * Starts with sound on and the first crystal selected; SoundManager reads SoundEnabled before each
 * play.
 */
namespace GameLogic
{
	public class SettingsManager
	{
		public Index1<CrystalSet> CurrentCrystalIndex { get; set; }
		public bool SoundEnabled { get; set; }

		public SettingsManager()
		{
			CurrentCrystalIndex = SetInfoHelper.CrystalSet.MinIndex;
			SoundEnabled = true;
		}
	}
}

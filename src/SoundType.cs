/*
 * Sound kinds; each name is also the clip path under "Sound/".
 */
namespace DataBaseLib
{
	public enum SoundType
	{
		Button,
		Puzzle10moveEffect,
		Puzzle6DelEffect,
		Puzzle6ValueEffect,
		Puzzle6minusEffect,
		CrystalUnlocked,
		StarGained,
		LevelUnlocked
	}
}

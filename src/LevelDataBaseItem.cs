/*
 * Pairs a stage's level number with its picture data, in the form LevelDataBase.Get returns them.
 */
using DataBaseLib;

namespace GameLogic
{
	public class LevelDataBaseItem
	{
		public readonly LevelNumber LevelNumber;
		public readonly LevelData LevelData;

		public LevelDataBaseItem(LevelNumber levelNumber, LevelData levelData)
		{
			LevelNumber = levelNumber;
			LevelData = levelData;
		}
	}
}

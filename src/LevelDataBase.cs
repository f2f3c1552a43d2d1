using DataBaseLib;

namespace GameLogic
{
	/// <summary>
	/// The pictures of the stages; a level has them for its main and bonus stages.
	/// </summary>
	public class LevelDataBase
	{
		private readonly DataBase DataBase;

		public LevelDataBase(DataBase dataBase)
		{
			DataBase = dataBase;
		}

		public bool Exist(LevelNumber levelNumber)
		{
			return levelNumber.Sublevel.Value <= DataBaseHelper.GetLevel(DataBase, levelNumber.Level).Pictures.Count;
		}

		public LevelDataBaseItem Get(LevelNumber levelNumber)
		{
			return new LevelDataBaseItem(levelNumber, DataBaseHelper.GetLevel(DataBase, levelNumber.Level).Pictures[levelNumber.Sublevel.Value - 1]);
		}
	}
}

/*
 * Reads the database from the JSON text asset DataBase in Resources and looks up a level by its
 * 1-based index.
 */
using GameLogic;
using UnityEngine;

namespace DataBaseLib
{
	public static class DataBaseHelper
	{
		public static DataBase Load()
		{
			return JsonUtility.FromJson<DataBase>(Resources.Load<TextAsset>("DataBase").text);
		}

		public static LevelInfo GetLevel(DataBase dataBase, Index1<LevelSet> levelIndex)
		{
			return dataBase.Levels[levelIndex.Value - 1];
		}
	}
}

using System.Collections.Generic;
using System.Linq;

namespace DataBaseLib
{
	/// <summary>
	/// The game's data, loaded from Resources/DataBase.json: levels, achievements and texts.
	/// </summary>
	public class DataBase : ILocalizer
	{
		public int FreeLevelCount;
		public List<LevelInfo> Levels;
		public List<AchievementInfo> Achievements;
		public List<LocalizedText> Texts;

		public string GetLocalizedText(LocalizedTextType localizedTextType)
		{
			return Texts.First(text => text.Type == localizedTextType).Text;
		}
	}
}

namespace GameLogic
{
	/// <summary>
	/// What the level menu effect renders may use.
	/// </summary>
	public interface ILevelMenuFxController
	{
		LevelArrowPanelGui LevelArrowPanelGui { get; }
		LevelBoxContainerGui LevelBoxContainerGui { get; }
		AchievementPanelGui AchievementPanelGui { get; }
		void RefreshPageDot(bool skipProcess);
		void ShowMessage(DataBaseLib.LocalizedTextType text, MessagePanelGui.PanelSize size);
		void StoreStats();
	}
}

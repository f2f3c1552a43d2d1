namespace GameLogic
{
	/// <summary>
	/// Changes of screen. Each change fades to black, switches and fades in.
	/// </summary>
	public interface IStateMachine : IStateMachineShowTooltipPanel, IStateMachineShowDialoguePanel
	{
		void SetMainMenuState();
		void SetLevelMenuState(bool showLeftArrow, bool showRightArrow);
		void SetMosaicState(LevelDataBaseItem level, bool a, bool b);
		void SetPuzzleState(LevelNumber levelNumber, StartSettings startSettings);
		void SetPaywallState();
		void SetStoreState(bool value);
	}
}

namespace GameLogic
{
	/// <summary>
	/// None is locked.
	/// </summary>
	public enum SublevelStateType
	{
		None,
		Unlocked,
		Completed
	}
}

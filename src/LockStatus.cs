namespace GameLogic
{
	/// <summary>
	/// Lock of a level's right arrow, that is of the level after it.
	/// </summary>
	public enum LockStatus
	{
		None,
		LockedByLevel,
		LockedByPurchase
	}
}

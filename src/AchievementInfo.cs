namespace DataBaseLib
{
	/// <summary>
	/// An achievement, gained when CompletedCount stages are completed.
	/// </summary>
	public class AchievementInfo
	{
		public string Caption;
		public string Description;
		public int CompletedCount;
	}
}

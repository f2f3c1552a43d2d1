/*
 * A one-dimensional, 1-based set sized by its count, used here to index achievements.
 */
namespace GameLogic
{
	public class AchievementSet : SetInfo1<AchievementSet>
	{
		public AchievementSet(int count) : base(count)
		{
		}
	}
}

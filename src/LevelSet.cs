/*
 * Index set of the levels, built from their count.
 */
namespace GameLogic
{
	public class LevelSet : SetInfo1<LevelSet>
	{
		public LevelSet(int count) : base(count)
		{
		}
	}
}

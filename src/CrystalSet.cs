/*
 * Names a one-dimensional, 1-based set sized by the count it is given.
 */
namespace GameLogic
{
	public class CrystalSet : SetInfo1<CrystalSet>
	{
		public CrystalSet(int count) : base(count)
		{
		}
	}
}

/*
 * Grid size whose indices are typed apart from RealCoord ones.
 */
namespace GameLogic
{
	public class RightCoord : SetInfo2<RightCoord>
	{
		public RightCoord(int rowCount, int columnCount) : base(rowCount, columnCount)
		{
		}
	}
}

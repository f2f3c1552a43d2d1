/*
 * Grid size whose Index2<RealCoord> indices are typed apart from RightCoord ones.
 */
namespace GameLogic
{
	public class RealCoord : SetInfo2<RealCoord>
	{
		public RealCoord(int rowCount, int columnCount) : base(rowCount, columnCount)
		{
		}
	}
}

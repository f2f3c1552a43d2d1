/*
 * Index set for picture cells, sized by a row count and a column count.
 */
namespace GameLogic
{
	public class LevelGrid : SetInfo2<LevelGrid>
	{
		public LevelGrid(int rowCount, int columnCount) : base(rowCount, columnCount)
		{
		}
	}
}

using System.Collections.Generic;

namespace DataBaseLib
{
	/// <summary>
	/// A stage picture: one string a row, one digit a cell; 0 is empty, 1-6 a palette slot.
	/// </summary>
	public class LevelData
	{
		public List<string> Rows;

		public int GetPaletteSlot(int row, int column)
		{
			return Rows[row][column] - '0';
		}
	}
}

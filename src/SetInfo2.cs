/*
 * Describes a zero-based grid walked row by row; a 2 by 3 grid yields (0,0), (0,1), (0,2), (1,0),
 * (1,1), (1,2).
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace GameLogic
{
	/// <summary>
	/// A grid of RowCount by ColumnCount cells, walked row by row.
	/// </summary>
	public abstract class SetInfo2<TSelf> : IEnumerable<Index2<TSelf>>
	{
		public readonly int RowCount;
		public readonly int ColumnCount;

		protected SetInfo2(int rowCount, int columnCount)
		{
			RowCount = rowCount;
			ColumnCount = columnCount;
		}

		/// <summary>
		/// Random.Next(n) returns 0 to n-1, so the cell lies inside the grid; a count of 0 gives 0,
		/// and a negative count throws.
		/// </summary>
		public Index2<TSelf> GetRandom(Random random)
		{
			return new Index2<TSelf>(random.Next(RowCount), random.Next(ColumnCount));
		}

		public IEnumerator<Index2<TSelf>> GetEnumerator()
		{
			for (var row = 0; row < RowCount; row++)
			{
				for (var column = 0; column < ColumnCount; column++)
				{
					yield return new Index2<TSelf>(row, column);
				}
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}

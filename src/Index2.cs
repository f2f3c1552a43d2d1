/*
 * A 0-based row and column cell of a two-dimensional set, with equality, a side-neighbour test, an
 * offset and reinterpretation as a cell of another set.
 */
using System;

namespace GameLogic
{
	/// <summary>
	/// Cell of a two-dimensional set, counted from 0.
	/// </summary>
	public struct Index2<TSet>
	{
		public readonly int Row;
		public readonly int Column;

		public Index2(int row, int column)
		{
			Row = row;
			Column = column;
		}

		public Index2<TOther> ToOtherIndex<TOther>()
		{
			// Row and column stay as they are; only the set type changes.
			return new Index2<TOther>(Row, Column);
		}

		public bool IsEqual(Index2<TSet> other)
		{
			return Row == other.Row && Column == other.Column;
		}

		public bool NotEqual(Index2<TSet> other)
		{
			return !IsEqual(other);
		}

		/// <summary>
		/// Neighbours share a side: one step along a row or a column.
		/// </summary>
		public bool IsNear(Index2<TSet> other)
		{
			// Manhattan distance of 1: [2, 3] and [2, 4] are near, but [2, 3] and [3, 4] are not,
			// and neither is a cell and itself.
			return Math.Abs(Row - other.Row) + Math.Abs(Column - other.Column) == 1;
		}

		public Index2<TSet> Minus(Index2<TSet> other)
		{
			return new Index2<TSet>(Row - other.Row, Column - other.Column);
		}

		public static bool operator ==(Index2<TSet> a, Index2<TSet> b) { return a.IsEqual(b); }
		public static bool operator !=(Index2<TSet> a, Index2<TSet> b) { return !a.IsEqual(b); }

		public override bool Equals(object obj)
		{
			return obj is Index2<TSet> && IsEqual((Index2<TSet>)obj);
		}

		public override int GetHashCode()
		{
			// [2, 3] hashes to 2003; different cells give different hashes as long as columns stay
			// within 0 to 999.
			return Row * 1000 + Column;
		}

		public override string ToString()
		{
			return String.Format("[{0}, {1}]", Row, Column);
		}
	}
}

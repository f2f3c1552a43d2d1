/*
 * Fixed-size grid storage for a two-dimensional set, addressed by 0-based Index2 cells, with
 * lookup, swap, search and enumeration in the set's own index order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Utils;

namespace GameLogic
{
	/// <summary>
	/// One element for each cell of a two-dimensional set.
	/// </summary>
	public class Array2<TSet, T> : IEnumerable<T> where TSet : SetInfo2<TSet>
	{
		public readonly TSet SetInfo;
		private readonly T[,] Items;

		public Array2(TSet setInfo)
		{
			SetInfo = setInfo;
			// Rows and columns are used as given, with no offset, so cell [0, 0] is the first one.
			Items = new T[setInfo.RowCount, setInfo.ColumnCount];
		}

		public T this[Index2<TSet> index]
		{
			get { return Items[index.Row, index.Column]; }
			set { Items[index.Row, index.Column] = value; }
		}

		public T Get(Index2<TSet> index)
		{
			return this[index];
		}

		public void Set(Index2<TSet> index, T value)
		{
			this[index] = value;
		}

		public void Swap(Index2<TSet> index1, Index2<TSet> index2)
		{
			// The temporary keeps index1's old value; swapping a cell with itself leaves it
			// unchanged.
			var value = this[index1];
			this[index1] = this[index2];
			this[index2] = value;
		}

		/// <summary>
		/// Returns the first match in the set's order, or an empty Maybe if nothing matches.
		/// </summary>
		public Maybe<Index2<TSet>> FindIndex(Func<T, bool> predicate)
		{
			foreach (var index in SetInfo)
			{
				if (predicate(this[index]))
				{
					return new Maybe<Index2<TSet>>(index);
				}
			}
			return new Maybe<Index2<TSet>>();
		}

		public IEnumerable<Index2<TSet>> TraverseIndex()
		{
			return SetInfo;
		}

		public IEnumerable<ObjectIndexPair<Index2<TSet>, T>> TraverseWithIndex()
		{
			return SetInfo.Select(index => new ObjectIndexPair<Index2<TSet>, T>(index, this[index]));
		}

		public IEnumerator<T> GetEnumerator()
		{
			return SetInfo.Select(index => this[index]).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}

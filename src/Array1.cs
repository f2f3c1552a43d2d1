/*
 * Fixed-size storage with one slot per index of a 1-based set, read and written by Index1 and
 * enumerable as values, indices or index and value pairs.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace GameLogic
{
	/// <summary>
	/// One element for each index of a one-dimensional set.
	/// </summary>
	public class Array1<TSet, T> : IEnumerable<T> where TSet : SetInfo1<TSet>
	{
		public readonly TSet SetInfo;
		private readonly T[] Items;

		public Array1(TSet setInfo)
		{
			SetInfo = setInfo;
			Items = new T[setInfo.Count];
		}

		public T this[Index1<TSet> index]
		{
			// Index 1 maps to slot 0; an index of 0 or above Count throws
			// IndexOutOfRangeException.
			get { return Items[index.Value - 1]; }
			set { Items[index.Value - 1] = value; }
		}

		public T Get(Index1<TSet> index)
		{
			return this[index];
		}

		public IEnumerable<Index1<TSet>> TraverseIndex()
		{
			return SetInfo;
		}

		public IEnumerable<ObjectIndexPair<Index1<TSet>, T>> TraverseWithIndex()
		{
			return SetInfo.Select(index => new ObjectIndexPair<Index1<TSet>, T>(index, this[index]));
		}

		public IEnumerator<T> GetEnumerator()
		{
			// Values come in slot order, index 1 first.
			return ((IEnumerable<T>)Items).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}

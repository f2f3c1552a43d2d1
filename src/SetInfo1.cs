/*
 * Describes a one-based index set: MinIndex is 1, MaxIndex is Count, and enumeration yields 1
 * through Count. With Count 0 the loop yields nothing, yet MinIndex still returns 1.
 */
using System.Collections;
using System.Collections.Generic;

namespace GameLogic
{
	/// <summary>
	/// A set of Count indices, from 1 to Count.
	/// </summary>
	public abstract class SetInfo1<TSelf> : IEnumerable<Index1<TSelf>>
	{
		public readonly int Count;

		protected SetInfo1(int count)
		{
			Count = count;
		}

		public Index1<TSelf> MinIndex { get { return new Index1<TSelf>(1); } }
		public Index1<TSelf> MaxIndex { get { return new Index1<TSelf>(Count); } }

		public IEnumerator<Index1<TSelf>> GetEnumerator()
		{
			for (var i = 1; i <= Count; i++)
			{
				yield return new Index1<TSelf>(i);
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}

/*
 * A 1-based index tagged with its set type, so indices of different sets cannot be mixed;
 * comparison, equality and hashing all use Value alone.
 */
namespace GameLogic
{
	/// <summary>
	/// Index into a one-dimensional set such as LevelSet; sets count from 1.
	/// </summary>
	public struct Index1<TSet>
	{
		public readonly int Value;

		public Index1(int value)
		{
			Value = value;
		}

		public Index1<TSet> Plus(int delta)
		{
			// There is no bounds check, so the result may fall outside the set.
			return new Index1<TSet>(Value + delta);
		}

		public static bool operator ==(Index1<TSet> a, Index1<TSet> b) { return a.Value == b.Value; }
		public static bool operator !=(Index1<TSet> a, Index1<TSet> b) { return a.Value != b.Value; }
		public static bool operator <(Index1<TSet> a, Index1<TSet> b) { return a.Value < b.Value; }
		public static bool operator >(Index1<TSet> a, Index1<TSet> b) { return a.Value > b.Value; }
		public static bool operator <=(Index1<TSet> a, Index1<TSet> b) { return a.Value <= b.Value; }
		public static bool operator >=(Index1<TSet> a, Index1<TSet> b) { return a.Value >= b.Value; }

		public override bool Equals(object obj)
		{
			return obj is Index1<TSet> && ((Index1<TSet>)obj).Value == Value;
		}

		public override int GetHashCode()
		{
			// Equal values give equal hashes, which matches Equals.
			return Value;
		}

		public override string ToString()
		{
			// Gives the bare number, so names built from it read like LevelBox_3.
			return Value.ToString();
		}
	}
}

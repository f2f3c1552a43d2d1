using System.Collections.Generic;
using System.Linq;

namespace Utils
{
	public static class IntExtensions
	{
		/// <summary>
		/// 0 to count - 1.
		/// </summary>
		public static IEnumerable<int> Traverse(this int count)
		{
			return Enumerable.Range(0, count);
		}

		/// <summary>
		/// Modulo that stays non-negative for a negative value.
		/// </summary>
		public static int Mod(this int value, int modulo)
		{
			return ((value % modulo) + modulo) % modulo;
		}
	}
}

// Stand-in for the platform's stats service: it logs what it would store.
using UnityEngine;

namespace GameLogic
{
	public class PlatformController
	{
		public void StoreStats()
		{
			Debug.Log("stats: stored");
		}
	}
}

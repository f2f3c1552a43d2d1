using UnityEngine;

namespace GameLogic
{
	// Stand-in for the platform's stats service: it logs what it would store.
	public class PlatformController
	{
		public void StoreStats()
		{
			Debug.Log("stats: stored");
		}
	}
}

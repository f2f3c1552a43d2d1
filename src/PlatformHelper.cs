/*
 * Tells whether the game runs on a mobile platform, as Unity reports it.
 */
using UnityEngine;

namespace Assets.Utils
{
	public static class PlatformHelper
	{
		public static bool IsMobile()
		{
			return Application.isMobilePlatform;
		}
	}
}

using UnityEngine;

namespace GameLogic
{
	/// <summary>
	/// Loads art by name.
	/// </summary>
	public class AssetBundleManager
	{
		public T Load<T>(string name) where T : Object
		{
			return Resources.Load<T>(name);
		}
	}
}

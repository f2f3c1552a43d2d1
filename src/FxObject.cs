/*
 * Holds an effect's scene object so that Destroy can remove it from the scene.
 */
using UnityEngine;

namespace GameLogic
{
	public class FxObject : IFxObject
	{
		private readonly GameObject GameObject;

		public FxObject(GameObject gameObject)
		{
			GameObject = gameObject;
		}

		public void Destroy()
		{
			Object.Destroy(GameObject);
		}
	}
}

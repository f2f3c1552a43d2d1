using UnityEngine;

namespace GameLogic
{
	public static class F3DHelper
	{
		/// <summary>
		/// Plays the star burst prefab of the given type at a world position.
		/// </summary>
		public static IFxObject CreateStarScatter(int type, GameObject parent, Vector3 position)
		{
			var gameObject = RenderHelper.CreateGameObject("Fx/StarScatter" + type);
			if (parent != null)
			{
				gameObject.transform.SetParent(parent.transform);
			}
			gameObject.transform.position = position;
			AnimatorHelper.SetTrigger(gameObject.GetComponent<Animator>(), AnimationTriggerType.Show);
			return new FxObject(gameObject);
		}
	}
}

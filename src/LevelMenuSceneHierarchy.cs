/*
 * Creates the menu canvas and finds CenterGameObject. It places that object at the grid's depth
 * and gives it the grid scale.
 */
namespace GameLogic
{
	using Assets.Scripts.UIHelpers;
	using UIHelpers;
	using UnityEngine;

	public class LevelMenuSceneHierarchy : SceneHierarchy
	{
		public readonly MosaicCanvas Canvas;
		public readonly GameObject CenterGameObject;

		public LevelMenuSceneHierarchy()
		{
			Canvas = MosaicCanvas.Create();
			CenterGameObject = RenderHelper.Find("CenterGameObject");
			// Only z comes from GridCorner; x and y stay 0 so the object is centered.
			CenterGameObject.transform.localPosition = new Vector3(0, 0, GridCorner.z);
			CenterGameObject.transform.localScale = GridScale;
		}
	}
}

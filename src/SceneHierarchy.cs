using UnityEngine;

namespace Assets.Scripts.UIHelpers
{
	/// <summary>
	/// Placement of the grid that pictures are drawn on.
	/// </summary>
	public class SceneHierarchy
	{
		protected readonly Vector3 GridCorner = new Vector3(0, 0, 10);
		protected readonly Vector3 GridScale = Vector3.one;
	}
}

/*
 * Base wrapper for one scene object of the GUI, giving child lookup, parenting, activation, alpha,
 * position, rotation and destruction. Subclasses build on it by wrapping the children they find
 * with GetChild.
 */
using UnityEngine;

namespace GameLogic {
    /// <summary>
    /// Wraps one scene object of the GUI.
    /// </summary>
    public class GameObjectGui {
        public readonly GameObject GameObject;

        public GameObjectGui(GameObject gameObject) {
            GameObject = gameObject;
        }

        public GameObject GetChild(string name) {
            return RenderHelper.GetChild(GameObject, name);
        }

        protected void SetParent(GameObject parent) {
            // Passing false keeps the local position, rotation and scale, so the child is placed
            // relative to its new parent.
            GameObject.transform.SetParent(parent.transform, false);
        }

        protected void SetParent(GameObjectGui parent) {
            SetParent(parent.GameObject);
        }

        public void SetActive(bool active) {
            GameObject.SetActive(active);
        }

        public void SetCanvasGroupAlpha(float alpha) {
            GameObject.GetComponent<CanvasGroup>().alpha = alpha;
        }

        public void SetLocalPosition(Vector2 position) {
            // The Vector2 becomes a Vector3 with z set to 0.
            GameObject.transform.localPosition = position;
        }

        public Vector2 GetLocalVirtualPosition() {
            // The z coordinate is dropped in the conversion to Vector2.
            return GameObject.transform.localPosition;
        }

        protected void SetVirtualPosition(Vector2 position) {
            SetLocalPosition(position);
        }

        /// <summary>
        /// Turns the object in the screen plane, in degrees.
        /// </summary>
        protected void SetRotation(float angle) {
            GameObject.transform.localRotation = Quaternion.Euler(0, 0, angle);
        }

        public Vector3 GetWorldPosition() {
            return GameObject.transform.position;
        }

        public void Destroy() {
            Object.Destroy(GameObject);
        }

        public void DestroyChildren() {
            var transform = GameObject.transform;
            // Goes from the last child to the first; Unity destroys objects at the end of the
            // frame, so childCount does not shrink during the loop.
            for (var i = transform.childCount - 1; i >= 0; i--) {
                Object.Destroy(transform.GetChild(i).gameObject);
            }
        }
    }
}

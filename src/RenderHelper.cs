/*
 * Thin Unity helpers: Find searches the scene by name, CreateGameObject instantiates a Resources
 * prefab, and GetChild takes a child by name and throws NullReferenceException when it is missing.
 */
using UnityEngine;

namespace GameLogic {
    public static class RenderHelper {
        public static GameObject Find(string name) {
            return GameObject.Find(name);
        }

        /// <summary>
        /// Instantiates the prefab at the Resources path.
        /// </summary>
        public static GameObject CreateGameObject(string prefabPath) {
            return Object.Instantiate(Resources.Load<GameObject>(prefabPath));
        }

        public static GameObject GetChild(GameObject gameObject, string name) {
            return gameObject.transform.Find(name).gameObject;
        }
    }
}

/*
 * Wraps a game object and writes a string into its UI Text component.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameLogic {
    public class TextGui : GameObjectGui {
        public TextGui(GameObject gameObject) : base(gameObject) {
        }

        public void SetText(string text) {
            GameObject.GetComponent<Text>().text = text;
        }
    }
}

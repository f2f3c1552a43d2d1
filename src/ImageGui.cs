/*
 * Sets a GUI Image's sprite, given either directly or as a Resources path.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameLogic {
    public class ImageGui : GameObjectGui {
        public ImageGui(GameObject gameObject) : base(gameObject) {
        }

        public void SetSprite(string spriteName) {
            // Resources.Load gives null for a missing path, which clears the image.
            SetSprite(Resources.Load<Sprite>(spriteName));
        }

        public void SetSprite(Sprite sprite) {
            GameObject.GetComponent<Image>().sprite = sprite;
        }
    }
}

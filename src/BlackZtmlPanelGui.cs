/*
 * A dark overlay panel whose visibility runs through the inherited VisibleValue at speed 4. Find
 * wraps an object that already exists in the scene, and Create loads a prefab and parents it to
 * the given canvas. Showed reports true only once the value has reached one.
 */
using UnityEngine;
using Utils;

namespace GameLogic {
    public class BlackZtmlPanelGui : ZtmlPanelGui {
        protected BlackZtmlPanelGui(GameObject gameObject) : base(gameObject) {
            // Sets the value to true with the extra flag and then to false, before the speed is
            // set to 4.
            VisibleValue.Set(true, true);
            VisibleValue.Set(false);
            VisibleValue.SetSpeed(4);
        }
        public static BlackZtmlPanelGui Find() {
            var gameObject = RenderHelper.Find("BlackZtmPanelGui");
            return new BlackZtmlPanelGui(gameObject);
        }

        public static BlackZtmlPanelGui Create(GameObject canvas) {
            var gameObject = RenderHelper.CreateGameObject("Gui/BlackZtmPanelGui");
            var result = new BlackZtmlPanelGui(gameObject);
            result.SetParent(canvas);
            return result;
        }

        public void Show() {
            SetVisible(true, false);
        }

        /// <summary>
        /// Reports true only when the moving value sits exactly at one, not while it is still
        /// moving toward it.
        /// </summary>
        public bool Showed() {
            return VisibleValue.IsOne();
        }
    }
}

/*
 * Fades a canvas group with a MoveableBool whose speed is set to 4, stepped in OnUpdate. Unlike
 * WindowPanelGui, it never changes the object's active state, and SetVisible passes its instantly
 * flag on to the value. Find wraps the scene object named ZtmlPanelGui.
 */
using UnityEngine;
using Utils;

namespace GameLogic {
    /// <summary>
    /// Panel that dims the screen behind a window.
    /// </summary>
    public class ZtmlPanelGui : GameObjectGui {
        protected MoveableBool VisibleValue { get; private set; }

        protected ZtmlPanelGui(GameObject gameObject) : base(gameObject) {
            VisibleValue = new MoveableBool(false);
            VisibleValue.SetSpeed(4);
        }

        public static ZtmlPanelGui Find() {
            return new ZtmlPanelGui(RenderHelper.Find("ZtmlPanelGui"));
        }

        public void SetVisible(bool visible, bool instantly) {
            VisibleValue.Set(visible, instantly);
        }

        public void OnUpdate(float elapse) {
            VisibleValue.OnUpdate(elapse);
            SetCanvasGroupAlpha(VisibleValue.ValueFloat);
        }
    }
}

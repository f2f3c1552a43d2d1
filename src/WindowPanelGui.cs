/*
 * Drives the canvas group alpha from a MoveableBool whose speed is set to 4, so OnUpdate must be
 * called every frame for the fade to advance. Showing activates the object at once. Hiding only
 * starts the fade, and OnUpdate deactivates the object when the value is false and IsZero holds.
 */
using UnityEngine;
using Utils;

namespace GameLogic {
    /// <summary>
    /// Window that fades in and out; it is inactive while fully hidden.
    /// </summary>
    public class WindowPanelGui : GameObjectGui {
        private readonly MoveableBool Visible = new MoveableBool(false);

        protected WindowPanelGui(GameObject gameObject) : base(gameObject) {
            Visible.SetSpeed(4);
            SetActive(false);
        }

        public void Show() {
            SetVisible(true);
        }

        public void Hide() {
            SetVisible(false);
        }

        public bool IsVisible() {
            return Visible.Value;
        }

        protected void SetVisible(bool visible) {
            Visible.Set(visible);
            if (visible) {
                SetActive(true);
            }
        }

        public virtual void OnUpdate(float elapse) {
            Visible.OnUpdate(elapse);
            SetCanvasGroupAlpha(Visible.ValueFloat);
            if (!Visible.Value && Visible.IsZero()) {
                SetActive(false);
            }
        }
    }
}

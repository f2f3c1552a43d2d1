using UnityEngine;
using Utils;

namespace GameLogic {
    /// <summary>
    /// Page dot of one level: a locked level's dot is dim and can't be clicked.
    /// </summary>
    public class PageDotGui : AnimButtonGui {
        private readonly MoveableBool Unlocked = new MoveableBool(false);

        public PageDotGui(GameObject gameObject) : base(gameObject) {
            Unlocked.SetSpeed(2);
        }

        /// <summary>
        /// skipProcess jumps to the new look instead of fading to it.
        /// </summary>
        public void SetCurrent(bool unlocked, bool current, bool skipProcess) {
            SetInteractable(unlocked);
            SetBool("Current", current);
            Unlocked.Set(unlocked, skipProcess);
        }

        public override void OnUpdate(float elapse) {
            Unlocked.OnUpdate(elapse);
            SetCanvasGroupAlpha(0.3f + 0.7f * Unlocked.ValueFloat);
        }
    }
}

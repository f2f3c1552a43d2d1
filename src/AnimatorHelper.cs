/*
 * Finds a GUI object's Animator and fires triggers whose names are the AnimationTriggerType member
 * names.
 */
using UnityEngine;

namespace GameLogic {
    public static class AnimatorHelper {
        public static Animator GetAnimator(GameObjectGui gui) {
            return gui.GameObject.GetComponent<Animator>();
        }

        public static void SetTrigger(Animator animator, AnimationTriggerType trigger) {
            animator.SetTrigger(trigger.ToString());
        }
    }
}

/*
 * Wraps a GUI object whose appearance is driven by an Animator. The constructor looks the Animator
 * up once through AnimatorHelper, and Show, Hide and ShowInstantly each fire the matching trigger
 * on it. Show is virtual, so panels built on this class can run their own button animations after
 * the base trigger.
 */
using UnityEngine;
using Utils;
using DataBaseLib;

namespace GameLogic {
    public class AnimGameObjectGui : GameObjectGui {
        private readonly Animator Animator;
        public AnimGameObjectGui(GameObject gameObject) : base(gameObject) {
            Animator = AnimatorHelper.GetAnimator(this);
        }

        public virtual void Show() {
            AnimatorHelper.SetTrigger(Animator, AnimationTriggerType.Show);
        }

        public void Hide() {
            AnimatorHelper.SetTrigger(Animator, AnimationTriggerType.Hide);
        }

        public void ShowInstantly() {
            AnimatorHelper.SetTrigger(Animator, AnimationTriggerType.ShowInstantly);
        }

        /// <summary>
        /// Only Show and ShowInstantly are routed here; any other trigger type, Hide included,
        /// falls through the switch and does nothing.
        /// </summary>
        public void Play(AnimationTriggerType animationTriggerType) {
            switch(animationTriggerType) {
                case AnimationTriggerType.Show:
                    Show();
                    break;
                case AnimationTriggerType.ShowInstantly:
                    ShowInstantly();
                    break;
            }
        }
    }
}

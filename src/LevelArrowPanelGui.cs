/*
 * Drives the level menu's two arrows. Each arrow button sits inside its own animated panel, which
 * Show, Hide and Play animate, while the buttons carry tooltips and click sounds. The right arrow
 * also has a lock icon, and the Locked flag that mirrors the icon decides at click time whether
 * the listener gets a normal or an inactive right click. OnUpdate forwards the frame time to both
 * buttons.
 */
using UnityEngine;
using DataBaseLib;

namespace GameLogic {
    /// <summary>
    /// Left and right arrows of the level menu. While the lock icon shows, a right click is an
    /// inactive click.
    /// </summary>
    public class LevelArrowPanelGui : GameObjectGui {
        public interface IListener {
            void OnLeftArrowButtonClick();
            void OnRightArrowButtonClick();
            void OnRightArrowButtonClickInactive();
        }
        private readonly AnimGameObjectGui LeftArrowPanel;
        private readonly AnimGameObjectGui RightArrowPanel;
        private readonly TooltipAnimButtonGui LeftArrowButton;
        public readonly TooltipAnimButtonGui RightArrowButton;
        private readonly ImageGui LockIcon;
        /// <summary>
        /// Mirrors whether the lock icon is shown; it stays false until SetLockVisible is first
        /// called.
        /// </summary>
        private bool Locked;

        private LevelArrowPanelGui(IStateMachineShowTooltipPanel stateMachine, GameObject gameObject) : base(gameObject) {
            LeftArrowPanel = new AnimGameObjectGui(GetChild("LeftArrowPanel"));
            RightArrowPanel = new AnimGameObjectGui(GetChild("RightArrowPanel"));
            LeftArrowButton = new TooltipAnimButtonGui(LocalizedTextType.PreviousLevel, stateMachine, LeftArrowPanel.GetChild("LeftArrowButton"));
            RightArrowButton = new TooltipAnimButtonGui(LocalizedTextType.NextLevel, stateMachine, RightArrowPanel.GetChild("RightArrowButton"));
            // The lock icon is found under the right arrow button, not under its panel.
            LockIcon = new ImageGui(RightArrowButton.GetChild("LockIcon"));
            LockIcon.SetSprite("Gui/LockIcon");
        }

        public static LevelArrowPanelGui Find(IStateMachineShowTooltipPanel stateMachine) {
            return new LevelArrowPanelGui(stateMachine, RenderHelper.Find("LevelArrowPanelGui"));
        }

        public void SetListener(IListener listener) {
            LeftArrowButton.SetClickAction(listener.OnLeftArrowButtonClick, SoundType.Button);
            // The closure reads Locked when the button is clicked, so locking or unlocking later
            // takes effect without setting the listener again; the button sound plays either way.
            RightArrowButton.SetClickAction(() => {
                if (Locked) {
                    listener.OnRightArrowButtonClickInactive();
                } else {
                    listener.OnRightArrowButtonClick();
                }
            }, SoundType.Button);
        }

        public void SetLockVisible(bool visible) {
            // The flag and the icon change together, so what the player sees matches how the click
            // is routed.
            Locked = visible;
            LockIcon.SetActive(visible);
        }

        public void UnlockRightArrow() {
            SetLockVisible(false);
        }

        public void LeftArrowButtonPlay(AnimationTriggerType animationTriggerType) {
            LeftArrowPanel.Play(animationTriggerType);
        }

        public void RightArrowButtonPlay(AnimationTriggerType animationTriggerType) {
            RightArrowPanel.Play(animationTriggerType);
        }

        public void LeftArrowButtonShow() {
            LeftArrowPanel.Show();
        }

        public void RightArrowButtonShow() {
            RightArrowPanel.Show();
        }

        public void LeftArrowButtonHide() {
            LeftArrowPanel.Hide();
        }

        public void RightArrowButtonHide() {
            RightArrowPanel.Hide();
        }

        public void OnUpdate(float elapse) {
            LeftArrowButton.OnUpdate(elapse);
            RightArrowButton.OnUpdate(elapse);
        }
    }
}

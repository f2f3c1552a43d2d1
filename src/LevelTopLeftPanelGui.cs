/*
 * Top-left level panel that holds one tooltip button. Show runs the inherited animator trigger and
 * then the button's show animation. SetListener binds the button click straight to the listener's
 * OnPaywallButtonClick. OnUpdate must be called each frame so the button can animate.
 */
using UnityEngine;
using Utils;
using DataBaseLib;

namespace GameLogic {
    public class LevelTopLeftPanelGui : AnimGameObjectGui {
        public interface IListener {
            void OnPaywallButtonClick();
        }
        private readonly IListener Listener;
        private readonly TooltipAnimButtonGui PaywallButton;

        private LevelTopLeftPanelGui(IStateMachineShowTooltipPanel stateMachine, GameObject gameObject) : base(gameObject) {
            PaywallButton = new TooltipAnimButtonGui(LocalizedTextType.CloseExitButtonTooltip, stateMachine, GetChild("PaywallButton"));
        }
        public static LevelTopLeftPanelGui Find(IStateMachineShowTooltipPanel stateMachine) {
            var gameObject = RenderHelper.Find("LevelTopLeftPanelGui");
            return new LevelTopLeftPanelGui(stateMachine, gameObject);
        }
        

        public void OnUpdate(float elapse) {
            PaywallButton.OnUpdate(elapse);
        }

        /// <summary>
        /// The base trigger comes first, so the panel starts animating before the button's own
        /// animation is played.
        /// </summary>
        public override void Show() {
            base.Show();
            PaywallButton.ShowAnimation();
        }

        /// <summary>
        /// The button calls the listener's method directly.
        /// </summary>
        public void SetListener(IListener listener) {
            PaywallButton.SetClickAction(listener.OnPaywallButtonClick, SoundType.Button);
        }
    }
}

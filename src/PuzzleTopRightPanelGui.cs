/*
 * Wraps the scene object "PuzzleTopRightPanelGui" and its close button, whose
 * CloseExitButtonTooltip tooltip is shown through the state machine passed to Find. SetListener
 * sends clicks to OnCloseButtonClick with the button sound, and OnUpdate passes the frame time on
 * to the button.
 */
using UnityEngine;
using DataBaseLib;

namespace GameLogic {
    /// <summary>
    /// Close button of a puzzle: it leaves without completing it.
    /// </summary>
    public class PuzzleTopRightPanelGui : GameObjectGui {
        public interface IListener {
            void OnCloseButtonClick();
        }
        private readonly TooltipAnimButtonGui CloseButton;

        /// <summary>
        /// Private, so instances come only from Find.
        /// </summary>
        private PuzzleTopRightPanelGui(IStateMachineShowTooltipPanel stateMachine, GameObject gameObject) : base(gameObject) {
            CloseButton = new TooltipAnimButtonGui(LocalizedTextType.CloseExitButtonTooltip, stateMachine, GetChild("CloseButton"));
        }

        public static PuzzleTopRightPanelGui Find(IStateMachineShowTooltipPanel stateMachine) {
            return new PuzzleTopRightPanelGui(stateMachine, RenderHelper.Find("PuzzleTopRightPanelGui"));
        }

        public void SetListener(IListener listener) {
            CloseButton.SetClickAction(listener.OnCloseButtonClick, SoundType.Button);
        }

        public void OnUpdate(float elapse) {
            CloseButton.OnUpdate(elapse);
        }
    }
}

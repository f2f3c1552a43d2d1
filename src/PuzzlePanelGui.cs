/*
 * Wraps the scene object "PuzzlePanelGui" and its book button, whose tooltip goes through the
 * state machine passed to Find. SetListener sends clicks to OnBookButtonClick with the button
 * sound, and OnUpdate passes the frame time on to the button.
 */
using UnityEngine;
using DataBaseLib;

namespace GameLogic {
    /// <summary>
    /// Bottom panel of a puzzle with the book button.
    /// </summary>
    public class PuzzlePanelGui : GameObjectGui {
        public interface IListener {
            void OnBookButtonClick();
        }
        private readonly TooltipAnimButtonGui BookButton;

        /// <summary>
        /// Private, so instances come only from Find.
        /// </summary>
        private PuzzlePanelGui(IStateMachineShowTooltipPanel stateMachine, GameObject gameObject) : base(gameObject) {
            BookButton = new TooltipAnimButtonGui(LocalizedTextType.Book, stateMachine, GetChild("BookButton"));
        }

        public static PuzzlePanelGui Find(IStateMachineShowTooltipPanel stateMachine) {
            return new PuzzlePanelGui(stateMachine, RenderHelper.Find("PuzzlePanelGui"));
        }

        public void SetListener(IListener listener) {
            BookButton.SetClickAction(listener.OnBookButtonClick, SoundType.Button);
        }

        public void OnUpdate(float elapse) {
            BookButton.OnUpdate(elapse);
        }
    }
}

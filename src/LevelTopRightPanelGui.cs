/*
 * Top-right level panel holding a close button with a tooltip. It can be wrapped from the scene
 * with Find or built from a prefab with Create, which also parents it to the canvas. Show fires
 * the inherited trigger and then the button's show animation. SetListener binds the click straight
 * to OnCloseButtonClick.
 */
using UnityEngine;
using Utils;
using DataBaseLib;

namespace GameLogic {
    public class LevelTopRightPanelGui : AnimGameObjectGui {
        public interface IListener {
            void OnCloseButtonClick();
        }
        private readonly IListener Listener;
        private readonly TooltipAnimButtonGui CloseButton;

        private LevelTopRightPanelGui(IStateMachineShowTooltipPanel stateMachine, GameObject gameObject) : base(gameObject) {
            CloseButton = new TooltipAnimButtonGui(LocalizedTextType.CloseExitButtonTooltip, stateMachine, GetChild("CloseButton"));
        }
        public static LevelTopRightPanelGui Find(IStateMachineShowTooltipPanel stateMachine) {
            var gameObject = RenderHelper.Find("LevelTopRightPanelGui");
            return new LevelTopRightPanelGui(stateMachine, gameObject);
        }

        public static LevelTopRightPanelGui Create(IStateMachineShowTooltipPanel stateMachine, GameObject canvas) {
            var gameObject = RenderHelper.CreateGameObject("Gui/LevelTopRightPanelGui");
            var result = new LevelTopRightPanelGui(stateMachine, gameObject);
            result.SetParent(canvas);
            return result;
        }

        /// <summary>
        /// Only the close button needs a per-frame update; the panel itself is animator-driven.
        /// </summary>
        public void OnUpdate(float elapse) {
            CloseButton.OnUpdate(elapse);
        }

        public override void Show() {
            base.Show();
            CloseButton.ShowAnimation();
        }

        public void SetListener(IListener listener) {
            CloseButton.SetClickAction(listener.OnCloseButtonClick, SoundType.Button);
        }
    }
}

using UnityEngine;
using DataBaseLib;

namespace GameLogic {
    /// <summary>
    /// Button that asks for its tooltip after the pointer rests on it for half a second; leaving
    /// or clicking hides the tooltip.
    /// </summary>
    public class TooltipAnimButtonGui : AnimButtonGui {
        private readonly LocalizedTextType Tooltip;
        private readonly IStateMachineShowTooltipPanel StateMachine;
        private float OverTime;
        private bool TooltipVisible;

        public TooltipAnimButtonGui(LocalizedTextType tooltip, IStateMachineShowTooltipPanel stateMachine, GameObject gameObject) : base(gameObject) {
            Tooltip = tooltip;
            StateMachine = stateMachine;
        }

        public override void OnUpdate(float elapse) {
            base.OnUpdate(elapse);
            if (!PointerOver) {
                OverTime = 0;
                HideTooltip();
                return;
            }
            OverTime += elapse;
            if (OverTime >= 0.5f && !TooltipVisible) {
                TooltipVisible = true;
                StateMachine.ShowTooltipPanel(Tooltip, GetWorldPosition());
            }
        }

        /// <summary>
        /// After a click the tooltip stays hidden until the pointer leaves and comes back.
        /// </summary>
        protected override void OnPressed() {
            OverTime = float.NegativeInfinity;
            HideTooltip();
        }

        private void HideTooltip() {
            if (TooltipVisible) {
                TooltipVisible = false;
                StateMachine.HideTooltipPanel();
            }
        }
    }
}

/*
 * A yes/no dialogue built from a prefab. Create instantiates it, and the private constructor wires
 * OK and Cancel to local handlers and makes the panel visible right away. Either button hides the
 * panel before it calls the action given to SetListener. The OK action is required, while the
 * Cancel action may be null.
 */
using UnityEngine;

namespace GameLogic {
    public class DialoguePanelGui : WindowPanelGui {
        private readonly GameObjectGui MainPanel;
        private readonly TooltipAnimButtonGui OkButton;
        private readonly TooltipAnimButtonGui CancelButton;
        private readonly TextGui Caption;
        private System.Action OnOk;
        private System.Action OnCancel;
        /// <summary>
        /// Private, so Create is the only way to build one; it also attaches the panel to the
        /// canvas.
        /// </summary>
        private DialoguePanelGui(IStateMachineShowTooltipPanel stateMachine, GameObject gameObject )
            : base(gameObject) {
            MainPanel = new GameObjectGui(GetChild("MainPanel"));
            OkButton = new TooltipAnimButtonGui(DataBaseLib.LocalizedTextType.DialogueOkTooltip, stateMachine, MainPanel.GetChild("OkButton"));
            CancelButton = new TooltipAnimButtonGui(DataBaseLib.LocalizedTextType.DialogueCancelTooltip, stateMachine, MainPanel.GetChild("CancelButton"));
            Caption = new TextGui(MainPanel.GetChild("Caption"));
            OkButton.SetClickAction(OnOkClick, DataBaseLib.SoundType.Button);
            CancelButton.SetClickAction(OnCancelClick, DataBaseLib.SoundType.Button);
            SetVisible(true);
            // A zero-length update pushes the initial state to both buttons before the first real
            // frame.
            OnUpdate(0);
        }

        public void SetText(string text) {
            Caption.SetText(text);
        }

        public void SetListener(System.Action onOk, System.Action onCancel) {
            OnOk = onOk;
            OnCancel = onCancel;
        }

        /// <summary>
        /// Hides first and then calls OnOk with no null check, so SetListener must have supplied a
        /// non-null OK action.
        /// </summary>
        private void OnOkClick() {
            SetVisible(false);
            OnOk();
        }

        /// <summary>
        /// Unlike OK, the Cancel action is optional and is skipped when null.
        /// </summary>
        private void OnCancelClick() {
            SetVisible(false);
            if(OnCancel != null) {
                OnCancel();
            }
        }

        public static DialoguePanelGui Create(IStateMachineShowTooltipPanel stateMachine, GameObject canvas) {
            var gameObject = RenderHelper.CreateGameObject("Gui/DialoguePanelPref");
            var result = new DialoguePanelGui(stateMachine, gameObject);
            result.SetParent(canvas);
            return result;
        }

        public override void OnUpdate(float elapse) {
            base.OnUpdate(elapse);
            OkButton.OnUpdate(elapse);
            CancelButton.OnUpdate(elapse);
        }
    }
}

/*
 * Difficulty picker. Three radio buttons change a locally held GameplayMode, and the OK button
 * reports that mode to the listener. Show takes a starting mode, applies it through Refresh and
 * then makes the window visible. Refresh keeps the buttons in step with the mode: the chosen one
 * is selected and locked, and OK is enabled only once some mode is chosen. SetListener must be
 * called before use, because it is also what wires the button clicks.
 */
using UnityEngine;
using Utils;
using DataBaseLib;

namespace GameLogic {
    public class DifficultyPanelGui : WindowPanelGui {
        public interface IListener {
            void OnDifficultyWindowClose(GameplayMode gameplayMode);
        }
        private readonly ILocalizer Localizer;
        private readonly GameObjectGui CaptionFrame;
        private readonly TextGui Caption;
        private readonly RadioButtonGui EasyButton;
        private readonly RadioButtonGui NormalButton;
        private readonly RadioButtonGui ExpertButton;
        private readonly TextGui EasyDescription;
        private readonly TextGui NormalDescription;
        private readonly TextGui ExpertDescription;
        private readonly TooltipAnimButtonGui OkButton;
        private IListener Listener;     //Слушает действия на GUI
        /// <summary>
        /// The current choice. The Unsellected value means nothing is chosen yet and keeps OK
        /// disabled.
        /// </summary>
        private GameplayMode GameplayMode;
        public DifficultyPanelGui(ILocalizer localizer, IStateMachineShowTooltipPanel stateMachine, GameObject gameObject) : base(gameObject) {
            Localizer = localizer;
            CaptionFrame = new GameObjectGui(GetChild("CaptionFrame"));
            Caption = new TextGui(CaptionFrame.GetChild("Caption"));
            EasyButton = new RadioButtonGui(GetChild("EasyButton"), localizer, LocalizedTextType.Easy);
            NormalButton = new RadioButtonGui(GetChild("NormalButton"), localizer, LocalizedTextType.Normal);
            ExpertButton = new RadioButtonGui(GetChild("ExpertButton"), localizer, LocalizedTextType.Expert);
            EasyDescription = new TextGui(GetChild("EasyDescription"));
            NormalDescription = new TextGui(GetChild("NormalDescription"));
            ExpertDescription = new TextGui(GetChild("ExpertDescription"));
            OkButton = new TooltipAnimButtonGui(LocalizedTextType.DifficultyOkTooltip, stateMachine, GetChild("OkButton"));
        }

        public static DifficultyPanelGui Find(ILocalizer localizer, IStateMachineShowTooltipPanel stateMachine) {
            var gameObject = RenderHelper.Find("DifficultyPanelGui");
            return new DifficultyPanelGui(localizer, stateMachine, gameObject);
        }

        /// <summary>
        /// The radio buttons only change the local choice. The OK lambda reads GameplayMode when it
        /// is clicked, so the listener gets the latest choice, not the one held at binding time.
        /// </summary>
        public void SetListener(IListener listener) {
            Listener = listener;
            EasyButton.SetClickAction(() => OnClick(GameplayMode.Easy), SoundType.Button);
            NormalButton.SetClickAction(() => OnClick(GameplayMode.Normal), SoundType.Button);
            ExpertButton.SetClickAction(() => OnClick(GameplayMode.Expert), SoundType.Button);
            OkButton.SetClickAction(() => Listener.OnDifficultyWindowClose(GameplayMode), SoundType.Button);
        }

        /// <summary>
        /// Re-reads every caption and description from the localizer, so it should be called again
        /// after a language change.
        /// </summary>
        public void RefreshLocalization() {
            Caption.SetText(Localizer.GetLocalizedText(LocalizedTextType.DifficultyWindowHeader));
            EasyButton.RefreshLocalization();
            NormalButton.RefreshLocalization();
            ExpertButton.RefreshLocalization();
            EasyDescription.SetText(Localizer.GetLocalizedText(LocalizedTextType.EasyDescription));
            NormalDescription.SetText(Localizer.GetLocalizedText(LocalizedTextType.NormalDescription));
            ExpertDescription.SetText(Localizer.GetLocalizedText(LocalizedTextType.ExpertDescription));
        }

        /// <summary>
        /// Changes only the local state; the listener is not told until OK is clicked.
        /// </summary>
        private void OnClick(GameplayMode gameplayMode) {
            GameplayMode = gameplayMode;
            Refresh();
        }

        public override void OnUpdate(float elapse) {
            base.OnUpdate(elapse);
            EasyButton.OnUpdate(elapse);
            NormalButton.OnUpdate(elapse);
            ExpertButton.OnUpdate(elapse);
            OkButton.OnUpdate(elapse);
        }

        /// <summary>
        /// Worked case: with GameplayMode Normal, OK is interactable, Normal is selected but
        /// unavailable and not interactable, and Easy and Expert are unselected, available and
        /// interactable. With Unsellected, OK is disabled and all three modes can be clicked.
        /// </summary>
        private void Refresh() {
            OkButton.SetInteractable(GameplayMode != GameplayMode.Unsellected);
            EasyButton.SetAvailable(GameplayMode != GameplayMode.Easy);
            EasyButton.SetInteractable(GameplayMode != GameplayMode.Easy);
            EasyButton.SetSelected(GameplayMode == GameplayMode.Easy);
            NormalButton.SetAvailable(GameplayMode != GameplayMode.Normal);
            NormalButton.SetInteractable(GameplayMode != GameplayMode.Normal);
            NormalButton.SetSelected(GameplayMode == GameplayMode.Normal);
            ExpertButton.SetAvailable(GameplayMode != GameplayMode.Expert);
            ExpertButton.SetInteractable(GameplayMode != GameplayMode.Expert);
            ExpertButton.SetSelected(GameplayMode == GameplayMode.Expert);
        }

        /// <summary>
        /// The mode and the button states are set before the window becomes visible, so it never
        /// shows a stale selection.
        /// </summary>
        public void Show(GameplayMode gameplayMode) {
            GameplayMode = gameplayMode;
            Refresh();
            SetVisible(true);
        }
    }
}

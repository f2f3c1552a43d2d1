/*
 * Builds the main menu from children of the scene object named MainMenuPanelGui and routes their
 * clicks to one listener. The buttons carry localized tooltips shown through the state machine,
 * and the sound checkbox carries a localized label. OnUpdate has to be called each frame so that
 * the buttons and the checkbox advance with the elapsed time.
 */
using UnityEngine;
using DataBaseLib;

namespace GameLogic {
    /// <summary>
    /// Main menu: Play, Crystal and Exit buttons and the sound checkbox.
    /// </summary>
    public class MainMenuPanelGui : GameObjectGui {
        public interface IListener {
            void OnPlayButtonClick();
            void OnCrystalButtonClick();
            void OnExitButtonClick();
            void OnSoundChange(bool soundEnabled);
        }
        private readonly TooltipAnimButtonGui PlayButton;
        private readonly TooltipAnimButtonGui CrystalButton;
        private readonly TooltipAnimButtonGui ExitButton;
        private readonly CheckboxGui SoundCheckbox;

        /// <summary>
        /// Private, so instances come only from Find, which locates the scene object first.
        /// </summary>
        private MainMenuPanelGui(ILocalizer localizer, IStateMachineShowTooltipPanel stateMachine, GameObject gameObject) : base(gameObject) {
            PlayButton = new TooltipAnimButtonGui(LocalizedTextType.Play, stateMachine, GetChild("PlayButton"));
            CrystalButton = new TooltipAnimButtonGui(LocalizedTextType.Crystal, stateMachine, GetChild("CrystalButton"));
            ExitButton = new TooltipAnimButtonGui(LocalizedTextType.Exit, stateMachine, GetChild("ExitButton"));
            SoundCheckbox = new CheckboxGui(GetChild("SoundCheckbox"), localizer, LocalizedTextType.Sound);
        }

        public static MainMenuPanelGui Find(ILocalizer localizer, IStateMachineShowTooltipPanel stateMachine) {
            return new MainMenuPanelGui(localizer, stateMachine, RenderHelper.Find("MainMenuPanelGui"));
        }

        /// <summary>
        /// Every control's handler comes from the same listener, and the three buttons play the
        /// button sound on click.
        /// </summary>
        public void SetListener(IListener listener) {
            PlayButton.SetClickAction(listener.OnPlayButtonClick, SoundType.Button);
            CrystalButton.SetClickAction(listener.OnCrystalButtonClick, SoundType.Button);
            ExitButton.SetClickAction(listener.OnExitButtonClick, SoundType.Button);
            SoundCheckbox.SetListener(listener.OnSoundChange);
        }

        /// <summary>
        /// Sets the checkbox to match a stored setting, as MainMenuState does when it enters.
        /// </summary>
        public void SetSoundEnabled(bool soundEnabled) {
            SoundCheckbox.SetSelected(soundEnabled);
        }

        public void OnUpdate(float elapse) {
            PlayButton.OnUpdate(elapse);
            CrystalButton.OnUpdate(elapse);
            ExitButton.OnUpdate(elapse);
            SoundCheckbox.OnUpdate(elapse);
        }
    }
}

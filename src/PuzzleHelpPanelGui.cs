/*
 * Wraps the scene object named "PuzzleHelpPanelGui". Find builds the wrapper, SetListener sends
 * close button clicks to the listener with the button sound, and Show(description) fills the text
 * before showing the window.
 */
using UnityEngine;
using DataBaseLib;

namespace GameLogic {
    /// <summary>
    /// Rules of the puzzle; the puzzle waits while it shows.
    /// </summary>
    public class PuzzleHelpPanelGui : WindowPanelGui {
        public interface IListener {
            void OnHelpCloseButtonClick();
        }
        private readonly TextGui Text;
        private readonly AnimButtonGui CloseButton;

        /// <summary>
        /// The constructor is private, so Find is the only way to get an instance.
        /// </summary>
        private PuzzleHelpPanelGui(GameObject gameObject) : base(gameObject) {
            Text = new TextGui(GetChild("Text"));
            CloseButton = new AnimButtonGui(GetChild("CloseButton"));
        }

        public static PuzzleHelpPanelGui Find() {
            return new PuzzleHelpPanelGui(RenderHelper.Find("PuzzleHelpPanelGui"));
        }

        public void SetListener(IListener listener) {
            CloseButton.SetClickAction(listener.OnHelpCloseButtonClick, SoundType.Button);
        }

        public void Show(string description) {
            Text.SetText(description);
            Show();
        }
    }
}

/*
 * Wraps the scene object "PuzzleWinPanelGui". Find builds the wrapper, and SetListener sends
 * clicks on its "OkButton" child to OnWinOkButtonClick with the button sound.
 */
using UnityEngine;
using DataBaseLib;

namespace GameLogic {
    /// <summary>
    /// Win message; OK goes back to the level menu.
    /// </summary>
    public class PuzzleWinPanelGui : WindowPanelGui {
        public interface IListener {
            void OnWinOkButtonClick();
        }
        private readonly AnimButtonGui OkButton;

        /// <summary>
        /// Private, so Find is the only way to get an instance.
        /// </summary>
        private PuzzleWinPanelGui(GameObject gameObject) : base(gameObject) {
            OkButton = new AnimButtonGui(GetChild("OkButton"));
        }

        public static PuzzleWinPanelGui Find() {
            return new PuzzleWinPanelGui(RenderHelper.Find("PuzzleWinPanelGui"));
        }

        public void SetListener(IListener listener) {
            OkButton.SetClickAction(listener.OnWinOkButtonClick, SoundType.Button);
        }
    }
}

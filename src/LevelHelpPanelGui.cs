/*
 * Window that shows a level's help text; the object passed to SetListener decides what the close
 * button does.
 */
using UnityEngine;
using DataBaseLib;

namespace GameLogic {
    /// <summary>
    /// Help text of the level; its close button does what the level menu's close button does.
    /// </summary>
    public class LevelHelpPanelGui : WindowPanelGui {
        public interface IListener {
            void OnCloseButtonClick();
        }
        private readonly TextGui Text;
        private readonly AnimButtonGui CloseButton;

        private LevelHelpPanelGui(GameObject gameObject) : base(gameObject) {
            Text = new TextGui(GetChild("Text"));
            CloseButton = new AnimButtonGui(GetChild("CloseButton"));
        }

        public static LevelHelpPanelGui Find() {
            return new LevelHelpPanelGui(RenderHelper.Find("LevelHelpPanelGui"));
        }

        /// <summary>
        /// The listener's close handler becomes the button's click action, which plays with the
        /// button sound.
        /// </summary>
        public void SetListener(IListener listener) {
            CloseButton.SetClickAction(listener.OnCloseButtonClick, SoundType.Button);
        }

        /// <summary>
        /// The text is set before the window shows, so it opens with this description rather than
        /// an earlier one.
        /// </summary>
        public void Show(string description) {
            Text.SetText(description);
            Show();
        }
    }
}

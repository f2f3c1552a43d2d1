/*
 * Shows a text in one of two framed windows: Show picks the frame, and the OK button, wired in the
 * constructor, hides the window without any listener.
 */
using UnityEngine;
using DataBaseLib;

namespace GameLogic {
    /// <summary>
    /// Message window in a small or a big frame; OK closes it.
    /// </summary>
    public class MessagePanelGui : WindowPanelGui {
        public enum PanelSize {
            Small,
            Big
        }

        private readonly TextGui Text;
        private readonly ImageGui SmallFrame;
        private readonly ImageGui BigFrame;
        private readonly AnimButtonGui OkButton;

        private MessagePanelGui(GameObject gameObject) : base(gameObject) {
            Text = new TextGui(GetChild("Text"));
            SmallFrame = new ImageGui(GetChild("SmallFrame"));
            BigFrame = new ImageGui(GetChild("BigFrame"));
            // Both frame sprites load once here; Show only switches which frame is active.
            SmallFrame.SetSprite("Gui/SmallFrame");
            BigFrame.SetSprite("Gui/BigFrame");
            OkButton = new AnimButtonGui(GetChild("OkButton"));
            OkButton.SetClickAction(Hide, SoundType.Button);
        }

        public static MessagePanelGui Find() {
            return new MessagePanelGui(RenderHelper.Find("MessagePanelGui"));
        }

        public void Show(string text, PanelSize size) {
            Text.SetText(text);
            // For each PanelSize member, exactly one frame is turned on and the other is turned
            // off.
            SmallFrame.SetActive(size == PanelSize.Small);
            BigFrame.SetActive(size == PanelSize.Big);
            Show();
        }
    }
}

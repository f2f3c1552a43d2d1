/*
 * Wraps the scene object named InfoPanelGui. Show fills the caption and description and then shows
 * the panel, and the OK button calls the listener set with SetListener.
 */
using UnityEngine;
using DataBaseLib;

namespace GameLogic {
    /// <summary>
    /// Caption and description of a level, shown on its first visit.
    /// </summary>
    public class InfoPanelGui : WindowPanelGui {
        public interface IListener {
            void OnInfoOkButtonClick();
        }
        private readonly TextGui Caption;
        private readonly TextGui Description;
        private readonly AnimButtonGui OkButton;

        private InfoPanelGui(GameObject gameObject) : base(gameObject) {
            Caption = new TextGui(GetChild("Caption"));
            Description = new TextGui(GetChild("Description"));
            // A plain AnimButtonGui with no tooltip; its OnUpdate is empty, so the panel forwards
            // no frame time.
            OkButton = new AnimButtonGui(GetChild("OkButton"));
        }

        public static InfoPanelGui Find() {
            return new InfoPanelGui(RenderHelper.Find("InfoPanelGui"));
        }

        public void SetListener(IListener listener) {
            // Until this is called OK does nothing; a later call replaces the listener.
            OkButton.SetClickAction(listener.OnInfoOkButtonClick, SoundType.Button);
        }

        public void Show(string caption, string description) {
            Caption.SetText(caption);
            Description.SetText(description);
            Show();
        }
    }
}

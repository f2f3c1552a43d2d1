/*
 * Wraps the scene object named TooltipPanelGui and keeps its Text child. Show sets that text and
 * the world position, then starts the window fade-in.
 */
using UnityEngine;

namespace GameLogic {
    public class TooltipPanelGui : WindowPanelGui {
        private readonly TextGui Text;

        private TooltipPanelGui(GameObject gameObject) : base(gameObject) {
            Text = new TextGui(GetChild("Text"));
        }

        public static TooltipPanelGui Find() {
            return new TooltipPanelGui(RenderHelper.Find("TooltipPanelGui"));
        }

        public void Show(string text, Vector3 position) {
            Text.SetText(text);
            GameObject.transform.position = position;
            Show();
        }
    }
}

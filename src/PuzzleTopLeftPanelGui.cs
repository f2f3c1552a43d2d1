/*
 * Wraps the scene object "PuzzleTopLeftPanelGui": Find builds the wrapper, and SetCaption writes
 * into its "Caption" child.
 */
using UnityEngine;

namespace GameLogic {
    /// <summary>
    /// Caption of the level the puzzle belongs to.
    /// </summary>
    public class PuzzleTopLeftPanelGui : GameObjectGui {
        private readonly TextGui Caption;

        /// <summary>
        /// Private, so instances come only from Find.
        /// </summary>
        private PuzzleTopLeftPanelGui(GameObject gameObject) : base(gameObject) {
            Caption = new TextGui(GetChild("Caption"));
        }

        public static PuzzleTopLeftPanelGui Find() {
            return new PuzzleTopLeftPanelGui(RenderHelper.Find("PuzzleTopLeftPanelGui"));
        }

        public void SetCaption(string caption) {
            Caption.SetText(caption);
        }
    }
}

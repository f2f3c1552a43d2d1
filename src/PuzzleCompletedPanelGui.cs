/*
 * Window with the solved puzzle's full picture, which PuzzleController opens on a win together
 * with the win panel.
 */
using UnityEngine;

namespace GameLogic {
    /// <summary>
    /// The whole picture of a solved puzzle.
    /// </summary>
    public class PuzzleCompletedPanelGui : WindowPanelGui {
        private readonly ImageGui Picture;

        private PuzzleCompletedPanelGui(GameObject gameObject) : base(gameObject) {
            Picture = new ImageGui(GetChild("Picture"));
        }

        public static PuzzleCompletedPanelGui Find() {
            return new PuzzleCompletedPanelGui(RenderHelper.Find("PuzzleCompletedPanelGui"));
        }

        public void Show(Index1<LevelSet> levelIndex) {
            // The sprite is chosen from the level index before the window shows, so each level's
            // puzzle shows its own picture.
            Picture.SetSprite(PuzzleHelper.GetPuzzleImageName(levelIndex));
            Show();
        }
    }
}

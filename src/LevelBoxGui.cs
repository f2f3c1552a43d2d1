/*
 * One stage box in the level menu, built on a tooltip button. The constructor finds the lock icon,
 * frame, three stars and picture holder, and empties the holder. Set then gives the box its stage
 * number, frame, lock state and stars without animation. SetLevelData adds one coloured cell to
 * the picture for every non-zero palette slot, and OnUpdate passes each cell the running time and
 * whether the pointer is over the box.
 */
using System.Collections.Generic;
using UnityEngine;
using DataBaseLib;

namespace GameLogic {
    /// <summary>
    /// One stage box: lock icon, completed look, up to three stars, a frame for the stage type and
    /// the stage picture, which shakes while the pointer is over the box.
    /// </summary>
    public class LevelBoxGui : TooltipAnimButtonGui {
        private readonly AssetBundleManager AssetBundleManager;
        private readonly ResourceReferenceManager ResourceReferenceManager;
        private readonly SettingsManager SettingsManager;
        private readonly ImageGui LockIcon;
        private readonly ImageGui Frame;
        private readonly ImageGui[] Star = new ImageGui[3];
        private readonly GameObjectGui Picture;
        private readonly List<PictureColorGui> PictureColorGuiList = new List<PictureColorGui>();
        /// <summary>
        /// Total elapsed time since creation, summed in OnUpdate.
        /// </summary>
        private float Time;
        public LevelNumber LevelNumber { get; set; }

        public LevelBoxGui(IStateMachineShowTooltipPanel stateMachine, AssetBundleManager assetBundleManager, ResourceReferenceManager resourceReferenceManager, SettingsManager settingsManager, GameObject gameObject)
            : base(LocalizedTextType.LevelBoxTooltip, stateMachine, gameObject) {
            AssetBundleManager = assetBundleManager;
            ResourceReferenceManager = resourceReferenceManager;
            SettingsManager = settingsManager;
            LockIcon = new ImageGui(GetChild("LockIcon"));
            LockIcon.SetSprite("Gui/LockIcon");
            Frame = new ImageGui(GetChild("Frame"));
            for (var i = 0; i < Star.Length; i++) {
                // The children are named Star_1 to Star_3, while the array counts from 0.
                Star[i] = new ImageGui(GetChild("Star_" + (i + 1)));
                Star[i].SetSprite("Gui/Star");
            }
            Picture = new GameObjectGui(GetChild("Picture"));
            // Clears whatever the prefab placed under the picture before any cells are added.
            Picture.DestroyChildren();
        }

        public void Set(SublevelStateType stateType, int star, SublevelType sublevelType, LevelNumber levelNumber) {
            LevelNumber = levelNumber;
            // The enum name forms the path, so Bonus gives Gui/FrameBonus.
            Frame.SetSprite("Gui/Frame" + sublevelType);
            SetStateType(stateType, true);
            ShowStar(star, true);
        }

        /// <summary>
        /// Not instantly plays the box's show animation with the new look.
        /// </summary>
        public void SetStateType(SublevelStateType stateType, bool instantly) {
            LockIcon.SetActive(stateType == SublevelStateType.None);
            // The Animator bool named Completed is true only for the Completed state.
            SetBool(SublevelStateType.Completed.ToString(), stateType == SublevelStateType.Completed);
            if (!instantly) {
                ShowAnimation();
            }
        }

        public void ShowStar(int count, bool instantly) {
            for (var i = 0; i < Star.Length; i++) {
                // A count of 2 shows Star_1 and Star_2; 0 hides all of them, and 3 or more shows
                // all.
                Star[i].SetActive(i < count);
            }
        }

        public Vector3 GetStarPosition(int star) {
            // Stars count from 1 here, so star 1 is Star_1; 0 or anything above 3 throws.
            return Star[star - 1].GetWorldPosition();
        }

        public void SetLevelData(LevelData levelData) {
            for (var row = 0; row < levelData.Rows.Count; row++) {
                for (var column = 0; column < levelData.Rows[row].Length; column++) {
                    var paletteSlot = levelData.GetPaletteSlot(row, column);
                    // Slot 0 adds no cell; each cell keeps the level's row and column.
                    if (paletteSlot != 0) {
                        PictureColorGuiList.Add(PictureColorGui.Create(ResourceReferenceManager, SettingsManager.CurrentCrystalIndex, new Index1<PaletteSlot>(paletteSlot), Picture, new Index2<LevelGrid>(row, column)));
                    }
                }
            }
        }

        public void SetPuzzleImage() {
            // Uses LevelNumber.Level, so Set must have run first.
            new ImageGui(GetChild("PuzzleImage")).SetSprite(AssetBundleManager.Load<Sprite>(PuzzleHelper.GetPuzzleImageName(LevelNumber.Level)));
        }

        public override void OnUpdate(float elapse) {
            base.OnUpdate(elapse);
            // Cells get the running total, not the frame delta.
            Time += elapse;
            foreach (var pictureColorGui in PictureColorGuiList) {
                pictureColorGui.OnUpdate(Time, PointerOver);
            }
        }
    }
}

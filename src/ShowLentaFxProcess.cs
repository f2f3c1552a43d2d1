/*
 * Data for a level-menu effect that raises a sublevel's star count from the old value to the new
 * one.
 */
using UnityEngine;
using DataBaseLib;
using Utils;

namespace GameLogic {
    public class ShowLentaFxProcess : FxProcess {
        public readonly LevelNumber LevelNumber;
        public readonly int StarOldCount;
        public readonly int StarNewCount;
        public ShowLentaFxProcess(LevelNumber levelNumber, int starOldCount, int starNewCount) : base(FxProcess.GroupType.LevelMenu) {
            LevelNumber = levelNumber;
            StarOldCount = starOldCount;
            StarNewCount = starNewCount;
        }
    }
}

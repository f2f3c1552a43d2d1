/*
 * Data for a level-menu effect that unlocks the right arrow; it carries no fields.
 */
using UnityEngine;
using DataBaseLib;
using Utils;

namespace GameLogic {
    public class UnlockRightArrowFxProcess : FxProcess {
        public UnlockRightArrowFxProcess() : base(FxProcess.GroupType.LevelMenu) {
        }
    }
}

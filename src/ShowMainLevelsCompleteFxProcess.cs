/*
 * Data for a level-menu effect that announces completion of the main levels.
 */
using UnityEngine;
using DataBaseLib;
using Utils;

namespace GameLogic {
    public class ShowMainLevelsCompleteFxProcess : FxProcess {
        public ShowMainLevelsCompleteFxProcess() :
            base(FxProcess.GroupType.LevelMenu) {
        }
    }
}

/*
 * Data for a level-menu effect that shows the achievement with the given index.
 */
using UnityEngine;
using DataBaseLib;
using Utils;

namespace GameLogic {
    public class ShowAchievementFxProcess : FxProcess {
        public readonly Index1<AchievementSet> AchievementIndex;
        public ShowAchievementFxProcess(Index1<AchievementSet> achievementIndex) :
            base(FxProcess.GroupType.LevelMenu) {
            AchievementIndex = achievementIndex;
        }
    }
}

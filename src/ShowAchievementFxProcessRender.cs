/*
 * Shows an achievement. At start it opens the achievement panel and stores the stats, and the
 * process then lives for as long as the panel stays visible.
 */
using UnityEngine;
using Utils;
using DataBaseLib;

namespace GameLogic {
    public class ShowAchievementFxProcessRender : LevelMenuFxProcessRender {
        private readonly ShowAchievementFxProcess ShowAchievementFxProcess;
        public ShowAchievementFxProcessRender(ILevelMenuFxController levelMenuFxController, ShowAchievementFxProcess stateFxProcess) :
            base(levelMenuFxController, stateFxProcess) {
            ShowAchievementFxProcess = stateFxProcess;
        }

        public override void OnStartProcess() {
            LevelMenuFxController.AchievementPanelGui.Show(ShowAchievementFxProcess.AchievementIndex);
            LevelMenuFxController.StoreStats();
        }

        /// <summary>
        /// No timer is used: the process ends as soon as the panel reports it is hidden, and Finish
        /// is never called here.
        /// </summary>
        public override void OnUpdateProcess(float elapse) {
            if(!LevelMenuFxController.AchievementPanelGui.IsVisible()) {
                SetNeedDestroy();
            }
        }

        public override void OnDestroyProcess() {
        }
    }
}

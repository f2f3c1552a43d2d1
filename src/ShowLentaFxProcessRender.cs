/*
 * Animates a sublevel's stars going from the old count to the new one. At start the box shows the
 * old count. After 0.35 seconds it switches to the new count, bursts a star scatter at each newly
 * gained star and plays a sound, once only. The event finishes after 1 second and the process is
 * destroyed after 2, removing any scatters.
 */
using UnityEngine;
using Utils;
using DataBaseLib;

namespace GameLogic {
    public class ShowLentaFxProcessRender : LevelMenuFxProcessRender {
        private readonly ShowLentaFxProcess ShowLentaStateFxProcess;
        private float Time;
        private IFxObject FxObject1;
        private IFxObject FxObject2;
        private IFxObject FxObject3;
        /// <summary>
        /// One-shot guard that keeps the sparkle step to a single run even though Time stays above
        /// 0.35 on later updates.
        /// </summary>
        private bool NeedShowSparkle = true;
        public ShowLentaFxProcessRender(ILevelMenuFxController levelMenuFxController, ShowLentaFxProcess stateFxProcess) : base(levelMenuFxController, stateFxProcess) {
            ShowLentaStateFxProcess = stateFxProcess;
        }

        public override void OnStartProcess() {
            var levelBox = LevelMenuFxController.LevelBoxContainerGui.LevelBoxGuiArray.Get(ShowLentaStateFxProcess.LevelNumber.Sublevel);
            // The old star count is shown at the start; the new one comes with the bursts.
            levelBox.ShowStar(ShowLentaStateFxProcess.StarOldCount, false);
        }

        /// <summary>
        /// The new count is applied and the sound plays even if no star is new; the bursts depend
        /// on the counts.
        /// </summary>
        private void ShowSparkle() {
            var levelBox = LevelMenuFxController.LevelBoxContainerGui.LevelBoxGuiArray.Get(ShowLentaStateFxProcess.LevelNumber.Sublevel);
            levelBox.ShowStar(ShowLentaStateFxProcess.StarNewCount, false);
            ShowSparkle(ref FxObject1, 1, levelBox);
            ShowSparkle(ref FxObject2, 2, levelBox);
            ShowSparkle(ref FxObject3, 3, levelBox);
            SoundManager.Instance.Play(SoundType.StarGained);
        }

        private  void ShowSparkle(ref IFxObject fxObject, int star, LevelBoxGui levelBox) {
            // Bursts only stars in the range (old, new]. With old 1 and new 3, stars 2 and 3 burst
            // and star 1 does not.
            if(ShowLentaStateFxProcess.StarOldCount < star && ShowLentaStateFxProcess.StarNewCount >= star) {
                var startPosition = levelBox.GetStarPosition(star);
                startPosition.z -= 1;
                fxObject = F3DHelper.CreateStarScatter(1, null, startPosition);
            }
        }

        public override void OnUpdateProcess(float elapse) {
            Time += elapse;
            // The first update past 0.35 seconds runs the sparkle step; the flag stops it from
            // running again.
            if(Time > 0.35f && NeedShowSparkle) { //Анимацию звезн показываем, когда близко звезды
                ShowSparkle();
                NeedShowSparkle = false;
            }
            // As in the other level-menu effects, Finish repeats on each update after 1 second and
            // destruction is requested after 2.
            if(Time > 1) {                                      //Завершаем обработку события
                Finish();
            }
            if(Time > 2) {                                      //Завершаем анимацию
                SetNeedDestroy();
            }
        }

        /// <summary>
        /// Each object is null if its star did not burst, or if destruction came before the sparkle
        /// step ran.
        /// </summary>
        public override void OnDestroyProcess() {
            if(FxObject1 != null) {
                FxObject1.Destroy();
            }
            if(FxObject2 != null) {
                FxObject2.Destroy();
            }
            if(FxObject3 != null) {
                FxObject3.Destroy();
            }
        }
    }
}

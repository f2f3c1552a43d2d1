/*
 * Unlocks the right level arrow. At start it unlocks the arrow, refreshes the page dots, creates a
 * star scatter at the arrow and plays the unlock sound. It then finishes after 1 second and asks
 * for destruction after 2, when the scatter is removed.
 */
using UnityEngine;
using Utils;
using DataBaseLib;

namespace GameLogic {
    public class UnlockRightArrowFxProcessRender : LevelMenuFxProcessRender {
        public readonly UnlockRightArrowFxProcess UnlockRightArrowStateFxProcess;
        private float Time;                                     //Текущее время
        private IFxObject FxObject;
        public UnlockRightArrowFxProcessRender(ILevelMenuFxController levelMenuFxController, UnlockRightArrowFxProcess stateFxProcess) :
            base(levelMenuFxController, stateFxProcess) {
            UnlockRightArrowStateFxProcess = stateFxProcess;
        }

        public override void OnStartProcess() {
            LevelMenuFxController.LevelArrowPanelGui.UnlockRightArrow();
            LevelMenuFxController.RefreshPageDot(false);
            // The scatter is placed one unit lower in z than the arrow button.
            var startPosition = LevelMenuFxController.LevelArrowPanelGui.RightArrowButton.GetWorldPosition();
            startPosition.z -= 1;
            FxObject = F3DHelper.CreateStarScatter(1, null, startPosition);
            SoundManager.Instance.Play(SoundType.LevelUnlocked);
        }

        /// <summary>
        /// Same schedule as the other timed effects: Finish on each update past 1 second, and
        /// destruction requested past 2.
        /// </summary>
        public override void OnUpdateProcess(float elapse) {
            Time += elapse;
            if(Time > 1) {                                      //Завершаем обработку события
                Finish();
            }
            if(Time > 2) {                                      //Завершаем анимацию
                SetNeedDestroy();
            }
        }

        public override void OnDestroyProcess() {
            // FxObject is set only in OnStartProcess and is used here without a null check, so
            // that method must have run first.
            FxObject.Destroy();
        }
    }
}

/*
 * Plays the sublevel state change. At start it sets the sublevel box to the new state and plays
 * the unlock sound. Only for an Unlocked state without DisableStar does it also create a star
 * scatter at the box. Updates accumulate time, finish the event after 1 second and ask for
 * destruction after 2, and destruction removes the scatter if one was made.
 */
using UnityEngine;
using Utils;
using DataBaseLib;

namespace GameLogic {
    public class SetSublevelStateFxProcessRender : LevelMenuFxProcessRender {
        public readonly SetSublevelStateFxProcess SetSublevelStateStateFxProcess;
        private float Time;                                     //Текущее время
        private IFxObject FxObject;
        public SetSublevelStateFxProcessRender(ILevelMenuFxController levelMenuFxController, SetSublevelStateFxProcess stateFxProcess) :
            base(levelMenuFxController, stateFxProcess) {
            SetSublevelStateStateFxProcess = stateFxProcess;
        }

        public override void OnStartProcess() {
            // The box is picked by the Sublevel part of the number alone.
            var levelBox = LevelMenuFxController.LevelBoxContainerGui.LevelBoxGuiArray[SetSublevelStateStateFxProcess.LevelNumber.Sublevel];
            levelBox.SetStateType(SetSublevelStateStateFxProcess.StateType, false);
            // Both branches play the same sound; only the star scatter depends on the state and
            // the flag.
            if(SetSublevelStateStateFxProcess.StateType == SublevelStateType.Unlocked && !SetSublevelStateStateFxProcess.DisableStar) {
                var startPosition = levelBox.GetWorldPosition();

                // The effect is placed one unit lower in z than the box.
                startPosition.z -= 1;

                FxObject = F3DHelper.CreateStarScatter(0, null, startPosition);
                SoundManager.Instance.Play(SoundType.CrystalUnlocked);
            }else {
                SoundManager.Instance.Play(SoundType.CrystalUnlocked);
            }
        }

        /// <summary>
        /// Finish is called on every update once Time passes 1. With elapse 0.5, Time is 1.5 at the
        /// third update, which calls Finish, and 2.5 at the fifth, which also calls SetNeedDestroy.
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
            // FxObject stays null when no scatter was created, so the check is required.
            if(FxObject != null) {
                FxObject.Destroy();
            }
        }
    }
}

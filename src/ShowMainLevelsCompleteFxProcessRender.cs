/*
 * Shows the big "main levels complete" message and marks itself for destruction in the same start
 * call, so the update and destroy steps have nothing left to do.
 */
using UnityEngine;
using Utils;
using DataBaseLib;

namespace GameLogic {
    public class ShowMainLevelsCompleteFxProcessRender : LevelMenuFxProcessRender {
        private readonly ShowMainLevelsCompleteFxProcess ShowMainLevelsCompleteFxProcess;
        public ShowMainLevelsCompleteFxProcessRender(ILevelMenuFxController levelMenuFxController,
            ShowMainLevelsCompleteFxProcess stateFxProcess) :
            base(levelMenuFxController, stateFxProcess) {
            ShowMainLevelsCompleteFxProcess = stateFxProcess;
        }

        /// <summary>
        /// The message panel takes over from here; the process does not wait for the message to
        /// close.
        /// </summary>
        public override void OnStartProcess() {
            LevelMenuFxController.ShowMessage(LocalizedTextType.MainLevelsComplete, MessagePanelGui.PanelSize.Big);
            SetNeedDestroy();
        }

        public override void OnUpdateProcess(float elapse) {

        }

        public override void OnDestroyProcess() {

        }
    }
}

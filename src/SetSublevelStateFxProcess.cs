/*
 * Data for a level-menu effect that puts a sublevel into a new state. It carries the level number,
 * the target state and a flag that lets the renderer skip the star burst.
 */
using UnityEngine;
using DataBaseLib;
using Utils;

namespace GameLogic {
    public class SetSublevelStateFxProcess : FxProcess {
        public readonly LevelNumber LevelNumber;
        public readonly SublevelStateType StateType;
        /// <summary>
        /// Read by the renderer: when true, an Unlocked state still changes the box and plays the
        /// sound, but no star scatter is created.
        /// </summary>
        public readonly bool DisableStar;                       //Кристалл должен был остаться заблокированным, но звезда за него выдана
        public SetSublevelStateFxProcess(LevelNumber levelNumber, SublevelStateType stateType, bool disableStar) :
            base(FxProcess.GroupType.LevelMenu) {
            LevelNumber = levelNumber;
            StateType = stateType;
            DisableStar = disableStar;
        }
    }
}

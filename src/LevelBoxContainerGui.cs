/*
 * Holds the level's caption and one LevelBoxGui per stage index, each wrapping the child named
 * LevelBox_ followed by the index. SetListener gives every box a click action that looks up the
 * stage's visual state in the current profile at click time. OnUpdate passes the frame time to all
 * boxes.
 */
using UnityEngine;
using DataBaseLib;

namespace GameLogic {
    /// <summary>
    /// The level's caption and its stage boxes LevelBox_1 to LevelBox_5. A click on a locked stage
    /// is an inactive click.
    /// </summary>
    public class LevelBoxContainerGui : AnimGameObjectGui {
        public interface IListener {
            void OnLevelButtonClick(Index1<SublevelSet> index);
            void OnLevelButtonClickInactive(Index1<SublevelSet> index);
        }
        private readonly StateMachineData StateMachineData;
        private readonly TextGui Caption;
        public readonly Array1<SublevelSet, LevelBoxGui> LevelBoxGuiArray;

        private LevelBoxContainerGui(StateMachineData stateMachineData, IStateMachineShowTooltipPanel stateMachine, AssetBundleManager assetBundleManager, ResourceReferenceManager resourceReferenceManager, SettingsManager settingsManager, GameObject gameObject) : base(gameObject) {
            StateMachineData = stateMachineData;
            Caption = new TextGui(GetChild("Caption"));
            LevelBoxGuiArray = new Array1<SublevelSet, LevelBoxGui>(SetInfoHelper.SublevelSet);
            foreach (var index in LevelBoxGuiArray.TraverseIndex()) {
                // Index1 prints its number, so index 1 finds LevelBox_1; the set's count fixes how
                // many boxes are looked up.
                LevelBoxGuiArray[index] = new LevelBoxGui(stateMachine, assetBundleManager, resourceReferenceManager, settingsManager, GetChild("LevelBox_" + index));
            }
        }

        public static LevelBoxContainerGui Find(StateMachineData stateMachineData, IStateMachineShowTooltipPanel stateMachine, AssetBundleManager assetBundleManager, ResourceReferenceManager resourceReferenceManager, SettingsManager settingsManager) {
            return new LevelBoxContainerGui(stateMachineData, stateMachine, assetBundleManager, resourceReferenceManager, settingsManager, RenderHelper.Find("LevelBoxContainerGui"));
        }

        public void SetListener(IListener listener) {
            foreach (var item in LevelBoxGuiArray.TraverseWithIndex()) {
                // Each closure below captures its own index and box.
                var index = item.Index;
                var levelBoxGui = item.Object;
                levelBoxGui.SetClickAction(() => {
                    // Reads the box's LevelNumber at click time, so boxes must be filled with Set
                    // first; None is the state in which the box shows its lock icon, and it leads
                    // to an inactive click.
                    if (StateMachineData.ProfileManager.GetSublevelStateTypeVisual(levelBoxGui.LevelNumber) == SublevelStateType.None) {
                        listener.OnLevelButtonClickInactive(index);
                    } else {
                        listener.OnLevelButtonClick(index);
                    }
                }, SoundType.Button);
            }
        }

        public void SetCaption(string caption) {
            Caption.SetText(caption);
        }

        public void OnUpdate(float elapse) {
            // Boxes are updated in index order, stage 1 first.
            foreach (var levelBoxGui in LevelBoxGuiArray) {
                levelBoxGui.OnUpdate(elapse);
            }
        }
    }
}

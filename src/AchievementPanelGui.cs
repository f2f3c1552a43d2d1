/*
 * Fills and opens the achievement announcement panel. Find wraps the scene object named
 * AchievementPanelGui, and SetListener routes the OK button to the listener. Show takes a 1-based
 * achievement index, fills caption and description from the database, loads the matching icon and
 * then shows the panel. OnUpdate passes the frame time on to the OK button.
 */
using UnityEngine;
using DataBaseLib;

namespace GameLogic {
    /// <summary>
    /// Announces one gained achievement until OK.
    /// </summary>
    public class AchievementPanelGui : WindowPanelGui {
        public interface IListener {
            void OnAchievementOkButtonClick();
        }
        private readonly AssetBundleManager AssetBundleManager;
        private readonly DataBase DataBase;
        private readonly TextGui Caption;
        private readonly TextGui Description;
        private readonly ImageGui Icon;
        private readonly TooltipAnimButtonGui OkButton;

        private AchievementPanelGui(AssetBundleManager assetBundleManager, DataBase dataBase, IStateMachineShowTooltipPanel stateMachine, GameObject gameObject) : base(gameObject) {
            AssetBundleManager = assetBundleManager;
            DataBase = dataBase;
            Caption = new TextGui(GetChild("Caption"));
            Description = new TextGui(GetChild("Description"));
            Icon = new ImageGui(GetChild("Icon"));
            OkButton = new TooltipAnimButtonGui(LocalizedTextType.DialogueOkTooltip, stateMachine, GetChild("OkButton"));
        }

        public static AchievementPanelGui Find(AssetBundleManager assetBundleManager, DataBase dataBase, IStateMachineShowTooltipPanel stateMachine) {
            return new AchievementPanelGui(assetBundleManager, dataBase, stateMachine, RenderHelper.Find("AchievementPanelGui"));
        }

        public void SetListener(IListener listener) {
            // Until this is called the OK button has no click action; a later call replaces the
            // listener.
            OkButton.SetClickAction(listener.OnAchievementOkButtonClick, SoundType.Button);
        }

        public void Show(Index1<AchievementSet> achievementIndex) {
            // Index1 counts from 1, so achievement 1 reads Achievements[0].
            var achievement = DataBase.Achievements[achievementIndex.Value - 1];
            Caption.SetText(achievement.Caption);
            Description.SetText(achievement.Description);
            // Index1 prints its bare number, so index 3 loads Achievement/Icon3.
            Icon.SetSprite(AssetBundleManager.Load<Sprite>("Achievement/Icon" + achievementIndex));
            Show();
        }

        public override void OnUpdate(float elapse) {
            base.OnUpdate(elapse);
            OkButton.OnUpdate(elapse);
        }
    }
}

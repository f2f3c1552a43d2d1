/*
 * Builds the level menu screen. It finds every panel in the scene, creates the FX controller and
 * then the menu controller, and registers the controller as listener on the panels. Update, enter
 * and cheat-GUI calls are forwarded to the controller. OnExit hides panels itself according to its
 * flags. A new instance runs the controller's construction, and so a fresh Sync.
 */
namespace GameLogic
{
	public class LevelMenuState : State
	{
		private readonly LevelMenuSceneHierarchy LevelMenuSceneHierarchy;
		private readonly LevelPanelGui LevelPanelGui;
		private readonly LevelArrowPanelGui LevelArrowPanelGui;
		private readonly LevelBoxContainerGui LevelBoxContainerGui;
		private readonly LevelTopLeftPanelGui LevelTopLeftPanelGui;
		private readonly LevelTopRightPanelGui LevelTopRightPanelGui;
		private readonly InfoPanelGui InfoPanelGui;
        private readonly ZtmlPanelGui ZtmlPanelGui;
		private readonly LevelHelpPanelGui LevelHelpPanelGui;
		private readonly AchievementPanelGui AchievementPanelGui;
		/// <summary>
		/// Not passed to the controller. It is only handed out through GetBlackZtmlPanelGui.
		/// </summary>
		private readonly BlackZtmlPanelGui BlackZtmlPanelGui;
		private readonly LevelMenuController LevelMenuController;
		private readonly LevelMenuFxController FxController;

		public LevelMenuState(StateMachineData stateMachineData,
			IStateMachine stateMachine)
			: base(stateMachineData,
			stateMachine)
		{
			LevelMenuSceneHierarchy = new LevelMenuSceneHierarchy();
			LevelPanelGui = LevelPanelGui.Find(stateMachine);
			LevelArrowPanelGui = LevelArrowPanelGui.Find(stateMachine);
			LevelBoxContainerGui = LevelBoxContainerGui.Find(stateMachineData, stateMachine, stateMachineData.AssetBundleManager, stateMachineData.ResourceReferenceManager, stateMachineData.SettingsManager);
			LevelTopLeftPanelGui = LevelTopLeftPanelGui.Find(stateMachine);
			LevelTopRightPanelGui = LevelTopRightPanelGui.Find(stateMachine);
			InfoPanelGui = InfoPanelGui.Find();
            ZtmlPanelGui = ZtmlPanelGui.Find();
			LevelHelpPanelGui = LevelHelpPanelGui.Find();
			AchievementPanelGui = AchievementPanelGui.Find(stateMachineData.AssetBundleManager, stateMachineData.DataBase, stateMachine);
			BlackZtmlPanelGui = BlackZtmlPanelGui.Find();

			// Created before the controller, because the controller's constructor calls
			// RefreshPageDot and Execute on it.
			FxController = new LevelMenuFxController(
				stateMachine,
				stateMachineData,
				LevelPanelGui,
				LevelArrowPanelGui,
				LevelBoxContainerGui,
				LevelMenuSceneHierarchy,
				AchievementPanelGui
				);

			LevelMenuController = new LevelMenuController(
				LevelMenuSceneHierarchy,
				LevelPanelGui,
				LevelArrowPanelGui,
				LevelBoxContainerGui,
				LevelTopLeftPanelGui,
				LevelTopRightPanelGui,
				LevelHelpPanelGui,
				InfoPanelGui,
                ZtmlPanelGui,
				AchievementPanelGui,
				FxController,
				stateMachineData,
				stateMachine);

			// Listeners are attached only after the controller's constructor has run Sync.
			// ZtmlPanelGui gets no listener here.
			LevelPanelGui.SetListener(LevelMenuController);
			LevelArrowPanelGui.SetListener(LevelMenuController);
			LevelBoxContainerGui.SetListener(LevelMenuController);
			LevelHelpPanelGui.SetListener(LevelMenuController);
			AchievementPanelGui.SetListener(LevelMenuController);
			LevelTopLeftPanelGui.SetListener(LevelMenuController);
			LevelTopRightPanelGui.SetListener(LevelMenuController);
			InfoPanelGui.SetListener(LevelMenuController);
		}

		public override void OnUpdate(float elapse)
		{
			LevelMenuController.OnUpdate(elapse);
		}

		public override void OnEnter(AnimationTriggerType closeButtonAnimation, AnimationTriggerType leftArrowButtonAnimation, AnimationTriggerType rightArrowButtonAnimation)
		{
			LevelMenuController.OnEnter(closeButtonAnimation, leftArrowButtonAnimation, rightArrowButtonAnimation);
		}

		public override bool OnCheatGui()
		{
			return LevelMenuController.OnCheatGui();
		}

		public override BlackZtmlPanelGui GetBlackZtmlPanelGui()
		{
			return BlackZtmlPanelGui;
		}

		/// <summary>
		/// The top-left panel is always hidden. The close button and each arrow are hidden only
		/// when the caller asks.
		/// </summary>
		public override void OnExit(bool hideCloseButton, bool hideLeftArrowButton, bool hideRightArrowButton)
		{
			LevelTopLeftPanelGui.Hide();
			if (hideCloseButton)
			{
				LevelTopRightPanelGui.Hide();
			}
			if (hideLeftArrowButton)
			{
				LevelArrowPanelGui.LeftArrowButtonHide();
			}
			if (hideRightArrowButton)
			{
				LevelArrowPanelGui.RightArrowButtonHide();
			}
		}
	}
}

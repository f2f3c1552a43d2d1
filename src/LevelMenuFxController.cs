/*
 * Turns the effect processes queued by LevelMenuController.Sync into renderers. It exposes the
 * menu panels, the message panel and stat storing to those renderers through
 * ILevelMenuFxController. It also refreshes the page dots for the current and unlocked levels.
 */
namespace GameLogic
{
	using System;
	using Utils;

	public class LevelMenuFxController : FxController, ILevelMenuFxController
	{
		/// <summary>
		/// Used only by ShowMessage, to show localized text in the message panel.
		/// </summary>
		private readonly IStateMachineShowDialoguePanel StateMachine;
		private readonly StateMachineData StateMachineData;

		public LevelMenuFxController(
			IStateMachineShowDialoguePanel stateMachine,
			StateMachineData stateMachineData,
			LevelPanelGui levelPanelGui,
			LevelArrowPanelGui levelArrowPanelGui,
			LevelBoxContainerGui levelBoxContainerGui,
			LevelMenuSceneHierarchy levelMenuSceneHierarchy,
			AchievementPanelGui achievementPanelGui
			)
		{
			StateMachine = stateMachine;
			StateMachineData = stateMachineData;
			LevelPanelGui = levelPanelGui;
			LevelArrowPanelGui = levelArrowPanelGui;
			LevelBoxContainerGui = levelBoxContainerGui;
			LevelMenuSceneHierarchy = levelMenuSceneHierarchy;
			AchievementPanelGui = achievementPanelGui;
		}

		#region Properties
		#region ILevelMenuFxController
		/// <summary>
		/// These settable properties are part of ILevelMenuFxController and are filled by the
		/// constructor. Renderers reach the panels through them.
		/// </summary>
		public LevelPanelGui LevelPanelGui { get; set; }
		public LevelArrowPanelGui LevelArrowPanelGui { get; set; }
		public LevelBoxContainerGui LevelBoxContainerGui { get; set; }
		public LevelMenuSceneHierarchy LevelMenuSceneHierarchy { get; set; }
		public AchievementPanelGui AchievementPanelGui { get; set; }

		#endregion
		#endregion

		/// <summary>
		/// Exactly five process types are supported. Any other type throws a plain Exception, so a
		/// new effect type needs a branch here.
		/// </summary>
		public override FxProcessRender GetFxProcessRender(FxProcess fxProcess)
		{
			// returns a renderer for an fxprocess
			if (fxProcess is ShowMainLevelsCompleteFxProcess)
			{
				return new ShowMainLevelsCompleteFxProcessRender(this, fxProcess as ShowMainLevelsCompleteFxProcess);
			}
			if (fxProcess is ShowAchievementFxProcess)
			{
				return new ShowAchievementFxProcessRender(this, fxProcess as ShowAchievementFxProcess);
			}
			if (fxProcess is ShowLentaFxProcess)
			{
				return new ShowLentaFxProcessRender(this, fxProcess as ShowLentaFxProcess);
			}
			if (fxProcess is SetSublevelStateFxProcess)
			{
				return new SetSublevelStateFxProcessRender(this, fxProcess as SetSublevelStateFxProcess);
			}
			if (fxProcess is UnlockRightArrowFxProcess)
			{
				return new UnlockRightArrowFxProcessRender(this, fxProcess as UnlockRightArrowFxProcess);
			}

			throw new Exception();
		}

		#region Methods
		/// <summary>
		/// A dot counts as unlocked when its index is at or below the visual unlocked level, and as
		/// current when it equals the current level. For example, unlocked 3 and current 2 unlock
		/// dots 1 to 3 and mark dot 2. OnUpdate(0f) applies the result in the same call.
		/// </summary>
		public void RefreshPageDot(bool skipProcess)
		{
			var currentLevel = StateMachineData.ProfileManager.CurrentProfile.CurrentLevelIndex;
			var unlockedLevel = StateMachineData.ProfileManager.CurrentProfile.UnlockedLevelVisual;
			foreach (var objectIndexPair in LevelPanelGui.PageDotGui.TraverseWithIndex())
			{
				objectIndexPair.Object.SetCurrent(
					(objectIndexPair.Index <= unlockedLevel),
					objectIndexPair.Index == currentLevel,
					skipProcess);
				objectIndexPair.Object.OnUpdate(0f);
			}
		}

		public void ShowMessage(DataBaseLib.LocalizedTextType text, MessagePanelGui.PanelSize size)
		{
			StateMachine.ShowMessagePanel(StateMachineData.GetLocalizedText(text), size);
		}

		/// <summary>
		/// Forwards to the platform controller so renderers can store stats without holding
		/// StateMachineData.
		/// </summary>
		public void StoreStats()
		{
			StateMachineData.PlatformController.StoreStats();
		}
		#endregion
	}
}

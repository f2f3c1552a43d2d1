/*
 * Drives the level menu for the profile's current level. It receives button callbacks from the
 * menu panels, switches between the level view and a help view, and hands navigation to the state
 * machine. On construction it draws the boxes from the profile's visual values and loads the
 * sublevel pictures. It then runs Sync, which compares each logic value with its visual
 * counterpart, queues a chain of effect processes for the differences, marks them synced, and
 * passes the chain to the FX controller. OnUpdate must run every frame to advance the panels and
 * effects.
 */
namespace GameLogic
{
	using System;
	using System.Linq;
	using DataBaseLib;
	using Assets.Utils;
	using UIHelpers;
	using Utils;
	using UnityEngine;
	using Assets.Scripts.UIHelpers;

	/// <summary>
	/// One instance implements every panel listener interface, so the state can register the same
	/// object with each panel and all button callbacks land here.
	/// </summary>
	public class LevelMenuController :
		LevelPanelGui.IListener,
		LevelArrowPanelGui.IListener,
		LevelBoxContainerGui.IListener,
		LevelHelpPanelGui.IListener,
		LevelTopRightPanelGui.IListener,
		AchievementPanelGui.IListener, 
		LevelTopLeftPanelGui.IListener,
        InfoPanelGui.IListener
    {
		private readonly LevelMenuSceneHierarchy LevelMenuSceneHierarchy;
		private readonly LevelPanelGui LevelPanelGui;
		private readonly LevelArrowPanelGui LevelArrowPanelGui;
		private readonly LevelBoxContainerGui LevelBoxContainerGui;
		private readonly LevelTopLeftPanelGui LevelTopLeftPanelGui;
		private readonly LevelTopRightPanelGui LevelTopRightPanelGui;
		private readonly LevelHelpPanelGui LevelHelpPanelGui;
		private readonly InfoPanelGui InfoPanelGui;
        private readonly ZtmlPanelGui ZtmlPanelGui;
		private readonly AchievementPanelGui AchievementPanelGui;
		private readonly StateMachineData StateMachineData;
		private readonly IStateMachine StateMachine;
		private readonly LevelMenuFxController FxController;
		/// <summary>
		/// Static, so it survives when a new controller is created. RefreshAttention moves it from
		/// NoAttention to AttentionJimJim and back. RemoveStoreButtonJimJim moves AttentionJimJim
		/// to AttentionIgnored.
		/// </summary>
		private static StoreButtonStateType _storeButtonState = StoreButtonStateType.NoAttention;
		/// <summary>
		/// Static marker checked by Sync. The info panel is shown only when the current level is
		/// above this value, and the marker is then raised to the current level. Returning to an
		/// earlier level therefore does not show its description again.
		/// </summary>
		private static Index1<LevelSet> _showedLevelDescription;
		/// <summary>
		/// Set in OnEnter from the arrow animations. OnCloseButtonClick uses them to restore only
		/// the arrows that were visible before the help view hid them.
		/// </summary>
		private bool NeedShowLeftArrow;
		private bool NeedShowRightArrow;
		/// <summary>
		/// Level is the normal view and Help is the description view opened by the book button. The
		/// close button acts differently in each.
		/// </summary>
		private StateType State = StateType.Level;

		public LevelMenuController(
			LevelMenuSceneHierarchy levelMenuSceneHierarchy,
			LevelPanelGui levelPanelGui,
			LevelArrowPanelGui levelArrowPanelGui,
			LevelBoxContainerGui levelBoxContainerGui,
			LevelTopLeftPanelGui levelTopLeftPanelGui,
			LevelTopRightPanelGui levelTopRightPanelGui,
			LevelHelpPanelGui levelHelpPanelGui,
            InfoPanelGui infoPanelGui,
            ZtmlPanelGui ztmlPanelGui,
            AchievementPanelGui achievementPanelGui,
			LevelMenuFxController fxController,
			StateMachineData stateMachineData,
			IStateMachine stateMachine)
		{
			LevelMenuSceneHierarchy = levelMenuSceneHierarchy;
			LevelPanelGui = levelPanelGui;
			LevelArrowPanelGui = levelArrowPanelGui;
			LevelBoxContainerGui = levelBoxContainerGui;
			LevelTopLeftPanelGui = levelTopLeftPanelGui;
			LevelTopRightPanelGui = levelTopRightPanelGui;
			LevelHelpPanelGui = levelHelpPanelGui;
			InfoPanelGui = infoPanelGui;
			ZtmlPanelGui = ztmlPanelGui;
			AchievementPanelGui = achievementPanelGui;
			StateMachine = stateMachine;
			StateMachineData = stateMachineData;
			FxController = fxController;
			// Passing true sets the page dots straight to their final look with no transition.
			FxController.RefreshPageDot(true);

			// Uses the visual lock status, so the lock stays drawn even if the logic status has
			// changed. Sync then queues an unlock effect for that change.
			var lockStatus = StateMachineData.ProfileManager.GetLockStatusVisual(LevelIndex);
			LevelArrowPanelGui.SetLockVisible(lockStatus != LockStatus.None);

			// Refresh runs before Sync so the boxes show the visual values as they were before
			// Sync's Sync* calls. This lets the queued effects play the change from old to new.
			Refresh();
			InitPictures();
			Sync();
		}

		#region Properties

		/// <summary>
		/// Read from the profile on every access. After SetCurrentLevelIndex it already refers to
		/// the new level.
		/// </summary>
		private Index1<LevelSet> LevelIndex
		{
			get
			{
				return StateMachineData.ProfileManager.CurrentProfile.CurrentLevelIndex;
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Called by LevelMenuState on entry. An arrow counts as visible when its animation is Show
		/// or ShowInstantly; any other trigger leaves it hidden when help closes.
		/// </summary>
		public void OnEnter(AnimationTriggerType closeButtonAnimation, AnimationTriggerType leftArrowButtonAnimation, AnimationTriggerType rightArrowButtonAnimation)
		{
			// The top-left panel is shown only when the profile asks for a paywall button.
			// LevelMenuState.OnExit always hides it.
			if (StateMachineData.ProfileManager.GetNeedPaywallButton())
			{
				LevelTopLeftPanelGui.Show();
			}
			LevelArrowPanelGui.LeftArrowButtonPlay(leftArrowButtonAnimation);
			LevelArrowPanelGui.RightArrowButtonPlay(rightArrowButtonAnimation);
			LevelTopRightPanelGui.Play(closeButtonAnimation);
			LevelPanelGui.ShowInstantly();
			LevelBoxContainerGui.ShowInstantly();
			RefreshAttention();
			NeedShowLeftArrow = (leftArrowButtonAnimation == AnimationTriggerType.Show) || (leftArrowButtonAnimation == AnimationTriggerType.ShowInstantly);
			NeedShowRightArrow = (rightArrowButtonAnimation == AnimationTriggerType.Show) || (rightArrowButtonAnimation == AnimationTriggerType.ShowInstantly);
		}

		/// <summary>
		/// Builds one chain of effects in queue order: per sublevel, a state change then a star
		/// ribbon; then an arrow unlock, new achievements, and the main-levels-complete effect.
		/// Each effect added with StartAfter on the previous one waits for it to finish.
		/// </summary>
		private void Sync()
		{
			var fxBuilder = new MoveResult();
			FxProcess previousFxProcess = null;

			// The result is also passed to every SetSublevelStateFxProcess queued below, so those
			// effects know whether the level's description was just shown.
			bool toLevel = _showedLevelDescription < LevelIndex;
			if (toLevel)
			{
				_showedLevelDescription = LevelIndex;
				var level = DataBaseHelper.GetLevel(StateMachineData.DataBase, LevelIndex);
				InfoPanelGui.Show(level.GetCaption(), level.GetDescription());
				ZtmlPanelGui.SetVisible(true, false);
			}

			foreach (var sublevelIndex in SetInfoHelper.SublevelSet)
			{
				var levelNumber = new LevelNumber(LevelIndex, sublevelIndex);

				var sublevelStateTypeLogic = StateMachineData.ProfileManager.GetSublevelStateTypeLogic(levelNumber);
				var sublevelStateTypeVisual = StateMachineData.ProfileManager.GetSublevelStateTypeVisual(levelNumber);
				// A state effect is queued only when the visual state differs from the logic
				// state. It animates toward the logic state.
				if (sublevelStateTypeVisual != sublevelStateTypeLogic)
				{
					var fx = fxBuilder.Add(new SetSublevelStateFxProcess(levelNumber, sublevelStateTypeLogic, toLevel));
					if (previousFxProcess != null)
					{
						fx.StartAfter(previousFxProcess);
					}
					previousFxProcess = fx;
				}

				var sublevelStarLogic = StateMachineData.ProfileManager.GetSublevelStarLogic(levelNumber);
				var sublevelStarVisual = StateMachineData.ProfileManager.GetSublevelStarVisual(levelNumber);
				// The puzzle sublevel never gets a star ribbon. Others get one only when the
				// visual stars are below the logic stars. For example, visual 1 and logic 3 queue
				// ShowLentaFxProcess(levelNumber, 1, 3).
				if (sublevelIndex != GameplayHelper.PuzzleSublevelIndex &&
					sublevelStarVisual < sublevelStarLogic)
				{
					var fx = fxBuilder.Add(new ShowLentaFxProcess(levelNumber, sublevelStarVisual, sublevelStarLogic));
					if (previousFxProcess != null)
					{
						fx.StartAfter(previousFxProcess);
					}
					previousFxProcess = fx;
				}

				// Called for every sublevel, even when nothing differed, once its effects have
				// been queued from the old values.
				StateMachineData.ProfileManager.SyncSublevel(levelNumber, true);
			}

			var lockStatusLogic = StateMachineData.ProfileManager.GetLockStatusLogic(LevelIndex);
			var lockStatusVisual = StateMachineData.ProfileManager.GetLockStatusVisual(LevelIndex);
			if (lockStatusLogic != lockStatusVisual)
			{
                // Only a change from a locked visual status to None gets an effect. Any other
                // difference is just synced.
                if (lockStatusLogic == LockStatus.None && lockStatusVisual != LockStatus.None)
                {
                    var fx = fxBuilder.Add(new UnlockRightArrowFxProcess());
                    if (previousFxProcess != null)
                    {
                        fx.StartAfter(previousFxProcess);
                    }
                }
				StateMachineData.ProfileManager.SyncLockStatus(LevelIndex);
			}

			var unlockedLevelLogic = StateMachineData.ProfileManager.CurrentProfile.UnlockedLevelLogic;
			var unlockedLevelVisual = StateMachineData.ProfileManager.CurrentProfile.UnlockedLevelVisual;
			// The visual unlocked level is advanced only when it equals this level and the logic
			// value lies beyond it. For example, visual 4, logic 5 and current 4 syncs; current 3
			// does not.
			if (unlockedLevelVisual == LevelIndex && unlockedLevelLogic > LevelIndex)
			{
				StateMachineData.ProfileManager.SyncUnlockedLevel();
			}

			// Each achievement in the logic list but not the visual list gets one effect and is
			// marked visual at once. A later Sync does not queue it again.
			foreach (var index in StateMachineData.ProfileManager.CurrentProfile.AchievementListLogic)
			{
				if (!StateMachineData.ProfileManager.CurrentProfile.AchievementListVisual.Contains(index))
				{
					var fx = fxBuilder.Add(new ShowAchievementFxProcess(index));
					if (previousFxProcess != null)
					{
						fx.StartAfter(previousFxProcess);
					}
					previousFxProcess = fx;
					StateMachineData.ProfileManager.SyncAchievementVisual(index);
				}
			}

			// SetMainLevelCompleteShowed runs right after queuing, so this effect is queued at
			// most once per positive answer from the profile.
			if (StateMachineData.ProfileManager.NeedShowMainLevelsComplete())
			{
				var fx = fxBuilder.Add(new ShowMainLevelsCompleteFxProcess());
				if (previousFxProcess != null)
				{
					fx.StartAfter(previousFxProcess);
				}
				previousFxProcess = fx;
				StateMachineData.ProfileManager.SetMainLevelCompleteShowed();
			}

			StateMachineData.SyncAchievement();

			// The builder is handed over even when no effect was added.
			FxController.Execute(fxBuilder);
		}

		#endregion

		#region Methods From IListener
		#region LevelMenuPanelGui

		/// <summary>
		/// In the level view, close leaves for the main menu. In help, it restores the level view,
		/// and the arrows only as recorded in OnEnter.
		/// </summary>
		public void OnCloseButtonClick()
		{
			switch (State)
			{
				case StateType.Level:
					GameplayHelper.SetMainMenuState(StateMachine);
					break;

				case StateType.Help:
					State = StateType.Level;
					LevelHelpPanelGui.Hide();
					LevelPanelGui.Show();
					if (NeedShowLeftArrow)
					{
						LevelArrowPanelGui.LeftArrowButtonShow();
					}
					if (NeedShowRightArrow)
					{
						LevelArrowPanelGui.RightArrowButtonShow();
					}
					LevelBoxContainerGui.Show();
					break;
			}
		}

		/// <summary>
		/// Hides the whole level view, both arrows included, and shows the level description in the
		/// help panel. Closing undoes this.
		/// </summary>
		public void OnBookButtonClick()
		{
			LevelHelpPanelGui.Show(DataBaseHelper.GetLevel(StateMachineData.DataBase, LevelIndex).GetDescription());
			LevelPanelGui.Hide();
			LevelArrowPanelGui.LeftArrowButtonHide();
			LevelArrowPanelGui.RightArrowButtonHide();
			LevelBoxContainerGui.Hide();
			State = StateType.Help;
		}

		#endregion

		#region LevelArrowPanelGui

		/// <summary>
		/// Stores the chosen level in the profile, then asks the state machine to enter the level
		/// menu state again for it.
		/// </summary>
		public void OnDotClick(Index1<LevelSet> levelIndex)
		{
			StateMachineData.ProfileManager.SetCurrentLevelIndex(levelIndex);
			GameplayHelper.SetLevelMenuState(StateMachine, StateMachineData.ProfileManager);
		}

		/// <summary>
		/// Does nothing at the first level of the set. Otherwise it steps the index down by one and
		/// re-enters the level menu.
		/// </summary>
		public void OnLeftArrowButtonClick()
		{
			if (LevelIndex == SetInfoHelper.LevelSet.MinIndex)
				return;

			StateMachineData.ProfileManager.SetCurrentLevelIndex(LevelIndex.Plus(-1));
			GameplayHelper.SetLevelMenuState(StateMachine, StateMachineData.ProfileManager);
		}

		/// <summary>
		/// Does nothing at the last level of the set. Otherwise it steps the index up by one and
		/// re-enters the level menu.
		/// </summary>
		public void OnRightArrowButtonClick()
		{
			if (LevelIndex == SetInfoHelper.LevelSet.MaxIndex)
				return;
			
            StateMachineData.ProfileManager.SetCurrentLevelIndex(LevelIndex.Plus(1));
			GameplayHelper.SetLevelMenuState(StateMachine, StateMachineData.ProfileManager);
		}

		/// <summary>
		/// A press on the locked right arrow. On mobile, a level lock shows a message and a
		/// purchase lock opens the paywall; any other status does nothing. On other platforms the
		/// locked-level message is always shown.
		/// </summary>
		public void OnRightArrowButtonClickInactive()
		{
            if (PlatformHelper.IsMobile())
            {
                var lockStatus = StateMachineData.ProfileManager.GetLockStatusVisual(LevelIndex);
                if (lockStatus == LockStatus.LockedByLevel)
                {
                    StateMachine.ShowMessagePanel(StateMachineData.GetLocalizedText(LocalizedTextType.LockedLevelMessage), MessagePanelGui.PanelSize.Small);
                }
                else if (lockStatus == LockStatus.LockedByPurchase)
                {
                    ShowPaywall();
                }
            }
            else
            {
                StateMachine.ShowMessagePanel(StateMachineData.GetLocalizedText(LocalizedTextType.LockedLevelMessage), MessagePanelGui.PanelSize.Small);
            }
		}

		#endregion

		#region LevelBoxContainerGui

		/// <summary>
		/// Picks the locked message by sublevel: bonus, puzzle, or the common text for all others.
		/// </summary>
		public void OnLevelButtonClickInactive(Index1<SublevelSet> index)
		{
			if (index == GameplayHelper.BonusSublevelIndex)
			{
				StateMachine.ShowMessagePanel(StateMachineData.GetLocalizedText(LocalizedTextType.LockedBonus1Message), MessagePanelGui.PanelSize.Small);
			}
			else if (index == GameplayHelper.PuzzleSublevelIndex)
			{
				StateMachine.ShowMessagePanel(StateMachineData.GetLocalizedText(LocalizedTextType.LockedBonus2Message), MessagePanelGui.PanelSize.Small);
			}
			else
			{
				StateMachine.ShowMessagePanel(StateMachineData.GetLocalizedText(LocalizedTextType.LockedCommonMessage), MessagePanelGui.PanelSize.Small);
			}
		}

		#endregion

		/// <summary>
		/// Per-frame tick. It forwards the elapsed time to every panel and to the FX controller,
		/// which advances the queued effects.
		/// </summary>
		public void OnUpdate(float elapse)
		{
			LevelPanelGui.OnUpdate(elapse);
			LevelArrowPanelGui.OnUpdate(elapse);
			LevelBoxContainerGui.OnUpdate(elapse);
			LevelHelpPanelGui.OnUpdate(elapse);
			LevelTopLeftPanelGui.OnUpdate(elapse);
			LevelTopRightPanelGui.OnUpdate(elapse);
			InfoPanelGui.OnUpdate(elapse);
			ZtmlPanelGui.OnUpdate(elapse);
			AchievementPanelGui.OnUpdate(elapse);
			FxController.OnUpdate(elapse);
		}

		/// <summary>
		/// The box's LevelNumber was set by Refresh. Sublevels up to the main index and the bonus
		/// sublevel start the mosaic state, and the puzzle sublevel starts the puzzle state. Any
		/// other index starts nothing.
		/// </summary>
		public void OnLevelButtonClick(Index1<SublevelSet> index)
		{
			var levelNumber = LevelBoxContainerGui.LevelBoxGuiArray[index].LevelNumber;
			if (levelNumber.Sublevel <= GameplayHelper.MainSublevelIndex ||
				levelNumber.Sublevel == GameplayHelper.BonusSublevelIndex)
			{
				GameplayHelper.SetMosaicState(StateMachine, StateMachineData.LevelDataBase.Get(levelNumber), false, false);
			}
			if (levelNumber.Sublevel == GameplayHelper.PuzzleSublevelIndex)
			{
				GameplayHelper.SetPuzzleState(StateMachine, levelNumber, PuzzleHelper.GetPuzzleStartSetting(StateMachineData.DataBase, levelNumber.Level));
			}
		}
		#endregion

		#region private methods

		/// <summary>
		/// A box gets level data only when the level database has an entry for it. The puzzle slot
		/// gets the puzzle image whether or not an entry exists.
		/// </summary>
		private void InitPictures()
		{
			foreach (var index in SetInfoHelper.SublevelSet)
			{
				var levelNumber = new LevelNumber(LevelIndex, index);

				if (StateMachineData.LevelDataBase.Exist(levelNumber))
				{
					LevelBoxContainerGui.LevelBoxGuiArray[index].SetLevelData(StateMachineData.LevelDataBase.Get(levelNumber).LevelData);
				}
				if (levelNumber.Sublevel == GameplayHelper.PuzzleSublevelIndex)
				{
					LevelBoxContainerGui.LevelBoxGuiArray[index].SetPuzzleImage();
				}
			}
		}

		/// <summary>
		/// Completed boxes show their visual star count; every other state is drawn with 0 stars.
		/// </summary>
		private void Refresh()
		{
			var level = DataBaseHelper.GetLevel(StateMachineData.DataBase, LevelIndex);

			LevelBoxContainerGui.SetCaption(level.GetCaption());
			foreach (var objectIndexPair in LevelBoxContainerGui.LevelBoxGuiArray.TraverseWithIndex())
			{
				var levelBoxGui = objectIndexPair.Object;
				var sublevel = objectIndexPair.Index;
				var levelNumber = new LevelNumber(LevelIndex, sublevel);
				var sublevelType = GameplayHelper.GetSublevelType(sublevel);

				levelBoxGui.LevelNumber = levelNumber;
				var levelBoxStateType = StateMachineData.ProfileManager.GetSublevelStateTypeVisual(levelNumber);
				if (levelBoxStateType == SublevelStateType.Completed)
				{
					var starValue = StateMachineData.ProfileManager.GetSublevelStarVisual(levelNumber);
					levelBoxGui.Set(levelBoxStateType, starValue, sublevelType, levelNumber);
				}
				else
				{
					levelBoxGui.Set(levelBoxStateType, 0, sublevelType, levelNumber);
				}
			}
		}

		/// <summary>
		/// Immediate-mode cheat panel drawn with Unity's GUILayout on each GUI pass. It returns
		/// true when a cheat button was pressed and the level menu was re-entered.
		/// </summary>
		public bool OnCheatGui()
		{
			var close = false;

			foreach (var sublevelIndex in SetInfoHelper.SublevelSet)
			{
				SublevelCheatButtonGui(sublevelIndex, ref close);
			}

			// Completes every sublevel of the current level with 3 stars, then re-enters the level
			// menu so the new values are synced.
			if (GUILayout.Button("Complete All", GUILayout.Width(200f), GUILayout.Height(50f)))
			{
				close = true;
				foreach (var sublevelIndex in SetInfoHelper.SublevelSet)
				{
					StateMachineData.ProfileManager.CompleteSublevel(new LevelNumber(LevelIndex, sublevelIndex), 3);
				}
				GameplayHelper.SetLevelMenuState(StateMachine, StateMachineData.ProfileManager);
			}

			if (StateMachineData.CheatManager.SuperCheatEnabled)
			{
				// Shown only with the super cheat enabled. Row and Column are parsed when the
				// button is pressed, so non-numeric text makes Int32.Parse throw FormatException.
				OnGuiPuzzle("Puzzle 10 ()", () => new Puzzle10StartSettings(100, Int32.Parse(Row), Int32.Parse(Column), LevelIndex), () =>
				{
					OnGuiField("Row ", ref Row);
					OnGuiField("Column ", ref Column);
				});
			}

			return close;
		}

		/// <summary>
		/// Text-field buffers kept on the instance, because GUILayout.TextField returns the edited
		/// string on each pass and it must be stored to persist.
		/// </summary>
		string Row = "5", Column = "8", Iteration = "100", ImageCount = "5", MatchCount = "2", HoleCount = "5";

		/// <summary>
		/// A button appears only for a sublevel whose logic state is not None and whose logic stars
		/// are not 3. Pressing it completes that sublevel with 3 stars and sets close.
		/// </summary>
		private void SublevelCheatButtonGui(Index1<SublevelSet> sublevelIndex, ref bool close)
		{
			var levelNumber = new LevelNumber(LevelIndex, sublevelIndex);
			var sublevelStateType = StateMachineData.ProfileManager.GetSublevelStateTypeLogic(levelNumber);
			var show = sublevelStateType != SublevelStateType.None &&
				StateMachineData.ProfileManager.GetSublevelStarLogic(levelNumber) != 3;
			if (show)
			{
				if (GUILayout.Button("Complete  " + GameplayHelper.GetSublevelTotalNumber(levelNumber), GUILayout.Width(200f), GUILayout.Height(50f)))
				{
					close = true;
					StateMachineData.ProfileManager.CompleteSublevel(levelNumber, 3);
					GameplayHelper.SetLevelMenuState(StateMachine, StateMachineData.ProfileManager);
				}
				GUILayout.Space(10f);
			}
		}

		/// <summary>
		/// Lays out the button beside its input fields. A null from onClick starts nothing.
		/// Otherwise the puzzle starts on the first level and first sublevel of the set, not the
		/// current one.
		/// </summary>
		private void OnGuiPuzzle(string puzzleName, Func<StartSettings> onClick, Action fieldGui)
		{
			GUILayout.BeginHorizontal();

			if (GUILayout.Button(puzzleName, GUILayout.Width(150f), GUILayout.Height(50f)))
			{
				var startSettings = onClick();
				if (startSettings != null)
				{
					GameplayHelper.SetPuzzleState(StateMachine, new LevelNumber(SetInfoHelper.LevelSet.MinIndex, SetInfoHelper.SublevelSet.MinIndex), startSettings);
				}
			}

			GUILayout.BeginVertical();
			fieldGui();
			GUILayout.EndVertical();

			GUILayout.EndHorizontal();

			GUILayout.Space(20f);
		}

		/// <summary>
		/// Writes the edited text back through the ref argument so the caller's field keeps it.
		/// </summary>
		private void OnGuiField(string name, ref string value)
		{
			GUILayout.BeginHorizontal();
			GUILayout.Label(name);
			value = GUILayout.TextField(value, GUILayout.Width(50f));
			GUILayout.EndHorizontal();
		}

		#endregion

		#region LevelMenuController.IListener

		public void OnAchievementOkButtonClick()
		{
			AchievementPanelGui.Hide();
		}

		public void OnPaywallButtonClick()
		{
			ShowPaywall();
		}

		/// <summary>
		/// When the purchase manager is not initialized, it shows a service-unavailable message
		/// instead of entering the paywall state.
		/// </summary>
		private void ShowPaywall()
		{
			if (!StateMachineData.PurchaseManager.IsInitialized())
			{
				StateMachine.ShowMessagePanel(StateMachineData.GetLocalizedText(LocalizedTextType.PaywallServiceNotAvailable), MessagePanelGui.PanelSize.Small);
				return;
			}
			StateMachine.SetPaywallState();
		}

		public void OnStoreButtonClick()
		{
			StateMachine.SetStoreState(false);
		}
		#endregion

		#region Other methods

		/// <summary>
		/// Static and affects only the AttentionJimJim state. The store button then keeps its
		/// attention mark but loses the idle animation until the attention need clears.
		/// </summary>
		public static void RemoveStoreButtonJimJim()
		{
			if (_storeButtonState == StoreButtonStateType.AttentionJimJim)
			{
				_storeButtonState = StoreButtonStateType.AttentionIgnored;
			}
		}

		/// <summary>
		/// Example: NoAttention with attention needed becomes AttentionJimJim, so the mark and idle
		/// animation are both on. After RemoveStoreButtonJimJim it is AttentionIgnored, with the
		/// mark on and the animation off. When attention is no longer needed, either state returns
		/// to NoAttention.
		/// </summary>
		public void RefreshAttention()
		{
			var needAttention = StateMachineData.ProfileManager.NeedAttentionButton();
			switch (_storeButtonState)
			{
				case StoreButtonStateType.AttentionJimJim:
					if (!needAttention)
					{
						_storeButtonState = StoreButtonStateType.NoAttention;
					}
					break;

				case StoreButtonStateType.AttentionIgnored:
					if (!needAttention)
					{
						_storeButtonState = StoreButtonStateType.NoAttention;
					}
					break;

				case StoreButtonStateType.NoAttention:
					if (needAttention)
					{
						_storeButtonState = StoreButtonStateType.AttentionJimJim;
					}
					break;
			}
			LevelPanelGui.SetAttentionVisible(needAttention);
			LevelPanelGui.SetStoreButtonIdleJimJim(_storeButtonState == StoreButtonStateType.AttentionJimJim);
		}

		/// <summary>
		/// Hides both panels that Sync shows together for a new level description.
		/// </summary>
		public void OnInfoOkButtonClick()
		{
			InfoPanelGui.Hide();
			ZtmlPanelGui.SetVisible(false, false);
		}

        /// <summary>
        /// Overwrites the marker Sync compares against. Levels at or below the given index will not
        /// show their description on the next Sync.
        /// </summary>
        public static void SetShowedLevelDescription(Index1<LevelSet> index)
        {
            _showedLevelDescription = index;
        }

		#endregion

		#region

		private enum StateType
		{
			Level,
			Help
		}

		private enum StoreButtonStateType
		{
			NoAttention,
			AttentionJimJim,
			AttentionIgnored,
		}
		#endregion
	}
}

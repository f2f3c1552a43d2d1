/*
 * Builds the main menu's panels once, at construction, and shares the difficulty, crystal and Ztml
 * panels with the controller it creates. OnEnter shows the menu with the checkbox set from the
 * settings, OnExit turns the menu and its windows off, and GetBlackZtmlPanelGui exposes the
 * BlackZtmlPanelGui found here.
 */
namespace GameLogic
{
	/// <summary>
	/// Main menu state. Finds the menu panel and its windows and makes the controller their listener.
	/// </summary>
	public class MainMenuState : State
	{
		private readonly MainMenuPanelGui MainMenuPanelGui;
		private readonly DifficultyPanelGui DifficultyPanelGui;
		private readonly CrystalWindowPanelGui CrystalWindowPanelGui;
		private readonly ZtmlPanelGui ZtmlPanelGui;
		private readonly BlackZtmlPanelGui BlackZtmlPanelGui;
		private readonly MainMenuController MainMenuController;

		public MainMenuState(StateMachineData stateMachineData, IStateMachine stateMachine)
			: base(stateMachineData, stateMachine)
		{
			// The database also acts as the localizer for the menu and difficulty panels.
			MainMenuPanelGui = MainMenuPanelGui.Find(stateMachineData.DataBase, stateMachine);
			DifficultyPanelGui = DifficultyPanelGui.Find(stateMachineData.DataBase, stateMachine);
			// The difficulty panel's localized texts are filled once here, not on each entry.
			DifficultyPanelGui.RefreshLocalization();
			CrystalWindowPanelGui = new CrystalWindowPanelGui(stateMachineData.DataBase, stateMachineData.SettingsManager, stateMachineData.ResourceReferenceManager, RenderHelper.Find("CrystalWindowPanelGui"));
			ZtmlPanelGui = ZtmlPanelGui.Find();
			BlackZtmlPanelGui = BlackZtmlPanelGui.Find();

			// The controller is built only after all the panels exist, since it keeps references
			// to them, and only then can it be set as their listener.
			MainMenuController = new MainMenuController(DifficultyPanelGui, CrystalWindowPanelGui, ZtmlPanelGui, stateMachineData, stateMachine);

			MainMenuPanelGui.SetListener(MainMenuController);
			DifficultyPanelGui.SetListener(MainMenuController);
			CrystalWindowPanelGui.SetListener(MainMenuController);
		}

		public override void OnUpdate(float elapse)
		{
			MainMenuPanelGui.OnUpdate(elapse);
			DifficultyPanelGui.OnUpdate(elapse);
			CrystalWindowPanelGui.OnUpdate(elapse);
			ZtmlPanelGui.OnUpdate(elapse);
		}

		public override void OnEnter(AnimationTriggerType closeButtonAnimation, AnimationTriggerType leftArrowButtonAnimation, AnimationTriggerType rightArrowButtonAnimation)
		{
			// The checkbox is set before the panel turns on, so the panel appears already matching
			// the saved sound setting.
			MainMenuPanelGui.SetSoundEnabled(StateMachineData.SettingsManager.SoundEnabled);
			MainMenuPanelGui.SetActive(true);
		}

		public override BlackZtmlPanelGui GetBlackZtmlPanelGui()
		{
			return BlackZtmlPanelGui;
		}

		/// <summary>
		/// The screen is black by now, so the menu and its windows go at once.
		/// </summary>
		public override void OnExit(bool hideCloseButton, bool hideLeftArrowButton, bool hideRightArrowButton)
		{
			MainMenuPanelGui.SetActive(false);
			DifficultyPanelGui.SetActive(false);
			CrystalWindowPanelGui.SetActive(false);
			ZtmlPanelGui.SetVisible(false, true);
		}
	}
}

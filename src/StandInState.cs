// Stand-in for the screens whose code is not part of this program: the mosaic game, the paywall and
// the store. It logs what it was opened with and shows the screen's panel, whose close button leads
// back to the level menu.
using DataBaseLib;
using UnityEngine;

namespace GameLogic
{
	public class StandInState : State
	{
		private readonly GameObjectGui Panel;
		private readonly BlackZtmlPanelGui BlackZtmlPanelGui;

		public StandInState(StateMachineData stateMachineData, IStateMachine stateMachine, string screenName, string openedWith)
			: base(stateMachineData, stateMachine)
		{
			Debug.Log(screenName + " opened with " + openedWith);
			Panel = new GameObjectGui(RenderHelper.Find(screenName + "PanelGui"));
			Panel.SetActive(true);
			new TextGui(Panel.GetChild("Caption")).SetText(screenName + " " + openedWith);
			var closeButton = new AnimButtonGui(Panel.GetChild("CloseButton"));
			closeButton.SetClickAction(() => GameplayHelper.SetLevelMenuState(stateMachine, stateMachineData.ProfileManager), SoundType.Button);
			BlackZtmlPanelGui = BlackZtmlPanelGui.Find();
		}

		public override void OnUpdate(float elapse)
		{
		}

		public override BlackZtmlPanelGui GetBlackZtmlPanelGui()
		{
			return BlackZtmlPanelGui;
		}

		public override void OnExit(bool hideCloseButton, bool hideLeftArrowButton, bool hideRightArrowButton)
		{
			Panel.SetActive(false);
		}
	}
}

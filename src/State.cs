namespace GameLogic
{
	/// <summary>
	/// One screen of the game.
	/// </summary>
	public abstract class State
	{
		protected readonly StateMachineData StateMachineData;
		protected readonly IStateMachine StateMachine;

		protected State(StateMachineData stateMachineData, IStateMachine stateMachine)
		{
			StateMachineData = stateMachineData;
			StateMachine = stateMachine;
		}

		public abstract void OnUpdate(float elapse);

		/// <summary>
		/// The triggers tell how the close and arrow buttons appear; only the level menu shows them.
		/// </summary>
		public virtual void OnEnter(AnimationTriggerType closeButtonAnimation, AnimationTriggerType leftArrowButtonAnimation, AnimationTriggerType rightArrowButtonAnimation)
		{
		}

		public virtual bool OnCheatGui()
		{
			return false;
		}

		public abstract BlackZtmlPanelGui GetBlackZtmlPanelGui();

		public virtual void OnExit(bool hideCloseButton, bool hideLeftArrowButton, bool hideRightArrowButton)
		{
		}
	}
}

namespace GameLogic
{
	/// <summary>
	/// Does nothing for Timeout seconds; it keeps the controller in process meanwhile.
	/// </summary>
	public class TimeoutFxProcess : FxProcess
	{
		public readonly float Timeout;

		public TimeoutFxProcess(float timeout, GroupType groupType)
			: base(groupType)
		{
			Timeout = timeout;
		}
	}
}

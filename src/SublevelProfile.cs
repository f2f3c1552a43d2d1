namespace GameLogic
{
	/// <summary>
	/// One stage in the profile: a logic value and a visual value for its state and its stars.
	/// </summary>
	public class SublevelProfile
	{
		public SublevelStateType StateLogic;
		public SublevelStateType StateVisual;
		public int StarLogic;
		public int StarVisual;
	}
}

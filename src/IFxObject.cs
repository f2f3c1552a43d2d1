namespace GameLogic
{
	/// <summary>
	/// A running scene effect, such as a star burst.
	/// </summary>
	public interface IFxObject
	{
		void Destroy();
	}
}

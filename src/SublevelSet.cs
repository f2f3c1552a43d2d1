/*
 * Names SetInfo1 for stages, passing the count straight to the base constructor.
 */
namespace GameLogic
{
	public class SublevelSet : SetInfo1<SublevelSet>
	{
		public SublevelSet(int count) : base(count)
		{
		}
	}
}

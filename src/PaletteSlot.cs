/*
 * Index set of palette slots, built from their count.
 */
namespace GameLogic
{
	public class PaletteSlot : SetInfo1<PaletteSlot>
	{
		public PaletteSlot(int count) : base(count)
		{
		}
	}
}

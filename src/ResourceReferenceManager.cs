using System;

namespace GameLogic
{
	public class ResourceReferenceManager
	{
		/// <summary>
		/// The sprite of one crystal in one palette slot, such as "Crystal/Crystal2_5".
		/// </summary>
		public string GetCrystalSpriteName(Index1<CrystalSet> crystalIndex, Index1<PaletteSlot> paletteSlotIndex)
		{
			return String.Format("Crystal/Crystal{0}_{1}", crystalIndex, paletteSlotIndex);
		}
	}
}

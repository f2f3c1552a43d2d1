/*
 * Immutable pairing of an object with its index, both of generic type.
 */
namespace GameLogic
{
	public struct ObjectIndexPair<TIndex, TObject>
	{
		public readonly TIndex Index;
		public readonly TObject Object;

		public ObjectIndexPair(TIndex index, TObject obj)
		{
			Index = index;
			Object = obj;
		}
	}
}

namespace UIHelpers
{
	/// <summary>
	/// The canvas the level menu draws mosaic pictures on.
	/// </summary>
	public class MosaicCanvas
	{
		public static MosaicCanvas Create()
		{
			return new MosaicCanvas();
		}
	}
}

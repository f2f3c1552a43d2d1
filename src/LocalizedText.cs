/*
 * One localized text entry: its key and its string.
 */
namespace DataBaseLib
{
	public class LocalizedText
	{
		public LocalizedTextType Type;
		public string Text;
	}
}

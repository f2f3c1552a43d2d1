/*
 * Turns a text type into its text; DataBase implements it from its Texts list.
 */
namespace DataBaseLib
{
	public interface ILocalizer
	{
		string GetLocalizedText(LocalizedTextType localizedTextType);
	}
}

namespace GameLogic
{
	public static class StringExtensions
	{
		/// <summary>
		/// Quotes a name for a message, such as "TimeoutFxProcess".
		/// </summary>
		public static string Envelope(this string value)
		{
			return "\"" + value + "\"";
		}
	}
}

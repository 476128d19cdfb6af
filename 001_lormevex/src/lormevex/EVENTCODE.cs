namespace lormevex
{
	/// <summary>
	/// Checks the id of an in-app event that the server names.
	/// </summary>
	public class EVENTCODE
	{
		public static bool checkEventStr(string eventStr)
		{
			return !string.IsNullOrEmpty(eventStr);
		}
	}
}

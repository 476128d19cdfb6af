// Stand-in for LINE's HSP game-platform SDK (no device, no LINE account): the local profile that
// the stand-in signs in with. Not an SDK type; a host or test sets these fields before sign-in.
using System.Collections.Generic;

public static class HSPSettings
{
	public class Friend
	{
		// -1 marks a LINE friend who does not play the game (HSPCallback.HSPGetLineFriends).
		public long memberNo = -1;
		public string mid = string.Empty;
		public string nickname = string.Empty;
		public string photoUrl = string.Empty;
	}

	public static long memberNo = 1;
	public static string nickname = "Player";
	public static string photoUrl = string.Empty;
	public static List<Friend> friends = new List<Friend>();

	// What HSPServiceProperties.GetServerAddress answers for the game server. Empty means none.
	public static string gameServerAddress = string.Empty;
}

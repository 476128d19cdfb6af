/// <summary>
/// Fixes the language the game's texts are shown in. The game's text table (TextDatas) holds one
/// language, and the texts that follow the device (the error tables) choose by the device's
/// language themselves, so there is nothing to switch.
/// </summary>
public class SetLocalization
{
	public static void SetLanguage()
	{
	}
}

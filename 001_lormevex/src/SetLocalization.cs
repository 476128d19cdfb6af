using UnityEngine;

/// <summary>
/// Fixes the language the game's texts are shown in: Japanese when LineManager is set to it,
/// otherwise the device's language.
/// </summary>
public class SetLocalization
{
	public static SystemLanguage language = SystemLanguage.Japanese;

	public static void SetLanguage()
	{
		language = LineManager.instance != null ? LineManager.instance.currentLanguage : Application.systemLanguage;
	}
}

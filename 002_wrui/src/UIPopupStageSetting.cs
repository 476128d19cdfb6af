using UnityEngine;

/// <summary>
/// The setting popup of a stage or tournament run: Open shows it for that kind of run on the part
/// of the setting named (CHAR, RELAY, RIDE, PET, RUNE or ACC).
/// </summary>
public class UIPopupStageSetting : MonoBehaviour
{
	public PS_TYPE psType;
	public string settingType;

	public void Open(PS_TYPE psType_p, string settingType_p)
	{
		psType = psType_p;
		settingType = settingType_p;
		gameObject.SetActive(true);
	}
}

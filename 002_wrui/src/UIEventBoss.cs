using UnityEngine;

/// <summary>
/// The event popup's panel of the boss mode (EVT_BOSS_MOD). There is no renderer, so the panel
/// keeps the event's data while it is shown.
/// </summary>
public class UIEventBoss : MonoBehaviour
{
	public lormevex.BossModInfo modInfo;

	public void Open(lormevex.BossModInfo modInfo_p)
	{
		modInfo = modInfo_p;
		gameObject.SetActive(true);
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}
}

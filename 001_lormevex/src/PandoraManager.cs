using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's bridge to the device platform: device facts sent with AUTH, the push registration
/// id, and in-app billing, which goes through LINE's payment (LineManager.purchase). The native
/// side (push registration, store review page, platform unregister) has no device here.
/// </summary>
public class PandoraManager
{
	private static PandoraManager _instance;

	public static PandoraManager instance
	{
		get
		{
			if(_instance == null) _instance = new PandoraManager();
			return _instance;
		}
	}

	public string DEVICENAME { get { return SystemInfo.deviceModel; } }
	public string OSversion { get { return SystemInfo.operatingSystem; } }
	public string MACAddress { get { return SystemInfo.deviceUniqueIdentifier; } }
	public string appID { get { return LineManager.gameID; } }

	// No push service registers this device.
	public string push_RegID = string.Empty;

	public void inAppBillingAuth(string itemName, string payload)
	{
		LineManager.instance.purchase(itemName);
	}

	public void inAppBillingAuthByID(string itemID, string payload)
	{
		LineManager.instance.purchase(itemID);
	}

	public List<string> getPurchasedTransaction()
	{
		// Purchases go through LINE's payment, which leaves no store transactions on the device.
		return new List<string>();
	}

	public void gotoReview()
	{
	}

	public void kakaoUnregister()
	{
	}
}

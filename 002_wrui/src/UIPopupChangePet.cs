using UnityEngine;

/// <summary>
/// The pet popup: the player's pets and the pet summons. Open shows it on the page the caller asks
/// for (openMode; 1 is the premium summon, 2 to 4 a summon from the pet pack openProductId).
/// </summary>
public class UIPopupChangePet : MonoBehaviour
{
	public int openMode;
	public string openProductId;

	public void Open(int mode = 0, bool fromShop = false, string productId = null, bool option = false)
	{
		openMode = mode;
		openProductId = productId;
		gameObject.SetActive(true);
	}
}

using UnityEngine;

/// <summary>
/// One run item in the shop's item list: its name, its price and how many the player has.
/// </summary>
public class ShopItemPanel : MonoBehaviour
{
	public UILabel lblName;
	public UILabel lblPrice;
	public UILabel lblQuentity;

	public void setData(ShopItemData data)
	{
		lblName.text = data.name;
		lblPrice.text = UIManager.GetCommaScore(data.cost_gold > 0 ? data.cost_gold : data.cost_money);
		lblQuentity.text = data.GetQuentityWithOfflineGab().ToString();
	}
}

using UnityEngine;

/// <summary>
/// A reward's icon and count: the icon of the reward's kind (the server's name, "GOLD", "MONEY",
/// "LIFE", ...) and how many.
/// </summary>
public class RewardIcon : MonoBehaviour
{
	public UISprite spIcon;
	public UILabel lblCount;

	public void SetIcon(string rewardType, string rewardCount)
	{
		spIcon.spriteName = string.Format("icon_reward_{0}", rewardType.ToLower());
		lblCount.text = rewardCount;
	}
}

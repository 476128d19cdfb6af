using UnityEngine;

public class UIChampRankUp : UIPopupBase {
	public UISprite spRankIcon;
	public UILabel lblInfo;

	/// <summary>
	/// The message has "|"-separated sections of "key:value"; the first value picks the rank icon
	/// and the second fills the info label. An empty message skips the popup but still runs
	/// OnClose, so the follow-up check happens either way.
	/// </summary>
	public void Open(string wrClassUpPopupMsg) {
		if(string.IsNullOrEmpty(wrClassUpPopupMsg)) {
			OnClose();
			Close();
			return;
		}

		Open();
		gameObject.SetActive(true);
		
		// Removing before adding keeps the handler registered exactly once across repeated opens.
		OnCloseEvent -= OnClose;
		OnCloseEvent += OnClose;

		string[] splitStr = wrClassUpPopupMsg.Split('|');

		if(splitStr.Length > 0) {
			string[] splitStr_2 = splitStr[0].Split(':');
			// A section without ":" leaves that widget unchanged.
			if (splitStr_2.Length > 1) {
				spRankIcon.spriteName = UIManager.GetInstance().GetChampRankIconName(splitStr_2[1]);
				spRankIcon.width = 120;
				spRankIcon.height = 120;
			}
		}

		if(splitStr.Length > 1) {
			string[] splitStr_2 = splitStr[1].Split(':');
			if (splitStr_2.Length > 1) {
				lblInfo.text = splitStr_2[1];
			}
		}
	}
	
	void OnClose() {
		NetworkManager.GetInstance().CheckInitAfterPopup();
	}
}

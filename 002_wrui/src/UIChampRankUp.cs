/*
 * Shows a rank-up popup from a message split on '|'. Section 0's value selects the rank icon and
 * section 1's value becomes the info text. Closing always runs NetworkManager's
 * CheckInitAfterPopup.
 */
using UnityEngine;

public class UIChampRankUp : UIPopupBase {
	public UISprite spRankIcon;
	public UILabel lblInfo;

	public void Open(string wrClassUpPopupMsg) {
		// With an empty message, OnClose runs directly, so the post-popup check still happens
		// without showing anything.
		if(string.IsNullOrEmpty(wrClassUpPopupMsg)) {
			OnClose();
			Close();
			return;
		}

		Open();
		gameObject.SetActive(true);
		
		// Removing the handler before adding it keeps a single subscription when Open runs
		// repeatedly.
		OnCloseEvent -= OnClose;
		OnCloseEvent += OnClose;

		string[] sections = wrClassUpPopupMsg.Split('|');

		if(sections.Length > 0) {
			// Only the part after the first ':' is used, up to any next ':'. For example,
			// "rank:X|msg:Hi" gives icon key "X" and label "Hi".
			string[] keyValue = sections[0].Split(':');
			if (keyValue.Length > 1) {
				spRankIcon.spriteName = UIManager.GetInstance().GetChampRankIconName(keyValue[1]);
				spRankIcon.width = 120;
				spRankIcon.height = 120;
			}
		}

		if(sections.Length > 1) {
			string[] keyValue = sections[1].Split(':');
			if (keyValue.Length > 1) {
				lblInfo.text = keyValue[1];
			}
		}
	}
	
	void OnClose() {
		NetworkManager.GetInstance().CheckInitAfterPopup();
	}
}

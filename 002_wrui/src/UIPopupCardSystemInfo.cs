/*
 * Popup that shows an image downloaded from a URL in game data, with two buttons that each close
 * it and move on. One calls UIManager's `GoShopFromRanking`, and the other opens a
 * character-change popup that is built on first use and cached in UIManager.
 */
using UnityEngine;

public class UIPopupCardSystemInfo : UIPopupBase
{
	public PhotoDownLoader photoDownloader;
	public UIButton btnCardPick;
	public UIButton btnCardChange;

	private void Start()
	{
		// Removing before adding leaves exactly one subscription, even if this handler was already
		// on the button's listener.
		UIEventListener.Get(btnCardPick.gameObject).onClick -= OnClickCardPick;
		UIEventListener.Get(btnCardPick.gameObject).onClick += OnClickCardPick;
		
		UIEventListener.Get(btnCardChange.gameObject).onClick -= OnClickCardChange;
		UIEventListener.Get(btnCardChange.gameObject).onClick += OnClickCardChange;
	}
	void OnClickCardPick (GameObject go)
	{
		Close();
		UIManager.GetInstance().GoShopFromRanking(null);
	}
	
	void OnClickCardChange (GameObject go)
	{
		Close();
		// The popup is created and cached only on the first click; later clicks reopen the same
		// instance.
		if(UIManager.GetInstance().popupChangeChartacter == null)
		{
			GameObject popup = UIManager.GetInstance().AttatchPopupToMenuCamera("popup_changeCharacter", new Vector3(0, 0, 474.1158f));
			UIManager.GetInstance().popupChangeChartacter = popup.GetComponent<UIPopupChangeCharcater>();
			SceneManager.GetInstance().ChangeAtlasByLanuage(popup);
		}
		UIManager.GetInstance().popupChangeChartacter.Open();
	}
	
	public void Open()
	{
		// All other popups are closed before this one opens; the download starts only when the
		// game data URL is non-empty.
		UIManager.GetInstance().CloseAllPopups();
		base.Open();
		gameObject.SetActiveRecursively(true);
		if(!string.IsNullOrEmpty(lormevex.GAME_DATA.cardSystemInfoUrl))
		{
			StartDownLoad(lormevex.GAME_DATA.cardSystemInfoUrl);
		}
	}
	
	public void OnClickBestRunner(GameObject go)
	{
		UIManager.GetInstance().OpenBestRunnerPopup();
	}
	
	public void StartDownLoad(string url_p)
	{
		photoDownloader.init(url_p);
		photoDownloader.down(url_p);
		// The scale is set after the download call, so the downloader object is sized to 800 by
		// 400 units.
		photoDownloader.transform.localScale = new Vector3(800f, 400f, 1f);
	}
}

/*
 * Shows a timed purchase offer from the "EVT_EVENT_PACKAGE" entry of GAME_DATA.c_EventDatas. Open
 * parses the gold price, package code, remaining seconds and image URL, and closes if any of them
 * is missing or not positive. Otherwise it closes the other popups, shows itself, writes the
 * countdown and downloads the image. Update refreshes the countdown each frame while the object is
 * active, counting elapsed time from GAME_DATA.eventPackageLeftDate. The purchase button sends the
 * stored code and price to NetworkManager.
 */
using UnityEngine;
using System.Collections.Generic;
using lormevex;

public class UIPopupEventPackage : UIPopupBase {
	public PhotoDownLoader photoDownLoader;
	public UILabel lblTimeLeft;
	public UIButton btnPurchase;
	public UIButton btnOK;

	/// <summary>
	/// These are reset and reloaded on each Open; DisplayLeftTime and OnClickPurchase read them.
	/// </summary>
	int _savedNeedGold = 0;
	string _savedPackageID = string.Empty; // 서버코드
	string _savedImageURL = string.Empty; // 이미지 URL
	int _savedLeftTime = 0;

	System.TimeSpan ts_DisplayLeftTime;
	int leftTime_DisplayLeftTime;
	int _leftSecond = 0;
	int _leftMin = 0;
	int _leftHour = 0;

	void Awake() {
		// Removing the handler before adding it prevents a second handler if Awake's subscriptions
		// are ever repeated.
		UIEventListener.Get (btnPurchase.gameObject).onClick -= OnClickPurchase;
		UIEventListener.Get (btnPurchase.gameObject).onClick += OnClickPurchase;

		UIEventListener.Get (btnOK.gameObject).onClick -= OnClickOK;
		UIEventListener.Get (btnOK.gameObject).onClick += OnClickOK;
	}

	void Update() {
		if (gameObject.active) {
			DisplayLeftTime ();
		}
	}

	public void Open() {
		if (GAME_DATA.c_EventDatas == null || !GAME_DATA.c_EventDatas.ContainsKey ("EVT_EVENT_PACKAGE")) {
			Close();
			return;
		}

		Dictionary<string,string> packageDic = GAME_DATA.c_EventDatas ["EVT_EVENT_PACKAGE"];

		if (packageDic == null) {
			Close();
			return;
		}

		// The reset keeps values from an earlier Open from surviving when a key is absent.
		// TryParse also writes 0 when parsing fails.
		_savedNeedGold = 0;
		_savedPackageID = string.Empty;
		_savedImageURL = string.Empty;

		_savedLeftTime = 0;

		if (packageDic.ContainsKey ("GOLD")) {
			int.TryParse(packageDic["GOLD"] , out _savedNeedGold);
		}
		if (packageDic.ContainsKey ("CODE")) {
			_savedPackageID = packageDic["CODE"];
		}
		if (packageDic.ContainsKey ("REMAINTIME")) {
			int.TryParse(packageDic["REMAINTIME"], out _savedLeftTime);
		}
		if (packageDic.ContainsKey ("IMG_URL")) {
			_savedImageURL = packageDic["IMG_URL"];
		}

		if (_savedNeedGold <= 0 || string.IsNullOrEmpty (_savedPackageID) || string.IsNullOrEmpty (_savedImageURL) || _savedLeftTime <= 0) {
			Close();
			return;
		}

		// Other popups are closed before this one opens, so the package popup ends up as the only
		// one shown.
		UIManager.GetInstance().CloseAllPopups();
		base.Open ();
		gameObject.SetActive (true);

		// The label is written immediately instead of waiting for the next Update.
		DisplayLeftTime ();
		photoDownLoader.init (_savedImageURL);
		photoDownLoader.down (_savedImageURL);
	}

	void DisplayLeftTime() {
		if (string.IsNullOrEmpty (_savedPackageID) || string.IsNullOrEmpty (_savedImageURL) || _savedLeftTime <= 0) {
			return;
		}

		// Remaining time is the stored seconds minus the seconds since eventPackageLeftDate. For
		// example, 3700 with 100 elapsed leaves 3600, shown as 0 days 1 h 0 min 0 s.
		ts_DisplayLeftTime = System.DateTime.Now - GAME_DATA.eventPackageLeftDate;
		leftTime_DisplayLeftTime = _savedLeftTime - (int)ts_DisplayLeftTime.TotalSeconds;

		if (leftTime_DisplayLeftTime > 0) {
			_leftSecond = leftTime_DisplayLeftTime % 60;
			leftTime_DisplayLeftTime /= 60;
			
			_leftMin = leftTime_DisplayLeftTime % 60;
			// Subtracting the remainder before dividing gives the same result as plain integer
			// division for the positive values that reach here.
			leftTime_DisplayLeftTime = (leftTime_DisplayLeftTime - _leftMin ) / 60;
			
			// Hours are taken modulo 24 and the whole days shown before them; 90000 seconds show as
			// 1 day 1 h 0 min 0 s.
			_leftHour = leftTime_DisplayLeftTime % 24;
			leftTime_DisplayLeftTime = (leftTime_DisplayLeftTime - _leftHour )/ 24;

			// The format string receives days, hours, minutes and seconds as arguments 0 to 3.
			lblTimeLeft.text = string.Format(TextDatas.GetInstance().GetString("LABEL_EVENT_PACKAGE_LEFTTIME"), leftTime_DisplayLeftTime, _leftHour, _leftMin, _leftSecond);
		}
		else {
			// At zero or below, the end text is shown and the popup stays open.
			lblTimeLeft.text = TextDatas.GetInstance().GetString("LABEL_EVENT_PACKAGE_LEFTTIME_END");
		}
	}

	void OnClickPurchase(GameObject go) {
		// Nothing is sent unless both a code and a positive price were loaded by Open.
		if (!string.IsNullOrEmpty (_savedPackageID) && _savedNeedGold > 0) {
			NetworkManager.GetInstance ().SendBuyEventPackage (_savedPackageID, _savedNeedGold);
		}
	}

	void OnClickOK(GameObject go) {
		Close ();
	}
}

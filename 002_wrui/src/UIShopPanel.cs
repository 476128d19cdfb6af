/*
 * Drives the shop screen: it shows money, gold and shoe counts, fills the item panels, and lays
 * out the side buttons that open popups for packs, vehicles, event packages and mystery boxes.
 * OpenShop is the entry point; it refreshes every part of the screen and then may open a popup
 * chosen by a string key. Popups are built on first use through
 * UIManager.AttatchPopupToMenuCamera, cached in UIManager fields, and reused afterwards. The money
 * and gold labels count toward their targets frame by frame in Update, using the old, new, current
 * and text fields that RefreshMyMoneyAndGold resets and UpdateMoney or UpdateGold move. A small
 * component at the end only holds UI references.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using lormevex;

public class UIShopPanel : MonoBehaviour {
	public UILabel lblMyMoney;
	public UILabel lblMyGold;
	public UILabel lblMyShoes;
	public UIButton btnBuy;

	public UIButton btnGoMain;
	public UIButton btnOpenCharCard;
	public UIButton btnOpenSummonPet;
	public UIButton btnOpenEtc;
	public UIButton btnOpenRidingPet;
	public UIButton btnOpenEventPackage;
	public UIButton btnOpenArtifact;
	public UIButton btnOpenMysteryBox;

	public GameObject goSaleCharacter;
	public GameObject goSaleVehicle;
	public GameObject goSalePet;
    public GameObject goSaleArtifact;

	public UILabel lblEventPackageLeftTime;
	public UILabel lblMysteryBoxLeftTime;

	/// <summary>
	/// Assigned in the inspector; no code in this class reads it.
	/// </summary>
	public GameObject[] relayChars;

	/// <summary>
	/// Set in Start, so GetInstance returns null until this component's Start has run.
	/// </summary>
	static UIShopPanel instance;
	public static UIShopPanel GetInstance()
	{
		return instance;
	}
	public UIDraggablePanel panel;
	public UISprite spMoneySaleIcon;
	public UISprite spGoldSaleIcon;
    public ShopItemPanel[] shopItemPanels;
	public GameObject goCharCardPossibleContainer;
	public UILabel lblCharCardPossibleCount;
    public GameObject goArtifactPossibleContainer;
    public UILabel lblArtifactPossibleCount;
	public GameObject goPetPossibleContainer;
	public UILabel lblPetPossibleCount;

	/// <summary>
	/// Three layout slots for the left-side buttons, handed out in order by RefreshLeftShopState:
	/// the event package button first, then the artifact button, then the etc button.
	/// </summary>
	private Vector3[] usableButtonPositions = {
		new Vector3(-127f, -30f, 1100f),
		new Vector3(-421f, -210f, 1100f),
		new Vector3(-127f, -210f, 1100f)
	};

	void Start()
	{
		// Click handlers are removed and then added, so running Start again does not register each
		// handler twice.
		instance = this;

		UIEventListener.Get(btnBuy.gameObject).onClick -= OnClickBuy;
		UIEventListener.Get(btnBuy.gameObject).onClick += OnClickBuy;
		
		UIEventListener.Get(btnGoMain.gameObject).onClick -= OnClickGoMain;
		UIEventListener.Get(btnGoMain.gameObject).onClick += OnClickGoMain;
		
	
		UIEventListener.Get(btnOpenCharCard.gameObject).onClick -= OnClickOpenCharCard;
		UIEventListener.Get(btnOpenCharCard.gameObject).onClick += OnClickOpenCharCard;
		
		UIEventListener.Get(btnOpenSummonPet.gameObject).onClick -= OnClickOpenSummonPet;
		UIEventListener.Get(btnOpenSummonPet.gameObject).onClick += OnClickOpenSummonPet;

		UIEventListener.Get(btnOpenEtc.gameObject).onClick -= OnClickOpenEtc;
		UIEventListener.Get(btnOpenEtc.gameObject).onClick += OnClickOpenEtc;
		
		UIEventListener.Get(btnOpenRidingPet.gameObject).onClick -= OnClickOpenRidingPet;
		UIEventListener.Get(btnOpenRidingPet.gameObject).onClick += OnClickOpenRidingPet;
		
		UIEventListener.Get(btnOpenEventPackage.gameObject).onClick -= OnClickOpenEventPackage;
		UIEventListener.Get(btnOpenEventPackage.gameObject).onClick += OnClickOpenEventPackage;

		UIEventListener.Get(btnOpenArtifact.gameObject).onClick -= OnClickOpenArtifact;
		UIEventListener.Get(btnOpenArtifact.gameObject).onClick += OnClickOpenArtifact;

		UIEventListener.Get(btnOpenMysteryBox.gameObject).onClick -= OnClickOpenMysteryBox;
		UIEventListener.Get(btnOpenMysteryBox.gameObject).onClick += OnClickOpenMysteryBox;
	}

	/// <summary>
	/// Refreshes the whole screen, then may open one popup named by openSubPanel. An unknown key
	/// opens nothing. Each popup is created once with its own depth offset, then reused.
	/// </summary>
	public void OpenShop(string openSubPanel = null)
	{
		// The sale badges appear only when the sell type for that product is exactly "SALE".
		spGoldSaleIcon.gameObject.SetActive((ShopDatas.GetInstance().GetSellType(PRODUCT_TYPE.GOLD) == "SALE"));
		spMoneySaleIcon.gameObject.SetActive((ShopDatas.GetInstance().GetSellType(PRODUCT_TYPE.MONEY) == "SALE"));

		RefreshMyMoneyAndGold();
		RefreshShoesNum();
		RefreshItemList();
		RefreshLeftShopState();

		// An empty string gets past this null check but matches no case, so no popup opens; it
		// then counts as "no sub panel" in the check at the end.
		if (openSubPanel != null)
		{
			switch (openSubPanel)
			{
			case "PET":
				if(UIManager.GetInstance().popupChangePet == null)
				{
					GameObject go = UIManager.GetInstance().AttatchPopupToMenuCamera("popup_changePet", new Vector3(0, 0, 474f));
					UIManager.GetInstance().popupChangePet = go.GetComponent<UIPopupChangePet>();
                    SceneManager.GetInstance().ChangeAtlasByLanuage(go);
				}
				UIManager.GetInstance().popupChangePet.Open();
				break;
			case "CHAR":
				if(UIManager.GetInstance().popupChangeChartacter == null)
				{
					GameObject go = UIManager.GetInstance().AttatchPopupToMenuCamera("popup_changeCharacter", new Vector3(0, 0, 474.1158f));
					UIManager.GetInstance().popupChangeChartacter = go.GetComponent<UIPopupChangeCharcater>();
                    SceneManager.GetInstance().ChangeAtlasByLanuage(go);
				}
				UIManager.GetInstance().popupChangeChartacter.Open();
				break;
			case "RIDE":
				if(UIManager.GetInstance().popupChangeVehicle == null)
				{
					GameObject go = UIManager.GetInstance().AttatchPopupToMenuCamera("popup_changeVehicle", new Vector3(0, 0, 800f));
					UIManager.GetInstance().popupChangeVehicle = go.GetComponent<UIPopupChangeVehicle>();
                    SceneManager.GetInstance().ChangeAtlasByLanuage(go);
				}
				UIManager.GetInstance().popupChangeVehicle.Open();
				break;

			case "PETEQUIP":
				if(UIManager.GetInstance().popupChangePet == null)
				{
					GameObject go = UIManager.GetInstance().AttatchPopupToMenuCamera("popup_changePet", new Vector3(0, 0, 474f));
					UIManager.GetInstance().popupChangePet = go.GetComponent<UIPopupChangePet>();
                    SceneManager.GetInstance().ChangeAtlasByLanuage(go);
				}
				// PETEQUIP and HCPET open the pet popup with argument 1, while PET and PETSELECT
				// use the default Open().
				UIManager.GetInstance().popupChangePet.Open(1);
				break;

			case "PETSELECT":
				if(UIManager.GetInstance().popupChangePet == null)
				{
					GameObject go = UIManager.GetInstance().AttatchPopupToMenuCamera("popup_changePet", new Vector3(0, 0, 474f));
					UIManager.GetInstance().popupChangePet = go.GetComponent<UIPopupChangePet>();
                    SceneManager.GetInstance().ChangeAtlasByLanuage(go);
				}
				UIManager.GetInstance().popupChangePet.Open();
				break;
			// Asks for confirmation only when a vehicle is in use; onConfirmGetOffVehicle runs if
			// the player agrees.
			case "VEHICLECHECK":
				if(PlayerInfo.GetInstance().nowPlayingVehicle != string.Empty)
				{
					UISystemPopup.OpenPopup(string.Empty, TextDatas.POPUP_GET_OFF_VEHICLE, "ok_cancel", onConfirmGetOffVehicle);			
				}
				break;
			
			case "HCPET":
				if(UIManager.GetInstance().popupChangePet == null)
				{
					GameObject go = UIManager.GetInstance().AttatchPopupToMenuCamera("popup_changePet", new Vector3(0, 0, 474f));
					UIManager.GetInstance().popupChangePet = go.GetComponent<UIPopupChangePet>();
                    SceneManager.GetInstance().ChangeAtlasByLanuage(go);
				}
				UIManager.GetInstance().popupChangePet.Open(1);
                break;
			case "EVOLUTION":
				// Needs a current vehicle and a known evolution price. If the price carries dc
				// text, that text is shown first and the evolution popup opens from its callback;
				// otherwise the evolution popup opens at once.
				if(!string.IsNullOrEmpty(PlayerInfo.GetInstance().vehicle) && PlayerInfo.GetInstance().vehicle != string.Empty)
				{	
					ItemPrice info_ev = ShopDatas.GetInstance().GetVehicleEvPrice(PlayerInfo.GetInstance().vehicle);
					if(info_ev != null)
					{		
						if(!string.IsNullOrEmpty(info_ev.dc))
							UISystemPopup.OpenPopup(string.Empty, info_ev.dc, "ok", OpenPopupEvolution);
						else
							OpenPopupEvolution();
					}
				}
				break;
			// All three keys share one popup, which receives the key and picks its own content.
			case "SHOPCARD":
			case "SHOPPET":
			case "SHOPARTIFACT":
				if(UIManager.GetInstance().popupShopItem == null)
				{
					GameObject go = UIManager.GetInstance().AttatchPopupToMenuCamera("popup_shopItemLarge", new Vector3(0, 0, 474.1158f));
					UIManager.GetInstance().popupShopItem = go.GetComponent<UIPopupShopItem>();
                    SceneManager.GetInstance().ChangeAtlasByLanuage(go);
				}
				UIManager.GetInstance().popupShopItem.Open(openSubPanel);
				break;
			case "EVT_EVENT_PACKAGE":
				// Opens only while the event data holds an "EVT_EVENT_PACKAGE" entry, the same
				// test RefreshLeftShopState uses to show its button.
				if(GAME_DATA.c_EventDatas != null && GAME_DATA.c_EventDatas.ContainsKey("EVT_EVENT_PACKAGE"))
				{	
					if(UIManager.GetInstance().popupEventPackage == null)
					{
						GameObject go = UIManager.GetInstance().AttatchPopupToMenuCamera("popup_eventPackage", new Vector3(0, 0, 778.0305f));
						UIManager.GetInstance().popupEventPackage = go.GetComponent<UIPopupEventPackage>();
                        SceneManager.GetInstance().ChangeAtlasByLanuage(go);
					}
					UIManager.GetInstance().popupEventPackage.Open();
				}
				break;
			}
		}

		// Runs only when no sub panel was asked for, whether the key was null or empty.
		if (string.IsNullOrEmpty(openSubPanel))
		{
			UIManager.GetInstance().CheckTryPopupLittleWhile();
		}
	}

	/// <summary>
	/// Makes sure the vehicle popup exists, because the evolution popup is reached through it, then
	/// opens evolution for the current vehicle.
	/// </summary>
	void OpenPopupEvolution()
	{
		if(UIManager.GetInstance().popupChangeVehicle == null)
		{
			GameObject go = UIManager.GetInstance().AttatchPopupToMenuCamera("popup_changeVehicle", new Vector3(0, 0, 800f));
			UIManager.GetInstance().popupChangeVehicle = go.GetComponent<UIPopupChangeVehicle>();
            SceneManager.GetInstance().ChangeAtlasByLanuage(go);
		}

		UIManager.GetInstance().popupChangeVehicle.popupEvolution.Open(PlayerInfo.GetInstance().vehicle);
	}

	/// <summary>
	/// Clears the vehicle, saves local data, then redraws the main menu so it no longer shows the
	/// vehicle.
	/// </summary>
	void onConfirmGetOffVehicle()
	{
		PlayerInfo.GetInstance().SelectVehicleNone();
		PlayerInfo.GetInstance().SaveLocalDatas();

        UIManager.GetInstance().RefreshMainMenu(true);
	}
	
	/// <summary>
	/// The shoe count is left blank only when the player is offline and has 5 or fewer shoes. Above
	/// 5, or while online, the number is shown: offline with 7 shows "7", offline with 3 shows an
	/// empty label.
	/// </summary>
	public void RefreshShoesNum()
	{
		string shoesStr = string.Empty;
		int nowShoes = (int)PlayerInfo.GetInstance().totalShoes;

		if(nowShoes > 5)
		{
			shoesStr = nowShoes.ToString();
		}
		else if(nowShoes <= 5 && NetworkManager.GetInstance().IsOfflineMode() == false)
		{
			shoesStr = nowShoes.ToString();
		}
		else if(NetworkManager.GetInstance().IsOfflineMode() == true)
		{	
			shoesStr = string.Empty;
		}

		lblMyShoes.text = shoesStr;
	}


	void OnClickBuy(GameObject go)
	{
		UISystemPopup.OpenPopupShopGold();
	}

    void OnClickGoMain(GameObject go)
    {
        UIManager.GetInstance().GoRankingFromShop(string.Empty, string.Empty);
    }
	void RefreshSelectedItemInfo()
	{

	}

	/// <summary>
	/// Every frame, moves the money and gold counters one step toward their targets. While the
	/// mystery box button is visible, it updates the countdown, and it disables and hides the
	/// button once no time remains.
	/// </summary>
	void Update()
	{
		UpdateMoneyAndGold();

		if (btnOpenMysteryBox.gameObject.activeSelf)
		{
			if (IsRemainTimeMysteryBox()) DisplayMysteryBoxLeftTime();
			else
			{
				btnOpenMysteryBox.isEnabled = false;	
				btnOpenMysteryBox.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// One Color value, reused on every call to setMoneyText.
	/// </summary>
	Color _moneyColor = new Color();
	/// <summary>
	/// Turns the label red (1,0,0) only for values of -2 and below; -1 and above get the other
	/// tint. The text is the comma-formatted amount.
	/// </summary>
	public void setMoneyText(int money)
	{
		if (money < -1)
		{
			_moneyColor.r = 1;
			_moneyColor.g = 0;
			_moneyColor.b = 0;
			_moneyColor.a = 1;

			lblMyMoney.color = _moneyColor;
		}
		else
		{
			_moneyColor.r = 1;
			_moneyColor.g = 0.6392157f;
			_moneyColor.b = 0.14117648f;
			_moneyColor.a = 1;

			lblMyMoney.color = _moneyColor;
		}

		lblMyMoney.text = UIManager.GetCommaScore(money);
	}

    private Vector3 _v = new Vector3();
    /// <summary>
    /// Per-frame increments, set by UpdateMoney and UpdateGold and used by UpdateMoneyAndGold.
    /// </summary>
    private int goldIncreaseStep;
    private int moneyIncreaseStep;

    /// <summary>
    /// old is the value the current animation starts from, new is the target, cur is the working
    /// value inside a frame, and text is the value last written to the label.
    /// </summary>
    private int oldMoney;
    private int newMoney;
    private int curMoney;

    private int oldGold;
    private int newGold;
    private int curGold;

    private int textGold;
    private int textMoney;

    /// <summary>
    /// Scratch values shared by IsRemainTimeMysteryBox and DisplayMysteryBoxLeftTime; both
    /// overwrite them on every call.
    /// </summary>
    TimeSpan ts_DisplayLeftTime;
    int leftTime_DisplayLeftTime;
    private int _leftSecond;
    private int _leftMin;
    private int _leftHour;

    /// <summary>
    /// Writes the money and gold labels directly and sets all four trackers for each to that value,
    /// so no animation is running. Then, for every selected item that costs money and whose
    /// quantity is zero, UpdateMoney takes that cost off the target, so the label counts down from
    /// the starting amount.
    /// </summary>
    public void RefreshMyMoneyAndGold()
    {
        int showMoney = UIManager.GetInstance().GetMoneyWithOfflineGab();
        setMoneyText(showMoney);
        lblMyGold.text = UIManager.GetCommaScore((int)PlayerInfo.GetInstance().gold);

        oldMoney = showMoney;
        newMoney = showMoney;
        curMoney = showMoney;
        textMoney = showMoney;

        oldGold = (int)PlayerInfo.GetInstance().gold;
        newGold = (int)PlayerInfo.GetInstance().gold;
        curGold = (int)PlayerInfo.GetInstance().gold;
        textGold = (int)PlayerInfo.GetInstance().gold;

        var itemList = ShopDatas.GetInstance().GetItemList();

        foreach (ShopItemData data in itemList)
        {
            if (data.isSelect && data.cost_money > 0 && data.GetQuentityWithOfflineGab() == 0)
            {
                UpdateMoney(-data.cost_money);
            }
        }
    }

    /// <summary>
    /// Moves the money target and restarts the animation from the value on screen. The counter
    /// covers the gap in tenths: from 1000 to 1500 the step is 50 per frame. A gap smaller than 10
    /// is covered in one step.
    /// </summary>
    public void UpdateMoney(int amount)
    {
        newMoney += amount;
        oldMoney = curMoney;
        moneyIncreaseStep = (newMoney - oldMoney) / 10;
        if (moneyIncreaseStep == 0) moneyIncreaseStep = newMoney - oldMoney;
    }

    /// <summary>
    /// Unlike UpdateMoney, the start point oldGold is not reset to the value on screen. Any step
    /// below 10, negative steps included, becomes 5 in the direction of the gap: 1000 to 1050 gives
    /// 5, 1000 to 3000 gives 200, and 1000 to 500 gives -5.
    /// </summary>
    public void UpdateGold(int amount)
    {
        newGold += amount;

        goldIncreaseStep = (newGold - oldGold) / 10;

        int calcGoldDirect = ((newGold - oldGold < 0) ? -1 : 1);
        if (goldIncreaseStep < 10)
        {
            goldIncreaseStep = 5 * calcGoldDirect;
        }
    }

    /// <summary>
    /// The counter moves one step per call and jumps to the target once the gap is at most two
    /// steps. Money from 1000 to 1500 with step 50 shows 1050 up to 1400 over eight frames; at 1400
    /// the gap of 100 is no more than 100, so the ninth frame shows 1500. When it snaps, old is set
    /// to the player's stored amount.
    /// </summary>
    private void UpdateMoneyAndGold()
    {
        curMoney = textMoney;

        if (curMoney != newMoney)
        {
            // Comparing against two steps keeps the final move from running past the target.
            if (Mathf.Abs(newMoney - curMoney) <= Mathf.Abs(moneyIncreaseStep * 2))
            {
                curMoney = newMoney;
                oldMoney = (int)PlayerInfo.GetInstance().money;
            }
            else
            {
                curMoney += moneyIncreaseStep;
            }

            setMoneyText(curMoney);

            textMoney = curMoney;
        }

        curGold = textGold;

        if (curGold != newGold)
        {
            if (Mathf.Abs(newGold - curGold) <= Mathf.Abs(goldIncreaseStep * 2))
            {
                oldGold = (int)PlayerInfo.GetInstance().gold;
                curGold = newGold;
            }
            else
            {
                curGold += goldIncreaseStep;
            }

            lblMyGold.text = UIManager.GetCommaScore(curGold);

            textGold = curGold;
        }
    }

    /// <summary>
    /// Pairs items with panels by index up to the shorter of the two lists. If there are more
    /// panels than items, the extra panels keep whatever data they had.
    /// </summary>
    public void RefreshItemList()
    {
        var itemList = ShopDatas.GetInstance().GetItemList();
        int itemCount = itemList.Count;
        int panelCount = shopItemPanels.Length;
        for (int i = 0; i < itemCount && i < panelCount; i++)
        {
            shopItemPanels[i].setData(itemList[i]);
        }
    }

	/// <summary>
	/// Remaining time is mysteryBoxLeftSec minus the whole seconds since mysteryBoxPackageLeftDate.
	/// It is true only while that result is positive, and false at once when no seconds are stored.
	/// </summary>
	public bool IsRemainTimeMysteryBox()
	{
		if (GAME_DATA.mysteryBoxLeftSec <= 0) return false;

		// current ~ openevetpackage = timspan
		ts_DisplayLeftTime = DateTime.Now - GAME_DATA.mysteryBoxPackageLeftDate;
		// lefttime = lefttime - timespan
		leftTime_DisplayLeftTime = GAME_DATA.mysteryBoxLeftSec - (int)ts_DisplayLeftTime.TotalSeconds;
		
		if (0 < leftTime_DisplayLeftTime)
        {
            return true;
		}
		else
		{
            return false;
		}
	}

	/// <summary>
	/// Splits the remaining seconds into days, hours, minutes and seconds. 90061 gives 1 second and
	/// 1501 minutes; that gives 1 minute and 25 hours, which gives 1 hour and 1 day. The format
	/// then receives 1, 1, 1, 1 in the order days, hours, minutes, seconds.
	/// </summary>
	public void DisplayMysteryBoxLeftTime()
	{
		if (GAME_DATA.mysteryBoxLeftSec <= 0) return;

		// current ~ openevetpackage = timspan
		ts_DisplayLeftTime = DateTime.Now - GAME_DATA.mysteryBoxPackageLeftDate;
		// lefttime = lefttime - timespan
		leftTime_DisplayLeftTime = GAME_DATA.mysteryBoxLeftSec - (int)ts_DisplayLeftTime.TotalSeconds;

		if (0 < leftTime_DisplayLeftTime)
		{
			// display
			_leftSecond = leftTime_DisplayLeftTime % 60;
			leftTime_DisplayLeftTime = leftTime_DisplayLeftTime / 60;
			_leftMin = leftTime_DisplayLeftTime % 60;
			// Subtracting the remainder before dividing has no effect with integer division; the
			// quotient is the same.
			leftTime_DisplayLeftTime = (leftTime_DisplayLeftTime - _leftMin) / 60;	
			_leftHour= leftTime_DisplayLeftTime % 24;
			leftTime_DisplayLeftTime = (leftTime_DisplayLeftTime - _leftHour) / 24;
			
			lblMysteryBoxLeftTime.text = string.Format(TextDatas.LABEL_MYSTERYBOX_PACKAGE_LEFTTIME, leftTime_DisplayLeftTime, _leftHour, _leftMin, _leftSecond);
		}
		else
		{
			lblMysteryBoxLeftTime.text = TextDatas.LABEL_MYSTERYBOX_PACKAGE_LEFTTIME_END;
		}
	}
	
	/// <summary>
	/// Shows, hides and places the left buttons, works out the "possible" count badges, and sets
	/// the sale markers. Slots go to buttons in order, so the etc button takes the first free slot:
	/// with both the event and artifact buttons it goes to (-127,-210); with neither it goes to
	/// (-127,-30).
	/// </summary>
	public void RefreshLeftShopState()
	{
		int _usableButtonIndex = 0;
		
		if(GAME_DATA.c_EventDatas != null && GAME_DATA.c_EventDatas.ContainsKey("EVT_EVENT_PACKAGE"))
		{
			btnOpenEventPackage.gameObject.SetActive(true);
			btnOpenEventPackage.enabled = true;
			if (usableButtonPositions != null && usableButtonPositions.Length > _usableButtonIndex) btnOpenEventPackage.transform.localPosition = usableButtonPositions[_usableButtonIndex];
			_usableButtonIndex++;
			
			int leftTime = 0;
			if (GAME_DATA.c_EventDatas["EVT_EVENT_PACKAGE"] != null && GAME_DATA.c_EventDatas["EVT_EVENT_PACKAGE"].ContainsKey("REMAINTIME"))
			{
				// If REMAINTIME is missing or cannot be parsed, leftTime stays 0 and the label is
				// cleared.
				int.TryParse(GAME_DATA.c_EventDatas["EVT_EVENT_PACKAGE"]["REMAINTIME"], out leftTime);
			}
			
			if(leftTime > 0)
			{
				TimeSpan dtTimeSpanObject = DateTime.Now - GAME_DATA.eventPackageLeftDate;
				leftTime = leftTime - (int)dtTimeSpanObject.TotalSeconds;
				
				// Remaining seconds are turned into whole minutes, then days and hours; leftover
				// minutes are dropped. 93600 seconds is 1560 minutes, which is 26 hours, so the
				// short label receives 1 day and 2 hours.
				if(leftTime > 0)
				{	
					leftTime = leftTime / 60;
					int leftMinute = leftTime % 60;
					leftTime = (leftTime - leftMinute) / 60;	
					int leftHour = leftTime % 24;
					leftTime = (leftTime - leftHour) / 24;

					lblEventPackageLeftTime.text = string.Format(TextDatas.LABEL_EVENT_PACKAGE_LEFTTIME_SHORT, leftTime, leftHour);
				}
				else
				{
					lblEventPackageLeftTime.text = TextDatas.LABEL_EVENT_PACKAGE_LEFTTIME_END;	
				}
			}
			else
			{ 
				lblEventPackageLeftTime.text = string.Empty; 
			}
		}
		else
		{
			btnOpenEventPackage.gameObject.SetActive(false);
			btnOpenEventPackage.enabled = false;
		}
        
        if (ShopDatas.GetInstance().GetArtifactPackList() != null && ShopDatas.GetInstance().GetArtifactPackList().Count > 0)
        {
            btnOpenArtifact.gameObject.SetActive(true);
            btnOpenArtifact.enabled = true;
            if (usableButtonPositions != null && usableButtonPositions.Length > _usableButtonIndex) btnOpenArtifact.transform.localPosition = usableButtonPositions[_usableButtonIndex];
			_usableButtonIndex++;
        }
		else
		{
            btnOpenArtifact.enabled = false;
            btnOpenArtifact.gameObject.SetActive(false);
        }
		
        if (usableButtonPositions != null && usableButtonPositions.Length > _usableButtonIndex) btnOpenEtc.transform.localPosition = usableButtonPositions[_usableButtonIndex];

        // + 99
        List<ShopItemData> charPackList = ShopDatas.GetInstance().GetCharPackList();
        // Counts how many character packs the current gold can buy using a greedy pass over the
        // list after it is sorted in place with Util.SortByRubyPrice. Each affordable pack with a
        // positive gold cost takes as many copies as fit, and the rest carries on. With 1000 gold
        // and costs of 300 then 100 in sorted order: 3 of the first leave 100, then 1 of the
        // second, for a total of 4.
        if (PlayerInfo.GetInstance().gold > 0 && charPackList != null && 0 < charPackList.Count)
        {
            charPackList.Sort(Util.SortByRubyPrice);

            int tmpCurrentGold = (int)PlayerInfo.GetInstance().gold;
            int charPossibleCount = 0;
            int totalPossibleCount = 0;
            foreach (ShopItemData cPack in charPackList)
            {
                if (cPack != null && 0 < cPack.cost_gold && tmpCurrentGold >= cPack.cost_gold)
                {
                    charPossibleCount = Mathf.FloorToInt(tmpCurrentGold / cPack.cost_gold);
                    totalPossibleCount += charPossibleCount;
                    tmpCurrentGold = tmpCurrentGold - (charPossibleCount * cPack.cost_gold);
                }
            }

            // Totals above 99 show "+99"; a total of zero hides the badge.
            if (99 < totalPossibleCount)
            {
                goCharCardPossibleContainer.SetActive(true);
                lblCharCardPossibleCount.text = "+99";
            }
            else if(0 < totalPossibleCount)
            {
                goCharCardPossibleContainer.SetActive(true);
                lblCharCardPossibleCount.text = totalPossibleCount.ToString();
            }
            else
            {
                goCharCardPossibleContainer.SetActive(false);    
            }
        }
        else
        {
			goCharCardPossibleContainer.SetActive(false);
        }

        // + 99
        List<ShopItemData> artifactPackList = ShopDatas.GetInstance().GetArtifactPackList();
        // Same greedy count as for character packs, over the artifact pack list.
        if (PlayerInfo.GetInstance().gold > 0 && artifactPackList != null && 0 < artifactPackList.Count && 
            ShopDatas.GetInstance().GetArtifactPackList() != null && 0 < ShopDatas.GetInstance().GetArtifactPackList().Count)
        {
            artifactPackList.Sort(Util.SortByRubyPrice);

            int tmpCurrentGold = (int)PlayerInfo.GetInstance().gold;
            int artifactPossibleCount = 0;
            int totalArtifactPossibleCount = 0;
            foreach (ShopItemData artifactPack in artifactPackList)
            {
                if (artifactPack != null && 0 < artifactPack.cost_gold && tmpCurrentGold >= artifactPack.cost_gold)
                {
                    artifactPossibleCount = Mathf.FloorToInt(tmpCurrentGold / artifactPack.cost_gold);
                    totalArtifactPossibleCount += artifactPossibleCount;
                    tmpCurrentGold = tmpCurrentGold - (artifactPossibleCount * artifactPack.cost_gold);
                }
            }

            if (99 < totalArtifactPossibleCount)
            {
                goArtifactPossibleContainer.SetActive(true);
                lblArtifactPossibleCount.text = "+99";
            }
            else if(0 < totalArtifactPossibleCount)
            {
                goArtifactPossibleContainer.SetActive(true);
                lblArtifactPossibleCount.text = totalArtifactPossibleCount.ToString();
            }
            else
            {
                goArtifactPossibleContainer.SetActive(false);
            }
        }
        else
        {
            goArtifactPossibleContainer.SetActive(false);
        }

		// + 99
		List<ShopItemData> petPackList = ShopDatas.GetInstance().GetPetItemList();
		// Same greedy count again, over the pet item list.
		if (PlayerInfo.GetInstance().gold > 0 && petPackList != null && 0 < petPackList.Count)
		{
			petPackList.Sort(Util.SortByRubyPrice);

			int tmpCurrentGold = (int)PlayerInfo.GetInstance().gold;
			int petPossibleCount = 0;
			int totalPossiblePetCount = 0;
			foreach (ShopItemData petPack in petPackList)
			{
				if (petPack != null && petPack.cost_gold > 0 && tmpCurrentGold >= petPack.cost_gold)
				{
					petPossibleCount = Mathf.FloorToInt(tmpCurrentGold / petPack.cost_gold);
					totalPossiblePetCount = totalPossiblePetCount + petPossibleCount;
					tmpCurrentGold = tmpCurrentGold - (petPossibleCount * petPack.cost_gold);
				}
			}
			
			if(99 < totalPossiblePetCount)
			{
				goPetPossibleContainer.SetActive(true);
				lblPetPossibleCount.text = "+99";
			}
			else if(0 < totalPossiblePetCount)
			{ 
				goPetPossibleContainer.SetActive(true);
				lblPetPossibleCount.text = totalPossiblePetCount.ToString();
			}
			else
			{
				goPetPossibleContainer.SetActive(false);  
			}
		}
		else
		{
			goPetPossibleContainer.SetActive(false);
		}

		// The mystery box button is shown only when the event package button is hidden and mystery
		// box time remains, so the two never show together.
		if (!btnOpenEventPackage.gameObject.activeSelf && IsRemainTimeMysteryBox())
		{
			btnOpenMysteryBox.gameObject.SetActive(true);
			btnOpenMysteryBox.enabled = true;
			
			DisplayMysteryBoxLeftTime();
		}
		else
		{
			btnOpenMysteryBox.gameObject.SetActive(false);
			btnOpenMysteryBox.enabled = false;
		}
		
		// Each sale marker follows its own ShopDatas flag on every refresh.
		goSaleCharacter.SetActive(ShopDatas.GetInstance().IsSaleCharacterPack());
		goSalePet.SetActive(ShopDatas.GetInstance().IsSalePetPack());
		goSaleVehicle.SetActive(ShopDatas.GetInstance().IsSaleVehicle());
        goSaleArtifact.SetActive(ShopDatas.GetInstance().IsSaleArtifactPack());
    }
	
	/// <summary>
	/// Opens the shared large shop popup on the character card content, creating it on first use.
	/// </summary>
	void OnClickOpenCharCard(GameObject go)
	{
		if(UIManager.GetInstance().popupShopItem == null)
		{
			GameObject obj = UIManager.GetInstance().AttatchPopupToMenuCamera("popup_shopItemLarge", new Vector3(0,0,474.1158f));
			UIManager.GetInstance().popupShopItem = obj.GetComponent<UIPopupShopItem>();
            SceneManager.GetInstance().ChangeAtlasByLanuage(obj);
		}
		UIManager.GetInstance().popupShopItem.Open("SHOPCARD");
	}

	void OnClickOpenSummonPet(GameObject go)
	{
		if(UIManager.GetInstance().popupShopItem == null)
		{
			GameObject obj = UIManager.GetInstance().AttatchPopupToMenuCamera("popup_shopItemLarge", new Vector3(0,0,474.1158f));
			UIManager.GetInstance().popupShopItem = obj.GetComponent<UIPopupShopItem>();
            SceneManager.GetInstance().ChangeAtlasByLanuage(obj);
		}
		UIManager.GetInstance().popupShopItem.Open("SHOPPET");
	}

	/// <summary>
	/// Hands off to the gold shop in UISystemPopup instead of opening a popup from this class.
	/// </summary>
	void OnClickOpenEtc(GameObject go)
	{
		UISystemPopup.GetInstance().OnGoGoldShop();
	}

	void OnClickOpenRidingPet(GameObject go)
	{
		if(UIManager.GetInstance().popupChangeVehicle == null)
		{
			GameObject obj = UIManager.GetInstance().AttatchPopupToMenuCamera("popup_changeVehicle", new Vector3(0,0,800f));
			UIManager.GetInstance().popupChangeVehicle = obj.GetComponent<UIPopupChangeVehicle>();
            SceneManager.GetInstance().ChangeAtlasByLanuage(obj);
		}
		UIManager.GetInstance().popupChangeVehicle.Open();
	}

	/// <summary>
	/// Checks the same event key again, so a click after the event data loses that entry does
	/// nothing.
	/// </summary>
	void OnClickOpenEventPackage(GameObject go)
	{
		if(GAME_DATA.c_EventDatas != null && GAME_DATA.c_EventDatas.ContainsKey("EVT_EVENT_PACKAGE"))
		{	
			if(UIManager.GetInstance().popupEventPackage == null)
			{
				GameObject obj = UIManager.GetInstance().AttatchPopupToMenuCamera("popup_eventPackage", new Vector3(0,0,778.0305f));
				UIManager.GetInstance().popupEventPackage = obj.GetComponent<UIPopupEventPackage>();
                SceneManager.GetInstance().ChangeAtlasByLanuage(obj);
			}
			UIManager.GetInstance().popupEventPackage.Open();
		}
	}

    /// <summary>
    /// Does nothing unless the artifact pack list has at least one entry.
    /// </summary>
    void OnClickOpenArtifact(GameObject go)
    {
        if (ShopDatas.GetInstance().GetArtifactPackList() != null && 0 < ShopDatas.GetInstance().GetArtifactPackList().Count)
        {
            if (UIManager.GetInstance().popupShopItem == null)
            {
                GameObject obj = UIManager.GetInstance().AttatchPopupToMenuCamera("popup_shopItemLarge", new Vector3(0, 0, 474.1158f));
                UIManager.GetInstance().popupShopItem = obj.GetComponent<UIPopupShopItem>();
                SceneManager.GetInstance().ChangeAtlasByLanuage(obj);
            }
            UIManager.GetInstance().popupShopItem.Open("SHOPARTIFACT");
        }
    }
	
	/// <summary>
	/// Opens the mystery box popup on its notice view, creating it on first use.
	/// </summary>
	void OnClickOpenMysteryBox(GameObject go)
	{
		if(UIManager.GetInstance().popupMysteryBoxPack == null)
		{
			GameObject obj = UIManager.GetInstance().AttatchPopupToMenuCamera("popup_mysteryBox", new Vector3(0, 0, 474f));
			UIManager.GetInstance().popupMysteryBoxPack = obj.GetComponent<UIPopupMysteryBox>();
            SceneManager.GetInstance().ChangeAtlasByLanuage(obj);
		}
		UIManager.GetInstance().popupMysteryBoxPack.OpenMysteryBoxNotice();
	}
}

/// <summary>
/// Holds only inspector-assigned references and two integers and has no behaviour of its own; other
/// code reads and fills its labels and button.
/// </summary>
public class UISystemPopupShopBtn : MonoBehaviour {
	
	public int index;
	public int type;
	public UIButton btn;
	public UISprite panel;
	public UILabel lblNum;
	public UILabel lblPrice;
	public UILabel lblInfo;

}

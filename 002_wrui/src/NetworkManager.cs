using UnityEngine;
using lormevex;

/// <summary>
/// The play scene's link to the game server. Once the scene is loaded it takes LormevexServer's
/// callbacks and runs the server check; a normal check goes on to AUTH, which LormevexServer
/// chains into INIT. The screens' requests go through it to LormevexServer; after each reply it
/// refreshes the open screens, and a server error is shown in the system popup with its text (whose
/// OK, for an unstable connection, sends the kept requests again).
/// </summary>
public class NetworkManager : MonoBehaviour
{
	// The server check's kind for a server that is open (any other kind is a maintenance notice).
	public const int SERVER_NORMAL = 0;

	private static NetworkManager instance;

	// The ruby product last sent to LINE's payment, whose new balance is asked for once it is paid.
	private string lastBuyGoldItemId = string.Empty;

	public static NetworkManager GetInstance()
	{
		return instance;
	}

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		LormevexServer server = LormevexServer.instance;
		server.onServerCheck += OnServerCheck;
		server.onServerState += OnServerStatus;
		server.onServerReqComplete += OnServerReqComplete;
		server.onServerReqError += OnServerReqError;
		server.linePurchaseCallback += OnLinePurchase;
		server.serverCheck();
	}

	void OnDestroy()
	{
		LormevexServer server = LormevexServer.instance;
		server.onServerCheck -= OnServerCheck;
		server.onServerState -= OnServerStatus;
		server.onServerReqComplete -= OnServerReqComplete;
		server.onServerReqError -= OnServerReqError;
		server.linePurchaseCallback -= OnLinePurchase;
	}

	private void OnServerCheck(int kind, string msg)
	{
		if(kind != SERVER_NORMAL)
		{
			Debug.Log("NetworkManager server notice: " + msg);
			return;
		}
		LormevexServer.instance.ProcessGetAuth();
	}

	public void OnServerStatus(string msg)
	{
		Debug.Log("NetworkManager " + msg);
	}

	private void OnServerReqComplete(string cmd)
	{
		Debug.Log("NetworkManager " + cmd + " complete");

		// A scene without the UI (no UIManager) has no screens to refresh.
		if (UIManager.GetInstance() != null)
		{
			UIManager.GetInstance().RefreshAllInformations(false);

			// What INIT brought for the player to see: the class rank-up first; its close
			// (CheckInitAfterPopup) brings the notices and the action popup.
			if (cmd == "INIT")
			{
				if (string.IsNullOrEmpty(GAME_DATA.wrClassUpPopup))
				{
					CheckInitAfterPopup();
				}
				else
				{
					UIManager.GetInstance().PopupChampRankUp().Open(GAME_DATA.wrClassUpPopup);
				}
			}

			// The evolution bought in the evolution popup is revealed there.
			if (cmd == "BUYEVOLUTION" && UIManager.GetInstance().popupChangeVehicle != null && UIManager.GetInstance().popupEvolution.gameObject.activeSelf)
			{
				UIManager.GetInstance().popupEvolution.OpenPopupEvolution();
			}

			// The combine sent from the change-pet popup shows the pet's detail at its new level.
			if (cmd == "PETLEVELUP" && UIManager.GetInstance().popupChangePet != null && UIManager.GetInstance().popupChangePet.panelCombineInfo.gameObject.activeInHierarchy)
			{
				UIManager.GetInstance().popupChangePet.ShowCombineLevelUp();
			}

			// The ability changed or levelled up in the pet popup's change panel shows there again.
			if ((cmd == "PETABILITYCHANGE" || cmd == "PETABILITYLEVELUP") && UIManager.GetInstance().popupPet != null && UIManager.GetInstance().popupPet.popupPetDetailAbility.petChangeAbility.gameObject.activeInHierarchy)
			{
				UIManager.GetInstance().popupPet.popupPetDetailAbility.RefreshNewAbility(cmd == "PETABILITYLEVELUP");
			}
		}
	}

	private void OnServerReqError(string cmd, string msg, int errCode, int errLv)
	{
		Debug.Log("NetworkManager " + cmd + " error " + errCode + ": " + msg);

		if (UISystemPopup.GetInstance() != null)
		{
			// An unstable connection: OK sends the kept requests again, at once or five seconds later.
			UISystemPopup.ExcuteAfterClose afterClose = null;
			if (errLv == ErrMsg.TYPE_RETRY)
			{
				afterClose = DoSavedRequest;
			}
			else if (errLv == ErrMsg.TYPE_RETRYAFTER5SEC)
			{
				afterClose = () => Invoke("DoSavedRequest", 5f);
			}
			UISystemPopup.OpenPopup(string.Empty, msg, "ok", afterClose);
		}
	}

	private void DoSavedRequest()
	{
		LormevexServer.instance.DoSavedRequest();
	}

	public bool IsOfflineMode()
	{
		return LineManager.instance.offlineMode;
	}

	/// <summary>
	/// The player plays as a LINE guest.
	/// </summary>
	public static bool isGuest
	{
		get { return LineManager.instance.isGuest(); }
	}

	// The screens name the currencies as the player sees them: their "GOLD" is the server's MONEY
	// and their "RUBY" the server's GOLD.
	private static string ServerCurrency(string currency)
	{
		switch (currency)
		{
		case "GOLD":
			return "MONEY";
		case "RUBY":
			return "GOLD";
		default:
			return currency;
		}
	}

	/// <summary>
	/// Buys the character card pack at its price in the currency the screen names.
	/// </summary>
	public void SendBuyCharacterPack(string packId, string currency)
	{
		ProductInfo info = Shop.productDic[PRODUCT_TYPE.CHAR][packId];
		LormevexServer.instance.sendBuyProduct(packId, PRODUCT_TYPE.CHAR, ServerCurrency(currency) + ":" + info.cost);
	}

	public void SendBuyArtifact(string packId)
	{
		LormevexServer.instance.sendBuyProduct(packId, PRODUCT_TYPE.RELIC_BOX, Shop.productDic[PRODUCT_TYPE.RELIC_BOX][packId].price);
	}

	/// <summary>
	/// The request names the package; its price (gold) is for the server to charge.
	/// </summary>
	public void SendBuyEventPackage(string packageCode, int gold)
	{
		LormevexServer.instance.sendEventPackage(packageCode);
	}

	public void SendGetAchievementReward(string achievementCategory)
	{
		LormevexServer.instance.requestAchievementData(achievementCategory);
	}

	public void SendExpansionSlot(string slotType, string price, string step)
	{
		LormevexServer.instance.sendExpansionSlot(slotType, price, step);
	}

	/// <summary>
	/// Starts a run with the character card, ride and pets of those indexes and the items bought for
	/// it.
	/// </summary>
	public void SendStartGame(string charIndex, string vehicle, string petSky, string petLand, string petSupport, string buyItemList)
	{
		LormevexServer.instance.sendStart(charIndex, vehicle, petSky, petLand, petSupport, buyItemList, string.Empty);
	}

	/// <summary>
	/// Buys the product at its price: a pet pack (PET) or a ride's evolution (RIDE_EV). Before an
	/// evolution the evolution popup keeps the ride's skill points, so that its reveal after the
	/// reply shows the points gained.
	/// </summary>
	public void SendBuyProduct(string productId, PRODUCT_TYPE type)
	{
		if (type == PRODUCT_TYPE.RIDE_EV)
		{
			UIManager.GetInstance().popupEvolution.SetLastSkillPoint(PlayerInfo.GetInstance().GetVehicleSp(productId));
		}
		LormevexServer.instance.sendBuyProduct(productId, type, Shop.productDic[type][productId].price);
	}

	public void SendSkillUp(string vehicleCode, int skillNum, string price)
	{
		LormevexServer.instance.requestSkillUp(vehicleCode, skillNum, price);
	}

	public void SendPetEvolution(string petIndex)
	{
		LormevexServer.instance.sendPetEvolution(petIndex);
	}

	/// <summary>
	/// Combines the material pets (their indexes separated by commas) into the main pet.
	/// </summary>
	public void SendPetLevelUp(string mainPetIndex, string materialPetIndexList)
	{
		LormevexServer.instance.sendPetLevelUp(mainPetIndex, materialPetIndexList);
	}

	public void SendPetAbilityChange(string petIndex, int abilityIdx)
	{
		LormevexServer.instance.sendPetAbilityChange(petIndex, abilityIdx);
	}

	public void SendPetAbilityLevelUp(string petIndex, int abilityIdx)
	{
		LormevexServer.instance.sendPetAbilityLevelUp(petIndex, abilityIdx);
	}

	public void SendVehicleLevelUp()
	{
		LormevexServer.instance.sendRideLevelUp(PlayerInfo.GetInstance().vehicle);
	}

	/// <summary>
	/// Rubies are bought with real money, through LINE's payment; once it is paid the server is asked
	/// for the new balance (OnLinePurchase).
	/// </summary>
	public void SendBuyGoldNow(string productId)
	{
		lastBuyGoldItemId = productId;
		LormevexServer.instance.buyItemByID(productId);
	}

	private void OnLinePurchase(bool isSucess)
	{
		if (isSucess)
		{
			LormevexServer.instance.refreshGold(lastBuyGoldItemId);
		}
	}

	/// <summary>
	/// Buys the gold (the server's MONEY) product of that index with its price in rubies.
	/// </summary>
	public void SendBuyMoneyNow(int productIndex)
	{
		foreach (ProductInfo info in Shop.productDic[PRODUCT_TYPE.MONEY].Values)
		{
			if (info.index == productIndex)
			{
				LormevexServer.instance.sendBuyProduct(info.id, PRODUCT_TYPE.MONEY, info.price, info.option);
			}
		}
	}

	/// <summary>
	/// Buys the shoes (the server's LIFE) product of that index with its price.
	/// </summary>
	public void SendBuyShoesNow(int productIndex)
	{
		foreach (ProductInfo info in Shop.productDic[PRODUCT_TYPE.LIFE].Values)
		{
			if (info.index == productIndex)
			{
				LormevexServer.instance.sendBuyProduct(info.id, PRODUCT_TYPE.LIFE, info.price, info.option);
			}
		}
	}

	// A promotion's pet, ride or ride evolution: the request names the product; its price (the
	// promotion's) is for the server to charge.
	public void SendBuyIPetNow(string productId)
	{
		LormevexServer.instance.sendBuyProduct(productId, PRODUCT_TYPE.PET);
	}

	public void SendBuyVehicleForPromotion(string productId)
	{
		LormevexServer.instance.sendBuyProduct(productId, PRODUCT_TYPE.RIDE);
	}

	public void SendEvolutionForPromotion(string productId)
	{
		LormevexServer.instance.sendBuyProduct(productId, PRODUCT_TYPE.RIDE_EV);
	}

	public void GoReview()
	{
		LormevexServer.instance.goReview();
	}

	/// <summary>
	/// Called when the class rank-up popup that INIT brought has closed (or after an INIT with
	/// none): its message has been shown, so it is dropped (an INIT that sends none keeps the old
	/// one), and the queued notices follow.
	/// </summary>
	public void CheckInitAfterPopup()
	{
		GAME_DATA.wrClassUpPopup = string.Empty;
		ShowNotifyPopup();
	}

	/// <summary>
	/// Shows the front notice of the queue and takes it off, the next one coming when it closes: one
	/// with an image in the image notice, one without in the system popup. Then the action popup, once:
	/// its contents in the system popup, whose OK opens the popup its action names.
	/// </summary>
	private void ShowNotifyPopup()
	{
		if (GAME_DATA.notifyMsgList.Count > 0)
		{
			P_PopupData notice = GAME_DATA.notifyMsgList[0];
			GAME_DATA.notifyMsgList.RemoveAt(0);
			if (string.IsNullOrEmpty(notice.image))
			{
				UISystemPopup.OpenPopup(notice.title, notice.text, "ok", ShowNotifyPopup);
			}
			else
			{
				UIPopupImageNotice imageNotice = UIManager.GetInstance().PopupImageNotice();
				imageNotice.OnCloseEvent = () => { imageNotice.OnCloseEvent = null; ShowNotifyPopup(); };
				imageNotice.Open(new PopupData { imgPopupData = notice });
			}
			return;
		}

		P_ActionPopup actionPopup = GAME_DATA.actionPopup;
		if (actionPopup != null)
		{
			GAME_DATA.actionPopup = null;
			UISystemPopup.OpenPopup(string.Empty, actionPopup.contents, "ok",
				() => Main.GetInstance().SetActionPopup(actionPopup.action, actionPopup.eventId, actionPopup.eventVal.ToString(), actionPopup.options));
		}
	}
}

using System.Collections.Generic;
using UnityEngine;
using lormevex;

/// <summary>
/// The play scene's UI root. Popups are made from their prefabs under the menu camera on first use
/// (AttatchPopupToMenuCamera) and kept in the popup fields; the open ones are registered here so
/// that CloseAllPopups can close them. It routes between the main menu and the shop and refreshes
/// the shop's screens after the server's replies.
/// </summary>
public class UIManager : MonoBehaviour
{
	public Camera menuCamera;
	public GameObject mainMenu;
	public UIShopPanel shopPanel;
	public UIShopCharInfo shopCharInfo;

	public UIPopupChangePet popupChangePet;
	public UIPopupChangeCharcater popupChangeChartacter;
	public UIPopupChangeVehicle popupChangeVehicle;
	public UIPopupChangeArtifact popupChangeArtifact;
	public UIPopupShopItem popupShopItem;
	public UIPopupEventPackage popupEventPackage;
	public UIPopupMysteryBox popupMysteryBoxPack;
	public UIVehicleLevelUp popupVehicle;
	public UIPopupStageSetting popupStageSetting;
	public UIPopupNotice popupNotice;
	public UIPopupBase popupAchievement;
	public UIAchivementInfo achievementInfo;
	public UIPopupExtendSlot popupExtendSlot;
	public UIBuffIconManager uiBuffIconManager;
	public UIPopupEventInfo popupEventInfo;
	public UIPopupResult popupResult;
	public UIPopupPet popupPet;
	public UIPopupShopItemSmall popupShopPanel;
	public UIPetSelectPanelInMain petSelectPanel;
	public UIChampRankUp popupChampRankUp;
	public UIPopupImageNotice popupImageNotice;

	List<UIPopupBase> openPopups = new List<UIPopupBase>();

	static UIManager instance;

	public static UIManager GetInstance()
	{
		return instance;
	}

	void Awake()
	{
		instance = this;
	}

	public static string GetCommaScore(int score)
	{
		return score.ToString("#,##0", System.Globalization.CultureInfo.InvariantCulture);
	}

	public static string GetCommaScore(long score)
	{
		return score.ToString("#,##0", System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Makes the popup from its prefab, puts it under the menu camera at the given position and
	/// returns it.
	/// </summary>
	public GameObject AttatchPopupToMenuCamera(string prefabName, Vector3 pos)
	{
		GameObject go = Instantiate(Resources.Load(prefabName)) as GameObject;
		go.transform.parent = menuCamera.transform;
		go.transform.localPosition = pos;
		return go;
	}

	/// <summary>
	/// The evolution popup is the vehicle popup's (UIShopPanel reaches it as
	/// popupChangeVehicle.popupEvolution); the vehicle popup is made on first use as at the other call
	/// sites.
	/// </summary>
	public UIPopupEvolution popupEvolution
	{
		get
		{
			return PopupChangeVehicle().popupEvolution;
		}
	}

	/// <summary>
	/// These popups are made on first use, as at the other call sites.
	/// </summary>
	public UIPopupPet PopupPet()
	{
		if (popupPet == null)
		{
			popupPet = AttatchPopup<UIPopupPet>("popup_pet");
		}
		return popupPet;
	}

	public UIPopupChangePet PopupChangePet()
	{
		if (popupChangePet == null)
		{
			popupChangePet = AttatchPopup<UIPopupChangePet>("popup_changePet");
		}
		return popupChangePet;
	}

	public UIVehicleLevelUp PopupVehicle()
	{
		if (popupVehicle == null)
		{
			popupVehicle = AttatchPopup<UIVehicleLevelUp>("popup_vehicleLevelUp");
		}
		return popupVehicle;
	}

	public UIPopupStageSetting PopupStageSetting()
	{
		if (popupStageSetting == null)
		{
			popupStageSetting = AttatchPopup<UIPopupStageSetting>("popup_stageSetting");
		}
		return popupStageSetting;
	}

	public UIPopupChangeCharcater PopupChangeChar()
	{
		if (popupChangeChartacter == null)
		{
			popupChangeChartacter = AttatchPopup<UIPopupChangeCharcater>("popup_changeCharacter", 474.1158f);
		}
		return popupChangeChartacter;
	}

	public UIPopupChangeVehicle PopupChangeVehicle()
	{
		if (popupChangeVehicle == null)
		{
			popupChangeVehicle = AttatchPopup<UIPopupChangeVehicle>("popup_changeVehicle", 800f);
		}
		return popupChangeVehicle;
	}

	public UIPopupChangeArtifact PopupChangeArtifact()
	{
		if (popupChangeArtifact == null)
		{
			popupChangeArtifact = AttatchPopup<UIPopupChangeArtifact>("popup_changeArtifact", 474.1158f);
		}
		return popupChangeArtifact;
	}

	public UIPopupNotice PopupNotice()
	{
		if (popupNotice == null)
		{
			popupNotice = AttatchPopup<UIPopupNotice>("popup_notice");
		}
		return popupNotice;
	}

	public UIChampRankUp PopupChampRankUp()
	{
		if (popupChampRankUp == null)
		{
			popupChampRankUp = AttatchPopup<UIChampRankUp>("popup_champRankUp");
		}
		return popupChampRankUp;
	}

	public UIPopupImageNotice PopupImageNotice()
	{
		if (popupImageNotice == null)
		{
			popupImageNotice = AttatchPopup<UIPopupImageNotice>("popup_imageNotice");
		}
		return popupImageNotice;
	}

	T AttatchPopup<T>(string prefabName, float z = 474f) where T : Component
	{
		GameObject go = AttatchPopupToMenuCamera(prefabName, new Vector3(0, 0, z));
		SceneManager.GetInstance().ChangeAtlasByLanuage(go);
		return go.GetComponent<T>();
	}

	public void AddOpenPopup(UIPopupBase popup)
	{
		if (!openPopups.Contains(popup))
		{
			openPopups.Add(popup);
		}
	}

	public void RemoveOpenPopup(UIPopupBase popup)
	{
		openPopups.Remove(popup);
	}

	public void CloseAllPopups()
	{
		foreach (UIPopupBase popup in openPopups.ToArray())
		{
			popup.Close();
		}
	}

	public void GoShopFromRanking(string openSubPanel)
	{
		mainMenu.SetActive(false);
		shopPanel.gameObject.SetActive(true);

		shopCharInfo.RefreshShopCharInfo();
		shopCharInfo.RefreshSellTypeIcon();
		shopPanel.OpenShop(openSubPanel);
	}

	/// <summary>
	/// Leaves the shop for the main menu. The main menu opens no sub-panel here, so both arguments
	/// go unread.
	/// </summary>
	public void GoRankingFromShop(string openSubPanel, string openOption)
	{
		shopPanel.gameObject.SetActive(false);
		mainMenu.SetActive(true);
	}

	/// <summary>
	/// The player's character and ride are shown by the shop's character panel; refreshPreview
	/// redraws it with the main menu's slots of the pets chosen for runs.
	/// </summary>
	public void RefreshMainMenu(bool refreshPreview)
	{
		if (refreshPreview)
		{
			shopCharInfo.RefreshShopCharInfo();
			petSelectPanel.RefreshPetButtons();
		}
	}

	/// <summary>
	/// Refreshes the shop's screens (counters, lists, badges, the player's character) while the shop
	/// is shown, the achievements and the slot expansion popup while they are shown, the pet popup's
	/// pets while it is open, and the main menu when asked.
	/// </summary>
	public void RefreshAllInformations(bool refreshMainMenu)
	{
		if (shopPanel.gameObject.activeSelf)
		{
			shopPanel.RefreshMyMoneyAndGold();
			shopPanel.RefreshShoesNum();
			shopPanel.RefreshItemList();
			shopPanel.RefreshLeftShopState();
			shopCharInfo.RefreshShopCharInfo();
			shopCharInfo.RefreshSellTypeIcon();
		}

		if (achievementInfo != null && achievementInfo.gameObject.activeInHierarchy)
		{
			achievementInfo.OpenPanel();
		}

		if (popupExtendSlot != null && popupExtendSlot.gameObject.activeSelf)
		{
			popupExtendSlot.RefreshData();
		}

		if (popupChangePet != null && popupChangePet.gameObject.activeSelf)
		{
			popupChangePet.RefreshMyPets();
		}

		RefreshMainMenu(refreshMainMenu);
	}

	/// <summary>
	/// The server's try offer (GAME_DATA.tryCode with its two texts) is shown a little while after
	/// the shop opens, when there is one.
	/// </summary>
	public void CheckTryPopupLittleWhile()
	{
		if (!string.IsNullOrEmpty(GAME_DATA.tryCode))
		{
			Invoke("OpenTryPopup", 1f);
		}
	}

	void OpenTryPopup()
	{
		UISystemPopup.OpenPopup(GAME_DATA.tryTopString, GAME_DATA.tryButtomString, "ok");
	}

	/// <summary>
	/// Money has no offline gap in GAME_DATA (only life has one), so this is the player's money.
	/// </summary>
	public int GetMoneyWithOfflineGab()
	{
		return (int)PlayerInfo.GetInstance().money;
	}

	/// <summary>
	/// The background of an artifact socket ("RUNE", "ACC"): by the artifact's grade, or the empty
	/// socket's when there is no artifact.
	/// </summary>
	public string GetArtifactBGSpriteName(string socketType, ArtifactData artifact)
	{
		if (artifact == null || string.IsNullOrEmpty(artifact.grade))
		{
			return string.Format("bg_artifact_{0}_empty", socketType.ToLower());
		}
		return string.Format("bg_artifact_{0}_{1}", socketType.ToLower(), artifact.grade.ToLower());
	}

	public void OpenPopupShopGold()
	{
		UISystemPopup.OpenPopupShopGold();
	}

	/// <summary>
	/// The buff was used: its icon shows what is left of it (the runner's unused ignore-tornado
	/// charges) and plays its using animation.
	/// </summary>
	public void UpdateBuffIcons(BUFF_TYPE buffType)
	{
		switch (buffType)
		{
			case BUFF_TYPE.IGNORE_TORNADO:
				Player player = Main.GetInstance().player;
				uiBuffIconManager.AddData(buffType, player.maxIgnoreTornadoCount - player.curIgnoreTornadoCount);
				break;
		}
		uiBuffIconManager.SetUsingAnimation(buffType);
	}

	/// <summary>
	/// The class (rank) icons' sprites are named after the class they show.
	/// </summary>
	public string GetChampRankIconName(string rank)
	{
		return rank;
	}

	/// <summary>
	/// Would open the best-runner popup; neither that popup nor its list request
	/// (ToS_WRBESTRUNNERLIST) is in the tree, so there is nothing to open.
	/// </summary>
	public void OpenBestRunnerPopup()
	{
	}
}

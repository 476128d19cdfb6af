using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The play scene's UI as the engine's scene would hold it: the UI root (UIManager) with the main
/// menu and its pet slots, the shop screen with its item list and the player's character panel, the
/// run's result, the system popup with its shop buttons, the run's buff icons, and the scene's
/// managers. Made once per test run, as the game's singletons live for the whole process; the popups
/// the game makes itself come from their prefabs.
/// </summary>
public static class Ui
{
	static UIManager manager;

	public static UIManager Scene()
	{
		if (manager != null) return manager;

		new GameObject("SceneManager").AddComponent<SceneManager>();
		new GameObject("LevelDatas").AddComponent<LevelDatas>();
		new GameObject("Main").AddComponent<Main>();
		new GameObject("PlaySettingManager").AddComponent<PlaySettingManager>();

		GameObject popup = new GameObject("UISystemPopup");
		popup.SetActive(false);
		popup.AddComponent<UISystemPopup>().shopBtns = Children<UISystemPopupShopBtn>(popup, "shopBtn", 4);
		popup.SetActive(true);

		GameObject root = new GameObject("UIRoot");
		root.SetActive(false);
		manager = root.AddComponent<UIManager>();
		manager.shopPanel = Child<UIShopPanel>(root, "shop");
		manager.shopPanel.shopItemPanels = Children<ShopItemPanel>(manager.shopPanel.gameObject, "item", 4);
		manager.shopCharInfo = CharInfo(manager.shopPanel.gameObject);
		manager.uiBuffIconManager = Child<UIBuffIconManager>(root, "buffIcons");
		manager.uiBuffIconManager.preUibuff = new GameObject("buffIcon").AddComponent<UIBuffIcon>();
		manager.popupResult = Child<UIPopupResult>(root, "result");
		manager.petSelectPanel = Child<UIPetSelectPanelInMain>(manager.mainMenu, "petSelect");
		manager.shopPanel.gameObject.SetActive(false);
		root.SetActive(true);

		Host.Frame();
		return manager;
	}

	static UIShopCharInfo CharInfo(GameObject parent)
	{
		UIShopCharInfo info = Child<UIShopCharInfo>(parent, "charInfo");
		info.charPreview = Child<CharacterPerview>(info.gameObject, "preview");
		info.particleDash = Child<FieldObject>(info.gameObject, "dash");
		info.particleDashPetSky = Child<FieldObject>(info.gameObject, "dashPetSky");
		info.particleDashPetLand = Child<FieldObject>(info.gameObject, "dashPetLand");
		info.particleDashLast = Child<FieldObject>(info.gameObject, "dashLast");
		info.particleShield = Child<FieldObject>(info.gameObject, "shield");
		info.displayPlayer = Child<Player>(info.gameObject, "player");
		info.displayVehicle = Child<Vehicle>(info.gameObject, "vehicle");
		info.displayPetLand = Child<PetLand>(info.gameObject, "petLand");
		info.displayPetSky = Child<PetSky>(info.gameObject, "petSky");
		return info;
	}

	public static T Child<T>(GameObject parent, string name) where T : Component
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go.AddComponent<T>();
	}

	public static T[] Children<T>(GameObject parent, string name, int count) where T : Component
	{
		T[] children = new T[count];
		for (int i = 0; i < count; i++) children[i] = Child<T>(parent, name + i);
		return children;
	}

	/// <summary>
	/// Signs in against a stand-in with the record changed by edit (see Chain), the UI back on the
	/// main menu with every popup hidden.
	/// </summary>
	public static Chain SignIn(Action<Newtonsoft.Json.Linq.JObject> edit)
	{
		if (manager == null)
		{
			Scene();
		}
		else
		{
			manager.GoRankingFromShop(string.Empty, string.Empty);
			UISystemPopup.GetInstance().Close();
			foreach (Component popup in new Component[] { manager.popupChangePet, manager.popupChangeChartacter, manager.popupChangeVehicle,
				manager.popupChangeArtifact, manager.popupShopItem, manager.popupEventPackage, manager.popupMysteryBoxPack, manager.popupAchievement, manager.popupExtendSlot, manager.popupNotice,
				manager.popupChampRankUp, manager.popupImageNotice, manager.popupPet, manager.popupVehicle })
			{
				if (popup != null) popup.gameObject.SetActive(false);
			}
		}
		return new Chain(edit);
	}

	/// <summary>Opens the shop as the main menu's shop button does, and runs a frame.</summary>
	public static UIShopPanel OpenShop(string subPanel = null)
	{
		Scene().GoShopFromRanking(subPanel);
		Host.Frame();
		return manager.shopPanel;
	}

	public static void Click(Component button)
	{
		button.gameObject.SendMessage("OnClick");
		Host.Frame();
	}

	/// <summary>Confirms the system popup that is showing.</summary>
	public static void Ok()
	{
		Assert.True(UISystemPopup.GetInstance().gameObject.activeSelf, "no system popup is showing");
		Click(UISystemPopup.GetInstance().btnOK);
	}
}

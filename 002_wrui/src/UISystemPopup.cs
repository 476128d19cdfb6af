using System.Collections.Generic;
using UnityEngine;
using lormevex;

/// <summary>
/// The system popup: a title and a text with OK (and Cancel for "ok_cancel"); OK closes it and then
/// runs the callback given to OpenPopup. Its shop page lists the server's ruby products (bought with
/// real money through LINE's payment) or gold products (bought with rubies), one per shop button.
/// </summary>
public class UISystemPopup : MonoBehaviour
{
	public delegate void ExcuteAfterClose();

	public enum PopupSecondBtnType
	{
		BtnType_Gold,
		BtnType_Money,
	}

	public UILabel lblTitle;
	public UILabel lblContent;
	public UIButton btnOK;
	public UIButton btnCancel;
	public GameObject goShop;
	public UISystemPopupShopBtn[] shopBtns;
	/// <summary>
	/// The popup's sprites and labels that take the language's atlas.
	/// </summary>
	public UISprite[] sprites;
	public UILabel[] labels;

	ExcuteAfterClose _afterClose;

	static UISystemPopup instance;

	public static UISystemPopup GetInstance()
	{
		return instance;
	}

	void Awake()
	{
		instance = this;

		UIEventListener.Get(btnOK.gameObject).onClick -= OnClickOK;
		UIEventListener.Get(btnOK.gameObject).onClick += OnClickOK;

		UIEventListener.Get(btnCancel.gameObject).onClick -= OnClickCancel;
		UIEventListener.Get(btnCancel.gameObject).onClick += OnClickCancel;

		foreach (UISystemPopupShopBtn shopBtn in shopBtns)
		{
			UIEventListener.Get(shopBtn.btn.gameObject).onClick -= OnClickShopBtn;
			UIEventListener.Get(shopBtn.btn.gameObject).onClick += OnClickShopBtn;
		}

		gameObject.SetActive(false);
	}

	public static void OpenPopup(string title, string content, string type, ExcuteAfterClose afterClose = null)
	{
		UISystemPopup popup = GetInstance();

		popup._afterClose = afterClose;
		popup.lblTitle.text = title;
		popup.lblContent.text = content;
		popup.btnCancel.gameObject.SetActive(type == "ok_cancel");
		popup.goShop.SetActive(false);
		popup.gameObject.SetActive(true);
	}

	/// <summary>
	/// The form with the popup's further settings. Its callers (the sale market) leave them at their
	/// defaults but for the second button's type (PopupSecondBtnType), the shop that their callback
	/// opens; the popup shows as the 4-argument form shows it.
	/// </summary>
	public static void OpenPopup(string title, string content, string type, ExcuteAfterClose afterClose, bool setting5, int secondBtnType, int setting7, int setting8, object setting9, object setting10, bool setting11, bool setting12)
	{
		OpenPopup(title, content, type, afterClose);
	}

	public static void OpenPopupShopGold()
	{
		GetInstance().OnGoGoldShop();
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}

	public void OnGoGoldShop()
	{
		OpenShop(PRODUCT_TYPE.GOLD);
	}

	public void OnGoMoneyShop()
	{
		OpenShop(PRODUCT_TYPE.MONEY);
	}

	/// <summary>
	/// Each shop button shows one product in the server's order: its amount, its price (cash for
	/// rubies, rubies for gold) and its text; spare buttons are hidden.
	/// </summary>
	void OpenShop(PRODUCT_TYPE type)
	{
		List<ProductInfo> products = new List<ProductInfo>();
		if (Shop.productDic.ContainsKey(type))
		{
			products.AddRange(Shop.productDic[type].Values);
		}

		_afterClose = null;
		lblTitle.text = string.Empty;
		lblContent.text = string.Empty;
		btnCancel.gameObject.SetActive(false);
		goShop.SetActive(true);

		for (int i = 0; i < shopBtns.Length; i++)
		{
			UISystemPopupShopBtn shopBtn = shopBtns[i];
			if (i < products.Count)
			{
				shopBtn.gameObject.SetActive(true);
				shopBtn.index = products[i].index;
				shopBtn.type = (int)type;
				shopBtn.lblNum.text = products[i].option;
				shopBtn.lblPrice.text = type == PRODUCT_TYPE.GOLD ? products[i].cash : UIManager.GetCommaScore(products[i].cost);
				shopBtn.lblInfo.text = products[i].text;
			}
			else
			{
				shopBtn.gameObject.SetActive(false);
			}
		}

		gameObject.SetActive(true);
	}

	void OnClickOK(GameObject go)
	{
		ExcuteAfterClose afterClose = _afterClose;
		_afterClose = null;
		Close();

		if (afterClose != null)
		{
			afterClose();
		}
	}

	void OnClickCancel(GameObject go)
	{
		_afterClose = null;
		Close();
	}

	void OnClickShopBtn(GameObject go)
	{
		foreach (UISystemPopupShopBtn shopBtn in shopBtns)
		{
			if (shopBtn.btn.gameObject != go)
			{
				continue;
			}

			Close();
			if (shopBtn.type == (int)PRODUCT_TYPE.GOLD)
			{
				foreach (ProductInfo info in Shop.productDic[PRODUCT_TYPE.GOLD].Values)
				{
					if (info.index == shopBtn.index)
					{
						NetworkManager.GetInstance().SendBuyGoldNow(info.id);
					}
				}
			}
			else
			{
				NetworkManager.GetInstance().SendBuyMoneyNow(shopBtn.index);
			}
			return;
		}
	}
}

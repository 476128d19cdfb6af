/*
 * Shows an image notice popup with purchase options. Open builds it from PopupData by parsing
 * package entries into one product per button. OpenByBanner handles two banner keys: one shows a
 * single buy button with an IAP code, the other uses the same choice-package layout parsed from a
 * differently formatted option string. Both paths download the image into PhotoDownLoader and size
 * its frame through SetSize. Clicking a product or the buy button sends a purchase with its IAP
 * code and closes; every close hides the popup, closes the system popup and raises OnCloseEvent.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIPopupImageNotice : MonoBehaviour
{
	/// <summary>
	/// One purchasable package parsed from KEY:VALUE pairs; isEnable is true only when purchased is
	/// above 0.
	/// </summary>
	private class ChoiceProduct
	{
		public string iapCode;
		public string price;
		public bool isEnable {
			get { return purchased > 0; }
		}
		public int purchased;
	}
	public UISprite photoBg;
	public UIButton btnClose;
	public PhotoDownLoader photo;
	public UISprite[] spCount;
	public UIButton[] btns;
	public UILabel[] lblPrice;
	public GameObject []goCovers;
	public UIButton btnNoThx;
    public UIButton btnBuy;
	/// <summary>
	/// Runs once the notice has closed.
	/// </summary>
	public System.Action OnCloseEvent;
	PopupData _pd;
	List<ChoiceProduct> choiceProducts = new List<ChoiceProduct>();
	/// <summary>
	/// IAP code for the single-buy banner, taken from the banner's actionData and sent by
	/// OnClickBuy.
	/// </summary>
	string iap_code;
	void Start() {
		UIEventListener.Get(btnClose.gameObject).onClick -= OnClickClose;
		UIEventListener.Get(btnClose.gameObject).onClick += OnClickClose;
		// All choice buttons share one handler; OnClickPurchaseProduct finds the clicked one by
		// instance ID.
		for(int i=0;i<btns.Length;i++) {
			UIEventListener.Get(btns[i].gameObject).onClick -= OnClickPurchaseProduct;
			UIEventListener.Get(btns[i].gameObject).onClick += OnClickPurchaseProduct;
		}

        UIEventListener.Get(btnBuy.gameObject).onClick -= OnClickBuy;
        UIEventListener.Get(btnBuy.gameObject).onClick += OnClickBuy;

		UIEventListener.Get(btnNoThx.gameObject).onClick -= OnClickClose;
		UIEventListener.Get(btnNoThx.gameObject).onClick += OnClickClose;
	}

	public void Open (PopupData popupData)
	{
		gameObject.SetActive(true);
		animation.Play("popup_open");
		_pd = popupData;

		// Package notices are 800 by 500 without the background frame, while the ruby-sale banner
		// uses 800 by 400 with it.
		SetSize(800,500);
		photoBg.gameObject.SetActive(false);
		photo.transform.localPosition = Vector3.up*265;

		photo.init(_pd.imgPopupData.image);
		photo.down(_pd.imgPopupData.image);

		photo.transform.localScale = Vector3.one;

		choiceProducts.Clear();
		// Only option keys containing PACKAGE become products; each value is split on ';' into
		// pairs and each pair on ':', e.g. IAP_CODE:x;PRICE:y;PURCHASED:2.
		foreach(string s in _pd.imgPopupData.options.Keys)
		{
			ChoiceProduct product = new ChoiceProduct();
			if(!s.Contains("PACKAGE")) continue;
			string[] values = _pd.imgPopupData.options[s].Split(';');
			for(int i=0; i<values.Length; i++)
			{
				string[] keyValue = values[i].Split(':');
				// Unknown keys are ignored; a missing PURCHASED leaves 0, which disables that
				// product's button.
				switch(keyValue[0])
				{
				case "IAP_CODE" :
					product.iapCode = keyValue[1];
					break;
				case "PRICE" :
					product.price = keyValue[1];
					break;
				case "PURCHASED" : 
					product.purchased = int.Parse(keyValue[1]);
					break;
				}
			}
			choiceProducts.Add(product);
		}
		// More products than buttons throws out of range.
		for(int i=0; i<choiceProducts.Count; i++)
		{
			lblPrice[i].text = choiceProducts[i].price;
			btns[i].gameObject.SetActive(true);
			// Japanese players see the yen icon, all others the dollar icon.
			btns[i].tweenTargetText.spriteName = LineManager.instance.currentLanguage == SystemLanguage.Japanese ? "icon_yen":"icon_dollar";
			btns[i].isEnabled = choiceProducts[i].isEnable;
			// A disabled product shows its cover and hides its count; e.g. purchased 2 enables the
			// button and names the sprite event_DeluxePacks2.
			goCovers[i].SetActive(!choiceProducts[i].isEnable);
			spCount[i].gameObject.SetActive(choiceProducts[i].isEnable);
			spCount[i].spriteName = string.Format("event_DeluxePacks{0}",choiceProducts[i].purchased);
		}
		// Buttons past the products, left from a longer earlier list, are hidden.
		for(int i=choiceProducts.Count; i<btns.Length; i++)
		{
			btns[i].gameObject.SetActive(false);
			goCovers[i].SetActive(false);
			spCount[i].gameObject.SetActive(false);
		}
		// The single buy and no-thanks buttons are used only by the ruby-sale banner.
		btnNoThx.gameObject.SetActive(false);
        btnBuy.gameObject.SetActive(false);
	}

    public void OpenByBanner( lormevex.BannerInfo bannerInfo)
    {
        // Banner keys other than these two leave the popup untouched and inactive.
        switch (bannerInfo.key)
        {
			case "EVT_RUBYSALE_PROMOTION":
			gameObject.SetActive(true);
			animation.Play("popup_open");

			SetSize(800,400);
			photoBg.gameObject.SetActive(true);
			photo.transform.localPosition = Vector3.up*(255);
			photo.init(bannerInfo.popupImage);
            photo.down(bannerInfo.popupImage);
			photo.transform.localScale = Vector3.one;

            this.iap_code = bannerInfo.actionData;

            for(int i=0; i<btns.Length; i++) {
                btns[i].gameObject.SetActive(false);
                goCovers[i].SetActive(false);
                spCount[i].gameObject.SetActive(false);
            }
            
            btnNoThx.gameObject.SetActive(true);
            btnBuy.gameObject.SetActive(true);
			break;

		case "EVT_CHOICEPACKAGE_PROMOTION":
			gameObject.SetActive(true);
			animation.Play("popup_open");

			SetSize(800,500);
			photoBg.gameObject.SetActive(false);
			photo.transform.localPosition = Vector3.up*265;
			photo.init(bannerInfo.popupImage);
			photo.down(bannerInfo.popupImage);
			photo.transform.localScale = Vector3.one;

			choiceProducts.Clear();

			// Choices are separated by '|', and each splits on '^' into two parts; only the part
			// after '^' is parsed, so every choice needs one.
			string[] choices = bannerInfo.option.Split('|');

			foreach(string s in choices)
			{
				string[] param = s.Split('^');

				string[] values = param[1].Split(';');

				ChoiceProduct product = new ChoiceProduct();
				for(int j = 0; j < values.Length; j++)
				{
					string[] keyValue = values[j].Split(':');
					switch(keyValue[0])
					{
					case "IAP_CODE" :
						product.iapCode = keyValue[1];
						break;
					case "PRICE" :
						product.price = keyValue[1];
						break;
					case "PURCHASED" : 
						product.purchased = int.Parse(keyValue[1]);
						break;
					}
				}
				choiceProducts.Add(product);
			}

			for(int i=0; i<choiceProducts.Count; i++)
			{
				lblPrice[i].text = choiceProducts[i].price;
				btns[i].gameObject.SetActive(true);
				btns[i].tweenTargetText.spriteName = LineManager.instance.currentLanguage == SystemLanguage.Japanese ? "icon_yen":"icon_dollar";
				btns[i].isEnabled = choiceProducts[i].isEnable;
				goCovers[i].SetActive(!choiceProducts[i].isEnable);
				spCount[i].gameObject.SetActive(choiceProducts[i].isEnable);
				spCount[i].spriteName = string.Format("event_DeluxePacks{0}",choiceProducts[i].purchased);
			}
			// Buttons past the products, left from a longer earlier list, are hidden.
			for(int i=choiceProducts.Count; i<btns.Length; i++)
			{
				btns[i].gameObject.SetActive(false);
				goCovers[i].SetActive(false);
				spCount[i].gameObject.SetActive(false);
			}
			btnNoThx.gameObject.SetActive(false);
            btnBuy.gameObject.SetActive(false);
            break;

        default:
            break;
        }
    }

	/// <summary>
	/// The frame is 20 larger than the image in each dimension, e.g. 800 by 500 gives 820 by 520.
	/// </summary>
	void SetSize(int width,int height)
	{
		photoBg.width = width+20;
		photoBg.height = height+20;
		photoBg.MakePixelPerfect();
		photo.gameObject.SetActive(true);
		photo.SetTextureSize(width,height);
	}

    void OnClickPurchaseProduct(GameObject go)
    {
		for(int i=0;i<btns.Length;i++) {
			// The button's index selects the product, so btns and choiceProducts must be in the
			// same order.
			if(btns[i].gameObject.GetInstanceID() == go.GetInstanceID()) {
                NetworkManager.GetInstance().SendBuyGoldNow(choiceProducts[i].iapCode);
				Close();
			}
		}
    }

    void OnClickBuy(GameObject go)
    {
        NetworkManager.GetInstance().SendBuyGoldNow(iap_code);
        Close();
    }

    void OnClickClose(GameObject go)
	{
		Close();
	}

	/// <summary>
	/// Every close path in this class ends here, so OnCloseEvent runs after purchases as well as
	/// after dismissals.
	/// </summary>
	private void Close()
	{
		gameObject.SetActive(false);
		UISystemPopup.GetInstance ().Close ();
		if (OnCloseEvent != null) {
			OnCloseEvent();
		}
	}
}

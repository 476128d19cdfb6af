/*
 * Shows a promotion popup from a P_PromotionPopup that the caller must assign before calling Open,
 * and handles its buy and close buttons. Open rejects missing or unrecognised icons, fills the
 * title sprite and labels, shows either a plain sprite or the vehicle slot, and wires the button
 * handlers. OnClickBuy sends a NetworkManager request chosen by icon and productType, checking
 * gold or money against the PRICEVALUE option for ride and character offers. Close clears the
 * data, hides the popup and notifies the UI manager's popupResult.
 */
using UnityEngine;
using System;

public class UIPopupSaleMarket : MonoBehaviour
{
    public UIButton btnClose;
    public UIButton btnBuy;
    public UILabel lblTitle;
    public UILabel lblText;
    public UILabel lblBefore;
    public UILabel lblAfter;
    public UILabel lblDueTime;
    public UISprite pnlIcon;
    public RidingPetSlot vehicleSlot;
    public UISprite spTitle;
    /// <summary>
    /// Null means no popup is pending; Awake and Close both reset it, so it must be assigned again
    /// before each Open.
    /// </summary>
    public P_PromotionPopup promotionPopupData;

    void Awake()
    {
        promotionPopupData = null;
    }

    public void Open()
    {
        // Missing data or an empty icon closes at once, which also runs the popupResult check in
        // Close.
        if (promotionPopupData == null || string.IsNullOrEmpty(promotionPopupData.icon))
        {
            Close();
            return;
        }
        Boolean hasType = false;

        // Accepted icons are the four exact names or any icon whose first four characters are RIDE
        // or CHAR, such as RIDE_3.
        if (promotionPopupData.icon == "RUBY" || promotionPopupData.icon == "GOLD" || promotionPopupData.icon == "SHOES" || promotionPopupData.icon == "PET" || promotionPopupData.icon.Substring(0, 4) == "RIDE" || promotionPopupData.icon.Substring(0, 4) == "CHAR")
        {
            hasType = true;
        }
        if (hasType == false)
        {
            Close();
            return;
        }
        // The limited-time title sprite is used only when TITLETYPE is exactly "L"; any other
        // value or a missing key gives the event title.
        if (promotionPopupData.options.ContainsKey("TITLETYPE") && !string.IsNullOrEmpty(promotionPopupData.options["TITLETYPE"]) && promotionPopupData.options["TITLETYPE"] == "L")
        {
            spTitle.spriteName = "title_limitedtime";
        }
        else
        {
            spTitle.spriteName = "event_itemEvent";
        }
        // Every label is set on each Open and blanked when its source is empty, so text from an
        // earlier promotion does not carry over.
        if (!string.IsNullOrEmpty(promotionPopupData.title))
        {
            lblTitle.text = promotionPopupData.title;
        }
        else
        {
            lblTitle.text = string.Empty;
        }
        if (!string.IsNullOrEmpty(promotionPopupData.text))
        {
            lblText.text = promotionPopupData.text;
        }
        else
        {
            lblText.text = string.Empty;
        }

        // The DESCRIPTION option fills lblBefore and priceText fills lblAfter; option values are
        // checked only for null, so an empty string is shown as is.
        if (promotionPopupData.options.ContainsKey("DESCRIPTION") && promotionPopupData.options["DESCRIPTION"] != null)
        {
            lblBefore.text = promotionPopupData.options["DESCRIPTION"];
        }
        else
        {
            lblBefore.text = string.Empty;
        }

        if (!string.IsNullOrEmpty(promotionPopupData.priceText))
        {
            lblAfter.text = promotionPopupData.priceText;
        }
        else
        {
            lblAfter.text = string.Empty;
        }

        if (promotionPopupData.options.ContainsKey("DUETIME") && promotionPopupData.options["DUETIME"] != null)
        {
            lblDueTime.text = promotionPopupData.options["DUETIME"];
        }
        else
        {
            lblDueTime.text = string.Empty;
        }

        // The popup is activated before the icon switch so the vehicle slot toggles below apply to
        // a live hierarchy. A first activation runs Awake, so the data is kept across it.
        P_PromotionPopup data = promotionPopupData;
        this.gameObject.SetActive(true);
        promotionPopupData = data;
        pnlIcon.gameObject.SetActive(true);
        // Only the exact names reach the first four cases; CHAR icons fall to default, which hides
        // the vehicle slot and leaves pnlIcon active.
        switch (promotionPopupData.icon)
        {
            case "RUBY":
                pnlIcon.spriteName = "ruby";
                vehicleSlot.gameObject.SetActive(false);
                break;
            case "GOLD":
                pnlIcon.spriteName = "gold";
                vehicleSlot.gameObject.SetActive(false);
                break;
            case "SHOES":
                pnlIcon.spriteName = "shoes";
                vehicleSlot.gameObject.SetActive(false);
                break;
            case "PET":
                pnlIcon.spriteName = "item_5";
                vehicleSlot.gameObject.SetActive(false);
                break;
            default:
                if (promotionPopupData.icon.Substring(0, 4) == "RIDE")
                {
                    pnlIcon.gameObject.SetActive(false);
                    vehicleSlot.gameObject.SetActive(true);
                    // The part after the first underscore becomes the second RefreshIcon argument:
                    // RIDE_3 gives ("RIDE", 3), a bare RIDE gives ("RIDE", 0), and a non-numeric
                    // suffix makes Int32.Parse throw.
                    var spl = promotionPopupData.icon.Split('_');
                    if (spl.Length == 1)
                    {
                        vehicleSlot.RefreshIcon(spl[0], 0);
                    }
                    else
                    {
                        vehicleSlot.RefreshIcon(spl[0], Int32.Parse(spl[1]));
                    }
                    vehicleSlot.gameObject.transform.localScale = new Vector3(108, 116, 1);
                }
                else
                {
                    vehicleSlot.gameObject.SetActive(false);
                }
                break;
        }

        // Removing before adding keeps one handler per button when Open runs more than once.
        UIEventListener.Get(btnClose.gameObject).onClick -= OnClickClose;
        UIEventListener.Get(btnClose.gameObject).onClick += OnClickClose;
        UIEventListener.Get(btnBuy.gameObject).onClick -= OnClickBuy;
        UIEventListener.Get(btnBuy.gameObject).onClick += OnClickBuy;
    }
    public void OnClickBuy(GameObject go)
    {
        if (promotionPopupData != null)
        {
            // RUBY and PET pass productId as a string, while GOLD and SHOES need it to parse as an
            // int.
            switch (promotionPopupData.icon)
            {
                case "RUBY":
                    NetworkManager.GetInstance().SendBuyGoldNow(promotionPopupData.productId);
                    break;
                case "GOLD":
                    NetworkManager.GetInstance().SendBuyMoneyNow(Int32.Parse(promotionPopupData.productId));
                    break;
                case "SHOES":
                    NetworkManager.GetInstance().SendBuyShoesNow(Int32.Parse(promotionPopupData.productId));
                    break;
                case "PET":
                    NetworkManager.GetInstance().SendBuyIPetNow(promotionPopupData.productId);
                    break;
                default:
                    // productType RIDEEV is checked before the icon prefix, so an evolution offer
                    // with a RIDE icon sends SendEvolutionForPromotion instead of a vehicle
                    // purchase.
                    if (promotionPopupData.productType == "RIDEEV")
                    {
                        // A PRICETYPE other than GOLD, or none, compares against money. PRICEVALUE
                        // must be present and numeric; an equal amount counts as enough, e.g.
                        // price 500 with 500 gold sends the request.
                        if (promotionPopupData.options.ContainsKey("PRICETYPE") && promotionPopupData.options["PRICETYPE"] == "GOLD")
                        {//필수
                            if (Int32.Parse(promotionPopupData.options["PRICEVALUE"]) <= PlayerInfo.GetInstance().gold)
                            {
                                NetworkManager.GetInstance().SendEvolutionForPromotion(promotionPopupData.productId);
                                Close();
                                return;
                            }
                            else
                            {
                                // Too little currency opens a system popup offering the gold shop,
                                // and this popup stays open because the final check skips RIDEEV,
                                // RIDE and CHAR.
                                UISystemPopup.OpenPopup(TextDatas.POPUP_BUY_GOLD_TITLE, TextDatas.POPUP_BUY_GOLD_CONTENT, "ok_cancel", UISystemPopup.GetInstance().OnGoGoldShop, false, (int)UISystemPopup.PopupSecondBtnType.BtnType_Gold, 0, 0, null, null, false, true);
                            }
                        }
                        else
                        {//필수
                            if (Int32.Parse(promotionPopupData.options["PRICEVALUE"]) <= PlayerInfo.GetInstance().money)
                            {
                                NetworkManager.GetInstance().SendEvolutionForPromotion(promotionPopupData.productId);
                                Close();
                                return;
                            }
                            else
                            {
                                UISystemPopup.OpenPopup(TextDatas.POPUP_BUY_MONEY_TITLE, TextDatas.POPUP_BUY_MONEY_CONTENT, "ok_cancel", UISystemPopup.GetInstance().OnGoMoneyShop, false, (int)UISystemPopup.PopupSecondBtnType.BtnType_Money, 0, 0, null, null, false, true);
                            }
                        }
                    }
                    else if (promotionPopupData.icon.Substring(0, 4) == "RIDE" || promotionPopupData.icon.Substring(0, 4) == "CHAR")
                    {
                        if (promotionPopupData.options.ContainsKey("PRICETYPE") && promotionPopupData.options["PRICETYPE"] == "GOLD")
                        {//필수
                            if (Int32.Parse(promotionPopupData.options["PRICEVALUE"]) <= PlayerInfo.GetInstance().gold)
                            {
                                // Only RIDE icons send a request here; an affordable CHAR offer
                                // just closes the popup.
                                if (promotionPopupData.icon.Substring(0, 4) == "RIDE")
                                {
                                    NetworkManager.GetInstance().SendBuyVehicleForPromotion(promotionPopupData.productId);
                                }
                                Close();
                                return;
                            }
                            else
                            {
                                UISystemPopup.OpenPopup(TextDatas.POPUP_BUY_GOLD_TITLE, TextDatas.POPUP_BUY_GOLD_CONTENT, "ok_cancel", UISystemPopup.GetInstance().OnGoGoldShop, false, (int)UISystemPopup.PopupSecondBtnType.BtnType_Gold, 0, 0, null, null, false, true);
                            }
                        }
                        else
                        {//필수
                            if (Int32.Parse(promotionPopupData.options["PRICEVALUE"]) <= PlayerInfo.GetInstance().money)
                            {
                                if (promotionPopupData.icon.Substring(0, 4) == "RIDE")
                                {
                                    NetworkManager.GetInstance().SendBuyVehicleForPromotion(promotionPopupData.productId);
                                }
                                Close();
                                return;
                            }
                            else
                            {
                                UISystemPopup.OpenPopup(TextDatas.POPUP_BUY_MONEY_TITLE, TextDatas.POPUP_BUY_MONEY_CONTENT, "ok_cancel", UISystemPopup.GetInstance().OnGoMoneyShop, false, (int)UISystemPopup.PopupSecondBtnType.BtnType_Money, 0, 0, null, null, false, true);
                            }
                        }
                    }
                    else
                    {
                        // Any other icon closes without sending a request.
                        Close();
                        return;
                    }
                    break;
            }
        }
        // RUBY, GOLD and SHOES requests close here when productType isn't RIDEEV; the
        // insufficient-funds paths are excluded so the promotion stays open, and PET is excluded
        // too, leaving the popup open after a PET request.
        if (promotionPopupData != null && promotionPopupData.icon != "PET" && promotionPopupData.productType != "RIDEEV" && promotionPopupData.icon.Substring(0, 4) != "RIDE" && promotionPopupData.icon.Substring(0, 4) != "CHAR")
        {
            Close();
            return;
        }
    }
    public void OnClickClose(GameObject go)
    {
        Close();
    }

    /// <summary>
    /// Clearing the data first makes a later Open without new data close at once; CheckPopupStart
    /// runs on every close, including the early exits in Open and OnClickBuy.
    /// </summary>
    public void Close()
    {
        promotionPopupData = null;
        this.gameObject.SetActive(false);
        UIManager.GetInstance().popupResult.CheckPopupStart();
    }
}

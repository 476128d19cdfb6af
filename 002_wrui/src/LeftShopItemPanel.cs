/*
 * Shows one shop entry (a character card pack, a pet item or an artifact box) and runs its
 * purchase flow when the buy button is pressed. SetData keeps the ShopItemData and a state value,
 * picks sprites and info text by item id, shows the price and sets a count badge. Start wires the
 * buy button. OnBuyItem then routes by the kept state to one of three flows. Each flow opens a
 * confirmation popup or the pet-change popup, and the callbacks either send a request through
 * NetworkManager or open the pet-change popup. Before SetData runs, the default state 0 leads to
 * BuyCharacterPack, which returns early on null data.
 */
using UnityEngine;

public class LeftShopItemPanel : MonoBehaviour
{
    public UISprite spBackground;
    public UISprite spItemName;
    public UISprite spItemIcon;
    public UILabel lbItemInfo;
    public UISprite spItemInfoImage;

    public UISprite spPriceIcon;
    public UILabel lblPrice;
    public UILabel lblPriceOp;
    public UILabel lblPriceAfter;
    public GameObject goOpLine;

    public UIButton btnBuyItem;

    public GameObject goPossibleContainer;
    public UILabel lblPossibleCount;

    /// <summary>
    /// Set only by SetData from a non-null item. Every purchase flow reads it when the button or a
    /// popup callback fires.
    /// </summary>
    ShopItemData _keepedData;

    int _keepedState = 0; //0: card pack 1. pet 2. artifact

    /// <summary>
    /// Written by BuyCharacterPack and read by OnBuyCharacterPack, so the confirm callback sends
    /// the grade chosen when the popup opened. It stays empty for an id outside that switch.
    /// </summary>
    string _savedCharPackGrade = string.Empty;

    void Start()
    {
        // Removing first keeps a single OnBuyItem subscription even if the handler was already
        // attached.
        UIEventListener.Get(btnBuyItem.gameObject).onClick -= OnBuyItem;
        UIEventListener.Get(btnBuyItem.gameObject).onClick += OnBuyItem;
    }

    void OnBuyItem(GameObject go)
    {
        // A state outside 0 to 2 makes the click do nothing.
        switch (_keepedState)
        {
            case 0:
                BuyCharacterPack();
                break;
            case 1:
                BuyPetItem();
                break;
            case 2:
                BuyArtifact();
                break;
        }
    }

    #region CharacterPack

    void BuyCharacterPack()
    {
        if (_keepedData == null)
        {
            return;
        }

        // Cleared first so a grade from an earlier pack cannot carry over to an id the switch does
        // not list.
        _savedCharPackGrade = string.Empty;

        // This is the default text for ids outside the switch. The popup still opens, but the
        // empty grade stops OnBuyCharacterPack from sending anything.
        string notifyText = TextDatas.POPUP_CHARPACK_NOTIFY_N5;

        // N ids map to GOLD, H ids to RUBY and C1 to CP. The grade is sent together with the id in
        // the purchase request.
        switch (_keepedData.id)
        {
            case "N1":
                notifyText = TextDatas.POPUP_CHARPACK_NOTIFY_N1;
                _savedCharPackGrade = "GOLD";
                break;
            case "N5":
                notifyText = TextDatas.POPUP_CHARPACK_NOTIFY_N5;
                _savedCharPackGrade = "GOLD";
                break;
            case "N10":
                notifyText = TextDatas.POPUP_CHARPACK_NOTIFY_N10;
                _savedCharPackGrade = "GOLD";
                break;
            case "H1":
                notifyText = TextDatas.POPUP_CHARPACK_NOTIFY_H1;
                _savedCharPackGrade = "RUBY";
                break;
            case "H5":
                notifyText = TextDatas.POPUP_CHARPACK_NOTIFY_H5;
                _savedCharPackGrade = "RUBY";
                break;
            case "H10":
                notifyText = TextDatas.POPUP_CHARPACK_NOTIFY_H10;
                _savedCharPackGrade = "RUBY";
                break;
            case "C1":
                notifyText = TextDatas.POPUP_CHARPACK_NOTIFY_CP1;
                _savedCharPackGrade = "CP";
                break;
        }
        // Nothing is bought here. Only the popup's confirm callback, OnBuyCharacterPack, sends the
        // request.
        UISystemPopup.OpenPopup(string.Empty, notifyText, "ok_cancel", OnBuyCharacterPack);
    }

    void OnBuyCharacterPack()
    {
        if (_keepedData != null && !string.IsNullOrEmpty(_savedCharPackGrade))
        {
            NetworkManager.GetInstance().SendBuyCharacterPack(_keepedData.id, _savedCharPackGrade);
        }
    }
    #endregion

    #region PetItem

    void BuyPetItem()
    {
        // HCPET opens the pet popup directly with 1 and no id string. The other three pet ids
        // first show a confirmation whose callback opens it with 2, 3 or 4 and that id. An id
        // outside these four does nothing.
        if (_keepedData.id == "HCPET")
        {
            // The popup is created on first use under the menu camera and stored on UIManager so
            // later calls reuse it. It is also passed to SceneManager's ChangeAtlasByLanuage.
            if (UIManager.GetInstance().popupChangePet == null)
            {
                GameObject go = UIManager.GetInstance().AttatchPopupToMenuCamera("popup_changePet", new Vector3(0f, 0f, 474f));
                UIManager.GetInstance().popupChangePet = go.GetComponent<UIPopupChangePet>();
                SceneManager.GetInstance().ChangeAtlasByLanuage(go);
            }

            UIManager.GetInstance().popupChangePet.Open(1, true, null, false);
        }
        else if (_keepedData.id == "HCPET10M")
        {
            UISystemPopup.OpenPopup(string.Empty, TextDatas.POPUP_HCPET10M_NOTIFY, "ok_cancel", OnBuyHcPet10MAfterNotify);

        }
        else if (_keepedData.id == "HCPET1G")
        {
            UISystemPopup.OpenPopup(string.Empty, TextDatas.POPUP_HCPET1G_NOTIFY, "ok_cancel", OnBuyHcPet1GAfterNotify);
        }
        else if (_keepedData.id == "HCPET5G")
        {
            UISystemPopup.OpenPopup(string.Empty, TextDatas.POPUP_HCPET5G_NOTIFY, "ok_cancel", OnBuyHcPet5GAfterNotify);
        }
    }

    void OnBuyHcPet1GAfterNotify()
    {
        // Uses the same lazy creation as BuyPetItem, because this confirmation may be the first
        // thing that needs the popup.
        if (UIManager.GetInstance().popupChangePet == null)
        {
            GameObject go = UIManager.GetInstance().AttatchPopupToMenuCamera("popup_changePet", new Vector3(0f, 0f, 474f));
            UIManager.GetInstance().popupChangePet = go.GetComponent<UIPopupChangePet>();
            SceneManager.GetInstance().ChangeAtlasByLanuage(go);
        }

        UIManager.GetInstance().popupChangePet.Open(3, true, "HCPET1G", false);
    }

    void OnBuyHcPet5GAfterNotify()
    {
        if (UIManager.GetInstance().popupChangePet == null)
        {
            GameObject go = UIManager.GetInstance().AttatchPopupToMenuCamera("popup_changePet", new Vector3(0f, 0f, 474f));
            UIManager.GetInstance().popupChangePet = go.GetComponent<UIPopupChangePet>();
            SceneManager.GetInstance().ChangeAtlasByLanuage(go);
        }

        UIManager.GetInstance().popupChangePet.Open(4, true, "HCPET5G", false);
    }

    void OnBuyHcPet10MAfterNotify()
    {
        if (UIManager.GetInstance().popupChangePet == null)
        {
            GameObject go = UIManager.GetInstance().AttatchPopupToMenuCamera("popup_changePet", new Vector3(0f, 0f, 474f));
            UIManager.GetInstance().popupChangePet = go.GetComponent<UIPopupChangePet>();
            SceneManager.GetInstance().ChangeAtlasByLanuage(go);
        }

        UIManager.GetInstance().popupChangePet.Open(2, true, "HCPET10M", false);
    }

    #endregion

    #region Artifact

    void BuyArtifact()
    {
        if (_keepedData == null)
        {
            return;
        }

        // An id other than AN1 or AH1 falls back to the AN1 text, and confirming still sends that
        // id.
        string notifyText = TextDatas.POPUP_ARTIFACT_NOTIFY_AN1;

        switch (_keepedData.id)
        {
            case "AN1":
                notifyText = TextDatas.POPUP_ARTIFACT_NOTIFY_AN1;
                break;
            case "AH1":
                notifyText = TextDatas.POPUP_ARTIFACT_NOTIFY_AH1;
                break;
        }
        UISystemPopup.OpenPopup(string.Empty, notifyText, "ok_cancel", OnBuyArtifact);
    }

    void OnBuyArtifact()
    {
        // Sends only the id. The request carries no price or currency argument.
        if (_keepedData != null && !string.IsNullOrEmpty(_keepedData.id))
        {
            NetworkManager.GetInstance().SendBuyArtifact(_keepedData.id);
        }
    }
    #endregion

    public void SetData(ShopItemData curData, int curState, int possibleCount_p = 0)
    {
        if (curData == null)
        {
            Disable();
            return;
        }

        // The state passed in selects the purchase flow for later clicks and is stored without a
        // range check.
        _keepedData = curData;
        _keepedState = curState;

        gameObject.SetActive(true);

        // An id missing from this switch leaves the sprites and info text from the panel's
        // previous item.
        switch (_keepedData.id)
        {
            case "N1":
                spItemName.spriteName = "text_shop_Ncardpack";
                spItemIcon.spriteName = "icon_Ncardpack";
                lbItemInfo.text = TextDatas.ITEM_INFO_CHARPACK_N1;
                spItemInfoImage.gameObject.SetActive(false);
                break;
            case "N5":
                spItemName.spriteName = "text_shop_Ncardpack01";
                spItemIcon.spriteName = "icon_Ncardpack01";
                lbItemInfo.text = TextDatas.ITEM_INFO_CHARPACK_N5;
                spItemInfoImage.gameObject.SetActive(false);
                break;
            case "N10":
                spItemName.spriteName = "text_shop_Ncardpack02";
                spItemIcon.spriteName = "icon_Ncardpack02";
                lbItemInfo.text = TextDatas.ITEM_INFO_CHARPACK_N11;
                spItemInfoImage.gameObject.SetActive(false);
                break;
            case "H1":
                spItemName.spriteName = "text_shop_Pcardpack";
                spItemIcon.spriteName = "icon_Pcardpack";
                lbItemInfo.text = TextDatas.ITEM_INFO_CHARPACK_H1;
                spItemInfoImage.gameObject.SetActive(false);
                break;
            case "H5":
                spItemName.spriteName = "text_shop_Pcardpack01";
                spItemIcon.spriteName = "icon_Pcardpack01";
                lbItemInfo.text = TextDatas.ITEM_INFO_CHARPACK_H5;
                spItemInfoImage.gameObject.SetActive(false);
                break;
            case "H10":
                spItemName.spriteName = "text_shop_Pcardpack02";
                spItemIcon.spriteName = "icon_Pcardpack02";
                lbItemInfo.text = TextDatas.ITEM_INFO_CHARPACK_H11;
                spItemInfoImage.gameObject.SetActive(false);
                break;
            case "C1":
                spItemName.spriteName = "text_shop_CPcardpack";
                spItemIcon.spriteName = "icon_Ccardpack";
                lbItemInfo.text = TextDatas.ITEM_INFO_CHARPACK_CP1;
                spItemInfoImage.gameObject.SetActive(false);
                break;
            // Pet items clear the text and show an info image instead. Every other listed id hides
            // that image.
            case "HCPET":
                spItemName.spriteName = "font_SummonaPremier";
                spItemIcon.spriteName = "item_5";
                lbItemInfo.text = string.Empty;
                spItemInfoImage.gameObject.SetActive(true);
                spItemInfoImage.spriteName = "item_pet_hcpetm";
                break;
            case "HCPET10M":
                spItemName.spriteName = "font_SummonaPremier2";
                spItemIcon.spriteName = "item_10";
                lbItemInfo.text = string.Empty;
                spItemInfoImage.gameObject.SetActive(true);
                spItemInfoImage.spriteName = "item_pet_hcpetm";
                break;
            case "HCPET1G":
                spItemName.spriteName = "font_SummonaPlatinum";
                spItemIcon.spriteName =  "item_8";
                lbItemInfo.text = string.Empty;
                spItemInfoImage.gameObject.SetActive(true);
                spItemInfoImage.spriteName = "item_pet_hcpet1g";
                break;
            case "HCPET5G":
                spItemName.spriteName = "font_SummonaPlatinum2";
                spItemIcon.spriteName =  "pitem_legend";
                lbItemInfo.text = string.Empty;
                spItemInfoImage.gameObject.SetActive(true);
                spItemInfoImage.spriteName = "item_pet_hcpet5g";
                break;
            case "AN1":
                spItemName.spriteName = "font_NomalTreasureBox";
                spItemIcon.spriteName = "icon_nomalBox";
                lbItemInfo.text = TextDatas.ITEM_INFO_ARTIFACT_AN1;
                spItemInfoImage.gameObject.SetActive(false);
                break;
            case "AH1":
                spItemName.spriteName = "font_GoldTreasureBox";
                spItemIcon.spriteName = "icon_goldBox";
                lbItemInfo.text = TextDatas.ITEM_INFO_ARTIFACT_AH1;
                spItemInfoImage.gameObject.SetActive(false);
                break;
        }

        //op check
        int opCost = 0;
        // When op is positive, it goes to lblPriceOp and the cost goes to lblPriceAfter, with
        // goOpLine active. Otherwise only lblPrice shows the cost.
        int originCost = _keepedData.op;

        // The first positive of cost_gold, cost_money and cost_cp, checked in that order, decides
        // the icon, background and shown cost. cost_gold gets the ruby icon and cost_money the
        // gold icon. If none is positive, the icon and background keep earlier sprites and the
        // price shows 0.
        if (_keepedData.cost_gold > 0)
        {
            spPriceIcon.spriteName = "icon_shop_ruby";
            spBackground.spriteName = "bg_shop_summon";
            opCost = _keepedData.cost_gold;
        }
        else if (_keepedData.cost_money > 0)
        {
            spPriceIcon.spriteName = "icon_shop_gold";
            spBackground.spriteName = "bg_shop_charactercard";
            opCost = _keepedData.cost_money;
        }
        else if (_keepedData.cost_cp > 0)
        {
            spPriceIcon.spriteName = "icon_shop_cp";
            spBackground.spriteName = "bg_shop_summon";

            opCost = _keepedData.cost_cp;
        }

        // Example: op 1000 with cost_gold 800 puts the formatted 1000 in lblPriceOp and 800 in
        // lblPriceAfter, and leaves lblPrice empty.
        if (originCost > 0)
        {
            goOpLine.SetActive(true);
            lblPrice.text = string.Empty;
            lblPriceOp.text = UIManager.GetCommaScore(originCost);
            lblPriceAfter.text = UIManager.GetCommaScore(opCost);
        }
        else
        {
            goOpLine.SetActive(false);
            lblPrice.text = UIManager.GetCommaScore(opCost);
            lblPriceOp.text = string.Empty;
            lblPriceAfter.text = string.Empty;
        }




        // Runs after the sprite names change so each sprite is resized to its new image. The info
        // image is resized only when it is visible.
        spItemName.MakePixelPerfect();
        spItemIcon.MakePixelPerfect();

        if (spItemInfoImage.gameObject.activeSelf)
        {
            spItemInfoImage.MakePixelPerfect();
        }
        // Counts above 100 show "+99", counts from 1 to 100 show the number itself, and 0 or less
        // hides the badge.
        if (possibleCount_p > 100)
        {
            goPossibleContainer.SetActive(true);
            lblPossibleCount.text = "+99";
        }
        else if (possibleCount_p > 0)
        {
            goPossibleContainer.SetActive(true);
            lblPossibleCount.text = possibleCount_p.ToString();
        }
        else
        {
            goPossibleContainer.SetActive(false);
        }


    }

    public void Disable()
    {
        gameObject.SetActive(false);
    }
}

/*
 * Shows a shop popup for one of three item kinds (card, pet or artifact) and a button that leads
 * to the matching change popup. Open picks the item list and sprites from the type string and
 * closes itself on an empty list. It then resizes the frame for up to two, four or six items,
 * works out how many of each item the player's gold could buy, and hands each panel its item, kind
 * index and count. The type is kept in _curType so that OnClickMoving, wired up in Start, knows
 * which popup to open after this one closes.
 */
using System;
using UnityEngine;

public class UIPopupShopItem : UIPopupBase
{
    /// <summary>
    /// These three keys are the types Open handles; any other string leaves items null, so Open
    /// closes at once.
    /// </summary>
    public const string SHOPITEM_CARD = "SHOPCARD";
    public const string SHOPITEM_PET = "SHOPPET";
    public const string SHOPITEM_ARTIFACT = "SHOPARTIFACT";

    public UIButton btnMoving;
    public UISprite spMovingName;
    /// <summary>
    /// Panels are filled in index order, and those past the item count are disabled at the end of
    /// Open.
    /// </summary>
    public LeftShopItemPanel[] leftShopItemPanels;

    public GameObject goBackGround0;
    public GameObject goBackGround1;
    public GameObject goTitlePanel;
    public UISprite spTitleName;
    public GameObject goTitleBackGround;

    /// <summary>
    /// Column x offsets and row y offsets for the panels: two columns are used up to four items and
    /// three columns up to six, indexed by i % columns and i / columns.
    /// </summary>
    private float[] ITEM_WIDTH_2 = { -120, 120 };
    private float[] ITEM_WIDTH_3 = { -240, 0, 240 };
    private float[] ITEM_HEIGHT_1 = { 6 };
    private float[] ITEM_HEIGHT_2 = { 99, -87 };

    /// <summary>
    /// Set by Open and read by OnClickMoving to choose the follow-up popup.
    /// </summary>
    private string _curType = SHOPITEM_CARD;

    //Unity
    private void Start()
    {
        // Removing before adding keeps a single copy of the handler on the listener.
        UIEventListener.Get(btnMoving.gameObject).onClick -= OnClickMoving;
        UIEventListener.Get(btnMoving.gameObject).onClick += OnClickMoving;
    }

    //public
    public void Open(string shopType)
    {
        // Other popups are closed first, so this one is shown alone.
        UIManager.GetInstance().CloseAllPopups();
        Open();

        gameObject.SetActive(true);

        this._curType = shopType;

        // panelState is 0, 1 or 2 for card, pet or artifact and is passed to every panel.
        int panelState = 0;
        System.Collections.Generic.List<ShopItemData> items = null;

        // Panels are filled from items, while the sorted items4Calc only decides the buy counts
        // below.
        System.Collections.Generic.List<ShopItemData> items4Calc = null;

        if (shopType == SHOPITEM_CARD)
        {
            panelState = 0;
            items = ShopDatas.GetInstance().GetCharPackList();
            items4Calc = ShopDatas.GetInstance().GetCharPackList();
            items4Calc.Sort(Util.SortByRubyPrice);

            spMovingName.spriteName = "btn_buy_charactercard";
            spMovingName.MakePixelPerfect();

            spTitleName.spriteName = "font_characterSelect";
            spTitleName.MakePixelPerfect();

        }

        else if (shopType == SHOPITEM_PET)
        {
            panelState = 1;
            items = ShopDatas.GetInstance().GetPetItemList();
            items4Calc = ShopDatas.GetInstance().GetPetItemList();
            items4Calc.Sort(Util.SortByRubyPrice);

            spMovingName.spriteName = "btn_buy_summonpet";
            spMovingName.MakePixelPerfect();

            spTitleName.spriteName = "font_SummonPet";
            spTitleName.MakePixelPerfect();
        }

        else if (shopType == SHOPITEM_ARTIFACT)
        {
            panelState = 2;
            items = ShopDatas.GetInstance().GetArtifactPackList();
            items4Calc = ShopDatas.GetInstance().GetArtifactPackList();
            items4Calc.Sort(Util.SortByRubyPrice);

            spMovingName.spriteName = "btn_relicchange";
            spMovingName.MakePixelPerfect();

            spTitleName.spriteName = "font_relic";
            spTitleName.MakePixelPerfect();
        }

        // An empty or null list closes the popup before any layout is touched.
        if (items == null || items.Count == 0)
        {
            Close();
            return;
        }
        
        // The frame grows with the item count: up to two items get a short frame, up to four a
        // taller one, and up to six a wider one with the close and moving buttons shifted outward.
        if (items.Count <= 2)
        {
            goBackGround0.transform.localScale = new Vector3(535f, 410f, 1f);
            goBackGround1.transform.localScale = new Vector3(515f, 390f, 1f);

            goTitlePanel.transform.localPosition = new Vector3(0f, 155f, 0f);
            goTitleBackGround.transform.localScale = new Vector3(505f, 66f, 1f);
            btnCloseSubmit.transform.localPosition = new Vector3(220, 155, 80);

            btnMoving.transform.localPosition = new Vector3(-95, -140, -10);

        }

        else if (items.Count <= 4)
        {
            goBackGround0.transform.localScale = new Vector3(535f, 590f, 1f);
            goBackGround1.transform.localScale = new Vector3(515f, 570f, 1f);

            goTitlePanel.transform.localPosition = new Vector3(0f, 245f, 0f);
            goTitleBackGround.transform.localScale = new Vector3(505f, 66f, 1f);
            btnCloseSubmit.transform.localPosition = new Vector3(220, 244, 80);

            btnMoving.transform.localPosition = new Vector3(-100, -230, -10);
        }

        else if (items.Count <= 6)
        {
            goBackGround0.transform.localScale = new Vector3(770f, 590f, 1f);
            goBackGround1.transform.localScale = new Vector3(750f, 570f, 1f);

            goTitlePanel.transform.localPosition = new Vector3(0f, 245f, 0f);
            goTitleBackGround.transform.localScale = new Vector3(740f, 66f, 1f);
            btnCloseSubmit.transform.localPosition = new Vector3(340, 244, 80);

            btnMoving.transform.localPosition = new Vector3(-215, -230, -10);
        }

        // Greedy split of the player's gold: walking items4Calc in sorted order, each affordable
        // item with a gold price and an id takes as many as fit, and the remaining gold carries
        // on. With 1000 gold and prices 300 then 150, the first gets 3 and leaves 100, and the
        // second is skipped.
        int gold = (int)PlayerInfo.GetInstance().gold;
        int cnt = 0;
        System.Collections.Generic.Dictionary<string, int> itemMap = new System.Collections.Generic.Dictionary<string, int>();
        if (items4Calc != null)
        {
            foreach (ShopItemData item in items4Calc)
            {
                if (item == null)
                    continue;

                if (item.cost_gold <= 0)
                    continue;

                if (gold < item.cost_gold)
                    continue;

                if (string.IsNullOrEmpty(item.id))
                    continue;

                cnt = Mathf.FloorToInt(gold / item.cost_gold);
                gold -= (cnt * item.cost_gold);
                // Dictionary.Add throws on a repeated key, so the ids of counted items must be
                // distinct.
                itemMap.Add(item.id, cnt);
            }
        }
        
        int i = 0;
        Vector3 panelPos = new Vector3(0, 0, 0);
        foreach (ShopItemData item in items)
        {
            
            // Items missing from itemMap, because they were unaffordable, unpriced or had no id,
            // get a count of 0.
            if (!string.IsNullOrEmpty(item.id) && itemMap.ContainsKey(item.id))
            {
                leftShopItemPanels[i].SetData(item,panelState,itemMap[item.id]);
            }
            else
            {
                leftShopItemPanels[i].SetData(item,panelState,0);
            }

            // For example, with five items, i = 4 lands at x = ITEM_WIDTH_3[1] = 0 and y =
            // ITEM_HEIGHT_2[1] = -87, the middle of the second row.
            if (items.Count <= 2)
            {
                panelPos.x = this.ITEM_WIDTH_2[i % 2];
                panelPos.y = this.ITEM_HEIGHT_1[0];
            }

            else if (items.Count <= 4)
            {
                panelPos.x = this.ITEM_WIDTH_2[i % 2];
                panelPos.y = this.ITEM_HEIGHT_2[i/2];
            }

            else if (items.Count <= 6)
            {
                panelPos.x = this.ITEM_WIDTH_3[i % 3];
                panelPos.y = this.ITEM_HEIGHT_2[i / 3];
            }

            this.leftShopItemPanels[i].gameObject.transform.localPosition = panelPos;
            

            i++;
        }

        // i now equals the item count, so only the unused panels are disabled.
        for (; i < leftShopItemPanels.Length; i++)
        {
            leftShopItemPanels[i].Disable();
        }
    }

    /// <summary>
    /// Closes this popup, then opens the change popup for the current type, creating it from its
    /// prefab name and caching it on UIManager the first time so later clicks reuse it.
    /// </summary>
    private void OnClickMoving(GameObject go)
    {
        Close();

        if (_curType == SHOPITEM_CARD)
        {
            if (UIManager.GetInstance().popupChangeChartacter == null)
            {
                GameObject obj = UIManager.GetInstance().AttatchPopupToMenuCamera("popup_changeCharacter", new Vector3(0, 0, 474.1158f));
                UIManager.GetInstance().popupChangeChartacter = obj.GetComponent<UIPopupChangeCharcater>();
                SceneManager.GetInstance().ChangeAtlasByLanuage(obj);
            }

            UIManager.GetInstance().popupChangeChartacter.Open();
        }
        else if (_curType == SHOPITEM_PET)
        {
            if (UIManager.GetInstance().popupChangePet == null)
            {
                GameObject obj = UIManager.GetInstance().AttatchPopupToMenuCamera("popup_changePet", new Vector3(0, 0, 474));
                UIManager.GetInstance().popupChangePet = obj.GetComponent<UIPopupChangePet>();
                SceneManager.GetInstance().ChangeAtlasByLanuage(obj);
            }

            UIManager.GetInstance().popupChangePet.Open();
        }
        else if (_curType == SHOPITEM_ARTIFACT)
        {
            if (UIManager.GetInstance().popupChangeArtifact == null)
            {
                GameObject obj = UIManager.GetInstance().AttatchPopupToMenuCamera("popup_changeArtifact", new Vector3(0, 0, 474.1158f));
                UIManager.GetInstance().popupChangeArtifact = obj.GetComponent<UIPopupChangeArtifact>();
                SceneManager.GetInstance().ChangeAtlasByLanuage(obj);
            }

            UIManager.GetInstance().popupChangeArtifact.Open();
        }
    }
}

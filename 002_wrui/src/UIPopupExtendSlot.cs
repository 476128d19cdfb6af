/*
 * Offers to expand the character or pet inventory by a fixed number of slots. Open(type) opens the
 * base popup, records the type and fills the title, the slot counts before and after, the
 * description and the price from GAME_DATA and ShopDatas. RefreshData repeats this, or closes once
 * the maximum step is reached. The extend button checks the player's gold against the price and
 * either sends the expansion request or offers the gold shop.
 */
using UnityEngine;
using lormevex;

public class UIPopupExtendSlot : UIPopupBase
{
    /// <summary>
    /// Slots added per expansion; e.g. 30 current slots show 35 after.
    /// </summary>
    private const int intervalSlot = 5;
    private EXTEND_TYPE _type;

    public UISprite spTitle;
    public UILabel lblText;

    public Animation ani;

    public UILabel beforeSlot;
    public UILabel afterSlot;

    public UILabel lblCost;

    public UIButton btnExtend;
    public UIButton btnCancel;

    /// <summary>
    /// Expansion step of the chosen type, read in SetData; it selects the price and is sent with
    /// the request.
    /// </summary>
    private int _step;

    private string _price = string.Empty;

    void Start()
    {
        UIEventListener.Get(btnExtend.gameObject).onClick -= OnBtnOk;
        UIEventListener.Get(btnExtend.gameObject).onClick += OnBtnOk;

        UIEventListener.Get(btnCancel.gameObject).onClick -= OnBtnCancel;
        UIEventListener.Get(btnCancel.gameObject).onClick += OnBtnCancel;
    }

    public void Open(EXTEND_TYPE type)
    {
        Open();

        _type = type;

        SetData();
    }

    public void RefreshData()
    {
		// Closes once the type reaches its maximum step so a finished expansion is no longer
		// offered; otherwise the labels are re-read.
		switch(_type)
		{
			case EXTEND_TYPE.CHAR:
				if(GAME_DATA.isMaxCharStep) 
				{
					Close();
					return;
				}
				
				break;
				
			case EXTEND_TYPE.PET :
				if(GAME_DATA.isMaxPetStep)
				{
					Close();
					return;
				}
				
				break;
		}

        SetData();
    }

    private void SetData()
    {
        switch (_type)
        {
            case EXTEND_TYPE.CHAR:
                _step = GAME_DATA.charSlotStep;
                spTitle.spriteName = "title_expand_character";
                spTitle.MakePixelPerfect();

                // At the maximum step the slot labels and text keep their previous contents,
                // though the price below is still looked up.
                if (!GAME_DATA.isMaxCharStep)
                {
                    beforeSlot.gameObject.SetActive(true);
                    afterSlot.gameObject.SetActive(true);

                    beforeSlot.text = GAME_DATA.curCharSlot.ToString();
                    afterSlot.text = (GAME_DATA.curCharSlot + intervalSlot).ToString();
                    lblText.text = string.Format(TextDatas.GetInstance().GetString("POPUP_EXPANSION_CHAR"), PlayerInfo.GetInstance().characterCardList.Count.ToString(), GAME_DATA.curCharSlot.ToString());
                }

                break;

            case EXTEND_TYPE.PET:
                _step = GAME_DATA.petSlotStep;
                spTitle.spriteName = "title_expand_summon";
                spTitle.MakePixelPerfect();

                if (!GAME_DATA.isMaxPetStep)
                {
                    beforeSlot.gameObject.SetActive(true);
                    afterSlot.gameObject.SetActive(true);

                    beforeSlot.text = GAME_DATA.curPetSlot.ToString();
                    afterSlot.text = (GAME_DATA.curPetSlot + intervalSlot).ToString();
                    lblText.text = string.Format(TextDatas.GetInstance().GetString("POPUP_EXPANSION_PET"), PlayerInfo.GetInstance().petCardList.Count.ToString(), GAME_DATA.curPetSlot.ToString());
                }

                break;

            default:
                break;
        }

        // The enum name, CHAR or PET, serves as the slot type for both the price lookup and the
        // request.
        _price = ShopDatas.GetInstance().GetExpansionSlotPrice(_type.ToString(), _step);
        lblCost.text = string.Format("x {0}", _price);
    }

    void OnBtnOk(GameObject go)
    {
        int playerGold = (int)PlayerInfo.GetInstance().gold;
        // _price must be an integer string for this parse; a cost of 0 or less makes the button do
        // nothing.
        int cost = int.Parse(_price);

        if (cost > 0)
        {
            if (playerGold >= cost)
            {
                NetworkManager.GetInstance().SendExpansionSlot(_type.ToString(), _price, _step.ToString());
            }
            else
            {
                // When gold is short, the player is offered the gold shop, and confirming runs
                // OpenPopupShopGold.
                UISystemPopup.OpenPopup(TextDatas.GetInstance().GetString("POPUP_BUY_GOLD_TITLE"), TextDatas.GetInstance().GetString("POPUP_BUY_GOLD_CONTENT"), "ok_cancel",
                    new UISystemPopup.ExcuteAfterClose(UIManager.GetInstance().OpenPopupShopGold));
            }
        }
    }

    void OnBtnCancel(GameObject go)
    {
        Close();
    }
}

/// <summary>
/// The inventory whose slots are expanded; its name is the server's slot type.
/// </summary>
public enum EXTEND_TYPE
{
    CHAR,
    PET,
}

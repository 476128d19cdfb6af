/*
 * Shows a vehicle evolution offer and then plays its result. Open stores the vehicle code, wires
 * the buttons, lays out previews of the current and next stage, and shows the price. When the
 * product has an original cost, it shows both the original and the discounted price. The evolve
 * button asks for confirmation and then sends a RIDE_EV purchase request for the stored code.
 * OpenPopupEvolution plays the effect, shows the skill points gained since SetLastSkillPoint,
 * swaps the previews after one second and reveals the close button after two; closing refreshes
 * the UI and the open vehicle list.
 */
using UnityEngine;
using lormevex;

public class UIPopupEvolution : MonoBehaviour
{
    public UIButton btnCloseCancel;
    public CharacterPerview charPreviewNow;
    public CharacterPerview charPreviewNext;
    public UILabel lblInfo;
    public UILabel lblCost;
    public UILabel lblCost2;
    public GameObject pnlOPLine;

    public GameObject popupEvolution;
    public UIButton btnCloseEvolutionPopup;
    public UILabel lblTitle;

    public UIButton btnEvolution;

    public UILabel lblSkillPoint;

	/// <summary>
	/// Price shown for the evolution and quoted in the confirm popup; it is set only when Open
	/// finds a product, otherwise it keeps the value from an earlier Open, or 0.
	/// </summary>
	private int needGold;

	/// <summary>
	/// Skill points before evolving, stored by SetLastSkillPoint; OpenPopupEvolution subtracts this
	/// from the current points to show the gain.
	/// </summary>
	private int _lastSkillPoint;
	private int _currentSkillPoint;

    public ParticleSystem particleEvolution;

    /// <summary>
    /// Vehicle passed to the last Open; while it is empty, OnSendEvolution sends nothing and
    /// EvolutionComplete skips rebuilding the preview.
    /// </summary>
    private string _curVehicleCode = string.Empty;

    void Start()
    {
        UIEventListener.Get(btnCloseCancel.gameObject).onClick -= OnCloseCancel;
        UIEventListener.Get(btnCloseCancel.gameObject).onClick += OnCloseCancel;
    }

	public void SetLastSkillPoint(int sp)
	{
		Debug.Log("sp : " + sp);

		_lastSkillPoint = sp;
	}

    public void Open(string vehicleCode_p)
    {
        if (string.IsNullOrEmpty(vehicleCode_p))
        {
            return;
        }

        _curVehicleCode = vehicleCode_p;

        gameObject.SetActive(true);

        popupEvolution.gameObject.SetActive(false);

        // Each Open removes and then re-adds the handlers, so opening the popup repeatedly never
        // stacks duplicate click handlers.
        UIEventListener.Get(btnEvolution.gameObject).onClick -= OnClickEvolution;
        UIEventListener.Get(btnEvolution.gameObject).onClick += OnClickEvolution;

        UIEventListener.Get(btnCloseEvolutionPopup.gameObject).onClick -= OnClickCloseEvolutionPopup;
        UIEventListener.Get(btnCloseEvolutionPopup.gameObject).onClick += OnClickCloseEvolutionPopup;

        PlayerInfo _playerInfo = PlayerInfo.GetInstance();

        charPreviewNow.gameObject.SetActive(true);
        charPreviewNext.gameObject.SetActive(true);

        charPreviewNow.Init(_playerInfo.GetCharacterCardSpriteName(_playerInfo.charCardType), vehicleCode_p,
            _playerInfo.GetDecoVehicleLevel(vehicleCode_p), _playerInfo.GetEvolutionVehicleLevel(vehicleCode_p));
        charPreviewNow.transform.localPosition = new Vector3(-152, 14, 0);
        charPreviewNow.transform.localScale = new Vector3(0.58f, 0.58f, 1f);

        // The next-stage preview is built with fixed level arguments rather than the player's
        // stored levels for this vehicle.
        charPreviewNext.Init(_playerInfo.GetCharacterCardSpriteName(_playerInfo.charCardType), vehicleCode_p, 3, 1);
        charPreviewNext.transform.localPosition = new Vector3(33, 14, 1);

        lblInfo.text = TextDatas.GetInstance().GetString("POPUP_EVOLUTION_INFO");

		lormevex.ProductInfo productInfo = ShopDatas.GetInstance().GetProductInfo(lormevex.PRODUCT_TYPE.RIDE_EV, vehicleCode_p);

		if (productInfo != null)
		{
			needGold = productInfo.cost;
			
			// A positive original cost puts both prices on lblCost2, original first, and shows
			// pnlOPLine; e.g. org_cost 500 and cost 300 give "500\n300" with lblCost blank.
			if (productInfo.org_cost > 0)
			{
                pnlOPLine.gameObject.SetActive(true);
                
                lblCost.text = string.Empty;
				lblCost2.text = productInfo.org_cost.ToString() + "\n" +  needGold.ToString();
			}
			else
			{
                pnlOPLine.gameObject.SetActive(false);

                lblCost.text = needGold.ToString();
				lblCost2.text = string.Empty;
			}
		}
    }

    void OnClickEvolution(GameObject go)
    {
        // The cost fills the confirm text's format slot; only confirming runs OnSendEvolution.
        UISystemPopup.OpenPopup(string.Empty, string.Format(TextDatas.GetInstance().GetString("POPUP_EVOLUTION_CONFORM"), needGold.ToString()), "ok_cancel",
            new UISystemPopup.ExcuteAfterClose(OnSendEvolution));
    }

    void OnSendEvolution()
    {
        if (!string.IsNullOrEmpty(_curVehicleCode))
        {
            NetworkManager.GetInstance().SendBuyProduct(_curVehicleCode, PRODUCT_TYPE.RIDE_EV);
        }
    }

    void OnClickCloseEvolutionPopup(GameObject go)
    {
        popupEvolution.gameObject.SetActive(false);

        gameObject.SetActive(false);

        // 데이터 업데이트 새로고침
        UIManager.GetInstance().RefreshAllInformations(true);

        // isDowSetMode picks which vehicle list to refresh, and each popup is checked for null
        // before use.
        if (PlayerInfo.GetInstance().isDowSetMode)
        {
            if (UIManager.GetInstance().popupStageSetting != null)
            {
                UIManager.GetInstance().popupStageSetting.uiVehicle.RefreshSelectVehicle();
            }
        }
        else
        {
            if (UIManager.GetInstance().popupChangeVehicle != null)
            {
                UIManager.GetInstance().popupChangeVehicle.uiVehicleList.RefreshSelectVehicle();
            }
        }
    }

    public void OpenPopupEvolution()
    {
        popupEvolution.gameObject.SetActive(true);

        btnCloseEvolutionPopup.isEnabled = false;
        btnCloseEvolutionPopup.gameObject.SetActive(false);

        particleEvolution.Play();

        charPreviewNow.gameObject.SetActive(true);
        charPreviewNext.gameObject.SetActive(false);
        charPreviewNow.transform.localPosition = new Vector3(-59, -29, -210);
        charPreviewNow.transform.localScale = new Vector3(0.75f, 0.75f, 1f);

        // Invoke finds these methods by name, so renaming EvolutionComplete or ShowPopupCloseBtn
        // silently stops them; the close button stays hidden until the two-second call.
        Invoke("EvolutionComplete", 1f);
        Invoke("ShowPopupCloseBtn", 2f);
        lblTitle.text = TextDatas.GetInstance().GetString("EVOLUTION_ING");

		_currentSkillPoint = PlayerInfo.GetInstance().GetVehicleSp(_curVehicleCode);

		Debug.Log(_currentSkillPoint + " : " + _lastSkillPoint);

		// The label shows points gained, e.g. 10 now and 7 stored gives 3, so SetLastSkillPoint
		// must have run before the points changed.
		lblSkillPoint.text = string.Format(TextDatas.GetInstance().GetString("POPUP_VEHICLE_SKILL_POINT"), _currentSkillPoint - _lastSkillPoint);

        SoundManager.GetInstance().summon.PlaySound();
    }

    void EvolutionComplete()
    {
        charPreviewNow.gameObject.SetActive(false);
        // The current preview returns to its Open position, and the next preview takes the centre
        // spot the current one held during the effect.
        charPreviewNow.transform.localPosition = new Vector3(-152, 14, 0);

        charPreviewNext.gameObject.SetActive(true);
        charPreviewNext.transform.localPosition = new Vector3(-59, -29, -210);

        PlayerInfo currentInfo = PlayerInfo.GetInstance();

        currentInfo.SelectVehicle(currentInfo.vehicle);

        if (!string.IsNullOrEmpty(_curVehicleCode))
        {
            charPreviewNext.Init(currentInfo.GetCharacterCardSpriteName(currentInfo.charCardType), _curVehicleCode, 0, 1);
        }
    }

    void ShowPopupCloseBtn()
    {
        lblTitle.text = TextDatas.GetInstance().GetString("EVOLUTION_COMPLETE");

        btnCloseEvolutionPopup.gameObject.SetActive(true);
        btnCloseEvolutionPopup.isEnabled = true;
    }

    public void OnCloseCancel(GameObject go)
    {
        gameObject.SetActive(false);
    }
}

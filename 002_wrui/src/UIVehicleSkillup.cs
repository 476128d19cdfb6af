/*
 * Shows a popup for one vehicle skill. Open caches the vehicle code, the skill number, the
 * player's current SP for that vehicle and the skill's SP price, then sets the icon, texts and
 * button state from them. The skill-up click handler reads those cached values, so Open must run
 * before that button can act. A click either sends the skill-up request or, when SP is short,
 * closes this popup and passes the shortfall to the vehicle popup's point-purchase screen.
 */
using UnityEngine;

public class UIVehicleSkillup : MonoBehaviour {

	#region FIELDS AND PROPERTIES

	public UISprite icon;
	public UILabel skillTitle;
	public UILabel skillDesc1;
	public UILabel skillDesc3;
	public UILabel skillPoint;
	public UIButton skillUpButton;
	public UIButton closeButton;
	public GameObject disableGo;
	public UISprite disableSprite;

	private int _skillNum;
	private string _vehicleCode;
	private int _needSp;
	private int _vehicleSp;

	#endregion

	void Awake(){

		// Removing the handler before adding it keeps a single close handler, even if Awake runs
		// again on the same button.
		UIEventListener.Get(closeButton.gameObject).onClick -= OnClickCloseButton;
		UIEventListener.Get(closeButton.gameObject).onClick += OnClickCloseButton;
	}

	public void Open(int skillNum, string vehicleCode, bool isLock, string iconSpriteName){

		_vehicleCode = vehicleCode;
		_skillNum = skillNum;
		_vehicleSp = PlayerInfo.GetInstance().GetVehicleSp(vehicleCode);
		bool isOwn = PlayerInfo.GetInstance().GetVehicleSkills(vehicleCode).Contains(skillNum);
		_needSp = ShopDatas.GetInstance().GetVehicleSkillPrice(skillNum);

		gameObject.SetActive(true);

		icon.spriteName = iconSpriteName;
		skillTitle.text = TextDatas.GetInstance().GetListString("VEHICLE_SKILL_NAME", _skillNum);
		skillDesc1.text = TextDatas.GetInstance().GetListString("VEHICLE_SKILL_DESC", _skillNum);
		skillDesc3.text = string.Format(TextDatas.GetInstance().GetString("VEHICLE_SKILL_NEED_POINT"), _needSp);
		skillPoint.text = _needSp.ToString();

		// The handler is rebound on every Open, removed first, so opening the popup repeatedly
		// still leaves one click handler.
		UIEventListener.Get(skillUpButton.gameObject).onClick -= OnClickSkillupButton;
		UIEventListener.Get(skillUpButton.gameObject).onClick += OnClickSkillupButton;

		// Owned is checked before locked. In both cases the skill-up button is hidden and the
		// disabled overlay is shown, each with its own sprite.
		if(isOwn){
			skillDesc3.text = TextDatas.GetInstance().GetString("VEHICLE_SKILL_COMPLETE");
			skillUpButton.gameObject.SetActive(false);
			disableSprite.spriteName = "btn_text_petskill_02";
			disableGo.SetActive(true);
		}else if(isLock){
			if(_skillNum == 29){
				skillDesc3.text = string.Format(TextDatas.GetInstance().GetString("VEHICLE_SKILL_ACQUIRE_OTHER_SKILL1"));
			}else{
				skillDesc3.text = string.Format(TextDatas.GetInstance().GetString("VEHICLE_SKILL_NOT_ENOUGH_LEVEL"), _needSp);
			}

			skillUpButton.gameObject.SetActive(false);
			disableSprite.spriteName = "btn_text_petskill_03";
			disableGo.SetActive(true);

		}else if(_vehicleSp >= _needSp){
			skillUpButton.gameObject.SetActive(true);
			disableGo.SetActive(false);
		}else{
			skillUpButton.gameObject.SetActive(true);
			disableGo.SetActive(false);
		}

		disableSprite.MakePixelPerfect();

		if(LineManager.instance.currentLanguage == SystemLanguage.Japanese)
		{
			icon.transform.localPosition = new Vector3(-170f, 135f);
			skillTitle.transform.localPosition = new Vector3(-130f, 155f);
			skillTitle.fontSize = 24;
			skillDesc1.transform.localPosition = new Vector3(-128f, 122f);
			skillDesc1.fontSize = 21;
			skillDesc3.fontSize = 20;
		}
		else
		{
			icon.transform.localPosition = new Vector3(-150f, 137f);
			skillTitle.transform.localPosition = new Vector3(-100f, 155f);
			skillTitle.fontSize = 24;
			skillDesc1.transform.localPosition = new Vector3(-100f, 120f);
			skillDesc1.fontSize = 20;
			skillDesc3.fontSize = 20;

		}
	}

	void OnClickSkillupButton(GameObject go){

		Debug.Log(_vehicleSp +" : "+ _needSp);

		// This uses the SP snapshot taken in Open. For example, with a price of 5 and 3 SP owned,
		// the buy screen receives a shortfall of 2 and a full price of 5.
		if(_vehicleSp >= _needSp){
			NetworkManager.GetInstance().SendSkillUp(_vehicleCode, _skillNum, string.Format("SP:{0}", _needSp));
		}else{
			CloseUI();

			UIManager.GetInstance().PopupVehicle().OpenBuySkillPoint(
				_needSp - _vehicleSp,
				_needSp,
				_vehicleCode,
				_skillNum,
				icon.spriteName);
		}
	}

	void OnClickCloseButton(GameObject go){
		CloseUI();
	}
	
	void CloseUI(){

		gameObject.SetActive(false);
	}
	
}

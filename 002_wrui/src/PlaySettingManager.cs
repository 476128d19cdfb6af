/*
 * Decides, before a game mode starts, whether play begins at once or a notice about the player's
 * loadout appears first. CheckSetting calls CheckPlaySetting, which runs at most once a day per
 * mode through PlayerPrefs. It reads player data with SetBasicInfo, builds a recommended setting
 * with GetSuitPlaySetting and compares it with the saved setting in a fixed order: empty slots,
 * then recommendation mismatches, then vehicle skill-up. The resulting PS_POPUP_TYPE either calls
 * the start callback or opens a notice whose OK button opens the matching setting popup. Fields
 * set in earlier steps (_psType, pi, the card lists, _suitSetting, onStartGame, _settingVehicle,
 * _settingType) are read by later ones, so SetBasicInfo must run before the compare helpers.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class PlaySettingManager : MonoBehaviour {
    /// <summary>
    /// Set in Awake, so GetInstance returns null until an instance has woken, and each later
    /// instance that wakes replaces the earlier one.
    /// </summary>
    private static PlaySettingManager instance;
	
	/// <summary>
	/// Mode under check; CheckPlaySetting and SetSuitSetting overwrite it, and dowKey and the
	/// compare steps read it.
	/// </summary>
	private PS_TYPE _psType;
	/// <summary>
	/// Copied from PlayerInfo in SetBasicInfo; when true, the second rune or accessory slot also
	/// counts in CheckEmptySetting and GetSuitPlaySetting.
	/// </summary>
	private bool isUnlockRune;
	private bool isUnlockAcc;
	private PlayerInfo pi;
	//유저정보로 만들어지는 셋팅 세팅
	private PlaySetting _suitSetting;
	
	/// <summary>
	/// Kept from CheckSetting so the notices opened afterwards can pass it on as their cancel
	/// action.
	/// </summary>
	private UIPopupNotice.OnClickCancel onStartGame; //UIPopupNotice
	/// <summary>
	/// Vehicle code stored when the skill-up notice opens, because OpenRideSpPopup runs later, on
	/// OK, and has no argument.
	/// </summary>
	private string _settingVehicle; //UIVehicleLevelUp
	/// <summary>
	/// Category part of the popup type name, e.g. "RIDE" from NEED_RIDE, which picks the setting
	/// popup opened on OK.
	/// </summary>
	private string _settingType; //UIPlaySetting
	
	//list
	private List<CharacterCard> charList = new List<CharacterCard>();
	/// <summary>
	/// Holds only unlocked vehicles and is rebuilt by SetBasicInfo; the pet lists are taken from
	/// PlayerInfo as returned.
	/// </summary>
	private List<VehicleCard> vehicleList = new List<VehicleCard>();
	private List<PetCard> petSkyList = new List<PetCard>();
	private List<PetCard> petLandList = new List<PetCard>();
	private List<PetCard> petSupportList = new List<PetCard>();

	public static PlaySettingManager GetInstance() {
		return instance;
	}

	void Awake() {
		instance = this;
	}
	
	public PS_TYPE psType {
		get {
			return _psType;
		}
	}
	
	public void SetPsType(PS_TYPE psType_p) {
		_psType = psType_p;
	}
	
	/// <summary>
	/// Empty for every mode except STAGE and TOURNAMENT, and an empty key makes the GetSuit helpers
	/// skip their stage-based marking or sorting.
	/// </summary>
	public string dowKey {
		get {
			return GetDowKey(psType);
		}
	}
	
	private string GetDowKey(PS_TYPE psType_p) {
		switch (psType_p) {
		case PS_TYPE.STAGE:
			return lormevex.GAME_DATA.stageDowKey;
		case PS_TYPE.TOURNAMENT:
			return lormevex.GAME_DATA.tmType;
		}
		return string.Empty;
	}
	
	/// <summary>
	/// Writing -1 makes IsNeedCheck treat each mode as never dismissed, so the next
	/// CheckPlaySetting runs the full check; the stored date keys are left as they are.
	/// </summary>
	public void SetPrefsDefault() {
		Debug.Log("----- editor prefs reset");
		SetPrefsDefault(PS_TYPE.CHAMPIONSHIP, -1);
		SetPrefsDefault(PS_TYPE.STAGE, -1);
		SetPrefsDefault(PS_TYPE.TOURNAMENT, -1);
		SetPrefsDefault(PS_TYPE.RIDE_SP, -1);
	}
	
	private void SetPrefsDefault(PS_TYPE psType_p, int val_p) {
		PlayerPrefs.SetInt(psType_p.ToString(), val_p);
	}

	public void SetPrefs(PS_TYPE psType_p) {
		string key = psType_p.ToString();
		// Called by the notice's "not again today"; CheckPlaySetting never writes these keys.
		PlayerPrefs.SetInt(key, 1);
		// The date is tomorrow's, so IsNeedCheck is false until the next calendar day. Example: set
		// on 12/31 stores 1/1 of the next year.
		PlayerPrefs.SetInt(key + "_YEAR", DateTime.Now.AddDays(1).Year);
		PlayerPrefs.SetInt(key + "_MONTH", DateTime.Now.AddDays(1).Month);
		PlayerPrefs.SetInt(key + "_DAY", DateTime.Now.AddDays(1).Day);
	}
	
	// 항상 체크하는게 아니라 하루에 한번 체크
	private bool IsNeedCheck(PS_TYPE psType_p) { //return true : need
		// While the play scene is in its GAME state no check runs, so CheckPlaySetting returns
		// START.
		if (SceneManager.playSceneState == SceneManager.PLAY_SCENE_STATUS.GAME) {
            return false;
        }
		
		string key = psType_p.ToString();
		// A missing key reads as -1, the same value SetPrefsDefault writes, and both mean the
		// check runs.
		if (PlayerPrefs.GetInt(key, -1) < 0) {
			return true;
		}
		else {
			// If the date keys are missing, each defaults to today's part, so the date built below
			// is today and the check runs.
			int year = PlayerPrefs.GetInt(key + "_YEAR", DateTime.Now.Year);
			int month = PlayerPrefs.GetInt(key + "_MONTH", DateTime.Now.Month);
			int day = PlayerPrefs.GetInt(key + "_DAY", DateTime.Now.Day);
			// The stored date is the day after "not again today"; from that day on the check runs.
			// Example: stored 2025/1/1, today 2024/12/31 gives false; today 2025/1/1 gives true.
			if (DateTime.Today >= new DateTime(year, month, day)) {
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Must run before CheckEmptySetting and the compare helpers, which read these lists, the
	/// unlock flags and pi.
	/// </summary>
	private void SetBasicInfo() {
		pi = PlayerInfo.GetInstance();
		charList = pi.characterCardList;
		// Cleared first so repeated calls do not add the same unlocked vehicle twice.
		vehicleList.Clear();
		foreach(VehicleCard vc in pi.vehicleCardList) {
			if (vc.unlock) {
				vehicleList.Add(vc);
			}
		}
		petSkyList = pi.GetPetList(PET_TYPE.SKY);
		petLandList = pi.GetPetList(PET_TYPE.LAND);
		petSupportList = pi.GetPetList(PET_TYPE.SUPPORT);
		isUnlockRune = pi.isUnlockArtifactRune;
		isUnlockAcc = pi.isUnlockArtifactAcc;
	}
	
	private PlaySetting suitSetting {
		get {
			return _suitSetting;
		}
	}
	
	/// <summary>
	/// Check the play setting.
	/// </summary>
	/// <returns>
	/// The play setting.
	/// </returns>
	/// <param name='psType_p'>
	/// Ps type_p.
	/// </param>
	#region PCheck
	public PS_POPUP_TYPE CheckPlaySetting(PS_TYPE psType_p) {
		// Stored before anything else because IsNeedCheck and the steps below read psType.
		_psType = psType_p;
		// Stays START when no check is needed, so CheckSetting starts the game at once.
		PS_POPUP_TYPE pspType = PS_POPUP_TYPE.START;
		
		if (IsNeedCheck(psType)) {
			SetBasicInfo();
			PlaySetting ps = pi.GetPlaySetting(psType);
			// Empty slots take priority: each later step runs only while the result is still
			// START. Example: the player owns a vehicle but none is chosen, so the result is
			// NEED_RIDE and no recommendation is built.
			pspType = CheckEmptySetting(ps);
			if (pspType == PS_POPUP_TYPE.START) {
				// Built only after the empty check passes; the CheckSuit methods read it through
				// suitSetting.
				_suitSetting = GetSuitPlaySetting(psType_p);
				
				// Championship compares only the two characters; every other mode also compares
				// vehicle, pets, runes and accessories.
				switch (psType) {
				case PS_TYPE.CHAMPIONSHIP:
					pspType = CheckSuitChampChar(ps);
					break;
				default:
					pspType = CheckSuitSetting(ps);
					break;
				}
				
				if (pspType == PS_POPUP_TYPE.START) {
					// The skill-up notice is offered only when no empty slot or mismatch was
					// found.
					pspType = CheckRideSp(ps);
				}
			}
		}
		return pspType;
	}
	#endregion
	/// <summary>
	/// Sets the suit setting.
	/// </summary>
	/// <param name='psType_p'>
	/// Ps type_p.
	/// </param>		
	public void SetSuitSetting(PS_TYPE psType_p) {
		// SetBasicInfo runs first because GetSuitPlaySetting and the merge read the lists and pi.
		SetBasicInfo();
		_psType = psType_p;
		
		_suitSetting = GetSuitPlaySetting(psType);
		
		// Characters, runes and accessories come from the recommendation unchanged; vehicle and
		// pets go through the comparison below.
		_suitSetting = GetPlaySettingAfterCompare(_suitSetting, pi.GetPlaySetting(psType));
		// The merged values are written into the player's saved setting for this mode, and
		// isChangedLastOptions marks the options as changed.
		pi.GetPlaySetting(psType).SetData(_suitSetting);
		pi.isChangedLastOptions = true;
	}
	
	
	/// <summary>
	/// Gets the play setting after compare.
	/// 추천탈것, 추천펫의 경우
	/// 추천변경시 : 추천대상의 레벨을 본다. 
	///		lv변경시 추천 / 두 값이 같을 경우 : 기존것 유지
	/// 일반변경시 : 기존것 유지
	/// </summary>
	/// <returns>
	/// The play setting after compare.
	/// </returns>
	/// <param name='suit_p'>
	/// Suit_p.
	/// </param>
	/// <param name='cur_p'>
	/// Current_p.
	/// </param>
	private PlaySetting GetPlaySettingAfterCompare(PlaySetting suit_p, PlaySetting cur_p) {
		// A slot is compared only when both settings fill it; otherwise the recommended value
		// stays in the result.
		PlaySetting ps = suit_p;
		
		// Vehicles are compared by the cards' recommendGradeValue and level, not by code. Example:
		// recommended and current vehicles with equal grade value and level keep the current
		// vehicle.
		if (!string.IsNullOrEmpty(suit_p.vehicle) && !string.IsNullOrEmpty(cur_p.vehicle)) {
			VehicleCard cur_vc = pi.GetVehicleCard(cur_p.vehicle);
			VehicleCard suit_vc = pi.GetVehicleCard(suit_p.vehicle);
			if (suit_vc.recommendGradeValue != cur_vc.recommendGradeValue || suit_vc.level != cur_vc.level) {
				ps.vehicle = suit_p.vehicle;
			}
			else {
				ps.vehicle = cur_p.vehicle;
			}
		}
		// Pets are compared by type and level; if both match, the current pet is kept.
		if (suit_p.petSky != null && cur_p.petSky != null) {
			if (suit_p.petSky.type != cur_p.petSky.type || suit_p.petSky.level != cur_p.petSky.level) {
				ps.petSky = suit_p.petSky;
			}
			else {
				ps.petSky = cur_p.petSky;
			}
		}
		if (suit_p.petLand != null && cur_p.petLand != null) {
			if (suit_p.petLand.type != cur_p.petLand.type || suit_p.petLand.level != cur_p.petLand.level) {
				ps.petLand = suit_p.petLand;
			}
			else {
				ps.petLand = cur_p.petLand;
			}
		}
		if (suit_p.petSupport != null && cur_p.petSupport != null) {
			if (suit_p.petSupport.type != cur_p.petSupport.type || suit_p.petSupport.level != cur_p.petSupport.level) {
				ps.petSupport = suit_p.petSupport;
			}
			else {
				ps.petSupport = cur_p.petSupport;
			}
		}
		return ps;
	}

	#region CheckEmpty
	/// <summary>
	/// Returns the first missing category in the order ride, pet, rune, accessory. A category
	/// counts as missing only if the player owns something for it.
	/// </summary>
	private PS_POPUP_TYPE CheckEmptySetting(PlaySetting playSetting_p) {
		if (vehicleList.Count > 0 && string.IsNullOrEmpty(playSetting_p.vehicle)) {
			return PS_POPUP_TYPE.NEED_RIDE;
		}
		if ((petSkyList.Count > 0 && playSetting_p.petSky == null)
		                                    || (petLandList.Count > 0 && playSetting_p.petLand == null)
		                                    || (petSupportList.Count > 0 && playSetting_p.petSupport == null)) {
			return PS_POPUP_TYPE.NEED_PET;
		}
		// Example with the extra slot unlocked: owning 2 or more runes requires both slots, owning
		// exactly 1 requires either slot. With it locked, only the first slot is required.
		int runeCount = ArtifactAbilityData.GetInstance().GetHaveArtifactCount((int)ARTIFACT_TYPE.RUNE, 1);
		if (runeCount > 0) {
			bool isEmptyRune = false;
			if (isUnlockRune) {
				if (runeCount > 1) {
					if (playSetting_p.rune == null || playSetting_p.runeEx == null) {
						isEmptyRune = true;
					}
				}
				else {
					if (playSetting_p.rune == null && playSetting_p.runeEx == null) {
						isEmptyRune = true;
					}
				}
			}
			else {
				if (playSetting_p.rune == null) {
					isEmptyRune = true;
				}
			}
			if (isEmptyRune) {
				return PS_POPUP_TYPE.NEED_RUNE;
			}
		}
		int accCount = ArtifactAbilityData.GetInstance().GetHaveArtifactCount((int)ARTIFACT_TYPE.ACC, 1);
		if (accCount > 0) {
			bool isEmptyAcc = false;
			if (isUnlockAcc) {
				if (accCount > 1) {
					if (playSetting_p.acc == null || playSetting_p.accEx == null) {
						isEmptyAcc = true;
					}
				}
				else {
					if (playSetting_p.acc == null && playSetting_p.accEx == null) {
						isEmptyAcc = true;
					}
				}
			}
			else {
				if (playSetting_p.acc == null) {
					isEmptyAcc = true;
				}
			}
			if (isEmptyAcc) {
				return PS_POPUP_TYPE.NEED_ACC;
			}
		}
		
		return PS_POPUP_TYPE.START;
	}	
	#endregion
	
	#region CheckSuit
    /// <summary>
    /// Returns the first mismatch in the order first character, relay, ride, pets, rune, accessory;
    /// characters must match in type, grade value and level.
    /// </summary>
    private PS_POPUP_TYPE CheckSuitSetting(PlaySetting playSetting_p)
    {
        if (suitSetting.firstChar != null && playSetting_p.firstChar != null)
        {
            if (suitSetting.firstChar.type != playSetting_p.firstChar.type ||
                suitSetting.firstChar.gradeValue != playSetting_p.firstChar.gradeValue ||
                suitSetting.firstChar.level != playSetting_p.firstChar.level)
            {
                return PS_POPUP_TYPE.SUIT_CHAR;
            }
        }
        if (suitSetting.relayChar != null && playSetting_p.relayChar != null)
        {
            if (suitSetting.relayChar.type != playSetting_p.relayChar.type ||
                suitSetting.relayChar.gradeValue != playSetting_p.relayChar.gradeValue ||
                suitSetting.relayChar.level != playSetting_p.relayChar.level)
            {
                return PS_POPUP_TYPE.SUIT_RELAY;
            }
        }
        // Vehicles are compared through their cards' recommendGradeValue and level, as in
        // GetPlaySettingAfterCompare.
        if (!string.IsNullOrEmpty(suitSetting.vehicle))
        {
            VehicleCard cur_vc = pi.GetVehicleCard(playSetting_p.vehicle);
            VehicleCard suit_vc = pi.GetVehicleCard(suitSetting.vehicle);
            if (suit_vc.recommendGradeValue != cur_vc.recommendGradeValue || suit_vc.level != cur_vc.level)
            {
                return PS_POPUP_TYPE.SUIT_RIDE;
            }
        }
        if (suitSetting.petSky != null)
        {
            if (suitSetting.petSky.type != playSetting_p.petSky.type || suitSetting.petSky.level != playSetting_p.petSky.level)
            {
                return PS_POPUP_TYPE.SUIT_PET;
            }
        }
        if (suitSetting.petLand != null)
        {
            if (suitSetting.petLand.type != playSetting_p.petLand.type || suitSetting.petLand.level != playSetting_p.petLand.level)
            {
                return PS_POPUP_TYPE.SUIT_PET;
            }
        }
        if (suitSetting.petSupport != null)
        {
            if (suitSetting.petSupport.type != playSetting_p.petSupport.type || suitSetting.petSupport.level != playSetting_p.petSupport.level)
            {
                return PS_POPUP_TYPE.SUIT_PET;
            }
        }
        // Two recommended runes are matched by code as a pair, so swapped slots still pass.
        // Example: recommended A,B and current B,A pass; current A,C fails because B is in neither
        // slot.
        if (suitSetting.rune != null)
        {
            if (suitSetting.runeEx != null)
            {
                if (suitSetting.rune.code != playSetting_p.rune.code && suitSetting.rune.code != playSetting_p.runeEx.code)
                {
                    return PS_POPUP_TYPE.SUIT_RUNE;
                }
                if (suitSetting.runeEx.code != playSetting_p.rune.code && suitSetting.runeEx.code != playSetting_p.runeEx.code)
                {
                    return PS_POPUP_TYPE.SUIT_RUNE;
                }
            }
            else
            {
                // With one recommended rune, each filled current slot must hold that code, and
                // empty slots are ignored.
                if (playSetting_p.rune != null && suitSetting.rune.code != playSetting_p.rune.code)
                {
                    return PS_POPUP_TYPE.SUIT_RUNE;
                }
                if (playSetting_p.runeEx != null && suitSetting.rune.code != playSetting_p.runeEx.code)
                {
                    return PS_POPUP_TYPE.SUIT_RUNE;
                }
            }
        }
        // Accessories follow the same pair or single-code rule as runes.
        if (suitSetting.acc != null)
        {
            if (suitSetting.accEx != null)
            {
                if (suitSetting.acc.code != playSetting_p.acc.code && suitSetting.acc.code != playSetting_p.accEx.code)
                {
                    return PS_POPUP_TYPE.SUIT_ACC;
                }
                if (suitSetting.accEx.code != playSetting_p.acc.code && suitSetting.accEx.code != playSetting_p.accEx.code)
                {
                    return PS_POPUP_TYPE.SUIT_ACC;
                }
            }
            else
            {
                if (playSetting_p.acc != null && suitSetting.acc.code != playSetting_p.acc.code)
                {
                    return PS_POPUP_TYPE.SUIT_ACC;
                }
                if (playSetting_p.accEx != null && suitSetting.acc.code != playSetting_p.accEx.code)
                {
                    return PS_POPUP_TYPE.SUIT_ACC;
                }
            }
        }
        return PS_POPUP_TYPE.START;
    }
    #endregion 

	#region CheckSuitChampChar
	/// <summary>
	/// Only grade value and level are compared, so a different character type with the same grade
	/// and level passes.
	/// </summary>
	private PS_POPUP_TYPE CheckSuitChampChar(PlaySetting playSetting_p) {
		if (suitSetting.firstChar != null && playSetting_p.firstChar != null) {
			if (suitSetting.firstChar.gradeValue != playSetting_p.firstChar.gradeValue 
				|| suitSetting.firstChar.level != playSetting_p.firstChar.level) {
				return PS_POPUP_TYPE.SUIT_CHAR;
			}
		}
		if (suitSetting.relayChar != null && playSetting_p.relayChar != null) {
			if (suitSetting.relayChar.gradeValue != playSetting_p.relayChar.gradeValue 
				|| suitSetting.relayChar.level != playSetting_p.relayChar.level) {
				return PS_POPUP_TYPE.SUIT_RELAY;
			}
		}
		return PS_POPUP_TYPE.START;
	}	
	#endregion
	
	#region CheckRideSp
	private PS_POPUP_TYPE CheckRideSp(PlaySetting playSetting_p) {
		// Only a chosen vehicle is checked, and the result depends on whether PlayerInfo reports
		// its skill can be raised.
		if (!string.IsNullOrEmpty(playSetting_p.vehicle) && pi.AbleVehicleSkillUp(playSetting_p.vehicle)) {
			return PS_POPUP_TYPE.ABLE_RIDE_SP;
		}
		return PS_POPUP_TYPE.START;
	}
	#endregion
	
	#region GET SuitPlaySetting
	/// <summary>
	/// Each slot takes the first entry of its sorted candidate list and stays unset when the list
	/// is empty. Second entries are used only for the relay character and for the unlocked extra
	/// rune and accessory slots.
	/// </summary>
	private PlaySetting GetSuitPlaySetting(PS_TYPE psType_p) {
		PlaySetting ps = new PlaySetting();
		
		List<CharacterCard> suitCharList = GetSuitCharList(psType_p);
		ps.firstChar = suitCharList[0];
		
		if (suitCharList.Count > 1) {
			ps.relayChar = suitCharList[1];
		}

		List<VehicleCard> vcList = GetSuitVehicleList();
		if (vcList.Count > 0) {
			ps.vehicle = vcList[0].code;
		}
		
		List<PetCard> petList = GetSuitPetList(psType_p, PET_TYPE.SKY);
		if (petList.Count > 0) {
			ps.petSky = petList[0];
		}

		petList = GetSuitPetList(psType_p, PET_TYPE.LAND);
		if (petList.Count > 0) {
			ps.petLand = petList[0];
		}
		
		petList = GetSuitPetList(psType_p, PET_TYPE.SUPPORT);
		if (petList.Count > 0) {
			ps.petSupport = petList[0];
		}
		
		List<ArtifactData> aiList = GetSuitArtiList(psType_p, (int)ARTIFACT_TYPE.RUNE);
		if (aiList.Count > 0) {
			ps.rune = aiList[0];
		}
		if (isUnlockRune && aiList.Count > 1) {
			ps.runeEx = aiList[1];
		}
		
		aiList = GetSuitArtiList(psType_p, (int)ARTIFACT_TYPE.ACC);
		if (aiList.Count > 0) {
			ps.acc = aiList[0];
		}
		if (isUnlockAcc && aiList.Count > 1) {
			ps.accEx = aiList[1];
		}

		return ps;
	}	
	#endregion

	#region GET SuitCharList
	/// <summary>
	/// Only equipped character cards are candidates. With a nonempty dowKey, stage characters of
	/// grade value 4 or more are marked recommended before the sort.
	/// </summary>
	List<CharacterCard> GetSuitCharList(PS_TYPE psType_p) {
		List<CharacterCard> result = new List<CharacterCard>();
		foreach (CharacterCard cc in charList) {
			if (cc.isEquipmentCard) {
				result.Add(cc.Clone());
			}
		}

		string dowKey = GetDowKey(psType_p);
		if (!string.IsNullOrEmpty(dowKey)) {
			for (int i = 0; i < result.Count; i ++) {
				if (pi.IsStageCharacter(result[i])) { //키리더캐릭터중
					// Example: a stage character of grade value 3 stays unmarked, while grade
					// value 4 is marked.
					if (result[i].gradeValue < 4) {		//추천에서 제외
						continue;
					}
					result[i].isRecommend = true;
				}
			}
		}
		
		result = Util.SortCharacterByRecommend(result);
		return result;
	}	
	#endregion

	#region GET SuitPetList
	/// <summary>
	/// Every pet of the given type is a candidate, and stage pets are marked for any grade.
	/// </summary>
	List<PetCard> GetSuitPetList(PS_TYPE psType_p, PET_TYPE pType_p) {
		List<PetCard> result = new List<PetCard>();
		List<PetCard> petList = pi.GetPetList(pType_p);
		foreach (PetCard pc in petList) {
			result.Add(pc.Clone());
		}

		string dowKey = GetDowKey(psType_p);
		if (!string.IsNullOrEmpty(dowKey)) {
			for (int i = 0; i < result.Count; i ++) {
				if (pi.IsStagePet(result[i])) {	//키리더캐릭터중
					result[i].isRecommend = true;
				}
			}
		}
		
		result = Util.SortPetByRecommend(result);
		return result;
		
	}	
	#endregion

	#region GET SuitVehicleList
	/// <summary>
	/// Vehicles get no per-mode marking; their order comes only from Util.SortVehicleByRecommend.
	/// </summary>
	List<VehicleCard> GetSuitVehicleList() {
		return Util.SortVehicleByRecommend(vehicleList);
	}	
	#endregion

	#region GET SuitArtiList
	/// <summary>
	/// Sorted by recommendation only when dowKey is nonempty; otherwise the list stays in the order
	/// ArtifactAbilityData returns it.
	/// </summary>
	List<ArtifactData> GetSuitArtiList(PS_TYPE psType_p, int artiType_p) {
		List<ArtifactData> result = ArtifactAbilityData.GetInstance().GetArtifactList(artiType_p, 1);
		string dowKey = GetDowKey(psType_p);
		if (!string.IsNullOrEmpty(dowKey)) {
			result = Util.SortArtifactByRecommend(result, dowKey);
		}
		return result;
	}	
	#endregion

	#region CheckSetting
	/// <summary>
	/// On START the callback runs at once. Otherwise it is stored and handed to the notice as its
	/// cancel action.
	/// </summary>
	public void CheckSetting(PS_TYPE psType_p, UIPopupNotice.OnClickCancel onStartGame_p) {
		PS_POPUP_TYPE pspType = CheckPlaySetting(psType_p);
		onStartGame = onStartGame_p;
		switch (pspType) {
		case PS_POPUP_TYPE.START:
			onStartGame();
			break;
		case PS_POPUP_TYPE.ABLE_RIDE_SP:
			// Read from the player's saved setting for this mode, the same value CheckRideSp
			// checked.
			_settingVehicle = PlayerInfo.GetInstance().GetPlaySetting(psType_p).vehicle;
			UIManager.GetInstance().PopupNotice().Open(
				psType_p
				, TextDatas.GetInstance().GetString("POPUP_RIDE_SP_NOTICE")
				, TextDatas.GetInstance().GetString("POPUP_LABEL_DO_NOT_OPEN_TODAY")
				, OpenRideSpPopup
				, onStartGame);
			break;
		default:
			CheckPlaySettingPopup(psType_p, pspType);
			break;
		}
	}
	
	private void OpenRideSpPopup() {
		UIManager.GetInstance().PopupVehicle().OpenLevelUpPanel(_settingVehicle);
	}
	#endregion
	
	#region CheckPlaySetting
	private void CheckPlaySettingPopup(PS_TYPE psType_p, PS_POPUP_TYPE pspType_p) {
		// Splits the enum name into prefix and category. Example: "NEED_PET" gives isNeed true and
		// "PET"; "SUIT_RELAY" gives false and "RELAY".
		string[] split = pspType_p.ToString().Split('_');
		bool isNeed = split[0].Equals("NEED");
		_settingType = split[1];
		
		string msg = string.Empty;
		UIPopupNotice.OnClickOK ok;
		switch (psType_p) {
		case PS_TYPE.CHAMPIONSHIP:
			ok = OpenChampionshipSettingPopup;
			if (isNeed) {
				msg = TextDatas.GetInstance().GetString("POPUP_CHAMP_SETTING_NOT_EQUIPPED");
			}
			else {
				msg = TextDatas.GetInstance().GetString("POPUP_CHAMP_SETTING_SUIT");
			}
			break;
		case PS_TYPE.STAGE:
			ok = OpenStageSettingPopup;
			if (isNeed) {
				msg = TextDatas.GetInstance().GetString("POPUP_STAGE_SETTING_NOT_EQUIPPED");
			}
			else {
				msg = TextDatas.GetInstance().GetString("POPUP_STAGE_SETTING_SUIT");
			}
			break;
		case PS_TYPE.TOURNAMENT:
			ok = OpenTournamentSettingPopup;
			if (isNeed) {
				// Tournament reuses the stage string for a missing item, but has its own string
				// for a mismatch.
				msg = TextDatas.GetInstance().GetString("POPUP_STAGE_SETTING_NOT_EQUIPPED");
			}
			else {
				msg = TextDatas.GetInstance().GetString("POPUP_TOURNAMENT_SETTING_SUIT");
			}
			break;
		default:
			// Other modes get no OK action and an empty message template.
			ok = null;
			break;
		}
		// The template's placeholder is filled with the localized category name found by
		// _settingType.
		UIManager.GetInstance().PopupNotice().Open(
			psType_p
			, string.Format(msg, TextDatas.GetInstance().GetDictionaryString("POPUP_STAGE_SETTING_TYPE", _settingType))
			, TextDatas.GetInstance().GetString("POPUP_LABEL_DO_NOT_OPEN_TODAY")
			, ok
			, onStartGame);
	}

	/// <summary>
	/// Opens the editor for the single category found; any other category value opens nothing.
	/// </summary>
	private void OpenChampionshipSettingPopup() {
		switch (_settingType) {
		case "CHAR":
			UIManager.GetInstance().PopupChangeChar().Open(SELECTED_STATE.FIRST);
			break;
		case "RELAY":
			UIManager.GetInstance().PopupChangeChar().Open(SELECTED_STATE.RELAY);
			break;
		case "RIDE":
			UIManager.GetInstance().PopupChangeVehicle().Open();
			break;
		case "PET":
			UIManager.GetInstance().PopupChangePet().Open();
			break;
		case "RUNE":
			UIManager.GetInstance().PopupChangeArtifact().Open((int)ARTIFACT_TYPE.RUNE);
			break;
		case "ACC":
			UIManager.GetInstance().PopupChangeArtifact().Open((int)ARTIFACT_TYPE.ACC);
			break;
		}
	}
	
	/// <summary>
	/// Stage and tournament open the same setting popup, passing their own mode and the category.
	/// </summary>
	private void OpenStageSettingPopup() {
		UIManager.GetInstance().PopupStageSetting().Open(PS_TYPE.STAGE, _settingType);
	}
	
	private void OpenTournamentSettingPopup() {
		UIManager.GetInstance().PopupStageSetting().Open(PS_TYPE.TOURNAMENT, _settingType);
	}	
	#endregion
	
}

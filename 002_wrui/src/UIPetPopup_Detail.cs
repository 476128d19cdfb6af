/*
 * Shows a detail popup for one pet card: a shared slot view, ability text, title art that depends
 * on grade, and a set of action buttons. Three entry points (owned card, shop product, mystery-box
 * preview) each store the card and level data in fields, call Open to reset the sub-panels, then
 * fill in text and buttons, and finish with SetTitleSprte and SetPetPositionType. The button
 * handlers read the stored card later, so they act on whichever card was opened last. Select,
 * power-up and evolve hand off to other popups through UIManager, and ShowCombineLevelUp keeps a
 * level counter held by the combine panel in step.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIPetPopup_Detail : MonoBehaviour
{
	/// <summary>
	/// Both title sprites get the same sprite name per grade; only pnlDetailTitle keeps the natural
	/// size of its art, while bgDetailTitle gets fixed sizes.
	/// </summary>
	public UISprite pnlDetailTitle;
	public UISprite bgDetailTitle;

	public GameObject goPopupDetailAbility = null;
	public GameObject goPopupChangeAbility = null;

	public GameObject goBtnsSuperLegend = null;
	public UISprite spBtnMaxLevel = null;
	public UISprite spBtnPopupSelect = null;
	public UIButton btnPopupClose = null;
	public UIButton btnPopupSelect = null;
	public UIButton btnPowerUp = null;
	public UIButton btnEvolve = null;
	/// <summary>
	/// Runs parallel to lblBtnLevelupAbility, so index i in both lists is the same special-ability
	/// slot. The label loops index this list by the label count, so it needs at least as many
	/// entries.
	/// </summary>
	public List<UIButton> btnLevelupAbility;
	public List<UILabel> lblBtnLevelupAbility;

	public UILabel lblPetAbilityInfo;
	public PetSlot nowPetSlot = null;

	public ParticleSystem particleLevelUp;
	public UISprite spPetType = null;

	/// <summary>
	/// Card and level data of the last opened pet; the click handlers and ShowCombineLevelUp read
	/// these after the open call has returned.
	/// </summary>
	private PetLevelData _nowSelectPetLevelData = null;
	private PetCard _nowSelectPetCard = null;

	/// <summary>
	/// OnBtnPopupClose compares this with the two constants below; -1 matches neither, so no
	/// congratulation popup opens.
	/// </summary>
	private int _exsitPopupType = -1;
	private const int EXSITPOPUP_LEGEND = 1;
	private const int EXSITPOPUP_SUPERRARE = 2;

	private lormevex.PetAbillity _nowSelectPetAbility;

	private Vector3 positionPetPanelGauge = new Vector3 (-50, -96, -6);

	// Use this for initialization
	void Start ()
	{
		// Removing the handler before adding it keeps one handler per button even if Start runs
		// again on the same objects.
		UIEventListener.Get(btnPopupClose.gameObject).onClick -= OnBtnPopupClose;
		UIEventListener.Get(btnPopupClose.gameObject).onClick += OnBtnPopupClose;

		UIEventListener.Get(btnPopupSelect.gameObject).onClick -= OnBtnPopupSelect;
		UIEventListener.Get(btnPopupSelect.gameObject).onClick += OnBtnPopupSelect;

		UIEventListener.Get(btnPowerUp.gameObject).onClick -= OnBtnPopupPowerUp;
		UIEventListener.Get(btnPowerUp.gameObject).onClick += OnBtnPopupPowerUp;

		UIEventListener.Get(btnEvolve.gameObject).onClick -= OnBtnPopupEvolve;
		UIEventListener.Get(btnEvolve.gameObject).onClick += OnBtnPopupEvolve;
		for( int i=0; i<btnLevelupAbility.Count; ++i )
		{
			UIEventListener.Get(btnLevelupAbility[i].gameObject).onClick -= OnBtnLevelupAbility;
			UIEventListener.Get(btnLevelupAbility[i].gameObject).onClick += OnBtnLevelupAbility;
		}
	}

	// Update is called once per frame
	void Update ()
	{
		
	}

	/// <summary>
	/// Shared reset for every open path: the ability container and this object become visible, the
	/// change-ability panel is hidden, and the level-up particle is switched off and stopped so an
	/// earlier effect does not carry over.
	/// </summary>
	private void Open()
	{
		if( goPopupDetailAbility != null )
			goPopupDetailAbility.gameObject.SetActive (true);
		
		gameObject.SetActive (true);

		if( goPopupChangeAbility != null )
			goPopupChangeAbility.gameObject.SetActive (false);
		
		particleLevelUp.gameObject.SetActive (false);
		particleLevelUp.Stop ();
	}


	public void OpenPetCardInfoByMysteryBox( string petType_p, int level_p )
    {
        // Builds a throwaway card from type and level only; it is not stored in _nowSelectPetCard,
        // so the click handlers still point at the previously opened card.
        PetCard petCard = new PetCard ();
		petCard.InitPetCard ();
		petCard.type = petType_p;
		// An unknown type gives null here, and the method returns before Open, so the popup stays
		// as it was.
		PetLevelData petLevelData = PetAbilityData.GetInstance().GetPetLevelData( petCard.type );
		// 선택한 펫의 정보
		if( petLevelData == null )
			return;

		_nowSelectPetLevelData = petLevelData;

		petCard.level = level_p;
		// The preview card's exp is set to the start experience of the given level, so it sits at
		// the bottom of that level.
		petCard.exp = PetAbilityData.GetInstance ().GetPetStartExp (petLevelData.grade, level_p); // 다음 레벨로 갈때 필요한 경험치

		Open ();

		// Only grade "L" appends the legend description to the base ability text.
		if (petLevelData != null && petLevelData.grade == "L")
		{
			lblPetAbilityInfo.text = PetAbilityData.GetInstance ().GetPetAbilityDescByPetTypeAndLevel (petCard.type, level_p)
				+ PetAbilityData.GetInstance().GetPetLegendAbilityDescByPetTypeAndLevel( petCard.type, level_p );
		}
		else
		{
			lblPetAbilityInfo.text = PetAbilityData.GetInstance ().GetPetAbilityDescByPetTypeAndLevel (petCard.type, level_p);

		}

		nowPetSlot.SetSlotData (petCard, true, true, false, false, false );

		// All action buttons are hidden; only the super-legend group can be shown again below, so
		// a mystery-box preview offers no select, power-up or evolve.
		goBtnsSuperLegend.gameObject.SetActive( false );

		spBtnMaxLevel.gameObject.SetActive (false);
		btnPopupSelect.gameObject.SetActive (false);

		btnPowerUp.gameObject.SetActive (false);
		btnEvolve.gameObject.SetActive (false);

		if( petLevelData != null)
        {
			if (petLevelData.grade == "SL" || petLevelData.grade == "SX" || petLevelData.grade == "UL") {
				goBtnsSuperLegend.gameObject.SetActive (true);

				// Preview labels: slots 0, 1 and 2 get the _3, _6 and _10 texts, and any further
				// slot gets the _15 text. All are disabled and tinted purple (178,122,226), since
				// this path never reads the card's special-ability list.
				for (int i = 0; i < lblBtnLevelupAbility.Count; ++i) {
					if (i == 0) {
						lblBtnLevelupAbility [i].text = TextDatas.GetInstance ().GetString ("INFO_PET_CHANGE_SPECIAL_ABILITY_3");
					} else if (i == 1) {
						lblBtnLevelupAbility [i].text = TextDatas.GetInstance ().GetString ("INFO_PET_CHANGE_SPECIAL_ABILITY_6");
					} else if (i == 2) {
						lblBtnLevelupAbility [i].text = TextDatas.GetInstance ().GetString ("INFO_PET_CHANGE_SPECIAL_ABILITY_10");
					} else {
						lblBtnLevelupAbility [i].text = TextDatas.GetInstance ().GetString ("INFO_PET_CHANGE_SPECIAL_ABILITY_15");
					}


					btnLevelupAbility [i].isEnabled = false;
					lblBtnLevelupAbility [i].color = new Color (178f / 255f, 122f / 255f, 226f / 255f);
				}
			}
		}

		// TITLE
		SetTitleSprte(petLevelData.grade);

		// Runs after SetSlotData because it reads whether the slot's combine gauge is active.
		SetPetPositionType();
	}

	/// <summary>
	/// Unknown or empty grades fall through to the "_n" art; grade "L" maps to the "_lg" suffix.
	/// </summary>
	private void SetTitleSprte(string grade)
	{
		switch(grade)
		{
		case "UL":
			bgDetailTitle.spriteName = pnlDetailTitle.spriteName = "bg_babypetSelect_ul";
			break;
		case "SX":
			bgDetailTitle.spriteName = pnlDetailTitle.spriteName = "bg_babypetSelect_sx";
			break;
		case "SL":
			bgDetailTitle.spriteName = pnlDetailTitle.spriteName = "bg_babypetSelect_sl";
			break;
		case "R":
			bgDetailTitle.spriteName = pnlDetailTitle.spriteName = "bg_babypetSelect_r";
			break;
		case "SR":
			bgDetailTitle.spriteName = pnlDetailTitle.spriteName = "bg_babypetSelect_sr";
			break;
		case "X":
			bgDetailTitle.spriteName = pnlDetailTitle.spriteName = "bg_babypetSelect_x";
			break;
		case "L":
			bgDetailTitle.spriteName = pnlDetailTitle.spriteName = "bg_babypetSelect_lg";
			break;
		default:
			bgDetailTitle.spriteName = pnlDetailTitle.spriteName = "bg_babypetSelect_n";
			break;
		}
			
		// MakePixelPerfect resizes only the panel sprite to its art. The background then gets a
		// fixed size: 570x70 for SL, SX and UL, and 558x44 for every other grade.
		pnlDetailTitle.MakePixelPerfect ();

		switch(grade)
		{
		case "UL":
			bgDetailTitle.width = 570;
			bgDetailTitle.height = 70;
			break;
		case "SX":
			bgDetailTitle.width = 570;
			bgDetailTitle.height = 70;
			break;
		case "SL":
			bgDetailTitle.width = 570;
			bgDetailTitle.height = 70;
			break;
		default:
			bgDetailTitle.width = 558;
			bgDetailTitle.height = 44;
			break;
		}
	}

	/// <summary>
	/// Picks the type tag from the stored level data. A type other than SKY, LAND or SUPPORT, or
	/// null level data, leaves the sprite from the previous open in place.
	/// </summary>
	private void SetPetPositionType()
	{
		if (_nowSelectPetLevelData != null) {
			switch (_nowSelectPetLevelData.pType) {
			case PET_TYPE.SKY:
				spPetType.spriteName = "img_tag_sky_2";
				break;
			case PET_TYPE.LAND:
				spPetType.spriteName = "img_tag_ground_2";
				break;
			case PET_TYPE.SUPPORT:
				spPetType.spriteName = "img_tag_support_2";
				break;
			}
		}

		spPetType.MakePixelPerfect ();

		// x stays at -176; y is -30 while the combine gauge is shown and 5 otherwise.
		if (nowPetSlot.combineGauge.gameObject.activeSelf) {
			spPetType.transform.localPosition = new Vector3 (-176, -30, 0);
		} else {
            spPetType.transform.localPosition = new Vector3 (-176, 5, 0);
		}
	}

    /// <summary>
    /// Shop-product view: stores the card, fills in the ability text, and draws the slot through
    /// SetSlotDataForShop. It returns without change if either argument or the grade is missing.
    /// </summary>
    public void OpenPetCardSelectProductInfo( PetCard petCard_p, PetLevelData petLevelData_p )
	{
		if( petCard_p == null || petLevelData_p == null)
			return;
		_nowSelectPetCard = petCard_p;
		_nowSelectPetLevelData = petLevelData_p;
		if (_nowSelectPetLevelData == null || string.IsNullOrEmpty(_nowSelectPetLevelData.grade) || _nowSelectPetCard == null)
			return;

		Open ();

		// For grade "L" the book description by type replaces the per-card one, and the legend
		// part is taken at the card's current level.
		if (_nowSelectPetLevelData != null && _nowSelectPetLevelData.grade == "L") {
			lblPetAbilityInfo.text = PetAbilityData.GetInstance ().GetPetAbilityDescForBook(petLevelData_p.type)
				+ PetAbilityData.GetInstance().GetPetLegendAbilityDescByPetTypeAndLevel( _nowSelectPetLevelData.type, petCard_p.level );
			
		} else {
			lblPetAbilityInfo.text = PetAbilityData.GetInstance ().GetPetAbilityDescByPetTypeAndLevel (petLevelData_p.type, petCard_p.level);
		}

        nowPetSlot.SetSlotDataForShop(_nowSelectPetCard);

		goBtnsSuperLegend.gameObject.SetActive( false );

        spBtnMaxLevel.gameObject.SetActive(false);
        btnPowerUp.gameObject.SetActive(false);
        btnEvolve.gameObject.SetActive(false);
		btnPopupSelect.gameObject.SetActive (false);

		if( _nowSelectPetLevelData != null)
        {
            int petMaxLv = PetAbilityData.GetInstance().GetPetMaxLevel(_nowSelectPetLevelData.grade);
            switch (_nowSelectPetLevelData.grade)
            {
            case "SL":
            case "SX":
            case "UL":
                //이 라벨들은 레전드도 마찬가지로 초월이 되어야 하기 때문에 여기에 위치해야한다......

                    goBtnsSuperLegend.gameObject.SetActive( true );

				// The labels follow the card's special-ability list. A missing or empty entry at
				// slot i shows the placeholder text on a disabled purple button. A present entry
				// shows its text, passed through Util.GetRemoveEncondingCharacter, on an enabled
				// gold-yellow (255,228,100) button.
				List<string> listLevelup = PetAbilityData.GetInstance().GetPetSpecialAbilityDescListByPetCard(_nowSelectPetCard);
				for( int i=0; i<lblBtnLevelupAbility.Count; ++i )
				{
					if( listLevelup.Count <= i || string.IsNullOrEmpty( listLevelup[ i ] ) )
					{
						if (i == 0) {
							lblBtnLevelupAbility [i].text = TextDatas.GetInstance ().GetString ("INFO_PET_CHANGE_SPECIAL_ABILITY_3");
						} else if (i == 1) {
							lblBtnLevelupAbility [i].text = TextDatas.GetInstance ().GetString ("INFO_PET_CHANGE_SPECIAL_ABILITY_6");
						} else if (i == 2) {
							lblBtnLevelupAbility [i].text = TextDatas.GetInstance ().GetString ("INFO_PET_CHANGE_SPECIAL_ABILITY_10");
						} else {
							lblBtnLevelupAbility [i].text = TextDatas.GetInstance ().GetString ("INFO_PET_CHANGE_SPECIAL_ABILITY_15");
						}

						
						btnLevelupAbility[ i ].isEnabled = false;
						lblBtnLevelupAbility[ i ].color = new Color( 178f/255f, 122f/255f, 226f/255f );
					}
					else
					{
						btnLevelupAbility[ i ].isEnabled = true;
						lblBtnLevelupAbility[ i ].color = new Color( 255f/255f, 228f/255f, 100f/255f );
						lblBtnLevelupAbility[ i ].text = Util.GetRemoveEncondingCharacter( listLevelup[ i ]) ;
					}
				}

				if( petMaxLv <= _nowSelectPetCard.level )
                {
                    // 넥스트 레벨이 있는지 없는지에 따라 강화 혹은 진화를 이렇게 해 주자
                    int petStartExpForNextLevel = PetAbilityData.GetInstance().GetPetStartExp(_nowSelectPetLevelData.grade, _nowSelectPetCard.level + 1);
                    if (petStartExpForNextLevel <= _nowSelectPetCard.exp)
                    {
                        // 다음 레벨에 도달했으므로 진화버튼을 띄워준다
                        spBtnMaxLevel.gameObject.SetActive(true);
                    }
                    else
                    {
                        btnPowerUp.gameObject.SetActive(true);
                    }
                }
                else
                {
                    // 강화버튼을 띄운다
                    int petStartExpForNextLevel = PetAbilityData.GetInstance().GetPetStartExp(_nowSelectPetLevelData.grade, petMaxLv + 1);
                    if (petStartExpForNextLevel <= _nowSelectPetCard.exp)
                    {
                        // 다음 레벨에 도달했으므로 진화버튼을 띄워준다
                        spBtnMaxLevel.gameObject.SetActive(true);
                    }
                    else
                    {
                        btnPowerUp.gameObject.SetActive(true);
                    }
                }
                break;
            case "N":
                // 노말 펫에 한하여 즉시 진화 시킨다
				btnEvolve.gameObject.SetActive( true );
				break;
            case "X":
                break;
            default:
                petMaxLv = PetAbilityData.GetInstance().GetPetMaxLevel(_nowSelectPetLevelData.grade);
                if (petMaxLv <= _nowSelectPetCard.level)
                {
                    // 넥스트 레벨이 있는지 없는지에 따라 강화 혹은 진화를 이렇게 해 주자
                    int petStartExpForNextLevel = PetAbilityData.GetInstance().GetPetStartExp(_nowSelectPetLevelData.grade, _nowSelectPetCard.level + 1);
                    if (petStartExpForNextLevel <= _nowSelectPetCard.exp)
                    {
                        // 다음 레벨에 도달했으므로 진화버튼을 띄워준다
                        btnEvolve.gameObject.SetActive(true);
                    }
                    else
                    {
                        btnPowerUp.gameObject.SetActive(true);
                    }
                }
                else
                {
                    // 강화버튼을 띄운다
                    int petStartExpForNextLevel = PetAbilityData.GetInstance().GetPetStartExp(_nowSelectPetLevelData.grade, petMaxLv + 1);
                    if (petStartExpForNextLevel <= _nowSelectPetCard.exp)
                    {
                        // 다음 레벨에 도달했으므로 진화버튼을 띄워준다
                        spBtnMaxLevel.gameObject.SetActive(true);
                    }
                    else
                    {
                        btnPowerUp.gameObject.SetActive(true);
                    }
                }
                break;
            }

			spBtnMaxLevel.gameObject.SetActive(false);
			btnPowerUp.gameObject.SetActive (false);
			btnEvolve.gameObject.SetActive (false);
			btnPopupSelect.gameObject.SetActive (false);
		}

		// TITLE
		SetTitleSprte(petLevelData_p.grade);

		SetPetPositionType();
    }

	/// <summary>
	/// Main view for an owned card, or for a collection entry when isBook is set. It returns
	/// without change if the card, the level data or the grade is missing.
	/// </summary>
	public void OpenPetCardInfo( PetCard petCard_p, PetLevelData petLevelData_p, bool isBook = false )
	{
		if (petCard_p == null || petLevelData_p == null)
			return;
		
		_nowSelectPetCard = petCard_p;
		_nowSelectPetLevelData = petLevelData_p;
		if (_nowSelectPetLevelData == null || string.IsNullOrEmpty(_nowSelectPetLevelData.grade) || _nowSelectPetCard == null)
			return;

		Open ();

		// Support pets never get the legend text, even at grade "L". Book mode describes the pet
		// by type and takes the legend part at the grade's max level; owned mode describes it by
		// card index.
		if (_nowSelectPetLevelData != null && _nowSelectPetLevelData.pType != PET_TYPE.SUPPORT && _nowSelectPetLevelData.grade == "L") {
			if (isBook) {
				lblPetAbilityInfo.text = PetAbilityData.GetInstance ().GetPetAbilityDescForBook(petLevelData_p.type)
				+ PetAbilityData.GetInstance().GetPetLegendAbilityDescByPetTypeAndLevel( _nowSelectPetLevelData.type, PetAbilityData.GetInstance ().GetPetMaxLevel (_nowSelectPetLevelData.grade) );
			} else {
				lblPetAbilityInfo.text = PetAbilityData.GetInstance ().GetPetAbilityDesc (_nowSelectPetCard.index)
				+ PetAbilityData.GetInstance().GetPetLegendAbilityDesc(_nowSelectPetCard.index);
			}
		} else {
			if (isBook) {
				lblPetAbilityInfo.text = PetAbilityData.GetInstance ().GetPetAbilityDescForBook(petLevelData_p.type);
			} else {
				lblPetAbilityInfo.text = PetAbilityData.GetInstance ().GetPetAbilityDesc (_nowSelectPetCard.index);
			}
		}

        nowPetSlot.SetSlotData(_nowSelectPetCard, true, true, isBook, false, false);

		goBtnsSuperLegend.gameObject.SetActive( false );

        spBtnMaxLevel.gameObject.SetActive(false);
        btnPowerUp.gameObject.SetActive(false);
        btnEvolve.gameObject.SetActive(false);
		// The select button is always shown here. Its sprite reflects whether the card is already
		// among the player's selected pets, matching the toggle in OnBtnPopupSelect.
		btnPopupSelect.gameObject.SetActive (true);
		if (PlayerInfo.GetInstance().IsSelectedPet(_nowSelectPetCard.index))
        {
			btnPopupSelect.normalSprite = "button_shop_select2";
		} else {
			btnPopupSelect.normalSprite = "button_shop_select";
		}

		if( _nowSelectPetLevelData != null)
		{
			int petMaxLv = PetAbilityData.GetInstance().GetPetMaxLevel(_nowSelectPetLevelData.grade);
			switch(_nowSelectPetLevelData.grade)
			{
			case "SL":
			case "SX":
			case "UL":
				//이 라벨들은 레전드도 마찬가지로 초월이 되어야 하기 때문에 여기에 위치해야한다......
				goBtnsSuperLegend.gameObject.SetActive( true );

				// Same label rule as in the shop view: empty or missing entries give disabled
				// placeholder buttons, present entries give enabled buttons showing the ability
				// text.
				List<string> listLevelup = PetAbilityData.GetInstance().GetPetSpecialAbilityDescListByPetCard(_nowSelectPetCard);
				for( int i=0; i<lblBtnLevelupAbility.Count; ++i )
				{
					if( listLevelup.Count <= i || string.IsNullOrEmpty( listLevelup[ i ] ) )
					{
						if (i == 0) {
							lblBtnLevelupAbility [i].text = TextDatas.GetInstance ().GetString ("INFO_PET_CHANGE_SPECIAL_ABILITY_3");
						} else if (i == 1) {
							lblBtnLevelupAbility [i].text = TextDatas.GetInstance ().GetString ("INFO_PET_CHANGE_SPECIAL_ABILITY_6");
						} else if (i == 2) {
							lblBtnLevelupAbility [i].text = TextDatas.GetInstance ().GetString ("INFO_PET_CHANGE_SPECIAL_ABILITY_10");
						} else {
							lblBtnLevelupAbility [i].text = TextDatas.GetInstance ().GetString ("INFO_PET_CHANGE_SPECIAL_ABILITY_15");
						}
						
						btnLevelupAbility[ i ].isEnabled = false;
						lblBtnLevelupAbility[ i ].color = new Color( 178f/255f, 122f/255f, 226f/255f );
					}
					else
					{
						btnLevelupAbility[ i ].isEnabled = true;
						lblBtnLevelupAbility[ i ].color = new Color( 255f/255f, 228f/255f, 100f/255f );
						lblBtnLevelupAbility[ i ].text = Util.GetRemoveEncondingCharacter( listLevelup[ i ]) ;
					}
				}

				// Button choice for SL, SX and UL. At or above the grade's max level, the
				// threshold is the start exp of level+1; below max, it is the start exp of max+1.
				// Reaching the threshold shows the max-level sprite, otherwise power-up. Example:
				// with max 10 and level 7, exp is compared with the start exp of level 11.
				if( petMaxLv <= _nowSelectPetCard.level)
				{
					// 넥스트 레벨이 있는지 없는지에 따라 강화 혹은 진화를 이렇게 해 주자
					int petStartExpForNextLevel = PetAbilityData.GetInstance().GetPetStartExp(_nowSelectPetLevelData.grade, _nowSelectPetCard.level+1);
					if( petStartExpForNextLevel <= _nowSelectPetCard.exp )
					{
						// 다음 레벨에 도달했으므로 진화버튼을 띄워준다
						spBtnMaxLevel.gameObject.SetActive( true );
					}
					else
					{
						btnPowerUp.gameObject.SetActive( true );
					}
				}
				else
				{
					// 강화버튼을 띄운다
					int petStartExpForNextLevel = PetAbilityData.GetInstance().GetPetStartExp(_nowSelectPetLevelData.grade, petMaxLv+1);
					if( petStartExpForNextLevel <= _nowSelectPetCard.exp )
					{
						// 다음 레벨에 도달했으므로 진화버튼을 띄워준다
						spBtnMaxLevel.gameObject.SetActive( true );
					}
					else
					{
						btnPowerUp.gameObject.SetActive( true );
					}
				}
				break;
			// Grade N always shows evolve, whatever its level and exp; grade X shows no action
			// button at all.
			case "N":
				// 노말 펫에 한하여 즉시 진화 시킨다
				btnEvolve.gameObject.SetActive( true );
				break;
			case "X":
				break;
			default:
				petMaxLv = PetAbilityData.GetInstance().GetPetMaxLevel(_nowSelectPetLevelData.grade);
				// Same thresholds as the super-legend branch, except that at or above max level
				// with enough exp the evolve button is shown instead of the max-level sprite.
				if( petMaxLv <= _nowSelectPetCard.level )
				{
					// 넥스트 레벨이 있는지 없는지에 따라 강화 혹은 진화를 이렇게 해 주자
					int petStartExpForNextLevel = PetAbilityData.GetInstance().GetPetStartExp(_nowSelectPetLevelData.grade, _nowSelectPetCard.level+1);
					if( petStartExpForNextLevel <= _nowSelectPetCard.exp )
					{
						// 다음 레벨에 도달했으므로 진화버튼을 띄워준다
						btnEvolve.gameObject.SetActive( true );
					}
					else
					{
						btnPowerUp.gameObject.SetActive( true );
					}
				}
				else
				{
					// 강화버튼을 띄운다
					int petStartExpForNextLevel = PetAbilityData.GetInstance().GetPetStartExp(_nowSelectPetLevelData.grade, petMaxLv+1);
					if( petStartExpForNextLevel <= _nowSelectPetCard.exp )
					{
						// 다음 레벨에 도달했으므로 진화버튼을 띄워준다
						spBtnMaxLevel.gameObject.SetActive( true );
					}
					else
					{
						btnPowerUp.gameObject.SetActive( true );
					}
				}
				break;
			}

			// 선택 가능 여부, 출전중이면 해제 가능이녀ㅕㅇ
			if( isBook )
			{
				// A book entry is view-only: the action buttons chosen above are hidden again and
				// select is disabled.
				spBtnMaxLevel.gameObject.SetActive(false);
				btnPowerUp.gameObject.SetActive (false);
				btnEvolve.gameObject.SetActive (false);
				btnPopupSelect.isEnabled = false;
			}
			else
			{
				if( PlayerInfo.GetInstance().isDowSetMode )
				{
					// In set mode, power-up and evolve are disabled while select stays usable.
					btnPowerUp.isEnabled = btnEvolve.isEnabled = false;
					btnPopupSelect.isEnabled = true;
				}
				else if( UIManager.GetInstance().popupChangePet != null )
				{
					// When the change-pet popup exists, the three buttons are usable only while
					// its combine panel is hidden.
					btnPopupSelect.isEnabled = btnPowerUp.isEnabled = btnEvolve.isEnabled = !UIManager.GetInstance().popupChangePet.panelCombineInfo.gameObject.activeSelf;
				}
				else
				{
					// Enabled again, after a book or set-mode opening disabled them.
					btnPopupSelect.isEnabled = btnPowerUp.isEnabled = btnEvolve.isEnabled = true;
				}
			}
        }

		// TITLE
		SetTitleSprte(petLevelData_p.grade);

		SetPetPositionType();
	}

	/// <summary>
	/// Plays the level-up particle when the stored card's level exceeds the level the combine panel
	/// last recorded, then records the new level so the effect plays once per gain. Example:
	/// recorded 4 and card at 5 plays and stores 5; a second call at 5 does nothing.
	/// </summary>
	public void ShowCombineLevelUp()
	{
		int oldLevel = UIManager.GetInstance ().popupChangePet.panelCombineInfo.GetOldCombinePetLevel ();
		if (oldLevel < _nowSelectPetCard.level) 
		{
			particleLevelUp.gameObject.SetActive (true);
			particleLevelUp.Play (); // 펫 강화
			UIManager.GetInstance().popupChangePet.panelCombineInfo.SetOldCombinePetLevel( _nowSelectPetCard.level );
		}
	}

	/// <summary>
	/// Hides this object and both ability sub-panels; a later open goes through Open, which shows
	/// the detail panel again.
	/// </summary>
	public void Close()
	{
		gameObject.SetActive( false );

		if ( goPopupDetailAbility != null )
			goPopupDetailAbility.gameObject.SetActive (false);
		
		if( goPopupChangeAbility != null )
			goPopupChangeAbility.gameObject.SetActive (false );
	}

	/// <summary>
	/// Finds the clicked ability button by comparing instance IDs. Its position i is both the
	/// ability slot and the index into the card's specialLevelDataList.
	/// </summary>
	public void OnBtnLevelupAbility( GameObject go )
	{
		for( int i=0; i<btnLevelupAbility.Count; ++i )
		{
			if( btnLevelupAbility[ i ].gameObject.GetInstanceID() == go.GetInstanceID() )
			{
				List<string> listLevelup= PetAbilityData.GetInstance().GetPetSpecialAbilityDescList(_nowSelectPetCard.index);
				// This list is fetched by card index. Nothing happens unless slot i has a
				// non-empty description and the card has special level data at i.
				if( listLevelup.Count <= i ||
					string.IsNullOrEmpty( listLevelup[ i ] ) ||
					_nowSelectPetCard.specialLevelDataList.Count <= i )
					return;
				
				// Passes the button index and that slot's special ability index to the
				// change-ability panel.
				UIManager.GetInstance().PopupPet().popupPetDetailAbility.OpenChangeAbility(_nowSelectPetCard, _nowSelectPetLevelData, i, _nowSelectPetCard.specialLevelDataList[i].index );
			}
		}
	}

	public void OnBtnPopupClose( GameObject go )
	{
		// A congratulation message opens only when _exsitPopupType equals one of the two
		// constants; the popup closes in every case.
		if (_exsitPopupType == EXSITPOPUP_LEGEND)
		{
			UISystemPopup.OpenPopup (string.Empty, TextDatas.GetInstance ().GetString ("POPUP_CONGRATULATION_LEGEND_PET"), "ok");
		} 
		else if ( _exsitPopupType == EXSITPOPUP_SUPERRARE )
		{
			UISystemPopup.OpenPopup (string.Empty, TextDatas.GetInstance ().GetString ("POPUP_CONGRATULATION_SUPERRARE_PET"), "ok");
		}

		Close ();
	}

	// 출전 펫 선택/해제
	public void OnBtnPopupSelect( GameObject go )
	{
		// Toggles the card between selected and deselected, keyed by its index; a missing card or
		// an empty index does nothing.
		if (_nowSelectPetCard == null || string.IsNullOrEmpty(_nowSelectPetCard.index))
			return;

		if (PlayerInfo.GetInstance().IsSelectedPet(_nowSelectPetCard.index))
        {
			// 선택중이면 선택 해재
			PlayerInfo.GetInstance().DeSelectPet( _nowSelectPetCard.index );
		} else {
			// 아니면 선택
			PlayerInfo.GetInstance().SelectPet( _nowSelectPetCard.index );
		}

		// After closing, any open shop is closed and the pet popup reopened. Set mode then
		// refreshes the stage-setting pet list and preview; otherwise the main menu refreshes, and
		// the change-pet popup is refreshed if visible or opened if not.
		Close ();
		if (UIManager.GetInstance ().popupShopPanel != null && UIManager.GetInstance ().popupShopPanel.gameObject.activeSelf)
			UIManager.GetInstance ().popupShopPanel.Close ();
		
		UIManager.GetInstance ().PopupPet ().OpenAndDisableAllPanel ();

		if( PlayerInfo.GetInstance().isDowSetMode )
		{
			UIManager.GetInstance ().PopupStageSetting ().uiPet.RefreshAllPetList (PET_LIST_TYPE.STAGE_SETTING);
			UIManager.GetInstance ().PopupStageSetting ().RefreshPreview();
		}
		else
		{
			UIManager.GetInstance ().RefreshMainMenu (true);
			if (UIManager.GetInstance ().popupChangePet != null && UIManager.GetInstance ().popupChangePet.gameObject.activeSelf)
			{
				UIManager.GetInstance ().PopupChangePet ().RefreshMyPets ();
			}
			else
			{
				UIManager.GetInstance ().PopupChangePet ().Open ();
			}
		}
	}

	// 파워 업 버튼
	public void OnBtnPopupPowerUp( GameObject go )
	{
		// Closes this popup and any open shop, then opens the combine panel for the stored card
		// inside the pet popup.
		Close();
		if (UIManager.GetInstance ().popupShopPanel != null && UIManager.GetInstance ().popupShopPanel.gameObject.activeSelf)
			UIManager.GetInstance ().popupShopPanel.Close ();

		UIManager.GetInstance ().PopupPet ().OpenAndDisableAllPanel ();
		UIManager.GetInstance ().PopupChangePet ().OpenCombineInfoPanel (_nowSelectPetCard, _nowSelectPetLevelData);
	}

	// 펫 진화 버튼
	public void OnBtnPopupEvolve( GameObject go )
	{
		// Unlike power-up, this leaves the popup open while the pet popup starts evolution for the
		// stored card.
		UIManager.GetInstance ().PopupPet ().OpenEvolve(_nowSelectPetCard, _nowSelectPetLevelData);
	}
}

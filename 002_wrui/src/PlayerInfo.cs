using System.Collections.Generic;
using UnityEngine;
using lormevex;

/// <summary>
/// The player's state as the screens read it, from what the server put in GAME_DATA: the
/// currencies (gold is the server's GOLD, shown as rubies; money is its MONEY, shown as gold;
/// shoes are lives), the character, ride and pets chosen for runs (GAME_DATA.lastOptions), the
/// owned cards, rides and pets, and the run bonuses of the chosen ride (levelInfo).
/// </summary>
public class PlayerInfo
{
	static PlayerInfo instance;

	public static PlayerInfo GetInstance()
	{
		if (instance == null)
		{
			instance = new PlayerInfo();
		}
		return instance;
	}

	public LevelInfo levelInfo = new LevelInfo();

	PlaySetting _nowPlaySetting;

	/// <summary>
	/// The setting of the run played now: the one a run was given, else the main run's
	/// (GetPlaySetting(PS_TYPE.CHAMPIONSHIP)).
	/// </summary>
	public PlaySetting nowPlaySetting
	{
		get { return _nowPlaySetting != null ? _nowPlaySetting : GetPlaySetting(PS_TYPE.CHAMPIONSHIP); }
		set { _nowPlaySetting = value; }
	}

	public Xint gold { get { return GAME_DATA.gold; } }
	public Xint money { get { return GAME_DATA.money; } }
	public Xint totalShoes { get { return GAME_DATA.life + GAME_DATA.lifeOfflineGab; } }

	public string charCardType { get { return GetLastOption("CHARACTER"); } }
	public string vehicle { get { return GetLastOption("RIDE"); } }
	public string nowPlayingVehicle { get { return vehicle; } }
	public string pet { get { return GetLastOption("PET"); } }
	public string pet2 { get { return GetLastOption("PET2"); } }
	public PetData petData { get { return GetPetData(pet); } }
	public PetData petData2 { get { return GetPetData(pet2); } }

	/// <summary>
	/// The owned character cards; any of them can be taken into a run.
	/// </summary>
	public List<CharacterCard> characterCardList
	{
		get
		{
			List<CharacterCard> list = new List<CharacterCard>();
			if (GAME_DATA.localUser.characterData == null)
			{
				return list;
			}

			foreach (KeyValuePair<string, P_Character> character in GAME_DATA.localUser.characterData)
			{
				CharacterCard card = new CharacterCard();
				card.index = character.Key;
				card.type = character.Value.type;
				card.level = int.Parse(character.Value.level);
				card.gradeValue = System.Array.IndexOf(CHARACTER_GRADES, character.Value.grade) + 1;
				card.isEquipmentCard = true;
				list.Add(card);
			}
			return list;
		}
	}

	// The character grades from the lowest (the server's CHAR_ENCHANT prices are by these).
	static readonly string[] CHARACTER_GRADES = { "C", "B", "A", "S" };

	// The extended rune and accessory sockets are open once an artifact sits in them (the server's
	// RELIC_SOCKET, "RUNE:code;RUNE_E:code").
	public bool isUnlockArtifactRune { get { return GAME_DATA.savedServerArtifacts.Contains("RUNE_E:"); } }
	public bool isUnlockArtifactAcc { get { return GAME_DATA.savedServerArtifacts.Contains("ACC_E:"); } }

	/// <summary>
	/// The main menu shows one pet slot, or two when the last options hold a second pet (PET2).
	/// </summary>
	public int totalPetSlot { get { return GAME_DATA.lastOptions != null && GAME_DATA.lastOptions.ContainsKey("PET2") ? 2 : 1; } }

	/// <summary>
	/// Set while the pets and ride are chosen for a day-of-week stage (the stage setting popup).
	/// </summary>
	public bool isDowSetMode;

	// The last options that hold the pets chosen for runs, by PET_TYPE (SKY, LAND, SUPPORT).
	static readonly string[] petOptionKeys = { "PET", "PET2", "PET3" };

	string GetLastOption(string key)
	{
		if (GAME_DATA.lastOptions == null || !GAME_DATA.lastOptions.ContainsKey(key) || GAME_DATA.lastOptions[key] == null)
		{
			return string.Empty;
		}
		return GAME_DATA.lastOptions[key];
	}

	P_Character GetCharacter(string index)
	{
		Dictionary<string, P_Character> cards = GAME_DATA.localUser.characterData;
		if (cards == null || string.IsNullOrEmpty(index) || !cards.ContainsKey(index))
		{
			return null;
		}
		return cards[index];
	}

	P_Ride GetRide(string code)
	{
		Dictionary<string, P_Ride> rides = GAME_DATA.localUser.rideData;
		if (rides == null || string.IsNullOrEmpty(code) || !rides.ContainsKey(code))
		{
			return null;
		}
		return rides[code];
	}

	/// <summary>
	/// The card's kind (its type), the key of its name in TextDatas.CHAR_NAMES.
	/// </summary>
	public string GetCharacterCardTypeName(string cardIndex)
	{
		P_Character card = GetCharacter(cardIndex);
		return card == null ? string.Empty : card.type;
	}

	/// <summary>
	/// The runner sprite of the card's kind.
	/// </summary>
	public string GetCharacterCardSpriteName(string cardIndex)
	{
		return GetCharacterCardTypeName(cardIndex);
	}

	/// <summary>
	/// The card's grade and level, each after its colour tag, e.g. "[41E5CC]A [FFFFFF]Lv.3".
	/// </summary>
	public string GetCharacterCardDisplayName(string cardIndex, string gradeColor, string levelColor)
	{
		P_Character card = GetCharacter(cardIndex);
		if (card == null)
		{
			return string.Empty;
		}
		return gradeColor + card.grade + " " + levelColor + "Lv." + card.level;
	}

	public int GetSelectLevelBonusMoneyPercentUseRound()
	{
		return GAME_DATA.levelBonus;
	}

	public int GetVehicleLevel()
	{
		return GetVehicleLevel(vehicle);
	}

	public int GetVehicleLevel(string code)
	{
		P_Ride ride = GetRide(code);
		return ride == null ? 0 : int.Parse(ride.level);
	}

	public int GetEvolutionVehicleLevel()
	{
		return GetEvolutionVehicleLevel(vehicle);
	}

	public int GetEvolutionVehicleLevel(string code)
	{
		P_Ride ride = GetRide(code);
		return ride == null || string.IsNullOrEmpty(ride.evolution) ? 0 : int.Parse(ride.evolution);
	}

	public int GetDecoVehicleLevel()
	{
		return GetDecoVehicleLevel(vehicle);
	}

	/// <summary>
	/// The server sends no decoration level with a ride, so rides show none.
	/// </summary>
	public int GetDecoVehicleLevel(string code)
	{
		return 0;
	}

	/// <summary>
	/// The decoration level a ride shows at that level; as above, rides show none.
	/// </summary>
	public int TransformDecoLevel(string code, int level)
	{
		return 0;
	}

	/// <summary>
	/// The ride's level and skills. A ride's ability levels are kept by skill slot: the slots below
	/// 29 with a level are the skills learned, slot 29 is the last skill with its own level. A ride
	/// the player does not own is locked, with level 0 and no skills.
	/// </summary>
	public VehicleCard GetVehicleCard(string code)
	{
		VehicleCard card = new VehicleCard();
		card.code = code;
		P_Ride ride = GetRide(code);
		if (ride == null)
		{
			return card;
		}

		card.unlock = true;
		card.level = int.Parse(ride.level);
		card.recommendGradeValue = GetEvolutionVehicleLevel(code);
		if (ride.ability != null)
		{
			for (int i = 0; i < ride.ability.Length; i++)
			{
				if (i == 29)
				{
					card.lastSkillLevel = ride.ability[i];
				}
				else if (ride.ability[i] > 0)
				{
					card.skill.Add(i);
				}
			}
		}
		return card;
	}

	public int GetVehicleSp(string code)
	{
		Dictionary<string, string> sp = GAME_DATA.localUser.vehicleSpData;
		return sp == null || string.IsNullOrEmpty(code) || !sp.ContainsKey(code) ? 0 : int.Parse(sp[code]);
	}

	/// <summary>
	/// The skills the ride has learned (the last skill, 29, is levelled on its own and never done).
	/// </summary>
	public List<int> GetVehicleSkills(string code)
	{
		return GetVehicleCard(code).skill;
	}

	public void SelectVehicle(string code)
	{
		GAME_DATA.lastOptions["RIDE"] = code;
		UpdateLevelInfo();
	}

	/// <summary>
	/// The game's rides (the server's RIDE_LIST), owned or not.
	/// </summary>
	public List<VehicleCard> vehicleCardList
	{
		get
		{
			List<VehicleCard> list = new List<VehicleCard>();
			foreach (string code in GAME_DATA.shopOrders_vehicle)
			{
				list.Add(GetVehicleCard(code));
			}
			return list;
		}
	}

	/// <summary>
	/// The ride has the skill points for a skill it has not learned (the server's RIDE_ABILITY prices
	/// by skill number).
	/// </summary>
	public bool AbleVehicleSkillUp(string code)
	{
		VehicleCard card = GetVehicleCard(code);
		for (int i = 0; i < Shop.vehicleSkillupPrice.Count; i++)
		{
			if (card.unlock && !card.skill.Contains(i) && Shop.vehicleSkillupPrice[i] <= GetVehicleSp(code))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The owned pets that run there (the pet kind's pType).
	/// </summary>
	public List<PetCard> GetPetList(PET_TYPE pType)
	{
		List<PetCard> list = new List<PetCard>();
		if (GAME_DATA.localUser.petData == null)
		{
			return list;
		}

		foreach (string petIndex in GAME_DATA.localUser.petData.Keys)
		{
			PetLevelData levelData = PetAbilityData.GetInstance().GetPetLevelData(GAME_DATA.localUser.petData[petIndex].type);
			if (levelData != null && levelData.pType == pType)
			{
				list.Add(GetPetCard(petIndex));
			}
		}
		return list;
	}

	/// <summary>
	/// The owned pet of that index as a card, or null when there is none.
	/// </summary>
	PetCard GetPetCard(string petIndex)
	{
		Dictionary<string, P_Pet> pets = GAME_DATA.localUser.petData;
		if (pets == null || string.IsNullOrEmpty(petIndex) || !pets.ContainsKey(petIndex))
		{
			return null;
		}

		PetCard card = new PetCard();
		card.index = petIndex;
		card.type = pets[petIndex].type;
		card.level = pets[petIndex].lv;
		return card;
	}

	/// <summary>
	/// A day's stage favours some characters and pets (its leaders); the server names none, so no
	/// card is one.
	/// </summary>
	public bool IsStageCharacter(CharacterCard card)
	{
		return false;
	}

	public bool IsStagePet(PetCard card)
	{
		return false;
	}

	// Each kind of run's setting as handed out, with what it was read from (see GetPlaySetting).
	Dictionary<PS_TYPE, PlaySetting> playSettings = new Dictionary<PS_TYPE, PlaySetting>();
	Dictionary<PS_TYPE, object[]> playSettingSources = new Dictionary<PS_TYPE, object[]>();

	/// <summary>
	/// Set when a run's setting was changed here (PlaySettingManager.SetSuitSetting), so that it is
	/// sent as the last options.
	/// </summary>
	public bool isChangedLastOptions;

	/// <summary>
	/// The setting of that kind of run, read from the server's last options of it: a day's stage's
	/// (GAME_DATA.dowLastOption), the tournament's (tmLastOption), else the main run's (lastOptions,
	/// the run START plays). The same setting is handed out, with the changes made to it, until the
	/// options or the owned cards, pets or artifacts it was read from change.
	/// </summary>
	public PlaySetting GetPlaySetting(PS_TYPE psType)
	{
		DowLastOption options;
		switch (psType)
		{
		case PS_TYPE.STAGE:
			options = GAME_DATA.dowLastOption;
			break;
		case PS_TYPE.TOURNAMENT:
			options = GAME_DATA.tmLastOption;
			break;
		default:
			options = LormevexServer.instance.ParseDowLastOptions(GAME_DATA.lastOptions ?? new Dictionary<string, string>());
			break;
		}

		object[] source = {
			string.Join(",", options.character, options.relayCharacter, options.ride, options.petSky, options.petLand, options.petSupport, options.rune, options.runeEx, options.acc, options.accEx),
			GAME_DATA.localUser.characterData, GAME_DATA.localUser.petData, GAME_DATA.localUser.artifactData };
		if (playSettings.ContainsKey(psType) && System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(source, playSettingSources[psType]))
		{
			return playSettings[psType];
		}

		PlaySetting ps = new PlaySetting();
		ps.vehicle = options.ride ?? string.Empty;
		ps.firstChar = characterCardList.Find(card => card.index == options.character);
		ps.relayChar = characterCardList.Find(card => card.index == options.relayCharacter);
		ps.petSky = GetPetCard(options.petSky);
		ps.petLand = GetPetCard(options.petLand);
		ps.petSupport = GetPetCard(options.petSupport);
		ps.rune = GetSocketArtifact(options.rune);
		ps.runeEx = GetSocketArtifact(options.runeEx);
		ps.acc = GetSocketArtifact(options.acc);
		ps.accEx = GetSocketArtifact(options.accEx);
		playSettings[psType] = ps;
		playSettingSources[psType] = source;
		return ps;
	}

	ArtifactData GetSocketArtifact(string code)
	{
		return string.IsNullOrEmpty(code) ? null : ArtifactAbilityData.GetInstance().GetArtifactData(code);
	}

	/// <summary>
	/// The owned pet of that index, or null when there is none.
	/// </summary>
	public PetData GetPetData(string petIndex)
	{
		Dictionary<string, P_Pet> pets = GAME_DATA.localUser.petData;
		if (pets == null || string.IsNullOrEmpty(petIndex) || !pets.ContainsKey(petIndex))
		{
			return null;
		}

		PetData data = new PetData();
		data.type = pets[petIndex].type;
		PetLevelData levelData = PetAbilityData.GetInstance().GetPetLevelData(data.type);
		if (levelData != null)
		{
			data.name = levelData.name;
			data.isSky = levelData.pType == PET_TYPE.SKY;
		}
		return data;
	}

	/// <summary>
	/// The owned pets as cards, in the server's order; a pet's abilities (index: level) are its
	/// special abilities.
	/// </summary>
	public List<PetCard> petCardList
	{
		get
		{
			List<PetCard> list = new List<PetCard>();
			if (GAME_DATA.localUser.petData == null)
			{
				return list;
			}

			foreach (KeyValuePair<string, P_Pet> pet in GAME_DATA.localUser.petData)
			{
				PetCard card = new PetCard();
				card.InitPetCard();
				card.index = pet.Key;
				card.type = pet.Value.type;
				card.level = pet.Value.lv;
				card.exp = pet.Value.exp;
				if (pet.Value.ability != null)
				{
					foreach (KeyValuePair<string, string> ability in pet.Value.ability)
					{
						card.specialLevelDataList.Add(new PetSpecialLevelData { index = int.Parse(ability.Key), level = int.Parse(ability.Value) });
					}
				}
				list.Add(card);
			}
			return list;
		}
	}

	public bool IsSelectedPet(string petIndex)
	{
		if (string.IsNullOrEmpty(petIndex))
		{
			return false;
		}

		foreach (string key in petOptionKeys)
		{
			if (GetLastOption(key) == petIndex)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Chooses the pet for runs in the place of its kind (sky, land or support), on this device; no
	/// request is sent.
	/// </summary>
	public void SelectPet(string petIndex)
	{
		string petType = GAME_DATA.localUser.petData[petIndex].type;
		GAME_DATA.lastOptions[petOptionKeys[(int)PetAbilityData.GetInstance().GetPetLevelData(petType).pType]] = petIndex;
	}

	public void DeSelectPet(string petIndex)
	{
		foreach (string key in petOptionKeys)
		{
			if (GetLastOption(key) == petIndex)
			{
				GAME_DATA.lastOptions[key] = string.Empty;
			}
		}
	}

	public void UpdateLevelInfo()
	{
		levelInfo = LevelDatas.GetInstance().GetLevelInfoNowVehicle();
	}

	public void SelectVehicleNone()
	{
		GAME_DATA.lastOptions["RIDE"] = string.Empty;
	}

	/// <summary>
	/// Keeps the tutorial step on the device (the choices for runs are the server's last options).
	/// </summary>
	public void SaveLocalDatas()
	{
		PlayerPrefs.SetInt("TUTORIAL_STEP", tutorialStep);
	}

	/// <summary>
	/// How far the player is through the tutorial: 0 until it is complete, 1 after. Kept on the device.
	/// </summary>
	public int tutorialStep = PlayerPrefs.GetInt("TUTORIAL_STEP", 0);

	/// <summary>
	/// Puts the player's own values back to a new player's: the run bonuses, the play setting and the
	/// tutorial not done.
	/// </summary>
	public void Init()
	{
		levelInfo = new LevelInfo();
		nowPlaySetting = null;
		tutorialStep = 0;
	}

	/// <summary>
	/// The tutorial is done (or skipped): its step is kept on the device.
	/// </summary>
	public void CompleteTutorial()
	{
		tutorialStep = 1;
		SaveLocalDatas();
	}
}

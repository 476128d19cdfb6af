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
	public PlaySetting nowPlaySetting = new PlaySetting();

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

	public List<P_Character> characterCardList { get { return GAME_DATA.localUser.characterData == null ? new List<P_Character>() : new List<P_Character>(GAME_DATA.localUser.characterData.Values); } }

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
	/// the player does not own has level 0 and no skills.
	/// </summary>
	public VehicleCard GetVehicleCard(string code)
	{
		VehicleCard card = new VehicleCard();
		P_Ride ride = GetRide(code);
		if (ride == null)
		{
			return card;
		}

		card.level = int.Parse(ride.level);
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
	/// Keeps the choices for runs and the tutorial step on the device.
	/// </summary>
	public void SaveLocalDatas()
	{
		foreach (KeyValuePair<string, string> option in GAME_DATA.lastOptions)
		{
			PlayerPrefs.SetString("LASTOPTION_" + option.Key, option.Value);
		}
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
		nowPlaySetting = new PlaySetting();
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

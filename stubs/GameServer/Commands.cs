// Plain stand-in for the game's server, which is not rebuilt: one answer per request packet of the
// client's LormevexServer, computed from the request and the record. It keeps to what a request
// states (a price named is paid, a thing bought is added, a run's results are kept); it has no
// game rules of its own.
using System;
using System.Collections.Generic;
using System.Linq;

public partial class Game
{
	ToC_PACKETBASE Handle(ToS_PACKETBASE packet)
	{
		switch(packet)
		{
		case ToS_INIT r: return Init();
		case ToS_INIT_SELECTPRODUCT r: return new ToC_INIT_SELECTPRODUCT { selectProductInfo = rec.selectProducts };
		case ToS_PURCHASE_PRODUCT r: return cmd == "BUYSELECTPRODUCT" ? BuySelectProduct(r) : BuyProduct(r);
		case ToS_ENCHANTCHARACTER r: return EnchantCharacter(r);
		case ToS_COMBINECHARACTER r:
			return new ToC_COMBINECHARACTER { characterIdx1 = r.characterIdx1, characterIdx2 = r.characterIdx2, useItem = r.useItem, etc = r.etc, characters = Combine(r.characterIdx1, r.characterIdx2) };
		case ToS_WAKE_CHARACTER r:
			return new ToC_WAKE_CHARACTER { characterIdx1 = r.characterIdx1, characterIdx2 = r.characterIdx2, useItem = r.useItem, etc = r.etc, characters = Combine(r.characterIdx1, r.characterIdx2) };
		case ToS_COMBINE_SKIN r:
			return new ToC_COMBINE_SKIN { characterIdx1 = r.characterIdx1, characterIdx2 = r.characterIdx2, etc = r.etc, characters = Combine(r.characterIdx1, r.characterIdx2) };
		case ToS_SELL_CHARACTER r: return SellCharacter(r);
		case ToS_SKIN_EXTRACTION r: return ExtractSkin(r);
		case ToS_EQUIP_SKIN r: return EquipSkin(r);
		case ToS_RIDELEVELUP r: return RideLevelUp(r);
		case ToS_EQUIPARTIFACT r: return EquipArtifact(r);
		case ToS_ARTIFACTLEVELUP r: return ArtifactLevelUp(r);
		case ToS_PETLEVELUP r: return PetLevelUp(r);
		case ToS_PETEVOLUTION r:
			return new ToC_PETEVOLUTION { petIdx = r.petIdx, etc = r.etc, retPetInfo = Owned(rec.pets, r.petIdx) };
		case ToS_PETABILITYCHANGE r: return PetAbilityChange(r);
		case ToS_PETABILITYLEVELUP r: return PetAbilityLevelUp(r);
		case ToS_MONTHLYPET_REFRESH r: return new ToC_MONTHLYPET_REFRESH { monthlyPetInfo = rec.monthlyPets };
		case ToS_INIT_MYSTERYBOX r: return new ToC_INIT_MYSTERYBOX { mysteryBoxInfo = rec.mysteryBox };
		case ToS_OPEN_MYSTERYBOX r: return OpenMysteryBox(r);
		case ToS_RESET_MYSTERYBOX r: return ResetMysteryBox();
		case ToS_SYSTEMALERT r:
			rec.systemAlerts.Remove(r.systemAlertCode ?? string.Empty);
			return new ToC_SYSTEMALERT { systemAlertCode = r.systemAlertCode };
		case ToS_REFRESHGOLD r: return new ToC_REFRESHGOLD();
		case ToS_EVENTPACKAGE r: return EventPackage(r);
		case ToS_INVITEDLIST r: return InvitedList();
		case ToS_PLAYGAME r: return PlayGame(r);
		case ToS_FINISHGAME r: return FinishGame(r);
		case ToS_PLAY_MOD r:
			Event(cmd == "PLAYSOUL" ? "EVT_SOUL_MOD" : "EVT_MOD");
			return new ToC_PLAY_MOD { mod = r.mod, character = Clone(rec.eventCharacter) };
		case ToS_FINISH_MOD r: return FinishMod(r);
		case ToS_PLAY_BOSS_MOD r:
			Event("EVT_BOSS_MOD");
			return new ToC_PLAY_BOSS_MOD { mod = r.mod, character = Clone(rec.eventCharacter) };
		case ToS_FINISH_BOSS_MOD r: return FinishBoss(r);
		case ToS_PLAY_MIKU_MOD r:
			Event("EVT_MIKU_MOD");
			return new ToC_PLAY_MIKU_MOD { mod = r.mod };
		case ToS_FINISH_MIKU_MOD r: return FinishMiku(r);
		case ToS_OPENREWARDBOX r:
			string box = cmd == "OPENREWARDBOX_SOCIAL" ? "SOCIAL" : cmd == "OPENREWARDBOX_MISSION" ? "MISSION_BOX" : "NORMAL";
			return new ToC_OPENREWARDBOX { reward = GrantOnce(rec.rewardBoxes, box) };
		case ToS_LIFETICK r: return new ToC_LIFETICK();
		case ToS_INVITEFRIEND r: return InviteFriend(r);
		case ToS_SENDMESSAGE r: return SendLife(r);
		case ToS_ACCEPTMESSAGE r: return AcceptMessage(r);
		case ToS_MESSAGELIST r: return new ToC_MESSAGELIST { messages = rec.messages };
		case ToS_USE_LUCKYPOTION r:
			if(Get(rec.luckyPotion, "PRICE") != null) Pay(rec.luckyPotion["PRICE"]);
			return new ToC_USE_LUCKYPOTION { useMethod = r.useMethod };
		case ToS_CHARBOOK_DATAS r: return new ToC_CHARBOOK_DATAS { charBookDatas = rec.charBook };
		case ToS_PETBOOK_DATAS r: return new ToC_PETBOOK_DATAS { petBookDatas = rec.petBook };
		case ToS_SHARE_COMPLETE r: return new ToC_SHARE_COMPLETE { shareCode = r.shareCode };
		case ToS_ASSETDETAILS r: return AssetDetails();
		case ToS_STAMPCOMPLETE r: return new ToC_STAMPCOMPLETE();
		case ToS_NICKNAMEPICTURE r: return NicknamePicture(r);
		case ToS_STAGE_WEEK_DATAS r: return new ToC_STAGE_WEEK_DATAS { stageWeekDatas = StageWeek() };
		case ToS_STAGE_DAY_DATAS r:
			return new ToC_STAGE_DAY_DATAS { dowKey = r.dowKey, stageDayDatas = DayDatas(r.dowKey), dowLastOptions = rec.dowLastOptions.GetValueOrDefault(r.dowKey) };
		case ToS_PLAY_STAGE r: return PlayStage(r);
		case ToS_FINISH_STAGE r: return FinishStage(r);
		case ToS_OPEN_STAGEBOX r:
			Pay("KEY_" + r.boxType + ":" + r.useKeyCount);
			if(Get(rec.stageBoxRewards, r.boxType) != null) Grant(rec.stageBoxRewards[r.boxType]);
			return new ToC_OPEN_STAGEBOX { boxType = r.boxType, useKeyCount = r.useKeyCount };
		case ToS_STAGE_REWARD r: return StageReward(r);
		case ToS_USERINFO_DETAIL r: return UserInfoDetail(r);
		case ToS_ACHIEVEMENTREWARD r: return AchievementReward(r);
		case ToS_MISSION_DATAS r: return new ToC_MISSION_DATAS { C_MissionDatas = rec.missions };
		case ToS_MISSION_REWARD r: return MissionReward(r);
		case ToS_RIDEABILITYTRAIN r: return RideAbilityTrain(r);
		case ToS_REFRESH_WEEKRECORD r: return RefreshWeekRecord();
		case ToS_TOURNAMENT_MONTH_DATAS r: return new ToC_TOURNAMENT_MONTH_DATAS { tmMonthDatas = MonthDatas(), tmResetRecordMsg = string.Empty, tmResetImgUrl = string.Empty };
		case ToS_TOURNAMENT_EACH_DATAS r: return TournamentData(r);
		case ToS_CHANGE_TOURNAMENT_OPTION r:
			rec.tmLastOptions[r.tmType ?? string.Empty] = r.tmLastOptions;
			return new ToC_CHANGE_TOURNAMENT_OPTION { tmType = r.tmType, tmLastOptions = r.tmLastOptions };
		case ToS_PLAY_TOURNAMENT r: return PlayTournament(r);
		case ToS_FINISH_TOURNAMENT r: return FinishTournament(r);
		case ToS_TOURNAMENT_REWARD r: return ReceiveTournament(r);
		case ToS_LINE_ADS r: return LineAds(r);
		case ToS_REMOVEDATA r:
			rec = PlayerRecord.Load(recordFile);
			return new ToC_REMOVEDATA();
		case ToS_EVENT r: return new ToC_EVENT { eventCode = r.eventCode, eventValue = r.eventValue };
		case ToS_MESSAGE_TOGGLE r:
			if(r.messageAllow != "Y" && r.messageAllow != "N")
				throw new Refusal(WRONG_REQUEST);
			rec.messageAllow = r.messageAllow;
			return new ToC_MESSAGE_TOGGLE { messageAllow = r.messageAllow };
		case ToS_CHANGE_OPTION r:
			rec.lastOptions = r.lastOptions ?? new Dictionary<string, string>();
			return new ToC_CHANGE_OPTION { lastOptions = rec.lastOptions };
		case ToS_CHANGE_DOW_OPTION r:
			Day(r.dowKey);
			rec.dowLastOptions[r.dowKey] = r.dowLastOptions;
			return new ToC_CHANGE_DOW_OPTION { dowKey = r.dowKey, dowLastOptions = r.dowLastOptions };
		case ToS_SLOT_EXPANSION r: return ExpandSlot(r);
		default: throw new Refusal(WRONG_REQUEST);
		}
	}

	// ---- sign-in ----------------------------------------------------------------------------------

	// The friends AUTH named whom the record knows.
	Dictionary<string, P_FriendData> Friends()
	{
		return rec.friends.Where(f => authFriends.Contains(f.Key)).ToDictionary(f => f.Key, f => f.Value);
	}

	ToC_INIT Init()
	{
		return new ToC_INIT
		{
			mid = rec.mid,
			bestScore = rec.bestScore,
			bestDistRecord = rec.bestDistance,
			weekScore = rec.weekScore,
			weekDist = rec.weekDistance,
			weekOpts = rec.weekOpts,
			friendDatas = Friends(),
			lastOptions = rec.lastOptions,
			leftMsgCount = rec.messages.Count,
			messageAllow = rec.messageAllow,
			statDatas = rec.stats,
			initOptions = rec.initOptions,
			resetRecordTime = SecondsToWeekEnd(),
			resetRecordMsg = string.Empty,
			myLastWeekScore = rec.lastWeekScore,
			myLastWeekOpts = rec.lastWeekOpts,
			wrResetRecordTime = SecondsToWeekEnd(),
			wrResetRecordMsg = string.Empty,
			wrMyLastWeekScore = rec.lastWeekScore,
			wrMyLastWeekOpts = rec.lastWeekOpts,
			wrClass = rec.wrClass,
			wrClassUpPopup = rec.wrClassUpPopup,
			C_NotifyPopupList = rec.notifyPopups,
			C_ActionPopup = rec.actionPopup,
			wrWeekScore = rec.weekScore,
			wrWeekDist = rec.weekDistance,
			wrWeekOpts = rec.weekOpts,
			wrGroupDatas = rec.group,
			stageWeekScore = StageWeekScore(),
			stageLastOpts = rec.stageLastOpts,
			rankData = rec.rank,
			mysteryBoxInfo = rec.mysteryBox,
			monthlyPetInfo = rec.monthlyPets,
			selectProductInfo = rec.selectProducts,
		};
	}

	// ---- shop ---------------------------------------------------------------------------------------

	// A product of the price groups: the price named (or the entry's PRICE) is paid and the product
	// added; QTY and LV come from the request's options, else from the entry.
	ToC_PURCHASE_PRODUCT BuyProduct(ToS_PURCHASE_PRODUCT r)
	{
		Dictionary<string, string> options = r.options ?? new Dictionary<string, string>();
		string entry;
		if(r.productType == "SPECIAL")
		{
			Dictionary<string, string> special = Owned(rec.specialProducts, r.productId);
			entry = "PRICE;" + Get(special, "PRICE") + "|REWARD;" + Get(special, "REWARD");
		}
		else
			entry = PriceEntry(r.productType ?? string.Empty, r.productId);
		// A product sold for real money (CASH) comes only through the store's payment.
		if(Field(entry, "CASH") != null)
			throw new Refusal(WRONG_ITEM);
		Func<string, string> option = key => Get(options, key) ?? Field(entry, key);
		string price = string.IsNullOrEmpty(r.priceData) ? Field(entry, "PRICE") : r.priceData;
		Pay(price);

		string result;
		switch(r.productType)
		{
		case "CHAR":
			result = "CHAR:" + AddCharacter(First(rec.characterPacks, r.productId));
			break;
		case "PET":
			result = "PET:" + AddPet(First(rec.petPacks, r.productId));
			break;
		case "RELIC_BOX":
			string code = First(rec.artifactPacks, r.productId);
			if(!rec.artifacts.ContainsKey(code))
				rec.artifacts[code] = new P_Artifact { level = 1, opt = string.Empty };
			result = "RELIC_BOX:" + code;
			break;
		case "RELIC_SOCKET":
			if(!rec.unlockedSockets.Contains(r.productId))
				rec.unlockedSockets.Add(r.productId);
			result = "RELIC_SOCKET:" + r.productId;
			break;
		case "LIFE":
		case "MONEY":
		case "GOLD":
			result = r.productType + ":" + (option("QTY") ?? "1");
			Grant(result);
			break;
		case "ITEM":
		case "BOOSTER_PACK":
			int qty = Int(option("QTY") ?? "1");
			rec.items[r.productId] = Get(rec.items, r.productId) + qty;
			result = r.productId + ":" + qty;
			break;
		case "RIDE":
			if(rec.rides.ContainsKey(r.productId))
				throw new Refusal(WRONG_ITEM);
			rec.rides[r.productId] = new P_Ride { level = option("LV") ?? "1", evolution = "0", ability = new int[0] };
			rec.rideSP[r.productId] = "0";
			result = "RIDE:" + r.productId;
			break;
		case "RIDE_EV":
			P_Ride ride = Owned(rec.rides, r.productId);
			ride.evolution = option("LV") ?? (Int(ride.evolution) + 1).ToString();
			result = "RIDE_EV:" + r.productId + ":" + ride.evolution;
			break;
		case "SPECIAL":
			result = option("REWARD");
			Grant(result);
			break;
		default:
			throw new Refusal(WRONG_ITEM);
		}
		return new ToC_PURCHASE_PRODUCT { productType = r.productType, productId = r.productId, priceData = price, options = r.options, resultDatas = result };
	}

	// A select product: PRODUCT names the reward, STATE turns to 0 once bought.
	ToC_PURCHASE_PRODUCT BuySelectProduct(ToS_PURCHASE_PRODUCT r)
	{
		foreach(Dictionary<string, string> package in rec.selectProducts.Values)
		{
			Dictionary<string, string> products = Pairs(Get(package, "PRODUCT"), '/', '=');
			if(r.productId == null || !products.ContainsKey(r.productId))
				continue;
			Dictionary<string, string> state = Pairs(Get(package, "STATE"), '/', '=');
			if(Get(state, r.productId) == "0")
				throw new Refusal(WRONG_ITEM);
			string price = string.IsNullOrEmpty(r.priceData) ? Get(Pairs(Get(package, "PRICE"), '/', '='), r.productId) : r.priceData;
			Pay(price);
			Grant(products[r.productId]);
			state[r.productId] = "0";
			package["STATE"] = Join(state, '/', '=');
			return new ToC_PURCHASE_PRODUCT { productType = r.productType, productId = r.productId, priceData = price, options = r.options, resultDatas = r.productId + "=" + products[r.productId] };
		}
		throw new Refusal(WRONG_ITEM);
	}

	string GrantOnce(Dictionary<string, string> rewards, string key)
	{
		string reward = Get(rewards, key);
		if(reward == null)
			throw new Refusal(WRONG_ITEM);
		Grant(reward);
		rewards.Remove(key);
		return reward;
	}

	// The package on sale is the one the event EVT_EVENT_PACKAGE names (CODE), at its price in GOLD.
	ToC_EVENTPACKAGE EventPackage(ToS_EVENTPACKAGE r)
	{
		Dictionary<string, string> package = rec.events.GetValueOrDefault("EVT_EVENT_PACKAGE");
		if(r.code == null || Get(package, "CODE") != r.code)
			throw new Refusal(WRONG_ITEM);
		Pay("GOLD:" + package["GOLD"]);
		GrantOnce(rec.eventPackages, r.code);
		return new ToC_EVENTPACKAGE { code = r.code, etc = r.etc };
	}

	ToC_OPEN_MYSTERYBOX OpenMysteryBox(ToS_OPEN_MYSTERYBOX r)
	{
		if(rec.mysteryBox == null)
			throw new Refusal(WRONG_ITEM);
		Pay(r.price);
		// PRICE_LIST entries are "PRICE=MONEY:500;CNT=1;DC=0": the price paid names how many slots open.
		int count = 1;
		foreach(string entry in (Get(rec.mysteryBox, "PRICE_LIST") ?? string.Empty).Split(','))
		{
			Dictionary<string, string> fields = Pairs(entry, ';', '=');
			if(Get(fields, "PRICE") == r.price) count = Math.Max(1, Int(Get(fields, "CNT")));
		}
		List<string> results = new List<string>();
		foreach(string key in rec.mysteryBox.Keys.Where(k => k.StartsWith("SLOT")).ToList())
		{
			Dictionary<string, string> slot = Pairs(rec.mysteryBox[key], ',', ':');
			while(results.Count < count && Int(Get(slot, "LEFT")) > 0)
			{
				slot["LEFT"] = (Int(slot["LEFT"]) - 1).ToString();
				results.Add(key.Substring(key.IndexOf('=') + 1));
			}
			rec.mysteryBox[key] = Join(slot, ',', ':');
		}
		return new ToC_OPEN_MYSTERYBOX { price = r.price, resultList = string.Join(",", results), buttonList = string.Empty, mysteryBoxInfo = rec.mysteryBox };
	}

	ToC_RESET_MYSTERYBOX ResetMysteryBox()
	{
		if(rec.mysteryBox == null)
			throw new Refusal(WRONG_ITEM);
		foreach(string key in rec.mysteryBox.Keys.Where(k => k.StartsWith("SLOT")).ToList())
		{
			Dictionary<string, string> slot = Pairs(rec.mysteryBox[key], ',', ':');
			slot["LEFT"] = Get(slot, "TOTAL") ?? "0";
			rec.mysteryBox[key] = Join(slot, ',', ':');
		}
		return new ToC_RESET_MYSTERYBOX { mysteryBoxInfo = rec.mysteryBox };
	}

	ToC_ASSETDETAILS AssetDetails()
	{
		// The record keeps no paid share: all of it counts as free.
		int money = Get(rec.wallet, "MONEY"), gold = Get(rec.wallet, "GOLD");
		return new ToC_ASSETDETAILS { nFreeMoney = money, freeMoney = money, freeGold = gold };
	}

	ToC_SLOT_EXPANSION ExpandSlot(ToS_SLOT_EXPANSION r)
	{
		if(r.slotType != "CHAR" && r.slotType != "PET")
			throw new Refusal(WRONG_ITEM);
		string slots = r.slotType + "_INVEN_SLOT", step = r.slotType + "_INVEN_UPGRADE";
		int done = Int(Get(rec.initOptions, step));
		if(done >= Int(Get(rec.initOptions, r.slotType + "_INVEN_MAX")))
			throw new Refusal(WRONG_ITEM);
		// Each step's price is a number of GOLD, as the client's expansion popup reads it.
		string[] prices = PriceEntry("SLOT_EXPANSION", r.slotType).Split(',');
		Pay("GOLD:" + (string.IsNullOrEmpty(r.price) ? (done < prices.Length ? prices[done] : null) : r.price));
		rec.initOptions[slots] = (Int(Get(rec.initOptions, slots)) + Get(rec.slotsPerExpansion, r.slotType)).ToString();
		rec.initOptions[step] = (done + 1).ToString();
		return new ToC_SLOT_EXPANSION { slotType = r.slotType, invenCount = rec.initOptions[slots], upgradeCount = rec.initOptions[step] };
	}

	// ---- characters ---------------------------------------------------------------------------------

	ToC_ENCHANTCHARACTER EnchantCharacter(ToS_ENCHANTCHARACTER r)
	{
		P_Character main = Owned(rec.characters, r.mainCharacterIdx);
		Owned(rec.characters, r.materialCharacterIdx);
		if(r.materialCharacterIdx == r.mainCharacterIdx)
			throw new Refusal(WRONG_ITEM);
		string price = Get(rec.prices.GetValueOrDefault("CHAR_ENCHANT"), main.grade);
		if(price != null) Pay("MONEY:" + price);
		rec.characters.Remove(r.materialCharacterIdx);
		main.point++;
		return new ToC_ENCHANTCHARACTER { mainCharacterIdx = r.mainCharacterIdx, materialCharacterIdx = r.materialCharacterIdx, point = main.point, useItem = r.useItem, etc = r.etc };
	}

	// Combine, awake and dual combine: the second card is used up and the first goes up a level.
	Dictionary<string, P_Character> Combine(string idx1, string idx2)
	{
		P_Character card = Owned(rec.characters, idx1);
		Owned(rec.characters, idx2);
		if(idx1 == idx2)
			throw new Refusal(WRONG_ITEM);
		rec.characters.Remove(idx2);
		card.level = (Int(card.level) + 1).ToString();
		return new Dictionary<string, P_Character> { { idx1, card } };
	}

	ToC_SELL_CHARACTER SellCharacter(ToS_SELL_CHARACTER r)
	{
		P_Character card = Owned(rec.characters, r.characterIdx);
		rec.characters.Remove(r.characterIdx);
		string price = Get(rec.prices.GetValueOrDefault("CHAR_SELL"), card.grade);
		if(price != null) Grant("MONEY:" + price);
		return new ToC_SELL_CHARACTER { characterIdx = r.characterIdx };
	}

	// A card's skin is another card, kept in its skin options under IDX.
	ToC_SKIN_EXTRACTION ExtractSkin(ToS_SKIN_EXTRACTION r)
	{
		P_Character card = Owned(rec.characters, r.characterIdx);
		string skin = Get(card.skin, "IDX");
		if(skin == null)
			throw new Refusal(WRONG_ITEM);
		card.skin.Remove("IDX");
		return new ToC_SKIN_EXTRACTION { characterIdx = r.characterIdx, skinIdx = skin };
	}

	ToC_EQUIP_SKIN EquipSkin(ToS_EQUIP_SKIN r)
	{
		P_Character card = Owned(rec.characters, r.characterIdx);
		if(card.skin == null) card.skin = new Dictionary<string, string>();
		if(string.IsNullOrEmpty(r.skinIdx))
			card.skin.Remove("IDX");
		else
		{
			Owned(rec.characters, r.skinIdx);
			if(r.skinIdx == r.characterIdx)
				throw new Refusal(WRONG_ITEM);
			card.skin["IDX"] = r.skinIdx;
		}
		return new ToC_EQUIP_SKIN { characterIdx = r.characterIdx, skinIdx = r.skinIdx };
	}

	// ---- rides and artifacts -------------------------------------------------------------------------

	// RIDE_LVUP holds, per ride (or per LVUP_TYPE row), the MONEY price of each level: "100;200;...".
	ToC_RIDELEVELUP RideLevelUp(ToS_RIDELEVELUP r)
	{
		P_Ride ride = Owned(rec.rides, r.rideCode);
		Dictionary<string, string> rows = rec.prices.GetValueOrDefault("RIDE_LVUP");
		string row = Get(rows, r.rideCode) ?? Get(rows, Get(rec.prices.GetValueOrDefault("LVUP_TYPE"), r.rideCode));
		string[] costs = (row ?? string.Empty).Split(';');
		int level = Int(ride.level);
		if(row == null || level < 1 || level > costs.Length)
			throw new Refusal(WRONG_ITEM);
		Pay("MONEY:" + costs[level - 1]);
		ride.level = (level + 1).ToString();
		return new ToC_RIDELEVELUP { rideCode = r.rideCode };
	}

	ToC_RIDEABILITYTRAIN RideAbilityTrain(ToS_RIDEABILITYTRAIN r)
	{
		P_Ride ride = Owned(rec.rides, r.rideCode);
		int idx;
		if(!int.TryParse(r.abilityIdx, out idx) || idx < 0)
			throw new Refusal(WRONG_ITEM);
		string key;
		int amount;
		ParseAmount(r.priceData, out key, out amount);
		if(key == "SP")
		{
			// Skill points belong to the ride trained.
			int sp = Int(Get(rec.rideSP, r.rideCode));
			if(sp < amount)
				throw new Refusal(WRONG_ITEM);
			rec.rideSP[r.rideCode] = (sp - amount).ToString();
		}
		else
			Pay(r.priceData);
		int[] ability = ride.ability ?? new int[0];
		if(ability.Length <= idx) Array.Resize(ref ability, idx + 1);
		ability[idx]++;
		ride.ability = ability;
		return new ToC_RIDEABILITYTRAIN { rideCode = r.rideCode, abilityIdx = r.abilityIdx, priceData = r.priceData };
	}

	// Equipped artifacts are initOptions' RELIC_SOCKET, "RUNE:code;ACC:code"; the socket is the
	// code's part before '_', with "_E" for the extended socket. R_NONE takes all off.
	ToC_EQUIPARTIFACT EquipArtifact(ToS_EQUIPARTIFACT r)
	{
		Dictionary<string, string> sockets = Pairs(Get(rec.initOptions, "RELIC_SOCKET"), ';', ':');
		if(r.artifact_code == "R_NONE")
			sockets.Clear();
		else
		{
			Owned(rec.artifacts, r.artifact_code);
			sockets[r.artifact_code.Split('_')[0] + (r.etc == "EX" ? "_E" : string.Empty)] = r.artifact_code;
		}
		rec.initOptions["RELIC_SOCKET"] = Join(sockets, ';', ':');
		return new ToC_EQUIPARTIFACT { artifact_code = r.artifact_code, etc = r.etc };
	}

	// RELIC_LVUP "code:MONEY" lists each level's price; "RS#n" is paid in ride stones.
	ToC_ARTIFACTLEVELUP ArtifactLevelUp(ToS_ARTIFACTLEVELUP r)
	{
		P_Artifact artifact = Owned(rec.artifacts, r.artifact_code);
		string[] costs = (Get(rec.prices.GetValueOrDefault("RELIC_LVUP"), r.artifact_code + ":MONEY") ?? string.Empty).Split(',').Where(s => s.Length > 0).ToArray();
		if(artifact.level < 1 || artifact.level > costs.Length)
			throw new Refusal(WRONG_ITEM);
		string cost = costs[artifact.level - 1];
		Pay(cost.StartsWith("RS#") ? "RIDESTONE:" + cost.Substring(3) : "MONEY:" + cost);
		artifact.level++;
		return new ToC_ARTIFACTLEVELUP { artifact_code = r.artifact_code, useItem = r.useItem, etc = r.etc, isSuccess = 1, artifacts = artifact };
	}

	// ---- pets ---------------------------------------------------------------------------------------

	ToC_PETLEVELUP PetLevelUp(ToS_PETLEVELUP r)
	{
		P_Pet pet = Owned(rec.pets, r.mainPetIdx);
		string[] materials = (r.materialPetIdxList ?? string.Empty).Split(',').Select(s => s.Trim()).Where(s => s.Length > 0).ToArray();
		if(materials.Length == 0 || materials.Contains(r.mainPetIdx) || materials.Distinct().Count() != materials.Length)
			throw new Refusal(WRONG_ITEM);
		foreach(string m in materials)
			Owned(rec.pets, m);
		foreach(string m in materials)
			rec.pets.Remove(m);
		pet.lv++;
		return new ToC_PETLEVELUP { mainPetIdx = r.mainPetIdx, materialPetIdxList = r.materialPetIdxList, retPetInfo = pet, useItem = r.useItem, etc = r.etc };
	}

	// A pet's abilities: ability index -> level. PET_ABILITY prices each change or level-up by pet type.
	void PayPetAbility(P_Pet pet)
	{
		string entry = Get(rec.prices.GetValueOrDefault("PET_ABILITY"), pet.type);
		if(entry != null && Field(entry, "PRICE") != null) Pay(Field(entry, "PRICE"));
		if(pet.ability == null) pet.ability = new Dictionary<string, string>();
	}

	ToC_PETABILITYCHANGE PetAbilityChange(ToS_PETABILITYCHANGE r)
	{
		P_Pet pet = Owned(rec.pets, r.petIdx);
		PayPetAbility(pet);
		string key = r.abilityIdx.ToString();
		if(Get(pet.ability, key) == null) pet.ability[key] = "1";
		return new ToC_PETABILITYCHANGE { petIdx = r.petIdx, abilityIdx = r.abilityIdx, abilityType = r.abilityIdx, abilityLv = Int(pet.ability[key]), etc = r.etc };
	}

	ToC_PETABILITYLEVELUP PetAbilityLevelUp(ToS_PETABILITYLEVELUP r)
	{
		P_Pet pet = Owned(rec.pets, r.petIdx);
		string key = r.abilityIdx.ToString();
		if(Get(pet.ability, key) == null)
			throw new Refusal(WRONG_ITEM);
		PayPetAbility(pet);
		pet.ability[key] = (Int(pet.ability[key]) + 1).ToString();
		return new ToC_PETABILITYLEVELUP { petIdx = r.petIdx, abilityIdx = r.abilityIdx, abilityLv = Int(pet.ability[key]), etc = r.etc };
	}

	// ---- runs ---------------------------------------------------------------------------------------

	// The items a run lists are used up (or bought). A start that names a mode is a trial run: it
	// uses one of initOptions' LEFT_RIDE_TRIAL_COUNT and reports those left in playOptions.
	ToC_PLAYGAME PlayGame(ToS_PLAYGAME r)
	{
		string[] playOptions = rec.playOptions;
		if(!string.IsNullOrEmpty(r.mode))
		{
			int left = Int(Get(rec.initOptions, "LEFT_RIDE_TRIAL_COUNT"));
			if(left <= 0)
				throw new Refusal(WRONG_ITEM);
			rec.initOptions["LEFT_RIDE_TRIAL_COUNT"] = (left - 1).ToString();
			playOptions = playOptions.Concat(new[] { "LEFT_RIDE_TRIAL_COUNT:" + (left - 1) }).ToArray();
		}
		UseItems(r.useItemList);
		runOpts = Opts(r.characterCode, r.rideCode, r.petId, r.petId2, r.petId3);
		return new ToC_PLAYGAME
		{
			mode = r.mode, playItems = r.useItemList, characterCode = r.characterCode, rideCode = r.rideCode,
			petId = r.petId, petId2 = r.petId2, petId3 = r.petId3, relayCharCode = r.relayCharCode,
			playOptions = playOptions, gameNotice = string.Empty, advList = new P_PlayGameAdv[0],
		};
	}

	ToC_FINISHGAME FinishGame(ToS_FINISHGAME r)
	{
		if(r.playScore < 0 || r.playDistance < 0)
			throw new Refusal(WRONG_REQUEST);
		bool best = r.playScore > rec.bestScore, week = r.playScore > rec.weekScore;
		if(best) rec.bestScore = r.playScore;
		if(week)
		{
			rec.weekScore = r.playScore;
			rec.weekOpts = runOpts;
		}
		rec.bestDistance = Math.Max(rec.bestDistance, r.playDistance);
		rec.weekDistance += r.playDistance;
		AddMoney(r.playMoney);
		AddMoney(r.bonusMoney);
		rec.stats["PLAYCNT"] = (Int(Get(rec.stats, "PLAYCNT")) + 1).ToString();
		return new ToC_FINISHGAME
		{
			mode = r.mode,
			playResult = new[] { "PLAYMONEY:" + r.playMoney, "BONUSMONEY:" + r.bonusMoney, "NEWBESTSCORE:" + YN(best), "NEWWEEKSCORE:" + YN(week) },
			bestScore = rec.bestScore, bestDistRecord = rec.bestDistance,
			weekScore = rec.weekScore, weekDist = rec.weekDistance, weekOpts = rec.weekOpts,
			updatedFriendDatas = Friends(), statDatas = rec.stats, newSyncCheckCode = string.Empty,
			wrClass = rec.wrClass, wrWeekScore = rec.weekScore, wrWeekDist = rec.weekDistance, wrWeekOpts = rec.weekOpts,
			updatedWRGroupDatas = rec.group, rankData = rec.rank,
		};
	}

	ToC_REFRESH_WEEKRECORD RefreshWeekRecord()
	{
		return new ToC_REFRESH_WEEKRECORD
		{
			weekScore = rec.weekScore, weekDist = rec.weekDistance, weekOpts = rec.weekOpts, updatedFriendDatas = Friends(),
			wrClass = rec.wrClass, wrWeekScore = rec.weekScore, wrWeekDist = rec.weekDistance, wrWeekOpts = rec.weekOpts,
			updatedWRGroupDatas = rec.group,
		};
	}

	// ---- event modes ----------------------------------------------------------------------------------

	Dictionary<string, string> Event(string key)
	{
		return Owned(rec.events, key);
	}

	static void AddTo(Dictionary<string, string> dic, string key, long amount)
	{
		dic[key] = (Long(Get(dic, key)) + amount).ToString();
	}

	ToC_FINISH_MOD FinishMod(ToS_FINISH_MOD r)
	{
		Dictionary<string, string> evt = Event(cmd == "FINISHSOUL" ? "EVT_SOUL_MOD" : "EVT_MOD");
		if(r.playMoney < 0)
			throw new Refusal(WRONG_REQUEST);
		AddMoney(r.playMoney);
		int kills;
		if(cmd == "FINISHSOUL" && int.TryParse(r.collectObj, out kills) && kills > 0)
			AddTo(evt, "MONSTER_SCORE", kills);
		return new ToC_FINISH_MOD { mod = r.mod };
	}

	ToC_FINISH_BOSS_MOD FinishBoss(ToS_FINISH_BOSS_MOD r)
	{
		Dictionary<string, string> evt = Event("EVT_BOSS_MOD");
		if(r.playMoney < 0 || r.damage < 0)
			throw new Refusal(WRONG_REQUEST);
		AddMoney(r.playMoney);
		Dictionary<string, string> boss = Pairs(Get(evt, "BOSS_INFO"), ',', ':');
		AddTo(boss, "BOSS_DAMAGED_HP", r.damage);
		evt["BOSS_INFO"] = Join(boss, ',', ':');
		return new ToC_FINISH_BOSS_MOD { mod = r.mod, playResult = new[] { "PLAYMONEY:" + r.playMoney } };
	}

	ToC_FINISH_MIKU_MOD FinishMiku(ToS_FINISH_MIKU_MOD r)
	{
		Dictionary<string, string> evt = Event("EVT_MIKU_MOD");
		if(r.playMoney < 0 || r.playTime < 0)
			throw new Refusal(WRONG_REQUEST);
		AddMoney(r.playMoney);
		int collected;
		if(int.TryParse(r.collectObj, out collected) && collected > 0)
			AddTo(evt, "COL_OBJ", collected);
		return new ToC_FINISH_MIKU_MOD { mod = r.mod, playResult = new[] { "MONEY:" + r.playMoney + ",PLAYTIME:" + r.playTime } };
	}

	// ---- friends and messages --------------------------------------------------------------------

	ToC_INVITEDLIST InvitedList()
	{
		return new ToC_INVITEDLIST
		{
			invitedList = rec.invited.ToArray(), invitedCount = rec.invited.Count, rewardProgress = rec.invited.Count,
			invitePopupText = Get(rec.messageTexts, "INVITE_POPUP"), inviteFriendText = Get(rec.messageTexts, "INVITE_FRIEND"),
			inviteNoticeText = Get(rec.messageTexts, "INVITE_NOTICE"),
		};
	}

	ToC_INVITEFRIEND InviteFriend(ToS_INVITEFRIEND r)
	{
		if(string.IsNullOrEmpty(r.friendId))
			throw new Refusal(WRONG_REQUEST);
		if(!rec.invited.Contains(r.friendId))
			rec.invited.Add(r.friendId);
		return new ToC_INVITEFRIEND
		{
			msgText = Get(rec.messageTexts, "INVITEFRIEND") ?? string.Empty, msgUrl = Get(rec.messageTexts, "URL") ?? string.Empty,
			invitedCount = rec.invited.Count, rewardProgress = rec.invited.Count,
		};
	}

	// A heart sent to a friend AUTH named; the player's own life stays.
	ToC_SENDMESSAGE SendLife(ToS_SENDMESSAGE r)
	{
		Owned(Friends(), r.friendId);
		return new ToC_SENDMESSAGE
		{
			friendId = r.friendId, type = r.type, msgCode = "SENDLIFE",
			msgText = Get(rec.messageTexts, "SENDLIFE") ?? string.Empty, msgUrl = Get(rec.messageTexts, "URL") ?? string.Empty,
			leftMsgCount = rec.messages.Count,
		};
	}

	// ACCEPTLIFE takes the message msgCode names; ACCEPTALLFIGTBOX takes every message.
	ToC_ACCEPTMESSAGE AcceptMessage(ToS_ACCEPTMESSAGE r)
	{
		List<string> keys = cmd == "ACCEPTALLFIGTBOX" ? rec.messages.Keys.ToList() : new List<string> { r.msgCode };
		foreach(string key in keys)
		{
			Grant(Owned(rec.messages, key).reward);
			rec.messages.Remove(key);
		}
		return new ToC_ACCEPTMESSAGE();
	}

	ToC_NICKNAMEPICTURE NicknamePicture(ToS_NICKNAMEPICTURE r)
	{
		if(r.nickName != null)
		{
			rec.initOptions["WRNICKNAME"] = r.nickName;
			rec.initOptions["WRNICKNAME_REAL"] = r.nickName;
		}
		if(r.showPicture != null) rec.initOptions["WRSHOWPIC"] = r.showPicture;
		return new ToC_NICKNAMEPICTURE
		{
			nickName = Get(rec.initOptions, "WRNICKNAME"), nickNameReal = Get(rec.initOptions, "WRNICKNAME_REAL"),
			showPicture = Get(rec.initOptions, "WRSHOWPIC") ?? "N", joinFlag = r.joinFlag,
		};
	}

	// The keys ParseUserInfoDetailData reads, for the player or another player the record knows.
	ToC_USERINFO_DETAIL UserInfoDetail(ToS_USERINFO_DETAIL r)
	{
		if(!Enum.IsDefined(typeof(lormevex.GAME_DATA.USERINFO_DETAIL_TYPE), r.infoType ?? string.Empty))
			throw new Refusal(WRONG_REQUEST);
		Dictionary<string, string> player = new Dictionary<string, string>
		{
			{ "OPTS", rec.weekOpts }, { "TWSCR", rec.weekScore.ToString() }, { "TWDST", rec.weekDistance.ToString() },
			{ "TWCLS", rec.wrClass }, { "BSTSCR", rec.bestScore.ToString() }, { "BSTDST", rec.bestDistance.ToString() },
			{ "PLAYCNT", Get(rec.stats, "PLAYCNT") ?? "0" }, { "EXP", Join(rec.rank, ',', ':') },
			{ "STGWDATA", string.Join(";", rec.stageDays.Select(d => "DOWKEY:" + d.Key + ",SCORE:" + (Get(d.Value, "SCORE") ?? "0") + ",LEVEL_MAX:" + (Get(d.Value, "LVMAX") ?? "0"))) },
		};
		Dictionary<string, string> target;
		P_FriendData friend;
		P_WRGroupData other;
		if(r.reqUserId == rec.userId)
			target = player;
		else if(rec.friends.TryGetValue(r.reqUserId ?? string.Empty, out friend))
			target = Other(friend.twscr, friend.rank, friend.ext);
		else if(rec.group.TryGetValue(r.reqUserId ?? string.Empty, out other))
			target = Other(other.twscr, other.rank, other.ext);
		else
			throw new Refusal(WRONG_ITEM);
		Dictionary<string, string> info = new Dictionary<string, string>(target);
		foreach(KeyValuePair<string, string> kv in player)
			info["MY_" + kv.Key] = kv.Value;
		return new ToC_USERINFO_DETAIL { infoType = r.infoType, reqUserId = r.reqUserId, userInfo = info };
	}

	static Dictionary<string, string> Other(long weekScore, string rank, Dictionary<string, string> ext)
	{
		return new Dictionary<string, string>
		{
			{ "OPTS", Get(ext, "TWOPTS") ?? string.Empty }, { "TWSCR", weekScore.ToString() },
			{ "TWDST", Get(ext, "TWDST") ?? "0" }, { "EXP", "RANK:" + (rank ?? "0") },
		};
	}

	// ---- missions and achievements ------------------------------------------------------------------

	ToC_MISSION_REWARD MissionReward(ToS_MISSION_REWARD r)
	{
		P_Mission mission = Owned(rec.missions, r.missionId);
		if(mission.rcvrwd != 2)
			throw new Refusal(WRONG_ITEM);
		Grant(mission.reward);
		mission.rcvrwd = 1;
		return new ToC_MISSION_REWARD { missionId = r.missionId };
	}

	// The category's achievement, once its progress reaches its goal, gives its reward and is complete.
	ToC_ACHIEVEMENTREWARD AchievementReward(ToS_ACHIEVEMENTREWARD r)
	{
		P_Achievement achievement = Owned(rec.achievements, r.achievementCategory);
		if(achievement.complete_flag != 0 || achievement.progress < achievement.max_progress)
			throw new Refusal(WRONG_ITEM);
		Grant(achievement.reward);
		achievement.complete_flag = 1;
		return new ToC_ACHIEVEMENTREWARD { achievementCategory = r.achievementCategory };
	}

	ToC_LINE_ADS LineAds(ToS_LINE_ADS r)
	{
		string key = "LINE_ADS_REMAIN_" + r.adType;
		int left = Int(Get(rec.initOptions, key));
		if(left <= 0)
			throw new Refusal(WRONG_ITEM);
		rec.initOptions[key] = (left - 1).ToString();
		return new ToC_LINE_ADS { adType = r.adType, remainAdCount = left - 1 };
	}

	// ---- stage mode ---------------------------------------------------------------------------------

	static string TodayKey()
	{
		int day = (int)DateTime.Now.DayOfWeek;
		return "DOW" + (day == 0 ? 7 : day);
	}

	Dictionary<string, string> Day(string dowKey)
	{
		return Owned(rec.stageDays, dowKey);
	}

	long StageWeekScore()
	{
		return rec.stageDays.Values.Sum(d => Long(Get(d, "SCORE")));
	}

	Dictionary<string, string> DayDatas(string dowKey)
	{
		Dictionary<string, string> datas = new Dictionary<string, string>(Day(dowKey));
		datas["TODAY"] = YN(dowKey == TodayKey());
		datas["FINISH_LEFTSEC"] = SecondsToWeekEnd().ToString();
		datas["NEXTDAY_LEFTSEC"] = SecondsToMidnight().ToString();
		return datas;
	}

	Dictionary<string, string> StageWeek()
	{
		Dictionary<string, string> week = new Dictionary<string, string>();
		foreach(KeyValuePair<string, Dictionary<string, string>> day in rec.stageDays)
		{
			Dictionary<string, string> d = day.Value;
			week[day.Key] = "SCORE:" + (Get(d, "SCORE") ?? "0") + ",RATE:" + (Get(d, "RATE") ?? "0") + ",LEVEL:" + (Get(d, "LEVEL") ?? "1")
				+ ",LVMAX:" + (Get(d, "LVMAX") ?? "1") + ",STATUS:" + (Get(d, "STATUS") ?? string.Empty) + ",CAST:" + (Get(d, "CAST") ?? "N")
				+ ",TODAY:" + YN(day.Key == TodayKey());
		}
		List<string> keys = rec.items.Where(i => i.Key.StartsWith("KEY_")).Select(i => i.Key.Substring(4) + ":" + i.Value).ToList();
		week["BOX_KEY_COUNT"] = keys.Count > 0 ? string.Join(",", keys) : "N:0";
		week["FINISH_LEFTSEC"] = SecondsToWeekEnd().ToString();
		week["NEXTDAY_LEFTSEC"] = SecondsToMidnight().ToString();
		return week;
	}

	// A stage run costs the lives (shoes) it names.
	ToC_PLAY_STAGE PlayStage(ToS_PLAY_STAGE r)
	{
		Day(r.dowKey);
		if(r.useShoeCount < 0)
			throw new Refusal(WRONG_REQUEST);
		Pay("LIFE:" + r.useShoeCount);
		UseItems(r.useItemList);
		runOpts = Opts(r.characterCode, r.rideCode, r.petId, r.petId2, r.petId3);
		return new ToC_PLAY_STAGE
		{
			stageLevel = r.stageLevel, playItems = r.useItemList, characterCode = r.characterCode, rideCode = r.rideCode,
			petId = r.petId, petId2 = r.petId2, petId3 = r.petId3, relayCharCode = r.relayCharCode, relicSocket = r.relicSocket,
			playOptions = rec.playOptions, gameNotice = string.Empty, advList = new P_PlayGameAdv[0],
		};
	}

	ToC_FINISH_STAGE FinishStage(ToS_FINISH_STAGE r)
	{
		Dictionary<string, string> day = Day(r.dowKey);
		if(r.playScore < 0)
			throw new Refusal(WRONG_REQUEST);
		bool best = r.playScore > Long(Get(day, "SCORE"));
		if(best)
		{
			day["SCORE"] = r.playScore.ToString();
			rec.stageLastOpts = runOpts;
		}
		AddTo(day, "TOTAL_COUNT", 1);
		AddMoney(r.playMoney);
		AddMoney(r.bonusMoney);
		rec.stats["PLAYCNT"] = (Int(Get(rec.stats, "PLAYCNT")) + 1).ToString();
		return new ToC_FINISH_STAGE
		{
			playResult = new[] { "PLAYMONEY:" + r.playMoney, "BONUSMONEY:" + r.bonusMoney, "NEWBESTSCORE:" + YN(best) },
			bestScore = rec.bestScore, bestDistRecord = rec.bestDistance, stageWeekScore = StageWeekScore(),
			stageLastOpts = rec.stageLastOpts, stageDayDatas = DayDatas(r.dowKey), updatedFriendDatas = Friends(),
			updatedWRGroupDatas = rec.group, statDatas = rec.stats, rankData = rec.rank,
		};
	}

	ToC_STAGE_REWARD StageReward(ToS_STAGE_REWARD r)
	{
		Dictionary<string, string> day = Day(r.dowKey);
		Dictionary<string, string> result = new Dictionary<string, string> { { "SCORE", Get(day, "SCORE") ?? "0" }, { "RANK", Get(day, "RANK") ?? "0" } };
		return new ToC_STAGE_REWARD { dowKey = r.dowKey, stageRewardResult = result, stageWeekDatas = StageWeek() };
	}

	// ---- tournaments --------------------------------------------------------------------------------

	// Tournaments run by the calendar month (UTC).
	Dictionary<string, P_Tournament> TournamentInfos()
	{
		Dictionary<string, P_Tournament> infos = new Dictionary<string, P_Tournament>();
		foreach(KeyValuePair<string, TournamentRecord> t in rec.tournaments)
		{
			P_Tournament info = Clone(t.Value.info) ?? new P_Tournament();
			info.tmStart = Unix(MonthStart());
			info.tmEnd = Unix(MonthStart().AddMonths(1));
			info.rewardTime = info.tmEnd;
			infos[t.Key] = info;
		}
		return infos;
	}

	int SecondsToMonthEnd()
	{
		return (int)(MonthStart().AddMonths(1) - DateTime.UtcNow).TotalSeconds;
	}

	Dictionary<string, string> MonthDatas()
	{
		Dictionary<string, string> datas = new Dictionary<string, string>(rec.tournamentMonth);
		datas["NOW_TIME"] = Unix(DateTime.UtcNow).ToString();
		datas["SEASON"] = DateTime.UtcNow.ToString("yyyyMM");
		datas["LEFT_SEC"] = SecondsToMonthEnd().ToString();
		return datas;
	}

	Dictionary<string, string> TmDatas(TournamentRecord t)
	{
		Dictionary<string, string> datas = new Dictionary<string, string>(t.datas);
		datas["LEFT_SEC"] = SecondsToMonthEnd().ToString();
		return datas;
	}

	ToC_TOURNAMENT_EACH_DATAS TournamentData(ToS_TOURNAMENT_EACH_DATAS r)
	{
		TournamentRecord t = Owned(rec.tournaments, r.tmKey);
		if(cmd == "REGISTERTOURNAMENT")
		{
			if(Get(t.datas, "MY_TM_STATUS") == "RESERVE")
				throw new Refusal(WRONG_ITEM);
			Pay(r.goods + ":" + r.entryFee);
			t.datas["MY_TM_STATUS"] = "RESERVE";
			if(t.info != null) t.info.entry++;
		}
		return new ToC_TOURNAMENT_EACH_DATAS
		{
			tmKey = r.tmKey, tmType = r.tmType, tmCmd = r.tmCmd, goods = r.goods, entryFee = r.entryFee,
			tmDatas = TmDatas(t), tmLastOptions = rec.tmLastOptions.GetValueOrDefault(r.tmType ?? string.Empty),
		};
	}

	ToC_PLAY_TOURNAMENT PlayTournament(ToS_PLAY_TOURNAMENT r)
	{
		TournamentRecord t = Owned(rec.tournaments, r.tmKey);
		if(r.entryFee > 0) Pay(r.goods + ":" + r.entryFee);
		if(Int(Get(t.datas, "REMAIN_PLAY_COUNT")) > 0) AddTo(t.datas, "REMAIN_PLAY_COUNT", -1);
		if(t.info != null) t.info.totalPlay++;
		runOpts = Opts(r.characterCode, r.rideCode, r.petId, r.petId2, r.petId3);
		return new ToC_PLAY_TOURNAMENT
		{
			characterCode = r.characterCode, rideCode = r.rideCode, petId = r.petId, petId2 = r.petId2, petId3 = r.petId3,
			relayCharCode = r.relayCharCode, relicSocket = r.relicSocket, playOptions = rec.playOptions,
		};
	}

	// The tier is the CUT_LINE entry ("T1:10000,T2:5000,...") with the highest score reached.
	ToC_FINISH_TOURNAMENT FinishTournament(ToS_FINISH_TOURNAMENT r)
	{
		TournamentRecord t = Owned(rec.tournaments, r.tmKey);
		if(r.score < 0)
			throw new Refusal(WRONG_REQUEST);
		bool best = r.score > Long(Get(t.datas, "MY_SCORE"));
		if(best) t.datas["MY_SCORE"] = r.score.ToString();
		long score = Long(t.datas["MY_SCORE"]), bound = -1;
		foreach(KeyValuePair<string, string> cut in Pairs(Get(t.datas, "CUT_LINE"), ',', ':'))
		{
			if(score >= Long(cut.Value) && Long(cut.Value) > bound)
			{
				bound = Long(cut.Value);
				t.datas["MY_TIER"] = cut.Key;
			}
		}
		return new ToC_FINISH_TOURNAMENT { playResult = new[] { "NEWBESTSCORE:" + YN(best) }, tmDatas = TmDatas(t) };
	}

	// The reward is REWARD's entry for the player's tier; the tier's medal counts for the month.
	ToC_TOURNAMENT_REWARD ReceiveTournament(ToS_TOURNAMENT_REWARD r)
	{
		TournamentRecord t = Owned(rec.tournaments, r.tmKey);
		if(Get(t.datas, "MY_TM_STATUS") == "RECEIVED")
			throw new Refusal(WRONG_ITEM);
		string tier = Get(t.datas, "MY_TIER") ?? string.Empty;
		string reward = Get(Pairs(Get(t.datas, "REWARD"), '|', ';'), tier);
		Grant(reward);
		t.datas["MY_TM_STATUS"] = "RECEIVED";
		Dictionary<string, string> medals = Pairs(Get(rec.tournamentMonth, "MEDAL"), ',', ':');
		if(tier.Length > 0)
		{
			AddTo(medals, tier, 1);
			rec.tournamentMonth["MEDAL"] = Join(medals, ',', ':');
			AddTo(rec.tournamentMonth, "TM_POINT", Long(Get(Pairs(Get(rec.tournamentMonth, "MEDAL_POINT"), ',', ':'), tier)));
		}
		string[] rewardKV = (reward ?? ":").Split(':');
		Dictionary<string, string> result = new Dictionary<string, string>
		{
			{ "SCORE", Get(t.datas, "MY_SCORE") ?? "0" }, { "TIER", tier }, { "MEDAL_COUNT", Get(medals, tier) ?? "0" },
			{ "RWD_TYPE", rewardKV[0] }, { "RWD_COUNT", rewardKV.Length > 1 ? rewardKV[1] : string.Empty },
		};
		return new ToC_TOURNAMENT_REWARD { tmKey = r.tmKey, tmRewardResult = result, tmMonthDatas = MonthDatas() };
	}
}

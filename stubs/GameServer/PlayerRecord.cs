// Plain stand-in for the game's server, which is not rebuilt: the one player's record, read from the
// data file (player.json) and kept in memory. Tables hold the wire formats the client parses, so the
// server hands them on as they stand.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

public class TournamentRecord
{
	public P_Tournament info;
	// tmDatas as the client reads them: MY_SCORE, REWARD ("tier;reward|..."), CUT_LINE ("tier:score,..."),
	// MY_TM_STATUS, ENTRY_FEE ("currency:amount"), MY_TIER, REMAIN_PLAY_COUNT.
	public Dictionary<string, string> datas = new Dictionary<string, string>();
}

public class PlayerRecord
{
	public string userId;
	public string nickname;
	public string mid;

	// Server check: "0" is normal; another value (with noticeMsg) is maintenance.
	public string noticeMode = "0";
	public string noticeMsg = string.Empty;
	public string[] tips = new string[0];
	// Asset bundles under the server check's assetUrl (/asset/<file>), by file name: the bundle
	// file's text (see the engine stand-in's AssetBundle).
	public Dictionary<string, string> assets = new Dictionary<string, string>();

	// Currencies by the server's names: MONEY (the client's coin), GOLD, LIFE, CP, FRIENDPOINT.
	public Dictionary<string, int> wallet = new Dictionary<string, int>();
	// Items by code: ITM* (listed in the ITEM price group), BST*, KEY_*, RIDESTONE.
	public Dictionary<string, int> items = new Dictionary<string, int>();

	public long bestScore;
	public int bestDistance;
	public long weekScore;
	public int weekDistance;
	public string weekOpts = string.Empty;
	public long lastWeekScore;
	public string lastWeekOpts = string.Empty;
	public string wrClass = string.Empty;
	// The class rank-up message INIT brings ("key:value|key:value"), empty for none.
	public string wrClassUpPopup = string.Empty;
	// The notices (C_NotifyPopupList) and the action popup (C_ActionPopup) INIT brings, when held.
	public P_PopupData[] notifyPopups;
	public P_ActionPopup actionPopup;
	public string stageLastOpts = string.Empty;
	public string messageAllow = "Y";
	public Dictionary<string, string> rank = new Dictionary<string, string>();
	public Dictionary<string, string> stats = new Dictionary<string, string>();
	public Dictionary<string, string> initOptions = new Dictionary<string, string>();
	public Dictionary<string, string> lastOptions = new Dictionary<string, string>();
	public string[] playOptions = new string[0];

	public Dictionary<string, P_Character> characters = new Dictionary<string, P_Character>();
	public Dictionary<string, P_Ride> rides = new Dictionary<string, P_Ride>();
	// Skill points per ride ("SP" prices are paid from the ride the request names).
	public Dictionary<string, string> rideSP = new Dictionary<string, string>();
	public Dictionary<string, P_Pet> pets = new Dictionary<string, P_Pet>();
	public Dictionary<string, P_Artifact> artifacts = new Dictionary<string, P_Artifact>();
	public List<string> unlockedSockets = new List<string>();
	public Dictionary<string, int> charBook = new Dictionary<string, int>();
	public Dictionary<string, int> petBook = new Dictionary<string, int>();
	// Inventory slots added by one expansion step, by slot type (CHAR, PET).
	public Dictionary<string, int> slotsPerExpansion = new Dictionary<string, int>();

	// C_PriceDatas: group -> product -> "KEY;value|KEY;value" ("PRICE;MONEY:100").
	public Dictionary<string, Dictionary<string, string>> prices = new Dictionary<string, Dictionary<string, string>>();
	// What a pack holds, by product id; a purchase gives the first entry.
	public Dictionary<string, P_Character[]> characterPacks = new Dictionary<string, P_Character[]>();
	public Dictionary<string, P_Pet[]> petPacks = new Dictionary<string, P_Pet[]>();
	public Dictionary<string, string[]> artifactPacks = new Dictionary<string, string[]>();
	public Dictionary<string, Dictionary<string, string>> specialProducts = new Dictionary<string, Dictionary<string, string>>();
	// Select products; PRODUCT is "id=reward/id=reward", STATE "id=1" (1 open, 0 bought), PRICE "id=price".
	public Dictionary<string, Dictionary<string, string>> selectProducts = new Dictionary<string, Dictionary<string, string>>();
	public Dictionary<string, Dictionary<string, string>> banners = new Dictionary<string, Dictionary<string, string>>();
	public Dictionary<string, Dictionary<string, string>> events = new Dictionary<string, Dictionary<string, string>>();
	public Dictionary<string, string> luckyPotion = new Dictionary<string, string>();
	public Dictionary<string, string> mysteryBox;
	public P_MonthlyPet[] monthlyPets = new P_MonthlyPet[0];
	public P_Character eventCharacter;

	// Rewards given once, by key: event packages (sold at the GOLD of the EVT_EVENT_PACKAGE event that
	// names them), reward boxes (NORMAL, SOCIAL, MISSION_BOX), stage boxes.
	public Dictionary<string, string> eventPackages = new Dictionary<string, string>();
	public Dictionary<string, string> rewardBoxes = new Dictionary<string, string>();
	public Dictionary<string, string> stageBoxRewards = new Dictionary<string, string>();

	public Dictionary<string, string> texts = new Dictionary<string, string>();
	// Texts the client forwards through LINE: SENDLIFE, INVITEFRIEND, URL, INVITE_POPUP, ...
	public Dictionary<string, string> messageTexts = new Dictionary<string, string>();
	// Message box, keyed "sender:code" ("SYSTEM:1"); reward is "CURRENCY:amount".
	public Dictionary<string, P_Message> messages = new Dictionary<string, P_Message>();
	public Dictionary<string, P_Message> systemAlerts = new Dictionary<string, P_Message>();
	// Missions: rcvrwd 0 running, 2 done (reward waiting), 1 rewarded.
	public Dictionary<string, P_Mission> missions = new Dictionary<string, P_Mission>();
	// Achievements by category (G game, C collect, B buy): the one the player works on in each.
	public Dictionary<string, P_Achievement> achievements = new Dictionary<string, P_Achievement>();

	// Other players: friends (given to the player when AUTH names them) and the world group.
	public Dictionary<string, P_FriendData> friends = new Dictionary<string, P_FriendData>();
	public Dictionary<string, P_WRGroupData> group = new Dictionary<string, P_WRGroupData>();
	public List<string> invited = new List<string>();

	// Stage mode, by day key (DOW1 = Monday .. DOW7 = Sunday): the day's stageDayDatas plus STATUS.
	public Dictionary<string, Dictionary<string, string>> stageDays = new Dictionary<string, Dictionary<string, string>>();
	public Dictionary<string, Dictionary<string, string>> dowLastOptions = new Dictionary<string, Dictionary<string, string>>();

	public Dictionary<string, TournamentRecord> tournaments = new Dictionary<string, TournamentRecord>();
	public Dictionary<string, Dictionary<string, string>> tmLastOptions = new Dictionary<string, Dictionary<string, string>>();
	// The month's MEDAL, MEDAL_POINT, TM_POINT and BOUNDARY (tmMonthDatas without the clock keys).
	public Dictionary<string, string> tournamentMonth = new Dictionary<string, string>();

	public static PlayerRecord Load(string path)
	{
		return JsonConvert.DeserializeObject<PlayerRecord>(File.ReadAllText(path));
	}
}

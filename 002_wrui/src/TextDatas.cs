/*
 * Holds every display text of the game as a public static field and looks each one up by field
 * name at run time through reflection. GetString, GetListString and GetDictionaryString fetch the
 * field whose name equals the key and check that its type is string, string[] or
 * Dictionary<string, string>. Because every text is static, they then read it with a null target.
 * A missing field, a wrong type or an index past the end returns a key instead of throwing, so a
 * missing text appears on screen as its own name. GetInstance hands out one shared object, but the
 * texts belong to the type, so every caller sees the same values.
 */
using System.Collections.Generic;

/// <summary>
/// The game's texts. Each text is a static member named by its key; GetString looks a text up by
/// that key (and answers the key itself when there is no such text), GetListString a text of a list. CHAR_NAMES holds the names of
/// the character and ride codes.
/// </summary>
public class TextDatas
{
	/// <summary>
	/// The one object GetInstance returns; it stays null until the first call. It is private, so
	/// the reflection lookups below, which search public fields only, never match it.
	/// </summary>
	static TextDatas instance;

	/// <summary>
	/// Creates the object on the first call and returns that same object on every later call. All
	/// lookups read static fields, so any instance gives the same answers.
	/// </summary>
	public static TextDatas GetInstance()
	{
		if (instance == null)
		{
			instance = new TextDatas();
		}
		return instance;
	}

	public string GetString(string key)
	{
		// Type.GetField(string) matches public fields by exact, case-sensitive name, so "score"
		// misses SCORE. A null key makes GetField throw ArgumentNullException rather than return
		// the key.
		System.Reflection.FieldInfo field = typeof(TextDatas).GetField(key);
		// The type test keeps a list or dictionary from being cast to string:
		// GetString("PET_ABILITY_DESC") returns "PET_ABILITY_DESC", because that field is a
		// string[].
		if (field == null || field.FieldType != typeof(string))
		{
			return key;
		}
		// A null target is enough because the field is static. The fields are not readonly, so
		// this returns whatever value the field holds at the moment of the call.
		return (string)field.GetValue(null);
	}

	/// <summary>
	/// The text at that index of the list named by key (the key itself when there is no such text).
	/// </summary>
	public string GetListString(string key, int index)
	{
		System.Reflection.FieldInfo field = typeof(TextDatas).GetField(key);
		// Only the upper bound is checked. GetListString("PET_SPECIAL_ABILITY", 2) gives "Magnet
		// time", while index 8 fails the test (Length 8 <= 8) and gives the key back. A negative
		// index passes this test, and the array access on the next line throws
		// IndexOutOfRangeException.
		if (field == null || field.FieldType != typeof(string[]) || ((string[])field.GetValue(null)).Length <= index)
		{
			return key;
		}
		return ((string[])field.GetValue(null))[index];
	}

	/// <summary>
	/// The text of the key in the text table (a static dictionary) of that name, or the key itself
	/// when there is none.
	/// </summary>
	public string GetDictionaryString(string dictionaryName, string key)
	{
		System.Reflection.FieldInfo field = typeof(TextDatas).GetField(dictionaryName);
		// The as cast turns a field of any other type into null. GetDictionaryString("SCORE", "x")
		// therefore returns "x", which is the inner key, not the dictionary name.
		Dictionary<string, string> texts = field == null ? null : field.GetValue(null) as Dictionary<string, string>;
		// ContainsKey uses the default string comparer, so the match is case-sensitive:
		// GetDictionaryString("POPUP_STAGE_SETTING_TYPE", "RIDE") gives "ride", but "ride" comes
		// back unchanged. A null key makes ContainsKey throw ArgumentNullException.
		if (texts == null || !texts.ContainsKey(key))
		{
			return key;
		}
		return texts[key];
	}

	/// <summary>
	/// Keys are C1 to C9 and RIDE1 to RIDE27; any other code, such as "RIDE28", comes back
	/// unchanged from GetDictionaryString. The collection initializer calls Add, so a repeated key
	/// would throw while the type's static fields are being set up, and the first use of TextDatas
	/// would fail.
	/// </summary>
	public static Dictionary<string, string> CHAR_NAMES = new Dictionary<string, string>
	{
		{ "C1", "Character 1" }, { "C2", "Character 2" }, { "C3", "Character 3" }, { "C4", "Character 4" }, { "C5", "Character 5" },
		{ "C6", "Character 6" }, { "C7", "Character 7" }, { "C8", "Character 8" }, { "C9", "Character 9" },
		{ "RIDE1", "Ride 1" }, { "RIDE2", "Ride 2" }, { "RIDE3", "Ride 3" }, { "RIDE4", "Ride 4" }, { "RIDE5", "Ride 5" },
		{ "RIDE6", "Ride 6" }, { "RIDE7", "Ride 7" }, { "RIDE8", "Ride 8" }, { "RIDE9", "Ride 9" }, { "RIDE10", "Ride 10" },
		{ "RIDE11", "Ride 11" }, { "RIDE12", "Ride 12" }, { "RIDE13", "Ride 13" }, { "RIDE14", "Ride 14" }, { "RIDE15", "Ride 15" },
		{ "RIDE16", "Ride 16" }, { "RIDE17", "Ride 17" }, { "RIDE18", "Ride 18" }, { "RIDE19", "Ride 19" }, { "RIDE20", "Ride 20" },
		{ "RIDE21", "Ride 21" }, { "RIDE22", "Ride 22" }, { "RIDE23", "Ride 23" }, { "RIDE24", "Ride 24" }, { "RIDE25", "Ride 25" },
		{ "RIDE26", "Ride 26" }, { "RIDE27", "Ride 27" },
	};

	public static string SHOP_MYINFO_NAME = "Next Lv.{0}";
	/// <summary>
	/// The \n is a real line break, so the name fills the first line and the bonus percent the
	/// second.
	/// </summary>
	public static string SHOP_MYINFO_NAME2 = "{0}\nGold bonus {1}%";

	public static string INFO_LEVEL_MAGNET = "Magnet {0}s";
	public static string INFO_LEVEL_BRIDGE = "Star bridge {0}s";
	public static string INFO_LEVEL_WINGCOIN_PERCENT = "Wing coin {0}%";
	public static string INFO_LEVEL_BOMB = "Giant {0}s";
	public static string INFO_LEVEL_BOOSTER = "Booster {0}s";

	public static string ITEM_INFO_CHARPACK_N1 = "1 character card";
	public static string ITEM_INFO_CHARPACK_N5 = "5 character cards";
	public static string ITEM_INFO_CHARPACK_N11 = "10 + 1 character cards";
	public static string ITEM_INFO_CHARPACK_H1 = "1 premium character card";
	public static string ITEM_INFO_CHARPACK_H5 = "5 premium character cards";
	public static string ITEM_INFO_CHARPACK_H11 = "10 + 1 premium character cards";
	public static string ITEM_INFO_CHARPACK_CP1 = "1 character card for CP";
	public static string ITEM_INFO_ARTIFACT_AN1 = "1 relic";
	public static string ITEM_INFO_ARTIFACT_AH1 = "1 golden relic";

	public static string POPUP_CHARPACK_NOTIFY_N1 = "Buy 1 character card with gold?";
	public static string POPUP_CHARPACK_NOTIFY_N5 = "Buy 5 character cards with gold?";
	public static string POPUP_CHARPACK_NOTIFY_N10 = "Buy 10 + 1 character cards with gold?";
	public static string POPUP_CHARPACK_NOTIFY_H1 = "Buy 1 premium character card with rubies?";
	public static string POPUP_CHARPACK_NOTIFY_H5 = "Buy 5 premium character cards with rubies?";
	public static string POPUP_CHARPACK_NOTIFY_H10 = "Buy 10 + 1 premium character cards with rubies?";
	public static string POPUP_CHARPACK_NOTIFY_CP1 = "Buy 1 character card with CP?";
	public static string POPUP_ARTIFACT_NOTIFY_AN1 = "Open a relic box?";
	public static string POPUP_ARTIFACT_NOTIFY_AH1 = "Open a golden relic box?";
	public static string POPUP_HCPET10M_NOTIFY = "Summon 10 pets?";
	public static string POPUP_HCPET1G_NOTIFY = "Summon a platinum pet?";
	public static string POPUP_HCPET5G_NOTIFY = "Summon 5 platinum pets?";
	public static string POPUP_GET_OFF_VEHICLE = "Get off your ride?";
	public static string POPUP_BUY_GOLD_TITLE = "Not enough rubies";
	public static string POPUP_BUY_GOLD_CONTENT = "You don't have enough rubies. Buy some?";
	public static string POPUP_EXPANSION_CHAR = "Characters {0}/{1}. Add 5 character slots?";
	public static string POPUP_EXPANSION_PET = "Pets {0}/{1}. Add 5 pet slots?";

	public static string SCORE = "Best score {0}";
	public static string LABEL_ARTIFACT_LIST_DESC_RUNE = "Runes {0}, rune sockets {1}";
	public static string LABEL_ARTIFACT_LIST_DESC_ACC = "Accessories {0}, accessory sockets {1}";
	public static string LABEL_ARTIFACT_LIST_DESC_MAIGC = "Magic relics";
	public static string POPUP_BUY_MONEY_TITLE = "Not enough gold";
	public static string POPUP_BUY_MONEY_CONTENT = "Buy gold in the shop?";

	/// <summary>
	/// These are composite format strings. {1:00} pads to two digits, so the values 2, 5, 3 and 9
	/// give "2d 05:03:09 left". Every {n} slot needs a matching argument, or string.Format throws
	/// FormatException.
	/// </summary>
	public static string LABEL_EVENT_PACKAGE_LEFTTIME = "{0}d {1:00}:{2:00}:{3:00} left";
	public static string LABEL_EVENT_PACKAGE_LEFTTIME_SHORT = "{0}d {1}h left";
	public static string LABEL_EVENT_PACKAGE_LEFTTIME_END = "Ended";
	/// <summary>
	/// Same layout as LABEL_EVENT_PACKAGE_LEFTTIME, so both take the same four arguments in the
	/// same order.
	/// </summary>
	public static string LABEL_MYSTERYBOX_PACKAGE_LEFTTIME = "{0}d {1:00}:{2:00}:{3:00} left";
	public static string LABEL_MYSTERYBOX_PACKAGE_LEFTTIME_END = "Ended";

	// Pets: the ability by PET_TYPE (sky, land, support), the special abilities by index.
	public static string[] PET_ABILITY_DESC = { "Flies ahead and picks up the coins in the air.", "Runs beside you and breaks the obstacles.", "Adds a bonus to the score." };
	/// <summary>
	/// Begins with a space, so it reads as a suffix joined directly after another text.
	/// </summary>
	public static string PET_ABILITY_LEVEL = " Lv.{0}";
	/// <summary>
	/// Begins with a line break, so the legend line always starts on a new line after the text
	/// before it.
	/// </summary>
	public static string PET_LEGEND_ABILITY_DESC = "\nLegend: revives the runner once. Lv.{0}";
	/// <summary>
	/// Eight names, indexes 0 to 7; GetListString with index 8 or above returns the key.
	/// </summary>
	public static string[] PET_SPECIAL_ABILITY = { "Coin bonus", "Score bonus", "Magnet time", "Booster time", "Giant time", "Star bridge time", "Fever time", "Revive" };
	/// <summary>
	/// The bracketed parts are plain characters in the format string and pass through string.Format
	/// unchanged around the {0} name and the {1} level.
	/// </summary>
	public static string PET_SPECIAL_ABILITY_DESC = "[FFE464]{0}[-] Lv.{1}";
	/// <summary>
	/// The four opening levels, 3, 6, 10 and 15, are separate fields, not a list, so each one is
	/// fetched with GetString by its own name.
	/// </summary>
	public static string INFO_PET_CHANGE_SPECIAL_ABILITY_3 = "Opens at Lv.3";
	public static string INFO_PET_CHANGE_SPECIAL_ABILITY_6 = "Opens at Lv.6";
	public static string INFO_PET_CHANGE_SPECIAL_ABILITY_10 = "Opens at Lv.10";
	public static string INFO_PET_CHANGE_SPECIAL_ABILITY_15 = "Opens at Lv.15";

	// Rides: evolution and skills (by skill number, see SKILL_DEFINE; 29 is the last skill).
	public static string POPUP_EVOLUTION_INFO = "Evolve your ride to make it stronger.";
	public static string POPUP_EVOLUTION_CONFORM = "Evolve your ride for {0} rubies?";
	public static string EVOLUTION_ING = "Evolving...";
	public static string EVOLUTION_COMPLETE = "Evolution complete!";
	public static string POPUP_VEHICLE_SKILL_POINT = "+{0} skill points";
	/// <summary>
	/// Takes two values, the points still missing ({0}) and the total needed ({1}), in that order.
	/// </summary>
	public static string POPUP_BUY_SKILL_POINT = "{0} more skill points needed ({1} in all).";
	public static string VEHICLE_SKILL_NEED_POINT = "Needs {0} skill points.";
	public static string VEHICLE_SKILL_COMPLETE = "Learned.";
	public static string VEHICLE_SKILL_ACQUIRE_OTHER_SKILL1 = "Learn the other skills first.";
	public static string VEHICLE_SKILL_NOT_ENOUGH_LEVEL = "Evolve the ride to open this skill.";
	/// <summary>
	/// Thirty names, indexes 0 to 29, kept parallel to VEHICLE_SKILL_DESC. Skill i is named here
	/// and described there, so adding or moving a skill means changing both arrays at the same
	/// position.
	/// </summary>
	public static string[] VEHICLE_SKILL_NAME =
	{
		"Magnet", "Magnet II", "Wing coins", "Wing coins II", "Star", "Star II", "Booster", "Booster II", "Booster III", "Giant", "Giant II",
		"Giant III", "Score bonus", "Score bonus II", "Score bonus III", "Score bonus IV", "Skill rank up", "Distance score", "Coin balloon",
		"Coin balloon II", "Big magnet", "Big magnet II", "Special fever", "Special fever II", "Special panel", "Special panel II",
		"Legend star", "Legend star II", "Revive", "Last skill",
	};
	/// <summary>
	/// Also thirty entries, so any index that finds a name in VEHICLE_SKILL_NAME also finds a
	/// description here. Several entries repeat word for word because the stronger ranks share a
	/// description.
	/// </summary>
	public static string[] VEHICLE_SKILL_DESC =
	{
		"The magnet lasts longer.", "The magnet lasts longer.", "More wing coins.", "More wing coins.", "The star lasts longer.",
		"The star lasts longer.", "The booster lasts longer.", "The booster lasts longer.", "The booster lasts longer.", "Giant lasts longer.",
		"Giant lasts longer.", "Giant lasts longer.", "A bigger score.", "A bigger score.", "A bigger score.", "A bigger score.",
		"The skills rank up.", "Distance adds to the score.", "Wing coin balloons appear.", "Wing coin balloons appear.", "A bigger magnet.",
		"A bigger magnet.", "Special fever comes more often.", "Special fever comes more often.", "Special panels appear.",
		"Special panels appear.", "Legend stars appear.", "Legend stars appear.", "Revive once.", "Every level adds to all skills.",
	};

	public static string POPUP_LABEL_DO_NOT_OPEN_TODAY = "Don't show again today";
	public static string POPUP_RIDE_SP_NOTICE = "Your ride has the skill points for a new skill. Learn it now?";
	public static string POPUP_CHAMP_SETTING_NOT_EQUIPPED = "You have no {0} equipped. Equip one now?";
	public static string POPUP_CHAMP_SETTING_SUIT = "You have a better {0} for this run. Change now?";
	public static string POPUP_STAGE_SETTING_NOT_EQUIPPED = "You have no {0} equipped for this run. Equip one now?";
	public static string POPUP_STAGE_SETTING_SUIT = "You have a {0} that suits this stage better. Change now?";
	public static string POPUP_TOURNAMENT_SETTING_SUIT = "You have a {0} that suits this tournament better. Change now?";
	/// <summary>
	/// Six codes map to lower-case nouns, for use with
	/// GetDictionaryString("POPUP_STAGE_SETTING_TYPE", code). A code outside CHAR, RELAY, RIDE,
	/// PET, RUNE and ACC comes back as it is.
	/// </summary>
	public static Dictionary<string, string> POPUP_STAGE_SETTING_TYPE = new Dictionary<string, string>
	{
		{ "CHAR", "character" }, { "RELAY", "relay character" }, { "RIDE", "ride" }, { "PET", "pet" }, { "RUNE", "rune" }, { "ACC", "accessory" },
	};

	/// <summary>
	/// The steps run from 0 to 34 without gaps, so a name built as "TUTORIAL_TALK_" plus a step
	/// number finds a text up to 34 and gets the name itself back beyond that.
	/// </summary>
	public static string TUTORIAL_TALK_0 = "Welcome! Your runner runs on by itself. Tap to go on.";
	public static string TUTORIAL_TALK_1 = "Pick up the coins on the way.";
	public static string TUTORIAL_TALK_2 = "Something is in the way up ahead.";
	public static string TUTORIAL_TALK_3 = "Tap the screen to jump over it.";
	public static string TUTORIAL_TALK_4 = "Here it comes. Tap to jump!";
	public static string TUTORIAL_TALK_5 = "Well done!";
	public static string TUTORIAL_TALK_6 = "Another one. Tap to jump!";
	/// <summary>
	/// Steps 7 to 15 hold the same text but stay separate fields, so each step number still finds
	/// its own entry.
	/// </summary>
	public static string TUTORIAL_TALK_7 = "Jump!";
	public static string TUTORIAL_TALK_8 = "Jump!";
	public static string TUTORIAL_TALK_9 = "Jump!";
	public static string TUTORIAL_TALK_10 = "Jump!";
	public static string TUTORIAL_TALK_11 = "Jump!";
	public static string TUTORIAL_TALK_12 = "Jump!";
	public static string TUTORIAL_TALK_13 = "Jump!";
	public static string TUTORIAL_TALK_14 = "Jump!";
	public static string TUTORIAL_TALK_15 = "Jump!";
	public static string TUTORIAL_TALK_16 = "One more jump!";
	public static string TUTORIAL_TALK_17 = "You've got the hang of it.";
	public static string TUTORIAL_TALK_18 = "Stars raise your score.";
	public static string TUTORIAL_TALK_19 = "Items help you on your run.";
	public static string TUTORIAL_TALK_20 = "The magnet pulls in the coins nearby.";
	public static string TUTORIAL_TALK_21 = "The booster makes you dash through anything.";
	public static string TUTORIAL_TALK_22 = "Grab the item ahead!";
	public static string TUTORIAL_TALK_23 = "Your ride runs with you and gives you bonuses.";
	public static string TUTORIAL_TALK_24 = "Level up your ride for bigger bonuses.";
	public static string TUTORIAL_TALK_25 = "Keep going!";
	public static string TUTORIAL_TALK_26 = "Pets run with you and help you.";
	public static string TUTORIAL_TALK_27 = "Sky pets fly above you.";
	public static string TUTORIAL_TALK_28 = "Land pets run at your side.";
	public static string TUTORIAL_TALK_29 = "Support pets back you up.";
	public static string TUTORIAL_TALK_30 = "A run costs a shoe.";
	public static string TUTORIAL_TALK_31 = "Shoes come back over time.";
	public static string TUTORIAL_TALK_32 = "Friends can send you shoes.";
	public static string TUTORIAL_TALK_33 = "Almost there!";
	public static string TUTORIAL_TALK_34 = "That's all. Now it's your turn!";
}

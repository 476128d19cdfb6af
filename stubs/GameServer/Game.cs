// Plain stand-in for the game's server, which is not rebuilt: reads a request packet, checks the
// access token, runs the command against the record and puts the record's changed blocks (C_*) into
// the reply, as the client's checkChangedData reads them. A refused command leaves the record as it
// was and answers ToC_ERROR with the code from the client's error table (ErrorMsgString).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class Refusal : Exception
{
	public readonly int code;

	public Refusal(int code) : base("refused with " + code)
	{
		this.code = code;
	}
}

public partial class Game
{
	// Codes of the client's error table.
	const int WRONG_TOKEN = 100;	// Authentication error
	const int WRONG_REQUEST = 101;	// Wrong request
	const int WRONG_USER = 106;		// Wrong user ID
	const int NO_LIFE = 720;		// not enough Heart
	const int WRONG_ITEM = 721;		// Item information is wrong
	const int NO_MONEY = 723;		// not enough Coin (the server's MONEY)
	const int NO_GOLD = 732;		// not enough Gold

	readonly string recordFile;
	readonly string prefix;
	// The session AUTH gave out (token, then the friends it named) is kept beside the record, so a
	// stand-in started again after being stopped still knows it, as a real server keeps its sessions.
	readonly string sessionFile;
	PlayerRecord rec;
	string accessToken;
	string[] authFriends = new string[0];
	// The loadout of the last run started, kept as that run's options ("C:..,R:..,P:..").
	string runOpts = string.Empty;
	string cmd;

	public Game(string recordFile, string prefix)
	{
		this.recordFile = recordFile;
		this.prefix = prefix;
		rec = PlayerRecord.Load(recordFile);
		sessionFile = recordFile + ".session";
		if(File.Exists(sessionFile))
		{
			string[] session = File.ReadAllLines(sessionFile);
			accessToken = session[0];
			authFriends = session.Skip(1).ToArray();
		}
	}

	/// <summary>Answers one request: path is "/start", "/auth" or "/game"; data is the ToS_ JSON.</summary>
	public string Answer(string path, string cmd, string data)
	{
		this.cmd = cmd;
		string saved = JsonConvert.SerializeObject(rec);
		object reply;
		try
		{
			reply = Dispatch(path, data);
		}
		catch(Exception e)
		{
			// A request the handler cannot read (a field missing, say) is a wrong request.
			Refusal r = e as Refusal;
			if(r == null) Console.Error.WriteLine(e);
			rec = JsonConvert.DeserializeObject<PlayerRecord>(saved);
			reply = new ToC_ERROR { errAct = (r != null ? r.code : WRONG_REQUEST).ToString(), errMsg = string.Empty, cmd = cmd };
		}
		return JsonConvert.SerializeObject(reply);
	}

	object Dispatch(string path, string data)
	{
		object request;
		try
		{
			string name = (string)JObject.Parse(data)["cmd"];
			Type type = name != null && name.StartsWith("ToS_") ? typeof(ToS_PACKETBASE).Assembly.GetType(name) : null;
			request = type == null ? null : JsonConvert.DeserializeObject(data, type);
		}
		catch(Exception)
		{
			request = null;
		}

		if(request is ToS_START && path == "/start")
			return Start();
		if(request is ToS_AUTH && path == "/auth")
			return Auth((ToS_AUTH)request);
		ToS_PACKETBASE packet = request as ToS_PACKETBASE;
		if(packet == null || path != "/game")
			throw new Refusal(WRONG_REQUEST);
		if(accessToken == null || packet.accessToken != accessToken)
			throw new Refusal(WRONG_TOKEN);

		Dictionary<string, string> before = Snapshot();
		Dictionary<string, int> wallet = new Dictionary<string, int>(rec.wallet);
		ToC_PACKETBASE reply = Handle(packet);
		Fill(reply, before, wallet, packet is ToS_INIT);
		return reply;
	}

	ToC_START Start()
	{
		return new ToC_START
		{
			cmd = cmd,
			noticeMode = rec.noticeMode,
			noticeMsg = rec.noticeMsg,
			tip = string.Join("|", rec.tips),
			authUrl = prefix + "auth",
			assetUrl = prefix + "asset/",
		};
	}

	/// <summary>The record's asset bundle of that file name, or null.</summary>
	public string Asset(string name)
	{
		string bundle;
		return rec.assets.TryGetValue(name, out bundle) ? bundle : null;
	}

	ToC_AUTH Auth(ToS_AUTH r)
	{
		if(r.userId != rec.userId)
			throw new Refusal(WRONG_USER);
		accessToken = Guid.NewGuid().ToString("N");
		authFriends = r.friends ?? new string[0];
		File.WriteAllLines(sessionFile, new[] { accessToken }.Concat(authFriends));
		return new ToC_AUTH { cmd = cmd, gameUrl = prefix + "game", accessToken = accessToken };
	}

	// ---- the blocks every reply carries -------------------------------------------------------

	// The record's parts that go out only in INIT or when a command changed them.
	object Section(string name)
	{
		switch(name)
		{
		case "items": return rec.items;
		case "characters": return rec.characters;
		case "rides": return rec.rides;
		case "rideSP": return rec.rideSP;
		case "pets": return rec.pets;
		case "artifacts": return rec.artifacts;
		case "events": return rec.events;
		case "missions": return rec.missions;
		case "achievements": return rec.achievements;
		default: return rec.tournaments;
		}
	}

	static readonly string[] sections = { "items", "characters", "rides", "rideSP", "pets", "artifacts", "events", "missions", "achievements", "tournaments" };

	Dictionary<string, string> Snapshot()
	{
		return sections.ToDictionary(s => s, s => JsonConvert.SerializeObject(Section(s)));
	}

	void Fill(ToC_PACKETBASE c, Dictionary<string, string> before, Dictionary<string, int> wallet, bool all)
	{
		Func<string, bool> send = s => all || before[s] != JsonConvert.SerializeObject(Section(s));
		c.cmd = cmd;
		c.C_PlayerDatas = PlayerDatas(wallet);
		c.messageCount = rec.messages.Count.ToString();
		c.C_SystemAlertList = rec.systemAlerts;
		c.C_TextDatas = rec.texts;
		if(all)
		{
			c.C_PriceDatas = rec.prices;
			c.C_SpecialProduct = rec.specialProducts;
			c.C_BannerDatas = rec.banners;
			c.C_LuckyPotion = rec.luckyPotion;
		}
		if(c.C_ItemDatas == null && send("items")) c.C_ItemDatas = rec.items;
		if(c.C_CharacterDatas == null && send("characters")) c.C_CharacterDatas = rec.characters;
		if(c.C_RideDatas == null && send("rides")) c.C_RideDatas = rec.rides;
		if(c.C_RideSPDatas == null && send("rideSP")) c.C_RideSPDatas = rec.rideSP;
		if(c.C_PetDatas == null && send("pets")) c.C_PetDatas = rec.pets;
		if(c.C_Artifact == null && send("artifacts")) c.C_Artifact = rec.artifacts;
		if(c.C_EventDatas == null && send("events")) c.C_EventDatas = rec.events;
		if(c.C_MissionDatas == null && send("missions")) c.C_MissionDatas = rec.missions;
		if(c.C_AchievementDatas == null && send("achievements")) c.C_AchievementDatas = rec.achievements;
		if(c.C_TournamentDatas == null && send("tournaments")) c.C_TournamentDatas = TournamentInfos();
	}

	// "MONEY:4900,CHANGED:-100"; life has no refill timer here (NEXTLIFETIME -1).
	Dictionary<string, string> PlayerDatas(Dictionary<string, int> before)
	{
		Dictionary<string, string> datas = new Dictionary<string, string>();
		foreach(KeyValuePair<string, int> kv in rec.wallet)
		{
			int old;
			before.TryGetValue(kv.Key, out old);
			string value = kv.Key + ":" + kv.Value;
			if(kv.Value != old) value += ",CHANGED:" + (kv.Value - old);
			if(kv.Key == "LIFE") value += ",NEXTLIFETIME:-1";
			datas[kv.Key] = value;
		}
		return datas;
	}

	// ---- currencies, items and prices ---------------------------------------------------------

	static void ParseAmount(string text, out string key, out int amount)
	{
		string[] kv = (text ?? string.Empty).Split(':');
		amount = 0;
		if(kv.Length != 2 || kv[0].Length == 0 || !int.TryParse(kv[1], out amount) || amount < 0)
			throw new Refusal(WRONG_ITEM);
		key = kv[0];
	}

	/// <summary>Takes a price such as "MONEY:100" off the currency or item it names.</summary>
	void Pay(string price)
	{
		string key;
		int amount;
		ParseAmount(price, out key, out amount);
		Dictionary<string, int> store = rec.wallet.ContainsKey(key) ? rec.wallet : rec.items.ContainsKey(key) ? rec.items : null;
		if(store == null)
			throw new Refusal(WRONG_ITEM);
		if(store[key] < amount)
			throw new Refusal(key == "MONEY" ? NO_MONEY : key == "GOLD" ? NO_GOLD : key == "LIFE" ? NO_LIFE : WRONG_ITEM);
		store[key] -= amount;
	}

	/// <summary>Adds rewards such as "MONEY:100,LIFE:1"; names the record does not hold are left out.</summary>
	void Grant(string rewards)
	{
		if(string.IsNullOrEmpty(rewards))
			return;
		foreach(string reward in rewards.Split(','))
		{
			string key;
			int amount;
			ParseAmount(reward, out key, out amount);
			if(rec.wallet.ContainsKey(key)) rec.wallet[key] += amount;
			else if(rec.items.ContainsKey(key)) rec.items[key] += amount;
		}
	}

	void AddMoney(int amount)
	{
		Grant("MONEY:" + amount);
	}

	string PriceEntry(string group, string id)
	{
		string entry = Get(rec.prices.ContainsKey(group) ? rec.prices[group] : null, id);
		if(entry == null)
			throw new Refusal(WRONG_ITEM);
		return entry;
	}

	// A field of a price entry "KEY;value|KEY;value".
	static string Field(string entry, string key)
	{
		foreach(string part in entry.Split('|'))
		{
			int i = part.IndexOf(';');
			if(i > 0 && part.Substring(0, i) == key)
				return part.Substring(i + 1);
		}
		return null;
	}

	// Items listed for a run: each comes out of the stock, or is bought at its ITEM price.
	void UseItems(string list)
	{
		foreach(string code in (list ?? string.Empty).Split(',').Select(s => s.Trim()).Where(s => s.Length > 0))
		{
			if(Get(rec.items, code) > 0)
				rec.items[code]--;
			else
				Pay(Field(PriceEntry("ITEM", code), "PRICE"));
		}
	}

	// ---- owned things ----------------------------------------------------------------------------

	static T Clone<T>(T value)
	{
		return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(value));
	}

	static string NextKey<T>(Dictionary<string, T> dic)
	{
		int max = 0;
		foreach(string key in dic.Keys)
			max = Math.Max(max, Int(key));
		return (max + 1).ToString();
	}

	static T Owned<T>(Dictionary<string, T> dic, string key)
	{
		T value;
		if(key == null || !dic.TryGetValue(key, out value))
			throw new Refusal(WRONG_ITEM);
		return value;
	}

	static T First<T>(Dictionary<string, T[]> packs, string id)
	{
		T[] pack;
		if(id == null || !packs.TryGetValue(id, out pack) || pack.Length == 0)
			throw new Refusal(WRONG_ITEM);
		return Clone(pack[0]);
	}

	string AddCharacter(P_Character card)
	{
		string idx = NextKey(rec.characters);
		rec.characters[idx] = card;
		if(card.type != null) rec.charBook[card.type] = 1;
		return idx;
	}

	string AddPet(P_Pet pet)
	{
		string idx = NextKey(rec.pets);
		if(pet.ability == null) pet.ability = new Dictionary<string, string>();
		rec.pets[idx] = pet;
		if(pet.type != null) rec.petBook[pet.type] = 1;
		return idx;
	}

	// ---- small helpers ----------------------------------------------------------------------------

	static string Get(Dictionary<string, string> dic, string key)
	{
		string value;
		return dic != null && key != null && dic.TryGetValue(key, out value) ? value : null;
	}

	static int Get(Dictionary<string, int> dic, string key)
	{
		int value;
		return dic != null && key != null && dic.TryGetValue(key, out value) ? value : 0;
	}

	static int Int(string text)
	{
		int n;
		return int.TryParse(text, out n) ? n : 0;
	}

	static long Long(string text)
	{
		long n;
		return long.TryParse(text, out n) ? n : 0;
	}

	static string YN(bool b)
	{
		return b ? "Y" : "N";
	}

	// "a:1,b:2" (or with other separators) as an ordered map, split at the first kv character.
	static Dictionary<string, string> Pairs(string text, char sep, char kv)
	{
		Dictionary<string, string> pairs = new Dictionary<string, string>();
		foreach(string part in (text ?? string.Empty).Split(sep))
		{
			int i = part.IndexOf(kv);
			if(i > 0) pairs[part.Substring(0, i)] = part.Substring(i + 1);
		}
		return pairs;
	}

	static string Join(Dictionary<string, string> pairs, char sep, char kv)
	{
		return string.Join(sep.ToString(), pairs.Select(p => p.Key + kv + p.Value));
	}

	static string Opts(string character, string ride, string pet, string pet2, string pet3)
	{
		Dictionary<string, string> opts = new Dictionary<string, string>();
		opts["C"] = character;
		opts["R"] = ride;
		opts["P"] = pet;
		opts["P2"] = pet2;
		opts["P3"] = pet3;
		return Join(opts.Where(p => !string.IsNullOrEmpty(p.Value)).ToDictionary(p => p.Key, p => p.Value), ',', ':');
	}

	// Week and day limits on the local clock: weeks start on Monday.
	static int SecondsToWeekEnd()
	{
		DateTime now = DateTime.Now;
		int days = ((int)DayOfWeek.Monday - (int)now.DayOfWeek + 7) % 7;
		return (int)(now.Date.AddDays(days == 0 ? 7 : days) - now).TotalSeconds;
	}

	static int SecondsToMidnight()
	{
		return (int)(DateTime.Now.Date.AddDays(1) - DateTime.Now).TotalSeconds;
	}

	static DateTime MonthStart()
	{
		DateTime now = DateTime.UtcNow;
		return new DateTime(now.Year, now.Month, 1, 0, 0, 0, DateTimeKind.Utc);
	}

	static int Unix(DateTime utc)
	{
		return (int)new DateTimeOffset(utc).ToUnixTimeSeconds();
	}
}

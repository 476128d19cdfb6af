/*
 * Connects the game client to its backend: most public send or request methods fill a ToS_ packet
 * with userID, localLang and the access token, pass it to LormevexServerConnecter with a
 * completion callback, and that callback casts the reply to its ToC_ type, copies fields into the
 * static GAME_DATA and Shop stores, runs checkChangedData on the shared reply sections and raises
 * onServerReqComplete. Login must run in order: serverCheck yields authURL, getAuth yields
 * accessToken and gameServerURL, then sendInit loads the account, which serverAutoInit chains
 * after AUTH. LineManager callbacks, gated by lastReq, drive the platform login before that, and
 * failures reach onServerReqError through the ServerError overloads.
 */
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using lormevex;
using JsonFx.Json;


public class LormevexServer : MonoBehaviour
{
	/// <summary>
	/// Listener signatures for the public delegate fields below. Every field starts null and the
	/// class checks for null before each invocation, so an unassigned listener is simply skipped.
	/// ServerRequestError receives the command, message, error code and error level, in that order.
	/// </summary>
	public delegate void ChangeMissionData();
	public delegate void ChangeTournamentData();
	public delegate void ClearAllLoaclData();
	public delegate void ClearSavedOfflineDatas();
	public delegate void EventComplete(string evtcode, string evtdata);
	public delegate void LinePurchaseCallback(bool isSucess);
	public delegate void RefreshAllInfo();
	public delegate void ServerCheck(int kind, string msg);
	public delegate void ServerRequestError(string cmd, string msg, int errCode, int errLv);
	public delegate void ServerRequsetComplete(string cmd);
	public delegate void ServerState(string msg);

	public enum LORMEVEX_STATE
	{
		READY = 0,
		AUTH = 1,
		INIT = 2,
		START = 3,
		FINISH = 4,
		BUYITEM = 5,
		ETC = 6,
	}

	public enum SERVER
	{
		REAL = 0,
		BETA = 1,
		ALPHA = 2,
	}

	/// <summary>
	/// Incremented once per LineLogin call; InitLogin does not reset it.
	/// </summary>
	private int loginCount= 0;
	public string projectName = string.Empty;
	public SERVER _targetServer = SERVER.ALPHA;					// alpha
	public ServerInfo _currentServerInfo;
	
	/// <summary>
	/// The array lists ALPHA, BETA, REAL in that order, so SERVER.REAL (value 0) sits at index 2
	/// and an enum value cannot be used directly as an index into serverList.
	/// </summary>
	public ServerInfo[] serverList = new ServerInfo[] {
		new ServerInfo(SERVER.ALPHA),
		new ServerInfo(SERVER.BETA),
		new ServerInfo(SERVER.REAL)
	};
	
	
	/// <summary>
	/// getShaStr wraps each of its arguments in this character on both sides; the first Start
	/// forces it back to "@" even if the inspector set another value.
	/// </summary>
	public string secuChar = "@";
	/// <summary>
	/// Starts as "JP", but Start replaces it with the name of Application.systemLanguage (for
	/// example "Japanese"), and that name is what every request sends as lang.
	/// </summary>
	private string localLang = "JP";
	/// <summary>
	/// Empty until serverCheck_Complete stores the auth URL from the START reply; getAuth posts to
	/// it, so serverCheck must complete before any auth attempt.
	/// </summary>
	public string authURL = string.Empty;
	/// <summary>
	/// Only a default: on the first Start, serverDomain, gameCode and clientVer are all overwritten
	/// from _currentServerInfo.
	/// </summary>
	public string serverDomain = "http://game-server.example";			//#real
	
	public string gameCode = "psp";	//#game
	public string clientVer = "1.0";												//#테스트 버젼 1.0
	
	/// <summary>
	/// Set from the AUTH reply's gameUrl; every request after authentication is sent here, so it
	/// stays empty and unusable until getAuthComplete has run.
	/// </summary>
	public string gameServerURL = string.Empty;
	
	/// <summary>
	/// Filled by getAuth and copied into the userId of every later packet; getAuth also writes it
	/// to PlayerPrefs under "userid" so the next login can detect an account switch.
	/// </summary>
	[HideInInspector]
	public string userID = string.Empty;
	
	/// <summary>
	/// Token from the AUTH reply, sent as accessToken in each game-server request; an empty string
	/// here means auth has not completed yet.
	/// </summary>
	private string accesstoken = string.Empty;
	private string game_skey = string.Empty;
	
	/// <summary>
	/// onClearAllLoaclData fires from getAuth, onClearSavedOfflineDatas from sendFinishComplete,
	/// and the mission and tournament listeners from checkChangedData when those sections arrive in
	/// a reply.
	/// </summary>
	public ClearSavedOfflineDatas onClearSavedOfflineDatas;
	public ChangeMissionData onChangeMissionDatas;
	public ChangeTournamentData onChangeTournamentDatas;
	public ClearAllLoaclData onClearAllLoaclData;
	public ServerRequsetComplete onServerReqComplete;
	public ServerRequestError onServerReqError;
	public ServerState onServerState;
	public EventComplete onEvent;
	public ServerCheck onServerCheck;
	public RefreshAllInfo refreshAllInfo;
	public LinePurchaseCallback linePurchaseCallback;
	
	/// <summary>
	/// Set by the first Awake; later copies of the object destroy themselves, so this keeps
	/// pointing to the first instance.
	/// </summary>
	private static LormevexServer _instance = null;
	
	/// <summary>
	/// Logs an error when no instance exists yet but still returns null, so callers reached before
	/// Awake must cope with a null result.
	/// </summary>
	public static LormevexServer instance
	{
		get
		{
			if(_instance == null)
			{
				GUIDebug.LogError("NULL Instace..LormevexServer");
			}
			
			return _instance;
		}
	}
	
	private string getShaStr(params string[] args)
	{
		string[] secuArr = new string[args.Length];
		for(int i = 0; i < args.Length ; i++)
		{
			secuArr[i] = secuChar+args[i]+secuChar;
		}

		return SecurityData.SHAstring(string.Join("_", secuArr));
	}	
	
	/// <summary>
	/// Cached connector singleton; read only through the connecter property, which fills it on
	/// first use.
	/// </summary>
	private LormevexServerConnecter _connecter;

	/// <summary>
	/// Fetches the connector singleton on first use and assigns its onServerReqError with = to the
	/// ServerError overload that matches the delegate type, replacing any handler already there;
	/// later reads reuse the cached reference.
	/// </summary>
	private LormevexServerConnecter connecter
	{
		get
		{
			if(_connecter == null){
				_connecter = LormevexServerConnecter.instance;
				_connecter.onServerReqError = this.ServerError;
			}
			
			return _connecter;
		}
	}
	
	/// <summary>
	/// Static, so it is shared by every instance and outlives a destroyed duplicate: only the first
	/// Start of any LormevexServer copies the server settings.
	/// </summary>
	private static bool isInitialized = false;
	
	/// <summary>
	/// DontDestroyOnLoad runs before the duplicate check, so the first object survives scene
	/// changes, while any later copy is removed at once with DestroyImmediate before its Start can
	/// wire connector events.
	/// </summary>
	private void Awake()
	{
		DontDestroyOnLoad(this.gameObject);
		
        if (_instance == null)
        {
            _instance = this;
        }
		else
		{
			DestroyImmediate(this.gameObject);
		}
	}
	
	/// <summary>
	/// On the first run copies URL, game code and version from _currentServerInfo into the public
	/// fields; on every run it refreshes localLang, applies localisation and wires the connector
	/// events.
	/// </summary>
	void Start () 
	{
		if(!isInitialized)
		{
			isInitialized = true;
			
			if(_currentServerInfo == null)
			{
				GUIDebug.LogError("please set serverInfo");
			}
			
			serverDomain = _currentServerInfo.URL;
			gameCode = _currentServerInfo.gameCode;
			clientVer = _currentServerInfo.version;
			secuChar = "@";
		}
		
		
		localLang = Application.systemLanguage.ToString();
		
		SetLocalization.SetLanguage();
		
		// Each handler is removed before it is added, so running Start again cannot register the
		// same handler twice and forward one connector event several times.
		connecter.onSendSyncOffGamesIfOfflineMode -= SendSyncOffGamesIfOfflineMode;
		connecter.onSendSyncOffGamesIfOfflineMode += SendSyncOffGamesIfOfflineMode;
		connecter.onHaveNotSavedRequest -= DoHaveNotSavedRequest;
		connecter.onHaveNotSavedRequest += DoHaveNotSavedRequest;
	}

	/// <summary>
	/// Starts an in-app billing flow for a named item through PandoraManager, tagging it with
	/// "USERID:" plus the local user's id, so user 123 gives "USERID:123"; no reply is handled in
	/// this method.
	/// </summary>
	public void buyItem(string itemName)
	{
		string inappBillingKeyStr = "USERID:" + GAME_DATA.localUser.userID;
		PandoraManager.instance.inAppBillingAuth(itemName, inappBillingKeyStr);
	}
	
	/// <summary>
	/// Same as buyItem, but the item is identified by its id.
	/// </summary>
	public void buyItemByID(string itemID)
	{
		string inappBillingKeyStr = "USERID:" + GAME_DATA.localUser.userID;
		PandoraManager.instance.inAppBillingAuthByID(itemID, inappBillingKeyStr);
	}
	
	public void giftItem(string itemName, string target_uid)
	{
	}
	
	/// <summary>
	/// First call of the login sequence: sends START with clientVersion "A" plus
	/// LineManager.gameVersion (version "1.2.0" gives "A1.2.0") to LineManager's serverAddress
	/// rather than gameServerURL, because no game server is known yet; the reply fills authURL.
	/// </summary>
	public void serverCheck()
	{
		LineManager.log("LormevexServer.serverCheck");
		
		string version = "A" + LineManager.gameVersion;
		
		ToS_START data = new ToS_START();
		data.clientVersion = version;
		data.lang = this.localLang;
		// The packet's cmd field carries the packet class name, here "ToS_START"; every request
		// builder in this class sets it the same way, while reqCmd is passed to the connector as
		// its own first argument.
		data.cmd = data.GetType().Name;
		if(LineManager.instance.usePcDebugAddressAtDevice)
			connecter.request(string.Empty, LineManager.instance.serverAddress, data, this.serverCheck_Complete, 20);
		else
			connecter.request(string.Empty, LineManager.instance.serverAddress, data , this.serverCheck_Complete, 20);
	}
	
	/// <summary>
	/// Handles the START reply: stores the tip text whole and split, the asset and auth URLs, then
	/// reports the notice mode and message through onServerCheck. noticeMode must be a decimal
	/// integer string, because int.Parse throws otherwise.
	/// </summary>
	private void serverCheck_Complete(string cmd, object data)
	{
		LineManager.log("LormevexServer.serverCheck_Complete");
		ToC_START parserData = (ToC_START)data;
		
		GAME_DATA.todayTip = parserData.tip;
		// Splits the tip on '|': "A|B|C" adds three entries. todayTips is not cleared first, so a
		// second START reply appends to the entries already there.
		var builder = new StringBuilder(parserData.tip);
		var arr = builder.ToString().Split('|');
		
		for(int i=0;i<arr.Length;i++)
		{
			GAME_DATA.todayTips.Add(arr[i]);
		}
			
		GAME_DATA.assetServerUrl = parserData.assetUrl;
		// getAuth reads this field, so auth cannot start before this handler has run.
		authURL = parserData.authUrl;
		
		if(onServerCheck != null) onServerCheck(int.Parse(parserData.noticeMode),parserData.noticeMsg);
	}
	
	private string getScData(string str, char c)
	{
		return str.Substring(str.IndexOf(c)+1);
		
	}
	
	
	/// <summary>
	/// Logs both friend lists, sends the ids of app friends (the keys of appFriends) as the friend
	/// list, reports GAME_SEVER_AUTH to onServerState and calls getAuth with myInfo.memberNo and
	/// LineManager's ticket as the token.
	/// </summary>
	public void ProcessGetAuth()
	{
		if(LineManager.instance.appFriends != null)
		{
			foreach(string key in LineManager.instance.appFriends.Keys)
			{
				GUIDebug.Log(string.Format("appFriends: {0} {1}", LineManager.instance.appFriends[key].mid, LineManager.instance.appFriends[key].nickName));
			}
			GUIDebug.Log("------------------ appFriends: " + LineManager.instance.appFriends.Count);
		}
		if(LineManager.instance.nonAppFriends != null)
		{
			foreach(string key in LineManager.instance.nonAppFriends.Keys)
			{
				GUIDebug.Log(string.Format("nonAppFriends: {0} {1}", LineManager.instance.nonAppFriends[key].mid, LineManager.instance.nonAppFriends[key].nickName));
			}
			GUIDebug.Log("------------------ nonAppFriends: " + LineManager.instance.nonAppFriends.Count);
		}
		
		// Keys.CopyTo fills a presized array with the keys in the dictionary's enumeration order.
		string[] retFriendIds = new string[LineManager.instance.appFriends.Count];
		LineManager.instance.appFriends.Keys.CopyTo(retFriendIds, 0);
		
		if(onServerState != null) onServerState(ServerStateMsg.GAME_SEVER_AUTH);
		
		getAuth(LineManager.instance.myInfo.memberNo, LineManager.instance.ticket, retFriendIds);
	}
	
	/// <summary>
	/// Sends AUTH to authURL. Before that it stores the user id and compares it with the id saved
	/// in PlayerPrefs: when no id is saved or the saved id differs, onClearAllLoaclData fires so
	/// local data from another account is wiped; then the new id is saved.
	/// </summary>
	public void getAuth(string _userID, string kakaoToken, string[] friendIDs) // kakaoToken ===> LineMAnager.acess token   _userId : LineManager.myInfo.memberNo
	{
		LineManager.log("LormevexServer.getAuth");
		
		// Only empty strings are rejected here; a null argument passes this check because null is
		// not equal to string.Empty.
		if(_userID == string.Empty || kakaoToken == string.Empty)
		{
			GUIDebug.LogError("Empty info userID : " + _userID + "  kakaoToken empty : " + (kakaoToken == string.Empty));
			return;
		}
		
		
		userID = _userID;
		
		string prevUserId = null;
		
		if(PlayerPrefs.HasKey("userid"))
			prevUserId = PlayerPrefs.GetString("userid").Trim();
		
		// Examples: saved "111" and new "222" clears; saved "111" and new "111" keeps; nothing
		// saved, or only whitespace saved (Trim makes it empty), also clears.
		if(!string.IsNullOrEmpty(prevUserId))
		{
			if(prevUserId != userID)
			{
				if(onClearAllLoaclData != null)
					onClearAllLoaclData();
			}
		}
		else
		{
			if(onClearAllLoaclData != null)
				onClearAllLoaclData();
		}
		
		// Saved only after the comparison, so the next login compares against this account.
		PlayerPrefs.SetString("userid", userID);

		ToS_AUTH data = new ToS_AUTH();
		
		data.cmd = data.GetType().Name;
		data.userId = userID;		//#스크립트 에서 전송하는 데이타들은 여기서 셋팅을 해주어야 한다.		
		data.lang = this.localLang;		//#스크립트 에서 전송하는 데이타들은 여기서 셋팅을 해주어야 한다.		
		data.kakaoToken = kakaoToken;
		// The version sent is "A" plus LineManager.gameVersion; clientVer is not used in the request.
		data.clientVersion = "A"+LineManager.gameVersion;
		// Copies the friend ids element by element into a new array of the same length, so the
		// packet does not share the caller's array.
		string[] friendids = new string[friendIDs.Length];
		int fIdx = 0;
		foreach(string s in friendIDs)
		{
			friendids[fIdx] = s;
			
			fIdx ++;
		}
		
		data.friends = friendids;
		
		data.deviceName = PandoraManager.instance.DEVICENAME;	
		data.osInfo = PandoraManager.instance.OSversion;
		data.macAddress = PandoraManager.instance.MACAddress;
		data.appId = PandoraManager.instance.appID;

		// AUTH goes to authURL, not gameServerURL; getAuthComplete stores the token and game URL
		// and raises the "AUTH" completion, which serverAutoInit answers with sendInit during
		// login.
		connecter.request("AUTH", authURL, data, getAuthComplete, 20);
	}
	
	/// <summary>
	/// Stores accessToken and gameUrl from the reply, which every later request needs, then reports
	/// the literal "AUTH" rather than the cmd argument.
	/// </summary>
	private void getAuthComplete(string cmd, object data)
	{
		LineManager.log("LormevexServer.getAuthComplete");
		ToC_AUTH retData = (ToC_AUTH)data;
		
		this.accesstoken = retData.accessToken;		//#받은 데이타를 파싱하는데는 retData.accessToken 등 retData.변수이름을 사용하게 된다
		this.gameServerURL = retData.gameUrl;
		this.serverComplete("AUTH");
	}
	
	/// <summary>
	/// Second login step after AUTH: requests the account state from gameServerURL. The device
	/// token is included only until an earlier INIT reply has marked it as sent.
	/// </summary>
	public void sendInit()
	{
		LineManager.log("LormevexServer.sendInit");
		if(onServerState != null) onServerState(ServerStateMsg.GAME_SEVER_INIT);
		
		string reqCmd = "INIT";
		ToS_INIT data = new ToS_INIT();
		
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		// The push id is sent while PlayerPrefs "isSendPushRegID" is missing or not "TRUE";
		// sendInitComplete sets it to "TRUE" once push_RegID is non-empty, so later INIT requests
		// omit deviceToken.
		if (!PlayerPrefs.HasKey("isSendPushRegID") || PlayerPrefs.GetString("isSendPushRegID") != "TRUE")
		{
			data.deviceToken = PandoraManager.instance.push_RegID;
			GUIDebug.Log("-----SET DEVICETOKEN\n" + PandoraManager.instance.push_RegID);
		}
		
		
		connecter.request(reqCmd, this.gameServerURL, data, sendInitComplete);
	}
	
	/// <summary>
	/// INIT handler: copies scores, records and world-ranking data into GAME_DATA, decodes the
	/// initOptions flags and URLs, parses rank, monthly pet, mystery box and select-product
	/// sections, fills the local user from LineManager's myInfo, rebuilds the friend and group
	/// dictionaries, then runs checkChangedData, refreshAllInfo and reports "INIT". Values taken
	/// from initOptions change only when that dictionary is present; otherwise the previous
	/// GAME_DATA values stay.
	/// </summary>
	private void sendInitComplete(string cmd, object data)
	{
		LineManager.log("LormevexServer.sendInitComplete");
		ToC_INIT retData = (ToC_INIT)data;

		// Marks the push id as delivered only when one exists, so an empty id is retried on the
		// next INIT.
		if(PandoraManager.instance.push_RegID != string.Empty)
			PlayerPrefs.SetString("isSendPushRegID","TRUE");

		GAME_DATA.localUser.bestScore = retData.bestScore;
		GAME_DATA.localUser.bestDistance = retData.bestDistRecord;
		GAME_DATA.localUser.weekScore = retData.weekScore;
		GAME_DATA.localUser.weekDistance = retData.weekDist;
		GAME_DATA.localUser.weekOptions = retData.weekOpts;	//#주간 승리 옵션(박스를 오픈하면 업데이트가 이뤄진다.)
		GAME_DATA.resetRecordMsg = retData.resetRecordMsg;
		GAME_DATA.wrResetRecordMsg = retData.wrResetRecordMsg;
		GAME_DATA.localUser.myLastWeekScore = retData.myLastWeekScore;
		GAME_DATA.localUser.myLastWeekOpts = retData.myLastWeekOpts;
		GAME_DATA.localUser.stageModeScore = retData.stageWeekScore;
		GAME_DATA.localUser.stageModeOptions = retData.stageLastOpts;
		GAME_DATA.worldGroup = retData.wrClass;
		
		GAME_DATA.localUser.mid = retData.mid;
		
		// The boolean flags below are reset to false first and set to true only for the exact
		// string "Y", so a missing key, a null value or a lowercase "y" all read as off.
		if(retData.initOptions != null)
		{
			GAME_DATA.activeMainShopBtn = false;
			if(retData.initOptions.ContainsKey("IOS_INVITE_BTN") 
				&& retData.initOptions["IOS_INVITE_BTN"] != null 
				&& string.Equals(retData.initOptions["IOS_INVITE_BTN"], "Y"))
			{
				GAME_DATA.activeMainShopBtn = true;
			}
			
			GAME_DATA.lineAdsLuckypotionStatus = false;
			if(retData.initOptions.ContainsKey("LINE_ADS_LUCKYPOTION_STATUS") 
				&& retData.initOptions["LINE_ADS_LUCKYPOTION_STATUS"] != null 
				&& string.Equals(retData.initOptions["LINE_ADS_LUCKYPOTION_STATUS"], "Y"))
			{
				GAME_DATA.lineAdsLuckypotionStatus = true;
			}
			
			// int.TryParse writes 0 into the out field when parsing fails, so an unparsable count
			// gives 0 just like a missing key.
			GAME_DATA.lineAdsLuckypotionRemain = 0;
			if(retData.initOptions.ContainsKey("LINE_ADS_REMAIN_LUCKYPOTION") 
				&& retData.initOptions["LINE_ADS_REMAIN_LUCKYPOTION"] != null)
			{
				int.TryParse(retData.initOptions["LINE_ADS_REMAIN_LUCKYPOTION"], out GAME_DATA.lineAdsLuckypotionRemain);
			}
			
			GAME_DATA.lineAdsTournamentStatus = false;
			if(retData.initOptions.ContainsKey("LINE_ADS_TOURNAMENT_STATUS") 
				&& retData.initOptions["LINE_ADS_TOURNAMENT_STATUS"] != null 
				&& string.Equals(retData.initOptions["LINE_ADS_TOURNAMENT_STATUS"], "Y"))
			{
				GAME_DATA.lineAdsTournamentStatus = true;
			}
			
			GAME_DATA.lineAdsTournamentRemain = 0;
			if(retData.initOptions.ContainsKey("LINE_ADS_REMAIN_TOURNAMENT") 
				&& retData.initOptions["LINE_ADS_REMAIN_TOURNAMENT"] != null)
			{
				int.TryParse(retData.initOptions["LINE_ADS_REMAIN_TOURNAMENT"], out GAME_DATA.lineAdsTournamentRemain);
			}
			
			// The initial 60 is overwritten by TryParse's out parameter; expriteTime changes only
			// for a parsed value above 0, so "0", "-5" or "abc" leave the previous setting.
			if(retData.initOptions.ContainsKey("SLEEPRESTARTMIN") && retData.initOptions["SLEEPRESTARTMIN"] != null)
			{
				int time = 60;
				if(int.TryParse(retData.initOptions["SLEEPRESTARTMIN"], out time) && time > 0)
				{
					GAME_DATA.expriteTime = time;
				}
			}
			
			// Comma list of vehicle codes in shop order, e.g. "RIDE2,RIDE1" gives two entries;
			// without the key a fixed four-entry default order is used.
			if(retData.initOptions.ContainsKey("RIDE_LIST"))
			{
				GAME_DATA.shopOrders_vehicle = retData.initOptions["RIDE_LIST"].Split(',');
			}
			else
			{
				GAME_DATA.shopOrders_vehicle = new string[] { "RIDE1", "RIDE4", "RIDE2", "RIDE3" };
			}
			
			if(retData.initOptions.ContainsKey("WRNICKNAME") && retData.initOptions["WRNICKNAME"] != null)
			{
				GAME_DATA.champNickname = retData.initOptions["WRNICKNAME"];
			}
			
			if(retData.initOptions.ContainsKey("WRNICKNAME_REAL") && retData.initOptions["WRNICKNAME_REAL"] != null)
			{
				GAME_DATA.champNicknameReal = retData.initOptions["WRNICKNAME_REAL"];
			}
			
			if(retData.initOptions.ContainsKey("WRSHOWPIC") && retData.initOptions["WRSHOWPIC"] != null)
			{
				GAME_DATA.isChampOpenPicture = retData.initOptions["WRSHOWPIC"] == "Y" ? true:false;
			}
			
			if(retData.initOptions.ContainsKey("CS1ST_RUBY") && retData.initOptions["CS1ST_RUBY"] != null)
			{
				GAME_DATA.worldRubyReward = retData.initOptions["CS1ST_RUBY"];
			}
			
			// worldInfoURL is replaced by a new list before the key is checked, so a missing key
			// leaves it empty rather than keeping old URLs; "a;b" adds two URLs.
			GAME_DATA.worldInfoURL = new List<string>();
			if(retData.initOptions.ContainsKey("CS_GUIDE_IMGURL") && retData.initOptions["CS_GUIDE_IMGURL"] != null)
			{
				var arr = retData.initOptions["CS_GUIDE_IMGURL"].Split(';');
				foreach(var a in arr)
				{
					GAME_DATA.worldInfoURL.Add(a);
				}
			}
			
			if(retData.initOptions.ContainsKey("LUCKYPOTION_GUIDE_IMGURL") && retData.initOptions["LUCKYPOTION_GUIDE_IMGURL"] != null)
			{
				GAME_DATA.luckyPotionInfoURL = retData.initOptions["LUCKYPOTION_GUIDE_IMGURL"];
			}

         	if(retData.initOptions.ContainsKey("CHAR_DESC_URL") && retData.initOptions["CHAR_DESC_URL"] != null)
			{
				GAME_DATA.cardSystemInfoUrl = retData.initOptions["CHAR_DESC_URL"];
			}
			
			if(retData.initOptions.ContainsKey("PET_DESC_URL") && retData.initOptions["PET_DESC_URL"] != null)
			{
				GAME_DATA.petSystemInfoUrl = retData.initOptions["PET_DESC_URL"];
			}
			
			if(retData.initOptions.ContainsKey("MAX_GRADE") && retData.initOptions["MAX_GRADE"] != null)
			{
				GAME_DATA.cardMaxGrade = retData.initOptions["MAX_GRADE"];
			}

			if(retData.initOptions.ContainsKey("ARTIFACT_DESC_URL") && retData.initOptions["ARTIFACT_DESC_URL"] != null)
			{
				GAME_DATA.artifactSystemInfoUrl = retData.initOptions["ARTIFACT_DESC_URL"];
			}

			if(retData.initOptions.ContainsKey("PETINFO1") && retData.initOptions["PETINFO1"] != null)
			{
				GAME_DATA.petInfoUrl1 = retData.initOptions["PETINFO1"];
			}

			if(retData.initOptions.ContainsKey("PETINFO2") && retData.initOptions["PETINFO2"] != null)
			{
				GAME_DATA.petInfoUrl2 = retData.initOptions["PETINFO2"];
			}

			if(retData.initOptions.ContainsKey("PETINFO3") && retData.initOptions["PETINFO3"] != null)
			{
				GAME_DATA.petInfoUrl3 = retData.initOptions["PETINFO3"];
			}

			if(retData.initOptions.ContainsKey("PETINFO4") && retData.initOptions["PETINFO4"] != null)
			{
				GAME_DATA.petInfoUrl4 = retData.initOptions["PETINFO4"];
			}

			// Only the string "1" counts as true for this flag and the next one; any other value
			// or a missing key gives false.
			if(retData.initOptions.ContainsKey("NEW_DAY") && retData.initOptions["NEW_DAY"] == "1")
			{
				GAME_DATA.isNewday = true;
			}
			else
				GAME_DATA.isNewday = false;

			if(retData.initOptions.ContainsKey("NEW_RET_USER") && retData.initOptions["NEW_RET_USER"] == "1")
            {
                GAME_DATA.isNewUser = true;
            }
            else
                GAME_DATA.isNewUser = false;
			
			GAME_DATA.isCrossPromotionOn = retData.initOptions.ContainsKey("CROSS_PROMORION_ON") && retData.initOptions["CROSS_PROMORION_ON"] == "Y" ? true : false;
			
			// An empty or missing socket string stores string.Empty rather than keeping the
			// previous value.
			if(retData.initOptions.ContainsKey("RELIC_SOCKET") && !string.IsNullOrEmpty(retData.initOptions["RELIC_SOCKET"]))
			{
				GAME_DATA.savedServerArtifacts = retData.initOptions["RELIC_SOCKET"];
			}
			else
			{
				GAME_DATA.savedServerArtifacts = string.Empty;
			}

			// These values use int.Parse, so a present key with a non-numeric value throws
			// FormatException and stops the rest of the INIT handling, including serverComplete.
			if(retData.initOptions.ContainsKey("PET_LEVELUP_EXP_RATIO"))
			{
				GAME_DATA.petLevelUpExpRatio = int.Parse(retData.initOptions["PET_LEVELUP_EXP_RATIO"]);
			}

			if(retData.initOptions.ContainsKey("LEFT_RIDE_TRIAL_COUNT"))
			{
				GAME_DATA.petTrialCount = int.Parse(retData.initOptions["LEFT_RIDE_TRIAL_COUNT"]);
			}

			if( retData.initOptions.ContainsKey("STAGE_BOX_N_IMGURL") )
			{
				GAME_DATA.nbox_url = retData.initOptions["STAGE_BOX_N_IMGURL"];
			}

			if( retData.initOptions.ContainsKey("STAGE_BOX_P_IMGURL") )
			{
				GAME_DATA.pbox_url = retData.initOptions["STAGE_BOX_P_IMGURL"];
			}

			if( retData.initOptions.ContainsKey("STAGE_BOX_L_IMGURL") )
			{
				GAME_DATA.lbox_url = retData.initOptions["STAGE_BOX_L_IMGURL"];
			}
			
			if( retData.initOptions.ContainsKey("CHAR_INVEN_SLOT") )
			{
				GAME_DATA.curCharSlot = int.Parse(retData.initOptions["CHAR_INVEN_SLOT"]);
			}
			
			if( retData.initOptions.ContainsKey("CHAR_INVEN_UPGRADE") )
			{
				GAME_DATA.charSlotStep = int.Parse(retData.initOptions["CHAR_INVEN_UPGRADE"]);
			}
			
			if( retData.initOptions.ContainsKey("CHAR_INVEN_MAX") )
			{
				GAME_DATA.maxCharSlotStep = int.Parse(retData.initOptions["CHAR_INVEN_MAX"]);
			}

			if( retData.initOptions.ContainsKey("PET_INVEN_SLOT") )
			{
				GAME_DATA.curPetSlot = int.Parse(retData.initOptions["PET_INVEN_SLOT"]);
			}
			
			if( retData.initOptions.ContainsKey("PET_INVEN_UPGRADE") )
			{
				GAME_DATA.petSlotStep = int.Parse(retData.initOptions["PET_INVEN_UPGRADE"]);
			}
			
			if( retData.initOptions.ContainsKey("PET_INVEN_MAX") )
			{
				GAME_DATA.maxPetSlotStep = int.Parse(retData.initOptions["PET_INVEN_MAX"]);
			}
			
			// Unlike the flags above, isTournamentOn keeps its previous value when the key is
			// missing or empty.
			if(retData.initOptions.ContainsKey("TOURNAMENT_STATUS") && !string.IsNullOrEmpty(retData.initOptions["TOURNAMENT_STATUS"]))
			{
				GAME_DATA.isTournamentOn = retData.initOptions["TOURNAMENT_STATUS"].Equals("Y");
			}
			
			// tmUrlist first receives the month guide URLs split on ';'; the per-tournament URLs
			// below are appended after them.
			GAME_DATA.tmUrlist = new List<string>();
			if(retData.initOptions.ContainsKey("TOURNAMENT_MONTH_GUIDE_IMGURL") && retData.initOptions["TOURNAMENT_MONTH_GUIDE_IMGURL"] != null)
			{
				var urlArr = retData.initOptions["TOURNAMENT_MONTH_GUIDE_IMGURL"].Split(';');
				foreach(var url in urlArr)
				{
					GAME_DATA.tmUrlist.Add(url);
				}
			}
			
			GAME_DATA.tmUrlDic = new Dictionary<string, string>();
			if(retData.initOptions.ContainsKey("TOURNAMENT_EACH_GUIDE_IMGURL") && retData.initOptions["TOURNAMENT_EACH_GUIDE_IMGURL"] != null)
			{
				// The value is "key;url" pairs joined by '|': "A;u1|B;u2" appends u1 and u2 to
				// tmUrlist and maps A to u1 and B to u2. Parts without ';' are skipped, and a
				// repeated key makes Dictionary.Add throw ArgumentException.
				var tmArr = retData.initOptions["TOURNAMENT_EACH_GUIDE_IMGURL"].Split('|');
				foreach(var tm in tmArr)
				{
					var tmUrlArr = tm.Split(';');
					if(tmUrlArr.Length > 1)
					{
						GAME_DATA.tmUrlist.Add(tmUrlArr[1]);
						GAME_DATA.tmUrlDic.Add(tmUrlArr[0], tmUrlArr[1]);
					}
				}
			}
		}
		
		// These three fields keep their old value when the reply sends an empty string.
		if(!string.IsNullOrEmpty(retData.wrClassUpPopup))
		{
			GAME_DATA.wrClassUpPopup = retData.wrClassUpPopup;
		}
		
		if(!string.IsNullOrEmpty(retData.wrMyLastWeekReward))
		{
			GAME_DATA.wrMyLastWeekReward = retData.wrMyLastWeekReward;
		}
		
		if(!string.IsNullOrEmpty(retData.wrExpectClass))
		{
			GAME_DATA.wrExpectClass = retData.wrExpectClass;
		}
		
		// updateRankPoint needs a "RANK" entry whenever rankData is non-null; the monthly pet and
		// mystery box parsers treat null by emptying the list or closing the box.
		updateRankPoint(retData.rankData);
		updateMonthlyPetParsing(retData.monthlyPetInfo);
        updateMysteryBoxParsing(retData.mysteryBoxInfo);
		
		// Each select-product package is parsed in turn, but ParseSelectProductInfo overwrites
		// GAME_DATA.selectProductPackage, so only the last key enumerated remains.
		if(retData.selectProductInfo != null)
		{
			foreach(var key in retData.selectProductInfo.Keys)
			{
				ParseSelectProductInfo(key, retData.selectProductInfo[key]);
			}
		}
		
		// Display name, photo and id come from LineManager's own profile, not from the reply; the
		// same values are copied into localUserWr below.
		LineUserData myInfo = LineManager.instance.myInfo;
		
		GAME_DATA.localUser.wrClass = retData.wrClass;
		GAME_DATA.localUser.image_url = myInfo.photo;
		GAME_DATA.localUser.nickname = myInfo.nickName;
		GAME_DATA.localUser.f_Nick = myInfo.nickName;
		GAME_DATA.localUser.userID = myInfo.memberNo.ToString();
		// messageAllow "N" means blocked; any other value, including null, leaves messages
		// allowed.
		GAME_DATA.localUser.isBlockMessage = (retData.messageAllow == "N") ? true : false;
		
		GAME_DATA.localUserWr.wrClass = retData.wrClass;
		GAME_DATA.localUserWr.bestScore = retData.bestScore;
		GAME_DATA.localUserWr.bestDistance = retData.bestDistRecord;
		GAME_DATA.localUserWr.weekScore = retData.wrWeekScore;
		GAME_DATA.localUserWr.myLastWeekScore = retData.wrMyLastWeekScore;
		GAME_DATA.localUserWr.weekOptions = retData.wrWeekOpts;
		GAME_DATA.localUserWr.myLastWeekOpts = retData.wrMyLastWeekOpts;
		
		GAME_DATA.localUserWr.image_url = myInfo.photo;
		GAME_DATA.localUserWr.nickname = myInfo.nickName;
		GAME_DATA.localUserWr.f_Nick = myInfo.nickName;
		GAME_DATA.localUserWr.userID = myInfo.memberNo.ToString();
		
		// The server sends remaining times; the matching Date fields record when they arrived so a
		// countdown can be measured from that moment.
		GAME_DATA.resetLeftTime = retData.resetRecordTime;
		GAME_DATA.wrResetLeftime = retData.wrResetRecordTime;
		GAME_DATA.wrBlockLeftTime = retData.wrBlockRecordTime;
		
		GAME_DATA.resetLeftDate = System.DateTime.Now;
		GAME_DATA.wrBlockLeftDate = System.DateTime.Now;
		GAME_DATA.wrResetLeftDate = System.DateTime.Now;
		
		GAME_DATA.statDatas = retData.statDatas;
		GAME_DATA.lastOptions = retData.lastOptions;
		GAME_DATA.initOptions = retData.initOptions;
		
		// updateFriendList, updateGroupList and updateGroupLastWeekList only add or replace
		// entries, so each dictionary is cleared first to drop users missing from this reply.
		GAME_DATA.appFriendDic.Clear();
		updateFriendList(retData.friendDatas);

		GAME_DATA.groupDic.Clear();
		updateGroupList(retData.wrGroupDatas);
		
		GAME_DATA.groupLastWeekDic.Clear();
		updateGroupLastWeekList(retData.wrLastWeekGroupDatas);
		
		// Runs after the INIT-specific fields so shared sections (currencies, items, events) are
		// applied before refreshAllInfo and the "INIT" completion that serverAutoInit uses to
		// finish auto-login.
		checkChangedData(cmd, retData);
		
		if(refreshAllInfo != null) refreshAllInfo();
		
		serverComplete("INIT");
	}
	
	/// <summary>
	/// Refreshes the select-product packages only; the reply goes through ParseSelectProductInfo,
	/// so again only the last package enumerated is kept.
	/// </summary>
	public void sendInitSelectProduct()
	{
		string reqCmd = "INITSELECTPRODUCT";
		ToS_INIT_SELECTPRODUCT data = new ToS_INIT_SELECTPRODUCT();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		
		connecter.request(reqCmd, this.gameServerURL, data, sendInitSelectProductComplete);
	}
	
	private void sendInitSelectProductComplete(string cmd, object data)
	{
		ToC_INIT_SELECTPRODUCT retData = (ToC_INIT_SELECTPRODUCT)data;
		
		if(retData.selectProductInfo != null)
		{
			foreach(var key in retData.selectProductInfo.Keys)
			{
				ParseSelectProductInfo(key, retData.selectProductInfo[key]);
			}
		}
		
		this.checkChangedData(cmd, retData);
		
		serverComplete(cmd);
	}
	
	/// <summary>
	/// Sends a purchase for a select-product entry with caller-built options; it shares
	/// sendBuyProductComplete with sendBuyProduct.
	/// </summary>
	public void sendBuySelectProduct(PRODUCT_TYPE productType, string productId, string priceData, Dictionary<string, string> options)
	{
		string reqCmd = "BUYSELECTPRODUCT";
		ToS_PURCHASE_PRODUCT data = new ToS_PURCHASE_PRODUCT();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.productType = productType.ToString();
		data.productId = productId;
		data.priceData = priceData;
		data.options = options;
		
		connecter.request(reqCmd, this.gameServerURL, data, sendBuyProductComplete);
	}
	
	/// <summary>
	/// Builds one ToS_PURCHASE_PRODUCT and picks the command from the product type. opts_p goes
	/// into the options dictionary under a type-specific key (QTY, LV, REWARD or FREE) only when
	/// non-empty; types without a case here, such as ITEM or GOLD, send an empty command string.
	/// </summary>
	public void sendBuyProduct(string itemCode_p, PRODUCT_TYPE type_p, string price_p = "", string opts_p = "")
	{
		string reqCmd = string.Empty;
		var options = new Dictionary<string, string>();
		ToS_PURCHASE_PRODUCT data = new ToS_PURCHASE_PRODUCT();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.productType = type_p.ToString();
		data.productId = itemCode_p;
		data.priceData = price_p;
		
		switch(type_p)
		{
		case PRODUCT_TYPE.CHAR:
			reqCmd = "BUYCHARACTERPACK";
			// For characters the cost type before ':' is mapped to a display name: "MONEY:300"
			// records "GOLD", "GOLD:5" records "RUBY", "CP:10" records "CP"; any other prefix
			// leaves boughtCharacterPackCostType unchanged.
			var parseArr = price_p.Split(':');
			switch(parseArr[0])
			{
			case "MONEY":
				GAME_DATA.boughtCharacterPackCostType = "GOLD";
				break;
			case "GOLD":
				GAME_DATA.boughtCharacterPackCostType = "RUBY";
				break;
			case "CP":
				GAME_DATA.boughtCharacterPackCostType = "CP";
				break;
			}
			break;
		case PRODUCT_TYPE.PET:
			reqCmd = "UNLOCK_PET";
			break;
		case PRODUCT_TYPE.RELIC_BOX:
			reqCmd = "BUYARTIFACTPACK";
			break;
		case PRODUCT_TYPE.RELIC_SOCKET:
			reqCmd = "UNLOCKARTIFACTSOCKET";
			break;
		case PRODUCT_TYPE.LIFE:
			reqCmd = "BUYLIFE";
			if(!string.IsNullOrEmpty(opts_p))
			{
				options.Add("QTY", opts_p);
				data.options = options;	
			}
			break;
		case PRODUCT_TYPE.MONEY:
			reqCmd = "BUYCOIN";
			if(!string.IsNullOrEmpty(opts_p))
			{
				options.Add("QTY", opts_p);
				data.options = options;	
			}
			break;
		case PRODUCT_TYPE.RIDE:
			reqCmd = "UNLOCK_RIDE";
			if(!string.IsNullOrEmpty(opts_p))
			{
				options.Add("LV", opts_p);
				data.options = options;	
			}
			break;
		case PRODUCT_TYPE.RIDE_EV:
			reqCmd = "BUYEVOLUTION";
			if(!string.IsNullOrEmpty(opts_p))
			{
				options.Add("LV", opts_p);
				data.options = options;	
			}
			break;
		case PRODUCT_TYPE.SPECIAL:
			reqCmd = "BUYSPCIALPRODUCT";
			if(!string.IsNullOrEmpty(opts_p))
			{
				options.Add("REWARD", opts_p);
				data.options = options;	
			}
			break;
        case PRODUCT_TYPE.BOOSTER_PACK:
            reqCmd = "BUYBOOSTPACK";
            if(!string.IsNullOrEmpty(opts_p))
            {
                options.Add("FREE", opts_p);
                data.options = options;
            }
            break;
		}
		
		connecter.request(reqCmd, this.gameServerURL, data, sendBuyProductComplete);
	}
	
	/// <summary>
	/// Shared completion for both purchase senders: resultDatas is stored only when non-empty, so
	/// an empty reply leaves productResult from an earlier purchase.
	/// </summary>
	private void sendBuyProductComplete(string cmd, object data)
	{
	
		
		ToC_PURCHASE_PRODUCT retData 	= (ToC_PURCHASE_PRODUCT)data;
		
		GUIDebug.Log("~~~~~~~~~~~~~~~~~~~ sendBuyProductComplete: " + retData.resultDatas);
		if(!string.IsNullOrEmpty(retData.resultDatas))
		{
			GAME_DATA.productResult = retData.resultDatas;
		}
		
		this.checkChangedData(cmd, retData);
		
		serverComplete(cmd);
	}

	public void sendEnchantCharacter(string mainCharacterIdx, string materialCharacterIdx, string useItem, string etc)
	{
		string reqCmd = "ENCHANTCHARACTER";
		ToS_ENCHANTCHARACTER data = new ToS_ENCHANTCHARACTER();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.mainCharacterIdx = mainCharacterIdx;
		data.materialCharacterIdx = materialCharacterIdx;
		data.useItem = useItem;
		data.etc = etc;

		connecter.request(reqCmd, this.gameServerURL, data, sendEnchantCharacterComplete);

	}

	/// <summary>
	/// Stores the character's point value after enchanting for the result screen, then applies the
	/// shared reply data.
	/// </summary>
	public void sendEnchantCharacterComplete(string cmd, object data)
	{
		ToC_ENCHANTCHARACTER retData	= (ToC_ENCHANTCHARACTER)data;

		GAME_DATA.lastEnchantAfterPoint = retData.point;

		this.checkChangedData(cmd, retData);

		serverComplete(cmd);
	}
	
	public void sendCombineCharacter(string characterIdx1, string characterIdx2, string useItem, string etc)
	{
		string reqCmd = "COMBINECHARACTER";
		ToS_COMBINECHARACTER data = new ToS_COMBINECHARACTER();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.characterIdx1 = characterIdx1;
		data.characterIdx2 = characterIdx2;
		data.useItem = useItem;
		data.etc = etc;
		
		connecter.request(reqCmd, this.gameServerURL, data, sendCombineCharacterComplete);
	}
	
	/// <summary>
	/// Stores the characters returned by the combine so the result can be shown, then applies the
	/// shared reply data.
	/// </summary>
	public void sendCombineCharacterComplete(string cmd, object data)
	{
		ToC_COMBINECHARACTER retData	= (ToC_COMBINECHARACTER)data;
		
		GAME_DATA.lastCombineAfterCharacters = retData.characters;
		
		this.checkChangedData(cmd, retData);
		
		serverComplete(cmd);	
	}
	
	public void sendAwakeCharacter(string characterIdx1, string characterIdx2, string useItem, string etc)
	{
		string reqCmd = "AWAKECHARACTER";
		ToS_WAKE_CHARACTER data = new ToS_WAKE_CHARACTER();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.characterIdx1 = characterIdx1;
		data.characterIdx2 = characterIdx2;
		data.useItem = useItem;
		data.etc = etc;
		
		connecter.request(reqCmd, this.gameServerURL, data, sendAwakeCharacterComplete);
	}
	
	/// <summary>
	/// Same pattern as the combine handler, storing the awakened characters in
	/// lastAwakeAfterCharacters.
	/// </summary>
	private void sendAwakeCharacterComplete(string cmd, object data)
	{
		ToC_WAKE_CHARACTER retData = (ToC_WAKE_CHARACTER)data;
		
		GAME_DATA.lastAwakeAfterCharacters = retData.characters;
		
		this.checkChangedData(cmd, retData);
		
		serverComplete(cmd);
	}
	
	public void sendSellCharacter(string sellCharacterIdx, string useItem, string etc)
	{
		string reqCmd = "SELLCHARACTER";
		ToS_SELL_CHARACTER data = new ToS_SELL_CHARACTER();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.characterIdx = sellCharacterIdx;

		connecter.request(reqCmd, this.gameServerURL, data, sendSellCharacterComplete);	
	}
	
	public void sendSellCharacterComplete(string cmd, object data)
	{
		ToC_SELL_CHARACTER retData	= (ToC_SELL_CHARACTER)data;
		
		this.checkChangedData(cmd, retData);
		
		serverComplete(cmd);	
	}
	
	public void sendExtractSkin(string extractSkinIdx)
	{
		string reqCmd = "EXTRACTSKIN";
		ToS_SKIN_EXTRACTION data = new ToS_SKIN_EXTRACTION();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.characterIdx = extractSkinIdx;

		connecter.request(reqCmd, this.gameServerURL, data, sendExtractSkinComplete);	
	}
	
	/// <summary>
	/// Keeps the skin index produced by the extraction for the result screen.
	/// </summary>
	public void sendExtractSkinComplete(string cmd, object data)
	{
		ToC_SKIN_EXTRACTION retData	= (ToC_SKIN_EXTRACTION)data;
		
		GAME_DATA.skinCardAfterExtract = retData.skinIdx;
		
		this.checkChangedData(cmd, retData);
		
		serverComplete(cmd);	
	}
	
	public void sendEquipSkin(string charIdx, string skinIdx)
	{
		string reqCmd = "EQUIPSKIN";
		ToS_EQUIP_SKIN data = new ToS_EQUIP_SKIN();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.characterIdx = charIdx;
		data.skinIdx = skinIdx;
		
		connecter.request(reqCmd, this.gameServerURL, data, sendEquipSkinComplete);	
	}
	
	public void sendEquipSkinComplete(string cmd, object data)
	{
		ToC_EQUIP_SKIN retData	= (ToC_EQUIP_SKIN)data;
		
		GAME_DATA.cardAfterEquipSkin = retData.characterIdx;
		
		this.checkChangedData(cmd, retData);
		
		serverComplete(cmd);	
	}
	
	public void sendCombineSkin(string skinIdx1, string skinIdx2)
	{
		string reqCmd = "COMBINESKIN";
		ToS_COMBINE_SKIN data = new ToS_COMBINE_SKIN();
		
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.characterIdx1 = skinIdx1;
		data.characterIdx2 = skinIdx2;
		
		connecter.request(reqCmd, this.gameServerURL, data, sendCombineSkinComplete);	
	}
	
	/// <summary>
	/// Keeps the skin cards returned by the combine in lastCombineSkinCardDic.
	/// </summary>
	public void sendCombineSkinComplete(string cmd, object data)
	{
		ToC_COMBINE_SKIN retData	= (ToC_COMBINE_SKIN)data;
		
		GAME_DATA.lastCombineSkinCardDic = retData.characters;
		
		this.checkChangedData(cmd, retData);
		
		serverComplete(cmd);	
	}
	
	public void sendRideLevelUp(string rideCode)
	{
		string reqCmd = "BUYLEVELUP";
		ToS_RIDELEVELUP data = new ToS_RIDELEVELUP();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.rideCode = rideCode;
		
		connecter.request(reqCmd, this.gameServerURL, data, sendRideLevelUpComplete);
	}
	
	private void sendRideLevelUpComplete(string cmd, object data)
	{
		ToC_RIDELEVELUP retData	= (ToC_RIDELEVELUP)data;
		
		this.checkChangedData(cmd, retData);
		
		serverComplete(cmd);	
	}
	
	/// <summary>
	/// isExtended selects the extended slot: etc becomes the name of FIELD_VALUE_TYPE.EX, otherwise
	/// an empty string.
	/// </summary>
	public void sendEquipArtifact(string artifactCode_p, bool isExtended)
	{
		string reqCmd = "EQUIPARTIFACT";
		ToS_EQUIPARTIFACT data = new ToS_EQUIPARTIFACT();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.artifact_code = artifactCode_p;
		data.etc = isExtended ? FIELD_VALUE_TYPE.EX.ToString() : string.Empty;
		
		connecter.request(reqCmd, this.gameServerURL, data, sendEquipArtifactComplete);
	}
	
	private void sendEquipArtifactComplete(string cmd, object data)
	{
		ToC_EQUIPARTIFACT retData	= (ToC_EQUIPARTIFACT)data;
		
		this.checkChangedData(cmd, retData);
		
		serverComplete(cmd);	
	}
	
	public void sendArtifactLevelUp(string artifactCode_p, string useItem_p = "")
	{
		string reqCmd = "ARTIFACTLEVELUP";
		ToS_ARTIFACTLEVELUP data = new ToS_ARTIFACTLEVELUP();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.artifact_code = artifactCode_p;
		data.useItem = useItem_p;
		
		connecter.request(reqCmd, this.gameServerURL, data, sendArtifactLevelUpComplete);
	}
	
	/// <summary>
	/// Both result fields are reset first, then at most one is set: a success with an artifact code
	/// stores the code, a failure with fspoint above 0 stores the points; any other combination
	/// leaves both cleared.
	/// </summary>
	private void sendArtifactLevelUpComplete(string cmd, object data)
	{
		ToC_ARTIFACTLEVELUP retData	= (ToC_ARTIFACTLEVELUP)data;
		
		GAME_DATA.enchantedArtifactCode = string.Empty;
        GAME_DATA.enchanArtifactFailedFspoint = 0;
        if(retData.isSuccess == 1 && !string.IsNullOrEmpty(retData.artifact_code))
        {
            GAME_DATA.enchantedArtifactCode = retData.artifact_code;
        }
        else if(retData.isSuccess == 0 && retData.fspoint > 0)
        {
            GAME_DATA.enchanArtifactFailedFspoint = retData.fspoint;
        }

		this.checkChangedData(cmd, retData);
		
		serverComplete(cmd);	
	}
	
	/// <summary>
	/// The material pet indexes travel as one string; its separator format is decided by the
	/// caller.
	/// </summary>
	public void sendPetLevelUp(string mainPetIndex_p, string materialPetIndexList_p)
	{
		string reqCmd = "PETLEVELUP";
		ToS_PETLEVELUP data = new ToS_PETLEVELUP();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.mainPetIdx = mainPetIndex_p;
		data.materialPetIdxList = materialPetIndexList_p;
		
		connecter.request(reqCmd, this.gameServerURL, data, sendPetLevelUpComplete);
	}
	
	private void sendPetLevelUpComplete(string cmd, object data)
	{
		ToC_PETLEVELUP retData	= (ToC_PETLEVELUP)data;
		
		this.checkChangedData(cmd, retData);
		
		serverComplete(cmd);	
	}

	public void sendPetEvolution(string petIndex_p)
	{
		string reqCmd = "PETEVOLUTION";
		ToS_PETEVOLUTION data = new ToS_PETEVOLUTION();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.petIdx = petIndex_p;
		
		connecter.request(reqCmd, this.gameServerURL, data, sendPetEvolutionComplete);	
	}
	
	/// <summary>
	/// The evolved pet index is recorded only when the reply carries retPetInfo, so a reply without
	/// it leaves lastEvolutionPetIndex from a previous evolution.
	/// </summary>
	private void sendPetEvolutionComplete(string cmd, object data)
	{
		ToC_PETEVOLUTION retData	= (ToC_PETEVOLUTION)data;

		if(retData.retPetInfo != null)
		{
			GAME_DATA.lastEvolutionPetIndex = retData.petIdx;
		}

		this.checkChangedData(cmd, retData);
		
		serverComplete(cmd);	
	}
	
	/// <summary>
	/// abilityIdx selects the pet ability slot; etc is sent as given and defaults to an empty
	/// string.
	/// </summary>
	public void sendPetAbilityChange(string petIndex_p, int abilityIdx_p, string etc = "")
	{
		string reqCmd = "PETABILITYCHANGE";
		ToS_PETABILITYCHANGE data = new ToS_PETABILITYCHANGE();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.petIdx = petIndex_p;
		data.abilityIdx = abilityIdx_p;
		data.etc = etc;
		
		connecter.request(reqCmd, this.gameServerURL, data, sendPetAbilityChangeComplete);	
	}
	
	private void sendPetAbilityChangeComplete(string cmd, object data)
	{
		ToC_PETABILITYCHANGE retData	= (ToC_PETABILITYCHANGE)data;
		
		this.checkChangedData(cmd, retData);
		
		serverComplete(cmd);	
	}
	
	public void sendPetAbilityLevelUp(string petIndex_p, int abilityIdx_p)
	{
		string reqCmd = "PETABILITYLEVELUP";
		ToS_PETABILITYLEVELUP data = new ToS_PETABILITYLEVELUP();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.petIdx = petIndex_p;
		data.abilityIdx = abilityIdx_p;
		
		connecter.request(reqCmd, this.gameServerURL, data, sendPetAbilityLevelUpComplete);	
	}
	
	private void sendPetAbilityLevelUpComplete(string cmd, object data)
	{
		ToC_PETABILITYLEVELUP retData	= (ToC_PETABILITYLEVELUP)data;
		
		this.checkChangedData(cmd, retData);
		
		serverComplete(cmd);
		
	}
	
	public void sendRefreshMonthlyPet()
	{
		string reqCmd = "REFRESHMONTHLYPET";
		ToS_MONTHLYPET_REFRESH data = new ToS_MONTHLYPET_REFRESH();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;

		connecter.request(reqCmd, this.gameServerURL, data, sendRefreshMonthlyPetComplete);	
	}

	/// <summary>
	/// Rebuilds monthlyPetDataList from the reply before the shared data and completion, so
	/// listeners see the new due dates.
	/// </summary>
	private void sendRefreshMonthlyPetComplete(string cmd, object data)
	{
		ToC_MONTHLYPET_REFRESH retData	= (ToC_MONTHLYPET_REFRESH)data;
		updateMonthlyPetParsing(retData.monthlyPetInfo);
		
		this.checkChangedData(cmd, retData);
		
		serverComplete(cmd);	
	}


    /// <summary>
    /// price is the caller's price text for the chosen button; the reply's price is stored
    /// afterwards as boughtMysteryBoxPrice.
    /// </summary>
    public void sendOpenMysteryBox(string price)
    {
        string reqCmd = "OPENMYSTERYBOX";
        ToS_OPEN_MYSTERYBOX data = new ToS_OPEN_MYSTERYBOX();
        data.cmd = data.GetType().Name;
        data.userId = this.userID;
        data.lang = this.localLang;
        data.accessToken = this.accesstoken;
		data.price = price;

        connecter.request(reqCmd, this.gameServerURL, data, sendOpenMysteryBoxComplete);
    }

    /// <summary>
    /// Refreshes the box slots, then records this open's results and buttons and the price paid;
    /// the result and button parsers clear their previous contents first.
    /// </summary>
    private void sendOpenMysteryBoxComplete(string cmd, object data)
    {
        ToC_OPEN_MYSTERYBOX retData = (ToC_OPEN_MYSTERYBOX)data;
        updateMysteryBoxParsing(retData.mysteryBoxInfo);
		resultMysteryBoxParsing(retData.resultList);
		buttonListMysteryBoxParsing(retData.buttonList);
		GAME_DATA.boughtMysteryBoxPrice = retData.price;
		
        this.checkChangedData(cmd, retData);
        serverComplete(cmd);
    }
    /// <summary>
    /// Asks for a new box; the reply's box info replaces all slots through updateMysteryBoxParsing.
    /// </summary>
    public void sendResetMysteryBox()
    {
        string reqCmd = "RESETMYSTERYBOX";
        ToS_RESET_MYSTERYBOX data = new ToS_RESET_MYSTERYBOX();
        data.cmd = data.GetType().Name;
        data.userId = this.userID;
        data.lang = this.localLang;
        data.accessToken = this.accesstoken;

        connecter.request(reqCmd, this.gameServerURL, data, sendResetMysteryBoxComplete);
    }

    private void sendResetMysteryBoxComplete(string cmd, object data)
    {
        ToC_RESET_MYSTERYBOX retData = (ToC_RESET_MYSTERYBOX)data;
        updateMysteryBoxParsing(retData.mysteryBoxInfo);
        this.checkChangedData(cmd, retData);

        serverComplete(cmd);
    }

	/// <summary>
	/// Reports an alert code back to the server; checkChangedData then replaces
	/// GAME_DATA.systemAlertList with the reply's list.
	/// </summary>
	public void SendSystemAlert( string id )
	{
		string reqCmd = "SYSTEMALERT";
		ToS_SYSTEMALERT data = new ToS_SYSTEMALERT();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.systemAlertCode = id;

		connecter.request(reqCmd, this.gameServerURL, data, SendSystemAlertComplete);
	}
	
	private void SendSystemAlertComplete(string cmd, object data)
	{
		ToC_SYSTEMALERT retData = (ToC_SYSTEMALERT)data;
		this.checkChangedData(cmd, retData);
		serverComplete(cmd);
	}
	
	public void sendAgree()
	{
	}
	
	private void sendAgreeComplete(string cmd, object data)
	{
		
	}

	/// <summary>
	/// Passes the last bought gold product code; the reply is handled only through
	/// checkChangedData, which applies the currency sections.
	/// </summary>
	public void refreshGold(string lastBuyGoldItemId)
	{
		string reqCmd = "REFRESHGOLD";
		ToS_REFRESHGOLD data = new ToS_REFRESHGOLD();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.accessToken = this.accesstoken;
		data.lang = this.localLang;
		data.product_code = lastBuyGoldItemId;
		connecter.request(reqCmd, this.gameServerURL, data, onCompleteRefreshGold);
	}
	
	private void onCompleteRefreshGold(string cmd, object data)
	{
		ToC_REFRESHGOLD retData = (ToC_REFRESHGOLD)data;
		
		this.checkChangedData(cmd, retData);
		
		serverComplete(cmd);
	}
	
	/// <summary>
	/// The product id travels in the packet's code field.
	/// </summary>
	public void sendEventPackage(string productID)
	{
		string reqCmd = "EVENTPACKAGE";
		ToS_EVENTPACKAGE data = new ToS_EVENTPACKAGE();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;

		data.code= productID;
		connecter.request(reqCmd, this.gameServerURL, data, onCompleteEventPackage);		
	}
	
	private void onCompleteEventPackage(string cmd, object data)
	{

		ToC_EVENTPACKAGE retData	= (ToC_EVENTPACKAGE)data;
		
		this.checkChangedData(cmd, retData);
		
		serverComplete(cmd);
	}

	
	
	public void getInvitedList()
	{
		string reqCmd = "INVITEDLIST";
		ToS_INVITEDLIST data = new ToS_INVITEDLIST();
		data.cmd 			= data.GetType().Name;
		data.userId 		= this.userID;
		data.lang 			= this.localLang;
		data.accessToken 	= this.accesstoken;
		
		connecter.request(reqCmd, this.gameServerURL, data , getInvitedListComplete);
		
	}
	
	/// <summary>
	/// Applies shared data, marks invited friends in friendDic, then copies invite texts and
	/// counters. The invitedCount that updateInvitedFriendList sets from the list length is
	/// overwritten right after by the reply's invitedCount.
	/// </summary>
	private void getInvitedListComplete(string cmd, object data)
	{
		ToC_INVITEDLIST retData	= (ToC_INVITEDLIST)data;

		this.checkChangedData(cmd, retData);

		updateInvitedFriendList(retData.invitedList);
		
		GAME_DATA.invitedProgess = retData.rewardProgress;
		GAME_DATA.invitedCount = retData.invitedCount;
		GAME_DATA.invitePopupText = retData.invitePopupText;
		GAME_DATA.inviteFriendText = retData.inviteFriendText;
		GAME_DATA.inviteNoticeText = retData.inviteNoticeText;
		
		serverComplete(cmd);
	}
	
	/// <summary>
	/// Starts a normal run with the chosen character, vehicle, up to three pets, purchased items
	/// and relay character; all arrive as strings already formatted by the caller.
	/// </summary>
	public void sendStart(string charCode_p, string rideCode_p, string petCode_p, string pet2Code_p, string pet3Code_p, string buyItemList, string relayCharCode_p)
	{
		LineManager.log("LormevexServer.sendStart");
		string reqCmd = "START";
		ToS_PLAYGAME data = new ToS_PLAYGAME();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.characterCode = charCode_p;
		data.rideCode = rideCode_p;
		data.petId = petCode_p;
		data.petId2 = pet2Code_p;
		data.petId3 = pet3Code_p;
		data.useItemList = buyItemList;
		data.relayCharCode = relayCharCode_p;
		
		connecter.request(reqCmd, this.gameServerURL, data, sendStartComplete);
	}

	/// <summary>
	/// Trial start: sets only mode, so every other packet field keeps its default; the reply goes
	/// through the same sendStartComplete.
	/// </summary>
	public void sendStartTrial(string playMode)
	{
		string reqCmd = "START";
		ToS_PLAYGAME data = new ToS_PLAYGAME();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.mode = playMode;

		connecter.request(reqCmd, this.gameServerURL, data, sendStartComplete);
	}
	
	/// <summary>
	/// Applies shared data first, then stores play options, notice, items and ads. Each play option
	/// is "KEY:VALUE": "PLAYMONEYMAX:500" sets playMoneyMax to 500 (0 if unparsable), while
	/// LEFT_RIDE_TRIAL_COUNT uses int.Parse and throws on a bad number.
	/// </summary>
	private void sendStartComplete(string cmd, object data)
	{
		LineManager.log("LormevexServer.sendStartComplete");
		ToC_PLAYGAME retData	= (ToC_PLAYGAME)data;
		
		this.checkChangedData(cmd, retData);
		GAME_DATA.playOptions = retData.playOptions;
		GAME_DATA.GAME_NOTICE = retData.gameNotice;
		
		GUIDebug.Log("retData.playItems : " + retData.playItems);			
			GAME_DATA.usingItems = retData.playItems;
		
		GAME_DATA.gameNotice = retData.gameNotice;
		GAME_DATA.advList = retData.advList;
		
		if(retData.playOptions != null)
		{
			foreach(string p in retData.playOptions)
			{
				string[] option = p.Split(':');
				switch(option[0])
				{
				case "PLAYMONEYMAX":
					int.TryParse(option[1], out GAME_DATA.playMoneyMax);
					break;
				case "LEFT_RIDE_TRIAL_COUNT":
					GAME_DATA.petTrialCount = int.Parse(option[1]);
					break;
				}
			}
		}
		
		serverComplete(cmd);
	}
	
	/// <summary>
	/// Reports a finished run; score is a long while the other counters are int. The reply's new
	/// sync code decides whether saved offline results are kept.
	/// </summary>
	public void sendFinish(long score, int distance, int getMoney, int bonusMoney, int missionSuccess, int beatCount, string playData, string mode, string relayChar)
	{
		string reqCmd = "FINISH";
		ToS_FINISHGAME data = new ToS_FINISHGAME();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.playScore = score;
		data.playDistance = distance;
		data.playMoney = getMoney;
		data.bonusMoney = bonusMoney;
		data.todayMissionSuccess = missionSuccess;
		data.playData = playData;
		data.mode = mode;
		data.relayCharCode = relayChar;
		connecter.request(reqCmd, this.gameServerURL, data, sendFinishComplete);
	}
	
	/// <summary>
	/// Updates both the friend-ranking user (localUser) and the world-ranking user (localUserWr),
	/// merges updated friend and group entries without clearing, fills playResult, then scans
	/// playResult again for the best, rank-up and skill-point flags.
	/// </summary>
	private void sendFinishComplete(string cmd, object data)
	{
		ToC_FINISHGAME retData	= (ToC_FINISHGAME)data;
		
		this.checkChangedData(cmd, retData);
		
		GAME_DATA.worldGroup = retData.wrClass;
		
		GAME_DATA.localUserWr.bestScore = retData.bestScore;
		GAME_DATA.localUserWr.bestDistance = retData.bestDistRecord;
		GAME_DATA.localUserWr.weekScore = retData.wrWeekScore;
		GAME_DATA.localUserWr.weekDistance= retData.wrWeekDist;
		GAME_DATA.localUserWr.weekOptions = retData.wrWeekOpts;
		GAME_DATA.localUserWr.wrClass = retData.wrClass;
		
		
		GAME_DATA.localUser.bestScore = retData.bestScore;
		GAME_DATA.localUser.bestDistance = retData.bestDistRecord;
		GAME_DATA.localUser.weekScore = retData.weekScore;
		GAME_DATA.localUser.weekDistance= retData.weekDist;
		GAME_DATA.localUser.weekOptions = retData.weekOpts;
		GAME_DATA.statDatas = retData.statDatas;
		
		updateRankPoint(retData.rankData);
		
		updateFriendList(retData.updatedFriendDatas);
		updateGroupList(retData.updatedWRGroupDatas);
			
		setPlayerResult(retData.playResult);
		
		if(!string.IsNullOrEmpty(retData.wrExpectClass))
		{
			GAME_DATA.wrExpectClass = retData.wrExpectClass;
		}
		
		// Reset before the scan so a result without these entries reads as no new record and no
		// rank-up.
		GAME_DATA.isBest = false;
		GAME_DATA.isRankUP = false;
		
		if(retData.playResult != null)
		{
			for(int i = 0; i < retData.playResult.Length ; i++)
			{
				string[] arr = retData.playResult[i].Split(':');
				switch(arr[0])
				{
				case "NEWBESTSCORE":
				case "NEWWEEKSCORE":
					if(arr[1] == "Y")
					{
						GAME_DATA.isBest = true;
					}					
					break;
				case "RANKUP":
					// A rank-up entry holds several comma-separated pairs and is split again:
					// "RANKUP:Y,SHARECODE:ab,MONEY:100" sets isRankUP true, shareCode "ab" and
					// rewardMoney "100"; the whole entry matched "RANKUP" because its text before
					// the first ':' is that word.
					string[] keyarr = retData.playResult[i].Split(',');
					for(int ii = 0 ; ii<keyarr.Length ; ii++)
					{
						string[] keyval = keyarr[ii].Split(':');
						switch(keyval[0])
						{
						case "RANKUP":
							GAME_DATA.isRankUP = string.Equals(keyval[1], "Y");
							break;
						case "SHARECODE":
							GAME_DATA.shareCode = keyval[1];
							break;
						case "MONEY":
							GAME_DATA.rewardMoney = keyval[1];
							break;
						case "SHOE":
							GAME_DATA.rewardShoe = keyval[1];
							break;
						case "BONUS":
							GAME_DATA.rewardRankBonus = keyval[1];
							break;
						}
					}
					break;
					
				// TryParse writes 0 into skillPoint when the value is not a number.
				case "RIDESP":
					int.TryParse(arr[1], out GAME_DATA.skillPoint);
					break;
				}
			}
		}

		// A non-empty code from the reply replaces syncCheckCode, and saved offline results are
		// left in place.
		if(!string.IsNullOrEmpty(retData.newSyncCheckCode))
		{
			GAME_DATA.syncCheckCode = retData.newSyncCheckCode;
		}
		else
		{
			//## finish 를 보내면서 받은 코드가 없다면 기존의 오프라인들은 다 삭제해준다.
			
			if(onClearSavedOfflineDatas != null)
			{
				onClearSavedOfflineDatas();
			}
			
			GAME_DATA.syncCheckCode = string.Empty;
			
		}
		
		serverComplete(cmd);
	}
	
	public void sendPlayMod(string mod)
	{
		string reqCmd = "PLAYMOD";
		ToS_PLAY_MOD data = new ToS_PLAY_MOD();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.mod = mod;
		connecter.request(reqCmd, this.gameServerURL, data, sendPlayModComplete);
		
	}

	private void sendPlayModComplete(string cmd, object data)
	{
		ToC_PLAY_MOD retData	= (ToC_PLAY_MOD)data;
		
		this.checkChangedData(cmd, retData);
		// Runs after checkChangedData, which may have just rebuilt pongkuModInfo from the stored
		// event data, so the character is written into the current object.
		GAME_DATA.pongkuModInfo.eventModeChar = retData.character;

		serverComplete(cmd);
	}
	
	public void sendFinishMod(string mod, Dictionary<string, string> skin, int playMoney, string collectObj)
	{
		string reqCmd = "FINISHMOD";
		ToS_FINISH_MOD data = new ToS_FINISH_MOD();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.mod = mod;
		data.playMoney = playMoney;
		data.collectObj = collectObj;
		connecter.request(reqCmd, this.gameServerURL, data, sendFinishModComplete);
		
	}

	private void sendFinishModComplete(string cmd, object data)
	{
		ToC_FINISH_MOD retData	= (ToC_FINISH_MOD)data;
		
		this.checkChangedData(cmd, retData);
		
		serverComplete(cmd);
	}
	
	public void sendPlayBoss(string mod)
	{
		string reqCmd = "PLAYBOSS";
		ToS_PLAY_BOSS_MOD data = new ToS_PLAY_BOSS_MOD();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.mod = mod;
		connecter.request(reqCmd, this.gameServerURL, data, sendPlayBossComplete);
		
	}

	private void sendPlayBossComplete(string cmd, object data)
	{
		ToC_PLAY_BOSS_MOD retData	= (ToC_PLAY_BOSS_MOD)data;
		
		this.checkChangedData(cmd, retData);
		
		serverComplete(cmd);
	}
	
	public void sendFinishBoss(string mod, int playMoney, int damage)
	{
		string reqCmd = "FINISHBOSS";
		ToS_FINISH_BOSS_MOD data = new ToS_FINISH_BOSS_MOD();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.mod = mod;
		data.playMoney = playMoney;
		data.damage = damage;
		connecter.request(reqCmd, this.gameServerURL, data, sendFinishBossComplete);
		
	}

	private void sendFinishBossComplete(string cmd, object data)
	{
		ToC_FINISH_BOSS_MOD retData	= (ToC_FINISH_BOSS_MOD)data;
		
		this.checkChangedData(cmd, retData);
		
		serverComplete(cmd);
	}

    /// <summary>
    /// Reuses the ToS_PLAY_MOD packet with its own command name.
    /// </summary>
    public void sendPlaySoul(string mod)
    {
        string reqCmd = "PLAYSOUL";
        ToS_PLAY_MOD data = new ToS_PLAY_MOD();
        data.cmd = data.GetType().Name;
        data.userId = this.userID;
        data.lang = this.localLang;
        data.accessToken = this.accesstoken;
        data.mod = mod;
        connecter.request(reqCmd, this.gameServerURL, data, sendPlaySoulComplete);

    }

    private void sendPlaySoulComplete(string cmd, object data)
    {
        ToC_PLAY_MOD retData = (ToC_PLAY_MOD)data;

        this.checkChangedData(cmd, retData);

        serverComplete(cmd);
    }
    public void sendFinishSoul(string mod, int playMoney, int monsterKills)
    {
        string reqCmd = "FINISHSOUL";
        ToS_FINISH_MOD data = new ToS_FINISH_MOD();
        data.cmd = data.GetType().Name;
        data.userId = this.userID;
        data.lang = this.localLang;
        data.accessToken = this.accesstoken;
        data.mod = mod;
        data.playMoney = playMoney;
        // The kill count is sent as text in collectObj: 12 kills give "12".
        data.collectObj = "" + monsterKills;
        connecter.request(reqCmd, this.gameServerURL, data, sendFinishSoulComplete);

    }

    private void sendFinishSoulComplete(string cmd, object data)
    {
        ToC_FINISH_MOD retData = (ToC_FINISH_MOD)data;

        this.checkChangedData(cmd, retData);

        serverComplete(cmd);
    }

    public void sendPlayMiku(string mod)
    {
        string reqCmd = "PLAYMIKU";
        ToS_PLAY_MIKU_MOD data = new ToS_PLAY_MIKU_MOD();
        data.cmd = data.GetType().Name;
        data.userId = this.userID;
        data.lang = this.localLang;
        data.accessToken = this.accesstoken;
        data.mod = mod;
        connecter.request(reqCmd, this.gameServerURL, data, sendPlayMikuComplete);

    }

    private void sendPlayMikuComplete(string cmd, object data)
    {
        ToC_PLAY_MIKU_MOD retData = (ToC_PLAY_MIKU_MOD)data;

        this.checkChangedData(cmd, retData);
        serverComplete(cmd);
    }

    public void sendFinishMiku(string mod, string collectObj, int playMoney, int playTime)
    {
        string reqCmd = "FINISHMIKU";
        ToS_FINISH_MIKU_MOD data = new ToS_FINISH_MIKU_MOD();
        data.cmd = data.GetType().Name;
        data.userId = this.userID;
        data.lang = this.localLang;
        data.accessToken = this.accesstoken;
        data.mod = mod;
        data.collectObj = collectObj;
        data.playMoney = playMoney;
        data.playTime = playTime;
        connecter.request(reqCmd, this.gameServerURL, data, sendFinishMikuComplete);

    }

    /// <summary>
    /// Reads only the first playResult entry as comma-separated pairs: "MONEY:30,SNOW:5,GRADE:A"
    /// sets getCoin 30, getSnow 5 and grade "A". Numeric pairs use int.Parse and throw on bad
    /// numbers; a missing array leaves a default MikuModResultInfo.
    /// </summary>
    private void sendFinishMikuComplete(string cmd, object data)
    {
        ToC_FINISH_MIKU_MOD retData = (ToC_FINISH_MIKU_MOD)data;

        lormevex.MikuModResultInfo resultInfo = new MikuModResultInfo();
        if(retData.playResult != null && retData.playResult.Length > 0)
        {
            var options = retData.playResult[0].Split(',');
            for(int j = 0; j < options.Length; j++)
            {
                var opKey = options[j].Split(':');
                switch(opKey[0])
                {
                    case "MONEY":
                        resultInfo.getCoin = int.Parse(opKey[1]);
                        break;
                    case "SNOW":
                        resultInfo.getSnow = int.Parse(opKey[1]);
                        break;
                    case "BSNOW":
                        resultInfo.bonusSnow = int.Parse(opKey[1]);
                        break;
                    case "GRADE":
                        resultInfo.grade = opKey[1];
                        break;
                    case "PLAYTIME":
                        resultInfo.playTime = int.Parse(opKey[1]);
                        break;
                }
            }
        }
        GAME_DATA.mikuResultInfo = resultInfo;
        this.checkChangedData(cmd, retData);

        serverComplete(cmd);
    }

    /// <summary>
    /// Forwards the connector's question to onSendSyncOffGamesIfOfflineMode and returns false when
    /// no listener is set. With several listeners on the multicast delegate, C# returns the value
    /// of the last one invoked.
    /// </summary>
    public bool SendSyncOffGamesIfOfflineMode(string cmd)
	{
		if(onSendSyncOffGamesIfOfflineMode != null)
		{
			return onSendSyncOffGamesIfOfflineMode(cmd);
		}
		
		return false;
	}

	/// <summary>
	/// Forwards the connector's notice to onHaveNotSavedRequest when a listener is set.
	/// </summary>
	public void DoHaveNotSavedRequest()
	{
		if(onHaveNotSavedRequest != null)
		{
			onHaveNotSavedRequest();
		}
	}

	
	/// <summary>
	/// 서버에 접속이 불안정할때 순서대로 리퀘스트를 재시도 한다.
	/// </summary>
	public void DoSavedRequest()
	{
		connecter.doSavedRequest();
	}
	
	
	/// <summary>
	/// The box type picks the command: "SOCIAL" and "MISSION_BOX" get their own commands, any other
	/// value uses plain OPENREWARDBOX; the type string itself is not put in the packet.
	/// </summary>
	public void sendOpenRewardBox(string type)
	{
		string reqCmd = "OPENREWARDBOX";
		
		if(type == "SOCIAL")
			reqCmd = "OPENREWARDBOX_SOCIAL";
		else if(type== "MISSION_BOX")
			reqCmd = "OPENREWARDBOX_MISSION";
		
		ToS_OPENREWARDBOX data = new ToS_OPENREWARDBOX();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		connecter.request(reqCmd, this.gameServerURL, data, sendOpenRewardBoxComplete);
	}

	public void sendOpenRewardBoxComplete(string cmd, object data)
	{
		ToC_OPENREWARDBOX retData	= (ToC_OPENREWARDBOX)data;
		this.checkChangedData(cmd, retData);
		
		serverComplete(cmd);
	}
	

    /// <summary>
    /// Loads the mystery box state; the reply replaces all slots through updateMysteryBoxParsing.
    /// </summary>
    public void sendInitMysteryBox()
    {
        string reqCmd = "INITMYSTERYBOX";
        ToS_INIT_MYSTERYBOX data = new ToS_INIT_MYSTERYBOX();
        data.cmd = data.GetType().Name;
        data.userId = this.userID;
        data.lang = this.localLang;
        data.accessToken = this.accesstoken;

        connecter.request(reqCmd, this.gameServerURL, data, sendInitMysteryBoxComplete);
    }

    private void sendInitMysteryBoxComplete(string cmd, object data)
    {
        ToC_INIT_MYSTERYBOX retData = (ToC_INIT_MYSTERYBOX)data;
        updateMysteryBoxParsing(retData.mysteryBoxInfo);
        this.checkChangedData(cmd, retData);

        serverComplete(cmd);
    }
	
	/// <summary>
	/// Asks the server for the current life; the reply's LIFE section is applied in
	/// checkChangedData through setData_Life.
	/// </summary>
	public void checkLifeTick()
	{
		string reqCmd = "LIFETICK";
		ToS_LIFETICK data = new ToS_LIFETICK();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		
		connecter.request(reqCmd, this.gameServerURL, data, lifeTickComplete);
	}

	private void lifeTickComplete(string cmd, object data)
	{
		ToC_LIFETICK retData	= (ToC_LIFETICK)data;
		
		this.checkChangedData(cmd, retData);
		
		serverComplete(cmd);
	}
	
	/// <summary>
	/// Asks the server for invite text, then hands it to LineManager. The uid is also passed as an
	/// extra request argument, and the completion reads the friend id back from retData.arg.
	/// </summary>
	public void inviteFriend(string uid)
	{
		LineManager.log("LormevexServer.inviteFriend");
		string reqCmd = "INVITEFRIEND";
		
		ToS_INVITEFRIEND data = new ToS_INVITEFRIEND();	//#서버에 보낼 데이타를 정의한 class를 생성
		data.cmd = data.GetType().Name;					//#생성된 class를 서버에 보낸다.
		data.userId = this.userID;						//#스크립트 에서 전송하는 데이타들은 여기서 셋팅을 해주어야 한다.
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.friendId = uid;
		
		connecter.request(reqCmd, this.gameServerURL, data, inviteFriendComplete, uid);
	}
	
	private void inviteFriendComplete(string cmd, object data)
	{
		LineManager.log("LormevexServer.inviteFriendComplete");
		ToC_INVITEFRIEND retData	= (ToC_INVITEFRIEND)data;	//#서버로 부터 받은 데이타의 class를 생성
		
		this.checkChangedData(cmd, retData);
		
		GAME_DATA.invitedReward.Clear();
		GAME_DATA.invitedCount = retData.invitedCount;
		GAME_DATA.invitedProgess = retData.rewardProgress;
		// Any non-zero inviteReward turns the reward popup on.
		GAME_DATA.hasInvitedRewardPopup = retData.inviteReward == 0 ? false : true;
		
		// The message template gets {to}, {from} and {score} filled by sendMsgParse before
		// LineManager sends it to this friend.
		string uid = retData.arg;
		string msg = retData.msgText;
		string url = retData.msgUrl;
		
		//서버로부터 메세지 내용을 받아 온 후에 메세지 나를 피해서 라인에 전송한다.
		LineManager.instance.inviteFriend(uid, sendMsgParse(msg, uid), url);
		
		serverComplete(cmd);
	}

	public void winSendLife(string uid)
	{
		sendLife(uid, true);
	}
	
	public void sendLife(string uid)
	{
		sendLife(uid , false);
	}
	
	/// <summary>
	/// isWinning sets the packet type to "WIN"; otherwise type keeps its default. winSendLife and
	/// the one-argument sendLife both end here.
	/// </summary>
	public void sendLife(string uid, bool isWinning)
	{
		string reqCmd = "SENDLIFE";
		ToS_SENDMESSAGE data = new ToS_SENDMESSAGE();	//#서버에 보낼 데이타를 정의한 class를 생성
		data.cmd = data.GetType().Name;					//#생성된 class를 서버에 보낸다.
		data.userId = this.userID;						//#스크립트 에서 전송하는 데이타들은 여기서 셋팅을 해주어야 한다.
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.friendId = uid;
		if(isWinning)
				data.type = "WIN";

		
		connecter.request(reqCmd, this.gameServerURL, data, sendLifeComplete, uid);
	}
	
	/// <summary>
	/// Sends the message only when the reply has text, then records the cooldown for that friend. A
	/// uid missing from appFriendDic is logged and its cooldown is not stored.
	/// </summary>
	private void sendLifeComplete(string cmd, object data)
	{
		ToC_SENDMESSAGE retData	= (ToC_SENDMESSAGE)data;	//#서버로 부터 받은 데이타의 class를 생성
		
		this.checkChangedData(cmd, retData);
		
		string msg = retData.msgText;
		string uid = retData.arg;
		string url = retData.msgUrl;
		
		if(!string.IsNullOrEmpty(msg))
			LineManager.instance.sendTextMessage(uid, this.sendMsgParse(msg, uid), url, retData.msgCode);
		
		if(!GAME_DATA.appFriendDic.ContainsKey(uid))
		{
			GUIDebug.LogError("Unkown Friend  : " + uid);
		}
		else
		{
			// nextSendLifeTime is a remaining time; nextMessageDate stamps when it arrived so it
			// can be counted down.
			GAME_DATA.appFriendDic[uid].nextMessage = retData.nextSendLifeTime;
			GAME_DATA.appFriendDic[uid].nextMessageDate = System.DateTime.Now;
			
		}
		
		serverComplete(cmd);
	}
	
	public void acceptLife(string msgCode)
	{
		string reqCmd = "ACCEPTLIFE";
		
		ToS_ACCEPTMESSAGE data = new ToS_ACCEPTMESSAGE();	//#서버에 보낼 데이타를 정의한 class를 생성
		data.cmd = data.GetType().Name;					//#생성된 class를 서버에 보낸다.
		data.userId = this.userID;						//#스크립트 에서 전송하는 데이타들은 여기서 셋팅을 해주어야 한다.
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.msgCode = msgCode;
		
		connecter.request(reqCmd, this.gameServerURL, data, acceptLifeComplete);
	}
	
	private void acceptLifeComplete(string cmd, object data)
	{
		ToC_ACCEPTMESSAGE retData	= (ToC_ACCEPTMESSAGE)data;	//#서버로 부터 받은 데이타의 class를 생성
		
		this.checkChangedData(cmd, retData);
		
		serverComplete(cmd);
	}
	
	/// <summary>
	/// Shares the ACCEPTMESSAGE packet and acceptLifeComplete with acceptLife; only the command
	/// name differs.
	/// </summary>
	public void acceptAllGiftBox(string msgCode)
	{
		string reqCmd = "ACCEPTALLFIGTBOX";
		
		ToS_ACCEPTMESSAGE data = new ToS_ACCEPTMESSAGE();	//#서버에 보낼 데이타를 정의한 class를 생성
		data.cmd = data.GetType().Name;					//#생성된 class를 서버에 보낸다.
		data.userId = this.userID;						//#스크립트 에서 전송하는 데이타들은 여기서 셋팅을 해주어야 한다.
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.msgCode = msgCode;
		
		connecter.request(reqCmd, this.gameServerURL, data, acceptLifeComplete);		
	}
	
	public void getMessages()
	{
		string reqCmd = "LIFEMSGLIST";
		
		ToS_MESSAGELIST data = new ToS_MESSAGELIST();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		
		connecter.request(reqCmd, this.gameServerURL, data, getMsgComplete);
	}
	
	/// <summary>
	/// messageParser clears messageList even when the reply has no messages.
	/// </summary>
	private void getMsgComplete(string cmd, object data)
	{
		ToC_MESSAGELIST retData	= (ToC_MESSAGELIST)data;
		
		this.checkChangedData(cmd, retData);
		
		messageParser(retData.messages);
		serverComplete(cmd);
	}
	
	/// <summary>
	/// useMethod comes from GAME_DATA.luckyPotion, which checkChangedData fills from C_LuckyPotion;
	/// the dictionary must already hold the USE_METHOD key or the indexer throws
	/// KeyNotFoundException.
	/// </summary>
	public void sendBuyLuckyPotion()
	{
		string reqCmd = "BUYLUCKYPOTION";
		
		ToS_USE_LUCKYPOTION data = new ToS_USE_LUCKYPOTION();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.useMethod = GAME_DATA.luckyPotion[ShopLuckyPotionOptionKeys.USE_METHOD.ToString()];
		
		connecter.request(reqCmd, this.gameServerURL, data, sendBuyLuckyPotionComplete);
		
	}

	private void sendBuyLuckyPotionComplete(string cmd, object data)
	{
		ToC_USE_LUCKYPOTION retData	= (ToC_USE_LUCKYPOTION)data;
		
		this.checkChangedData(cmd, retData);
		
		serverComplete(cmd);
	}
	
	public void sendInitCharBook()
	{
		string reqCmd = "INITCHARBOOK";
		
		ToS_CHARBOOK_DATAS data = new ToS_CHARBOOK_DATAS();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		
		connecter.request(reqCmd, this.gameServerURL, data, sendInitCharBookComplete);
		
	}
	
	/// <summary>
	/// Book replies replace the dictionary directly and skip checkChangedData.
	/// </summary>
	private void sendInitCharBookComplete(string cmd, object data)
	{
		ToC_CHARBOOK_DATAS retData	= (ToC_CHARBOOK_DATAS)data;
		
		GAME_DATA.charBookDic = retData.charBookDatas;
		
		serverComplete(cmd);
	}
	
	public void sendInitPetBook()
	{
		string reqCmd = "INITPETBOOK";
		
		ToS_PETBOOK_DATAS data = new ToS_PETBOOK_DATAS();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		
		connecter.request(reqCmd, this.gameServerURL, data, sendInitPetBookComplete);
	}
	
	private void sendInitPetBookComplete(string cmd, object data)
	{
		ToC_PETBOOK_DATAS retData	= (ToC_PETBOOK_DATAS)data;
		
		GAME_DATA.petBookDic = retData.petBookDatas;
		
		serverComplete(cmd);
	}
	
	/// <summary>
	/// Sends the share code saved from the last RANKUP play result.
	/// </summary>
	public void sendShareComplete()
	{
		string reqCmd = "SHARECLASSLEVELUP";
		ToS_SHARE_COMPLETE data = new ToS_SHARE_COMPLETE();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.shareCode = GAME_DATA.shareCode;
		
		connecter.request(reqCmd, this.gameServerURL, data, sendShareClassLevelUpComplete);
	}
	
	private void sendShareClassLevelUpComplete(string cmd, object data)
	{
		ToC_SHARE_COMPLETE retData	= (ToC_SHARE_COMPLETE)data;

		this.checkChangedData(cmd, retData);
		
		serverComplete(cmd);
	}
	
	public void sendAssetDetails()
	{
		string reqCmd = "ASSETDETAILS";
		ToS_ASSETDETAILS data = new ToS_ASSETDETAILS();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		
		connecter.request(reqCmd, this.gameServerURL, data, assetDetailsComplete);
	}
	
	/// <summary>
	/// Copies the paid and free breakdowns of the three currencies straight from the reply.
	/// </summary>
	private void assetDetailsComplete(string cmd, object data)
	{
		ToC_ASSETDETAILS retData	= (ToC_ASSETDETAILS)data;
		
		this.checkChangedData(cmd, retData);
		
		GAME_DATA.nPaidMoney = retData.nPaidMoney;
		GAME_DATA.nFreeMoney = retData.nFreeMoney;
		GAME_DATA.paidMoney = retData.paidMoney;
		GAME_DATA.freeMoney = retData.freeMoney;
		GAME_DATA.paidGold= retData.paidGold;
		GAME_DATA.freeGold= retData.freeGold;

		serverComplete(cmd);
	}
	
	public void sendStampFinish()
	{
		string reqCmd = "STAMPFINISH";
		ToS_STAMPCOMPLETE data = new ToS_STAMPCOMPLETE();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		
		connecter.request(reqCmd, this.gameServerURL, data, stampFinishComplete);
	}
	
	private void stampFinishComplete(string cmd, object data)
	{
		ToC_STAMPCOMPLETE retData	= (ToC_STAMPCOMPLETE)data;
		
		this.checkChangedData(cmd, retData);
		
		serverComplete(cmd);
	}
	
	/// <summary>
	/// Both bools are sent as "Y" or "N"; the reply's real and display nicknames and picture flag
	/// are then stored for the champion display.
	/// </summary>
	public void sendNicknamePicture(string nickname, bool isOpenSelected, bool isAutoJoin)
	{
		string reqCmd = "NICKNAMEPICTURE";
		ToS_NICKNAMEPICTURE data = new ToS_NICKNAMEPICTURE();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.nickName = nickname;
		data.showPicture = isOpenSelected ? "Y":"N";
		data.joinFlag = isAutoJoin ? "Y":"N";
		
		connecter.request(reqCmd, this.gameServerURL, data, sendNicknamePictureComplete);
	}
	
	private  void sendNicknamePictureComplete(string cmd, object data)
	{
		ToC_NICKNAMEPICTURE retData	= (ToC_NICKNAMEPICTURE)data; 

		GAME_DATA.champNicknameReal = retData.nickNameReal;
		GAME_DATA.champNickname = retData.nickName;
		GAME_DATA.isChampOpenPicture = retData.showPicture == "Y" ? true : false;
		
		this.checkChangedData(cmd, retData);
		
		serverComplete(cmd);
	}
	
	public void RequestStageWeekDatas()
	{
		string reqCmd = "STAGEWEEKDATAS";
		ToS_STAGE_WEEK_DATAS data = new ToS_STAGE_WEEK_DATAS();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		
		connecter.request(reqCmd, this.gameServerURL, data, stageWeekDatasComplete);		
	}
	
	/// <summary>
	/// Week data is parsed before checkChangedData here; parseStageWeekDatas requires
	/// BOX_KEY_COUNT, FINISH_LEFTSEC and NEXTDAY_LEFTSEC in the dictionary.
	/// </summary>
	private void stageWeekDatasComplete(string cmd, object data)
	{
		ToC_STAGE_WEEK_DATAS retData = (ToC_STAGE_WEEK_DATAS)data;
		
		parseStageWeekDatas(retData.stageWeekDatas);
		this.checkChangedData(cmd, retData);
		serverComplete(cmd);
	}
	
	/// <summary>
	/// Entries whose key starts with "DOW" are "FIELD:VALUE" lists, e.g.
	/// "SCORE:1200,LEVEL:3,TODAY:Y". An existing stageDayDatas entry is updated in place, so fields
	/// missing from the reply keep old values; a new day key gets a fresh StageDayInfo.
	/// </summary>
	private void parseStageWeekDatas(Dictionary<string, string> stageWeekDatas)
	{
		// Box key counts are rebuilt from scratch on each call.
		GAME_DATA.stageWeekBoxKeyCount.Clear();
		foreach(string key in stageWeekDatas.Keys)
		{
			if(key.StartsWith("DOW"))
			{
				StageDayInfo info = new StageDayInfo();
				var infoData = stageWeekDatas[key].Split(',');
				if(GAME_DATA.stageDayDatas.ContainsKey(key))
				{
					foreach (string s in infoData)
					{
						var parse = s.Split(':');
						switch(parse[0])
						{
						case "SCORE":
							GAME_DATA.stageDayDatas[key].score = long.Parse(parse[1]);
							break;
						case "RATE":
							GAME_DATA.stageDayDatas[key].rate = parse[1];
							break;
						case "LEVEL":
							GAME_DATA.stageDayDatas[key].level = int.Parse(parse[1]);
							break;
						case "LVMAX":
							GAME_DATA.stageDayDatas[key].lvMax = int.Parse(parse[1]);
							break;
						case "STATUS":
							GAME_DATA.stageDayDatas[key].status = parse[1];
							break;
						case "CAST":
							GAME_DATA.stageDayDatas[key].cast = parse[1].Equals("Y");
							break;
						case "TODAY":
							GAME_DATA.stageDayDatas[key].today = parse[1].Equals("Y");
							break;
						}
					}						
				}
				else
				{
					foreach (string s in infoData)
					{
						var parse = s.Split(':');
						switch(parse[0])
						{
						case "SCORE":
							info.score = long.Parse(parse[1]);
							break;
						case "RATE":
							info.rate = parse[1];
							break;
						case "LEVEL":
							info.level = int.Parse(parse[1]);
							break;
						case "LVMAX":
							info.lvMax = int.Parse(parse[1]);
							break;
						case "STATUS":
							info.status = parse[1];
							break;
						case "CAST":
							info.cast = parse[1].Equals("Y");
							break;
						case "TODAY":
							info.today = parse[1].Equals("Y");
							break;
						}
					}
					
					GAME_DATA.stageDayDatas.Add(key, info);
				}	
			}		
		}

		// BOX_KEY_COUNT is "type:count" pairs: "N:2,P:0" stores N as 2 and P as 0. A repeated type
		// throws from Add, and a missing key throws KeyNotFoundException.
		var boxKeyCountList = stageWeekDatas["BOX_KEY_COUNT"].Split(',');
		foreach(var boxKeyCount in boxKeyCountList)
		{
			var parse = boxKeyCount.Split(':');
			GAME_DATA.stageWeekBoxKeyCount.Add(parse[0], int.Parse(parse[1]));
		}
		
		// Remaining seconds become absolute times: "3600" gives now plus one hour.
		GAME_DATA.stageFinishTime = System.DateTime.Now.AddSeconds(double.Parse(stageWeekDatas["FINISH_LEFTSEC"]));
		GAME_DATA.stageNextdataTime = System.DateTime.Now.AddSeconds(double.Parse(stageWeekDatas["NEXTDAY_LEFTSEC"]));
	}
	
	
	
	public void RequestStageDayDatas(string dowKey)
	{
		string reqCmd = "STAGEDAYDATAS";
		ToS_STAGE_DAY_DATAS data = new ToS_STAGE_DAY_DATAS();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.dowKey = dowKey;
		
		connecter.request(reqCmd, this.gameServerURL, data, stageDayDatasComplete);		
	}
	
	/// <summary>
	/// Stores day data and last options for the requested day, then records dowKey in stageDowKey,
	/// which sendPlayStageComplete and sendFinishStageComplete use to find the current day entry.
	/// </summary>
	private void stageDayDatasComplete(string cmd, object data)
	{
		ToC_STAGE_DAY_DATAS retData = (ToC_STAGE_DAY_DATAS)data;
		
		if(retData.stageDayDatas != null)
		{
			parseStageDayDatas(retData.dowKey, retData.stageDayDatas);
		}

		if(retData.dowLastOptions != null)
		{
			GAME_DATA.dowLastOption = ParseDowLastOptions(retData.dowLastOptions);

		}
		
		GAME_DATA.stageDowKey = retData.dowKey;
		
		this.checkChangedData(cmd, retData);
		
		serverComplete(cmd);
	}

	/// <summary>
	/// Maps option keys to a DowLastOption. RELIC_SOCKET holds ';'-separated "slot:code" pairs:
	/// "RUNE:r1;ACC_E:a2" sets rune "r1" and accEx "a2". Unknown keys are ignored and fields not in
	/// the dictionary stay default; tournament last options use the same parser.
	/// </summary>
	public DowLastOption ParseDowLastOptions(Dictionary<string, string> dowLastOptions)
	{
		GUIDebug.Log("--------- ParseDowLastOptions");
		DowLastOption dowLastOption = new DowLastOption();
		foreach(string key in dowLastOptions.Keys)
		{
			switch(key)
			{
			case "CHARACTER":
				dowLastOption.character = dowLastOptions[key];
				break;
			case "RIDE":
				dowLastOption.ride = dowLastOptions[key];
				break;
			case "PET":
				dowLastOption.petSky = dowLastOptions[key];
				break;
			case "PET2":
				dowLastOption.petLand = dowLastOptions[key];
				break;
			case "PET3":
				dowLastOption.petSupport = dowLastOptions[key];
				break;
			case "RELAYCHAR":
				dowLastOption.relayCharacter = dowLastOptions[key];
				break;
			case "RELIC_SOCKET":
				if(!string.IsNullOrEmpty(dowLastOptions[key]))
				{
					var artifactSocketArr = dowLastOptions[key].Split(';');
					if(artifactSocketArr.Length > 0)
					{
						for(int i = 0 ; i < artifactSocketArr.Length ; ++i)
						{
							var socket = artifactSocketArr[i].Split(':');
							if(socket.Length > 0)
							{
								switch(socket[0])
								{
								case "RUNE":
									dowLastOption.rune = socket[1];
									break;
								case "RUNE_E":
									dowLastOption.runeEx = socket[1];
									break;
								case "ACC":
									dowLastOption.acc = socket[1];
									break;
								case "ACC_E":
									dowLastOption.accEx = socket[1];
									break;
								}								
							}
						}
					}
				}
				break;
			}
		}
		
		return dowLastOption;
	}
	
	/// <summary>
	/// Builds a new StageDayInfo from the reply. If the day already exists, the new object takes
	/// over only userSetLevel and status from the old one and replaces it; every other field comes
	/// solely from this reply.
	/// </summary>
	private void parseStageDayDatas(string dowKey, Dictionary<string, string> stageDaydatas)
	{
		StageDayInfo info = new StageDayInfo();
		foreach(string key in stageDaydatas.Keys)
		{
			switch(key)
			{
			case "SCORE":
				info.score = long.Parse(stageDaydatas[key]);
				break;
			case "OPTS":
				info.opts = stageDaydatas[key];
				break;
			case "RANK":
				info.rank = int.Parse(stageDaydatas[key]);
				break;
			case "RATE":
				info.rate = stageDaydatas[key];
				break;
			case "CAST":
				info.cast = stageDaydatas[key].Equals("Y");
				break;
			case "LVMAX":
				info.lvMax = int.Parse(stageDaydatas[key]);
				break;
			case "LEVEL":
				info.level = int.Parse(stageDaydatas[key]);
				break;
			case "TOTAL_COUNT":
				info.totalCount = int.Parse(stageDaydatas[key]);
				break;
			// SCR_BND_0 creates the list and SCR_BND_1 to SCR_BND_5 append to it, so the bounds
			// end up in the order the keys are enumerated and depend on SCR_BND_0 being visited
			// first.
			case "SCR_BND_0":
				info.scoreBounds = new List<long>();
				info.scoreBounds.Add(long.Parse(stageDaydatas[key]));
				break;
			case "SCR_BND_1":
				info.scoreBounds.Add(long.Parse(stageDaydatas[key]));
				break;
			case "SCR_BND_2":
				info.scoreBounds.Add(long.Parse(stageDaydatas[key]));
				break;
			case "SCR_BND_3":
				info.scoreBounds.Add(long.Parse(stageDaydatas[key]));
				break;
			case "SCR_BND_4":
				info.scoreBounds.Add(long.Parse(stageDaydatas[key]));
				break;
			case "SCR_BND_5":
				info.scoreBounds.Add(long.Parse(stageDaydatas[key]));
				break;
			// Each comma-separated entry loses its first eight characters before int.Parse, so
			// every entry must be at least eight characters followed by a number; a ten-character
			// entry keeps only its last two.
			case "LV_SHOE_COUNT":
				info.levelShoesCounts = new List<int>();
				string[] shoeCountArr = stageDaydatas[key].Split(',');
				foreach(string shoeCount in shoeCountArr)
					info.levelShoesCounts.Add(int.Parse(shoeCount.Remove(0,8)));
				break;
			case "TODAY":
				info.today = stageDaydatas[key].Equals("Y");
				break;
			case "FINISH_LEFTSEC":
				info.finish_sec = System.DateTime.Now.AddSeconds(double.Parse(stageDaydatas[key]));
				break;
			case "NEXTDAY_LEFTSEC":
				info.nextday_sec = System.DateTime.Now.AddSeconds(double.Parse(stageDaydatas[key]));
				break;
			}
		}
		
		if(GAME_DATA.stageDayDatas.ContainsKey(dowKey))
		{
			info.userSetLevel = GAME_DATA.stageDayDatas[dowKey].userSetLevel;
			info.status = GAME_DATA.stageDayDatas[dowKey].status;

			GAME_DATA.stageDayDatas[dowKey] = info;
		}
		else
		{
			GAME_DATA.stageDayDatas.Add(dowKey, info);
		}
		
	}

	/// <summary>
	/// stageLevel is sent as text; relicSocket and useShoeCount are extra compared with sendStart.
	/// </summary>
	public void sendPlayStage(string dowkey, int stageLevel, string characterCode, string rideCode, string petId, string petId2, string petId3
	                          , string relicSocket, string useItemList, string relayCharCode, int useShoeCount)
	{
		string reqCmd = "PLAYSTAGE";
	
		ToS_PLAY_STAGE data = new ToS_PLAY_STAGE();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.dowKey = dowkey;
		data.stageLevel = stageLevel.ToString();
		data.characterCode = characterCode;
		data.rideCode = rideCode;
		data.petId = petId;
		data.petId2 = petId2;
		data.petId3 = petId3;
		data.useItemList = useItemList;
		data.relayCharCode = relayCharCode;
		data.useShoeCount = useShoeCount;
		data.relicSocket = relicSocket;
		
		connecter.request(reqCmd, this.gameServerURL, data, sendPlayStageComplete);	
	}
	
	private void sendPlayStageComplete(string cmd, object data)
	{
		LineManager.log("LormevexServer.sendStartComplete");
		ToC_PLAY_STAGE retData	= (ToC_PLAY_STAGE)data;
		
		this.checkChangedData(cmd, retData);
		GAME_DATA.playOptions = retData.playOptions;
		GAME_DATA.GAME_NOTICE = retData.gameNotice;
		
		GUIDebug.Log("retData.playItems : " + retData.playItems);			
		GAME_DATA.usingItems = retData.playItems;
		
		GAME_DATA.gameNotice = retData.gameNotice;
		GAME_DATA.advList = retData.advList;
		// Reads the day entry for stageDowKey, so RequestStageDayDatas must have completed for
		// that day first or the indexer throws KeyNotFoundException.
		GAME_DATA.stageLevel = GAME_DATA.stageDayDatas[GAME_DATA.stageDowKey].currentLevel;
		if(retData.playOptions != null)
		{
			foreach(string p in retData.playOptions)
			{
				string[] option = p.Split(':');
				switch(option[0])
				{
				case "PLAYMONEYMAX":
					int.TryParse(option[1], out GAME_DATA.playMoneyMax);
					break;
				case "LEFT_RIDE_TRIAL_COUNT":
					GAME_DATA.petTrialCount = int.Parse(option[1]);
					break;
				}
			}
		}
		
		serverComplete(cmd);
	}

	public void sendFinishStage(string dowKey, string stageLevel, long playScore, int playDistance
	                            , int playMoney, int bonusMoney, int todayMissionSuccess, string relayCharCode
	                            , string playData)
	{
		string reqCmd = "FINISHSTAGE";
		
		ToS_FINISH_STAGE  data = new ToS_FINISH_STAGE();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.dowKey = dowKey;
		data.stageLevel = stageLevel;
		data.playScore = playScore;
		data.playDistance = playDistance;
		data.playMoney = playMoney;
		data.bonusMoney = bonusMoney;
		data.todayMissionSuccess = todayMissionSuccess;
		data.relayCharCode = relayCharCode;
		data.playData = playData;
		connecter.request(reqCmd, this.gameServerURL, data, sendFinishStageComplete);
	}
	
	/// <summary>
	/// Like sendFinishComplete but for stage runs: it refreshes the current day through
	/// stageDowKey, resets the stage flags and reward counters, then reads the stage-specific
	/// result entries.
	/// </summary>
	private void sendFinishStageComplete(string cmd, object data)
	{
		ToC_FINISH_STAGE retData = (ToC_FINISH_STAGE)data;
		
		this.checkChangedData(cmd, retData);
		
		GAME_DATA.statDatas = retData.statDatas;
		
		updateRankPoint(retData.rankData);
		updateFriendList(retData.updatedFriendDatas);
		updateGroupList(retData.updatedWRGroupDatas);
		
		setPlayerResult(retData.playResult);
		
		if(retData.stageDayDatas != null)
		{
			parseStageDayDatas(GAME_DATA.stageDowKey, retData.stageDayDatas);
		}
		
		if(!string.IsNullOrEmpty(retData.wrExpectClass))
		{
			GAME_DATA.wrExpectClass = retData.wrExpectClass;
		}
		
		// Cleared before the scan so flags from a previous run never carry over; stageGotGold and
		// skillPoint fall back to 0.
		GAME_DATA.isBest = false;
		GAME_DATA.isRankUP = false;
		GAME_DATA.isStageMaxLevelUp = false;
		GAME_DATA.isFinishStageToday = false;
		GAME_DATA.localUser.stageModeScore = retData.stageWeekScore;
		GAME_DATA.localUser.stageModeOptions = retData.stageLastOpts;
		GAME_DATA.stageGotGold = 0;
		GAME_DATA.skillPoint = 0;
		
		if(retData.playResult != null)
		{
			for(int i = 0; i < retData.playResult.Length ; i++)
			{
				string[] arr = retData.playResult[i].Split(':');
				switch(arr[0])
				{
				case "NEWBESTSCORE":
				case "NEWWEEKSCORE":
					if(arr[1] == "Y")
					{
						GAME_DATA.isBest = true;
					}					
					break;
				case "RANKUP":
					string[] keyarr = retData.playResult[i].Split(',');
					for(int ii = 0 ; ii<keyarr.Length ; ii++)
					{
						string[] keyval = keyarr[ii].Split(':');
						switch(keyval[0])
						{
						case "RANKUP":
							GAME_DATA.isRankUP = string.Equals(keyval[1], "Y");
							break;
						case "SHARECODE":
							GAME_DATA.shareCode = keyval[1];
							break;
						case "MONEY":
							GAME_DATA.rewardMoney = keyval[1];
							break;
						case "SHOE":
							GAME_DATA.rewardShoe = keyval[1];
							break;
						case "BONUS":
							GAME_DATA.rewardRankBonus = keyval[1];
							break;
						}
					}
					break;
					
				// STAGE_MAXLEVEL_UP and INVALID_TIME set their flag by their presence alone,
				// whatever follows the colon.
				case "STAGE_MAXLEVEL_UP":
					GAME_DATA.isStageMaxLevelUp = true;
					break;
					
				case "INVALID_TIME":
					GAME_DATA.isFinishStageToday = true;
					break;
				
				case "PLAYMONEY":
					int.TryParse(arr[1], out GAME_DATA.stageGotGold);
					break;
					
				case "RIDESP":
					int.TryParse(arr[1], out GAME_DATA.skillPoint);
					break;
				}
			}
		}
		
		serverComplete(cmd);
	}
	
	/// <summary>
	/// Sends the box type and number of keys to spend; the reply is handled only by
	/// checkChangedData.
	/// </summary>
	public void requestOpenStageBox(string type, int keyCount)	
	{
		string reqCmd = "OPENSTAGEBOX";
		ToS_OPEN_STAGEBOX data = new ToS_OPEN_STAGEBOX();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.boxType = type;
		data.useKeyCount = keyCount;
		
		connecter.request(reqCmd, this.gameServerURL, data, requestOpenStageBoxComplete);			
	}
	
	private void requestOpenStageBoxComplete(string cmd, object data)
	{
		ToC_OPEN_STAGEBOX retData = (ToC_OPEN_STAGEBOX)data;
		
		this.checkChangedData(cmd, retData);
		
		serverComplete(cmd);
	}
	
	public void requestStageReward( string dowKey )
	{
		string reqCmd = "STAGEREWARD";
		ToS_STAGE_REWARD data = new ToS_STAGE_REWARD();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.dowKey = dowKey;
		
		connecter.request(reqCmd, this.gameServerURL, data, requestStageRewardComplete);	
	}
	
	private void requestStageRewardComplete(string cmd, object data)
	{
		ToC_STAGE_REWARD retData = (ToC_STAGE_REWARD)data;
	
		this.checkChangedData(cmd, retData);

		parseStageWeekDatas( retData.stageWeekDatas );
		parseStageRewardData( retData.stageRewardResult );

		serverComplete(cmd);
	}

	/// <summary>
	/// Builds a fresh StageRewardResult, so keys missing from the dictionary leave defaults;
	/// numeric keys use int.Parse and throw on bad input.
	/// </summary>
	void parseStageRewardData( Dictionary<string, string> data )
	{
		GAME_DATA.stageRewardResult = new StageRewardResult();

		foreach( string key in data.Keys )
		{
			switch( key )
			{
			case "SCORE":
				GAME_DATA.stageRewardResult.score = int.Parse( data[key] );
				break;
			case "RANK":
				GAME_DATA.stageRewardResult.rank = int.Parse( data[key] );
				break;
			case "RWD_KEY_TYPE":
				GAME_DATA.stageRewardResult.rwdKeyType = data[key];
				break;
			case "RWD_KEY_COUNT":
				GAME_DATA.stageRewardResult.keyCount = int.Parse( data[key] );
				break;
			case "RWD_MONEY":
				GAME_DATA.stageRewardResult.rewardGold = int.Parse( data[key] );
				break;
			case "RWD_LIFE":
				GAME_DATA.stageRewardResult.rewardLife = int.Parse( data[key] );
				break;
			case "TIER":
				GAME_DATA.stageRewardResult.tier = int.Parse( data[key] );
				break;
			}
		}
	}
	
	public void RequestUserInfoDetail(string infoType, string userId)
	{
		string reqCmd = "USERINFODETAIL";
		ToS_USERINFO_DETAIL data = new ToS_USERINFO_DETAIL();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.infoType = infoType;
		data.reqUserId = userId;
		
		connecter.request(reqCmd, this.gameServerURL, data, userInfoDetailComplete);		
	}
	
	private void userInfoDetailComplete(string cmd, object data)
	{
		ToC_USERINFO_DETAIL retData = (ToC_USERINFO_DETAIL)data;
		this.checkChangedData(cmd, retData);
		
		// infoType must match a USERINFO_DETAIL_TYPE name exactly, or Enum.Parse throws
		// ArgumentException.
		GAME_DATA.USERINFO_DETAIL_TYPE type = (GAME_DATA.USERINFO_DETAIL_TYPE)System.Enum.Parse(typeof(GAME_DATA.USERINFO_DETAIL_TYPE), retData.infoType);
		GAME_DATA.ParseUserInfoDetailData(type, retData.reqUserId, retData.userInfo);
		
		GAME_DATA.lastDetailType = type;
		GAME_DATA.lastDetailUserId = retData.reqUserId;
		
		serverComplete(cmd);
	}
	
	public void requestAchievementData(string achievementCategory)
	{
		string reqCmd = "ACHIEVEMENTREWARD";
		ToS_ACHIEVEMENTREWARD data = new ToS_ACHIEVEMENTREWARD();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.achievementCategory = achievementCategory;
		
		connecter.request(reqCmd, this.gameServerURL, data, requestAchievementDataComplete);			
	}
	
	/// <summary>
	/// Achievement replies are applied only through checkChangedData, which merges
	/// C_AchievementDatas key by key.
	/// </summary>
	private void requestAchievementDataComplete(string cmd, object data)
	{
		ToC_ACHIEVEMENTREWARD retData = (ToC_ACHIEVEMENTREWARD)data;
		this.checkChangedData(cmd, retData);
		
		serverComplete(cmd);
	}
	
	public void requestMissionData()
	{
		string reqCmd = "MISSIONDATAS";
		ToS_MISSION_DATAS data = new ToS_MISSION_DATAS();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		
		connecter.request(reqCmd, this.gameServerURL, data, requestMissionDataComplete);			
	}
	
	/// <summary>
	/// Mission replies are applied only through checkChangedData, which replaces missionDatas and
	/// raises onChangeMissionDatas.
	/// </summary>
	private void requestMissionDataComplete(string cmd, object data)
	{
		ToC_MISSION_DATAS retData = (ToC_MISSION_DATAS)data;
		this.checkChangedData(cmd, retData);
		
		serverComplete(cmd);
	}
	
	public void requestMissionReward(string id)
	{
		string reqCmd = "MISSIONREWARD";
		ToS_MISSION_REWARD data = new ToS_MISSION_REWARD();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.missionId = id;

		connecter.request(reqCmd, this.gameServerURL, data, requestMissionRewardComplete);	
	}
	
	private void requestMissionRewardComplete(string cmd, object data)
	{
		ToC_MISSION_REWARD retData = (ToC_MISSION_REWARD)data;
		this.checkChangedData(cmd, retData);

		serverComplete(cmd);
	}
	
	/// <summary>
	/// skillNum is sent as text in abilityIdx, and price as priceData.
	/// </summary>
	public void requestSkillUp(string vehicleCode, int skillNum, string price)
	{
		string reqCmd = "VEHICLESKILL";
		ToS_RIDEABILITYTRAIN data = new ToS_RIDEABILITYTRAIN();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.priceData = price;
		data.rideCode = vehicleCode;
		data.abilityIdx = skillNum.ToString();
		
		connecter.request(reqCmd, this.gameServerURL, data, requestSkillUpComplete);	
	}
	
	private void requestSkillUpComplete(string cmd, object data)
	{
		ToC_RIDEABILITYTRAIN retData	= (ToC_RIDEABILITYTRAIN)data;

		this.checkChangedData(cmd, retData);
		
		serverComplete(cmd);	
	}

	public void requestRankingList()
	{
		string reqCmd = "REFRESHRANKINGLIST";
		ToS_REFRESH_WEEKRECORD data = new ToS_REFRESH_WEEKRECORD();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		
		connecter.request(reqCmd, this.gameServerURL, data, requestRankingListComplete);	
	}
	
	/// <summary>
	/// Friend and group dictionaries are cleared and then refilled, so users missing from this
	/// reply disappear.
	/// </summary>
	private void requestRankingListComplete(string cmd, object data)
	{
		ToC_REFRESH_WEEKRECORD retData = (ToC_REFRESH_WEEKRECORD)data;
		GAME_DATA.appFriendDic.Clear();
		GAME_DATA.groupDic.Clear();
		GAME_DATA.worldGroup = retData.wrClass;
		
		updateFriendList(retData.updatedFriendDatas);
		updateGroupList(retData.updatedWRGroupDatas);

		this.checkChangedData(cmd, retData);
		
		serverComplete(cmd);
	}

	public void RequestTournamentMonthData()
	{
		string reqCmd = "TOURNAMENTMONTHDATA";
		ToS_TOURNAMENT_MONTH_DATAS data = new ToS_TOURNAMENT_MONTH_DATAS();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		
		connecter.request(reqCmd, this.gameServerURL, data, RequestTournamentMonthDataComplete);
	}
	
	/// <summary>
	/// The month result is built only when tmResetRecordMsg is non-empty, otherwise set to null;
	/// tmMonthGuide is true exactly when tmResetImgUrl is non-empty.
	/// </summary>
	private void RequestTournamentMonthDataComplete(string cmd, object data)
	{
		ToC_TOURNAMENT_MONTH_DATAS retData = (ToC_TOURNAMENT_MONTH_DATAS)data;
		this.checkChangedData(cmd, retData);
		
		ParseTournamentMonthData(retData.tmMonthDatas);
		if(!string.IsNullOrEmpty(retData.tmResetRecordMsg))
		{
			ParseTournamentMonthRewardData(retData.tmLastMonthSeason, retData.tmLastMonthTier, retData.tmLastMonthMedal, retData.tmLastMonthBoundary, retData.tmLastMonthPoint, retData.tmLastMonthReward);
		}
		else
		{
			GAME_DATA.tmMonthResultData = null;
		}
		
		if(!string.IsNullOrEmpty(retData.tmResetImgUrl))
		{
			GAME_DATA.tmMonthGuide = true;
		}
		else
		{
			GAME_DATA.tmMonthGuide = false;
		}
		
		serverComplete(cmd);
	}
	
	/// <summary>
	/// Clears tournamentTotalData first, so a null dictionary leaves it null.
	/// </summary>
	private void ParseTournamentMonthData(Dictionary<string, string> tmMonthDatas_p)
	{
		GAME_DATA.tournamentTotalData = null;
		if(tmMonthDatas_p == null)
			return;
		
		TournamentTotalData tmTotalData = new TournamentTotalData();
		foreach(string key in tmMonthDatas_p.Keys)
		{
			switch(key)
			{
			case "NOW_TIME":
				// NOW_TIME is a seconds count added to the Unix epoch moved forward by nine hours,
				// and the result keeps Kind Utc; parseTime stores the local receipt time so
				// elapsed time can be added later.
				tmTotalData.serverTime = new System.DateTime(1970,1,1,0,0,0,0, System.DateTimeKind.Utc).AddHours(9).AddSeconds(double.Parse(tmMonthDatas_p[key]));
				tmTotalData.parseTime = System.DateTime.Now;
				break;
			case "SEASON":
				tmTotalData.season = tmMonthDatas_p[key];
				break;
			case "LEFT_SEC":
				tmTotalData.dueDate = System.DateTime.Now.AddSeconds(int.Parse(tmMonthDatas_p[key]));
				break;
			case "MEDAL_POINT":
				tmTotalData.medalPoints = ParseTournamentMedalData(tmMonthDatas_p[key]);
				break;
			case "MEDAL":
				tmTotalData.medals = ParseTournamentMedalData(tmMonthDatas_p[key]);
				break;
			case "TM_POINT":
				tmTotalData.tmPoint = int.Parse(tmMonthDatas_p[key]);
				break;
			case "BOUNDARY":
				tmTotalData.cutDatas = ParseTournamentScoreBoundData(tmMonthDatas_p[key]);
				break;
			}
		}
		GAME_DATA.tournamentTotalData = tmTotalData;
	}

	/// <summary>
	/// Returns five counts, indexed from T5 at 0 to T1 at 4: "T1:3,T5:1" gives [1,0,0,0,3]. Empty
	/// input, entries without ':' and unknown tiers leave zeros.
	/// </summary>
	private List<int> ParseTournamentMedalData(string data_p)
	{
		var medals = new int[5];
		
		if(!string.IsNullOrEmpty(data_p))
		{
			var medalArr = data_p.Split(',');
			if(medalArr != null && medalArr.Length > 0)
			{
				foreach(var medal in medalArr)
				{
					var medalInfo = medal.Split(':');
					if(medalInfo.Length > 1)
					{
						switch(medalInfo[0])
						{
						case "T5":
							medals[0] = int.Parse(medalInfo[1]);
							break;
						case "T4":
							medals[1] = int.Parse(medalInfo[1]);
							break;
						case "T3":
							medals[2] = int.Parse(medalInfo[1]);
							break;
						case "T2":
							medals[3] = int.Parse(medalInfo[1]);
							break;
						case "T1":
							medals[4] = int.Parse(medalInfo[1]);
							break;
						}
					}
				}
			}
		}
		
		return medals.ToList<int>();
	}
	
	/// <summary>
	/// Takes '|'-separated segments, each "label;FIELD:VALUE,...":
	/// "a;POINT:500,MONEY:2|b;POINT:900" gives two cut entries with scores 500 and 900. A segment
	/// without ';' still adds a default entry, so the list length equals the segment count.
	/// </summary>
	private List<TournamentMonthCutData> ParseTournamentScoreBoundData(string data_p)
	{
		var cutDatas = new List<TournamentMonthCutData>();
		if(!string.IsNullOrEmpty(data_p))
		{
			var cutArr = data_p.Split('|');
			for(int i = 0; i < cutArr.Length; ++i)
			{
				TournamentMonthCutData cutData = new TournamentMonthCutData();
				var cutInfo = cutArr[i].Split(';');
				if(cutInfo.Length > 1)
				{
					var dataArr = cutInfo[1].Split(',');
					foreach(var cutData_ in dataArr)
					{
						var cutDataInfo = cutData_.Split(':');
						switch(cutDataInfo[0])
						{
						case "POINT":
							cutData.score = long.Parse(cutDataInfo[1]);
							break;
						case "MONEY":
							cutData.money = int.Parse(cutDataInfo[1]);
							break;
						case "GOLD":
							cutData.gold = int.Parse(cutDataInfo[1]);
							break;
						}
					}
				}
				cutDatas.Add(cutData);
			}
		}
		return cutDatas;
	}
	
	public void RequestTournamentData(string tmKey_p, string tmType_p)
	{
		string reqCmd = "TOURNAMENTDATA";
		ToS_TOURNAMENT_EACH_DATAS data = new ToS_TOURNAMENT_EACH_DATAS();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.tmKey = tmKey_p;
		data.tmType = tmType_p;
		
		connecter.request(reqCmd, this.gameServerURL, data, RequestTournamentDataComplete);
	}
	
	private void RequestTournamentDataComplete(string cmd, object data)
	{
		ToC_TOURNAMENT_EACH_DATAS retData = (ToC_TOURNAMENT_EACH_DATAS)data;
		this.checkChangedData(cmd, retData);
		
		ParseCurTournamentData(retData.tmKey, retData.tmType, retData.tmDatas, retData.tmLastOptions);

		serverComplete(cmd);
	}
	
	/// <summary>
	/// Clears curTournamentData first; a null tmDatas leaves it null and also skips tmType and
	/// tmLastOption.
	/// </summary>
	private void ParseCurTournamentData(string tmKey_p, string tmType_p, Dictionary<string, string> tmDatas_p, Dictionary<string, string> tmLastOptions_p)
	{
		GAME_DATA.curTournamentData = null;
		if(tmDatas_p == null)
			return;
		
		TournamentEachData tmEachData = new TournamentEachData();
		tmEachData.key = tmKey_p;
		tmEachData.type = tmType_p;
		ParseTournamentData(ref tmEachData, tmDatas_p);
		
		GAME_DATA.curTournamentData = tmEachData;
		GAME_DATA.tmType = tmType_p;
		if(tmLastOptions_p != null)
		{
			GAME_DATA.tmLastOption = ParseDowLastOptions(tmLastOptions_p);			
		}
	}
	
	/// <summary>
	/// Takes the target by ref so it can fill either a local object or GAME_DATA.tmGameResultData.
	/// ENTRY_FEE "TYPE:50" sets feeType to the text before ':' and fee to 50; without ':' neither
	/// changes.
	/// </summary>
	private void ParseTournamentData(ref TournamentEachData tmEachData_p, Dictionary<string, string> tmDatas_p)
	{
		foreach(string key in tmDatas_p.Keys)
		{
			switch(key)
			{
			case "MY_SCORE":
				tmEachData_p.myRecord = long.Parse(tmDatas_p[key]);
				break;
			case "REWARD":
				tmEachData_p.rewards = ParseTournamentEachReward(tmDatas_p[key]);
				break;
			case "CUT_LINE":
				tmEachData_p.scoreBounds = ParseTournamentEachScoreBounds(tmDatas_p[key]);
				break;
			case "MY_TM_STATUS":
				tmEachData_p.status = tmDatas_p[key];
				break;
			case "ENTRY_FEE":
				var feeInfo = tmDatas_p[key].Split(':');
				if(feeInfo.Length > 1)
				{
					tmEachData_p.feeType = feeInfo[0];
					tmEachData_p.fee = int.Parse(feeInfo[1]);
				}
				break;
			case "LEFT_SEC":
				tmEachData_p.dueDate = System.DateTime.Now.AddSeconds(double.Parse(tmDatas_p[key]));
				break;
			case "MY_TIER":
				tmEachData_p.tier = tmDatas_p[key];
				break;
			case "REMAIN_PLAY_COUNT":
				tmEachData_p.tryCount = int.Parse(tmDatas_p[key]);
				break;
			}
		}
	}
	
	/// <summary>
	/// Keeps the part after ';' of each '|' segment: "1;100|2;50" gives ["100","50"]; segments
	/// without ';' are dropped.
	/// </summary>
	private List<string> ParseTournamentEachReward(string data_p)
	{
		var reward = new List<string>();
		if(!string.IsNullOrEmpty(data_p))
		{
			var rewardArr = data_p.Split('|');
			foreach(var reward_p in rewardArr)
			{
				var rewardNum = reward_p.Split(';');
				if(rewardNum.Length > 1)
				{
					reward.Add(rewardNum[1]);
				}
			}
		}
		
		return reward;
	}
	
	/// <summary>
	/// Keeps the number after ':' from each comma pair: "A:100,B:250" gives [100,250] in string
	/// order; pairs without ':' are dropped.
	/// </summary>
	private List<long> ParseTournamentEachScoreBounds(string data_p)
	{
		var scoreBound = new List<long>();
		if(!string.IsNullOrEmpty(data_p))
		{
			var scoreBoundArr = data_p.Split(',');
			foreach(var scoreBound_p in scoreBoundArr)
			{
				var score = scoreBound_p.Split(':');
				if(score.Length > 1)
				{
					scoreBound.Add(long.Parse(score[1]));
				}						
			}
		}

		return scoreBound;
	}
	
	public void SendChangeTournamentLastOption(string tmType_p, Dictionary<string, string> tmLastOptions_p)
	{
		string reqCmd = "CHANGETOURNAMENTLASTOPTION";
		ToS_CHANGE_TOURNAMENT_OPTION data = new ToS_CHANGE_TOURNAMENT_OPTION();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.tmType = tmType_p;
		data.tmLastOptions = tmLastOptions_p;
		
		connecter.request(reqCmd, this.gameServerURL, data, SendChangeTournamentLastOptionComplete);
	}
	
	/// <summary>
	/// The reply's last options, when present, replace tmLastOption through ParseDowLastOptions.
	/// </summary>
	private void SendChangeTournamentLastOptionComplete(string cmd, object data)
	{
		ToC_CHANGE_TOURNAMENT_OPTION retData = (ToC_CHANGE_TOURNAMENT_OPTION)data;
		this.checkChangedData(cmd, retData);
		
		if(retData.tmLastOptions != null)
		{
			GAME_DATA.tmLastOption = ParseDowLastOptions(retData.tmLastOptions);			
		}
		
		serverComplete(cmd);
	}
	
	/// <summary>
	/// Reuses the tournament data packet with tmCmd set to the RESERVE name plus the entry fee; the
	/// reply refreshes the current tournament exactly like RequestTournamentData.
	/// </summary>
	public void SendRegisterTournament(string tmKey_p, string tmType_p, string feeType_p, int fee_p)
	{
		string reqCmd = "REGISTERTOURNAMENT";
		ToS_TOURNAMENT_EACH_DATAS data = new ToS_TOURNAMENT_EACH_DATAS();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.tmKey = tmKey_p;
		data.tmType = tmType_p;
		data.tmCmd = TOURNAMENT_CMD.RESERVE.ToString();
		data.goods = feeType_p;
		data.entryFee = fee_p;
		
		connecter.request(reqCmd, this.gameServerURL, data, SendRegistTournamentComplete);
	}
	
	private void SendRegistTournamentComplete(string cmd, object data)
	{
		ToC_TOURNAMENT_EACH_DATAS retData = (ToC_TOURNAMENT_EACH_DATAS)data;

		this.checkChangedData(cmd, retData);
		
		ParseCurTournamentData(retData.tmKey, retData.tmType, retData.tmDatas, retData.tmLastOptions);
		
		serverComplete(cmd);
	}
	
	/// <summary>
	/// Sends the chosen loadout and entry fee for a tournament run; the fee type goes in goods.
	/// </summary>
	public void SendPlayTournament(string tmKey_p, string tmType_p
	                               , string characterCode_p, string rideCode_p, string petId_p, string petId2_p, string petId3_p
	                               , string relayCharCode_p, string relicSocket_p, string feeType_p, int fee_p)
	{
		string reqCmd = "PLAYTOURNAMENT";
		ToS_PLAY_TOURNAMENT data = new ToS_PLAY_TOURNAMENT();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.tmKey = tmKey_p;
		data.tmType = tmType_p;
		data.characterCode = characterCode_p;
		data.rideCode = rideCode_p;
		data.petId = petId_p;
		data.petId2 = petId2_p;
		data.petId3 = petId3_p;
		data.relayCharCode = relayCharCode_p;
		data.relicSocket = relicSocket_p;
		data.goods = feeType_p;
		data.entryFee = fee_p;
		
		connecter.request(reqCmd, this.gameServerURL, data, SendPlayTournamentComplete);
	}
	
	/// <summary>
	/// Only the play options list is stored; it is not scanned for PLAYMONEYMAX here, unlike
	/// sendStartComplete.
	/// </summary>
	private void SendPlayTournamentComplete(string cmd, object data)
	{
		ToC_PLAY_TOURNAMENT retData = (ToC_PLAY_TOURNAMENT)data;
		
		this.checkChangedData(cmd, retData);
		GAME_DATA.playOptions = retData.playOptions;
		
		serverComplete(cmd);
	}
	
	public void SendFinishTournament(string tmKey_p, string tmType_p, long score_p, int distance_p, string relayCharCode_p, string playData_p)
	{
		string reqCmd = "FINISHTOURNAMENT";
		ToS_FINISH_TOURNAMENT data = new ToS_FINISH_TOURNAMENT();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.tmKey = tmKey_p;
		data.tmType = tmType_p;
		data.playDistance = distance_p;
		data.score = score_p;
		data.relayCharCode = relayCharCode_p;
		data.playData = playData_p;
		
		connecter.request(reqCmd, this.gameServerURL, data, SendFinishTournamentComplete);
	}
	
	/// <summary>
	/// Cleared first, so a reply without tmDatas leaves tmGameResultData null.
	/// </summary>
	private void SendFinishTournamentComplete(string cmd, object data)
	{
		ToC_FINISH_TOURNAMENT retData = (ToC_FINISH_TOURNAMENT)data;
		
		this.checkChangedData(cmd, retData);
		
		GAME_DATA.tmGameResultData = null;
		if(retData.tmDatas != null)
		{
			GAME_DATA.tmGameResultData = new TournamentEachData();
			ParseTournamentData(ref GAME_DATA.tmGameResultData, retData.tmDatas);			
		}
		
		serverComplete(cmd);
	}
	
	public void SendReceiveTournament(string tmKey_p)
	{
		string reqCmd = "RECEIVETOURNAMENT";
		ToS_TOURNAMENT_REWARD data = new ToS_TOURNAMENT_REWARD();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.tmKey = tmKey_p;
		
		connecter.request(reqCmd, this.gameServerURL, data, SendReceiveTournamentComplete);
	}
	
	/// <summary>
	/// The reply carries both the refreshed month data and this tournament's reward result.
	/// </summary>
	private void SendReceiveTournamentComplete(string cmd, object data)
	{
		ToC_TOURNAMENT_REWARD retData = (ToC_TOURNAMENT_REWARD)data;
		
		this.checkChangedData(cmd, retData);
		
		ParseTournamentMonthData(retData.tmMonthDatas);
		ParseTournamentEachRewardData(retData.tmRewardResult);
		
		serverComplete(cmd);
	}

	/// <summary>
	/// Builds a new result from the reply's keys; null data leaves tmEachResultData null, and only
	/// SCORE is parsed as a number.
	/// </summary>
	private void ParseTournamentEachRewardData(Dictionary<string, string> data_p)
	{
		GAME_DATA.tmEachResultData = null;
		if(data_p == null)
			return;
		
		TournamentEachResultData mtEachResult = new TournamentEachResultData();
		foreach(string key in data_p.Keys)
		{
			switch(key)
			{
			case "SCORE":
				mtEachResult.score = long.Parse(data_p[key]);
				break;
			case "TIER":
				mtEachResult.tier = data_p[key];
				break;
			case "MEDAL_COUNT":
				mtEachResult.medalCount = data_p[key];
				break;
			case "RWD_TYPE":
				mtEachResult.rewardType = data_p[key];
				break;
			case "RWD_COUNT":
				mtEachResult.rewardValue = data_p[key];
				break;
			}
		}
		
		GAME_DATA.tmEachResultData = mtEachResult;
	}

	/// <summary>
	/// Last-month reward "GOLD:10,MONEY:5" sets rewardGold 10 and rewardMoney 5; an empty reward
	/// string sets both to 0.
	/// </summary>
	private void ParseTournamentMonthRewardData(string tmLastMonthSeason_p, string tmLastMonthTier_p, string tmLastMonthMedal_p, string tmLastMonthBoundary_p, int tmLastMonthPoint_p, string tmLastMonthReward_p)
	{
		TournamentMonthResultData mtMOnthResult = new TournamentMonthResultData();
		mtMOnthResult.season = tmLastMonthSeason_p;
		mtMOnthResult.tier = tmLastMonthTier_p;
		mtMOnthResult.medals = ParseTournamentMedalData(tmLastMonthMedal_p);
		mtMOnthResult.cutDatas = ParseTournamentScoreBoundData(tmLastMonthBoundary_p);
		mtMOnthResult.tmPoint = tmLastMonthPoint_p;
		if(!string.IsNullOrEmpty(tmLastMonthReward_p))
		{
			var rewardArr = tmLastMonthReward_p.Split(',');
			foreach(var reward in rewardArr)
			{
				var rewardNum = reward.Split(':');
				if(rewardNum.Length > 1)
				{
					switch(rewardNum[0])
					{
					case "GOLD":
						mtMOnthResult.rewardGold = int.Parse(rewardNum[1]);
						break;
					case "MONEY":
						mtMOnthResult.rewardMoney = int.Parse(rewardNum[1]);
						break;
					}
				}
			}
		}
		else
		{
			mtMOnthResult.rewardMoney = 0;
			mtMOnthResult.rewardGold = 0;
		}
		
		GAME_DATA.tmMonthResultData = mtMOnthResult;
	}
	
	public void SendLineAds(string adType_p)
	{
		string reqCmd = "LINEADS";
		ToS_LINE_ADS data = new ToS_LINE_ADS();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.adType = adType_p;
		
		connecter.request(reqCmd, this.gameServerURL, data, SendLineAdsComplete);
	}
	
	/// <summary>
	/// remainAdCount goes to the counter matching adType; other ad types change nothing.
	/// </summary>
	private void SendLineAdsComplete(string cmd, object data)
	{
		ToC_LINE_ADS retData = (ToC_LINE_ADS)data;
		this.checkChangedData(cmd, retData);
		
		switch(retData.adType)
		{
		case "LUCKYPOTION":
			GAME_DATA.lineAdsLuckypotionRemain = retData.remainAdCount;
			break;
		case "TOURNAMENT":
			GAME_DATA.lineAdsTournamentRemain = retData.remainAdCount;
			break;
		}
		
		serverComplete(cmd);
	}
	
	public void kakaoUnregister()
	{
		PandoraManager.instance.kakaoUnregister();
	}
	
	/// <summary>
	/// Calls PandoraManager's unregister first, then sends REMOVEDATA with the current token.
	/// </summary>
	public void unregister()
	{
		PandoraManager.instance.kakaoUnregister();
		
		string reqCmd = "REMOVEDATA";
		ToS_REMOVEDATA data = new ToS_REMOVEDATA();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		
		connecter.request(reqCmd, this.gameServerURL, data, unregisterComplete);
	}
	
	private void unregisterComplete(string cmd, object data)
	{
		ToC_REMOVEDATA retData = (ToC_REMOVEDATA)data;
		
		this.checkChangedData(cmd, retData);
		
		serverComplete(cmd);
	}
	
	/// <summary>
	/// Notifies PandoraManager, then opens the store page.
	/// </summary>
	public void goMarket()
	{
		PandoraManager.instance.gotoReview();
		Application.OpenURL("http://hgurl.me/9bZ");
	}
	
	/// <summary>
	/// Reports the review event to the server before opening the same store page goMarket uses.
	/// </summary>
	public void goReview()
	{
		sendEvent("EVT_REVIEW", 1);
		Application.OpenURL("http://hgurl.me/9bZ");
	}
	

	
	
	/// <summary>
	/// Applies the sections shared by every ToC_PACKETBASE reply: notify popups, lucky potion, text
	/// and alert lists, event data, currencies, prices, items, owned characters, rides, pets,
	/// artifacts, special products, banners, missions, achievements and tournaments. Null sections
	/// are mostly skipped, but text data, system alerts and the reward box are overwritten even
	/// with null.
	/// </summary>
	private void checkChangedData(string cmd, object data)
	{
		ToC_PACKETBASE retData = (ToC_PACKETBASE)data;
		
		GAME_DATA.initChangedData();
		List<P_PopupData> newList = new List<P_PopupData>();
		if(retData.C_NotifyPopupList != null)
			foreach(P_PopupData popup in retData.C_NotifyPopupList)
				newList.Add(popup);
		
		// New popups go to the front as one block in their received order: an existing [x] plus
		// new [a,b] gives [a,b,x].
		GAME_DATA.notifyMsgList.InsertRange(0, newList);
		
		var userDatas = retData.C_PlayerDatas;
		var characterDatas = retData.C_CharacterDatas;
		var rideDatas = retData.C_RideDatas;
		var petDatas = retData.C_PetDatas;
		var priceDataS = retData.C_PriceDatas;
		var itemDataS = retData.C_ItemDatas;
		var artifactDataS = retData.C_Artifact;
		var specialProductDataS = retData.C_SpecialProduct;
		var bannerData = retData.C_BannerDatas;
		var vehicleSpDatas = retData.C_RideSPDatas;
		
		if(retData.C_LuckyPotion != null) GAME_DATA.luckyPotion = retData.C_LuckyPotion;
		GAME_DATA.c_TextDatas = retData.C_TextDatas;
		GAME_DATA.systemAlertList = retData.C_SystemAlertList;
		
		if(retData.C_ActionPopup != null) GAME_DATA.actionPopup = retData.C_ActionPopup;
		
		if(retData.C_EventDatas != null)
		{
			if(GAME_DATA.c_EventDatas == null)
				GAME_DATA.c_EventDatas = new Dictionary<string, Dictionary<string, string>>();
			
			// Non-null event values add or replace the stored entry; a null value leaves the
			// stored entry untouched, so this loop never removes an event.
			foreach(string key in retData.C_EventDatas.Keys)
			{
				if(!GAME_DATA.c_EventDatas.ContainsKey(key) && retData.C_EventDatas[key] != null)
					GAME_DATA.c_EventDatas.Add(key, retData.C_EventDatas[key]);
				else if(retData.C_EventDatas[key] != null)
					GAME_DATA.c_EventDatas[key] = retData.C_EventDatas[key];
				
				// The event package's REMAINTIME counts from when it arrives.
				if(key == "EVT_EVENT_PACKAGE" && retData.C_EventDatas[key] != null)
					GAME_DATA.eventPackageLeftDate = System.DateTime.Now;
			}
			
			// Every stored event, not only those in this reply, is parsed again, so due dates
			// built from LEFT_SEC values are recomputed from the current time on each call. The
			// four holiday keys share one handler, and the last one enumerated decides
			// christmasModInfo.
			foreach(string key in GAME_DATA.c_EventDatas.Keys)
			{
				if(GAME_DATA.c_EventDatas[key] != null)
				{
					switch(key)
					{
					case "EVT_MOD":
						SetEventModData(GAME_DATA.c_EventDatas["EVT_MOD"]);
						break;
						
					case "EVT_WORLD_GOLD_BONUS":
						SetGoldBonusData(GAME_DATA.c_EventDatas["EVT_WORLD_GOLD_BONUS"]);
						break;
						
					case "EVT_STAGE_GOLD_BONUS":
						SetGoldBonusData(GAME_DATA.c_EventDatas["EVT_STAGE_GOLD_BONUS"], true);
						break;
						
					case "EVT_BOSS_MOD":
						SetBossModData(GAME_DATA.c_EventDatas["EVT_BOSS_MOD"]);
						break;

					case "EVT_SOUL_MOD":
						SetSoulModData(GAME_DATA.c_EventDatas["EVT_SOUL_MOD"]);
						break;

					case "EVT_HAPPY_HOLIDAY":
					case "EVT_HAPPY_CHRISTMAS":
					case "EVT_HAPPY_ENDYEAR":
					case "EVT_HAPPY_NEWYEAR":
						SetChristmasModData(GAME_DATA.c_EventDatas[key], key);
						break;

					case "EVT_MIKU_MOD":
						SetMikuModData(GAME_DATA.c_EventDatas["EVT_MIKU_MOD"]);
                        break;

					case "EVT_MIKU_COLLECTION":
						SetMikuCollectionData(GAME_DATA.c_EventDatas["EVT_MIKU_COLLECTION"]);
						break;
					}
				}
			}
		}
		
		// Each currency value is a comma list of "KEY:VALUE" pairs handled by the setData_
		// helpers; other player keys are ignored.
		if(userDatas != null)
		{
			foreach(string theKey in userDatas.Keys)
			{
				switch(theKey)
				{
				case "LIFE":
					setData_Life(userDatas[theKey]);
				break;
				case "MONEY":
					setData_Money(userDatas[theKey]);
				break;
				case "GOLD":
					setData_Gold(userDatas[theKey]);
				break;
				case "FRIENDPOINT":
					setData_FriendPoint(userDatas[theKey]);
				break;
				case "CP":
					setData_CP(userDatas[theKey]);
				break;
				}
			}
		}
		
		// Prices must be parsed before items: itemDataParse writes ITM counts into
		// Shop.productDic[ITEM], which itemPriceParse rebuilds, so the reverse order would lose
		// those counts.
		if(priceDataS != null)
		{
			itemPriceParse(priceDataS);
		}
		
		if(itemDataS != null)
		{
			itemDataParse(itemDataS);
		}
		
		if(characterDatas != null)
		{
			characterDataParse(characterDatas);
		}
		
		if(rideDatas != null)
		{
			rideDataParse(rideDatas);
		}

		if(vehicleSpDatas != null)
		{
			vehicleSpDataParse(vehicleSpDatas);
		}
		
		if(petDatas != null)
		{
			petDataParse(petDatas);
		}
		
		if(artifactDataS != null)
		{
			artifactDataParse(artifactDataS);
		}
		
		// Special products and banners are rebuilt as a whole and stamped with the receipt time;
		// entries with null data are skipped.
		if(specialProductDataS != null)
		{
			GAME_DATA.speicalProductLeftDate = System.DateTime.Now;
			GAME_DATA.specialProductList.Clear();
			foreach(string key in specialProductDataS.Keys)
			{
				if(specialProductDataS[key] != null)
					specialProducParse(key, specialProductDataS[key]);
			}
		}
		
		if(bannerData != null)
		{
			GAME_DATA.bannerInfoList.Clear();
			GAME_DATA.bannerLeftDate = System.DateTime.Now;
			foreach(string key in bannerData.Keys)
			{
				if(bannerData[key] != null)
					bannerDataParse(key, bannerData[key]);
			}
		}
		
		// Overwritten even when the reply has no reward box, which sets it to null.
		GAME_DATA.rewardBoxData = retData.C_RewardBoxData;
		
		// Reset on every reply; setData_Life also zeroes it whenever LIFE arrives.
		GAME_DATA.lifeOfflineGab = 0;
		
		// msgCount changes only when messageCount is non-empty; a non-numeric value gives 0.
		if(!string.IsNullOrEmpty(retData.messageCount))
			int.TryParse(retData.messageCount, out GAME_DATA.msgCount);
		
		if(retData.C_MissionDatas!= null)
		{
			GAME_DATA.missionDatas = retData.C_MissionDatas;
			if(onChangeMissionDatas != null)
				onChangeMissionDatas();
		}
		
		// Achievements are merged key by key, so categories absent from the reply keep their
		// earlier data; missions and tournaments are replaced as a whole and announced to
		// listeners.
		if(retData.C_AchievementDatas != null)
		{
			foreach(string key in retData.C_AchievementDatas.Keys)
			{
				if(GAME_DATA.c_Achievement.ContainsKey(key))
					GAME_DATA.c_Achievement[key] = retData.C_AchievementDatas[key];
				else
					GAME_DATA.c_Achievement.Add(key, retData.C_AchievementDatas[key]);
			}
		}
		
		if(retData.C_TournamentDatas != null)
		{
			GAME_DATA.tournamentDatas = retData.C_TournamentDatas;
			
			if(onChangeTournamentDatas != null)
				onChangeTournamentDatas();
		}
	}

    /// <summary>
    /// COL_MIKU is a comma list of ints: "1,3" gives [1,3], and an empty value gives an empty list.
    /// A null dictionary returns without changing the stored info.
    /// </summary>
    private void SetMikuCollectionData(Dictionary<string, string> eventData_p)
    {
        if(eventData_p == null)
			return;
		
		MikuModCollectionInfo mikuMicCollectioninfo = new MikuModCollectionInfo();
		foreach(string key in eventData_p.Keys)
		{
			switch(key)
			{
			case "COL_MIKU":
				mikuMicCollectioninfo.collectionMiku = new List<int>();
				if(!string.IsNullOrEmpty(eventData_p[key]))
				{
					var miks = eventData_p[key].Split(',');
					foreach(var collection in miks)
						mikuMicCollectioninfo.collectionMiku.Add(int.Parse(collection));
				}
				break;
			case "LEFT_SEC":
				mikuMicCollectioninfo.EvtDueDate = System.DateTime.Now.AddSeconds(int.Parse(eventData_p[key]));
				break;
			case "IMG":
				mikuMicCollectioninfo.imgUrl = eventData_p[key];
				break;
			case "LAST_RWD":
				mikuMicCollectioninfo.lastReward = int.Parse(eventData_p[key]);
				break;
			}
		}
		GAME_DATA.mikuCollectionInfo = mikuMicCollectioninfo;

    }

    /// <summary>
    /// Builds a new MikuModInfo from the event keys and replaces the stored one, so keys missing
    /// from this event reset to defaults; LEFT_SEC values become absolute due dates from now.
    /// </summary>
    private void SetMikuModData(Dictionary<string, string> eventData_p)
    {
        if(eventData_p == null)
			return;
		
		MikuModInfo mikuModInfo = new lormevex.MikuModInfo();
		foreach(string key in eventData_p.Keys)
		{
			switch(key)
			{
			case "MOD_LIFE":
				mikuModInfo.life = int.Parse(eventData_p[key]);
				break;
			case "LIFE_LEFT_SEC":
				mikuModInfo.lifeDueDate = System.DateTime.Now.AddSeconds(int.Parse(eventData_p[key]));
				break;
			case "LEFT_SEC":
				mikuModInfo.EvtDueDate = System.DateTime.Now.AddSeconds(int.Parse(eventData_p[key]));
				break;
			case "COL_OBJ":
				mikuModInfo.snowflake = int.Parse(eventData_p[key]);
				break;
			case "IMG":
				mikuModInfo.imgUrl = eventData_p[key];
				break;
			case "GUIDE_IMG":
				mikuModInfo.guidImgUrl = eventData_p[key];
				break;
			}
		}
		GAME_DATA.mikuModInfo = mikuModInfo;
    }

    /// <summary>
    /// Shared by four holiday event keys; eventKey_p is stored in key to record which event
    /// produced the data.
    /// </summary>
    private void SetChristmasModData(Dictionary<string, string> eventData, string eventKey_p)
    {
        if(eventData == null)
			return;
		
		ChristmasModInfo christmasModInfo = new ChristmasModInfo();
		foreach(string key in eventData.Keys)
		{
			switch(key)
			{
			case "EVT_TYPE":
				christmasModInfo.type = eventData[key];
				break;
			case "IMG":
				christmasModInfo.imgUrl = eventData[key];
				break;
			case "COL_OBJ":
				christmasModInfo.eventShoeCount = int.Parse(eventData[key]);
				break;
			case "LEFT_SEND":
				christmasModInfo.leftSendShoe = int.Parse(eventData[key]);
				break;
			case "LEFT_SEC":
				christmasModInfo.dueDate = System.DateTime.Now.AddSeconds(int.Parse(eventData[key]));
				break;
			case "LAST_RWD":
				christmasModInfo.lastReward = int.Parse(eventData[key]);
				break;
			}
		}

        christmasModInfo.key = eventKey_p;
		GAME_DATA.christmasModInfo = christmasModInfo;
    }

    /// <summary>
    /// Same pattern as SetMikuModData, with the monster score and button fields added; numeric
    /// values use int.Parse.
    /// </summary>
    private void SetSoulModData(Dictionary<string, string> eventData)
    {
        if(eventData == null)
			return;
		
		SoulModInfo soulModInfo = new SoulModInfo();
		foreach(string key in eventData.Keys)
		{
			switch(key)
			{
			case "MOD_LIFE":
				soulModInfo.life = int.Parse(eventData[key]);
				break;
            case "MONSTER_SCORE":
                soulModInfo.monsterScore = int.Parse(eventData[key]);
                break;
			case "LIFE_LEFT_SEC":
				soulModInfo.lifeDueDate = System.DateTime.Now.AddSeconds(int.Parse(eventData[key]));
				break;
			case "LEFT_SEC":
				soulModInfo.EvtDueDate = System.DateTime.Now.AddSeconds(int.Parse(eventData[key]));
				break;
			case "IMG":
				soulModInfo.imgUrl = eventData[key];
				break;
			case "GUIDE_IMG":
				soulModInfo.guidImgUrl = eventData[key];
				break;
			case "BUTTON":
				soulModInfo.button = eventData[key];
				break;
			case "BTN_URL":
				soulModInfo.btnUrl = eventData[key];
				break;
			}
		}
		GAME_DATA.soulModInfo = soulModInfo;
    }

	/// <summary>
	/// Mission and boss strings are parsed by helpers that write through ref into the new object's
	/// fields; GUIDE_IMG "u1|u2" becomes a two-item list.
	/// </summary>
	private void SetBossModData(Dictionary<string, string> eventData)
	{
		if(eventData == null)
			return;
		
		BossModInfo bossModInfo = new BossModInfo();
		foreach(string key in eventData.Keys)
		{
			switch(key)
			{
			case "MOD_LIFE":
				bossModInfo.life = int.Parse(eventData[key]);
				break;
			case "PERSNAL_MISSION":
				SetBossMissionData(ref bossModInfo.personalMissionData, eventData[key]);
				break;
			case "SERVER_MISSION":
				SetBossMissionData(ref bossModInfo.serverMissionData, eventData[key]);
				break;
			case "BOSS_INFO":
				SetBossData(ref bossModInfo.bossData, eventData[key]);
				break;
			case "LIFE_LEFT_SEC":
				bossModInfo.lifeDueDate = System.DateTime.Now.AddSeconds(int.Parse(eventData[key]));
				break;
			case "LEFT_SEC":
				bossModInfo.EvtDueDate = System.DateTime.Now.AddSeconds(int.Parse(eventData[key]));
				break;
			case "IMG":
				bossModInfo.imgUrl = eventData[key];
				break;
			case "GUIDE_IMG":
				bossModInfo.guidImgUrlList= eventData[key].Split('|').ToList<string>();
				break;
			}
		}
		GAME_DATA.bossModInfo = bossModInfo;
	}
	
	/// <summary>
	/// Comma list of "KEY:VALUE": "BOSS_TOTAL_HP:1000,BOSS_DAMAGED_HP:250" gives 1000 and 250 as
	/// longs. Parts without ':' are skipped, and the target is replaced with a new BossData even
	/// when nothing matched.
	/// </summary>
	private void SetBossData(ref BossData bossData, string bossStr)
	{
		BossData bossData_ = new BossData();
		var bossDataArr = bossStr.Split(',');
		foreach(var bossInfo in bossDataArr)
		{
			var info = bossInfo.Split(':');
			if(info.Length < 2)
				continue;
			
			switch(info[0])
			{
			case "BOSS_ID":
				bossData_.bossId = info[1];
				break;
			case "BOSS_TOTAL_HP":
				bossData_.bossTotalHp = long.Parse(info[1]);
				break;
			case "BOSS_DAMAGED_HP":
				bossData_.bossDamagedHp = long.Parse(info[1]);
				break;
			}
		}
		bossData = bossData_;
	}
	
	/// <summary>
	/// '|'-separated "KEY=VALUE" parts: "REWARD=GOLD:5|STEP=2|PROG=3|GOAL=10|COMPLETE=N" sets
	/// reward "GOLD", count 5, step 2, progress 3, goal 10 and complete false. A REWARD value
	/// without ':' is ignored.
	/// </summary>
	private void SetBossMissionData(ref BossModMissionData bossModMissionData, string missionStr)
	{
		BossModMissionData missionData = new BossModMissionData();
		var tmpArr = missionStr.Split('|');
		foreach(var missionInfo in tmpArr)
		{
			var info = missionInfo.Split('=');
			if(info.Length < 2)
				continue;
			
			switch(info[0])
			{
			case "REWARD":
				var rewardInfo = info[1].Split(':');
				if(rewardInfo.Length < 2)
					break;
				
				missionData.reward = rewardInfo[0];
				missionData.rewardCount = int.Parse(rewardInfo[1]);
				break;
			case "STEP":
				missionData.step = int.Parse(info[1]);
				break;
			case "PROG":
				missionData.progress = int.Parse(info[1]);
				break;
			case "GOAL":
				missionData.goal = int.Parse(info[1]);
				break;
			case "COMPLETE":
				missionData.complete = info[1].Equals("Y");
				break;
			}
		}
		
		bossModMissionData = missionData;
	}

	
	/// <summary>
	/// NEXT_START_LEFT_SEC is read past; NEXT_END_LEFT_SEC gives both the raw seconds and a due
	/// date from now; IS_GOLD_BONUS_TIME counts as on when above 0. isStage picks the stage or the
	/// champion slot.
	/// </summary>
	private void SetGoldBonusData(Dictionary<string, string> goldBonusData, bool isStage = false)
	{
		if(goldBonusData == null)
			return;
		
		GoldBonusInfo goldBonusInfo = new GoldBonusInfo();
		foreach(string key in goldBonusData.Keys)
		{
			switch(key)
			{
			case "NEXT_START_LEFT_SEC":
				break;
			case "NEXT_END_LEFT_SEC":
				goldBonusInfo.leftSec = int.Parse(goldBonusData[key]);
				goldBonusInfo.dueDate = System.DateTime.Now.AddSeconds(int.Parse(goldBonusData[key]));
				break;
			case "IS_GOLD_BONUS_TIME":
				goldBonusInfo.isOn = int.Parse(goldBonusData[key]) > 0 ? true : false;
				break;
			case "BONUS_RATE":
				goldBonusInfo.bonusRate = int.Parse(goldBonusData[key]);
				break;
			}
		}

		if(isStage)
		{
			GAME_DATA.stageGoldBonusInfo = goldBonusInfo;
		}
		else
		{
			GAME_DATA.champGoldBonusInfo = goldBonusInfo;
		}
	}
	
	private void SetEventModData(Dictionary<string, string> eventData)
	{
		if(eventData == null)
			return;
		
		PongkuModInfo pongkuModInfo = new PongkuModInfo();
		foreach(string key in eventData.Keys)
		{
			switch(key)
			{
			case "IMG":
				pongkuModInfo.imgUrl = eventData[key];
				break;
			case "MOD_LIFE":
				pongkuModInfo.life = int.Parse(eventData[key]);
				break;
			case "LIFE_LEFT_SEC":
				pongkuModInfo.lifeDueDate = System.DateTime.Now.AddSeconds(int.Parse(eventData[key]));
				break;
			case "LEFT_SEC":
				pongkuModInfo.EvtDueDate = System.DateTime.Now.AddSeconds(int.Parse(eventData[key]));
				break;
			// COL_OBJ "BRONZE_OBJ:3;SILVER_OBJ:1;GOLD_OBJ:0" sets mod_stars to [3,1,0]; RCVD_RWD
			// below uses the same layout and stores true for each value above 0.
			case "COL_OBJ":
				var colObjs = eventData[key].Split(';');
				foreach(var colObj in colObjs)
				{
					var starInfo = colObj.Split(':');
					switch(starInfo[0])
					{
					case "BRONZE_OBJ":
						pongkuModInfo.mod_stars[0] = int.Parse(starInfo[1]);
						break;
					case "SILVER_OBJ":
						pongkuModInfo.mod_stars[1] = int.Parse(starInfo[1]);
						break;
					case "GOLD_OBJ":
						pongkuModInfo.mod_stars[2] = int.Parse(starInfo[1]);
						break;
					}
				}
				break;
			case "RCVD_RWD":
				var parseArr = eventData[key].Split(';');
				foreach(var parse in parseArr)
				{
					var rewardInfo = parse.Split(':');
					switch(rewardInfo[0])
					{
					case "BRONZE_OBJ":
						pongkuModInfo.mod_firstRwd[0] = int.Parse(rewardInfo[1]) > 0 ? true : false;
						break;
					case "SILVER_OBJ":
						pongkuModInfo.mod_firstRwd[1] = int.Parse(rewardInfo[1]) > 0 ? true : false;
						break;
					case "GOLD_OBJ":
						pongkuModInfo.mod_firstRwd[2] = int.Parse(rewardInfo[1]) > 0 ? true : false;
						break;
					}
				}
				break;
			}
		}
		
		GAME_DATA.pongkuModInfo = pongkuModInfo;
	}
	
	/// <summary>
	/// Parses "KEY:VALUE" pairs: "CHANGED:-1,LIFE:4,NEXTLIFETIME:300" gives changed_Life -1, life 4
	/// and lifeTime 300, and stamps lifeTimeRefreshDate with now so the countdown starts at
	/// receipt.
	/// </summary>
	private void setData_Life(string str)
	{
		string[] parseArr = str.Split(',');
		foreach(string s in parseArr)
		{
			string[] keyarr = s.Split(':');
			switch(keyarr[0])
			{
			case "CHANGED":
				GAME_DATA.changed_Life = int.Parse(keyarr[1]);
			break;
			case "LIFE":
				GAME_DATA.life = int.Parse(keyarr[1]);
				GAME_DATA.lifeOfflineGab =0;
			break;
			case "NEXTLIFETIME":
				GAME_DATA.lifeTime = int.Parse(keyarr[1]);
				GAME_DATA.lifeTimeRefreshDate = System.DateTime.Now;
			break;
			}
		}
	}
	
	/// <summary>
	/// Same layout as setData_Life: "CHANGED:50,GOLD:1200" sets changed_Gold 50 and gold 1200.
	/// </summary>
	private void setData_Gold(string str)
	{
		string[] parseArr = str.Split(',');
		foreach(string s in parseArr)
		{
			string[] keyarr = s.Split(':');
			switch(keyarr[0])
			{
			case "CHANGED":
				GAME_DATA.changed_Gold = int.Parse(keyarr[1]);
				break;
			case "GOLD":
				GAME_DATA.gold = int.Parse(keyarr[1]);
				break;
			}
		}
	}
	
	/// <summary>
	/// "CHANGED:-20,MONEY:80" sets changed_Money -20 and money 80.
	/// </summary>
	private void setData_Money(string str)
	{
		string[] parseArr = str.Split(',');
		foreach(string s in parseArr)
		{
			string[] keyarr = s.Split(':');
			switch(keyarr[0])
			{
			case "CHANGED":
				GAME_DATA.changed_Money = int.Parse(keyarr[1]);
				break;
			case "MONEY":
				GAME_DATA.money = int.Parse(keyarr[1]);
				break;
			}
		}
	}
	
	/// <summary>
	/// CHANGED is accepted but stores nothing for friend points.
	/// </summary>
	private void setData_FriendPoint(string str)
	{
		string[] parseArr = str.Split(',');
		foreach(string s in parseArr)
		{
			string[] keyarr = s.Split(':');
			switch(keyarr[0])
			{
			case "CHANGED":
				break;
			case "FRIENDPOINT":
				GAME_DATA.friendPoint = int.Parse(keyarr[1]);
				break;
			case "LEFTTODAYPOINT":
				GAME_DATA.friendLeftTodayPoint = int.Parse(keyarr[1]);
				break;
			}
		}		
	}

	/// <summary>
	/// Only the CP key is read, into worldPoint.
	/// </summary>
	private void setData_CP(string str)
	{
		string[] parseArr = str.Split(',');
		foreach(string s in parseArr)
		{
			string[] keyarr = s.Split(':');
			switch(keyarr[0])
			{
			case "CP":
				GAME_DATA.worldPoint = int.Parse(keyarr[1]);
				break;
			}
		}		
	}
	
	public void sendEvent(string eventCode, int eventData)
	{
		string reqCmd = "EVENT";
		ToS_EVENT data = new ToS_EVENT();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.eventCode = eventCode;
		data.eventValue = eventData;
		connecter.request(reqCmd, this.gameServerURL, data, sendEventComplete);
	}
	
	/// <summary>
	/// onEvent gets the event value as text, so 1 becomes "1".
	/// </summary>
	private void sendEventComplete(string cmd, object data)
	{
		ToC_EVENT retData = (ToC_EVENT)data;
		
		this.checkChangedData(cmd, retData);
		if(onEvent != null) onEvent(retData.eventCode, retData.eventValue.ToString());

		serverComplete(cmd);
	}
	
	/// <summary>
	/// isBlock true sends messageAllow "N"; the reply's value then sets isBlockMessage, so the
	/// stored state follows the server rather than the request.
	/// </summary>
	public void sendMessageBlock(bool isBlock)
	{
		string reqCmd = "MESSAGE_BLOCK";
		ToS_MESSAGE_TOGGLE data = new ToS_MESSAGE_TOGGLE();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.messageAllow = isBlock ? "N":"Y";
		connecter.request(reqCmd, this.gameServerURL, data, sendMessageBlockComplete);
		
	}
	
	private void sendMessageBlockComplete(string cmd, object data)
	{
		ToC_MESSAGE_TOGGLE retData = (ToC_MESSAGE_TOGGLE)data;
		this.checkChangedData(cmd, retData);

		GAME_DATA.localUser.isBlockMessage = retData.messageAllow.Equals("N");
		serverComplete(cmd);
	}
	
	public void sendChangeLastOptions(Dictionary<string, string> lastOptions)
	{
		string reqCmd = "CHANGELASTOPTION";
		ToS_CHANGE_OPTION data = new ToS_CHANGE_OPTION();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.lastOptions = lastOptions;
		connecter.request(reqCmd, this.gameServerURL, data, sendChangeLastOptionsComplete);
	}
	
	/// <summary>
	/// lastOptions is taken from the reply, not from the dictionary that was sent.
	/// </summary>
	private void sendChangeLastOptionsComplete(string cmd, object data)
	{
		ToC_CHANGE_OPTION retData	= (ToC_CHANGE_OPTION)data;

		this.checkChangedData(cmd, retData);
		
		GAME_DATA.lastOptions = retData.lastOptions;
		
		serverComplete(cmd);		
	}
	
	public void sendChangeDowLastOptions(string dow, Dictionary<string, string> dowlastOptions)
	{
		string reqCmd = "CHANGEDOWLASTOPTION";
		ToS_CHANGE_DOW_OPTION data = new ToS_CHANGE_DOW_OPTION();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.dowKey = dow;
		data.dowLastOptions = dowlastOptions;
		connecter.request(reqCmd, this.gameServerURL, data, sendChangeDowLastOptionsComplete);
	}
	
	private void sendChangeDowLastOptionsComplete(string cmd, object data)
	{
		ToC_CHANGE_DOW_OPTION retData = (ToC_CHANGE_DOW_OPTION)data;
		
		this.checkChangedData(cmd, retData);
		
		if(retData.dowLastOptions != null)
		{
			GAME_DATA.dowLastOption = ParseDowLastOptions(retData.dowLastOptions);
			
		}
		
		serverComplete(cmd);		
	}
	
	/// <summary>
	/// step is sent as upgradeCount and price as given.
	/// </summary>
	public void sendExpansionSlot(string slotType, string price, string step)
	{
		string reqCmd = "EXPANSIONSLOT";
		ToS_SLOT_EXPANSION data = new ToS_SLOT_EXPANSION();
		data.cmd = data.GetType().Name;
		data.userId = this.userID;
		data.lang = this.localLang;
		data.accessToken = this.accesstoken;
		data.slotType = slotType;
		data.price = price;
		data.upgradeCount = step;
		
		connecter.request(reqCmd, this.gameServerURL, data, sendExpansionSlotComplete);
	}
	
	/// <summary>
	/// The reply's counts are strings; CHAR updates character slots, PET updates pet slots, and any
	/// other type changes nothing.
	/// </summary>
	private void sendExpansionSlotComplete(string cmd, object data)
	{
		ToC_SLOT_EXPANSION retData = (ToC_SLOT_EXPANSION)data;

		this.checkChangedData(cmd, retData);
		
		switch(retData.slotType)
		{
		case "CHAR":
			GAME_DATA.curCharSlot = int.Parse(retData.invenCount);
			GAME_DATA.charSlotStep = int.Parse(retData.upgradeCount);
			break;
		case "PET":
			GAME_DATA.curPetSlot = int.Parse(retData.invenCount);
			GAME_DATA.petSlotStep = int.Parse(retData.upgradeCount);
			break;
		}
		
		serverComplete(cmd);		
	}
	
	/// <summary>
	/// Fills placeholders: {to} gets the nickname of GAME_DATA.getUser(uid), {from} the local
	/// nickname, and {score} the local week score as text, so 900 becomes "900".
	/// </summary>
	private string sendMsgParse(string msg, string uid)
	{
		//##여기서 메세지 내용에 맞춰 {to},{from} 를 replace 해준다.
		string retStr = msg.Replace("{to}", GAME_DATA.getUser(uid).nickname);
		retStr = retStr.Replace("{from}", GAME_DATA.localUser.nickname);
		retStr = retStr.Replace("{score}", GAME_DATA.localUser.weekScore.ToString());
		
		return retStr;
	}
	
	/// <summary>
	/// Creates one BannerInfo per key and appends it to the list the caller cleared. LEFT_SEC is
	/// kept as text and also turned into a due date from now with int.Parse.
	/// </summary>
	private void bannerDataParse(string bannerKey, Dictionary<string, string> bannerData)
	{
		BannerInfo bannerInfo = new BannerInfo();
		bannerInfo.key = bannerKey;
		
		foreach(string key in bannerData.Keys)
		{
			switch(key)
			{
			case "IMG":
				bannerInfo.popupImage = bannerData[key];
				break;
			case "ACTIONTYPE":
				bannerInfo.actionType = bannerData[key];
				break;
			case "ACTIONDATA":
				bannerInfo.actionData = bannerData[key];
				break;
			case "BANNER_IMAGE":
				bannerInfo.bannerImg = bannerData[key];
				break;
			case "LEFT_SEC":
				bannerInfo.leftSec = bannerData[key];
				bannerInfo.dueDate = System.DateTime.Now.AddSeconds(int.Parse(bannerData[key]));
				break;
			case "OPTIONS":
				bannerInfo.option = bannerData[key];
				break;
			}
		}
		
		GAME_DATA.bannerInfoList.Add(bannerInfo);
	}
	
	/// <summary>
	/// Builds one SpecialProductInfo per product id and appends it to the list the caller cleared;
	/// unknown keys are ignored.
	/// </summary>
	private void specialProducParse(string productId, Dictionary<string, string> data)
	{
		SpecialProductInfo info = new SpecialProductInfo();
		info.productId = productId;
		
		foreach(string key in data.Keys)
		{
			switch(key)
			{
			case "IMG":
				info.url = data[key];
				break;
			case "ACTION":
				info.action = data[key];
				break;
			case "PRICE":
				info.price = data[key];
				break;
			case "REWARD":
				info.reward = data[key];
				break;
			case "TITLE":
				info.title = data[key];
				break;
			case "LEFT_SEC":
				info.leftSec = data[key];
				break;
			case "IAPCODE":
				info.iapCode = data[key];
				break;
			case "ICON":
				// An empty icon gives NONE. An unknown name throws.
				info.icon = string.IsNullOrEmpty(data[key]) ? ICON_TYPE.NONE : (ICON_TYPE)System.Enum.Parse(typeof(ICON_TYPE), data[key]);
				break;
			case "GUIDE":
				info.guide = data[key];
				break;
			}
		}
		
		GAME_DATA.specialProductList.Add(info);
	}
	
	/// <summary>
	/// Parses each price category into Shop. Every key except BOOSTER_PACK is read with the
	/// indexer, so a price section missing any of them throws KeyNotFoundException.
	/// </summary>
	private void itemPriceParse(Dictionary<string, Dictionary<string, string> > data)
	{
		productParsing(data["ITEM"], PRODUCT_TYPE.ITEM);
		productParsing(data["LIFE"], PRODUCT_TYPE.LIFE);
		productParsing(data["MONEY"], PRODUCT_TYPE.MONEY);
		productParsing(data["GOLD"], PRODUCT_TYPE.GOLD);
		productParsing(data["CHAR"], PRODUCT_TYPE.CHAR);
		productParsing(data["PET"], PRODUCT_TYPE.PET);
		productParsing(data["RELIC_BOX"], PRODUCT_TYPE.RELIC_BOX);
		productParsing(data["RELIC_SOCKET"], PRODUCT_TYPE.RELIC_SOCKET);
		productParsing(data["RIDE"], PRODUCT_TYPE.RIDE);
		productParsing(data["RIDE_EV"], PRODUCT_TYPE.RIDE_EV);
		
        if(data.ContainsKey("BOOSTER_PACK"))
		{
			productParsing(data["BOOSTER_PACK"], PRODUCT_TYPE.BOOSTER_PACK);
		}
		
		petAbilityItemParsing(data["PET_ABILITY"]);
		charEnchantInfoParsing(data["CHAR_ENCHANT"]);
		charSellInfoParsing(data["CHAR_SELL"]);
		artifactInfoParsing(data["RELIC_LVUP"]);
		rideLevelupParsing(data["RIDE_LVUP"], data["LVUP_TYPE"]);
		slotPriceParsing(data["SLOT_EXPANSION"]);
		vehicleSkillupPriceParsing(data["RIDE_ABILITY"]);
	}
	
	/// <summary>
	/// Resets key and boost counts, then sorts item counts by prefix: RIDESTONE sets rideStone, KEY
	/// and BST entries go to their dictionaries, and ITM writes the count as the option text of an
	/// ITEM product, which must already exist in Shop.productDic or the indexer throws.
	/// </summary>
	private void itemDataParse(Dictionary<string, int> data_p)
	{
		GAME_DATA.keysCount.Clear();
		GAME_DATA.boostItemCountDic.Clear();
		
		foreach(KeyValuePair<string, int> pair in data_p)
		{
			if(pair.Key.Equals("RIDESTONE"))
			{
				GAME_DATA.rideStone = pair.Value;
			}
			else if(pair.Key.StartsWith("KEY"))
			{
				GAME_DATA.keysCount.Add(pair.Key, pair.Value);
			}
			else if(pair.Key.StartsWith("ITM"))
			{
				Shop.productDic[PRODUCT_TYPE.ITEM][pair.Key].option = pair.Value.ToString();
			}
			else if(pair.Key.StartsWith("BST"))
			{
				GAME_DATA.boostItemCountDic.Add(pair.Key, pair.Value);
			}
		}
	}
	
	/// <summary>
	/// This parser and the next four store the reply's dictionary reference as is, replacing the
	/// previous collection entirely.
	/// </summary>
	private void characterDataParse(Dictionary<string, P_Character> data)
	{
		GAME_DATA.localUser.characterData = data;
	}
	
	private void rideDataParse(Dictionary<string, P_Ride> data)
	{
		GAME_DATA.localUser.rideData = data;
	}

	private void vehicleSpDataParse(Dictionary<string, string> data)
	{
		GAME_DATA.localUser.vehicleSpData = data;
	}
	
	private void petDataParse(Dictionary<string, P_Pet> data)
	{
		GAME_DATA.localUser.petData = data;
	}
	
	private void artifactDataParse(Dictionary<string, P_Artifact> data)
	{
		GAME_DATA.localUser.artifactData = data;
	}
	
	/// <summary>
	/// Comma price lists per slot type: "100,200,300" becomes a three-string list. Keys present are
	/// replaced; keys absent from the reply keep their old lists.
	/// </summary>
	private void slotPriceParsing(Dictionary<string, string> data)
	{
		foreach(string key in data.Keys)
		{
			var priceArr = data[key].Split(',');
			if(Shop.expansionSlotPriceDic.ContainsKey(key))
			{
				Shop.expansionSlotPriceDic[key] = priceArr.ToList<string>();
			}
			else
			{
				Shop.expansionSlotPriceDic.Add(key, priceArr.ToList<string>());
			}
		}
	}

	/// <summary>
	/// Rebuilds the skill-up price list; its order follows the dictionary's enumeration order, not
	/// the key values.
	/// </summary>
	private void vehicleSkillupPriceParsing(Dictionary<string, string> data)
	{
		Shop.vehicleSkillupPrice.Clear();
		foreach(string key in data.Keys)
		{
			Shop.vehicleSkillupPrice.Add(int.Parse(data[key]));
		}
	}
	
	/// <summary>
	/// PRODUCT, STATE and PRICE each hold '/'-separated "id=value" items, and all three feed one
	/// SelectProductData per id, created on first sight. STATE "A=1/B=0" gives A.state 1 and
	/// B.state 0 with "A=1" kept as stateData; PRICE "A=X:10" gives price "X:10". Null data leaves
	/// the stored package unchanged.
	/// </summary>
	private void ParseSelectProductInfo(string spKey, Dictionary<string, string> dataDic)
	{
		if(dataDic == null)
			return;

		SelectProductPackage info = new SelectProductPackage();
		Dictionary<string, SelectProductData> selectProductDataDic = new Dictionary<string, SelectProductData>();
		info.key = spKey;
		
		foreach(string key in dataDic.Keys)
		{
			switch(key)
			{
			case "IMG":
				info.img = dataDic[key];
				break;
			case "LEFT_SEC":
				info.dueDate = System.DateTime.Now.AddSeconds(int.Parse(dataDic[key]));
				break;
			case "TITLE":
				info.title = dataDic[key];
				break;
				
			case "PRDCODE":
				info.prdCode = dataDic[key];
				break;
			case "PRODUCT":
				var productArr = dataDic[key].Split('/');
				foreach(var product in productArr)
				{
					var parseArr = product.Split('=');
					if(!selectProductDataDic.ContainsKey(parseArr[0]))
					{
						selectProductDataDic.Add(parseArr[0], new SelectProductData());
					}
					selectProductDataDic[parseArr[0]].product = product;
				}
				break;
			case "STATE":
				productArr = dataDic[key].Split('/');
				foreach(var product in productArr)
				{
					var parseArr = product.Split('=');
					if(!selectProductDataDic.ContainsKey(parseArr[0]))
					{
						selectProductDataDic.Add(parseArr[0], new SelectProductData());
					}
					selectProductDataDic[parseArr[0]].state = int.Parse(parseArr[1]);
					selectProductDataDic[parseArr[0]].stateData = product;
				}
				break;
			case "PRICE":
				productArr = dataDic[key].Split('/');
				foreach(var product in productArr)
				{
					var parseArr = product.Split('=');
					if(!selectProductDataDic.ContainsKey(parseArr[0]))
					{
						selectProductDataDic.Add(parseArr[0], new SelectProductData());
					}
					selectProductDataDic[parseArr[0]].price = parseArr[1];
					selectProductDataDic[parseArr[0]].priceData = product;
				}
				break;
			}
		}
		
		info.selectProductDataDic = selectProductDataDic;
		
		GAME_DATA.selectProductPackage = info;
	}
	
	/// <summary>
	/// Parses one product category. Each value is '|'-separated "TAG;value" parts:
	/// "PRICE;X:30|QTY;10" sets price "X:30", cost_type X (which must be a COST_TYPE name), cost 30
	/// and option "10". Products are numbered 0, 1, 2 in enumeration order, and the category in
	/// Shop.productDic is replaced as a whole.
	/// </summary>
	private void productParsing(Dictionary<string, string> datas, PRODUCT_TYPE type)
	{
		var priceDic = new Dictionary<string, ProductInfo>();
		int index = 0;
		foreach(string key in datas.Keys)
		{
			ProductInfo info = new ProductInfo();
			info.id = key;
			
			var itemArr = datas[key].Split('|');
			foreach(string i in itemArr)
			{
				var parseArr = i.Split(';');
				switch(parseArr[0])
				{
				case "PRICE":
					info.price = parseArr[1];
					var costArr = parseArr[1].Split(':');
					info.cost_type = (COST_TYPE)System.Enum.Parse(typeof(COST_TYPE), costArr[0]);
					info.cost = int.Parse(costArr[1]);
					break;
				// CASH parses the literal tag "CASH" as the cost type and keeps the cash text as
				// given.
				case "CASH":
					info.cost_type = (COST_TYPE)System.Enum.Parse(typeof(COST_TYPE), parseArr[0]);
					info.cash = parseArr[1];
					break;
				// Only the number after ':' is kept as the original price: "ORG_PRC;X:50" gives
				// 50.
				case "ORG_PRC":
					var orgInfo = parseArr[1].Split(':');
					info.org_cost = int.Parse( orgInfo[1] );
					break;
				case "QTY":
				case "LV":
				case "GOLD":
					info.option = parseArr[1];
					break;
				case "BANNER":
					info.banner = parseArr[1];
					break;
				case "DESC_IMAGE":
					info.url = parseArr[1];
					break;
					
				case "TEXT":
					info.text = parseArr[1];
					break;
					
				case "ICON":
					info.icon = string.IsNullOrEmpty(parseArr[1]) ? ICON_TYPE.NONE : (ICON_TYPE)System.Enum.Parse(typeof(ICON_TYPE), parseArr[1]);
					break;
				// CHANCE and MAX_RANK both mark the product limited; only CHANCE carries a number.
				case "CHANCE":
					info.isLimited = true;
					info.chance = int.Parse(parseArr[1]);
					break;
				case "LEFT_SEC":
					info.dueDate = System.DateTime.Now.AddSeconds(double.Parse(parseArr[1]));
					break;
				case "MAX_RANK":
					info.isLimited = true;
					break;
				}
			}
			
			info.index = index++;
			
			priceDic.Add(info.id, info);
			
			// For product types ordered before CHAR in the enum, the shop icon of the type keeps
			// the highest ICON_TYPE value seen across its products; it is never lowered here.
			if(type < PRODUCT_TYPE.CHAR)
			{
				if(Shop.shopIconDic.ContainsKey(type))
				{
					if(info.icon > Shop.shopIconDic[type])
					{
						Shop.shopIconDic[type] = info.icon;
					}
				}
				else
				{
					Shop.shopIconDic.Add(type, info.icon);
				}
			}
		}
		
		if(Shop.productDic.ContainsKey(type))
		{
			Shop.productDic[type] = priceDic;
		}
		else
		{
			Shop.productDic.Add(type, priceDic);
		}
	}
	
	/// <summary>
	/// Each value is "PRICE;TYPE:n|ORG_PRC;TYPE:m": "PRICE;MONEY:50|ORG_PRC;MONEY:80" gives money
	/// 50 and op 80. Quantity is fixed at 1 and the dictionary is rebuilt on each call.
	/// </summary>
	private void petAbilityItemParsing(Dictionary<string, string> datas)
	{
		Shop.petAbilityItemPriceDic.Clear();
		foreach(string key in datas.Keys)
		{
			var itemArr = datas[key].Split('|');
			var itemPrice = new ItemPrice();
			itemPrice.quentity = 1;
			itemPrice.id = key;
			
			foreach(string i in itemArr)
			{
				var parseArr = i.Split(';');
				switch(parseArr[0])
				{
				case "PRICE":
					var parsePriceArr = parseArr[1].Split(':');
					switch(parsePriceArr[0])
					{
					case "MONEY":
						itemPrice.money = int.Parse(parsePriceArr[1]);
						break;
					case "GOLD":
						itemPrice.gold = int.Parse(parsePriceArr[1]);
						break;
					case "CP":
						itemPrice.cp = int.Parse(parsePriceArr[1]);
						break;
					case "RIDESTONE":
						itemPrice.rideStone = int.Parse(parsePriceArr[1]);
						break;
					}
					break;
				case "ORG_PRC":
					GUIDebug.Log(parseArr[0]);
					parsePriceArr = parseArr[1].Split(':');
					GUIDebug.Log(parsePriceArr[0]);
					GUIDebug.Log(parsePriceArr[1]);
					itemPrice.op = int.Parse(parsePriceArr[1]);
					break;
				}
			}
			
			Shop.petAbilityItemPriceDic.Add(itemPrice.id, itemPrice);
		}
	}
	
	/// <summary>
	/// SALE is a flag that only "TRUE" turns on; every other key holds ';'-separated money costs,
	/// one ItemPrice per level, so "100;200;300" gives three. typeLink is copied verbatim into
	/// levelupPriceLink. Each dictionary is cleared only when its argument is non-null.
	/// </summary>
	private void rideLevelupParsing(Dictionary<string, string> datas, Dictionary<string, string> typeLink)
	{
		if(datas != null)
		{
			Shop.rideLevelupPriceDic.Clear();
			
			foreach(string key in datas.Keys)
			{
				if(key == "SALE")
				{
					Shop.isRideLevelupPriceSale = datas[key] == "TRUE";
				}
				else
				{
					var costArr = datas[key].Split(';');
					List<ItemPrice> costs;
					if(!Shop.rideLevelupPriceDic.TryGetValue(key, out costs))
					{
						costs = new List<ItemPrice>();
						Shop.rideLevelupPriceDic.Add(key, costs);
					}
					
					for(int i = 0 ; i < costArr.Length ; ++i)
					{
						ItemPrice price = new ItemPrice();
						price.quentity = 1;
						price.money = int.Parse(costArr[i]);
						costs.Add(price);
					}
				}
			}
		}
		
		if(typeLink != null)
		{
			Shop.levelupPriceLink.Clear();
			
			foreach(string key in typeLink.Keys)
			{
				string levelupType = key;
				string itemCode = typeLink[key];
				
				Shop.levelupPriceLink.Add(levelupType, itemCode);
			}
		}
	}
	
	/// <summary>
	/// SALE is the string flag; other keys map to int prices assigned by indexer after the clear.
	/// </summary>
	private void charEnchantInfoParsing(Dictionary<string, string> datas)
	{
		Shop.charEnchantPriceDic.Clear();
		
		foreach(string key in datas.Keys)
		{
			if(key == "SALE")
			{
				Shop.isCharEnchantPriceSale = datas[key] == "TRUE";
			}
			else
			{
				Shop.charEnchantPriceDic[key] = int.Parse(datas[key]);
			}
		}
	}
	
	private void charSellInfoParsing(Dictionary<string, string> datas)
	{
		Shop.charSellPriceDic.Clear();
		
		foreach(string key in datas.Keys)
		{
			Shop.charSellPriceDic[key] = int.Parse(datas[key]);
		}
	}

	/// <summary>
	/// All three price maps are cleared before the empty check, so an empty or null section leaves
	/// no artifact prices. Prices in each comma list are numbered from 1.
	/// </summary>
	private void artifactInfoParsing(Dictionary<string, string> datas)
	{
		Shop.artifactEnchantPriceDic.Clear();
		Shop.artifactEnchantByRubyPriceDic.Clear();
		Shop.artifactEnchantByRideStonePriceDic.Clear();
		
		if(datas == null || datas.Count == 0)
			return;
		
		foreach(string key in datas.Keys)
		{
			if(key == "SALE")
			{
				Shop.isArtifactEnchantPriceSale = datas[key] == "TRUE";
			}
			else
			{
				var priceDic = new Dictionary<int, int>();
				var priceRideStoneDic = new Dictionary<int, int>();

				var parseKey = key.Split(':');
				string code = parseKey[0];
				var priceArr = datas[key].Split(',');
				
				int idx = 1;
				foreach(var price in priceArr)
				{
					if(string.IsNullOrEmpty(price))
						continue;
					
					// An "RS#n" price is paid in ride stones: "100,RS#3,200" under MONEY gives
					// money {1:100, 2:0, 3:200} and ride stones {1:0, 2:3, 3:0}. Empty items are
					// skipped without using up an index.
					if(price.Contains("RS"))
					{
						priceDic[idx] = 0;
						priceRideStoneDic[idx] = int.Parse(price.Replace("RS#", string.Empty));
					}
					else
					{
						priceDic[idx] = int.Parse(price);
						priceRideStoneDic[idx] = 0;
					}
					
					idx++;
				}
				
				// Keys are "code:CURRENCY".
				if(parseKey[1].Equals("MONEY"))
				{
					Shop.artifactEnchantPriceDic[code] = priceDic;
					Shop.artifactEnchantByRideStonePriceDic[code] = priceRideStoneDic;
				}
				else if(parseKey[1].Equals("GOLD"))
				{
					// Under GOLD only the money map is kept, as ruby prices; the ride-stone map
					// built for that key is discarded.
					Shop.artifactEnchantByRubyPriceDic[code] = priceDic;
				}
			}
		}
	}
	
	/// <summary>
	/// A null dictionary leaves the options untouched.
	/// </summary>
	private void gameOptionParsing(Dictionary<string, string> dic)
	{
		if(dic == null)
			return;
		
		GAME_DATA.gameOptions.Clear();
		GAME_DATA.gameOptions = dic;
	}

	/// <summary>
	/// Called at the end of the completion handlers, after GAME_DATA has been updated, so listeners
	/// read the new state.
	/// </summary>
	private void serverComplete(string cmd)
	{
		GUIDebug.Log(cmd + " complete");
		if(onServerReqComplete != null) onServerReqComplete(cmd);
	}
	
	/// <summary>
	/// Entry point for connector errors: the level comes from ErrorMsgString for the code, and the
	/// message too when the connector sent none.
	/// </summary>
	private void ServerError(string cmd, int errCode, string _msg)
	{
		LineManager.log("Lormevex ServerError : " + cmd + " " + errCode + "  msg: " + _msg);
		
		string msg = _msg;
		
		int errlevel = ErrorMsgString.getErrStr(errCode).errlevel;
		
		if(msg == null || msg == string.Empty)
			msg = ErrorMsgString.getErrStr(errCode).msg;
			
		ServerError(cmd, msg, errCode, errlevel);
	}
	
	/// <summary>
	/// Used for local failures such as a failed friend fetch: both text and level come from the
	/// code table.
	/// </summary>
	private void ServerError(string cmd, int errCode)
	{
		string msg = ErrorMsgString.getErrStr(errCode).msg;
		int errlevel = ErrorMsgString.getErrStr(errCode).errlevel;
		
		ServerError(cmd, msg, errCode , errlevel);
	}
	
	/// <summary>
	/// For text-only errors: code -1 and level 0.
	/// </summary>
	private void ServerError(string cmd, string msg)
	{
		ServerError(cmd, msg, -1, 0);
	}
	
	/// <summary>
	/// All overloads end here; onServerReqError receives the same four values, and serverAutoErr is
	/// one of its listeners during login.
	/// </summary>
	private void ServerError(string cmd, string msg, int errCode, int errLevel)
	{
		//-----에러메세지 출력함.
		GUIDebug.LogError("#LormevexServer Err  " + "\n" + msg + "   " + errCode + " lv: " + errLevel);
		GUIDebug.LogError("#onServerReqError)" +( onServerReqError == null)  );
		if(onServerReqError != null) onServerReqError(cmd, msg, errCode ,errLevel);
	}
	
	/// <summary>
	/// The list is cleared before the null check, so a reply without messages leaves it empty; each
	/// entry keeps its key.
	/// </summary>
	private void messageParser(Dictionary<string, P_Message> dataDic)
	{
		GAME_DATA.messageList.Clear();
		
		if(dataDic == null)
			return;
		
		foreach(string key in dataDic.Keys)
		{
			GAME_DATA.messageList.Add( new MsgData(key, dataDic[key]));
		}
	}
	
	/// <summary>
	/// Marks known friends as invited; ids not in friendDic are ignored but still counted, since
	/// invitedCount becomes the array length.
	/// </summary>
	private void updateInvitedFriendList(string[] fArr)
	{
		if(fArr == null)
		{
			return;
		}
		
		foreach(var mid in fArr)
		{
			if(GAME_DATA.friendDic.ContainsKey(mid))
			{
				GAME_DATA.friendDic[mid].isInvited =  true;
			}
		}
		
		GAME_DATA.invitedCount = fArr.Length;
		
		GUIDebug.Log("GAME_DATA.invitedCount" + GAME_DATA.invitedCount);
	}
	
	/// <summary>
	/// Replaced by a new PlayResult on each call, so values from the previous run never remain;
	/// "PLAYMONEY:120" sets addedGold 120 and "USEBSTEXP:Y" sets isUsedExpBoost.
	/// </summary>
	private void setPlayerResult(string[] pData)
	{
		GAME_DATA.playResult = new PlayResult();
		if(pData != null)
		{
			foreach(string s in pData)
			{
				var sArr = s.Split(':');
				switch(sArr[0])
				{
				case "ADDRANKEXP":
					GAME_DATA.playResult.addedExp = int.Parse(sArr[1]);
					break;
					
				case "PLAYMONEY":
					GAME_DATA.playResult.addedGold = int.Parse(sArr[1]);
					break;
					
				case "BONUSMONEY":
					GAME_DATA.playResult.eventGold = int.Parse(sArr[1]);
					break;
					
				case "BSTBONUSMONEY":
					GAME_DATA.playResult.boostGold = int.Parse(sArr[1]);
					break;
					
				case "USEBSTEXP":
					GAME_DATA.playResult.isUsedExpBoost = sArr[1].Equals("Y");
					break;
					
				case "USEBSTSEXP":
					GAME_DATA.playResult.isUsedSuperExpBoost = sArr[1].Equals("Y");
					break;
					
				case "USEBSTMONEY":
					GAME_DATA.playResult.isUsedGoldBoost = sArr[1].Equals("Y");
					break;

				case "BSTBONUSMONEYRATE":
					GAME_DATA.playResult.goldBoostRate = int.Parse(sArr[1]);
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Non-null data must contain a numeric "RANK", whose level goes to both local users. Null data
	/// resets both levels to 0 but keeps the old rankPointDatas.
	/// </summary>
	private void updateRankPoint(Dictionary<string, string> rankPointDatas)
	{
		if(rankPointDatas != null)
		{
			GAME_DATA.rankPointDatas = rankPointDatas;
			int level = int.Parse(rankPointDatas["RANK"]);
			GAME_DATA.localUser.rankPointLevel = level;
			GAME_DATA.localUserWr.rankPointLevel = level;
		}
		else
		{
			GAME_DATA.localUser.rankPointLevel = 0;
			GAME_DATA.localUserWr.rankPointLevel = 0;
		}
	}
	
	/// <summary>
	/// The list is replaced before the null check, so null input empties it. leftSec 3600 gives a
	/// due date one hour from now; the receive time is stamped only when data arrived.
	/// </summary>
	private void updateMonthlyPetParsing(P_MonthlyPet[] monthlyPetInfoArr)
	{
		GAME_DATA.monthlyPetDataList = new List<MonthlyPetData>();
		
		if(monthlyPetInfoArr == null)
			return;
		
		foreach(P_MonthlyPet p_month in monthlyPetInfoArr)
		{
			MonthlyPetData data = new MonthlyPetData();
			data.pet = p_month.pet;
			data.leftSec = p_month.leftSec;
			data.dueDate = System.DateTime.Now.AddSeconds(p_month.leftSec);
			
			GAME_DATA.monthlyPetDataList.Add(data);
		}
		
		GAME_DATA.lastMonthlyPetInfoRecieveTime = System.DateTime.Now;
	}

    /// <summary>
    /// Null input marks the box closed and keeps the old slots. Otherwise slots and
    /// isMikuMysteryBox are reset and each key is handled by the first substring that matches, in
    /// the order LEFT_SEC, MIKU, PRICE_LIST, SLOT; other keys are logged and skipped.
    /// </summary>
    private void updateMysteryBoxParsing(Dictionary<string, string> mysteryBoxInfoDic)
    {
        if(mysteryBoxInfoDic == null)
        {
            GAME_DATA.isMysteryOpen = false;
            return;
        }
        GAME_DATA.isMysteryOpen = true;

        int parseIndex = 0;
		
		int slotIndex = 0;
		string key = string.Empty;
		string priceList = string.Empty;
		string slotDetail = string.Empty;
		string priceInfo = string.Empty;
		string slotInfo = string.Empty;
		string valueInfo = string.Empty;
		

        GAME_DATA.mysteryBoxPackDic.Clear();
		GAME_DATA.isMikuMysteryBox = false;

        foreach(KeyValuePair<string, string> pair in mysteryBoxInfoDic)
        {
            key = pair.Key;
            if(key.Contains("LEFT_SEC"))
            {
                GAME_DATA.mysteryBoxPackageLeftDate = System.DateTime.Now;
                int.TryParse(pair.Value, out GAME_DATA.mysteryBoxLeftSec);
            }
			else if(key.Contains("MIKU"))
			{
				GAME_DATA.isMikuMysteryBox = true;
			}
            else if(key.Contains("PRICE_LIST"))
            {
                priceList = pair.Value;
                var priceListArr = priceList.Split(',');
                // Fewer than three price entries skip the key and keep the previous price list;
                // otherwise the list is rebuilt. Each entry is ';'-separated "KEY=VALUE":
                // "PRICE=X:100;CNT=10;DC=5" gives priceType "X", price 100, count 10 and dc 5.
                if(priceListArr.Length < 3)
                {
                    GUIDebug.Log("Failed updateMysteryBoxParsing. PRICE_LIST Length < 3. valueInfo = " + priceList);
                    continue;
                }

                GAME_DATA.mysteryBoxPriceList.Clear();

                for(parseIndex = 0; parseIndex < priceListArr.Length; parseIndex++)
                {
                    SimpleMysteryButtonData simpleData = new SimpleMysteryButtonData();
                    priceInfo = priceListArr[parseIndex];
                    var priceInfoArr = priceInfo.Split(';');
					
					foreach(var priceParsedInfo in priceInfoArr)
					{
						var infos = priceParsedInfo.Split('=');
						if(infos[0] == "PRICE")
						{
							var costInfo = infos[1].Split(':');
							simpleData.priceType = costInfo[0];
							int.TryParse(costInfo[1], out simpleData.price);
						}
						if(infos[0] == "CNT")
							int.TryParse(infos[1], out simpleData.count);
						if(infos[0] == "DC")
							int.TryParse(infos[1], out simpleData.dc);
					}

                    GAME_DATA.mysteryBoxPriceList.Add(simpleData);
                }
            }
            else if(key.Contains("SLOT"))
            {
                // Slot keys are "SLOTn=TYPE:detail": "SLOT2=PET:?R#3" gives slotIndex 2 (the text
                // after the first four characters), item type PET, random, grade "R" and level 3.
                // The value holds "GRADE:g,LEFT:n,TOTAL:m".
                var slotKeyArr = key.Split('=');
                int.TryParse(slotKeyArr[0].Substring(4), out slotIndex);

                slotInfo = slotKeyArr[1];
                var slotInfoArr = slotInfo.Split(':');

                MysteryBoxInfo mysteryBoxInfo = new MysteryBoxInfo();
                mysteryBoxInfo.itemType = slotInfoArr[0];
                switch(mysteryBoxInfo.itemType)
                {
                    case "CHAR":
                        // A CHAR detail with '#' is "type#GradeLevel": "A#S3" gives itemCharType
                        // "A", grade "S" and level 3; without '#', "S3" is a random character of
                        // grade "S", level 3, and a one-letter detail leaves the level at its
                        // default.
                        if(slotInfoArr[1].Contains("#"))
                        {
                            mysteryBoxInfo.isRandom = false;
                            slotDetail = slotInfoArr[1];
                            var parsedCharInfoArr = slotDetail.Split('#');

                            mysteryBoxInfo.itemCharType = parsedCharInfoArr[0];
							mysteryBoxInfo.itemGrade = parsedCharInfoArr[1].Substring(0, 1);
							int.TryParse(parsedCharInfoArr[1].Substring(1), out mysteryBoxInfo.itemLevel);
                        }
                        else
                        {
                            mysteryBoxInfo.isRandom = true;
                            mysteryBoxInfo.itemGrade = slotInfoArr[1].Substring(0, 1);

                            if(2 <= slotInfoArr[1].Length)
                                int.TryParse(slotInfoArr[1].Substring(1), out mysteryBoxInfo.itemLevel);
                        }
                        break;
                    case "PET":
                        slotDetail = slotInfoArr[1];
                        var petInfoArr = slotDetail.Split('#');

                        // A leading '?' marks a random pet whose grade follows it; otherwise the
                        // whole first part is the pet type. A missing "#level" part sets level 0.
                        if(petInfoArr[0].Contains("?"))
                        {
                            mysteryBoxInfo.isRandom = true;
                            mysteryBoxInfo.itemGrade = petInfoArr[0].Substring(1);
                        }
                        else
                        {
                            mysteryBoxInfo.isRandom = false;
                            mysteryBoxInfo.petType = petInfoArr[0].Substring(0);
                        }

                        if(1 < petInfoArr.Length)
                        {
                            int.TryParse(petInfoArr[1], out mysteryBoxInfo.itemLevel);
                        }
                        else
                        {
                            mysteryBoxInfo.itemLevel = 0;
                        }
                        break;

					case "SKIN":
						mysteryBoxInfo.itemCharType = slotInfoArr[1];
						break;
					case "RIDESTONE":
						mysteryBoxInfo.itemGrade = slotInfoArr[1];
						break;
					case "MONEY":
						mysteryBoxInfo.itemGrade = slotInfoArr[1];
						break;
                    default:
                        break;
                }

                valueInfo = pair.Value;
                var boxGradeTypeArr = valueInfo.Split(',');

                // A value without "GRADE" or with fewer than three comma fields drops the slot, so
                // it is absent from mysteryBoxPackDic after the earlier Clear.
                if(!valueInfo.Contains("GRADE"))
                {
                    GUIDebug.Log("Failed updateMysteryBoxParsing. valueInfo not contains 'GRADE'. slotIndex = " + slotIndex + " boxType = " + mysteryBoxInfo.itemType);
                    continue;
                }

                if(boxGradeTypeArr.Length < 3)
                {
                    GUIDebug.Log("Failed updateMysteryBoxParsing. boxGradeTypeArr.Length < 3. slotIndex = " + slotIndex + " boxType = " + mysteryBoxInfo.itemType);
                    continue;
                }

                for(parseIndex = 0; parseIndex < boxGradeTypeArr.Length; parseIndex++)
                {
                    var gradeFieldArr = boxGradeTypeArr[parseIndex].Split(':');

                    switch(gradeFieldArr[0])
                    {
                        case "GRADE":
                            if(2 <= gradeFieldArr.Length)
							{
                                mysteryBoxInfo.boxGrade = gradeFieldArr[1];
							}
                            break;
                        case "LEFT":
                            if(2 <= gradeFieldArr.Length)
							{
                                int.TryParse(gradeFieldArr[1], out mysteryBoxInfo.leftcount);
							}
                            break;
                        case "TOTAL":
                            if(2 <= gradeFieldArr.Length)
							{
                                int.TryParse(gradeFieldArr[1], out mysteryBoxInfo.totalCount);
							}
                            break;
                        default:
                            break;
                    }
                }

                // Indexer assignment, so a repeated slot index keeps the last parsed entry.
                GAME_DATA.mysteryBoxPackDic[slotIndex] = mysteryBoxInfo;
            }
            else
            {
                GUIDebug.Log("updateMysteryBoxParsing Failed. Invalid key. key = " + key);
                continue;
            }
        }
    }

    private void resultMysteryBoxParsing(string resultList)
    {
        string[] boxTypeArr;
        string[] itemArr;

        // Only this open's results are kept, as the button list is rebuilt for each reply.
        GAME_DATA.boughtMysteryBoxPackDic.Clear();

        if(string.IsNullOrEmpty(resultList))
        {
            return;
        }

        boxTypeArr = resultList.Split(',');

        for(int i = 0; i < boxTypeArr.Length; ++i)
        {
            itemArr = boxTypeArr[i].Split(':');

            if(itemArr.Length < 2)
            {
                GUIDebug.Log("resultMysteryBoxParsing Failed. itemTypeArr.Length < 2. resultList = " + resultList);
                continue;
            }

            // Keys combine type and position so repeated types stay distinct: "A:x,A:y" gives
            // "A:0" mapped to x and "A:1" mapped to y; parts without ':' are skipped but still use
            // up an index.
            GAME_DATA.boughtMysteryBoxPackDic[itemArr[0]+":"+i] = itemArr[1];
        }
    }

    /// <summary>
    /// Rebuilt each time: "b1,b2" gives two buttons, and empty input leaves the list empty.
    /// </summary>
    private void buttonListMysteryBoxParsing(string buttonList)
    {
        GAME_DATA.boughtMysteryBoxPackBtnList.Clear();

        if(string.IsNullOrEmpty(buttonList))
        {
            return;
        }

        string[] btnListArr = buttonList.Split(',');
		for(int i = 0; i < btnListArr.Length ; ++i)
		{
			GAME_DATA.boughtMysteryBoxPackBtnList.Add(btnListArr[i]);
		}
    }
	
	/// <summary>
	/// Builds a fresh GameUser per friend id and adds or replaces it without removing absent
	/// friends; callers clear appFriendDic when they need a full refresh. ext entries fill
	/// distance, options, message block and stage data, and photo and nickname come from
	/// LineManager's appFriends when the id is known there.
	/// </summary>
	private void updateFriendList(Dictionary<string,P_FriendData> fData)
	{
		if(fData == null)
		{
			return;
		}
		
		foreach(string key in fData.Keys)
		{
			P_FriendData value = fData[key];
			
			GameUser user = new GameUser();
			
			user.userID = key;
			user.weekScore  = value.twscr;
			user.myLastWeekScore = value.lwscr;
			user.nextMessageDate = System.DateTime.Now;
			
			if(value.ext != null)
			{
				if(value.ext.ContainsKey("TWDST"))
				{
					user.weekDistance = int.Parse(value.ext["TWDST"]);
				}
				if(value.ext.ContainsKey("TWOPTS"))
				{
					user.weekOptions = value.ext["TWOPTS"];
				}

				// MSG "N" means the friend blocks messages; a missing MSG counts as allowed.
				if(value.ext.ContainsKey("MSG"))
				{
					user.isBlockMessage = value.ext["MSG"].Equals("N") ? true:false;
				}
				else
				{
					user.isBlockMessage = false;
				}
				
				if(value.ext.ContainsKey("LWOPTS"))
				{
					user.myLastWeekOpts = value.ext["LWOPTS"];
				}
				
				if(value.ext.ContainsKey("NMLS"))
				{
					user.nextMessage = int.Parse( value.ext["NMLS"] );
				}
				
				if(value.ext.ContainsKey("STGSCR"))
				{
					user.stageModeScore = long.Parse(value.ext["STGSCR"]);
				}
				
				if(value.ext.ContainsKey("STGOPT"))
				{
					user.stageModeOptions = value.ext["STGOPT"];
				}
			}
			user.extraData = value.ext;
			
			// An empty rank gives level 0; otherwise int.Parse applies and throws on a non-number.
			if(string.IsNullOrEmpty(value.rank))
				user.rankPointLevel = 0;
			else
				user.rankPointLevel = int.Parse(value.rank);
			
			if(LineManager.instance.appFriends.ContainsKey(user.userID))
			{
				LineUserData friend = LineManager.instance.appFriends[user.userID];
				user.image_url = friend.photo;
				user.nickname = friend.nickName;
				user.f_Nick = friend.nickName;
				user.isKakaoBlock = false;
			}
			
			if(GAME_DATA.appFriendDic.ContainsKey(user.userID))
				GAME_DATA.appFriendDic[user.userID] = user;
			else
			GAME_DATA.appFriendDic.Add(user.userID, user);
		}
		
		GAME_DATA.rankingTime = System.DateTime.Now;
	}
	
	/// <summary>
	/// Same merge rule as updateFriendList, but names and pictures come from the reply itself and
	/// the local user's own id is skipped so it never enters groupDic.
	/// </summary>
	private void updateGroupList(Dictionary<string, P_WRGroupData> groupData_p)
	{
		if(groupData_p == null)
			return;
		
		foreach(string key in groupData_p.Keys)
		{
			P_WRGroupData value = groupData_p[key];
			GameUser user = new GameUser();
			user.userID			= key;
			user.weekScore 		= value.twscr;
			user.myLastWeekScore = value.lwscr;
			
			if(value.ext != null)
			{
				if(value.ext.ContainsKey("TWOPTS"))
				{
					user.weekOptions = value.ext["TWOPTS"];
				}
				
				if(value.ext.ContainsKey("LWOPTS"))
				{
					user.myLastWeekOpts = value.ext["LWOPTS"];
				}
			}
			
			if(string.IsNullOrEmpty(value.rank))
				user.rankPointLevel = 0;
			else
				user.rankPointLevel = int.Parse(value.rank);
			
			user.nickname = value.nickname;
			user.f_Nick = value.nickname;
			user.image_url = value.picture;
			
			if(user.userID == GAME_DATA.localUser.userID)
			{}
			else if(GAME_DATA.groupDic.ContainsKey(user.userID))
				GAME_DATA.groupDic[user.userID] = user;
			else
				GAME_DATA.groupDic.Add(user.userID, user);
		}
		GAME_DATA.rankingTime = System.DateTime.Now;
	}
	
	/// <summary>
	/// Same as updateGroupList but fills groupLastWeekDic.
	/// </summary>
	private void updateGroupLastWeekList(Dictionary<string, P_WRGroupData> groupData_p)
	{
		if(groupData_p == null)
			return;
		
		foreach(string key in groupData_p.Keys)
		{
			P_WRGroupData value = groupData_p[key];
			GameUser user = new GameUser();
			user.userID			= key;
			user.weekScore 		= value.twscr;
			user.myLastWeekScore = value.lwscr;
			
			if(value.ext != null)
			{
				if(value.ext.ContainsKey("TWOPTS"))
				{
					user.weekOptions = value.ext["TWOPTS"];
				}
				
				if(value.ext.ContainsKey("LWOPTS"))
				{
					user.myLastWeekOpts = value.ext["LWOPTS"];
				}
			}
			
			if(string.IsNullOrEmpty(value.rank))
				user.rankPointLevel = 0;
			else
				user.rankPointLevel = int.Parse(value.rank);
			
			user.nickname = value.nickname;
			user.f_Nick = value.nickname;
			user.image_url = value.picture;
			
			if(user.userID == GAME_DATA.localUser.userID)
			{}
			else if(GAME_DATA.groupLastWeekDic.ContainsKey(user.userID))
				GAME_DATA.groupLastWeekDic[user.userID] = user;
			else
				GAME_DATA.groupLastWeekDic.Add(user.userID, user);
		}
		GAME_DATA.rankingTime = System.DateTime.Now;
	}
	
	public List<string> getPuchasedList()
	{
		return PandoraManager.instance.getPurchasedTransaction();
	}
	
	public void purchaseCheck(string transactionData)
	{
	}

	/// <summary>
	/// Set while an auto-login is running to block a second one; cleared by finishAutoLogin,
	/// InitLogin, or when the server address is still unknown.
	/// </summary>
	private bool isAutologining = false;

    public delegate void OnHaveNotSavedRequest();
    public OnHaveNotSavedRequest onHaveNotSavedRequest;

    /// <summary>
    /// Start subscribes SendSyncOffGamesIfOfflineMode to the connector's event of this name, which
    /// then asks these listeners; their bool result goes back to the connector.
    /// </summary>
    public delegate bool OnSendSyncOffGamesIfOfflineMode(string cmd);
	public OnSendSyncOffGamesIfOfflineMode onSendSyncOffGamesIfOfflineMode;

    /// <summary>
    /// When set, LoadScenePlayInEditor calls it instead of starting the login steps.
    /// </summary>
    public delegate void OnStartInEditor();
    public OnStartInEditor onStartInEditor;

    /// <summary>
    /// Clears the auto-login guard so AutoLogin can run again.
    /// </summary>
    public void InitLogin()
    {
        isAutologining = false;
    }

	/// <summary>
	/// Starts login without user input. Returns at once if one is already running; otherwise hooks
	/// the auto-init and error handlers and the LineManager callbacks once each, then either asks
	/// for the game server URL, clearing the guard because login cannot start yet, or calls
	/// LineManager.autoLogin.
	/// </summary>
	public void AutoLogin()
    {
		LineManager.log("AutoLogin() : isAutologining : " + isAutologining);
        if(isAutologining)
        {
            GUIDebug.Log("----Already AutoLogin.. please wait---");
            return;
        }
        GUIDebug.Log("LormevexServer==== AutoLogin");
        isAutologining = true;

        onServerReqComplete -= serverAutoInit;
        onServerReqComplete += serverAutoInit;
        onServerReqError -= serverAutoErr;
        onServerReqError += serverAutoErr;

        addCallbackListener();

		if(onServerState != null) onServerState(ServerStateMsg.LINE_LOGIN_CHECK);

        if (LineManager.instance.serverAddress == null)
        {
            this.isAutologining = false;
            LineManager.instance.getGameServerUrl();
        }
        else
            LineManager.instance.autoLogin();
    }

    /// <summary>
    /// Removing before adding keeps a single subscription of each handler, however often this is
    /// called.
    /// </summary>
    public void addCallbackListener()
    {
		LineManager.log("LormevexServer addCallbackListner");
        LineManager.instance.onLineReqComplete -= onLineComplete;
        LineManager.instance.onLineReqComplete += onLineComplete;
        LineManager.instance.onLineReqError -= onLineErr;
        LineManager.instance.onLineReqError += onLineErr;
    }

    private void removeCallbackListener()
    {
		LineManager.log("LormevexServer removeCallbackListner");
        LineManager.instance.onLineReqComplete -= onLineComplete;
        LineManager.instance.onLineReqError -= onLineErr;
    }

	/// <summary>
	/// Last LineManager step this class started; onLineComplete ignores GET_MY_INFO and
	/// OUR_SERVER_AUTH results that arrive out of that order.
	/// </summary>
	LineManager.LineRequest lastReq =  LineManager.LineRequest.LOGIN;

    /// <summary>
    /// Advances the login chain one step per LineManager result: LOGIN requests the own profile,
    /// GET_MY_INFO requests friends, OUR_SERVER_AUTH builds friendDic and loads the play scene half
    /// a second later. Purchase and mission-sticker results are forwarded to their callbacks.
    /// </summary>
    public void onLineComplete(LineManager.LineRequest req)
    {
		LineManager.log("LormevexServer onLineComplete : " + req);
		LineManager.log("onServerReqComplete : " +( onServerReqComplete == null) + "   onServerState : " +( onServerState == null));
        switch (req)
        {
            // Unloads unused assets and reports the login to onServerReqComplete with its own
            // command string before asking for the profile.
            case LineManager.LineRequest.LOGIN:
    	        Resources.UnloadUnusedAssets();
				GUIDebug.Log("# LormevexServer==== getKakaoMyInfo");
				if (onServerReqComplete != null) onServerReqComplete("kakao_login");
				if(onServerState != null) onServerState(ServerStateMsg.LINE_GET_MYINFO);
            	lastReq = LineManager.LineRequest.GET_MY_INFO;
				addCallbackListener();
				LineManager.instance.getMyInfo();

                break;
            
            case LineManager.LineRequest.GET_MY_INFO:

				if(lastReq != LineManager.LineRequest.GET_MY_INFO)
					return;
			
                GUIDebug.Log("LormevexServer==== getLineFriends");
                lastReq = LineManager.LineRequest.GET_FRIENDS_INFO;
                addCallbackListener();
                LineManager.instance.getFriends(true, 0);
                break;
			case LineManager.LineRequest.PURCHASE:
				LineManager.log("ineManager.LineRequest.PURCHASE");
				if(linePurchaseCallback != null)
					linePurchaseCallback(true);
				break;
			// Acts only after the friend request was issued; friendDic is rebuilt from the non-app
			// friends, and the play scene is loaded through Invoke half a second later.
			case LineManager.LineRequest.OUR_SERVER_AUTH:
				if(lastReq != LineManager.LineRequest.GET_FRIENDS_INFO)
					return;
				
				GAME_DATA.friendDic.Clear();
				LineManager.log("LineManager.instance.nonAppFriends.Count : " + LineManager.instance.nonAppFriends.Count);
				foreach(var kvp in LineManager.instance.nonAppFriends)
				{
					LineUserData friend = kvp.Value;
					GameUser user = new GameUser();
					user.f_Nick = friend.nickName;
					user.image_url = friend.photo;
					user.nickname = friend.nickName;
					user.userID = friend.memberNo;
					
					if(GAME_DATA.friendDic.ContainsKey(user.userID))
						GAME_DATA.friendDic[user.userID] = user;
					else
						GAME_DATA.friendDic.Add(user.userID, user);
				}
				
				//## 나의 친구정보를 받아 왔으니 이제 서버로 온터치 시킨다
				Invoke("LoadScenePlay",0.5f);
				break;
			case LineManager.LineRequest.MISSIONSTICKER_COMPLETE:
				if(onServerReqComplete != null) onServerReqComplete("line_missionsticker_complere");
				break;
        }
    }
	
	/// <summary>
	/// Raises the loading state, then either hands control to onStartInEditor or repeats the
	/// AutoLogin address check and login, without the guard or the auto handlers.
	/// </summary>
	private void LoadScenePlayInEditor()
	{
		if(onServerState != null) 
			onServerState(ServerStateMsg.GAME_SCENE_LOADING);
		
		if(onStartInEditor != null)
		{
			onStartInEditor();
		}
		else
		{
            addCallbackListener();
            if(onServerState != null) onServerState(ServerStateMsg.LINE_LOGIN_CHECK);
            if (LineManager.instance.serverAddress == null)
            {
                this.isAutologining = false;
                LineManager.instance.getGameServerUrl();
            }
            else
                LineManager.instance.autoLogin();
		}
	}


	/// <summary>
	/// Loads "scene_play" asynchronously; onLineComplete reaches it through Invoke.
	/// </summary>
	private void LoadScenePlay()
	{
		if(onServerState != null) onServerState(ServerStateMsg.GAME_SCENE_LOADING);
		Application.LoadLevelAsync("scene_play");
	}

    /// <summary>
    /// Maps LineManager failures: login, friend and HSPERROR failures end any auto-login; a login
    /// failure also reports the logout state and a "false" message, and a friend failure becomes
    /// error code 10005 through the code table.
    /// </summary>
    private void onLineErr(LineManager.LineRequest req, int errorcode, string msg)
    {
		LineManager.log("LormevexServer#onLineErr : " + req.ToString() + " : " + msg);
        switch (req)
        {
            case LineManager.LineRequest.LOGIN:
            	if (this.isAutologining)
                {
                    this.finishAutoLogin();
                }
                if(onServerState != null) onServerState(ServerStateMsg.LINE_LOGOUT);
                if (onServerReqError != null) onServerReqError("kakao_loginCekck", "false", 0, 0);
                break;
            case LineManager.LineRequest.GET_FRIENDS_INFO:
              	if (this.isAutologining)
                {
                    this.finishAutoLogin();
                }
				
                ServerError(req.ToString(), 10005);
                break;
            case LineManager.LineRequest.HSPERROR:
                if (this.isAutologining)
                {
                    this.finishAutoLogin();
                }
                if (onServerReqError != null) onServerReqError(req.ToString(), msg, errorcode, 0);
                break;
			case LineManager.LineRequest.PURCHASE:
				if(linePurchaseCallback != null)
					linePurchaseCallback(false);
				break;
			case LineManager.LineRequest.MISSIONSTICKER_COMPLETE:
				if(onServerReqError != null) onServerReqError("line_missionsticker_complere", string.Empty, 0, 0);
				break;
            default:
                if (onServerReqError != null) onServerReqError(req.ToString(), msg, errorcode, 0);
                break;
            
        }
    }

    /// <summary>
    /// Manual login: hooks the same auto-init and error handlers as AutoLogin but without the
    /// guard, counts the attempt, then calls LineManager.login.
    /// </summary>
    public void LineLogin()
    {
		LineManager.log("LineLogin()");
        if(onServerState != null) onServerState(ServerStateMsg.LINE_LOGIN);
        onServerReqComplete -= serverAutoInit;
        onServerReqComplete += serverAutoInit;

        onServerReqError -= serverAutoErr;
        onServerReqError += serverAutoErr;
        addCallbackListener();
		loginCount++;

        LineManager.instance.login();
    }

    /// <summary>
    /// Clears the guard; when no auto-login is running it does nothing.
    /// </summary>
    private void finishAutoLogin()
    {
		LineManager.log("finishAutoLogin() + isAutologining : " + isAutologining);
        if(!isAutologining)
            return;
        GUIDebug.Log("LormevexServer==== FinishAutoLogin");
        isAutologining = false;
    }

    /// <summary>
    /// Login chaining: an "AUTH" completion starts sendInit and an "INIT" completion ends
    /// auto-login. This handler stays subscribed after success, so any later AUTH completion also
    /// triggers INIT.
    /// </summary>
    private void serverAutoInit(string cmd)
    {
		LineManager.log("serverAutoInit : " + cmd);
        if (cmd == "AUTH")
        {
            this.sendInit();
        }
        else if (cmd == "INIT")
        {
            if (this.isAutologining)
            {
                this.finishAutoLogin();
            }
        }

        
    }

    /// <summary>
    /// Ends auto-login on AUTH or INIT errors, then unsubscribes both auto handlers for any error,
    /// so the next AutoLogin or LineLogin must add them again.
    /// </summary>
    private void serverAutoErr(string cmd, string msg ,int errCode ,int errLv)
    {
		LineManager.log("serverAutoErr : cmd: " + cmd + " , msg: " + msg + " , errCode: " + errCode + " , errLv: " + errLv);
        if(cmd == "AUTH")
        {
        	if (this.isAutologining)
            {
                this.finishAutoLogin();
            }
        }
        else if(cmd == "INIT")
        {
            if (this.isAutologining)
            {
                this.finishAutoLogin();
            }
        }

        this.onServerReqComplete -= serverAutoInit;
        this.onServerReqError -= serverAutoErr;
    }
    
    
    /// <summary>
    /// Life shown to the player: the stored life plus the offline gap, which checkChangedData and
    /// setData_Life reset to 0 when server data arrives.
    /// </summary>
    public int GetLifeWithOfflineGab()
    {
    	return GAME_DATA.life + GAME_DATA.lifeOfflineGab;
    }
}

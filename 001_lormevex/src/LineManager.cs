/*
 * Bridges the game to the HSP native SDK through one persistent Unity object. It creates the
 * HSPCore once and then drives login, keep-login, guest-to-account mapping, purchases, friend
 * paging, app-link messages and timeline posts, each through an HSPCallback object. Most requests
 * set isUsingHSP before going asynchronous, and results reach the game through the
 * onLineReqComplete and onLineReqError delegates, usually via doWork and onError. onError turns
 * HSP result codes into local codes and picks localized text from LineErrorMsg. Startup order
 * matters: Awake creates the singleton and core, getGameServerUrl resolves the game server address
 * (a very first login on the first try), and login and friend queries follow. Friend dictionaries
 * here and in lormevex.GAME_DATA are emptied together on startup and on every login.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using LGLANUnity;

// LINE 클래스는 라인에 의존성을 띄는 Unity 와 Native IOS, Android Code 들을 위한 브릿지 역할을 합니다
public class LineManager : MonoBehaviour
{
    /// <summary>
    /// Singleton set by the first Awake; many members read through it, and the static log helpers
    /// print nothing while it is still null.
    /// </summary>
    public static LineManager instance = null;
    public static string sceneStatus = string.Empty;
    public static int gameNo = 0;

    /// <summary>
    /// Page size passed to every QueryLineFriends call in getFriends.
    /// </summary>
    [HideInInspector]
    public const int FRIENDS_INFO_COUNT_LIMIT_AT_ONCE = 200;
    public static string gameID = "YOUR_GAME_ID";
    public static string lineAppNoticeID = "YOUR_NOTICE_APP_ID";
    public static string gameVersion = "6.2.0";

    /// <summary>
    /// Created in init and left null if creation failed; hspCoreInit tries to fetch it again on
    /// each check, so code that reads it directly needs init to have succeeded.
    /// </summary>
    static HSPCore _hspCore;
    static HSPUnityPlugin _hspPlugin;
    /// <summary>
    /// Keyed by string and emptied by clearFriendsList on startup and on each login.
    /// </summary>
    public Dictionary<string, LineUserData> appFriends = new Dictionary<string, LineUserData>();
    public Dictionary<string, LineUserData> nonAppFriends = new Dictionary<string, LineUserData>();

    /// <summary>
    /// When true, serverAddress returns PC_Debug_Address ahead of every other source.
    /// </summary>
    [HideInInspector]
    public bool usePcDebugAddressAtDevice = false;
    [HideInInspector]
    public bool offlineMode = false;
    public string PC_Debug_Address;
    /// <summary>
    /// currentLanguage reads this on every access, but onError uses lang, which init sets once, so
    /// changing this after Awake only affects currentLanguage.
    /// </summary>
    public bool setJapanese = false;
    public bool useGuestMode = false;
    public bool isAlpha = false;
    /// <summary>
    /// Silences log and logError, and is required before serverAddress stops returning
    /// alternativeServerUrl.
    /// </summary>
    public bool isReal = false;
    /// <summary>
    /// Busy flag: set true just before most asynchronous HSP requests and cleared on the error and
    /// completion paths shown here; Awake resets it.
    /// </summary>
    [HideInInspector]
    public bool isUsingHSP = false;

    // 딱 한번 호출할 녀석..
    static bool isAuth = false;

    public static bool isResetFlow = false;

    public delegate void RestartGame();
    public delegate void HideProgress();
    public delegate void ShowProgress();
    public delegate void KeepLoginCallback();

    public RestartGame restartGame;
    /// <summary>
    /// Optional progress UI hooks; keepLogin, the timeline posts and the remapping wait call them
    /// only when they are set.
    /// </summary>
    public HideProgress hideProgress;
    public ShowProgress showProgress;
    public KeepLoginCallback keepLoginCallback;

    [HideInInspector]
    public bool isGuestBeforeBackground = false;

    /// <summary>
    /// Reads instance.setJapanese rather than this object's field, so the singleton must exist.
    /// </summary>
    public SystemLanguage currentLanguage
    {
        get
        {
            if (instance.setJapanese)
            {
                return SystemLanguage.Japanese;
            }

            return Application.systemLanguage;
        }
    }

    /// <summary>
    /// Dereferences the static core handle, so it needs init or hspCoreInit to have obtained it.
    /// </summary>
    public string ticket
    {
        get
        {
            return _hspCore.GetTicket();
        }
    }

    public string debugUserId = string.Empty;


    /// <summary>
    /// Offset of the next friend page; login and getFriends(isStart: true) reset it to 0.
    /// </summary>
    [HideInInspector]
    public int getFriendStartIndex;

    #region log stuff

    #region Callback
    public delegate void LineRequestComplete(LineRequest request);
    /// <summary>
    /// Gets the LineRequest values that doWork delivers after its short delay, plus WAITFORSECOND
    /// and REMAPPING from the mapping flow.
    /// </summary>
    public LineRequestComplete onLineReqComplete;

    public delegate void LineRequestError(LineRequest request, int errorcode, string msg);
    /// <summary>
    /// Gets a local code and localized text from onError(int), or -1 and free text from
    /// onError(LineRequest, string).
    /// </summary>
    public LineRequestError onLineReqError;
    #endregion

    /// <summary>
    /// Refreshed by login when already online and by getGameServerUrl retries.
    /// </summary>
    public HSPServiceProperties properties;
    /// <summary>
    /// Keeps keepLogin from starting a second keep-login while one is pending; Awake and login
    /// clear it.
    /// </summary>
    [HideInInspector]
    public bool isDoingKeepLogin = false;

    #region HSPPayment 방어코드
    // 구매 버튼 연속 클릭 방지 시간 체크
    float _buyBtnClickTime = 0;
    /// <summary>
    /// Saved by purchase before the login step, so the product id is still available after that
    /// asynchronous login.
    /// </summary>
    [HideInInspector]
    public string buyingProductId;
    #endregion

    [HideInInspector]
    public bool isCheckedCheating = false;
    [HideInInspector]
    public bool isCheckedRooting = false;
    /// <summary>
    /// Timestamp for requestMapping's own 4-second debounce, separate from the purchase one.
    /// </summary>
    float _mappingBtnClickTime;

    public delegate void CompleteGetGameServerAddress();
    /// <summary>
    /// Fired by onCompleteVeryFirstLogin once the server address is resolved or known to be
    /// unnecessary.
    /// </summary>
    public CompleteGetGameServerAddress onCompleteGetGameServerAddress;
    /// <summary>
    /// Single-entry recipient buffers, cleared and refilled on every send.
    /// </summary>
    private System.Collections.Generic.List<long> _sendTextList =
            new System.Collections.Generic.List<long>();

    private System.Collections.Generic.List<string> _inviteList =
            new System.Collections.Generic.List<string>();

    #endregion


    /// <summary>
    /// Attempt number of the last getGameServerUrl call: 0 starts a very first login, 1 to 4 read
    /// the address, and 5 or more fail.
    /// </summary>
    [HideInInspector]
    public int serverCheckCount = 0;
    /// <summary>
    /// Set by doVeryFirstLogin and blocks keepLogin while that login is pending.
    /// </summary>
    [HideInInspector]
    public bool isDoingVeryFirstLogin = false;
    /// <summary>
    /// Arguments of the last registerLineTimeline, replayed by retryRegisterLineTimeline; the id
    /// list is stored by reference, so later changes to the caller's list show up in a retry.
    /// </summary>
    long _lastTemplateId;
    System.Collections.Generic.List<long> _lastObjids;
    System.Collections.Generic.Dictionary<string, string> _lastDynamObj;
    string _lastTitle;
    string _lastText;
    string _lastSubText;
    string _lastThumbUrl;

    #region Enum LineRequest

    /// <summary>
    /// Used both as the request given to doWork and as the value reported to onLineReqComplete, and
    /// doWork does not always pass the same value through.
    /// </summary>
    public enum LineRequest
    {
        HSPERROR = 0,
        LOGIN = 1,
        LOGOUT = 2,
        GET_MY_INFO = 3,
        GET_FRIENDS_INFO = 4,
        OUR_SERVER_AUTH = 5,
        PURCHASE = 6,
        REMAPPING = 7,
        LOGIN_CHECK = 8,
        WAITFORSECOND = 9,
        SUCCESS_POST_TIMELINE = 10,
        FAIL_POST_TIMELINE = 11,
        MISSIONSTICKER_COMPLETE = 12,
    }
    #endregion

    /// <summary>
    /// When false, getGameServerUrl skips the HSP lookup and completes at once, and a real build's
    /// serverAddress is built from LormevexServer.
    /// </summary>
    [HideInInspector]
    public bool useServerAddressFromHSP = true;
    string _serverAddress = string.Empty;
    /// <summary>
    /// Returned by serverAddress for every build where isReal is false.
    /// </summary>
    public string alternativeServerUrl = "http://203.0.113.17:10010/windrunner_line/start.php";
    /// <summary>
    /// Precedence: the PC debug address, then the non-real alternative URL, then the address from
    /// HSP (which may be null), then an address built from LormevexServer.
    /// </summary>
    public string serverAddress
    {
        // Example: with the debug flag off, isReal true and useServerAddressFromHSP true, this
        // returns what getGameServerUrl stored, which is null between its reset and a successful
        // lookup.
        get
        {
			// Only this check goes through the singleton; the later checks read this object's
			// fields.
			if (instance.usePcDebugAddressAtDevice){
				return PC_Debug_Address;
			}

            // 개발서버
            if (!isReal)
            {
                return alternativeServerUrl;
            }

            // HSP 에서 불러오는 서버
            if (useServerAddressFromHSP)
            {
                // 가져온 GameServerAddress
                return _serverAddress;
            }

            // IP 하드코딩
            return LormevexServer.instance.serverDomain + "/" + LormevexServer.instance.gameCode + "/start.php";
        }
        // Each assignment, null included, is pushed through to LormevexServer.gameServerURL as well.
        set
        {
            _serverAddress = value;
            LormevexServer.instance.gameServerURL = _serverAddress;
        }
    }

    /// <summary>
    /// getFriends treats a memberNo of "-1" like a guest, and both showBoard variants need a
    /// non-empty memberNo.
    /// </summary>
    public LineUserData myInfo = new LineUserData();

    /// <summary>
    /// Fixed by init from the system language or setJapanese; it picks onError's message table.
    /// </summary>
    SystemLanguage lang = SystemLanguage.Japanese;
    string _debugOfficeUrl = "http://office.studio.example/windrunner_line/dev_start.php";
    string _debugDevUrl = "http://203.0.113.12:10010/windrunner_line/dev_start.php";
    string _devUrl = "http://203.0.113.12:10010/windrunner_line/start.php";
    string _alphaUrl = "203.0.113.12:10010/windrunner_line/start.php";

    /// <summary>
    /// Joins the arguments with commas in the shared builder; for example, log("a", 3) prints "#
    /// LineManager Log: a,3".
    /// </summary>
    public static void log(params object[] data)
    {
        if (instance == null || instance.isReal == true) return;
        // Empties the shared builder so text from the previous call does not carry over.
        logText.Remove(0, logText.Length);
        int count = data.Length;
        for (int i = 0; i < count; i++)
        {
            // A comma follows every item but the last, so three items get two commas.
            logText.Append(data[i].ToString() + ((i + 1) < count ? "," : string.Empty));
        }

        Debug.Log("# LineManager Log: " + logText.ToString());
    }

    /// <summary>
    /// Same formatting as log, sent to Debug.LogError, and also silent in real builds.
    /// </summary>
    public static void logError(params object[] data)
    {
        if (instance == null || instance.isReal == true) return;
        logText.Remove(0, logText.Length);
        int count = data.Length;
        for (int i = 0; i < count; i++)
        {
            logText.Append(data[i].ToString() + ((i + 1) < count ? "," : string.Empty));
        }

        Debug.LogError("# LineManager Log: " + logText.ToString());
    }

    public string debugOfficeUrl
    {
        get { return _debugOfficeUrl; }
    }

    public string debugDevUrl
    {
        get { return _debugDevUrl; }
    }

    public string devUrl
    {
        get { return _devUrl; }

    }

    public string alphaUrl
    {
        get { return _alphaUrl; }

    }

    /// <summary>
    /// Shared by log and logError; each call clears it before writing.
    /// </summary>
    static StringBuilder logText = new StringBuilder();

    void Awake()
    {
        logError("LineManager AWAKE!");
        // Called before the duplicate check, so the first instance survives scene loads and later
        // copies are destroyed right after.
        DontDestroyOnLoad(this.gameObject);
        if (instance == null)
        {
            instance = this;
            init();
        }
        else
        {
            DestroyImmediate(this.gameObject);
        }
        // This runs for the surviving singleton too, so loading a scene that holds another
        // LineManager clears the existing instance's pending-login and busy flags.
        instance.isDoingKeepLogin = false;
        instance.isDoingVeryFirstLogin = false;
        instance.isUsingHSP = false;
    }

    /// <summary>
    /// Converts the name from UTF-16 to UTF-32 and back, then removes NUL characters and trims; for
    /// example, " Ann\0 " becomes "Ann", and null becomes "".
    /// </summary>
    public static string ConvertLineName(string tmpName)
    {

        if (tmpName == null)
        {
            tmpName = string.Empty;
        }
        byte[] bytes = Encoding.Unicode.GetBytes(tmpName);
        byte[] utf32Bytes = Encoding.Convert(Encoding.Unicode, Encoding.UTF32, bytes);
        string unicodeString = Encoding.UTF32.GetString(utf32Bytes);
        tmpName = unicodeString.Replace("\0", string.Empty);
        tmpName = tmpName.Trim();
        return tmpName;
    }

    void init()
    {
        instance = this;
        lang = Application.systemLanguage;
        if (setJapanese) lang = SystemLanguage.Japanese;
        _hspPlugin = HSPUnityPlugin.instance;

        // Tries creation only while isAuth is false, so once it has succeeded, later runs reuse
        // the existing core.
        if (!isAuth)
            isAuth = HSPCore.CreateInstance(gameNo, gameID, gameVersion);
        clearFriendsList();
        if (isAuth)
        {
            _hspCore = HSPCore.GetInstance();
            log(" HSPCore 생성 성공!");
        }
        else
        {
            _hspCore = null;
            log(" HSPCore 생성에 실패");
        }
        
        // The notice controller is initialized whether or not the core was created.
        LGLANUnityController.Instance.initialize();
    }

    public void clearFriendsList()
    {
        appFriends.Clear();
        nonAppFriends.Clear();
        // The game-wide dictionaries are emptied too, so every friend list is cleared at once.
        lormevex.GAME_DATA.appFriendDic.Clear();
        lormevex.GAME_DATA.friendDic.Clear();
        lormevex.GAME_DATA.groupDic.Clear();
        log("====== clearFriendsList =====");
    }

    /// <summary>
    /// Maps HSP result codes to the local codes LineErrorMsg is keyed by; several raw codes share
    /// one result (4097, -1004 and 9998 all give 1000001), and any code not listed gives 1000025.
    /// </summary>
    public int hspCodeToPandoraErrorCode(int errorCode)
    {
        switch (errorCode)
        {
            ////CONNECTION_FAIL
            case 0x00001001: // 4097
            case -1004:
            case 0x270E: // 9998
                log("HSPResult.HSPResultCode.HSP_RESULT_CODE_CONNECTION_FAIL");
                return 1000001;
            case 0x00001002: // 4098
                ////TIMEOUT
                log("HSPResult.HSPResultCode.HSP_RESULT_CODE_TIMEOUT");
                return 1000002;
            case 0x0000100C: // 4108
                //// REMAPPING NEEDED
                log("HSPResult.HSPResultCode.HSP_RESULT_CODE_NETWORK_RESTORING");
                return 1000003;
            case 0x00001003:
                ////CANCELED
                return 1000004;
            case 0x00001004:
                ////NO_SUCH_FRIEND
                return 1000005;
            case 0x00001005:
                ////INTERNAL_ERROR
                return 1000006;
            case 0x00001007:
                ////ALREADY_CALLING
                return 1000007;
            case 0x0000F000:
                ////HTTP_OPERATION_FAIL
                return 1000008;
            case -2130661376:
                // HSPPluginManager.PURCHASE_ERROR_INVALID_RECEIPT
                return 1000010;
            case -2130661375:// HSPPluginManager.PURCHASE_ERROR_CANCELED
                return 1000011;
            case -2130657280:// HSPPluginManager.PURCHASE_ERROR_SYSTEM_ERROR
                return 1000012;
            case -2130657279:// HSPPluginManager.PURCHASE_AUTH_REQUIRED
                return 1000013;
            case -2130653184:// HSPPluginManager.PURCHASE_LOGIN_FAIL
                return 1000014;
            case 0x00002001:
                return 1000015;
            case 0x00002002:
                return 1000016;
            case 0x00002003:
                return 1000017;
            case 0x00002004:
                return 1000018;
            case 0x00002005:
                return 1000019;
            case 0x00002006:
                return 1000020;
            case 0x00002008: // 구 HSPResult.HSPResultCode.HSP_RESULT_CODE_CONTENTS_ALLOWANCE_ERROR
                return 1000023;
            case 0x00002009://HSP_RESULT_CODE_CONTENTS_AGE_RESTRICT
                return 1000021;
            case 0x0000200A:// HSP_RESULT_CODE_PAYMENT_LIMIT_EXCEEDED
                return 1000040;
            case 0x0000200B://HSP_RESULT_CODE_USE_LIMIT_EXCEEDED
                return 1000041;
            case 0x00004005:// HSP_RESULT_CODE_CHANGE_MARKET_OBSERVED_ERROR
                return 1000042;
            case 0x00002007:// HSP_RESULT_CODE_PAYMENT_PENDING
                return 1000022;
            case 0x0000100B: // 4107
                return 1000039;
            default:
                break;
        }
        return 1000025;
    }

    /// <summary>
    /// Every code passed here is reported through onError, and the busy flag is cleared first.
    /// </summary>
    public void onLoginResult(int resultCode)
    {
        log("# onLoginResult (LM line 190): " + resultCode);

        isUsingHSP = false;
        onError(hspCodeToPandoraErrorCode(resultCode), LineRequest.HSPERROR);
    }

    /// <summary>
    /// On resume, tries keepLogin; on pause, saves the guest state and suspends the core only when
    /// it is online. If the core is missing, hspCoreInit reports error 1000006 on each pause and
    /// resume.
    /// </summary>
    void OnApplicationPause(bool isPaused)
    {
        if (hspCoreInit == true)
        {
            if (isPaused == false)
            {
                keepLogin();
            }
            else
            {
                
                isGuestBeforeBackground = isGuest();
                if (_hspCore.GetState() == HSPCore.HSPState.HSP_STATE_ONLINE)
                {
                    _hspCore.Suspend(new HSPCallback.HSPSuspend());
                }
            }
        }
    }

    /// <summary>
    /// Resets the login flags, friend lists and paging. If the core is already online it skips the
    /// HSP login and reports through doWork; otherwise it starts a login that finishes in HSPLogin.
    /// </summary>
    public void login()
    {
        isDoingKeepLogin = false;
        isDoingVeryFirstLogin = false;
        clearFriendsList();
        getFriendStartIndex = 0;
        if (hspCoreInit == true)
        {
            log("HSP STATE : ", _hspCore.GetState());

            if (_hspCore.GetState() == HSPCore.HSPState.HSP_STATE_ONLINE)
            {
                try
                {
                    // A failure here is ignored, and properties keeps its previous value.
                    instance.properties = HSPCore.GetInstance().GetServiceProperties();
                }
                catch (Exception)
                {

                }
                // doWork turns GET_MY_INFO into a LOGIN report about 0.1 s later.
                instance.doWork(LineManager.LineRequest.GET_MY_INFO);
            }
            else
            {
                isUsingHSP = true;
                _hspCore.Login(true, new HSPCallback.HSPLogin());
            }
        }
    }

    public void autoLogin()
    {
        login();
    }

    public void keepLogin(bool allowTitleScene = false)
    {
        // Runs only when the core is not offline and no first or keep login is pending; it uses
        // _hspCore directly, so the core must exist.
        if ((_hspCore.GetState() != HSPCore.HSPState.HSP_STATE_OFFLINE)
            && !isDoingVeryFirstLogin
            && !isDoingKeepLogin)
        {
            if (showProgress != null)
            {
                showProgress();
            }
            isDoingKeepLogin = true;
            isUsingHSP = true;
            _hspCore.Login(true, new HSPCallback.HSPKeepLogin());
        }
    }
    /// <summary>
    /// A null product only clears the busy flag. With login true, the press is debounced: a press
    /// at 10.0 s followed by one at 12.5 s ignores the second (2.5 &lt; 4), and a press at 14.1 s
    /// goes through.
    /// </summary>
    public void purchase(string productId, bool login = true)
    {
        if (productId == null)
        {
            isUsingHSP = false;
            return;
        }

        log("purchase => " + login);
        if (login)
        {
            if (Time.realtimeSinceStartup - _buyBtnClickTime < 4f)
            {
                return;
            }
            _buyBtnClickTime = Time.realtimeSinceStartup;


            buyingProductId = productId;
            isUsingHSP = true;
            _hspCore.Login(true, new HSPCallback.HSPPurchaseLogin());
        }
        else
        {
            // The direct purchase path has no debounce.
            isUsingHSP = true;

            HSPPayment.Purchase(productId, new HSPCallback.HSPPurchase());
        }
    }

    /// <summary>
    /// Reports 1000039, the same local code that HSP code 0x100B maps to.
    /// </summary>
    public void onDeviceErrorCheck(bool hasError)
    {
        if (hasError)
        {
            log("비인가 어플이 발견이 되어, 게임을 종료합니다. 운영자에게 문의해 주세요.");
            onError(1000039, LineRequest.HSPERROR);
        }
    }

    /// <summary>
    /// Looks up the message in the Japanese table when lang is Japanese and in the English table
    /// otherwise; a missing key still reports the code, with an empty message.
    /// </summary>
    public void onError(int errorCode, LineRequest lr = LineRequest.HSPERROR)
    {
        log("LineManager#onError : " + errorCode);
        isUsingHSP = false;
        string msg = string.Empty;
        switch (lang)
        {
            case SystemLanguage.Japanese:
                if (LineErrorMsg.me.jpn.ContainsKey(errorCode))
                {
                    log("LineErrorMsg.me.jpn.ContainsKey(errorCode) 있음");
                    msg = LineErrorMsg.me.jpn[errorCode];
                }
                else
                {
                    log("LineErrorMsg.me.jpn.ContainsKey(errorCode) 없음");
                }
                break;
            default:
                if (LineErrorMsg.me.eng.ContainsKey(errorCode))
                {
                    log("LineErrorMsg.me.eng.ContainsKey(errorCode) 있음!! ");
                    msg = LineErrorMsg.me.eng[errorCode];
                }
                else
                {
                    log("LineErrorMsg.me.eng.ContainsKey(errorCode) 없음");
                }
                break;
        }
        if (onLineReqError != null)
        {
            onLineReqError(lr, errorCode, msg);
        }
        else
        {
            log("onError : onLineReqError가 없어!!! " + msg);
        }
    }

    /// <summary>
    /// Reports code -1 with the given text, leaves isUsingHSP unchanged, and does nothing when no
    /// error listener is set.
    /// </summary>
    public void onError(LineRequest lr, string msg = "")
    {
        if (onLineReqError != null)
        {
            onLineReqError(lr, -1, msg);
        }
    }

    /// <summary>
    /// Lazily fetches the plugin and core again; when either is still missing, it reports 1000006
    /// through onError, so each caller that checks it also raises that error.
    /// </summary>
    bool hspCoreInit
    {
        get
        {
            if (_hspPlugin == null)
            {
                _hspPlugin = HSPUnityPlugin.instance;
            }

            if (_hspCore == null)
            {
                _hspCore = HSPCore.GetInstance();
            }

            if (_hspPlugin != null && _hspCore != null)
            {
                return true;
            }
            log("hspCoreInit ERROR!!!");
            onError(1000006, LineRequest.HSPERROR);
            return false;
        }
    }

    /// <summary>
    /// Only starts the check; the result goes to the HSPCheckCheating callback, with no core check
    /// or busy flag.
    /// </summary>
    public void checkCheating()
    {
        HSPUtil.CheckCheating(new HSPCallback.HSPCheckCheating());
    }

    public void checkRooting()
    {
        HSPUtil.CheckCrackedDevice(new HSPCallback.HSPCheckRooting());
    }

    /// <summary>
    /// Needs a category and a memberNo, and re-initializes the notice controller with "REAL" before
    /// every display.
    /// </summary>
    public void showBoard(string category_p)
    {
        if (!string.IsNullOrEmpty(category_p) && myInfo != null && !string.IsNullOrEmpty(myInfo.memberNo))
        {
            LGLANUnityController.Instance.init(lineAppNoticeID, myInfo.memberNo, "REAL");
            LGLANUnityController.Instance.showBoard(category_p);
        }
    }

    /// <summary>
    /// Same checks as showBoard, and the board category passed is always "terms".
    /// </summary>
    public void showBoardWothTermsId(string termsId_p, string title_p)
    {
        if (!string.IsNullOrEmpty(termsId_p) && !string.IsNullOrEmpty(title_p) && myInfo != null && !string.IsNullOrEmpty(myInfo.memberNo))
        {
            LGLANUnityController.Instance.init(lineAppNoticeID, myInfo.memberNo, "REAL");
            LGLANUnityController.Instance.showBoardWithTermsId("terms", termsId_p, title_p);
        }
    }

    /// <summary>
    /// The timestamp is stored before the core check, so a failed attempt still blocks retries for
    /// 4 seconds.
    /// </summary>
    public void requestMapping()
    {
        if (Time.realtimeSinceStartup - _mappingBtnClickTime < 4f)
        {
            return;
        }
        _mappingBtnClickTime = Time.realtimeSinceStartup;
        if (hspCoreInit == true)
        {
            //게스트 -> 라인으로 회원가입
            //Guest To Authorized User
            isUsingHSP = true;
            HSPCore.GetInstance().RequestMappingToAccount(new HSPCallback.HSPRequestMappingToAccount());
        }
    }

    /// <summary>
    /// Clears the busy flag before notifying, so the listener may start a new request.
    /// </summary>
    void onCompleteVeryFirstLogin()
    {
        isUsingHSP = false;
        if (onCompleteGetGameServerAddress != null)
        {
            onCompleteGetGameServerAddress();
        }
    }

    /// <summary>
    /// With useServerAddressFromHSP false, it completes at once. Otherwise it clears the address
    /// and, based on checkCount, starts a very first login, reads the address, or fails; the count
    /// is kept in serverCheckCount so a later call can pass the next attempt number.
    /// </summary>
    public void getGameServerUrl(int checkCount = 0)
    {

        isUsingHSP = false;
        logError("useServerAddressFromHSP : " + useServerAddressFromHSP + " serverCheckCount: " + serverCheckCount + "  isCheckedCheating: " + isCheckedCheating + "  isCheckedRooting: " + isCheckedRooting);

        if (useServerAddressFromHSP == false)
        {
            log("hsp 서버 주소 사용 안함! ");
            onCompleteVeryFirstLogin();
            return;
        }

        // Also clears LormevexServer.gameServerURL through the setter, so the address stays null until
        // a new one is stored.
        serverAddress = null;

        if (hspCoreInit == true)
        {
            serverCheckCount = checkCount;
            // Example: checkCount 5 gives error 1001000, while 1 through 4 still try.
            if (serverCheckCount > 4)
            {
                isUsingHSP = false;
                onError(1001000, LineRequest.HSPERROR);
                return;
            }

            if (serverCheckCount == 0)
            {
                isUsingHSP = true;
                doVeryFirstLogin();
            }
            else
            {
                properties = HSPCore.GetInstance().GetServiceProperties();

                string tmpServerAddress = null;
                log("_hspCore.GetState(): " + _hspCore.GetState());

                // When online, the address is read synchronously; otherwise LoadServiceProperties
                // loads it and HSPLoadGameServerAddress continues.
                if (_hspCore.GetState() == HSPCore.HSPState.HSP_STATE_ONLINE)
                {
                    try
                    {
                        tmpServerAddress = HSPCore.GetInstance().GetServiceProperties().GetServerAddress(HSPServiceProperties.HSPServerName.HSP_SERVERNAME_GAMESVR);
                    }
                    catch (Exception e)
                    {
                        log(e.Message);
                    }

                    // A null or whitespace-only address reports 1000038 and leaves serverAddress
                    // null.
                    if (tmpServerAddress == null || tmpServerAddress.Trim().Length == 0)
                    {
                        isUsingHSP = false;
                        instance.serverAddress = null;
                        instance.onError(1000038, LineRequest.HSPERROR);
                    }
                    else
                    {
                        serverAddress = tmpServerAddress;
                        log("가져온 gameServer : " + tmpServerAddress);
                        onCompleteVeryFirstLogin();
                    }
                }
                else
                {
                    isUsingHSP = true;
                    log("getGameServerUrl : online 상태가 아니기에 따로 호출 : _hspCore.GetServiceProperties().LoadServiceProperties(new HSPCallback.HSPLoadGameServerAddress())");
                    _hspCore.GetServiceProperties().LoadServiceProperties(new HSPCallback.HSPLoadGameServerAddress());
                }
            }
        }
    }

    /// <summary>
    /// The flag set here makes keepLogin skip while this login is pending.
    /// </summary>
    public void doVeryFirstLogin()
    {
        isDoingVeryFirstLogin = true;
        isUsingHSP = true;
        HSPCore.GetInstance().Login(true, new HSPCallback.HSPVeryFirstLogin());
    }

    /// <summary>
    /// userId goes through Convert.ToInt64, so a non-numeric id throws FormatException before any
    /// request, and null becomes 0. The fallback text is msg, a newline, then url. Guests are sent
    /// to requestMapping instead.
    /// </summary>
    public void sendTextMessage(string userId, string msg, string url, string state = "")
    {
        if (hspCoreInit == true)
        {
            if (isGuest() == false)
            {

                _sendTextList.Clear();
                _sendTextList.Add(System.Convert.ToInt64(userId));
                string altText = msg + "\n" + url;
                Debug.Log("alttext : " + msg + "\n" + url);

                isUsingHSP = true;
                HSPLine.SendAppLinkMessageWithMemberNo(_sendTextList, msg, string.Empty, string.Empty, altText, string.Empty, string.Empty, string.Empty, new HSPCallback.HSPSendAppLink());
            }
            else
            {
                //라인 인증이 필요
                log("라인 인증이 필요");
                requestMapping();
            }

        }
    }

    public void registerLineTimeline(
            long templateId
            , List<long> objIds
            , string dynamValue
            , string title
            , string text
            , string subText
            , string thumbUrl
        )
    {
        if (showProgress != null)
        {
            showProgress();
        }
        System.Collections.Generic.Dictionary<string, string> dynamObj =
            new System.Collections.Generic.Dictionary<string, string>();
        // A non-null dynamValue becomes the single entry "object"; null sends an empty dictionary.
        if (dynamValue != null)  // dynamic_object_template을 사용함
        {
            dynamObj.Add("object", dynamValue);
        }

        isUsingHSP = true;
        _lastTemplateId = templateId;
        _lastObjids = objIds;
        _lastDynamObj = dynamObj;
        _lastTitle = title;
        _lastSubText = subText;
        _lastText = text;
        _lastThumbUrl = thumbUrl;
        HSPLine.RegisterLineTimelineActivity(
                templateId, objIds, dynamObj, title, text, subText
                , string.Empty, string.Empty
                , string.Empty, string.Empty, thumbUrl, 0, 0
                , new HSPCallback.HSPRegisterLineTimeLineActivity());
    }

    /// <summary>
    /// Replays the saved arguments; called before any registerLineTimeline, it sends template id 0
    /// and null values.
    /// </summary>
    public void retryRegisterLineTimeline()
    {
        if (showProgress != null)
        {
            showProgress();
        }

        isUsingHSP = true;

        HSPLine.RegisterLineTimelineActivity(
                _lastTemplateId, _lastObjids, _lastDynamObj, _lastTitle, _lastText, _lastSubText
                , string.Empty, string.Empty
                , string.Empty, string.Empty, _lastThumbUrl, 0, 0
                , new HSPCallback.HSPRegisterLineTimeLineActivity());
    }

    /// <summary>
    /// Same flow as sendTextMessage, but recipients are mid strings, so no numeric conversion is
    /// done.
    /// </summary>
    public void inviteFriend(string userMID, string msg, string url)
    {
        if (hspCoreInit == true)
        {
            if (isGuest() == false)
            {

                _inviteList.Clear();
                _inviteList.Add(userMID);
                string altText = msg + "\n" + url;
                Debug.Log("alttext : " + msg + "\n" + url);
                isUsingHSP = true;
                HSPLine.SendAppLinkMessageWithMid(_inviteList, msg, string.Empty, string.Empty, altText, string.Empty, string.Empty, string.Empty, new HSPCallback.HSPSendAppLink());
            }
            else
            {
                //라인 인증이 필요
                log("라인 인증이 필요");
                requestMapping();
            }
        }
    }

    /// <summary>
    /// Waits 0.5 s, then calls getFriends again with the next try count.
    /// </summary>
    IEnumerator retryGetFriends(int tryCount)
    {
        yield return new WaitForSeconds(0.5f);
        getFriends(true, tryCount + 1);
    }

    /// <summary>
    /// Guests and members numbered "-1" are retried rather than queried; otherwise one page of up
    /// to 200 friends is requested from getFriendStartIndex.
    /// </summary>
    public void getFriends(bool isStart = false, int tryCount = 0)
    {
        log("myInfo.memberNo : " + myInfo.memberNo + "  , my no: " + myInfo.memberNo + " HSPLine.IsAccountAuthorized() : " + HSPLine.IsAccountAuthorized());
        isGuestBeforeBackground = isGuest();
        if (isGuest() || myInfo.memberNo == "-1")
        {
            log("tryCount: " + tryCount);
            // Trace: tries 0 to 3 schedule another attempt, and the fifth call (tryCount 4) gives
            // up after about 2 s and reports OUR_SERVER_AUTH.
            if (tryCount > 3)
            {
                instance.doWork(LineRequest.OUR_SERVER_AUTH);
            }
            else
            {
                StartCoroutine(retryGetFriends(tryCount));
            }
        }
        else
        {
            log(" getFriends : isStart : " + isStart + "  , startIndex: " + getFriendStartIndex);
            if (isStart)
            {
                getFriendStartIndex = 0;
            }
            isUsingHSP = true;

            HSPLine.QueryLineFriends(getFriendStartIndex,
                        FRIENDS_INFO_COUNT_LIMIT_AT_ONCE, new HSPCallback.HSPGetLineFriends());
        }
    }

    /// <summary>
    /// Guest means the account is not authorized; each call logs the result.
    /// </summary>
    public bool isGuest()
    {
        bool isUserGuest = !HSPLine.IsAccountAuthorized();
        log("IS GUEST : " + isUserGuest);
        return isUserGuest;
    }

    public void getMyInfo()
    {
        log(" 프로필 가져와라!");
        isUsingHSP = true;
        HSPMyProfile.LoadMyProfile(new HSPCallback.HSPLoadMyProfile());

    }

    /// <summary>
    /// Returns -1 when no core exists.
    /// </summary>
    public long currentMemberNo()
    {
        if (HSPCore.GetInstance() != null)
        {
            return HSPCore.GetInstance().GetMemberNo();
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// Reports WAITFORSECOND at once, then REMAPPING after a 3-second wait with progress shown.
    /// </summary>
    public void onCompleteRequestMapping()
    {
        instance.isUsingHSP = false;
        if (instance.onLineReqComplete != null)
        {
            instance.onLineReqComplete(LineRequest.WAITFORSECOND);
        }
        StartCoroutine(waitAndStartLogin());
    }

    IEnumerator waitAndStartLogin()
    {
        if (showProgress != null) showProgress();
        yield return new WaitForSeconds(3.0f);
        if (hideProgress != null) hideProgress();
        if (instance.onLineReqComplete != null)
        {
            instance.onLineReqComplete(LineRequest.REMAPPING);
        }
    }

    /// <summary>
    /// The 0.1 s delay means the report arrives after the calling method has returned.
    /// </summary>
    IEnumerator startDoWork(LineRequest state)
    {
        yield return new WaitForSeconds(0.1f);
        log("startDoWork : " + state);
        onLineReqComplete(state);
    }

    /// <summary>
    /// GET_MY_INFO reports LOGIN, GET_FRIENDS_INFO reports GET_MY_INFO, and LOGIN_CHECK and
    /// OUR_SERVER_AUTH report themselves. Other values are ignored, and nothing is scheduled when
    /// no listener is set at call time.
    /// </summary>
    public void doWork(LineRequest state)
    {

        log("do Work onLineReqComplete is Null? : " + (onLineReqComplete == null));
        switch (state)
        {
            case LineRequest.LOGIN_CHECK:
                log("doWork : LOGIN_CHECK");
                if (onLineReqComplete != null)
                {
                    StartCoroutine(startDoWork(LineRequest.LOGIN_CHECK));
                }
                break;
            case LineRequest.GET_MY_INFO:
                log("doWork : GET_MY_INFO , + onLineReqComplete: " + onLineReqComplete);
                if (onLineReqComplete != null)
                {
                    StartCoroutine(startDoWork(LineRequest.LOGIN));
                }
                break;
            case LineRequest.GET_FRIENDS_INFO:
                log("doWork : GET_FRIENDS_INFO");
                if (onLineReqComplete != null)
                {
                    StartCoroutine(startDoWork(LineRequest.GET_MY_INFO));
                }
                break;
            case LineRequest.OUR_SERVER_AUTH:
                log("doWork :  OUR_SERVER_AUTH~!");
                if (onLineReqComplete != null)
                {
                    log(" 우리 서버 인증 콜백");
                    StartCoroutine(startDoWork(LineRequest.OUR_SERVER_AUTH));
                }

                break;
            default:

                break;
        }
    }
    /// <summary>
    /// Sets the busy flag; the result arrives through HSPResponseMissionStiker.
    /// </summary>
    public void requestMissionStiker(string packageId)
    {
        isUsingHSP = true;
        HSPLine.RequestMissionSticker(packageId, new HSPCallback.HSPResponseMissionStiker());
    }

    /// <summary>
    /// Opens the shop without a busy flag or callback.
    /// </summary>
    public void launchLineShop(string packageId)
    {
        HSPLine.LaunchLineShop(packageId);
    }
}

/// <summary>
/// Plain profile holder; memberNo is kept as a string.
/// </summary>
public class LineUserData
{
    public string mid;
    public string memberNo;
    public string nickName;
    public string photo;
}

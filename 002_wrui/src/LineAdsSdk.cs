using System;
using System.Collections.Generic;
using UnityEngine;

public class LASCrossPromotion {
    private const string gameObjectName = "LASCrossPromotion_";

    // (int) unique identifier for this object
    private static int staticIdentifier = 0;

    /**
     * Cross Promotion load finish delegate.
     **/
    public delegate void LoadFinishDelegate(LASCrossPromotion crossPromotion);

    /**
     * Cross Promotion load fail delegate.
     **/
    public delegate void LoadFailDelegate(LASCrossPromotion crossPromotion, string error);

    /**
     * Cross Promotion dismiss delegate.
     **/
    public delegate void DismissDelegate(LASCrossPromotion crossPromotion);

    /**
     * Cross Promotion identifier (in MyLINE you named while creating it)
     **/
    public string mId { get; private set; }

    /**
     * Cross Promotion publisher id (In MyLINE Offerwall)
     **/
    public string publisherId { get; private set; }

    /**
     * Cross Promotion orientation
     **/
    public LineAdsSdk.Orientation orientation { get; private set; }

    /**
     * identifier. used to identify this object.
     **/
    public string identifier { get; private set; }

    /**
     * Whether the cross promotion is ready to present or not.
     **/
    public bool isReady {
        // Always false until a load has finished and again after Present, because it depends on
        // the stored native object.
        get { return LineAdsSdk.GetIsReadyInternal(this); }
    }

    /**
     * Delegate callback when Cross Promotion loaded succeed.
     **/
    public event LoadFinishDelegate OnLoadFinish;

    /**
     * Delegate callback when Cross Promotion load failed.
     **/
    public event LoadFailDelegate OnLoadFail;

    /**
     * Delegate callback when Cross Promotion dismiss.
     **/
    public event DismissDelegate OnDismiss;

    /**
     * constructor
     * mId is identifier what you named while creating Cross Promotion.
     * publisherId: Offerwall Publisher ID
     * (Optional) orientation (default is Portrait).
     **/
    public LASCrossPromotion(string mId, string publisherId, LineAdsSdk.Orientation orientation = LineAdsSdk.Orientation.Portrait) {
        this.mId = mId;
        this.publisherId = publisherId;
        this.orientation = orientation;
        // Identifiers run "LASCrossPromotion_0", "LASCrossPromotion_1", ... from a static counter
        // that is never reset, so every instance in the process gets a distinct name.
        identifier = gameObjectName + staticIdentifier;

        // Each instance gets its own GameObject named by identifier; native callbacks find it with
        // GameObject.Find, so the name must stay unique and unchanged.
        var GameObj = new GameObject(identifier);
        // Parenting under the manager keeps the listener alive across scene loads, because the
        // manager object is marked DontDestroyOnLoad.
        GameObj.transform.parent = LineAdsManager.instance.transform;
        LASCrossPromotionEventListener listener = GameObj.AddComponent<LASCrossPromotionEventListener>();
        listener.SetupOwner(this);

        staticIdentifier++;
    }

    /**
     * Call internally when get load finish event from native code.
     * We just pass internal event to user.
     **/
    public void OnLoadFinishInternal() {
        if (OnLoadFinish != null) {
            OnLoadFinish.Invoke(this);
        }
    }

    /**
     * Call internally when get load fail event from native code.
     * We just pass internal event to user.
     **/
    public void OnLoadFailInternal(string error) {
        if (OnLoadFail != null) {
            OnLoadFail.Invoke(this, error);
        }
    }

    /**
     * Call internally when get dismiss event from native code.
     * We just pass internal event to user.
     **/
    public void OnDismissInternal() {
        if (OnDismiss != null) {
            OnDismiss.Invoke(this);
        }
    }

    /**
     * Call internally when Cross Promotion need to clean.
     **/
    public void Clean() {
        // Remove event listener game object.
        var GameObj = GameObject.Find(identifier);
        // Does nothing if the listener is already gone, for example after a failed load or a
        // dismiss.
        if (GameObj != null) {
            LASCrossPromotionEventListener Listener = GameObj.GetComponent<LASCrossPromotionEventListener>();
            Listener.Clean();
        }
    }

    /**
     * Load a cross promotion asynchronously.
     **/
    public void Load() {
        LineAdsSdk.LoadCrossPromotionInternal(this);
    }

    /**
     * Present a cross promotion directly.
     **/
    public void Present() {
        LineAdsSdk.PresentCrossPromotionInternal(this);
    }
}
public class LASCrossPromotionEventListener : MonoBehaviour {
    private LASCrossPromotion owner;

    /**
     * Release the owner and destroy this game object.
     **/
    public void Clean() {
        owner = null;
        Destroy(gameObject);
    }

    public void SetupOwner(LASCrossPromotion crossPromotion) {
        owner = crossPromotion;
    }

    // Empty error means load finished, otherwise load failed.
    public void OnCrossPromotionLoad(string error) {
        // Native code passes string.Empty on success and the message on failure; a failure
        // reported with a null or empty message would be treated as success.
        if (string.IsNullOrEmpty(error)) {
            if (owner != null) {
                owner.OnLoadFinishInternal();
            }
        } else if (owner != null) {
            owner.OnLoadFailInternal(error);
            // A failed load destroys the listener, so any later callback for this identifier finds
            // no listener and is dropped; the instance cannot receive events again even if Load is
            // repeated.
            Clean();
        }
    }

    public void OnCrossPromotionDismiss(string message) {
        if (owner != null) {
            // Dismiss also destroys the listener, so after one presentation the instance delivers
            // no further events; create a new LASCrossPromotion to show another.
            owner.OnDismissInternal();
            Clean();
        }
    }
}
public class LineAdsManager : MonoBehaviour {
    private static LineAdsManager _instance = null;
    public static LineAdsManager instance {
        get {
            // Uses Unity's overloaded bool test, so a destroyed manager also counts as missing and
            // is looked up or created again.
            if (!_instance) {
                // Search for existing instance.
                _instance = (LineAdsManager)FindObjectOfType (typeof(LineAdsManager));
                if (!_instance) {
                    var mgr = new GameObject ("LineAdsManager");
                    DontDestroyOnLoad (mgr);
                    _instance = mgr.AddComponent<LineAdsManager> ();
                }
            }

            return _instance;
        }
    }

    void OnApplicationQuit () {
        // Clearing on quit stops a later access during shutdown from reusing a destroyed object;
        // an access after this would create a new manager.
        _instance = null;
    }

    // Callbacks from the native SDK come on a Java thread; they wait here and run in Update, on
    // the main thread.
    private static readonly Queue<Action> pendingCallbacks = new Queue<Action>();

    public static void RunOnMainThread(Action callback) {
        lock (pendingCallbacks) {
            pendingCallbacks.Enqueue(callback);
        }
    }

    void Update () {
        while (true) {
            Action callback;
            lock (pendingCallbacks) {
                if (pendingCallbacks.Count == 0) return;
                callback = pendingCallbacks.Dequeue();
            }
            callback();
        }
    }
}
public class LineAdsSdk {
    /**
     *  OfferwallOrientation is deprecated, please use Orientation instead.
     **/
    [System.Obsolete("OfferwallOrientation is deprecated, please use LineAdsSdk.Orientation enum instead.")]
    public enum OfferwallOrientation
    {
        /// <summary>
        /// Values are bit flags so Landscape can combine left and right; they must match
        /// Orientation because the overloads below cast one to the other.
        /// </summary>
        Portrait            = 1 << 0,
        PortraitUpsideDown  = 1 << 1,
        LandscapeLeft       = 1 << 2,
        LandscapeRight      = 1 << 3,
        Landscape           = LandscapeLeft | LandscapeRight
    }

    public enum Orientation
    {
        /// <summary>
        /// Passed to native code as its int value, so these numbers must match what the Java SDK
        /// expects.
        /// </summary>
        Portrait            = 1 << 0,
        PortraitUpsideDown  = 1 << 1,
        LandscapeLeft       = 1 << 2,
        LandscapeRight      = 1 << 3,
        Landscape           = LandscapeLeft | LandscapeRight
    }

    //  Be debug mode or not.
    public static bool debug{
        get { return LineAdsSdkAndroid.debug; }
        set { LineAdsSdkAndroid.debug = value; }
    }

    /**
     *  Connect to server.
     **/
    public static void RequestConnect(string securityKey, string appId, string userId, Action handler) {
        LineAdsSdkAndroid.RequestConnect(securityKey, appId, userId, handler);
    }

    /**
     *  Checking whether official offerwall is ready.
     *  publisherId is what you apply from LINE.
     *  promotion image is loaded or not.
     *
     **/
    public static bool ValidOfferwall(string publisherId) {
        return LineAdsSdkAndroid.ValidOfferwall(publisherId);
    }

    /**
     * Open official offerwall which showing from in-appliaction publisher.
     *  publisherId is what you apply from LINE.
     *  You can set orientation directly while you showing.
     **/
    public static bool OpenOfferwall(string publisherId, LineAdsSdk.Orientation orientation = LineAdsSdk.Orientation.Portrait ) {
        // The overload without mId passes null, which the native call receives as a Java null.
        return LineAdsSdk.OpenOfferwall(null, publisherId, orientation);
    }

    /**
     * Open official offerwall which showing from in-appliaction publisher.
     *  publisherId is what you apply from LINE.
     *  mid is from your manual AD list from myLINE.
     *  You can set orientation directly while you showing.
     **/
    public static bool OpenOfferwall(string mId, string publisherId, LineAdsSdk.Orientation orientation = LineAdsSdk.Orientation.Portrait) {
        return LineAdsSdkAndroid.OpenOfferwall(mId, publisherId, orientation);
    }

    /**
     *  Report install conversion result. CPI, Using mid which generated from MyLINE.
     **/
    public static bool RequestInstall() {
        return LineAdsSdk.RequestInstall(null);
    }

    /**
     *  Report install conversion result. CPI, Using mid which generated from MyLINE.
     **/
    public static bool RequestInstall(string mId) {
        return LineAdsSdkAndroid.RequestInstall(mId);
    }

    /**
     *  Report special behavior conversion result. CPI, Using mid which generated from MyLINE.
     **/
    public static bool RequestAction(string action){
        return LineAdsSdk.RequestAction(null, action);
    }

    /**
     *  Report special behavior conversion result. CPI, Using mid which generated from MyLINE.
     *
     **/
    public static bool RequestAction(string mId, string action){
        return LineAdsSdkAndroid.RequestAction(mId, action);
    }

    //  Delete internal tracking queue. (reported data file)
    public static bool DeleteQueue() {
        return LineAdsSdkAndroid.DeleteQueue();
    }
    /**
     *  Whether the cross promotion is ready to present.
     **/
    public static bool GetIsReadyInternal(LASCrossPromotion crossPromotion) {
        return LineAdsSdkAndroid.GetCrossPromotionIsReady(crossPromotion.identifier);
    }

    /**
     *  Load a cross promotion.
     **/
    public static void LoadCrossPromotionInternal(LASCrossPromotion crossPromotion) {
        LineAdsSdkAndroid.LoadCrossPromotion(crossPromotion.mId, crossPromotion.publisherId, crossPromotion.orientation, crossPromotion.identifier);
    }

    /**
     *  Present a cross promotion.
     **/
    public static void PresentCrossPromotionInternal(LASCrossPromotion crossPromotion) {
        LineAdsSdkAndroid.PresentCrossPromotion(crossPromotion.identifier);
    }

    /**
     * Open official offerwall which showing from in-appliaction publisher.
     *  publisherId is what you apply from LINE.
     *  mid is from your manual AD list from myLINE.
     *  You can set orientation directly while you showing.
     **/
    public static bool OpenOfferwall(string mId, string publisherId, LineAdsSdk.OfferwallOrientation orientation) {
		// The cast relies on both enums sharing the same numeric values.
		return LineAdsSdkAndroid.OpenOfferwall(mId, publisherId, (LineAdsSdk.Orientation)orientation);
    }

    /**
     * Open official offerwall which showing from in-appliaction publisher.
     *  publisherId is what you apply from LINE.
     *  You can set orientation directly while you showing.
     **/
    public static bool OpenOfferwall(string publisherId, OfferwallOrientation orientation) {
        // Casting first picks the Orientation overload; without the cast this call would resolve
        // back to itself.
        return OpenOfferwall(null, publisherId, (Orientation)orientation);
    }
}
public class LineAdsSdkAndroid {
    private static bool _setup = false;
    private static AndroidJavaObject _sdk;
    private static AndroidJavaClass _unityPlayerClass;
    private static AndroidJavaObject _unityCurrentActivity;

    public static Dictionary<string, AndroidJavaObject> crossPromotionDic;


    /// <summary>
    /// Runs lazily on the first Android call and only once; every public method calls it first, so
    /// crossPromotionDic is null until one of them has run.
    /// </summary>
    private static void Setup() {
        if (!_setup) {
            Debug.Log("Setup...");
            var sdkClass = new AndroidJavaClass("com.linecorp.ads.sdk.android.LineAdsSdk");
            _sdk = sdkClass.CallStatic<AndroidJavaObject>("getInstance");
            Debug.Log("SDK..." + _sdk);
            // Prepare unity activity.
            _unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            Debug.Log("unityPlayerClass..." + _unityPlayerClass);
            // The activity is read once and cached; later calls reuse this same Java reference.
            _unityCurrentActivity = _unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
            Debug.Log("_unityCurrentActivity..." + _unityCurrentActivity);

            crossPromotionDic = new Dictionary<string, AndroidJavaObject>();

            _setup = true;
        }
    }

    public static bool debug {
        get {
            // Off Android every member returns false or does nothing, so calls are safe in the
            // editor but never report success.
            if (Application.platform != RuntimePlatform.Android)
                return false;

            Setup();
            return _sdk.Get<bool>("debug");
        }

        set {
            if (Application.platform != RuntimePlatform.Android)
                return;
            Setup();
            _sdk.Set<bool>("debug", value);
        }
    }

    public static void RequestConnect(string securityKey, string appId, string userId, Action handler) {
        if (Application.platform != RuntimePlatform.Android)
            return;

        Setup();
        // The handler is wrapped as a Java Runnable; the native SDK may run it off Unity's main
        // thread, so it is handed to the manager, made here, to run on the main thread.
        LineAdsManager manager = LineAdsManager.instance;
        _sdk.Call("requestConnect", _unityCurrentActivity, securityKey, appId, userId, new AndroidJavaRunnable(() => LineAdsManager.RunOnMainThread(handler)));
    }

    public static bool ValidOfferwall(string publisherId) {
        if (Application.platform != RuntimePlatform.Android)
            return false;

        Setup();
        return _sdk.Call<bool>("validOfferwall", publisherId);
    }

    public static bool OpenOfferwall(string mId, string publisherId, LineAdsSdk.Orientation orientation = LineAdsSdk.Orientation.Portrait) {
        if (Application.platform != RuntimePlatform.Android)
            return false;

        Setup();
        return _sdk.Call<bool>("openOfferwall", mId, publisherId, (int)orientation);
    }

    public static bool RequestInstall(string mId) {
        if (Application.platform != RuntimePlatform.Android)
            return false;

        Setup();
        return _sdk.Call<bool>("requestInstall", mId);
    }

    public static bool RequestAction(string mId, string action){
        if (Application.platform != RuntimePlatform.Android)
            return false;

        Setup();
        return _sdk.Call<bool>("requestAction", mId, action);
    }

    //  Delete internal tracking queue. (reported data file)
    public static bool DeleteQueue() {
        if (Application.platform != RuntimePlatform.Android)
            return false;

        Setup();
        return _sdk.Call<bool>("deleteQueue");

    }

    // Pass event from Cross Promotion event handler.
    private class CrossPromotionEvent : AndroidJavaProxy {
        public CrossPromotionEvent() : base("com.linecorp.ads.sdk.android.CrossPromotionEventListener") {
        }

        /// <summary>
        /// Called from Java and may run off the main thread, where GameObject.Find and the
        /// callbacks it triggers are not allowed; so the rest runs on the main thread, through
        /// LineAdsManager, which also keeps crossPromotionDic to the main thread.
        /// </summary>
        void onLoadFinish(AndroidJavaObject crossPromotion) {
            Debug.Log("Unity CrossPromotion Load Finish.");
            // Save this cross promotion object.
            var identifier = crossPromotion.Call<string>("getIdentifier");
            LineAdsManager.RunOnMainThread(() => {
                // The native object is stored only once loading finishes; PresentCrossPromotion and
                // GetCrossPromotionIsReady look it up by this identifier, so a load that never
                // finishes leaves nothing to present or query.
                crossPromotionDic[identifier] = crossPromotion;

                // Got callback to Cross Promotion manager.
                LASCrossPromotionEventListener listener = FindListener(identifier);
                if (listener != null) {
                    listener.OnCrossPromotionLoad(string.Empty);
                }
            });
        }

        void onLoadFail(AndroidJavaObject crossPromotion, string message) {
            Debug.Log("Unity CrossPromotion Load Failed."+message);
            var identifier = crossPromotion.Call<string>("getIdentifier");
            LineAdsManager.RunOnMainThread(() => {
                LASCrossPromotionEventListener listener = FindListener(identifier);
                if (listener != null) {
                    listener.OnCrossPromotionLoad(message);
                }
            });
        }

        void onDismiss(AndroidJavaObject crossPromotion) {
            Debug.Log("Unity CrossPromotion Dismiss");
            var identifier = crossPromotion.Call<string>("getIdentifier");
            LineAdsManager.RunOnMainThread(() => {
                LASCrossPromotionEventListener listener = FindListener(identifier);
                if (listener != null) {
                    listener.OnCrossPromotionDismiss(string.Empty);
                }
            });
        }

        /// <summary>
        /// Returns null when the object has been destroyed or was never created, and callers then
        /// drop the event silently.
        /// </summary>
        LASCrossPromotionEventListener FindListener(string identifier) {
            GameObject obj = GameObject.Find(identifier);
            if (obj == null) {
                return null;
            }

            return obj.GetComponent<LASCrossPromotionEventListener>();
        }
    }

    /**
     *  Load a cross promotion.
     **/
    public static void LoadCrossPromotion(string mId, string publisherId, LineAdsSdk.Orientation orientation, string identifier) {
        if (Application.platform != RuntimePlatform.Android)
            return;

        Setup();
        // A new native object and proxy are made on every load; the identifier set next is how
        // callbacks are matched back to the C# instance.
        var crossPromotion = new AndroidJavaObject("com.linecorp.ads.sdk.android.CrossPromotion", mId, publisherId, (int)orientation, new CrossPromotionEvent());
        crossPromotion.Call("setIdentifier", identifier);
        Debug.Log("crossPromotion: " + crossPromotion);
        crossPromotion.Call("load");
    }

    /**
     *  Present a cross promotion.
     **/
    public static void PresentCrossPromotion(string identifier) {
        if (Application.platform != RuntimePlatform.Android)
            return;

        Setup();

        // Presenting before a load has finished, or a second time, ends here with an error log
        // rather than an exception.
        if (!crossPromotionDic.ContainsKey(identifier)) {
            Debug.LogError("Did not found this cross promotion object.");
            return;
        }

        AndroidJavaObject crossPromotion = crossPromotionDic[identifier];
        if (crossPromotion == null) {
            Debug.LogError("Can not file cross promotion object with this identifier: " + identifier);
            return;
        }

        crossPromotion.Call("presentFrom", _unityCurrentActivity);

        // remove from dictionary
        crossPromotionDic.Remove(identifier);
    }

    /**
	 *  Whether the cross promotion is ready to present.
	 **/
    public static bool GetCrossPromotionIsReady(string identifier) {
        if (Application.platform != RuntimePlatform.Android)
            return false;

        Setup();

        if (!crossPromotionDic.ContainsKey(identifier)) {
            Debug.Log("Did not start loading yet.");
            return false;
        }

		AndroidJavaObject crossPromotion = crossPromotionDic[identifier];
		if (crossPromotion == null) {
			Debug.LogError("Can not file cross promotion object with this identifier: " + identifier);
			return false;
		}

		return crossPromotion.Call<bool>("getIsReady");
	}
}
public enum POPUP_TYPE
{
	OK_CANCEL,
	CHECK_OK_CANCEL
}
public enum SETTING_POPUP_TYPE
{
	START,
	NEED_CHAR,
	NEED_RIDE,
	NEED_PET,
	NEED_RUNE,
	NEED_ACC,
	SUIT_CHAR,
	SUIT_PET,
	SUIT_RUNE,
	SUIT_ACC
}
public struct selectPetMaterial
{
	public string petIndex;
	public bool isSkyPet;
	/// <summary>
	/// Only used in the companion selection popup; in the normal material selection it is set to 1
	/// before use.
	/// </summary>
	public int currentPage;	// 동료 선택 팝업에서만 사용.. 일반 재료선택에선 기본값 : 1 로 셋팅후 사용
	public int cbxIndex;
}

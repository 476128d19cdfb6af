using UnityEngine;
using lormevex;

/// <summary>
/// The play scene's asset bundles. After a normal server check it loads its loaders' bundles one
/// after another from the asset address that the check gave (GAME_DATA.assetServerUrl); each loader
/// reports its bundle loaded with loadComplete (background animations 0, UI 1, sounds 2,
/// characters 3), or a failure with onFailLoad, which stops the loading.
/// </summary>
public class AssetBundleManager : MonoBehaviour
{
	public static AssetBundleManager instance;

	/// <summary>
	/// The loaders, in the order their bundles load.
	/// </summary>
	public BundleLoaderBase[] loaders;

	/// <summary>
	/// The version of the bundles, part of each bundle's file name.
	/// </summary>
	public int assetVersion = 1;

	[HideInInspector]
	public string path;

	/// <summary>
	/// Every bundle is saved on the device in this version already, so there is no download to show.
	/// </summary>
	[HideInInspector]
	public bool isCachedAllAssets;

	[HideInInspector]
	public bool isLoadComplete;

	int _loadingIndex;

	public int totalBundleNum
	{
		get { return loaders.Length; }
	}

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		LormevexServer.instance.onServerCheck += OnServerCheck;
	}

	void OnDestroy()
	{
		LormevexServer.instance.onServerCheck -= OnServerCheck;
	}

	private void OnServerCheck(int kind, string msg)
	{
		if (kind != NetworkManager.SERVER_NORMAL)
		{
			return;
		}

		path = GAME_DATA.assetServerUrl;
		isLoadComplete = false;
		isCachedAllAssets = true;
		foreach (BundleLoaderBase loader in loaders)
		{
			isCachedAllAssets &= loader.checkCache();
		}

		_loadingIndex = 0;
		LoadNext();
	}

	private void LoadNext()
	{
		if (_loadingIndex < loaders.Length)
		{
			loaders[_loadingIndex].load();
		}
		else
		{
			isLoadComplete = true;
		}
	}

	/// <summary>
	/// The bundle of that number is loaded: the next one loads.
	/// </summary>
	public void loadComplete(int bundle)
	{
		LineManager.log(new object[] { "AssetBundleManager.loadComplete " + bundle });
		_loadingIndex++;
		LoadNext();
	}

	public void onFailLoad()
	{
		Debug.LogError("AssetBundleManager: the bundle of " + loaders[_loadingIndex].fileName + " did not load");
	}
}

/*
 * Gets one asset bundle, named by fileName and the manager's asset version, either from a local
 * copy or from the network. It hands the bundle to a subclass through setData, then reports
 * success or failure to AssetBundleManager. load starts loadAssetFromSavedFile, which reads the
 * local file when checkCache passes; otherwise it downloads and then saves the bytes under
 * persistentDataPath. While a request is running, _isLoaded is false and the shared asset field
 * holds the request, so Update can show its progress.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using lormevex;

/// <summary>
/// 로딩할 번들을 다운 받기위한 기본 베이스메니저.
/// 리소스 번들을 받기위한 베이스 메니저 입니다.
/// </summary>
public abstract class BundleLoaderBase : MonoBehaviour 
{
	/// <summary>
	/// Loaded asset.
	/// 에셋을 로드함.
	/// </summary>
	private WWW asset;

	[HideInInspector]
	public string path = "http://evvarex.example/common/assetDownTest/";
	
	[HideInInspector]
	public int version = 1;
	
	public string fileName = "S";
	
	/// <summary>
	/// Shown as the numerator of the "loadIndex/totalBundleNum" progress text in Update.
	/// </summary>
	public int loadIndex = 1;
	
	/// <summary>
	/// When true, the bundle is unloaded and the request disposed once loading ends; subclasses may
	/// clear it in setData to keep the bundle.
	/// </summary>
	public bool deleteBundle = true;
	
	/// <summary>
	/// Starts true so Update shows nothing before load has begun.
	/// </summary>
	protected bool _isLoaded = true;
	
	/// <summary>
	/// Awake this instance.
	/// 인스턴스 깨우다.
	/// </summary>
	private void Awake()
	{
	}
	
	/// <summary>
	/// The path field is overwritten on every call, so its inspector value is never read here.
	/// Example: fileName "S" and assetVersion 3 give the manager's path + "S_A_3.ab".
	/// </summary>
	public string getPath()
	{
		path = AssetBundleManager.instance.path;

		path = path + fileName + "_A";
		
		path = path +"_"+ AssetBundleManager.instance.assetVersion + ".ab";
		
		LineManager.log( new object[] { path } );

		return path;
	}

	/// <summary>
	/// saved_v stays -1 when no version was recorded, so a missing key fails the match for any
	/// non-negative assetVersion.
	/// </summary>
	public bool checkCache() 
	{
		int saved_v = -1;
		if (PlayerPrefs.HasKey (fileName + "BUNDLE"))
		{
			saved_v = PlayerPrefs.GetInt (fileName + "BUNDLE");
		}
		return File.Exists (getLocalFilePath ()) && saved_v == AssetBundleManager.instance.assetVersion;
	}

	/// <summary>
	/// Uses the same name as the remote file, so a new assetVersion points at a different file and
	/// the cache check misses.
	/// </summary>
	private string getLocalFilePath()
	{
		return Application.persistentDataPath + "/" + fileName + "_A" +"_"+ AssetBundleManager.instance.assetVersion + ".ab";
	}

	// using this
	// this -> loadAssetFromSavedFile -> setData -> onCompleteLoad
	public void load()
	{
		StartCoroutine (loadAssetFromSavedFile());
	}
	
	/// <summary>
	/// Variant that relies on Unity's WWW cache keyed by the version field instead of a saved file;
	/// completion and cleanup follow the same steps as loadAssetFromSavedFile.
	/// </summary>
	private IEnumerator loadAsset()
	{
		// LoadFromCacheOrDownload needs the Unity cache to be ready, so this polls every 0.1
		// seconds.
		while (!Caching.ready)
			yield return new WaitForSeconds(0.1f);
		
		asset = WWW.LoadFromCacheOrDownload(this.getPath(), version);

		bool success = true;
		
		_isLoaded = false;

		yield return asset;
		
		if (asset == null || (asset.error != null) || !asset.isDone) 
		{
			Debug.LogError("err: " + asset.error.ToString());
			success = false;
			_isLoaded = true;
		} 
		else if (asset != null && asset.assetBundle != null) 
		{
			success = true;
			// Completion is reported only after the subclass's setData coroutine has finished.
			yield return StartCoroutine(setData(asset.assetBundle));
		} 
		else
		{
			success = false;
			_isLoaded = true;
		}

		yield return null;
		
		// checking completion and alert failed
		if (success)
		{
			onCompleteLoad();
		}
		else
		{
			AssetBundleManager.instance.onFailLoad();
		}
		_isLoaded = true;
		
		if (deleteBundle)
		{
			if (asset != null && asset.assetBundle != null)
			{
				// Unload(false) frees the bundle itself but keeps the objects setData already
				// loaded from it.
				asset.assetBundle.Unload(false);
			}
			
			if (asset != null)
				asset.Dispose();
		}
	}
	
	// loading bundle
	private IEnumerator loadAssetFromSavedFile()
	{
		bool hasCache = checkCache();
		
		if(hasCache)
		{
			asset = new WWW("file://" + getLocalFilePath());
		}
		else
		{
			asset = new WWW(getPath());
		}
		
		bool success = true;
		
		_isLoaded = false;
		
		yield return asset;
		
		if (asset == null || (asset.error != null) || !asset.isDone) 
		{
			Debug.LogError("err: " + asset.error.ToString());
			LineManager.logError( new object[]{asset.url});
			success = false;
			_isLoaded = true;
		} 
		else if (asset != null && asset.assetBundle != null) 
		{
			success = true;
			yield return StartCoroutine(setData(asset.assetBundle));
			
			// Only a network download is written to disk, and only after setData has run; a read
			// from the local file is not saved again.
			if(!hasCache)
			{
				saveDataToLocal(asset.bytes);
			}
		} 
		else
		{
			success = false;
			_isLoaded = true;
		}
		
		yield return null;
		
		// checking completion and alert failed
		if (success)
		{
			onCompleteLoad();
		}
		else
		{
			AssetBundleManager.instance.onFailLoad();
		}
		_isLoaded = true;
		
		if (deleteBundle)
		{
			if (asset != null && asset.assetBundle != null)
			{
				asset.assetBundle.Unload(false);
			}
			
			if (asset != null)
				asset.Dispose();
			
			// Cleared so Update stops reading the disposed request.
			asset = null;
		}
		
		// Runs whether or not deleteBundle is set.
		Resources.UnloadUnusedAssets();
	}
	
	// saving assetbundle to local file if not cached
	private void saveDataToLocal(byte[] data)
	{
		string fileAdr = getLocalFilePath();
		
		// FileMode.Create replaces any existing file at this path. The version is recorded only
		// after the bytes are written.
		FileStream file = File.Open(fileAdr, FileMode.Create);
		BinaryWriter bw = new BinaryWriter(file);
		bw.Write(data);
		file.Close();

		// This key and value are what checkCache compares against.
		PlayerPrefs.SetInt (fileName + "BUNDLE", AssetBundleManager.instance.assetVersion);
	}

	private void Update()
	{
		// 로딩 중인 번들의 프로그래스바를 보여줌.
		if (!_isLoaded && this.asset != null && asset.error == null)
		{
			// Progress runs from 0 to 1 and is truncated to a whole percent, so 0.456 is shown as
			// 45%. Nothing is shown when the manager reports that all assets are cached.
			if (AssetBundleManager.instance != null && AssetBundleManager.instance.isCachedAllAssets ) return;

			NetworkManager.GetInstance().OnServerStatus(
				ServerStateMsg.RESOURCE_UPDATE + " " +
				loadIndex + "/" + AssetBundleManager.instance.totalBundleNum + " : " + 
				((int)(asset.progress*100f)).ToString() + "%" );
		}
	}
	
	/// <summary>
	/// Sets the data.
	/// 데이터 설정.
	/// </summary>
	/// <param name="bundle">Bundle.</param>
	protected abstract IEnumerator setData(AssetBundle bundle);
	
	/// <summary>
	/// 로딩이 되었을때 호출되는 함수.
	/// </summary>
	protected abstract void onCompleteLoad();
}

/*
 * Loads the bundle's GameObjects and, when the language is Japanese, picks three language atlases
 * out by name and stores them in SceneManager. It then applies language atlases to the system
 * popup, refreshes them and frees the old ones, waiting a frame between steps. Finally it reports
 * slot 1 as complete.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using lormevex;

public class NGUIBundleLoader : BundleLoaderBase 
{

	public static NGUIBundleLoader instance;

	protected override void onCompleteLoad()
	{
		LineManager.log( new object[]{"NG Complete!"});
		// 1 identifies this loader to loadComplete; the other loaders report 0, 2 and 3.
		AssetBundleManager.instance.loadComplete(1);
	}
	
	protected override IEnumerator setData(AssetBundle bundle)
	{
		// 원하는 유형의 애셋을 모두 로드
		Object[] assets = bundle.LoadAll(typeof(GameObject));

		if (LineManager.instance.currentLanguage == SystemLanguage.Japanese) 
		{
			foreach(Object obj in assets)
			{
				// LoadAll was filtered to GameObject, so this cast matches what the bundle
				// returned.
				GameObject gobj = (GameObject) obj;
				if (gobj != null) 
				{
					UIAtlas atlas = gobj.GetComponent<UIAtlas>();

					if (atlas != null) 
					{
						switch (atlas.name) 
						{
						case "UIs_language_jpn":
							SceneManager.GetInstance().atlasLangJPN1 = atlas;
							break;
						case "UIs_language_jpn2":
							SceneManager.GetInstance().atlasLangJPN2 = atlas;
							break;
						case "UIs_language_jpn3":
							SceneManager.GetInstance().atlasLangJPN3 = atlas;
							break;
						}
					}
				}
			}
		}

		// The tutorial talk panel is kept active while the atlases change and is hidden again at
		// the end.
		Main.GetInstance().tutorialManager.pnlTalkBack.gameObject.SetActiveRecursively(true);
		yield return new WaitForEndOfFrame();

		SceneManager.GetInstance().ChangeAtlasByLanuage(UISystemPopup.GetInstance().gameObject);
		yield return new WaitForEndOfFrame();
		SceneManager.GetInstance().ChangeAtlasByLanuage (
			UISystemPopup.GetInstance().sprites,
			UISystemPopup.GetInstance().labels
		);

		yield return null;

		SceneManager.GetInstance().RefreshLanguageAtlas();
		
		yield return null;
		yield return StartCoroutine( SceneManager.GetInstance().DeleteLanguageAtlasFromMemory());

		yield return null;

		Main.GetInstance().tutorialManager.pnlTalkBack.gameObject.SetActiveRecursively(false);
		
		// Event: 만약의 누수 방어 코드 : 얘네들이 DontDestroy이기 때문에, 번들 사용을 해지해도 안 지워질 수 있다. 
		yield return null;
		System.GC.Collect();
		yield return null;
		Resources.UnloadUnusedAssets();

		yield return new WaitForEndOfFrame();
	}
}

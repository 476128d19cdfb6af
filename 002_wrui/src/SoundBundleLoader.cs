/*
 * Loads every AudioClip in the bundle into a static dictionary keyed by asset name, tells
 * SoundManager to take them up, and reports slot 2.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SoundBundleLoader : BundleLoaderBase
{
	public static Dictionary<string, AudioClip> audioClips = new Dictionary<string, AudioClip> ();
	
	protected override void onCompleteLoad()
	{
		LineManager.log( new object[]{"Sound Load Complete!"});
		
		// 이런 방식으로 모든 에셋번들을 로딩.
		AssetBundleManager.instance.loadComplete(2);
	}
	
	protected override IEnumerator setData(AssetBundle bundle)
	{
		yield return null;

		Object[] acs = bundle.LoadAll(typeof(AudioClip));
		
		foreach ( Object obj in acs )
		{
			// Indexer assignment means a clip with a name already present replaces the earlier one
			// instead of throwing.
			audioClips[obj.name] = obj as AudioClip;
		}

		SoundManager.GetInstance().setAudioClipFromBundle();

	}
}

/*
 * setData loads nothing itself; it only clears deleteBundle so the base class keeps this bundle
 * loaded, then slot 3 is reported.
 */
using UnityEngine;
using System.Collections;

public class TK2DCharacterBundleLoader : BundleLoaderBase 
{	
	protected override void onCompleteLoad()
	{

		LineManager.log( new object[]{"T2D Character Load Complete!"});
		AssetBundleManager.instance.loadComplete(3);
	}
	
	protected override IEnumerator setData(AssetBundle bundle)
	{
		yield return null;
		
		deleteBundle = false;
	}
}

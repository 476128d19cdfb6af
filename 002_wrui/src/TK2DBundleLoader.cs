/*
 * Searches the bundle's GameObjects for a tk2dSpriteAnimation named "sp_back", gives it to the
 * first background object's animator, and reports slot 0.
 */
using UnityEngine;
using System.Collections;

public class TK2DBundleLoader : BundleLoaderBase 
{	
	protected override void onCompleteLoad()
	{
		LineManager.log( new object[]{"T2D Load Complete!"});
		AssetBundleManager.instance.loadComplete(0);
	}
	
	protected override IEnumerator setData(AssetBundle bundle)
	{
		yield return null;
		Object[] assets = bundle.LoadAll(typeof(GameObject));
		foreach (Object obj in assets)
		{
			GameObject gobj = obj as GameObject;
			if (gobj != null) 
			{
				tk2dSpriteAnimation ani = gobj.GetComponent<tk2dSpriteAnimation>();
				// If several match, the last one wins; if none matches, the background animation
				// is left unchanged.
				if (ani != null && ani.name == "sp_back") 
				{
					Main.GetInstance().bgObjects[0].ani.anim = ani;
				}
			}
		}
	}
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands out the sprites' animation clips by asset name.
/// </summary>
public class ResourceManager
{
	static ResourceManager instance;

	Dictionary<string, tk2dSpriteAnimation> previewSprites = new Dictionary<string, tk2dSpriteAnimation>();

	public static ResourceManager GetInstance()
	{
		if (instance == null)
		{
			instance = new ResourceManager();
		}
		return instance;
	}

	/// <summary>
	/// The preview clips of the named asset for the sprite; onCompleteLoad is told the asset's name
	/// once they are loaded. There are no asset bundles to load from, so the clips are a blank
	/// collection under the asset's name, made on first ask.
	/// </summary>
	public tk2dSpriteAnimation GetPreviewSprite(string assetName, tk2dAnimatedSprite sprite, System.Action<string> onCompleteLoad)
	{
		tk2dSpriteAnimation clips;
		if (!previewSprites.TryGetValue(assetName, out clips) || clips == null)
		{
			clips = new GameObject(assetName).AddComponent<tk2dSpriteAnimation>();
			previewSprites[assetName] = clips;
		}

		if (onCompleteLoad != null)
		{
			onCompleteLoad(assetName);
		}
		return clips;
	}

	/// <summary>
	/// The run's clips of the named asset for the sprite: as for the preview, a blank collection
	/// under the asset's name.
	/// </summary>
	public tk2dSpriteAnimation GetRunnerSprite(string assetName, tk2dAnimatedSprite sprite)
	{
		return GetPreviewSprite(assetName, sprite, null);
	}

	/// <summary>
	/// The pet's clips, under its kind's name.
	/// </summary>
	public tk2dSpriteAnimation GetPetSprite(PetData petData)
	{
		return GetPreviewSprite(petData.type, null, null);
	}
}

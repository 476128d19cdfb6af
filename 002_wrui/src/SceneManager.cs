using System.Collections;
using UnityEngine;

/// <summary>
/// The play scene's manager of scene-wide things: the language atlases of the UI (the Japanese ones
/// come from the UI bundle) and the start of a run.
/// </summary>
public class SceneManager : MonoBehaviour
{
	static SceneManager instance;

	public UIAtlas atlasLangJPN1;
	public UIAtlas atlasLangJPN2;
	public UIAtlas atlasLangJPN3;

	public static SceneManager GetInstance()
	{
		return instance;
	}

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Where the play scene is: on its menus, or in a run.
	/// </summary>
	public enum PLAY_SCENE_STATUS
	{
		MAIN,
		GAME,
	}

	public static PLAY_SCENE_STATUS playSceneState;

	/// <summary>
	/// Would switch the object's sprites to the atlas of the player's language; the sprites here carry
	/// no atlas (there is no art), so there is nothing to switch.
	/// </summary>
	public void ChangeAtlasByLanuage(GameObject go)
	{
	}

	/// <summary>
	/// As above, for the given sprites and labels.
	/// </summary>
	public void ChangeAtlasByLanuage(UISprite[] sprites, UILabel[] labels)
	{
	}

	/// <summary>
	/// Would switch the open screens to the language atlases; as above, there is nothing to switch.
	/// </summary>
	public void RefreshLanguageAtlas()
	{
	}

	/// <summary>
	/// Would free the atlases of the other languages; there is no art held, so nothing is freed.
	/// </summary>
	public IEnumerator DeleteLanguageAtlasFromMemory()
	{
		yield break;
	}

	/// <summary>
	/// Starts a run at once with the player's chosen character card, ride and pets, and no items.
	/// </summary>
	public void OnClickAbsStart(GameObject go)
	{
		PlayerInfo playerInfo = PlayerInfo.GetInstance();
		NetworkManager.GetInstance().SendStartGame(playerInfo.charCardType, playerInfo.vehicle, playerInfo.pet, playerInfo.pet2, string.Empty, string.Empty);
	}
}

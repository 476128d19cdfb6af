using UnityEngine;

/// <summary>
/// The play scene's manager of scene-wide things; here the language atlases of the UI.
/// </summary>
public class SceneManager : MonoBehaviour
{
	static SceneManager instance;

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
}

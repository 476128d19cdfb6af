using UnityEngine;

/// <summary>
/// The loading screen's camera, shown while a scene loads.
/// </summary>
public class LoadingCameraManager : MonoBehaviour
{
	static LoadingCameraManager instance;

	public static LoadingCameraManager GetInstance()
	{
		return instance;
	}

	void Awake()
	{
		instance = this;
	}

	public void RemoveLoadingScreen()
	{
		gameObject.SetActive(false);
	}
}

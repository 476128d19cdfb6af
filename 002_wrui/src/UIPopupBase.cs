using UnityEngine;

/// <summary>
/// Base of the game's popups: Open shows the popup and registers it with UIManager, so that
/// UIManager.CloseAllPopups can close it; Close hides it and then runs OnCloseEvent. The close
/// button (btnCloseSubmit) closes it.
/// </summary>
public class UIPopupBase : MonoBehaviour
{
	public UIButton btnCloseSubmit;

	public System.Action OnCloseEvent;

	protected void Awake()
	{
		UIEventListener.Get(btnCloseSubmit.gameObject).onClick -= OnCloseSubmit;
		UIEventListener.Get(btnCloseSubmit.gameObject).onClick += OnCloseSubmit;
	}

	public void Open()
	{
		gameObject.SetActive(true);
		UIManager.GetInstance().AddOpenPopup(this);
	}

	public void Close()
	{
		gameObject.SetActive(false);
		UIManager.GetInstance().RemoveOpenPopup(this);

		if (OnCloseEvent != null)
		{
			OnCloseEvent();
		}
	}

	public void OnCloseSubmit(GameObject go)
	{
		Close();
	}
}

using UnityEngine;

/// <summary>
/// The notice before a run that its play setting lacks something or could be better
/// (PlaySettingManager.CheckSetting): the message, a "not again today" check, OK (onClickOK: go and
/// change it) and cancel (onClickCancel: start the run as it is). Either button with the check on
/// hides the notice of that kind of run until the next day (PlaySettingManager.SetPrefs).
/// </summary>
public class UIPopupNotice : UIPopupBase
{
	public delegate void OnClickOK();
	public delegate void OnClickCancel();

	public UILabel lblMessage;
	public UILabel lblCheck;
	public UIToggle toggleCheck;
	public UIButton btnOK;
	public UIButton btnCancel;

	private PS_TYPE _psType;
	private OnClickOK _onClickOK;
	private OnClickCancel _onClickCancel;

	void Start()
	{
		UIEventListener.Get(toggleCheck.gameObject).onClick -= OnClickCheck;
		UIEventListener.Get(toggleCheck.gameObject).onClick += OnClickCheck;

		UIEventListener.Get(btnOK.gameObject).onClick -= OnBtnOK;
		UIEventListener.Get(btnOK.gameObject).onClick += OnBtnOK;

		UIEventListener.Get(btnCancel.gameObject).onClick -= OnBtnCancel;
		UIEventListener.Get(btnCancel.gameObject).onClick += OnBtnCancel;
	}

	public void Open(PS_TYPE psType, string msg, string checkMsg, OnClickOK onClickOK, OnClickCancel onClickCancel)
	{
		_psType = psType;
		_onClickOK = onClickOK;
		_onClickCancel = onClickCancel;

		lblMessage.text = msg;
		lblCheck.text = checkMsg;
		toggleCheck.isChecked = false;

		Open();
	}

	private void OnClickCheck(GameObject go)
	{
		toggleCheck.isChecked = !toggleCheck.isChecked;
	}

	private void OnBtnOK(GameObject go)
	{
		CloseNotice();
		if (_onClickOK != null)
		{
			_onClickOK();
		}
	}

	private void OnBtnCancel(GameObject go)
	{
		CloseNotice();
		if (_onClickCancel != null)
		{
			_onClickCancel();
		}
	}

	private void CloseNotice()
	{
		if (toggleCheck.isChecked)
		{
			PlaySettingManager.GetInstance().SetPrefs(_psType);
		}
		Close();
	}
}

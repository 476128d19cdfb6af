/*
 * Wires the OK and Cancel buttons of a review prompt. OK calls NetworkManager's GoReview and then
 * closes the system popup; Cancel only closes it.
 */
using UnityEngine;

public class UIPopupEventReview : MonoBehaviour {
	public UIButton btnOk;
	public UIButton btnCancel;
	
	void Start () {
		// Removing before adding avoids a duplicate handler on the button.
		UIEventListener.Get(btnOk.gameObject).onClick -= OnClickOk;
		UIEventListener.Get(btnOk.gameObject).onClick += OnClickOk;
		
		UIEventListener.Get(btnCancel.gameObject).onClick -= OnClickCancel;
		UIEventListener.Get(btnCancel.gameObject).onClick += OnClickCancel;
	}
	
	
	void OnClickOk(GameObject go){
		NetworkManager.GetInstance().GoReview();

		UISystemPopup.GetInstance().Close();
	}
	
	void OnClickCancel(GameObject go) {
		UISystemPopup.GetInstance().Close();
	}
}

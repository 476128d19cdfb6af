/*
 * Holds inspector references to a boost popup's buttons, sprites and labels; it defines no
 * behaviour of its own.
 */
using UnityEngine;

public class UIPopupBoost : MonoBehaviour {
	public UIButton btnClose;
	public UIButton btnUseRuby;
	public UIButton btnFreeTicket;
	public UISprite spBoostName;
	public UISprite spBoostIcon;
	public GameObject goPriceSeal;
	public UILabel lblBoostInfo;
	public UILabel lblBoostPrice;
	public UILabel lblBoostOpPrice;
}

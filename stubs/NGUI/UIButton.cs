// Stand-in for NGUI's UIButton (with this game's tweenTargetText extension): plain data. A button
// that is not isEnabled takes no clicks (see UIEventListener); its sprites are only recorded.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	/// <summary>The sprite of the button's text or price icon (this game's addition to NGUI).</summary>
	public UISprite tweenTargetText;
	[SerializeField] string normalSpriteValue;
	[SerializeField] bool acceptsClicks = true;

	/// <summary>The sprite shown while the button is neither hovered, pressed nor disabled.</summary>
	public string normalSprite { get { return normalSpriteValue; } set { normalSpriteValue = value; } }

	/// <summary>Whether the button takes clicks: false when set so or when the component is disabled.</summary>
	public bool isEnabled
	{
		get { return enabled && acceptsClicks; }
		set { acceptsClicks = value; }
	}

	/// <summary>False when the object carries a button that is not isEnabled: NGUI sends it no clicks then.</summary>
	internal static bool TakesClicks(GameObject go)
	{
		UIButton button = go.GetComponent<UIButton>();
		return button == null || button.acceptsClicks;
	}
}

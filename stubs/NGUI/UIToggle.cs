// Stand-in for NGUI's UIToggle (with this game's offSprite addition): plain data. The game sets
// isChecked itself from its click handlers; a click does not flip it here.
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	/// <summary>The sprite shown while checked.</summary>
	public UISprite activeSprite;
	/// <summary>The sprite shown while not checked (this game's addition to NGUI).</summary>
	public UISprite offSprite;
	public bool isChecked;
}

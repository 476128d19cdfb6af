// Stand-in for NGUI's widgets (UIWidget, UILabel, UISprite): there is no renderer, so a widget is
// plain data (its text, sprite name, colour, size) that the game sets and a test reads.
using System;
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
	[SerializeField] Color colorValue = new Color(1f, 1f, 1f, 1f);
	[SerializeField] int widthValue = 100;
	[SerializeField] int heightValue = 100;

	public Color color { get { return colorValue; } set { colorValue = value; } }

	/// <summary>The colour's alpha.</summary>
	public float alpha
	{
		get { return colorValue.a; }
		set { colorValue.a = value; }
	}

	public int width { get { return widthValue; } set { widthValue = value; } }
	public int height { get { return heightValue; } set { heightValue = value; } }

	/// <summary>Would size the widget to its art's pixels: there is no art, so nothing changes.</summary>
	public void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
	[SerializeField] string textValue = "";
	[SerializeField] int fontSizeValue = 16;

	public string text { get { return textValue; } set { textValue = value ?? ""; } }
	public int fontSize { get { return fontSizeValue; } set { fontSizeValue = value; } }
}

public class UISprite : UIWidget
{
	[SerializeField] string spriteNameValue = "";

	public string spriteName { get { return spriteNameValue; } set { spriteNameValue = value; } }
}

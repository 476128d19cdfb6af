// Stand-in for NGUI's UISlider: plain data, the value from 0 to 1.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	[SerializeField] float value = 1f;

	/// <summary>The slider's position, kept between 0 and 1.</summary>
	public float sliderValue
	{
		get { return value; }
		set { this.value = value < 0f ? 0f : value > 1f ? 1f : value; }
	}
}

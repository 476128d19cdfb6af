using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// One buff's icon in the run's HUD (UIBuffIconManager): how many are left and a slider of the time
/// left. It plays its using animation when the buff is used, and fades out when the buff ends,
/// after which the manager takes it off the row.
/// </summary>
public class UIBuffIcon : MonoBehaviour
{
	public UISprite spIcon;
	public UILabel lblCount;
	public UISlider slider;
	public Animation ani;

	public BUFF_TYPE type;

	public void SetData(BUFF_TYPE buffType, int count)
	{
		type = buffType;
		lblCount.text = count.ToString();
	}

	public void SetSlider(float amount)
	{
		slider.sliderValue = amount;
	}

	public void SetUsingAnimation()
	{
		ani.Play("using");
	}

	public void SetEndAnimation()
	{
		HOTween.To(spIcon, 0.5f, new TweenParms().Prop("alpha", 0f).OnComplete(EndAnimation));
	}

	void EndAnimation()
	{
		transform.parent.GetComponent<UIBuffIconManager>().SetPositionAfterEnd(type);
	}
}

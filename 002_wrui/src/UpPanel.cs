using UnityEngine;
using Holoville.HOTween;

public class UpPanel : MonoBehaviour {
	public UISprite sprite,sprite2;
	public UILabel lblPercent;

	public void StartUp(string str_p){
		gameObject.SetActive(true);
		lblPercent.text = str_p;
		sprite.transform.localPosition = Vector3.zero;
		sprite.alpha = 1;
		sprite2.transform.localPosition = Vector3.zero;
		sprite2.alpha = 1;

		// Loops(-1) repeats without end, so the tweens of an earlier start are killed first; the
		// sprites are reset above so each start begins from the origin.
		HOTween.Kill(sprite.transform);
		HOTween.Kill(sprite);
		HOTween.Kill(sprite2.transform);
		HOTween.Kill(sprite2);
		HOTween.To(sprite.transform, 1.0f, new TweenParms().Prop("localPosition", Vector3.up * 10).Loops(-1));
		HOTween.To(sprite, 1.0f, new TweenParms().Prop("alpha", 0f).Loops(-1));
		// The half-second delay staggers the second sprite so rises alternate.
		HOTween.To(sprite2.transform, 1.0f, new TweenParms().Prop("localPosition", Vector3.up * 10).Loops(-1).Delay(0.5f));
		HOTween.To(sprite2, 1.0f, new TweenParms().Prop("alpha", 0f).Loops(-1).Delay(0.5f));
	}
}

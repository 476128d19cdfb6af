using UnityEngine;

/// <summary>
/// One ability's gauge in the run's HUD (UIAbilityManager): a bar that empties over the time the
/// ability lasts, with the score bonus it gives.
/// </summary>
public class UIAbilityGauge : MonoBehaviour
{
	public UISlider slider;
	public UILabel lblBonus;

	public ABILITY_TYPE _type;

	float _startTime;
	float _time;

	public void SetData(ABILITY_TYPE abilityType, float value_p, float bonusScorePer_p)
	{
		_type = abilityType;
		_startTime = Time.time;
		_time = value_p;
		slider.sliderValue = 1f;
		lblBonus.text = bonusScorePer_p > 0 ? string.Format("+{0}%", bonusScorePer_p) : string.Empty;
	}

	/// <summary>
	/// Empties the bar by the time gone since SetData.
	/// </summary>
	public void CheckGague()
	{
		slider.sliderValue = 1f - (Time.time - _startTime) / _time;
	}
}

/*
 * Keeps a vertical stack of ability gauges under this transform, one per ABILITY_TYPE, each placed
 * INTERVAL_Y below the previous one. AddData updates the gauge of that type or instantiates a new
 * one at the bottom; EndGauge removes one and moves every gauge below it up one slot; Init
 * destroys them all and sets the stack's position by tournament mode.
 */
using UnityEngine;
using System.Collections.Generic;


//---------------------------------------------
// 스킬들 게이지 출력시 매니징
//---------------------------------------------

public class UIAbilityManager: MonoBehaviour
{	
	private const int INTERVAL_Y = 40;
	
	public UIAbilityGauge preUiAbilityGauge;
	public List<UIAbilityGauge> uiAbilityGaugeList = new List<UIAbilityGauge>();
	
	/// <summary>
	/// Shared loop counter; each method resets it before use, and EndGauge finishes GetGauge before
	/// starting its own loop.
	/// </summary>
	private int i;

	public void Init()
	{
		i = 0;
		while (i < uiAbilityGaugeList.Count)
		{
			Destroy(uiAbilityGaugeList[i].gameObject);
			++i;
		}
		
		uiAbilityGaugeList.Clear();


		if (Main.GetInstance().isTournamentMode)
		{
			transform.localPosition = new Vector3(-120, 495, 0);
		}
		else
		{
			transform.localPosition = new Vector3(-120, 455, 0);
		}
	}

	public void AddData(ABILITY_TYPE abilityType, float value_p)
	{
		AddData(abilityType, value_p, 0);
	}
		
		
	public void AddData(ABILITY_TYPE abilityType, float value_p, float bonusScorePer_p)
	{
		UIAbilityGauge uiAbilityGauge = GetGauge(abilityType);
		if (uiAbilityGauge == null)
		{
			uiAbilityGauge = Instantiate(preUiAbilityGauge) as UIAbilityGauge;
					
			uiAbilityGaugeList.Add(uiAbilityGauge);
					
			// New gauges go below the last one: the third gauge makes Count 3 and gets y = -80.
			int intervalY = INTERVAL_Y * (uiAbilityGaugeList.Count - 1);
					
			uiAbilityGauge.transform.parent = transform;
			uiAbilityGauge.transform.localPosition = Vector3.up * -intervalY;
			
			
			SceneManager.GetInstance().ChangeAtlasByLanuage(uiAbilityGauge.gameObject);
		}
		uiAbilityGauge.SetData(abilityType, value_p, bonusScorePer_p);		
	}
	
	private UIAbilityGauge GetGauge(ABILITY_TYPE abilityType)
	{
		i = 0;
		while (i < uiAbilityGaugeList.Count)
		{			
			if (uiAbilityGaugeList[i]._type == abilityType)
			{				
				return uiAbilityGaugeList[i];
			}
			++i;
		}
		
		return null;
	}
	
	public void CheckGauge()
	{
		i = 0;
		while (i < uiAbilityGaugeList.Count)
		{
			uiAbilityGaugeList[i].CheckGague();
			++i;
		}
	}
	
	public void EndGauge(ABILITY_TYPE abilityType)
	{
		UIAbilityGauge uiAbilityGauge = GetGauge(abilityType);
		if (uiAbilityGauge != null)
		{
			i = 0;
			while (i < uiAbilityGaugeList.Count)
			{
				// Example: gauges at y 0, -40 and -80; ending the second moves the third from -80
				// to -40 before the second is removed, so a gauge added next lands at -80 again.
				if (i > uiAbilityGaugeList.IndexOf(uiAbilityGauge))
				{
					Vector3 tmpPos = uiAbilityGaugeList[i].transform.localPosition;					
					tmpPos.y += INTERVAL_Y;					
					uiAbilityGaugeList[i].transform.localPosition = tmpPos;					
				}
				++i;
			}


			uiAbilityGaugeList.Remove(uiAbilityGauge);
			Destroy(uiAbilityGauge.gameObject);
		}
	}
}

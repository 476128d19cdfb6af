/*
 * LevelInfo holds a vehicle's gameplay bonuses. InitToBase sets the base times and wing-coin rate.
 * AdditionSkillInfo then adds a fixed increment for each listed skill code, a score bonus for the
 * last skill level and a score percent for each level. The step properties reverse this: each
 * subtracts its base and divides by its increment to count that kind's bonus skills. Call
 * InitToBase before AdditionSkillInfo, or the steps will not count from zero.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class LevelInfo
{
	/// <summary>
	/// Only InitToBase sets this, to zero; no method here raises it.
	/// </summary>
	public	int		cost;
	public	Xfloat	timeMagnet			=	0.0f;
	public	Xfloat	timeBigStar			=	0.0f;
	public	Xfloat	timeBig				=	0.0f;
	public	Xfloat	timeBooster			=	0.0f;
	public	Xfloat	rateWingCoin		=	0.0f;
	public	Xfloat	bonusScorePercent	=	0.0f;
	public	Xint	skillRankBonus		=	0;
	public	Xint	skillScoreBonus		=	0;
	public	Xint	distanceScoreBonus	=	0;
	public	Xfloat	rateWingCoinBalloon	=	0.0f;
	public	Xfloat	rateBigMagnet		=	0.0f;
	public	Xfloat	rateSpecialFever	=	0.0f;
	public	Xfloat	rateSpecialPanel	=	0.0f;
	public	Xfloat	legendStar			=	0.0f;
	public	Xint	revive				=	0;

	// The shop's five bars: the star time is shown as the bridge, and each step is one bonus
	// skill's increment above the base value of InitToBase.
	public	Xfloat	timeBridge			{	get	{	return timeBigStar;	}	}
	/// <summary>
	/// Example: two magnet skills give timeMagnet 5 + 2 + 2 = 9, so (9 - 5) / 2 = 2. The int cast
	/// truncates toward zero.
	/// </summary>
	public	int		stepMagnet			{	get	{	return (int)((timeMagnet - 5.0f) / 2.0f);	}	}
	public	int		stepBridge			{	get	{	return (int)((timeBigStar - 5.0f) / 2.0f);	}	}
	public	int		stepWingCoin		{	get	{	return (int)((rateWingCoin - 60.0f) / 10.0f);	}	}
	public	int		stepBig				{	get	{	return (int)((timeBig - 5.0f) / 2.0f);	}	}
	/// <summary>
	/// The booster increment is 0.5, not 2. Base 1.0 plus two booster skills gives 2.0, so (2.0 -
	/// 1.0) / 0.5 = 2.
	/// </summary>
	public	int		stepBooster			{	get	{	return (int)((timeBooster - 1.0f) / 0.5f);	}	}

	// Initi level info to base
	public void InitToBase()
	{
		// These base values must match the ones the step properties subtract, or every step count
		// shifts.
		timeMagnet			=	5.0f;
		timeBigStar			=	5.0f;
		rateWingCoin		=	60.0f;
		timeBig				=	5.0f;
		timeBooster			=	1.0f;	
		cost				=	0;
	}
	
	// Add skill and level bonuses
	public void AdditionSkillInfo(List<int> skills, int lastSkillLevel, int level)
	{
		// Loop over skills
		foreach(int skillData in skills)
		{
			// Switch to skill type
			switch(skillData)
			{
			case SKILL_DEFINE.HELP_MAGNET_TIME:
			case SKILL_DEFINE.HELP_MAGNET_TIME_2:
				timeMagnet =	timeMagnet + 2.0f;
				break;
			case SKILL_DEFINE.HELP_WING_COIN_PER:
			case SKILL_DEFINE.HELP_WING_COIN_PER_2:
				rateWingCoin	=	rateWingCoin + 10.0f;
				break;
			case SKILL_DEFINE.HELP_STAR_TIME:
			case SKILL_DEFINE.HELP_STAR_TIME_2:
				timeBigStar		=	timeBigStar + 2.0f;
				break;
			case SKILL_DEFINE.HELP_BOOSTER_TIME:
			case SKILL_DEFINE.HELP_BOOSTER_TIME_2:
			case SKILL_DEFINE.HELP_BOOSTER_TIME_3:
				timeBooster		=	timeBooster + 0.5f;
				break;
			case SKILL_DEFINE.HELP_BIG_TIME:
			case SKILL_DEFINE.HELP_BIG_TIME_2:
			case SKILL_DEFINE.HELP_BIG_TIME_3:
				timeBig			=	timeBig + 2.0f;
				break;
			case SKILL_DEFINE.HELP_SCORE_BONUS:
			case SKILL_DEFINE.HELP_SCORE_BONUS_2:
				skillScoreBonus	=	skillScoreBonus + 5;
				break;
			case SKILL_DEFINE.HELP_SCORE_BONUS_3:
			case SKILL_DEFINE.HELP_SCORE_BONUS_4:
				skillScoreBonus	=	skillScoreBonus + 20;
				break;
			case SKILL_DEFINE.HELP_SKILL_RANK_UP:
				skillRankBonus	=	skillRankBonus + 10;
				break;
			case SKILL_DEFINE.HELP_DISTANCE_SCORE:
				distanceScoreBonus=	distanceScoreBonus + 100;
				break;
			case SKILL_DEFINE.HELP_WING_COIN_BALLOON:
				rateWingCoinBalloon=rateWingCoinBalloon + 1;
				break;
			case SKILL_DEFINE.HELP_WING_COIN_BALLOON_2:
				rateWingCoinBalloon=rateWingCoinBalloon + 2;
				break;
			case SKILL_DEFINE.HELP_BIG_MAGNET:
				rateBigMagnet=rateBigMagnet + 3;
				break;
			case SKILL_DEFINE.HELP_BIG_MAGNET2:
				rateBigMagnet=rateBigMagnet + 7;
				break;
			case SKILL_DEFINE.HELP_SPECIAL_FEVER:
				rateSpecialFever=rateSpecialFever + 3;
				break;
			case SKILL_DEFINE.HELP_SPECIAL_FEVER2:
				rateSpecialFever=rateSpecialFever + 7;
				break;
			case SKILL_DEFINE.HELP_SPECIAL_PANEL:
				rateSpecialPanel=rateSpecialPanel + 2;
				break;
			case SKILL_DEFINE.HELP_SPECIAL_PANEL2:
				rateSpecialPanel=rateSpecialPanel + 3;
				break;
			case SKILL_DEFINE.HELP_LEGEND_STAR:
				legendStar=legendStar + 2;
				break;
			case SKILL_DEFINE.HELP_LEGEND_STAR2:
				legendStar=legendStar + 3;
				break;
			case SKILL_DEFINE.HELP_REVIVE:
				revive	=	revive + 1;
				break;
			}
		}

		// Example: a lastSkillLevel of 3 adds 30 on top of any score bonus from the skill codes.
		skillScoreBonus	=	skillScoreBonus + (10 * lastSkillLevel);

		// Each of the first 25 levels adds 1 percent and each later level adds 2. Example: level
		// 30 gives 25 + 5 * 2 = 35. A level of zero or less adds nothing.
		for(int loop  = 0; loop < level; ++loop)
		{
			if(loop < 25)	bonusScorePercent=bonusScorePercent + 1;
			else			bonusScorePercent=bonusScorePercent + 2;
		}
	}
}

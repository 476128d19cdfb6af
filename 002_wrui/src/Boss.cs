/*
 * Drives a boss that, after a six-second intro, loops through randomly chosen skills without end.
 * Each round picks an ability from the inspector list and plays a wind-up: a jump, a card pick or
 * a spear cast. It then fires the skill through main a set number of times, returns any card,
 * waits, and starts the next round. The chained coroutines share _curBossAbility, _curPhase and
 * curCard as the round's state. The phase rises with the count of finished skills and selects
 * which PhaseData supplies the timings and object counts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween;

public class Boss : FieldObject {

	public Animation bossAni;

	[System.Serializable]
	public class BossCard {
		public Transform trans;
		public Animator ani;
		public Vector3 oriPos;

		public void Init() {
			trans.transform.localPosition = oriPos;
			trans.localEulerAngles = new Vector3(0, -50, -10);
			ani.Play("boss_card_idle");
		}
	}

	public BossCard questionCard;
	public BossCard cloudCard;
	public BossCard cannonCard;

	public ParticleSystem pickEff;
	public ParticleSystem scaleEff;

	[Header("----------- 보스 스킬들 수치 입력하세욤")]
	public List<BossAbilityData> bossAbilityList;

	[System.Serializable]
	public class BossAbilityData {
		public BOSS_SKILL_TYPE skillType;
		public int skillGroup;
		public PhaseData phaseData1;
		public PhaseData phaseData2;
		public PhaseData phaseData3;
	}

	[System.Serializable]
	public class PhaseData {
		public float startAniTime;
		public int objectNum;
		public int times; //반복 시이간
		public float interval; //반복 간격
		public float endWaitTime;

	}

	private int _curPhase;
	private int _countUseSkill;
	BossAbilityData _curBossAbility = new BossAbilityData();
	public bool isStart;

	public Animator connectAni, wandAni, stampAni, hitAni;

	/// <summary>
	/// Only CARD_MYSTERY sets objType and only the spear skills set shootType; every other skill
	/// passes whatever values an earlier round left.
	/// </summary>
	int objType;
	SHOOT_TYPE shootType;

	BossCard curCard;
	public void Init() {
		gameObject.SetActive(true);
		isStart = false;
		// A value of -1 matches no group unless an entry uses -1, so the first pick after Init is
		// unrestricted.
		preGroup = -1;
		_curBossAbility = new BossAbilityData();
		_curPhase = 0;
		_countUseSkill = 0;
		pickEff.Stop();
		scaleEff.Stop();
		connectAni.gameObject.SetActive(false);
		wandAni.gameObject.SetActive(false);
		stampAni.gameObject.SetActive(false);
		hitAni.gameObject.SetActive(false);
		ResetColor();
		ani.anim = ResourceManager.GetInstance().GetRunnerSprite("BOSS1", ani);
		PlayIdle();
		questionCard.Init();
		cloudCard.Init();
		cannonCard.Init();
		StartCoroutine(coInit());
	}

	public void Disable() {
		stampAni.gameObject.SetActive(false);
		gameObject.SetActive(false);
	}

	public void Stop() {
		StopAllCoroutines();
		PlayIdle();
	}

	void PlayBossStartSound() {
		SoundManager.GetInstance().bossStart.PlaySound();
	}
	IEnumerator coInit() {
		bossAni.Play("Start");

		// isStart stays false for these six seconds while the Start animation plays; the skill
		// loop begins only afterwards.
		yield return new WaitForSeconds(6);

		isStart = true;
		StartSkill();
	}

	void StartSkill() {
		ChoiceAbility();
		StartCoroutine(coStartSkill());
	}

	int preGroup = -1;

	/// <summary>
	/// Picks a random entry and retries by recursion while its group equals the previous one, so
	/// the list must be non-empty and, after the first pick, must hold more than one group.
	/// </summary>
	void ChoiceAbility() {
		int rndIndex = Random.Range(0, bossAbilityList.Count);
		if(bossAbilityList[rndIndex].skillGroup == preGroup) {
			ChoiceAbility();
		} else {
			preGroup = bossAbilityList[rndIndex].skillGroup;
			_curBossAbility = bossAbilityList[rndIndex];
		}
	}

	IEnumerator coStartSkill() {

		switch(_curBossAbility.skillType) {
			case BOSS_SKILL_TYPE.GROUND_ICEVOLT:
				Jump();
				break;
			case BOSS_SKILL_TYPE.GROUND_OBJECT:
				Jump();
				break;
			case BOSS_SKILL_TYPE.CARD_CLOUD:
				PickCard(cloudCard);
				break;
			case BOSS_SKILL_TYPE.CARD_CANNON:
				PickCard(cannonCard);
				break;
			case BOSS_SKILL_TYPE.CARD_MYSTERY:
				PickCard(questionCard);
				break;
			case BOSS_SKILL_TYPE.SPEAR:
			case BOSS_SKILL_TYPE.SPEAR2:
			case BOSS_SKILL_TYPE.SPEAR3:
				ani.Play("attack2");
				EffectManager.GetInstance().StartParticle(wandAni);
				SoundManager.GetInstance().bossSpear.PlaySound();
				break;
		}
		yield return new WaitForSeconds(GetPhaseData.startAniTime);

		StartCoroutine(coSkill(GetPhaseData.times, GetPhaseData.interval));
	}

	IEnumerator coSkill(int count, float interval) {

		switch(_curBossAbility.skillType) {
			case BOSS_SKILL_TYPE.CARD_MYSTERY:
				objType = Random.Range(0, 2);
				break;
			case BOSS_SKILL_TYPE.SPEAR:
			case BOSS_SKILL_TYPE.SPEAR2:
				shootType = EventMapManager.GetInstance().GetBossSpearShootObjType();
				break;
			case BOSS_SKILL_TYPE.SPEAR3:
				shootType = EventMapManager.GetInstance().GetBossSpearShootObjType2();
				break;
		}

		int times = 0;
		// With times 3 and interval 0.5, the skill fires three times over about 1.5 seconds,
		// because the loop also waits after the last shot.
		while(times < count) {
			main.PlayBossSkill(_curBossAbility.skillType, GetPhaseData.objectNum, objType, shootType);
			yield return new WaitForSeconds(interval);

			times++;

		}

		// The phase is updated before coEndSkill reads endWaitTime, so the fifth finished skill
		// already uses phaseData2 for its end wait.
		_countUseSkill++;
		CheckPhase();
		PlayIdle();

		StartCoroutine(coEndSkill());
	}

	IEnumerator coEndSkill() {
		switch(_curBossAbility.skillType) {
			case BOSS_SKILL_TYPE.GROUND_ICEVOLT:
				break;
			case BOSS_SKILL_TYPE.GROUND_OBJECT:
				break;
			case BOSS_SKILL_TYPE.CARD_CLOUD:
				backCard(cloudCard);
				break;
			case BOSS_SKILL_TYPE.CARD_CANNON:
				backCard(cannonCard);
				break;
			case BOSS_SKILL_TYPE.CARD_MYSTERY:
				backCard(questionCard);
				break;
			case BOSS_SKILL_TYPE.SPEAR:
			case BOSS_SKILL_TYPE.SPEAR2:
			case BOSS_SKILL_TYPE.SPEAR3:
				break;
		}

		yield return new WaitForSeconds(GetPhaseData.endWaitTime);
		StartSkill();
	}

	void CheckPhase() {
		// Counts 0–4 give phase 0, counts 5–9 give phase 1, and counts of 10 or more give phase 2.
		if(_countUseSkill < 5) {
			_curPhase = 0;
		} else if(_countUseSkill < 10) {
			_curPhase = 1;
		} else {
			_curPhase = 2;
		}
	}


	void Jump() {
		ani.Play("attack3");
		bossAni.Play("boss_jump2");
	}

	void Down() {
		ani.Play("attack4");
		CameraManager.GetInstance().StartEarthquake(1f, 10f, "V");
		EffectManager.GetInstance().StartParticle(stampAni);
		SoundManager.GetInstance().bossStamp.PlaySound();
	}

	private void PlayIdle() {
		EffectManager.GetInstance().StopParticle(wandAni);
		EffectManager.GetInstance().StopParticle(connectAni);
		ani.Play("idle");
	}

	void PickCard(BossCard card) {
		EffectManager.GetInstance().StartParticle(connectAni);
		SoundManager.GetInstance().pickCard.PlaySound();
		curCard = card;
		ani.Play("attack1");
		card.ani.SetTrigger("pick");

		// Kills any running tween on the card, then slides it to (-500, 0, 0) over 0.7 seconds;
		// EndPickCard runs when the slide completes.
		Holoville.HOTween.HOTween.Kill(card.trans);
		if(!Holoville.HOTween.HOTween.IsTweening((card.trans))) {
			Holoville.HOTween.HOTween.To(card.trans, 0.7f, new TweenParms().Prop("localPosition", new Vector3(-500, 0, 0)).Ease(EaseType.EaseInCubic).OnComplete(EndPickCard));
		}
		card.trans.localEulerAngles = Vector3.zero;

		pickEff.transform.localPosition = card.trans.localPosition;
		pickEff.Play();
	}

	Vector3 _pos;
	void EndPickCard() {
		_pos = curCard.trans.localPosition;
		// Sets the picked card's depth to 410 and plays the scale effect at the card's final spot.
		_pos.z = 410;
		curCard.trans.localPosition = _pos;
		scaleEff.transform.localPosition = _pos;
		scaleEff.Play();

	}

	void backCard(BossCard card) {
		// The depth reset uses curCard while the tween uses card; coEndSkill passes the same card
		// that PickCard stored, so both refer to one card.
		_pos = curCard.trans.localPosition;
		_pos.z = 0;
		curCard.trans.localPosition = _pos;
		card.ani.SetTrigger("back");
		Holoville.HOTween.HOTween.Kill(card.trans);
		if(!Holoville.HOTween.HOTween.IsTweening((card.trans))) {
			Holoville.HOTween.HOTween.To(card.trans, 0.7f, new TweenParms().Prop("localPosition", card.oriPos).Ease(EaseType.EaseInCubic).OnComplete(EndCard));
		}
	}

	/// <summary>
	/// Restores the resting tilt on curCard once the return tween finishes.
	/// </summary>
	void EndCard() {
		curCard.trans.localEulerAngles = new Vector3(0, -50, -10);
	}

	public int GetCurPhase {
		get {
			// Outside ALICE mode this reports 0, while GetPhaseData ignores the mode and always
			// uses _curPhase.
			return (main.gameMode == Main.GAME_MODE.ALICE) ? _curPhase : 0;
		}
	}
	public PhaseData GetPhaseData {
		get {
			switch(_curPhase) {
				case 0:
					return _curBossAbility.phaseData1;
				case 1:
					return _curBossAbility.phaseData2;
				default:
					return _curBossAbility.phaseData3;
			}
		}
	}


	//여기부터는 타격 입었을때
	public void Hit() {
		// Places the hit effect at a random offset, with x in [-60, 60) and y in [-100, 100),
		// since the integer Random.Range excludes its maximum. The flash lasts 0.2 seconds.
		hitAni.transform.localPosition = new Vector3(Random.Range(-60, 60), Random.Range(-100, 100));
		EffectManager.GetInstance().StartParticle(hitAni);
		EffectManager.GetInstance().StartEffect("type_flash", this, 0.2f);

		SoundManager.GetInstance().PlayBossHitSound();
	}
}

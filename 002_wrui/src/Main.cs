using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's main loop object: the run's mode, runner and distance, which the field objects read,
/// and the opening of the popup that a server action names.
/// </summary>
public class Main : MonoBehaviour
{
	static Main instance;

	public static Main GetInstance()
	{
		return instance;
	}

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// The tutorial run's steps go on every frame while the tutorial is on (its object active).
	/// </summary>
	void Update()
	{
		if (tutorialManager != null && tutorialManager.gameObject.activeSelf)
		{
			tutorialManager.ManageTutorialStep();
		}
	}

	/// <summary>
	/// The smoothed time of a frame, which moving things scale their steps by.
	/// </summary>
	public static float globalSmoothDeltaTime
	{
		get { return Time.smoothDeltaTime; }
	}

	/// <summary>
	/// The event runs, each with its spawn tables (EventMapManager): the cloud-and-cannon run, the
	/// boss run and the soul run.
	/// </summary>
	public enum GAME_MODE
	{
		PONGKU,
		ALICE,
		SOUL,
	}

	public GAME_MODE gameMode;
	public bool isTournamentMode;
	public Player player;
	/// <summary>
	/// The field's background objects; the first one's animation comes from the background bundle.
	/// </summary>
	public FieldObject[] bgObjects;
	public Xfloat distance = 0f;
	/// <summary>
	/// While set, whatever the runner meets dies (it is invincible).
	/// </summary>
	public bool isAllKilling;
	public ItemStatusManager itemStatusManager = new ItemStatusManager();
	public TutorialManager tutorialManager;

	/// <summary>
	/// The boss's skill brings objectNum objects onto the field (of objType for the mystery card, of
	/// shootType for the wand). The classes of those objects (ice bolts, shot stars, coins,
	/// fireballs, spears) are not in this code, so nothing is brought.
	/// </summary>
	public void PlayBossSkill(BOSS_SKILL_TYPE skillType, int objectNum, int objType, SHOOT_TYPE shootType)
	{
	}

	/// <summary>
	/// The named effect's art at x, y on the field; there is no renderer, so nothing is drawn.
	/// </summary>
	public void CreateFieldEffect(string effectName, float x, float y)
	{
	}

	/// <summary>
	/// Opens the popup that an in-app action names, with the action's event id and value (and, for
	/// an action popup, its options), as the server's P_PopupData and P_ActionPopup carry them.
	/// "eventinfo" opens the event popup on the event that eventId names (the default event when
	/// none); any other name is one of the shop's popups (PET, CHAR, RIDE, SHOPCARD,
	/// EVT_EVENT_PACKAGE, ...), and the shop opens on it. eventVal and options are the in-app
	/// event's own, which these popups do not read.
	/// </summary>
	public void SetActionPopup(string action, string eventId, string eventVal, Dictionary<string, string> options = null)
	{
		if (action == "eventinfo")
		{
			if (UIManager.GetInstance().popupEventInfo == null)
			{
				GameObject go = UIManager.GetInstance().AttatchPopupToMenuCamera("popup_eventInfo", new Vector3(0, 0, 474f));
				UIManager.GetInstance().popupEventInfo = go.GetComponent<UIPopupEventInfo>();
				SceneManager.GetInstance().ChangeAtlasByLanuage(go);
			}
			UIManager.GetInstance().popupEventInfo.Open(string.IsNullOrEmpty(eventId) ? "DEFAULT" : eventId);
			return;
		}
		UIManager.GetInstance().GoShopFromRanking(action);
	}
}

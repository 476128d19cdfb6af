using UnityEngine;

/// <summary>
/// The game's main loop object: the run's mode, runner and distance, which the field objects read,
/// and the routing of a screen's action to the popup the action names.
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
	/// Goes to where the action names: the shop, opened on the sub-screen of that name ("CHAR", "PET",
	/// "RIDE", "EVOLUTION", ...). The shop's sub-screens take no options.
	/// </summary>
	public void SetActionPopup(string action, string option1, string option2, string option3)
	{
		UIManager.GetInstance().GoShopFromRanking(action);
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
}

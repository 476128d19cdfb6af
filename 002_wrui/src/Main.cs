using UnityEngine;

/// <summary>
/// The game's main loop object: the run's mode, runner and distance, which the field objects read.
/// </summary>
public class Main : MonoBehaviour
{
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

	static Main instance;

	public GAME_MODE gameMode;
	public bool isTournamentMode;
	public Player player;
	public Xfloat distance = 0f;
	/// <summary>
	/// While set, whatever the runner meets dies (it is invincible).
	/// </summary>
	public bool isAllKilling;
	public ItemStatusManager itemStatusManager = new ItemStatusManager();

	public static Main GetInstance()
	{
		return instance;
	}

	void Awake()
	{
		instance = this;
	}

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

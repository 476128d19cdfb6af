/// <summary>
/// The boss's skills (Boss.BossAbilityData): jumps that bring ice bolts or objects down on the
/// ground, the cloud, cannon and mystery cards, and the three wand (spear) shots.
/// </summary>
public enum BOSS_SKILL_TYPE
{
	GROUND_ICEVOLT,
	GROUND_OBJECT,
	CARD_CLOUD,
	CARD_CANNON,
	CARD_MYSTERY,
	SPEAR,
	SPEAR2,
	SPEAR3,
}

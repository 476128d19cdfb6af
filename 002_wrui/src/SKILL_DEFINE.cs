/// <summary>
/// The ride skills that give run bonuses (LevelInfo), by skill number: a ride's skill numbers are
/// the slots of its skill tree, 0 to 28 here; slot 29 is the last skill, which is levelled on its own.
/// </summary>
public class SKILL_DEFINE
{
	public const int HELP_MAGNET_TIME = 0;
	public const int HELP_MAGNET_TIME_2 = 1;
	public const int HELP_WING_COIN_PER = 2;
	public const int HELP_WING_COIN_PER_2 = 3;
	public const int HELP_STAR_TIME = 4;
	public const int HELP_STAR_TIME_2 = 5;
	public const int HELP_BOOSTER_TIME = 6;
	public const int HELP_BOOSTER_TIME_2 = 7;
	public const int HELP_BOOSTER_TIME_3 = 8;
	public const int HELP_BIG_TIME = 9;
	public const int HELP_BIG_TIME_2 = 10;
	public const int HELP_BIG_TIME_3 = 11;
	public const int HELP_SCORE_BONUS = 12;
	public const int HELP_SCORE_BONUS_2 = 13;
	public const int HELP_SCORE_BONUS_3 = 14;
	public const int HELP_SCORE_BONUS_4 = 15;
	public const int HELP_SKILL_RANK_UP = 16;
	public const int HELP_DISTANCE_SCORE = 17;
	public const int HELP_WING_COIN_BALLOON = 18;
	public const int HELP_WING_COIN_BALLOON_2 = 19;
	public const int HELP_BIG_MAGNET = 20;
	public const int HELP_BIG_MAGNET2 = 21;
	public const int HELP_SPECIAL_FEVER = 22;
	public const int HELP_SPECIAL_FEVER2 = 23;
	public const int HELP_SPECIAL_PANEL = 24;
	public const int HELP_SPECIAL_PANEL2 = 25;
	public const int HELP_LEGEND_STAR = 26;
	public const int HELP_LEGEND_STAR2 = 27;
	public const int HELP_REVIVE = 28;
}

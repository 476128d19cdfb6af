/// <summary>
/// What the event runs shoot or drop, in the order of EventMapManager's weight tables
/// (CreateObjectChance), whose picked index is cast to this.
/// </summary>
public enum SHOOT_TYPE
{
	BRONZE_STAR,
	SILVER_STAR,
	GOLD_STAR,
	EVT_COIN,
	FIREBALL,
	TIME5,
	TIME10,
	COIN_BALL,
	STAR_BALL,
	HEART5,
	HEART10,
}

namespace lormevex
{
	/// <summary>
	/// The shop's product groups. The names go to the server as productType; the groups before
	/// CHAR feed the shop's icons.
	/// </summary>
	public enum PRODUCT_TYPE
	{
		ITEM,
		LIFE,
		MONEY,
		GOLD,
		CHAR,
		PET,
		RELIC_BOX,
		RELIC_SOCKET,
		RIDE,
		RIDE_EV,
		SPECIAL,
		BOOSTER_PACK,
	}

	/// <summary>
	/// What a price is paid in: the prefix of a server price ("MONEY:100"), or CASH for real money.
	/// </summary>
	public enum COST_TYPE
	{
		CASH,
		MONEY,
		GOLD,
		CP,
		RIDESTONE,
		SP,
	}

	/// <summary>
	/// A product's badge, from none to the strongest; the shop shows the strongest of a group.
	/// </summary>
	public enum ICON_TYPE
	{
		NONE,
		NEW,
		HOT,
		SALE,
	}

	public enum FIELD_VALUE_TYPE
	{
		EX,
	}

	public enum TOURNAMENT_CMD
	{
		RESERVE,
	}

	public enum ShopLuckyPotionOptionKeys
	{
		USE_METHOD,
	}
}

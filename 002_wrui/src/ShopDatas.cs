using System.Collections.Generic;
using lormevex;

/// <summary>
/// The shop's products as the screens read them, from the server's price data in Shop: each list
/// is a new list of new ShopItemData in the server's order, so a screen may sort or change it.
/// </summary>
public class ShopDatas
{
	static ShopDatas instance;

	public static ShopDatas GetInstance()
	{
		if (instance == null)
		{
			instance = new ShopDatas();
		}
		return instance;
	}

	public List<ShopItemData> GetCharPackList()
	{
		return GetList(PRODUCT_TYPE.CHAR);
	}

	public List<ShopItemData> GetPetItemList()
	{
		return GetList(PRODUCT_TYPE.PET);
	}

	public List<ShopItemData> GetArtifactPackList()
	{
		return GetList(PRODUCT_TYPE.RELIC_BOX);
	}

	public List<ShopItemData> GetItemList()
	{
		return GetList(PRODUCT_TYPE.ITEM);
	}

	/// <summary>
	/// A product's price goes to the cost of the currency it names; its original price (ORG_PRC) to
	/// op; its option (QTY, or an item's count) to quentity.
	/// </summary>
	List<ShopItemData> GetList(PRODUCT_TYPE type)
	{
		List<ShopItemData> list = new List<ShopItemData>();
		if (!Shop.productDic.ContainsKey(type))
		{
			return list;
		}

		foreach (ProductInfo info in Shop.productDic[type].Values)
		{
			ShopItemData data = new ShopItemData();
			data.id = info.id;
			data.name = info.text;
			data.cash = info.cash;
			data.op = info.org_cost;
			int.TryParse(info.option, out data.quentity);

			switch (info.cost_type)
			{
			case COST_TYPE.MONEY:
				data.cost_money = info.cost;
				break;
			case COST_TYPE.GOLD:
				data.cost_gold = info.cost;
				break;
			case COST_TYPE.CP:
				data.cost_cp = info.cost;
				break;
			}
			list.Add(data);
		}
		return list;
	}

	/// <summary>
	/// The ruby (the server's GOLD) price of the slot type's next expansion step, from the server's
	/// SLOT_EXPANSION list (one price a step); "0" past its last step.
	/// </summary>
	public string GetExpansionSlotPrice(string slotType, int step)
	{
		if (!Shop.expansionSlotPriceDic.ContainsKey(slotType) || step < 0 || step >= Shop.expansionSlotPriceDic[slotType].Count)
		{
			return "0";
		}
		return Shop.expansionSlotPriceDic[slotType][step];
	}

	/// <summary>
	/// The product of that type and id, or null when the server sells none.
	/// </summary>
	public ProductInfo GetProductInfo(PRODUCT_TYPE type, string productId)
	{
		if (!Shop.productDic.ContainsKey(type) || !Shop.productDic[type].ContainsKey(productId))
		{
			return null;
		}
		return Shop.productDic[type][productId];
	}

	/// <summary>
	/// The skill points a ride's skill costs (the server's RIDE_ABILITY prices, by skill number).
	/// </summary>
	public int GetVehicleSkillPrice(int skillNum)
	{
		return Shop.vehicleSkillupPrice[skillNum];
	}

	/// <summary>
	/// The price of evolving the ride (its RIDE_EV product), or null when it cannot be evolved. The
	/// product's text is the notice (dc) shown before the evolution popup.
	/// </summary>
	public ItemPrice GetVehicleEvPrice(string vehicleCode)
	{
		if (!Shop.productDic.ContainsKey(PRODUCT_TYPE.RIDE_EV) || !Shop.productDic[PRODUCT_TYPE.RIDE_EV].ContainsKey(vehicleCode))
		{
			return null;
		}

		ProductInfo info = Shop.productDic[PRODUCT_TYPE.RIDE_EV][vehicleCode];
		ItemPrice price = new ItemPrice();
		price.id = info.id;
		price.price = info.price;
		price.text = info.text;
		price.dc = info.text;
		price.op = info.org_cost;
		if (info.cost_type == COST_TYPE.GOLD)
		{
			price.gold = info.cost;
		}
		else if (info.cost_type == COST_TYPE.MONEY)
		{
			price.money = info.cost;
		}
		return price;
	}

	/// <summary>
	/// The money the ride's next level costs at its level (a ride may take its prices from another
	/// ride's list, Shop.levelupPriceLink); 0 when the list has no price for that level. The
	/// evolution level does not change the price.
	/// </summary>
	public int GetLevelUpPrice(string vehicleCode, int level, int evolutionLevel)
	{
		string priceCode = Shop.levelupPriceLink.ContainsKey(vehicleCode) ? Shop.levelupPriceLink[vehicleCode] : vehicleCode;
		if (!Shop.rideLevelupPriceDic.ContainsKey(priceCode))
		{
			return 0;
		}

		List<ItemPrice> prices = Shop.rideLevelupPriceDic[priceCode];
		if (level < 1 || level > prices.Count)
		{
			return 0;
		}
		return prices[level - 1].money;
	}

	/// <summary>
	/// The strongest badge of a product group ("SALE", "HOT", "NEW" or "NONE"): the groups before
	/// CHAR keep theirs in Shop.shopIconDic, the others on each product (ProductInfo.icon).
	/// </summary>
	public string GetSellType(PRODUCT_TYPE type)
	{
		ICON_TYPE icon = ICON_TYPE.NONE;
		if (Shop.shopIconDic.ContainsKey(type))
		{
			icon = Shop.shopIconDic[type];
		}
		else if (Shop.productDic.ContainsKey(type))
		{
			foreach (ProductInfo info in Shop.productDic[type].Values)
			{
				if (info.icon > icon)
				{
					icon = info.icon;
				}
			}
		}
		return icon.ToString();
	}

	public bool IsSaleCharacterPack()
	{
		return GetSellType(PRODUCT_TYPE.CHAR) == "SALE";
	}

	public bool IsSalePetPack()
	{
		return GetSellType(PRODUCT_TYPE.PET) == "SALE";
	}

	public bool IsSaleVehicle()
	{
		return GetSellType(PRODUCT_TYPE.RIDE) == "SALE";
	}

	public bool IsSaleArtifactPack()
	{
		return GetSellType(PRODUCT_TYPE.RELIC_BOX) == "SALE";
	}
}

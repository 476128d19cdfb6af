/*
 * Static price and icon tables for the shop, plus the record types stored in them. Shop's
 * dictionaries start empty and are shared by every caller; products are grouped by PRODUCT_TYPE
 * and then by a string key, and each artifact enchant table maps a string key to an int-to-int
 * map.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace lormevex
{
	public class Shop
	{
		public static ICON_TYPE shopTotalIcon = ICON_TYPE.NONE;
		
		public static Dictionary<PRODUCT_TYPE, ICON_TYPE> shopIconDic = new Dictionary<PRODUCT_TYPE, ICON_TYPE>();
		
		//제품 구입 가격 등록
		public static Dictionary<PRODUCT_TYPE, Dictionary<string, ProductInfo>> productDic = new Dictionary<PRODUCT_TYPE, Dictionary<string, ProductInfo>>();
		
		//어빌리티 제품 가격 등록
		public static Dictionary<string, ItemPrice> petAbilityItemPriceDic = new Dictionary<string, ItemPrice>(); //펫 어빌리티는 레벨별 가격을 두지 않음. 펫별로 가격 설정
		
		public static Dictionary<string, int> charEnchantPriceDic = new Dictionary<string, int>(); //unlockId
		public static Dictionary<string, int> charSellPriceDic = new Dictionary<string, int>(); //unlockId
		
		public static Dictionary<string, Dictionary<int, int>> artifactEnchantPriceDic = new Dictionary<string, Dictionary<int, int>>();

		public static Dictionary<string, Dictionary<int, int>> artifactEnchantByRubyPriceDic = new Dictionary<string, Dictionary<int, int>>();

		public static Dictionary<string, Dictionary<int, int>> artifactEnchantByRideStonePriceDic = new Dictionary<string, Dictionary<int, int>>();

		public static bool isArtifactEnchantPriceSale = false;
		public static bool isRideLevelupPriceSale = false;
		public static bool isCharEnchantPriceSale = false;

		public static Dictionary<string, List<string>> expansionSlotPriceDic = new Dictionary<string, List<string>>(); //reqInvCode, labels
		
		public static Dictionary<string, List<ItemPrice>> rideLevelupPriceDic = new Dictionary<string, List<ItemPrice>>();  //소울 카운트
		public static Dictionary<string, string> levelupPriceLink = new Dictionary<string, string>();
		
		public static List<int> vehicleSkillupPrice = new List<int>();  //소울 카운트
	}

	public class ProductInfo
	{
		public string id = string.Empty;			//메세지키(SHOP_PRICE_00 등)
		public string cash = string.Empty;			//캐시
		public string price = string.Empty;
		public string text = string.Empty;          //상품 표시(36000 골드 등)
		public string option = string.Empty;
		public string banner = string.Empty;
		public int index;
		
		public COST_TYPE cost_type;
		public int cost;
		public int org_cost;

		public string url = string.Empty;

		public ICON_TYPE icon;
		public bool isLimited = false;

		public int chance = 0;

		public DateTime dueDate;
		private TimeSpan _ts;
		
		public bool isRemain
		{
			get
			{
				// Truncating to whole seconds means the product stops counting as available once
				// less than one second remains.
				this._ts = dueDate - DateTime.Now;
				return((int)this._ts.TotalSeconds > 0);
			}
		}
	}

	public class SelectProductPackage
	{
		public PRODUCT_TYPE type;	//this.productDic의 타입과 동일
		public string key; 			//this.productDic의 키와 동일
		public string prdCode;		//결제코드 동일
		public string img;
		public DateTime dueDate;
		public string title;		//타임 타이틀 변경된 제목

		//개별 상품 리스트
		public Dictionary<string, SelectProductData> selectProductDataDic;

		private TimeSpan _ts;
		
		public bool isRemain
		{
			get
			{
				// Same check as ProductInfo.isRemain: active only while at least one whole second
				// is left before dueDate.
				this._ts = dueDate - DateTime.Now;
				return((int)this._ts.TotalSeconds > 0);
			}
		}
	}

	public class SelectProductData
	{
		public string product;
		public string price;
		public int state; //0:구매완료, 1:아직 구매 않함
		
		public string priceData;
		public string stateData;
		
		public int cost {
			get {
				// Parses the text after the first colon of price, so "X:300" gives 300; a price
				// with no colon throws IndexOutOfRangeException, and the parse repeats on every
				// read.
				return int.Parse( price.Split(':')[1] );
			}
		}
	}

	public class ItemPrice {
		public string id = string.Empty;			//메세지키(SHOP_PRICE_00 등)
		public string cash = string.Empty;			//캐시
		public string price = string.Empty;
		public string text = string.Empty;          //상품 표시(36000 골드 등)
		public string icon = string.Empty;
		public string dc = string.Empty;			//notice shown before buying
		
		public int gold;
		public int money;
		public int cp;

		public int rideStone;
		public int op;

		public int quentity;
	}
}

/*
 * Declares the data shapes for request and response messages. Request classes derive from
 * ToS_PACKETBASE and response classes from ToC_PACKETBASE, and most come in pairs with the same
 * name suffix. The P_-prefixed records nest inside them, and BoosterInfo is a separate holder. No
 * class has methods or constructors, and every member is a public field, so code that fills or
 * reads these objects works with the fields by name. Unset fields keep C# defaults: null for
 * strings, arrays, lists and dictionaries, and 0 for ints. BoosterInfo is the exception and sets
 * its own defaults. The using directive supplies the Dictionary and List field types.
 */
using System.Collections.Generic;

namespace lormevex
{
/// <summary>
/// BoosterInfo sits in namespace lormevex, while the packet classes below are in the global
/// namespace. Code that uses it from there must qualify or import the namespace.
/// </summary>
public class BoosterInfo
{

	/// <summary>
	/// Every BoosterInfo field starts at 0 or string.Empty rather than null, so the string fields
	/// of a fresh instance can be read without null checks, unlike those of the packet classes
	/// below.
	/// </summary>
	public int price = 0;
	// 구매 가격
	public int opPrice = 0;
	// 할인 구매 가격
	public int minPercent = 0;
	// 최소 확률
	public int maxPercent = 0;
	// 최대 확률
	public int countPerDay = 0;
	// 하루 구매 가능 수
	public int cooltime = 0;
	// 쿨타임
	public string fullInfo = string.Empty;
	// 전체 정보
	public string type = string.Empty;


}
}

/// <summary>
/// The booster request carries its booster details as one string, not as a BoosterInfo instance,
/// and ToS_FINISHGAME_BOOSTER does the same.
/// </summary>
public class ToS_PLAYGAME_BOOSTER : ToS_PACKETBASE
{
		
	public string boostInfo; 	


}

public class ToS_FINISHGAME_BOOSTER : ToS_PACKETBASE
{
		
	public string boostInfo; 	


}

public class ToS_BUYLIFE : ToS_PACKETBASE
{
		
	public int lifeCount; 	


}

public class ToS_BUYMONEY : ToS_PACKETBASE
{
		
	public int moneyCount; 	


}

public class ToS_CHARACTERUNLOCK : ToS_PACKETBASE
{
		
	public string characterCode; 	


}

public class ToS_RIDEUNLOCK : ToS_PACKETBASE
{
		
	public string rideCode; 	


}

public class ToS_RIDEEVOLUTION : ToS_PACKETBASE
{
		
	public string rideCode; 	


}

public class ToS_BUYPET : ToS_PACKETBASE
{
		
	public string petCode; 	


}

/// <summary>
/// This class has no fields of its own, so it carries only what ToS_PACKETBASE holds, as do the
/// other empty packet classes in this file.
/// </summary>
public class ToS_ADDPETSLOT : ToS_PACKETBASE
{
		
}

/// <summary>
/// Every field is a string, vote included, unlike the int voteRanking sent in ToS_WRVOTEBESTRUNNER.
/// </summary>
public class P_WRBestRunner
{
		
	public string nickname; 	
	public string picture; 	
	public string lwopts; 	
	public string vote; 	
	public string strk; 	
	public string wrbc; 	


}

/// <summary>
/// The matching ToC_PAYMENT reply reports results in separate fields: ok_orderIdList for succeeded
/// orders and failedPaymentData for failures, plus transaction fields.
/// </summary>
public class ToS_PAYMENT : ToS_PACKETBASE
{
		
	public string signedData; 	
	public string signature; 	
	public string transactionData; 	


}

public class ToS_MSGBLOCKTOGGLE : ToS_PACKETBASE
{
		
	public string msgBlock; 	


}

public class ToS_REFRESHSYSTEMALERT : ToS_PACKETBASE
{
		
}

/// <summary>
/// Each price category is a string array and stays null when not filled; only inventory_size and
/// pet_inventory_size are ints.
/// </summary>
public class P_PriceData
{
		
	public string[] life; 	
	public string[] money; 	
	public string[] gold; 	
	public string[] item; 	
	public string[] character; 	
	public string[] ride; 	
	public string[] ev_ride; 	
	public string[] levelup; 	
	public string[] leveluplist; 	
	public string[] leveluptype; 	
	public string[] hcpet; 	
	public string[] petslot; 	
	public string[] hcpet_10_money; 	
	public string[] hcpet_10_gold; 	
	public string[] pet_price; 	
	public int inventory_size; 	
	public string[] enchant; 	
	public string[] booster; 	
	public string[] artifacts; 	
	public string[] artifactLvUp; 	
	public string[] artifactSocket; 	
	public string[] artifactList; 	
	public string[] pet_ability; 	
	public int pet_inventory_size; 	


}

public class P_PromotionPopup
{
		
	public string icon; 	
	public string title; 	
	public string text; 	
	/// <summary>
	/// options stays null unless it is assigned, so readers must check it before looking up keys.
	/// </summary>
	public Dictionary<string,string> options; 	
	public string productName; 	
	public string productType; 	
	public string productId; 	
	public string priceType; 	
	public string priceText; 	


}

public class P_CouponData
{
		
	public string code; 	
	public int type; 	
	public int count; 	
	public string title; 	
	public string desc; 	
	public string buttons; 	


}

/// <summary>
/// Each record describes one play session and is used as an element of
/// ToS_SYNCOFFGAMES.playGameList; play results are ints, while item lists and playData are strings.
/// </summary>
public class P_PlayGameData
{
		
	public string characterCode; 	
	public string rideCode; 	
	public string petId; 	
	public string petId2; 	
	public string buyItemList; 	
	public int handled; 	
	public int playScore; 	
	public int playDistance; 	
	public int playMoney; 	
	public int playTime; 	
	public int todayMissionSuccess; 	
	public int beatCount; 	
	public string sCode; 	
	public string playData; 	


}

public class ToS_SYNCOFFGAMES : ToS_PACKETBASE
{
		
	/// <summary>
	/// As an array, playGameList can hold several sessions in one request; the ToC_SYNCOFFGAMES
	/// reply returns its own newSyncCheckCode beside the results.
	/// </summary>
	public P_PlayGameData[] playGameList; 	
	public string syncCheckCode; 	


}

public class ToS_WRBESTRUNNERLIST : ToS_PACKETBASE
{
		
}

public class ToS_WRVOTEBESTRUNNER : ToS_PACKETBASE
{
		
	public int voteRanking; 	


}

public class ToS_SETTING : ToS_PACKETBASE
{
		
	public string type; 	
	public string val; 	


}

public class P_Achievement
{
		
	public int complete_flag; 	
	public string name; 	
	public string desc; 	
	public string btn; 	
	public string btn_goto; 	
	public string unit; 	
	public int progress; 	
	public int max_progress; 	
	public int lv; 	
	public string reward; 	


}

public class ToC_PLAYGAME_BOOSTER : ToC_PACKETBASE
{
		
	/// <summary>
	/// Only the two booster replies add an error_reason string; the other replies add no error
	/// field of their own.
	/// </summary>
	public string error_reason; 	

}

public class ToC_FINISHGAME_BOOSTER : ToC_PACKETBASE
{
		
	public string error_reason; 	

}

public class ToC_BUYLIFE : ToC_PACKETBASE
{
		
}

public class ToC_BUYMONEY : ToC_PACKETBASE
{
		
}

public class ToC_CHARACTERUNLOCK : ToC_PACKETBASE
{
		
	public string characterCode; 	

}

public class ToC_RIDEUNLOCK : ToC_PACKETBASE
{
		
	public string rideCode; 	

}

public class ToC_RIDEEVOLUTION : ToC_PACKETBASE
{
		
	public string rideCode; 	

}

public class ToC_BUYPET : ToC_PACKETBASE
{
		
	public string newPetId; 	

}

public class ToC_ADDPETSLOT : ToC_PACKETBASE
{
		
	public int totalPetSlot; 	

}

public class ToC_PAYMENT : ToC_PACKETBASE
{
		
	public string ok_orderIdList; 	
	public string failedPaymentData; 	
	public string transactionResult; 	
	public string transactionId; 	

}

public class ToC_MSGBLOCKTOGGLE : ToC_PACKETBASE
{
		
	public string msgBlock; 	

}

public class ToC_REFRESHSYSTEMALERT : ToC_PACKETBASE
{
		
}

public class ToC_SYNCOFFGAMES : ToC_PACKETBASE
{
		
	/// <summary>
	/// Each entry is an unnamed string array, so readers reach its values by position.
	/// </summary>
	public List<string[]> playResultList; 	
	public int bestScore; 	
	public int bestDist; 	
	public string bestOpts; 	
	public int weekScore; 	
	public int weekDist; 	
	public string weekOpts; 	
	public int bestDistRecord; 	
	public int weekDistRecord; 	
	public Dictionary<string,P_FriendData> updatedFriendDatas; 	
	public int messageCount; 	
	public int todayMissionStatus; 	
	public Dictionary<string,string> statDatas; 	
	public int resetRecordTime; 	
	public string resetRecordMsg; 	
	public int myLastWeekScore; 	
	public int myLastWeekDist; 	
	public string myLastWeekOpts; 	
	public P_PromotionPopup promotion; 	
	public string newSyncCheckCode; 	

}

public class ToC_WRBESTRUNNERLIST : ToC_PACKETBASE
{
		
	/// <summary>
	/// ToC_WRBESTRUNNERLIST and ToC_WRVOTEBESTRUNNER have the same two fields, so code that reads
	/// the runner map and leftVoteCount can treat both replies alike.
	/// </summary>
	public Dictionary<string,P_WRBestRunner> bestRunnerList; 	
	public string leftVoteCount; 	

}

public class ToC_WRVOTEBESTRUNNER : ToC_PACKETBASE
{
		
	public Dictionary<string,P_WRBestRunner> bestRunnerList; 	
	public string leftVoteCount; 	

}

public class ToC_SETTING : ToC_PACKETBASE
{
		
	public string type; 	
	public string val; 	

}

public class ToS_BUYCHARACTERPACK : ToS_PACKETBASE
{
		
	public string pack_code; 	
	public string etc; 	

}

public class ToC_BUYCHARACTERPACK : ToC_PACKETBASE
{
		
	public Dictionary<string,P_Character> characters; 	
	/// <summary>
	/// This field is spelled wrPoint here but wrpoint in ToC_BUYARTIFACTPACK, so code touching both
	/// replies must use each spelling as written.
	/// </summary>
	public int wrPoint; 	
	public string etc; 	

}

public class ToS_BUYARTIFACTPACK : ToS_PACKETBASE
{
		
	public string pack_code; 	
	public string etc; 	

}

public class ToC_BUYARTIFACTPACK : ToC_PACKETBASE
{
		
	public string pack_code; 	
	public string artifact_code; 	
	/// <summary>
	/// artifacts holds one P_Artifact object, not a collection.
	/// </summary>
	public P_Artifact artifacts; 	
	public string fail_reward; 	
	public int wrpoint; 	
	public string etc; 	

}

public class ToS_UNLOCKARTIFACTSOCKET : ToS_PACKETBASE
{
		
	public string artifact_type; 	
	public string etc; 	

}

public class ToC_UNLOCKARTIFACTSOCKET : ToC_PACKETBASE
{
		
	public string artifact_type; 	
	public string etc; 	

}

public class ToS_ACHIEVEMENTREWARD : ToS_PACKETBASE
{
		
	public string achievementCategory; 	
	public string etc; 	

}

public class ToC_ACHIEVEMENTREWARD : ToC_PACKETBASE
{
		
	public string achievementCategory; 	
	public string msg; 	
	public string etc; 	

}

/// <summary>
/// The request and the ToC_ACHIEVEMENTPROGRESS reply declare the same four fields with the same
/// types.
/// </summary>
public class ToS_ACHIEVEMENTPROGRESS : ToS_PACKETBASE
{
		
	public string achievementCategory; 	
	public int type; 	
	public int progress; 	
	public string etc; 	

}

public class ToC_ACHIEVEMENTPROGRESS : ToC_PACKETBASE
{
		
	public string achievementCategory; 	
	public int type; 	
	public int progress; 	
	public string etc; 	


}

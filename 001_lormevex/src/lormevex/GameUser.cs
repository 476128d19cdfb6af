/*
 * Plain data holders for a player's profile, play results, shop offers, tournaments and timed game
 * events. Most event and offer classes keep an absolute due date and decide whether they are still
 * active by subtracting the local clock on every read, so the answer changes over time with no
 * update call. A few classes derive display values from their fields: experience progress, the
 * effective stage level, a tournament cut index and a stage score lookup.
 */
using UnityEngine;
using System.Collections.Generic;

namespace lormevex
{
public class GameUser
{
		public string mid;
		public string userID;
		public string image_url = "";
		public string nickname;
		public string f_Nick;
		public string wrClass;
		public int rankPointLevel;
		public long bestScore;
		public int bestDistance;

		public long weekScore;
		public int weekDist;
		public string weekOptions;
		public List<string> bestOptionsList;
		public List<string> weekOptionsList;

		public long myLastWeekScore;
		public string myLastWeekOpts;
		public List<string> myLastWeekOptsList;
		
		public int	weekDistance;
		public int	myLastWeekDistance;

		public bool isBlockMessage;
		public bool isKakaoBlock;
		public bool isInvited;

		public int nextMessage;
		public System.DateTime nextMessageDate = System.DateTime.Now;

		//use item_data
		public Dictionary<string, P_Character> characterData = null;  //char_name:P_Character
		public Dictionary<string, P_Ride> rideData = null;  //ride_name:P_Ride
		public Dictionary<string, P_Pet> petData = null;  //pet_name:P_Pet
		public Dictionary<string, P_Artifact> artifactData = null;  //art_name:P_Artifact

		/// <summary>
		/// Like the four item dictionaries above, this starts null until assigned, so a lookup
		/// needs a null check first.
		/// </summary>
		public Dictionary<string, string> extraData = null;  //extraKey:data

		public Dictionary<string, string> vehicleSpData = null;//weapon:vehicleName 구조로 shopv1 에서만 쓰입니다.

		public long stageModeScore;
		public string stageModeOptions = string.Empty;
}

public class PlayResult
{
	public int addedExp;
	public int addedGold;
	public int eventGold;
	public int boostGold;

	public bool isUsedExpBoost;
	public bool isUsedSuperExpBoost;
	public bool isUsedGoldBoost;
	public int goldBoostRate;
}
public class MysteryBoxInfo
{
	public string itemType;
	public string itemGrade;
	public int itemLevel;
	public bool isRandom;

	public string petType;
	public string itemCharType;
	public string boxGrade;
	public int leftcount;
	public int totalCount;
}
public class SpecialProductInfo
{
	public string productId;
	public string url;
	public string action;
	public string price;
	public string reward;
	public string leftSec;
	public string title;
	public string iapCode;
	public string guide;
	public ICON_TYPE icon;
}
public class BannerInfo
{
	public string key;
	public string bannerImg;
	public string actionType;
	public string actionData;
	public string popupImage;
	public string leftSec;
	public string option;
	public System.DateTime dueDate;
	public bool isRemain
	{
		get
		{
			// Casting to int truncates toward zero, so a due date 0.9 seconds away already reads
			// as expired.
			return (int)(this.dueDate - System.DateTime.Now).TotalSeconds > 0;
		}
	}
}
public class GoldBonusInfo
{
	public System.DateTime dueDate;
	public int leftSec;
	public bool isOn;
	public int bonusRate;
	private System.TimeSpan _ts;
	
	public bool isRemain
	{
		get
		{
			// Stores the remaining span in _ts as a side effect; the bonus counts only while isOn
			// is set and at least one whole second remains.
			this._ts = dueDate - System.DateTime.Now;
			return (this.isOn && (int)this._ts.TotalSeconds > 0);
		}
	}
}
public class PongkuModInfo
{
	public System.DateTime lifeDueDate;
	public System.DateTime EvtDueDate;
	public int life;
	public string imgUrl;
	/// <summary>
	/// Both arrays are fixed at three slots, so only indexes 0 to 2 are valid.
	/// </summary>
	public int[] mod_stars = new int[3];
	public bool[] mod_firstRwd = new bool[3];

	public P_Character eventModeChar = new P_Character();

	public bool isRemain
	{
		get
		{
			// Unlike BannerInfo, this compares the untruncated double, so any positive fraction of
			// a second still counts as remaining.
			return (EvtDueDate- System.DateTime.Now).TotalSeconds > 0;
		}
	}
}

public class BossModInfo
{
	public System.DateTime lifeDueDate;
	public System.DateTime EvtDueDate;
	public int life;
	public string imgUrl;

	public List<string> guidImgUrlList;

	/// <summary>
	/// These three objects are created with the instance, so they start non-null before any data is
	/// assigned.
	/// </summary>
	public BossData bossData = new BossData();
	public BossModMissionData personalMissionData = new BossModMissionData();
	public BossModMissionData serverMissionData = new BossModMissionData();

	public bool isRemain
	{
		get
		{
			return (EvtDueDate- System.DateTime.Now).TotalSeconds > 0;
		}
	}
}

public class SoulModInfo
{
	public System.DateTime lifeDueDate;
	public System.DateTime EvtDueDate;
	public int life;
	public string imgUrl;

	public string guidImgUrl;
	public int monsterScore;
	
	public string button;
	public string btnUrl;

	public bool isRemain
	{
		get
		{
			return (EvtDueDate- System.DateTime.Now).TotalSeconds > 0;
		}
	}
}
public class BossData
{
	public string bossId;
	public long bossTotalHp;
	public long bossDamagedHp;
}
public class BossModMissionData
{
	public string reward;
	public int rewardCount;

	public int step;
	public int progress;
	public int goal;
	public bool complete;
	public bool isReward
	{
		get
		{
			// True once progress reaches goal; with both left at their default 0 it is already
			// true.
			return(this.progress >= this.goal);
		}
	}
}
public class ChristmasModInfo
{
	public string key;
	public string type;
	public string imgUrl;
	public int eventShoeCount;
	public int leftSendShoe;
	public int lastReward;
	public System.DateTime dueDate;
	public bool isRemain
	{
		get
		{
			return (int)(this.dueDate - System.DateTime.Now).TotalSeconds > 0;
		}
	}
}
public class MikuModInfo
{
	public System.DateTime lifeDueDate;
	public System.DateTime EvtDueDate;
	public int life;
	public string imgUrl;
	public string guidImgUrl;
	public int snowflake;
	public bool isRemain
	{
		get
		{
			return (EvtDueDate- System.DateTime.Now).TotalSeconds > 0;
		}
	}
}
public class MikuModCollectionInfo
{
	public List<int> collectionMiku;
	public System.DateTime EvtDueDate;
	public string imgUrl;
	public int lastReward;

	public bool isRemain
	{
		get
		{
			return (this.EvtDueDate- System.DateTime.Now).TotalSeconds > 0;
		}
	}
}
public class MikuModResultInfo
{
	public int getCoin;
	public int getSnow;
	public int bonusSnow;
	public string grade;
	public int playTime;
}
public class DowLastOption
{
	public string character;
	public string ride;
	public string petSky;
	public string petLand;
	public string petSupport;

	public string relayCharacter;

	public string rune; 		//rune_perfectJump,rune_speed
	public string runeEx;

	public string acc;			//acc_recovery,acc_magnet
	public string accEx;
}

public class StageDayInfo
{
	public long score;
	public string opts;
	public int rank;
	public string rate;
	public string status;
	public bool cast;
	public int lvMax;
	public int level;
	
	public int totalCount;
	public List<long> scoreBounds;
	public List<int> levelShoesCounts;
	
	public int userSetLevel = -1;
	public int currentLevel
	{
		get
		{
			// Any userSetLevel of 0 or more overrides level, and setting it back to -1 returns to
			// the stored level.
			if(this.userSetLevel > -1)
			{
				return this.userSetLevel;
			}else{
				return this.level;
			}
		}
	}
	public bool today;
	
	public System.DateTime finish_sec;
	public System.DateTime nextday_sec;
}

public class StageRewardResult
{
	public int score;
	public int rank;
	public string rwdKeyType;
	public int keyCount;
	public int rewardGold;
	public int rewardLife;
	public int tier;
};

public class MonthlyPetData
{
	public string pet;
	public int leftSec;
	public System.DateTime dueDate;
	private System.TimeSpan _ts;
	
	public bool isRemain
	{
		get
		{
			return (calculatedLeftSec > 0);
		}
	}

	public int calculatedLeftSec
	{
		get
		{
			this._ts = dueDate - System.DateTime.Now;
			// Recomputed from dueDate on each read, separate from the stored leftSec field;
			// isRemain is true only while this is at least 1.
			return (int)this._ts.TotalSeconds;
		}
	}
}
public class SimpleMysteryButtonData
{
	public string priceType;
	public int price;
	public int count;
	public int dc;
}

public class TournamentMonthCutData
{
	public long score;
	public int money;
	public int gold;
}

public class TournamentTotalData
{
	public System.DateTime serverTime;
	public System.DateTime parseTime;
	public string season;
	public System.DateTime dueDate;
	public List<int> medalPoints;
	public List<int> medals;
	public int tmPoint;
	public List<TournamentMonthCutData> cutDatas;
	
	public System.DateTime curTime
	{
		get
		{
			// Moves server time forward by the local time since parsing: serverTime 12:00:00
			// parsed 90 seconds ago gives 12:01:30.
			return this.serverTime + (System.DateTime.Now - this.parseTime);
		}
	}
	
	public int myScoreIndex
	{
		get
		{
			
			if(this.cutDatas != null)
			{
				// The first cut whose score tmPoint meets wins: cuts 500, 300, 100 with tmPoint
				// 320 give 1, and tmPoint 50 or a null list gives -1.
				for(int i =0; i < cutDatas.Count; i++)
				{
					if(this.tmPoint >= this.cutDatas[i].score)
					{
						return i;
					}
				}
			}
			return -1;
		}
	}
}

public class TournamentEachData
{
	public string key;
	public string type;
	public long myRecord;
	public List<long> scoreBounds;
	public List<string> rewards;
	public string tier;
	public string status;
	public string feeType;
	public int fee;
	public System.DateTime dueDate;
	public int tryCount;
}

public class TournamentEachResultData
{
	public long score;
	public string tier;
	public string medalCount;
	public string rewardType;
	public string rewardValue;
	
}
public class TournamentMonthResultData
{
	public string season;
	public List<int> medals;
	public int tmPoint;
	public List<TournamentMonthCutData> cutDatas;
	public string tier;
	
	public int rewardMoney;
	public int rewardGold;
}



public class UserDetailData
{
	/// <summary>
	/// Both sides are allocated here so callers can fill targetData and myData directly without
	/// creating them.
	/// </summary>
	public UserDetailData()
	{
		this.targetData = new UserDetailInfo();
		this.myData = new UserDetailInfo();
	}
	
	public UserDetailInfo targetData;
	public UserDetailInfo myData;

}
public class UserDetailInfo
{
	public int level;
	public int exp;
	public int expMin;
	public int expMax;
	
	public string skin;

	public string character;
	public string characterLevel;
	public string characterGrade;
	
	public string vehicle;
	public string vehicleLevel;
	public string vehicleEvol;
	
	public string petLand;
	public string petSky;
	public string petSupport;
	
	public string rune;
	public string runeEx;
	
	public string acc;
	public string accEx;

	public string group;

	public long leagueScore;
	public long score;
	public long LeagueDist;
	public long dist;
	public int totalPlay;

	public Dictionary<string, UserInfoStageData> stageDataDic = new Dictionary<string, UserInfoStageData>();

	public bool isMaxLevel
	{
		get
		{
			// Equal or inverted bounds leave no range to fill, so they count as max level and
			// expPercent reports 1.
			return (this.expMin >= this.expMax);
		}
	}
	public float expPercent
	{
		get
		{
			if(this.isMaxLevel) return 1f;
			
			float val 		= this.exp - this.expMin;
			float maxVal 	= this.expMax - this.expMin;
			
			float rate = 0;
			// Guards the division; exp 150 with bounds 100 to 300 gives 50 / 200 = 0.25. The rate
			// is not clamped, so exp below expMin gives a negative value.
			if(val != 0 && maxVal != 0)
			{
				rate = val / maxVal;
			}
			
			return rate;
		}
	}
	
	public long GetStageScore(string dow_p) {
		// A missing key returns 0 instead of throwing KeyNotFoundException.
		if (stageDataDic.ContainsKey (dow_p)) {
			return stageDataDic[dow_p].score;
		} else {
			return 0;
		}
	}
}
public class UserInfoStageData
{
	public int level;
	public long score;
}
}

/*
 * Declares data-only types that hold named values, mostly strings, ints, longs, arrays and
 * string-keyed dictionaries, with no methods, so all reading and filling happens elsewhere. Each
 * class except ToC_ERROR derives from ToC_PACKETBASE, and those with no fields carry only what the
 * base defines. Several types repeat field names and types from ToC_INIT or from each other, such
 * as the play loadouts, result arrays, record values and mystery box data. With no constructors,
 * every reference field starts null and every number starts at zero until assigned.
 */
using System.Collections.Generic;

/// <summary>
/// Scores are typed long and distances int throughout, so a score may exceed the int range while a
/// distance may not; the wr-prefixed fields form a parallel set beside the plain best and week
/// records.
/// </summary>
public class ToC_INIT : ToC_PACKETBASE
{
	public string mid;						// 유저 기본정보
	public long bestScore;
	public int bestDistRecord;
	public long weekScore;
	public int weekDist;
	public string weekOpts;
	public Dictionary<string, P_FriendData> friendDatas;	// 프렌드 정보
	public Dictionary<string, string> lastOptions;			// 마지막 플레이 옵션 저장돼 있는 값
	public int leftMsgCount;
	public string messageAllow;
	public Dictionary<string, string> statDatas;
	public Dictionary<string, string> initOptions;			// 게임 초기 설정 옵션 데이터
	public int resetRecordTime;								// 초기화 되기까지 남은 시간
	public string resetRecordMsg;							// 초기화 알림문
	public long myLastWeekScore;
	public int myLastWeekDist;
	public string myLastWeekOpts;
	public int wrResetRecordTime;
	public int wrBlockRecordTime;
	public string wrResetRecordMsg;
	public long wrMyLastWeekScore;
	public int wrMyLastWeekDist;
	public string wrMyLastWeekOpts;
	public string wrMyLastWeekReward;
	/// <summary>
	/// Same value type as wrGroupDatas, kept in a separate dictionary so last week's groups and the
	/// current ones can both be held at once.
	/// </summary>
	public Dictionary<string, P_WRGroupData> wrLastWeekGroupDatas;
	public string wrClassUpPopup;
	public string wrClass;
	public long wrWeekScore;
	public int wrWeekDist;
	public string wrWeekOpts;
	public Dictionary<string, P_WRGroupData> wrGroupDatas;
	public int wrLastWeekRanking;
	public int wrStreak;							// 최대 연승
	public string wrBestRanking;
	public Dictionary<string, int> wrMedal;
	public string wrExpectClass;
	public long stageWeekScore;
	public string stageLastOpts;
	public Dictionary<string, string> rankData;		// 월드 랭킹 정보
	public Dictionary<string, string> mysteryBoxInfo;
	public P_MonthlyPet[] monthlyPetInfo;
	public Dictionary<string, Dictionary<string, string>> selectProductInfo;	// 셀렉트 추천상품
}

/// <summary>
/// Declares no fields of its own, so an instance carries only the members of ToC_PACKETBASE.
/// </summary>
public class ToC_LIFETICK : ToC_PACKETBASE
{
}

/// <summary>
/// The three pet slots are separate fields rather than an array, so each can be null on its own;
/// ToC_PLAY_STAGE repeats this loadout with stageLevel instead of mode and adds relicSocket.
/// </summary>
public class ToC_PLAYGAME : ToC_PACKETBASE
{
	public string mode;						// 모드
	public string playItems;				// 플레이 아이템
	public string characterCode;			// 캐릭터 코드
	public string rideCode;
	public string petId;					// 펫 아이디 코드
	public string petId2;					// 펫 아이디 코드
	public string petId3;					// 펫 아이디 코드
	public string relayCharCode;
	public string[] playOptions;			// 오픈옵션 문자열 배열
	public string gameNotice;
	public P_PlayGameAdv[] advList;			// 모험가방 진행도
}

/// <summary>
/// Uses the same names and types as ToC_INIT for the best, week and wr record values, while friend
/// and group data come under updated-prefixed names.
/// </summary>
public class ToC_FINISHGAME : ToC_PACKETBASE
{
	public string mode;						// 모드
	public string[] playResult;				// 게임 결과
	public long bestScore;
	public int bestDistRecord;
	public long weekScore;
	public int weekDist;
	public string weekOpts;
	public Dictionary<string, P_FriendData> updatedFriendDatas;	// 프렌드 정보
	public Dictionary<string, string> statDatas;
	public string newSyncCheckCode;			// 새로운 싱크코드

	// WorldRanking
	public string wrClass;
	public long wrWeekScore;
	public int wrWeekDist;
	public string wrWeekOpts;
	public Dictionary<string, P_WRGroupData> updatedWRGroupDatas;
	public string wrExpectClass;

	public Dictionary<string, string> rankData; // 월드 랭킹 정보
}

/// <summary>
/// invitedCount is its own int, so nothing here keeps it equal to invitedList.Length, and a null
/// invitedList leaves the count unaffected.
/// </summary>
public class ToC_INVITEDLIST : ToC_PACKETBASE
{
	public string[] invitedList;		// 초대 유저 리스트
	public int invitedCount;			// 초대 유저 수
	public string invitePopupText;		// 초대 멘트
	public string inviteFriendText;		// 초대 멘트
	public string inviteNoticeText;		// 초대 멘트
	public string imageData;			// 유저 이미지
	public int rewardProgress;			// 카카오 초대 진행률
}

public class ToC_INVITEFRIEND : ToC_PACKETBASE
{
	public string msgText;		// 보낼 메세지 
	public string msgUrl;		// 보낼 주소
	public int inviteReward;	// 받은 리워드
	public int invitedCount;	// 초대 카운트
	public int rewardProgress;	// 카카오 초대 진행률
}

/// <summary>
/// nextSendLifeTime and leftMsgCount are the only numbers; leftMsgCount has the same name and type
/// as in ToC_INIT.
/// </summary>
public class ToC_SENDMESSAGE : ToC_PACKETBASE
{
	public string friendId;			// 메시지를 받을 친구의 ID
	public string type;				// 메시지 타입
	public string msgCode;			// 메시지 코드
	public string msgText;			// 메시지 본문
	public string msgUrl;			// 보낼 주소
	public int nextSendLifeTime;
	public int leftMsgCount;
}

public class ToC_MESSAGELIST : ToC_PACKETBASE
{
	public Dictionary<string, P_Message> messages;
}

public class ToC_ACCEPTMESSAGE : ToC_PACKETBASE
{
}

public class ToC_SYSTEMALERT : ToC_PACKETBASE
{
	public string systemAlertCode;
}

/// <summary>
/// userInfo is a flat string-to-string map, so any numeric detail inside it arrives as text.
/// </summary>
public class ToC_USERINFO_DETAIL : ToC_PACKETBASE
{
	public string infoType;			// me/friend
	public string reqUserId;		// 상대방 ID
	public Dictionary<string, string> userInfo;
}

public class ToC_REFRESH_PRICEDATA : ToC_PACKETBASE
{
}

/// <summary>
/// options and resultDatas are typed differently: options is a dictionary, while resultDatas is one
/// string.
/// </summary>
public class ToC_PURCHASE_PRODUCT : ToC_PACKETBASE
{
	public string productType;				// 상품 타입
	public string productId;				// 상품 아이디(구글 앱스토어의 ID와 동일함)
	public string priceData;				// gold/cookie 가격(PriceData의 didReceiveProduct 프로토콜에서 받아오는 값)
	public Dictionary<string, string> options;			// 연동 확인한 옵션들
	public string resultDatas;			// 상품 구매에 대한 결과 데이터
}

public class ToC_RIDELEVELUP : ToC_PACKETBASE
{
	public string rideCode;
}

public class ToC_EVENT : ToC_PACKETBASE
{
	public string eventCode;			// 이벤트 코드
	public int eventValue;				// 이벤트 값
}

public class ToC_REMOVEDATA : ToC_PACKETBASE
{
}

public class ToC_OPENREWARDBOX : ToC_PACKETBASE
{
	public string reward;
}

public class ToC_MESSAGE_TOGGLE : ToC_PACKETBASE
{
	public string messageAllow;
}

public class ToC_REFRESHGOLD : ToC_PACKETBASE
{
}

/// <summary>
/// The n-prefixed and plain cookie amounts are separate int fields; nothing in this type ties one
/// pair to the other.
/// </summary>
public class ToC_ASSETDETAILS : ToC_PACKETBASE
{
	public int nPaidMoney;			// 유료 쿠키
	public int nFreeMoney;			// 무료 쿠키

	public int paidMoney;			// 유료 쿠키
	public int freeMoney;			// 무료 쿠키
	public int paidGold;			// 유료 코인
	public int freeGold;			// 무료 코인
}

public class ToC_STAMPCOMPLETE : ToC_PACKETBASE
{

}

/// <summary>
/// showPicture and joinFlag are strings rather than bools, so a reader compares them as text.
/// </summary>
public class ToC_NICKNAMEPICTURE : ToC_PACKETBASE
{
	public string nickNameReal;
	public string nickName;
	public string showPicture;
	public string joinFlag;
}

public class ToC_ENCHANTCHARACTER : ToC_PACKETBASE
{
	public string mainCharacterIdx;
	public string materialCharacterIdx;
	public int point;
	public string useItem;
	public string etc;
}

/// <summary>
/// Same shape as ToC_WAKE_CHARACTER; ToC_COMBINE_SKIN has the same fields except useItem.
/// </summary>
public class ToC_COMBINECHARACTER : ToC_PACKETBASE
{
	public string characterIdx1;
	public string characterIdx2;
	public string useItem;
	public Dictionary<string, P_Character> characters;
	public string etc;
}

public class ToC_SELL_CHARACTER : ToC_PACKETBASE
{
	public string characterIdx;
}

public class ToC_EVENTPACKAGE : ToC_PACKETBASE
{
	public string code;
	public string etc;
}

public class ToC_EQUIPARTIFACT : ToC_PACKETBASE
{
	public string artifact_code;
	public string etc;
}

/// <summary>
/// isSuccess is an int rather than a bool, and artifacts holds a single P_Artifact, not a
/// collection.
/// </summary>
public class ToC_ARTIFACTLEVELUP : ToC_PACKETBASE
{
	public string artifact_code;
	public string useItem;
	public int isSuccess;
	public int fspoint;
	public P_Artifact artifacts;
	public string etc;
}

public class ToC_PETLEVELUP : ToC_PACKETBASE
{
	public string mainPetIdx;
	/// <summary>
	/// A single string despite the List suffix, not an array.
	/// </summary>
	public string materialPetIdxList;
	public P_Pet retPetInfo;
	public string useItem;
	public string etc;
}

public class ToC_PETEVOLUTION : ToC_PACKETBASE
{
	public string petIdx;
	public P_Pet retPetInfo;
	public string etc;
}

/// <summary>
/// Index, type and level are all ints here, while ToC_RIDEABILITYTRAIN sends its abilityIdx as a
/// string.
/// </summary>
public class ToC_PETABILITYCHANGE : ToC_PACKETBASE
{
	public string petIdx;
	public int abilityIdx;
	public int abilityType;
	public int abilityLv;
	public string etc;
}

public class ToC_PETABILITYLEVELUP : ToC_PACKETBASE
{
	public string petIdx;
	public int abilityIdx;
	public int abilityLv;
	public string etc;
}

/// <summary>
/// Same array type and name as ToC_INIT.monthlyPetInfo.
/// </summary>
public class ToC_MONTHLYPET_REFRESH : ToC_PACKETBASE
{
	public P_MonthlyPet[] monthlyPetInfo;
}

/// <summary>
/// The reset, init and open mystery box payloads all use mysteryBoxInfo with the same name and type
/// as in ToC_INIT.
/// </summary>
public class ToC_RESET_MYSTERYBOX : ToC_PACKETBASE
{
	public Dictionary<string, string> mysteryBoxInfo;
}

public class ToC_INIT_MYSTERYBOX : ToC_PACKETBASE
{
	public Dictionary<string, string> mysteryBoxInfo;
}

public class ToC_OPEN_MYSTERYBOX : ToC_PACKETBASE
{
	public string price;
	public string resultList;
	public string buttonList;
	public Dictionary<string, string> mysteryBoxInfo;
}

public class ToC_WAKE_CHARACTER : ToC_PACKETBASE
{
	public string characterIdx1;
	public string characterIdx2;
	public string useItem;
	public Dictionary<string, P_Character> characters;
	public string etc;
}

public class ToC_SHARE_COMPLETE : ToC_PACKETBASE
{
	public string shareCode;
}

public class ToC_USE_LUCKYPOTION : ToC_PACKETBASE
{
	public string useMethod;
}

public class ToC_CHANGE_OPTION : ToC_PACKETBASE
{
	public Dictionary<string, string> lastOptions;
}

/// <summary>
/// dowKey travels beside dowLastOptions, as it does in ToC_STAGE_DAY_DATAS.
/// </summary>
public class ToC_CHANGE_DOW_OPTION : ToC_PACKETBASE
{
	public string dowKey;
	public Dictionary<string, string> dowLastOptions;
}

public class ToC_STAGE_WEEK_DATAS : ToC_PACKETBASE
{
	public Dictionary<string, string> stageWeekDatas;
}

public class ToC_STAGE_DAY_DATAS : ToC_PACKETBASE
{
	public string dowKey;
	public Dictionary<string, string> stageDayDatas;
	public Dictionary<string, string> dowLastOptions;
}
public class ToC_PLAY_STAGE : ToC_PACKETBASE
{
	public string stageLevel;				// 스테이지 레벨
	public string playItems;				// 플레이 아이템
	public string characterCode;			// 캐릭터 코드
	public string rideCode;
	public string petId;					// 펫 아이디 코드
	public string petId2;					// 펫 아이디 코드
	public string petId3;					// 펫 아이디 코드
	public string relayCharCode;			// 계주 전용 캐릭터 코드
	public string relicSocket;
	public string[] playOptions;			// 오픈옵션 문자열 배열
	public string gameNotice;
	public P_PlayGameAdv[] advList;			// 모험가방 진행도
}
/// <summary>
/// Unlike ToC_FINISHGAME it has no mode or week fields, and carries stageWeekScore and
/// stageLastOpts under the same names as ToC_INIT.
/// </summary>
public class ToC_FINISH_STAGE : ToC_PACKETBASE
{
	public string[] playResult;				// 게임 결과
	public long bestScore;
	public int bestDistRecord;
	public long stageWeekScore;
	public string stageLastOpts;
	public Dictionary<string, string> stageDayDatas;
	public Dictionary<string, P_FriendData> updatedFriendDatas;	// 프렌드 정보
	public Dictionary<string, P_WRGroupData> updatedWRGroupDatas;
	public string wrExpectClass;
	public Dictionary<string, string> statDatas;
	public Dictionary<string, string> rankData; // 월드 랭킹 정보
}
public class ToC_STAGE_REWARD : ToC_PACKETBASE
{
	public string dowKey;
	public Dictionary<string, string> stageRewardResult;
	public Dictionary<string, string> stageWeekDatas;
}
/// <summary>
/// useKeyCount is an int while boxType is a string.
/// </summary>
public class ToC_OPEN_STAGEBOX : ToC_PACKETBASE
{
	public string boxType;
	public int useKeyCount;
}

public class ToC_MISSION_DATAS : ToC_PACKETBASE
{
}

public class ToC_MISSION_REWARD : ToC_PACKETBASE
{
	public string missionId;
}

public class ToC_CHARBOOK_DATAS : ToC_PACKETBASE
{
	public Dictionary<string, int> charBookDatas;
}

public class ToC_PETBOOK_DATAS : ToC_PACKETBASE
{
	public Dictionary<string, int> petBookDatas;
}

public class ToC_ACHIEVEMENT_REWARD : ToC_PACKETBASE
{
	public string achievementId;
}

/// <summary>
/// invenCount and upgradeCount are strings, so any arithmetic on them needs a parse first.
/// </summary>
public class ToC_SLOT_EXPANSION : ToC_PACKETBASE
{
	public string slotType;
	public string invenCount;
	public string upgradeCount;
}

public class ToC_SKIN_EXTRACTION : ToC_PACKETBASE
{
	public string characterIdx;
	public string skinIdx;
}

public class ToC_EQUIP_SKIN : ToC_PACKETBASE
{
	public string characterIdx;
	public string skinIdx;
}

public class ToC_COMBINE_SKIN : ToC_PACKETBASE
{
	public string characterIdx1;
	public string characterIdx2;
	public Dictionary<string, P_Character> characters;
	public string etc;
}

/// <summary>
/// ToC_PLAY_BOSS_MOD has exactly these fields; ToC_PLAY_MIKU_MOD keeps only mod.
/// </summary>
public class ToC_PLAY_MOD : ToC_PACKETBASE
{
	public string mod;
	public P_Character character;
}
public class ToC_FINISH_MOD : ToC_PACKETBASE
{
	public string mod;
}
public class ToC_PLAY_BOSS_MOD : ToC_PACKETBASE
{
	public string mod;
	public P_Character character;
}
/// <summary>
/// Same fields as ToC_FINISH_MIKU_MOD.
/// </summary>
public class ToC_FINISH_BOSS_MOD : ToC_PACKETBASE
{
	public string mod;
	public string[] playResult;		// 게임 결과
}
public class ToC_PLAY_MIKU_MOD : ToC_PACKETBASE
{
	public string mod;
}
public class ToC_FINISH_MIKU_MOD : ToC_PACKETBASE
{
	public string mod;
	public string[] playResult;		// 게임 결과
}

/// <summary>
/// Same nested dictionary type and name as ToC_INIT.selectProductInfo.
/// </summary>
public class ToC_INIT_SELECTPRODUCT : ToC_PACKETBASE
{
	public Dictionary<string, Dictionary<string, string>> selectProductInfo;	// 셀렉트 추천상품
}

public class ToC_RIDEABILITYTRAIN : ToC_PACKETBASE
{
	public string rideCode;
	public string abilityIdx;
	public string priceData;
}

/// <summary>
/// Holds the week and wr fields of ToC_FINISHGAME under the same names, without best records, stats
/// or rankData.
/// </summary>
public class ToC_REFRESH_WEEKRECORD : ToC_PACKETBASE
{
	public long weekScore;
	public int weekDist;
	public string weekOpts;
	public Dictionary<string, P_FriendData> updatedFriendDatas;

	// WorldRanking
	public string wrClass;
	public long wrWeekScore;
	public int wrWeekDist;
	public string wrWeekOpts;
	public Dictionary<string, P_WRGroupData> updatedWRGroupDatas;
}

/// <summary>
/// tmLastMonthPoint is the only number; every other last-month value, including the tier and medal,
/// is a string.
/// </summary>
public class ToC_TOURNAMENT_MONTH_DATAS : ToC_PACKETBASE
{
	public string tmResetRecordMsg;			// 초기화 알림문
	public string tmResetImgUrl;			// 초기화 이미지
	public string tmLastMonthSeason;		// 전 달 시간
	public string tmLastMonthTier;			// 전 달 최종 티어
	public string tmLastMonthMedal;			// 전 달 결산 메달
	public string tmLastMonthBoundary;		// 전 달 최종 구간
	public int tmLastMonthPoint;			// 전 달 결산 점수
	public string tmLastMonthReward;		// 전 달 보상
	public Dictionary<string, string> tmMonthDatas;	// 월간 데이터
}

/// <summary>
/// entryFee is an int while goods is a string.
/// </summary>
public class ToC_TOURNAMENT_EACH_DATAS : ToC_PACKETBASE
{
	public string tmKey;
	public string tmType;
	public string tmCmd;
	public Dictionary<string, string> tmDatas;			// 선택된 각 게임모드에 대한 데이터
	public Dictionary<string, string> tmLastOptions;	// 마지막 플레이 옵션 저장
	public string goods;
	public int entryFee;
}
/// <summary>
/// Same loadout fields as ToC_PLAY_STAGE but without stageLevel, playItems, gameNotice or advList.
/// </summary>
public class ToC_PLAY_TOURNAMENT : ToC_PACKETBASE
{
	public string characterCode;			// 캐릭터 코드
	public string rideCode;
	public string petId;					// 펫 아이디 코드
	public string petId2;					// 펫 아이디 코드
	public string petId3;					// 펫 아이디 코드
	public string relayCharCode;			// 계주 전용 캐릭터 코드
	public string relicSocket;
	public string[] playOptions;			// 오픈옵션 문자열 배열
}
public class ToC_FINISH_TOURNAMENT : ToC_PACKETBASE
{
	public string[] playResult;				// 게임 결과
	public Dictionary<string, string> tmDatas;			// 토너먼트 요구조건
}
/// <summary>
/// Same shape as ToC_STAGE_REWARD, with tmKey in the place of dowKey and month data in the place of
/// week data.
/// </summary>
public class ToC_TOURNAMENT_REWARD : ToC_PACKETBASE
{
	public string tmKey;
	public Dictionary<string, string> tmRewardResult;
	public Dictionary<string, string> tmMonthDatas;
}
public class ToC_CHANGE_TOURNAMENT_OPTION : ToC_PACKETBASE
{
	public string tmType;
	public Dictionary<string, string> tmLastOptions;	// 마지막 플레이 옵션 저장
}

/// <summary>
/// remainAdCount is an int beside the string adType.
/// </summary>
public class ToC_LINE_ADS : ToC_PACKETBASE
{
	public string adType;
	public int remainAdCount;
}
/// <summary>
/// Declares no fields, like the other empty payloads.
/// </summary>
public class ToC_LINE_ADS_LOG : ToC_PACKETBASE
{
}

/// <summary>
/// Does not derive from ToC_PACKETBASE, so it has none of the base's members and cannot be passed
/// where a ToC_PACKETBASE is required.
/// </summary>
public class ToC_ERROR
{
	public string errAct;
	public string errMsg;
	public string cmd;
}

//서버에서 보내질 데이터 클래스.
using System.Collections.Generic;

#region 서버->클라이언트로 보내지는 값들 정의

/// <summary>
/// 서버->클라 친구데이터
/// </summary>
public class P_FriendData
{
	/// <summary>
	/// Scores are long here and in the finish requests, so values beyond int range survive the
	/// round trip.
	/// </summary>
	public long twscr;											//금주타임어택스코어
	public long lwscr;											//서버->클라:직전주타임어택스코어.
	public string rank;											//서버->클라:랭킹
	public Dictionary<string, string> ext;						//X
}

/// <summary>
/// 서버->클라 추천친구 데이터
/// </summary>
public class P_WRGroupData
{
	public string nickname;										//서버->클라:닉네임
	public string picture;										//서버->클라:picture(이미지 확장자는 고정 필요 비용 그룹은 pink, 라이트는 beige) 업로드 된 이미지는 DB에서 Y로 체크해 줄 것.(이미지 Y로 설정하는 Batch작업))
	public long twscr;											//금주타임어택스코어
	public long lwscr;											//서버->클라:직전주타임어택스코어.
	public string rank;											//서버->클라:랭킹
	public Dictionary<string, string> ext;						//X
}

/// <summary>
/// 캐릭터 정보
/// </summary>
public class P_Character
{
	public string type;											//서버->클라:캐릭터 타입
	/// <summary>
	/// level and grade arrive as strings while point is an int, so parse level before comparing it
	/// numerically.
	/// </summary>
	public string level;										//서버->클라:캐릭터 레벨
	public string grade;										//서버->클라:캐릭터 등급
	public int point;											//서버->클라:캐릭터 포인트
	public string opt;											//서버->클라:캐릭터 옵션
	public Dictionary<string, string> skin;						//서버->클라:스킨 옵션
}

/// <summary>
/// 펫 정보
/// </summary>
public class P_Ride
{
	public string level;										//서버->클라:탈것 레벨
	public string evolution;									//서버->클라:진화 레벨
	/// <summary>
	/// Ability levels by slot index. ToS_RIDEABILITYTRAIN sends that index back as a string.
	/// </summary>
	public int[] ability;										//서버->클라:ability 능력치 레벨
	/// <summary>
	/// Starts at 0 in every parsed reply, so the UI must set it before comparing against a new
	/// level.
	/// </summary>
	public int lastAbilityLv;									//X:UI 처리용. 성공여부 체크 사용. 서버에서는 제공 안함.
}

/// <summary>
/// 펫 정보
/// </summary>
public class P_Pet
{
	public string type;											//서버->클라:펫 타입.
	public int lv;												//서버->클라:펫 레벨.
	public int exp;												//서버->클라:펫 경험치(다음 레벨 exp)
	public Dictionary<string, string> ability;					//서버->클라:펫 능력
}

/// <summary>
/// 메시지 정보
/// </summary>
public class P_Message
{
	public string type;											//서버->클라:시스템 메시지 종류
	public string text;											//서버->클라:시스템 메시지 본문
	public string reward;										//서버->클라:시스템 메시지 획득보상
	public int leftsec;											//서버->클라:시스템 메시지 남은시간
}

/// <summary>
/// 강제액션팝업 정보
/// </summary>
public class P_ActionPopup
{
	public string contents;										//서버->클라:팝업내용(팝업2단)
	public string button;										//서버->클라:버튼문구(연결할 버튼명)
	/// <summary>
	/// An int here, while P_PopupData.delay is a string that needs parsing.
	/// </summary>
	public int delay;											//서버->클라:연결 버튼 노출 딜레이(초)
	public string action;										//서버->클라:action(URL:URL가기, INAPP:상세페이지)
	public string eventId;										//서버->클라:id(INAPP)(추가개발필요)
	public int eventVal;										//서버->클라:value(INAPP)(추가개발필요)//일련번호, 몇번째것인지
	public Dictionary<string, string> options;					//서버->클라:상세페이지에 필요한 옵션.
}

/// <summary>
/// 달리고 나서의 광고.
/// </summary>
public class P_PlayGameAdv
{
	public string type;											//서버->클라:광고의 타입. APP:앱광고, URL:URL링크광고;
	public string text;											//서버->클라:APP일 때 노출 필요.text가 제공된다.//URL일 때 비어있음.
	public string imgUrl;										//서버->클라:비어있음.//URL일 때 이미지URL이 온다.
	public string size;											//서버->클라:비어있음.//URL일 때 위 이미지의 사이즈 정보.
	/// <summary>
	/// Products shown are the distance divided by 2000, rounded down: a 5000 m run shows 2.
	/// </summary>
	public int dist;											//서버->클라:달린거리당 상품 노출 필요 - 달린거리 2000m당 1상품 노출
}

/// <summary>
/// 광고.
/// </summary>
public class P_Advertisement
{
	public string imgUrl_RunButton;								//화면->달리기 버튼. 해상도에 따라 강제 체인지 가능성. Xhdpi기준.
	public string imgUrl_RewardBox;								//화면->보상박스. 해상도에 따라 강제 체인지 가능성. Xhdpi기준.
}

/// <summary>
/// 이벤트.
/// </summary>
public class P_Event
{
	public Dictionary<string, string> datas;					//서버-> 클라:말그대로 event 데이터셋.
}

/// <summary>
/// 팝업형 공지.
/// </summary>
public class P_PopupData
{
	/// <summary>
	/// type is an int, but size and delay are numeric strings. Parse them before use: size "20"
	/// means a 20 percent smaller image.
	/// </summary>
	public int type;											//서버->클라:팝업타입->정보성 메시지
	public string size;											//서버->클라:팝업->이미지 크기감소 퍼센트
	public string title;										//서버->클라:팝업타이틀
	public string text;											//서버->클라:팝업내용
	public string image;										//서버->클라:팝업 이미지				(실제 서버에서 제공하는 주소는 다를 수 있음)
	public string delay;										//서버->클라:팝업노출딜레이
	public string button;										//서버->클라:팝업 버튼노출 여부		(Y, N)
	public string actionType;									//서버->클라:바로가기  액션 여부		(NONE, URL, INAPP
	public string actionData;									//서버->클라:바로가기 URL 또는 형식	(URL : 주소, INAPP : eventinfo)
	public string eventId;										//서버->클라:인앱이벤트 실행시 필요										//추가
	public string eventVal;										//서버->클라:인앱이벤트 실행시 필요										//추가
	public Dictionary<string, string> options;
}

public class P_MonthlyPet
{
	public string pet;											//서버->클라:펫 종류
	public int leftSec;											//서버->클라:남은시간(초)
}

public class P_Artifact
{
	public int level;
	public string opt;
}

/// <summary>
/// 데일리미션 클라
/// </summary>
public class P_Mission
{
	public string name;											//서버->클라:미션명
	public string icon;											//서버->클라:이미지 태그
	public string desc;											//서버->클라:미션 설명 문구
	public string move;											//서버->클라:

	public string reward;										//서버->클라:미션 보상(DB에 있는거 그대로 보낼 것)
	public string goal;											//서버->클라:미션 목표
	/// <summary>
	/// goal and progress are both strings, so parse both before comparing, for example "3" against
	/// "5".
	/// </summary>
	public string progress;										//서버->클라:미션 현재값
	public int rcvrwd;											//서버->클라:미션 달성여부(0:진행중, 1:달성(보상획득), 2:달성(보상미획득)
	public int leftsec;											//서버->클라:미션 갱신 남은 시간
}

public class P_Tournament
{
	public string type;											//서버->클라:토너먼트 차수
	public string goods;											//서버->클라:보상 재화
	public string status;											//서버->클라:토너먼트 상태
	public int entryFee;											//서버->클라:참가비
	public int maxEntry;											//서버->클라:토너먼트 최대 참가자 수
	public int entry;												//서버->클라:현재 참가자 수
	/// <summary>
	/// Ten-digit second timestamps fit an int only up to 2147483647.
	/// </summary>
	public int tmStart;												//서버->클라:토너먼트 시작시간( 10 자리 timestamp)
	public int tmEnd;												//서버->클라:토너먼트 종료시간( 10 자리 timestamp)
	public int rewardTime;											//서버->클라:보상지급 시간( 10 자리 timestamp)
	public int totalPlay;											//서버->클라:총 플레이 횟수
}

#endregion

#region 클라이언트->서버로 보내지는 값들 정의
public class ToS_START
{
    /// <summary>
    /// Sent before authentication, so it has no userId or accessToken.
    /// </summary>
    public string lang;												//폰 Locale_getString
    public string cmd;												//"ST"
    public string clientVersion;									//버전 string
}

public class ToS_AUTH
{
	/// <summary>
	/// First request that names the user. It has no accessToken; ToC_AUTH is the reply that carries
	/// one.
	/// </summary>
	public string lang;												//폰 Locale_getString
	public string cmd;												//"AU"
	public string userId;											//대문자. 필요한지 체크
	public string kakaoToken;										//대문자. 필요한지 체크
	public string clientVersion;
	public string[] friends;
	public string deviceName;
	public string osInfo;
	public string macAddress;
	public string appId;
}

public class ToS_PACKETBASE
{
	/// <summary>
	/// Base of every later request: lang and cmd plus the user's id and access token. Subclasses
	/// add only request-specific fields.
	/// </summary>
	public string lang;												//폰 Locale_getString
    public string cmd;
	public string userId;											//고객 userId.
	public string accessToken;					 					//고객AccessToken.
}

public class ToS_INIT : ToS_PACKETBASE
{
    public string deviceToken;
}

public class ToS_LIFETICK : ToS_PACKETBASE
{
}

public class ToS_PLAYGAME : ToS_PACKETBASE
{
    public string mode;
    public string characterCode;
    public string rideCode;
    public string petId;
    /// <summary>
    /// Three pet slots as separate fields. ToS_PLAY_STAGE and ToS_PLAY_TOURNAMENT repeat the same
    /// layout.
    /// </summary>
    public string petId2;
    public string petId3;
    /// <summary>
    /// Lists are sent as one string, not an array. friends in ToS_AUTH is the only string array
    /// among the requests.
    /// </summary>
    public string useItemList;
    public string relayCharCode;
}

public class ToS_FINISHGAME : ToS_PACKETBASE
{
    public string mode;
	/// <summary>
	/// playScore is long while distance and money are int, matching the long scores in
	/// P_FriendData.
	/// </summary>
	public long playScore;                                          //주행스코어
    public int playDistance;                                        //주행거리
    public int playMoney;                                           //주행보상(소모골드 포함된 값)
    public int bonusMoney;                                          //보너스골드(소모골드 미포함된 값)
    public int todayMissionSuccess;                                 //일일임무 달성개수
	public string relayCharCode; //리미티드, 코스튬 정보.
	public string playData; //리미티드, 코스튬 정보.
}

public class ToS_INVITEDLIST : ToS_PACKETBASE
{

}

public class ToS_INVITEFRIEND : ToS_PACKETBASE
{
    public string friendId;
}

public class ToS_SENDMESSAGE : ToS_PACKETBASE
{
    public string friendId;
    public string type;
}

public class ToS_MESSAGELIST : ToS_PACKETBASE
{
}

public class ToS_ACCEPTMESSAGE : ToS_PACKETBASE
{
    public string msgCode;
}

public class ToS_SYSTEMALERT : ToS_PACKETBASE
{
	public string systemAlertCode;
}

public class ToS_USERINFO_DETAIL : ToS_PACKETBASE
{
	public string infoType;
	public string reqUserId;
}

public class ToS_REFRESH_PRICEDATA : ToS_PACKETBASE
{
}

public class ToS_PURCHASE_PRODUCT : ToS_PACKETBASE
{
	public string productType;									//결제상품명, 계열.
	public string productId;									//상품 ID. oGoodsId.
	public string priceData;									//결제가격 - 리스트에서 받아온 값을 기록.
	public Dictionary<string, string> options;						//캐릭터종류, 캐릭터 구매 타입(RANDOM=뽑기, FIXED=구매), 탈것등급
}

public class ToS_RIDELEVELUP : ToS_PACKETBASE
{
	public string rideCode;										//탈것 ID
}

public class ToS_EVENT : ToS_PACKETBASE
{
	public string eventCode;									//이벤트 코드
	public int eventValue;										//이벤트 값
}

public class ToS_REMOVEDATA : ToS_PACKETBASE
{
}

public class ToS_OPENREWARDBOX : ToS_PACKETBASE
{
}

public class ToS_MESSAGE_TOGGLE : ToS_PACKETBASE
{
	public string messageAllow;
}

public class ToS_REFRESHGOLD : ToS_PACKETBASE
{
    public string product_code;
}

public class ToS_ASSETDETAILS : ToS_PACKETBASE
{
}
public class ToS_STAMPCOMPLETE : ToS_PACKETBASE
{
}

/// <summary>
/// 클라->서버
/// </summary>
public class ToS_NICKNAMEPICTURE : ToS_PACKETBASE
{
	public string nickName;										//닉네임.(**)필드가 없으면 보내지 마세요..
	public string showPicture;									//N,그냥 보내지 마세요..("Y"일 경우 대표사진으로 노출 할지 체크 보내지 않으면 둘다 N으로 등록)(**)필드가 없으면 보내지 마세요..
	public string joinFlag;		//N, 그냥 보내지 마세요..("Y"일 경우 닉네임없이 Game Center에 비정상적으로 가입된 사람이 정상가입 요청)(**)필드가 없으면 보내지 마세요..
}


/// <summary>
/// 강화 캐릭터 액션
/// </summary>
public class ToS_ENCHANTCHARACTER : ToS_PACKETBASE
{
	public string mainCharacterIdx; //강화될 캐릭터(각성되거나 일반적인 강화)
	public string materialCharacterIdx; //소모재료로 쓰일 캐릭터
	public string useItem; //강화시 사용한 강화재료
	public string etc; //대비용 데이터
}

/// <summary>
/// 합성 캐릭터 액션
/// </summary>
public class ToS_COMBINECHARACTER : ToS_PACKETBASE
{
	public string characterIdx1; //합성될 캐릭터
	public string characterIdx2; //합성에 쓰일 캐릭터
	public string useItem; //합성시 사용되는 아이템
	public string etc; //대비용 데이터
}

/// <summary>
/// 캐릭터 판매 액션
/// </summary>
public class ToS_SELL_CHARACTER : ToS_PACKETBASE
{
	public string characterIdx;
}

/// <summary>
/// 생일이벤트 보상
/// </summary>
public class ToS_EVENTPACKAGE : ToS_PACKETBASE
{
	public string code;
	public string etc;
}

/// <summary>
/// 유물 장착/해제
/// </summary>
public class ToS_EQUIPARTIFACT : ToS_PACKETBASE
{
	public string artifact_code; //유물 코드, R_NONE은 유물을 모두 해제로 동작
	public string etc;
}

/// <summary>
/// 유물 레벨업
/// </summary>
public class ToS_ARTIFACTLEVELUP : ToS_PACKETBASE
{
	public string artifact_code;
	public string useItem; //레벨업시 될 아이템 개수가 제공됨.
	public string etc;
}


/// <summary>
/// 펫 레벨 업 액션
/// </summary>
public class ToS_PETLEVELUP : ToS_PACKETBASE
{
	public string mainPetIdx; //대상 펫의 인덱스
	/// <summary>
	/// Several indexes packed in one string, unlike the single mainPetIdx.
	/// </summary>
	public string materialPetIdxList; //소모 펫의 인덱스 리스트
	public string useItem; //레벨업시 될 아이템 개수가 제공됨.
	public string etc; //대비용 데이터
}

/// <summary>
/// 펫 에볼루션
/// </summary>
public class ToS_PETEVOLUTION : ToS_PACKETBASE
{
	public string petIdx;
	public string etc;
}

/// <summary>
/// 펫 특성 변경 패킷. 
/// </summary>
public class ToS_PETABILITYCHANGE : ToS_PACKETBASE
{
	public string petIdx; //펫의 인덱스가 제공되어야 한다. 
	public int abilityIdx; //성공적으로 끝났을때 그 특성이 무엇인지 받는다.  매번 조작시 보내지 않고 처리 결과를 받을 때 보낸다.
	public string etc; //대비용 데이터
}

/// <summary>
/// 펫 특성 레벨업 패킷
/// </summary>
public class ToS_PETABILITYLEVELUP : ToS_PACKETBASE
{
	public string petIdx; //펫의 인덱스가 제공되어야 한다. 
	public int abilityIdx; //성공적으로 끝났을때 그 특성이 무엇인지 받는다.  매번 조작시 보내지 않고 처리 결과를 받을 때 보낸다.
	public string etc; //대비용 데이터
}


/// <summary>
/// 한달펫을 새로고침하는 패킷. 
/// </summary>
public class ToS_MONTHLYPET_REFRESH : ToS_PACKETBASE
{
}

/// <summary>
/// 골드로, 모험시 새로운 미스테리박스를 연다. 
/// </summary>
public class ToS_RESET_MYSTERYBOX : ToS_PACKETBASE
{
}

/// <summary>
/// 초기화가 필요할 때 사용. 
/// </summary>
public class ToS_INIT_MYSTERYBOX : ToS_PACKETBASE
{
}

/// <summary>
/// 비긴 패킷.
/// </summary>
public class ToS_OPEN_MYSTERYBOX : ToS_PACKETBASE
{
	/// <summary>
	/// The price travels as text, not as an int.
	/// </summary>
	public string price; //오픈가격
}


/// <summary>
/// 각성 캐릭터
/// </summary>
public class ToS_WAKE_CHARACTER : ToS_PACKETBASE
{
	public string characterIdx1; //각성될 캐릭터
	public string characterIdx2; //각성에 재료용으로 쓰이는 캐릭터
	public string useItem; //각성시 사용되는 아이템 종류
	public string etc; //기타 처리용
}

/// <summary>
/// 공유를 완료하면 서버에 요청.
/// </summary>
public class ToS_SHARE_COMPLETE : ToS_PACKETBASE
{
	public string shareCode;
}


/// <summary>
/// 운수포션을 사용하여 다시 뽑는다.
/// </summary>
public class ToS_USE_LUCKYPOTION : ToS_PACKETBASE
{
	public string useMethod;
}

/// <summary>
/// 레벨업 확률량 변경. 서버에서 합산산 값을 보내주면 그 값으로 변경 할 수 있음.
/// </summary>
public class ToS_CHANGE_OPTION : ToS_PACKETBASE
{
	/// <summary>
	/// Option keys and values are both strings, so numeric rates travel as text.
	/// </summary>
	public Dictionary<string, string> lastOptions;
}


public class ToS_CHANGE_DOW_OPTION : ToS_PACKETBASE
{
	public string dowKey;
	public Dictionary<string, string> dowLastOptions;
}
/// <summary>
/// 패킷 비긴.
/// </summary>
public class ToS_STAGE_WEEK_DATAS : ToS_PACKETBASE
{
}

/// <summary>
/// 패킷 비긴.
/// </summary>
public class ToS_STAGE_DAY_DATAS : ToS_PACKETBASE
{
	public string dowKey;
}

/// <summary>
/// 패킷 비긴.
/// </summary>
public class ToS_PLAY_STAGE : ToS_PACKETBASE
{
	public string dowKey;
	public string stageLevel;
	public string characterCode;
	public string rideCode;
	public string petId;
	public string petId2;
	public string petId3;
	public string useItemList;
	public string relayCharCode;
	public string relicSocket;
	public int useShoeCount;
}

/// <summary>
/// 패킷 비긴.
/// </summary>
public class ToS_FINISH_STAGE : ToS_PACKETBASE
{
	/// <summary>
	/// ToS_STAGE_DAY_DATAS, ToS_PLAY_STAGE, ToS_FINISH_STAGE and ToS_STAGE_REWARD all carry dowKey.
	/// </summary>
	public string dowKey;
	public string stageLevel;
	public long playScore;                                          //주행스코어
	public int playDistance;                                        //주행거리
	public int playMoney;                                           //주행보상(소모골드 포함된 값)
	public int bonusMoney;                                          //보너스골드(소모골드 미포함된 값)
	public int todayMissionSuccess;                                 //일일임무 달성개수
	public string relayCharCode; //리미티드, 코스튬 정보.
	public string playData; //리미티드, 코스튬 정보.
}

/// <summary>
/// 보상
/// </summary>
public class ToS_STAGE_REWARD : ToS_PACKETBASE
{
	public string dowKey;
}

/// <summary>
/// 패킷 비긴.
/// </summary>
public class ToS_OPEN_STAGEBOX : ToS_PACKETBASE
{
	public string boxType; //상자의 타입이 들어 있다.
	public int useKeyCount; //열쇠가 사용된 개수. NONE의 경우 SV에서 0으로 처리됨.
}

/// <summary>
/// 미션 정보 요청.
/// </summary>
public class ToS_MISSION_DATAS : ToS_PACKETBASE
{
}

/// <summary>
/// 미션 정보 요청.
/// </summary>
public class ToS_MISSION_REWARD : ToS_PACKETBASE
{
	public string missionId;
}

/// <summary>
/// 캐릭터도감 정보 요청.
/// </summary>
public class ToS_CHARBOOK_DATAS : ToS_PACKETBASE
{
}

/// <summary>
/// 펫도감 정보 요청.
/// </summary>
public class ToS_PETBOOK_DATAS : ToS_PACKETBASE
{
}

/// <summary>
/// 업적 보상
/// </summary>
public class ToS_ACHIEVEMENT_REWARD : ToS_PACKETBASE
{
	public string achievementId;								//업적ID
}

/// <summary>
/// 슬롯 확장
/// </summary>
public class ToS_SLOT_EXPANSION : ToS_PACKETBASE
{
	public string slotType;										//슬롯 종류. xform ,info
	public string price;										//가격
	/// <summary>
	/// price and upgradeCount are strings holding numbers.
	/// </summary>
	public string upgradeCount;									//현재 업그레이드 횟수
}

/// <summary>
/// 섹시밴드 추출/상자반환
/// </summary>
public class ToS_SKIN_EXTRACTION : ToS_PACKETBASE
{
	public string characterIdx;									//섹시밴드를 추출/상자반환 대상의 캐릭터 idx
}

/// <summary>
/// 섹시밴드 장착/해제
/// </summary>
public class ToS_EQUIP_SKIN : ToS_PACKETBASE
{
	public string characterIdx;									//섹시밴드를 장착/해제 대상의 캐릭터 idx
	public string skinIdx;										//섹시밴드 idx, 해제는 ""이다.
}

/// <summary>
/// 듀얼 캐릭터 합성
/// </summary>
public class ToS_COMBINE_SKIN : ToS_PACKETBASE
{
	public string characterIdx1;								//합성할 캐릭터 idx1
	public string characterIdx2;								//합성할 캐릭터 idx2
	public string etc;											//대비용 데이터
}

/// <summary>
/// 일반 모드 시작
/// </summary>
public class ToS_PLAY_MOD : ToS_PACKETBASE
{
	/// <summary>
	/// This group of mode requests names the field mod, while ToS_PLAYGAME and ToS_FINISHGAME use
	/// mode.
	/// </summary>
	public string mod;											//모드
}

/// <summary>
/// 일반 모드 끝
/// </summary>
public class ToS_FINISH_MOD : ToS_PACKETBASE
{
	public string mod;											//모드
	public int playMoney;										//획득한 토큰
	public string collectObj;									//획득한 아이템
}

/// <summary>
/// 보스 모드 시작
/// </summary>
public class ToS_PLAY_BOSS_MOD : ToS_PACKETBASE
{
	public string mod;											//모드
}

/// <summary>
/// 보스 모드 끝
/// </summary>
public class ToS_FINISH_BOSS_MOD : ToS_PACKETBASE
{
	public string mod;											//모드
	public int playMoney;										//획득한 토큰
	public int damage;											//준 데미지.
}

/// <summary>
/// 미쿠 모드 시작
/// </summary>
public class ToS_PLAY_MIKU_MOD : ToS_PACKETBASE
{
	public string mod;											//모드
}

/// <summary>
/// 미쿠 모드 끝
/// </summary>
public class ToS_FINISH_MIKU_MOD : ToS_PACKETBASE
{
	public string mod;											//모드
	public string collectObj;									//획득한 아이템
	public int playMoney;										//획득한 토큰
	public int playTime;										//노모소로안 플레이한 시간
}

/// <summary>
/// 상점 조회. 서버에서 가격을 내려줌. 가격 데이터.(오)
/// </summary>
public class ToS_INIT_SELECTPRODUCT : ToS_PACKETBASE
{
}

/// <summary>
/// 탈 것 능력치 훈련.
/// </summary>
public class ToS_RIDEABILITYTRAIN : ToS_PACKETBASE
{
	public string rideCode;										//대상 탈 것
	public string abilityIdx;									//훈련하는 능력치
	public string priceData;									//얼마나 훈련을 올릴것인지, pay 테이블의 키값(오)
}

/// <summary>
/// 보너스를 새로고침시 강제로 서버 조회.
/// </summary>
public class ToS_REFRESH_WEEKRECORD : ToS_PACKETBASE
{
}

/// <summary>
/// 토너먼트 연간정보 요청
/// </summary>
public class ToS_TOURNAMENT_MONTH_DATAS : ToS_PACKETBASE
{
}

/// <summary>
/// 토너먼트 실제 정보 요청
/// </summary>
public class ToS_TOURNAMENT_EACH_DATAS : ToS_PACKETBASE
{
	public string tmKey;										//토너먼트 타입
	public string tmType;										//토너먼트 차수
	public string tmCmd;										//FINISH :끝난애들
														//ING : 신청중
	public string goods;										//GOLD :골드인애들
														//RUBY : 루비인애들
	public int entryFee;										//request 대비용 가격 데이터.
}

/// <summary>
/// 토너먼트 플레이
/// </summary>
public class ToS_PLAY_TOURNAMENT : ToS_PACKETBASE
{
	public string tmKey;										//토너먼트 타입
	public string tmType;										//토너먼트 차수
	public string characterCode;
	public string rideCode;
	public string petId;
	public string petId2;
	public string petId3;
	public string relayCharCode;								//코스트 캐릭터 정보
	public string relicSocket;									//유물 슬롯 정보(1,2,3)
	public string goods;										//보상 재화
	public int entryFee;										//참가비
}

/// <summary>
/// 토너먼트 플레이 마무리
/// </summary>
public class ToS_FINISH_TOURNAMENT : ToS_PACKETBASE
{
	public string tmKey;										//토너먼트 타입
	public string tmType;										//토너먼트 차수
	/// <summary>
	/// Named score here, not playScore as in the other finish requests.
	/// </summary>
	public long score;											//플레이 점수
	public int playDistance;										//플레이 거리
	public string relayCharCode;									//리미티드, 코스튬 정보.
	public string playData;
}

/// <summary>
/// 토너먼트 보상 획득.
/// </summary>
public class ToS_TOURNAMENT_REWARD : ToS_PACKETBASE
{
	public string tmKey;										//토너먼트 타입
}

/// <summary>
/// 레벨업 확률변경
/// </summary>
public class ToS_CHANGE_TOURNAMENT_OPTION : ToS_PACKETBASE
{
	public string tmType;
	public Dictionary<string, string> tmLastOptions;
}

/// <summary>
/// 라인 광고
/// </summary>
public class ToS_LINE_ADS : ToS_PACKETBASE
{
	public string adType;										//광고 타입(TIMEATTACK : 보상광고,  MARKETING : 마케팅광고)
}

/// <summary>
/// 라인 광고 로그
/// </summary>
public class ToS_LINE_ADS_LOG : ToS_PACKETBASE
{
	public string encryptedUserKey;								//gamehash
	public string logType;										//log type
	public string action;										//action
	public string tid;											//tracking id
	public string errorCode;									//실패한 이유
	public string description;									//설명
}

#endregion

#region 서버->클라이언트의 데이터를 처리.

public class ToC_START
{
	public string cmd;											//	"ST"
	public string noticeMode;				//"str", 점검모드여부 N만 체크하면 됨#2.1.3에서 변경 "str" : 점검모드여부(Y : 점검,  N : 일반)
	public string noticeMsg;				//"str", 점검모드인 경우 출력
	public string tip;						//"str", 유저가 인지하지못한 캐릭터 탑승여부(길이 제한이 있으니 산정해서 출력해 주세요)
	public string authUrl;					//"str", 네이스토어 로그인 (kakaoToken 받아서 서버에 전달)
	public string assetUrl;					//"str", 에셋번들 경로/
}

public class ToC_AUTH
{
	public string cmd;
	public string gameUrl;				//서버의 URL을 보낸다.
	public string accessToken;					 					//고객AccessToken.
}

public class ToC_PACKETBASE
{
    /// <summary>
    /// Common reply shape: each dictionary covers one kind of data, keyed by string. A field the
    /// reply leaves out keeps its default, which is null for these types, so check before use.
    /// </summary>
    public string cmd;

    /// <summary>
    /// Player values all arrive as strings, so numeric ones must be parsed.
    /// </summary>
    public Dictionary<string, string> C_PlayerDatas;
    /// <summary>
    /// Values are ints, unlike the string values of C_PlayerDatas.
    /// </summary>
    public Dictionary<string, int> C_ItemDatas;
    public Dictionary<string, P_Character> C_CharacterDatas;
    public Dictionary<string, P_Ride> C_RideDatas;
    public Dictionary<string, P_Pet> C_PetDatas;
	public Dictionary<string, P_Artifact> C_Artifact;

	/// <summary>
	/// A count sent as a string, so parse it before doing arithmetic: "3" becomes 3.
	/// </summary>
	public string messageCount;											// = "int", 쪽지 도착 수
    public Dictionary<string, string> C_TextDatas;
    /// <summary>
    /// Two levels of string keys. ToS_PURCHASE_PRODUCT.priceData records a value taken from this
    /// list.
    /// </summary>
    public Dictionary<string, Dictionary<string, string>> C_PriceDatas;
    public Dictionary<string, P_Message> C_SystemAlertList;					// = "map_s#{MCODE , T , #...}",메시지 번호 , 메시지 타입( P, PS, G : 펫, 펫성격, 골드, 없는 경우는 빈 문자열) ,메시지 문고, 메시지 보상, 메시지 남은시간
    /// <summary>
    /// An array, not a dictionary, so popups keep the order in which the server sent them.
    /// </summary>
    public P_PopupData[] C_NotifyPopupList;
	public P_ActionPopup C_ActionPopup; //강제 액션 팝업.
	public string C_RewardBoxData; //없음/있음/이미 받음.
    public Dictionary<string, Dictionary<string, string>> C_EventDatas; //이벤트 정보
	public Dictionary<string, string> C_LuckyPotion; //운수포션

	public Dictionary<string, Dictionary<string, string>> C_SpecialProduct; //특별 상점 상품

	public Dictionary<string, P_Mission> C_MissionDatas; //미션 정보
	public Dictionary<string, P_Achievement> C_AchievementDatas; //업적 정보. 뷰에 미리보기 표시 업적 정보가 제공됨. 클리어, 팝업 각각 구분할 것.

	public Dictionary<string, Dictionary<string, string>> C_BannerDatas; //베너 정보

	public Dictionary<string, string> C_RideSPDatas; //레이스 탈것 강화치

	public Dictionary<string, P_Tournament> C_TournamentDatas; //실시간 경쟁전 데이터.

   	public string echo;
	public string arg;
}
#endregion

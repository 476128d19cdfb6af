/*
 * Holds the client's game state as static fields on a single class that callers read and write
 * directly. Remaining times are kept as a seconds count plus the DateTime it was recorded, and
 * getter methods subtract the seconds elapsed since then on every call. Ranking helpers copy
 * values out of the friend and group dictionaries into new lists, often add the local user, and
 * sort them descending by one score field. ParseUserInfoDetailData turns a server key/value
 * dictionary into a UserDetailData through three private string parsers and stores it for
 * getUserDetailData. clearData resets much of this state, some collections in place and others by
 * replacing them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

namespace lormevex 
{
	public class GAME_DATA {
		public static bool isRankUP = false;
		public static string shareCode = string.Empty;
		public static string rewardMoney = string.Empty;
		public static string rewardShoe = string.Empty;
		public static string rewardRankBonus = string.Empty;
		/// <summary>
		/// Emptied in place by clearData, so any other holder of this same list reference also sees
		/// it emptied.
		/// </summary>
		public static List<P_PopupData> notifyMsgList = new List<P_PopupData>();
		public static int expriteTime = 60;
        // 특정 유저 투표 혀용 관련  
        public static bool isAgreed = false;
		public static bool isBest = false;
		public static bool isStageMaxLevelUp = false;
		public static bool isFinishStageToday = false;
		public static int stageGotGold = 0;
		public static int skillPoint = 0;

		/**
		 * 기타 팝업 관련
		 */
		public static string eventId = string.Empty;
		public static int eventMode = 0;
		public static string couponURL = string.Empty;
		public static string eventMsg = string.Empty;

		public static string playcheck = string.Empty;
		public static string todayTip = string.Empty;
		public static List<string> todayTips = new List<string>();

		public static string assetServerUrl = string.Empty;
		public static int premiumHeartN = 0;
		public static int kakaoMsgN = 0;  // 카카오톡 카운트 관련
		public static string resetRecordMsg = string.Empty;
		public static string wrResetRecordMsg = string.Empty;
		public static string wrClassUpPopup = string.Empty;
		public static string wrMyLastWeekReward = string.Empty;
		public static string wrExpectClass = string.Empty;
		public static string invitePopupText = string.Empty;
		public static string inviteFriendText = string.Empty;
		public static string inviteNoticeText = string.Empty;
		public static P_PopupData[] noticeDatas;
		public static P_ActionPopup actionPopup;

		/**
		 * 유저 정보
		 */
		public static int life = 0;
		public static int lifeOfflineGab = 0;
		/// <summary>
		/// Seconds value read together with lifeTimeRefreshDate by getLifeTick(); when this is
		/// written, the date has to be set to the moment the value was taken, or the countdown
		/// starts from the wrong point.
		/// </summary>
		public static int lifeTime = 0;
		public static DateTime lifeTimeRefreshDate = DateTime.Now;
		public static int startExp = 0;
		public static int exp = 0;
		public static int endExp = 0;
		public static int money = 0;
		public static int gold = 0;
		public static int levelBonus = 0;
		public static int rideStone = 0;
		public static bool isAvailableTodayMission = false;
		public static int rewardBoxCount = 0;
		public static List<string> rewardedItems = new List<string>();
		public static List<int> rewardedCounts = new List<int>();
		/// <summary>
		/// Added to the appFriendDic-based rankings and matched last in getUser. clearData replaces
		/// this object with a new GameUser, so references taken earlier keep the old data.
		/// </summary>
		public static GameUser localUser = new GameUser();
		/// <summary>
		/// The group rankings add this object instead of localUser. clearData does not reset it.
		/// </summary>
		public static GameUser localUserWr = new GameUser();
		public static int friendPoint = 0;
		public static int friendLeftTodayPoint = 0;
		public static int worldPoint = 0;
		/// <summary>
		/// clearData restores this same initial value, so a change to this initializer has to be
		/// repeated there.
		/// </summary>
		public static string worldGroup = "B1";
		public static string worldRubyReward = string.Empty;
		public static List<string> worldInfoURL = new List<string>();
		public static string luckyPotionInfoURL = string.Empty;
		public static string cardSystemInfoUrl = string.Empty;
		public static string petSystemInfoUrl = string.Empty;
		/// <summary>
		/// Also restored to this same initial value by clearData.
		/// </summary>
		public static string cardMaxGrade = "A";
		public static string artifactSystemInfoUrl = string.Empty;
		public static string petInfoUrl1 = string.Empty;
		public static string petInfoUrl2 = string.Empty;
		public static string petInfoUrl3 = string.Empty;
		public static string petInfoUrl4 = string.Empty;
		public static string[] shopOrders_vehicle  = new string[]{ };
		public static Dictionary<string, int> charBookDic = new Dictionary<string, int> { };
		public static Dictionary<string, int> petBookDic = new Dictionary<string, int> { };

		public static bool hasInvitedRewardPopup = false;
		public static bool isNewday = false;
		public static bool isNewUser = false;
		public static bool isCrossPromotionOn = false;
		public static bool activeMainShopBtn = false;
		public static bool lineAdsLuckypotionStatus = false;
		public static int lineAdsLuckypotionRemain = 0;
		public static bool lineAdsTournamentStatus = false;
		public static int lineAdsTournamentRemain = 0;

		/// <summary>
		/// The four changed_ counters are zeroed together by both initChangedData and clearData.
		/// </summary>
		public static int changed_Life = 0;
		public static int changed_Exp = 0;
		public static int changed_Money = 0;
		public static int changed_Gold = 0;
		/**
		 * 게임 결과 정보
		 */
		public static PlayResult playResult = new PlayResult();
		/// <summary>
		/// These option and stat fields start as null and are not touched by clearData, so a reader
		/// has to handle null until something assigns them.
		/// </summary>
		public static Dictionary<string, string> statDatas;
		public static Dictionary<string, string> initOptions;
		public static Dictionary<string, string> lastOptions;
		public static string[] playOptions;
		public static int playMoneyMax;
		
		/**
		 * 로그
		 */
		public static string itemData = string.Empty; // 사용할 아이템 목록
		
		/**
		 * 공지
		 */
		public static int msgCount = 0; // 쪽지를 무시한 개수, 12시간 체크
		public static string rcmClientVer = string.Empty; // 권장사양 버전
		public static string rcmClientMsg = string.Empty; // 권장사양 메시지
		public static string usingItems = string.Empty; // 아이템 설명 
		public static string GAME_NOTICE = string.Empty;
		public static string gameNotice;
		/// <summary>
		/// Paired with resetLeftDate in getResetLeftTime: the value is seconds remaining as of that
		/// date.
		/// </summary>
		public static int resetLeftTime = 0;
		public static int wrResetLeftime = 0;
		public static int wrBlockLeftTime = 0;
		public static DateTime resetLeftDate = DateTime.Now;
		public static DateTime wrResetLeftDate = DateTime.Now;
		public static DateTime wrBlockLeftDate = DateTime.Now;
		public static DateTime eventPackageLeftDate = DateTime.Now;
		public static DateTime mysteryBoxPackageLeftDate = DateTime.Now;
		public static bool isMysteryOpen = false;
		public static int mysteryBoxLeftSec = 0;
		public static bool isMikuMysteryBox = false;
		public static DateTime speicalProductLeftDate = DateTime.Now;
		public static List<SpecialProductInfo> specialProductList = new List<SpecialProductInfo>();

		/// <summary>
		/// isBannerOpen and bannerCount look only at the isRemain flag of each entry in this list.
		/// </summary>
		public static List<BannerInfo> bannerInfoList = new List<BannerInfo> ();
		public static DateTime bannerLeftDate = DateTime.Now;

		public static PongkuModInfo pongkuModInfo = new PongkuModInfo();
		public static GoldBonusInfo champGoldBonusInfo = new GoldBonusInfo();
		public static GoldBonusInfo stageGoldBonusInfo = new GoldBonusInfo();
		public static BossModInfo bossModInfo = new BossModInfo();
		public static SoulModInfo soulModInfo = new SoulModInfo();
		public static ChristmasModInfo christmasModInfo = new ChristmasModInfo();
		public static MikuModInfo mikuModInfo = new MikuModInfo();
		public static MikuModCollectionInfo mikuCollectionInfo = new MikuModCollectionInfo();
		public static MikuModResultInfo mikuResultInfo = new MikuModResultInfo();
		public static DateTime lastMonthlyPetInfoRecieveTime; // 몬쿠 정보를 받은 시간

		public static SelectProductPackage selectProductPackage = new SelectProductPackage();

		/**
		 * 친구 정보
		 */
		public static Dictionary<string, GameUser> appFriendDic = new Dictionary<string, GameUser>();
		public static Dictionary<string, GameUser> friendDic = new Dictionary<string, GameUser>();
		public static Dictionary<string, GameUser> groupDic = new Dictionary<string, GameUser>();
		public static Dictionary<string, GameUser> groupLastWeekDic = new Dictionary<string, GameUser>();
		public static DateTime rankingTime;
		/// <summary>
		/// Rebuilt and returned by getSortedFriendList. The caller receives this same object, so
		/// changes made by the caller show here until the next rebuild. clearData sets it to null.
		/// </summary>
		private static List<GameUser> sortedFriendList;
		/// <summary>
		/// Rebuilt and returned by getSortedAppFriendList in the same way as sortedFriendList.
		/// </summary>
		private static List<GameUser> sortedAppFriendList;

		/**
		 * 
		 * 이벤트
		 */
		public static Dictionary<string, string> gameOptions = new Dictionary<string, string>();
		public static Dictionary<string, int> EventDatas = new Dictionary<string, int>();
		
		/**
		 * 쪽지
		 */
		public static List<MsgData> messageList = new List<MsgData>();
		
		/**
		 * 알림 메시지 정보 
		 */
		public static Dictionary<string, P_Message> systemAlertList;


		public static Dictionary<string, string> rankPointDatas = new Dictionary<string, string>();

        public static Dictionary<string, string> textDatas;
		public static Dictionary<string, string> c_TextDatas;
		public static Dictionary<string, Dictionary<string, string>> c_EventDatas = new Dictionary<string, Dictionary<string, string>>();
		public static string gameResultTip = string.Empty;

		public static bool blockMsg = false;
		public static int invitedProgess = 0;
		public static int invitedCount = 0;
		public static Dictionary<string, int> invitedReward = new Dictionary<string, int>();
		public static string syncCheckCode = string.Empty;
		public static int nPaidMoney = 0;
		public static int nFreeMoney = 0;
		public static int paidMoney = 0;
		public static int freeMoney = 0;
		public static int paidGold = 0;
		public static int freeGold = 0;

		public static string missionStickerProgress = string.Empty;
		public static string missionStickerPackageId = string.Empty;
		public static string missionStickerDesc = string.Empty;

		public static int lineRequestMappingLeadCount = 0;
		public static string lineRequestMappingString = string.Empty;

		public static string tryCode = string.Empty;
		public static string tryTopString = string.Empty;
		public static string tryButtomString = string.Empty;

		public static string champNickname = string.Empty;
		public static string champNicknameReal = string.Empty;
		public static bool isChampOpenPicture = false;








		public static int petLevelUpExpRatio = 70;


		// 결과팝업 하이스코어 기록용임...
		public static long lastBestPlayScore = 0;
		public static P_PlayGameAdv[] advList;
		public static bool isChangedData = false;
		public static Dictionary<string, string> luckyPotion;

		public static Dictionary<string, P_Character> boughtCharacterPack = new Dictionary<string, P_Character>();
		public static string boughtCharacterPackCostType = string.Empty;
		public static int lastEnchantAfterPoint = 0;
		public static Dictionary<string, P_Character> lastCombineAfterCharacters = new Dictionary<string, P_Character>();
		public static Dictionary<string, P_Character> lastAwakeAfterCharacters = new Dictionary<string, P_Character>();
		public static string skinCardAfterExtract = string.Empty;
		public static string cardAfterEquipSkin = string.Empty;
		public static Dictionary<string, P_Character> lastCombineSkinCardDic = new Dictionary<string, P_Character>();

		public static Dictionary<int, MysteryBoxInfo> mysteryBoxPackDic = new Dictionary<int, MysteryBoxInfo>();
		public static List<SimpleMysteryButtonData> mysteryBoxPriceList = new List<SimpleMysteryButtonData>();
		public static Dictionary<string, string> boughtMysteryBoxPackDic = new Dictionary<string, string>();
		public static List<string> boughtMysteryBoxPackBtnList = new List<string>();
		public static string boughtMysteryBoxPrice = string.Empty;

		public static List<MonthlyPetData> monthlyPetDataList = new List<MonthlyPetData>();

		public static string boughtItemCode = string.Empty;
		public static string productResult = string.Empty;
		public static string savedServerArtifacts = string.Empty;
		public static int enchanArtifactFailedFspoint = 0;
		public static string enchantedArtifactCode = string.Empty;
		
		public static string savedAchievementMessage = string.Empty;
		public static string lastEvolutionPetIndex = string.Empty;
		public static string lastBoostResult = string.Empty;
		public static int petTrialCount = 0;
		public static string rewardBoxData = string.Empty;


		public static string nbox_url = string.Empty;
		public static string pbox_url = string.Empty;
		public static string lbox_url = string.Empty;

		public const string NORMALBOX = "STGBOX_N";
		public const string PREMIUMBOX = "STGBOX_P";
		public const string LEGENDARYBOX = "STGBOX_L";

		public static int curCharSlot = 0;
		public static int curPetSlot = 0;
		public static int charSlotStep = 0;
		public static int petSlotStep = 0;
		public static int maxCharSlotStep = 0;
		public static int maxPetSlotStep = 0;
		/// <summary>
		/// True once charSlotStep reaches or passes maxCharSlotStep. For example, step 3 with max 3
		/// gives true and step 2 gives false. With both fields at their zero defaults it also
		/// reports true.
		/// </summary>
		public static bool isMaxCharStep {
			get {
				return charSlotStep >= maxCharSlotStep;
			}
		}
		
		/// <summary>
		/// Same comparison for the pet slot counters: true when petSlotStep is at or above
		/// maxPetSlotStep, including when both are zero.
		/// </summary>
		public static bool isMaxPetStep {
			get {
				return petSlotStep >= maxPetSlotStep;
			}
		}

		public static Dictionary<string, int> boostItemCountDic = new Dictionary<string, int>();
		public static Dictionary<string, int> stageWeekBoxKeyCount = new Dictionary<string, int>();
		public static Dictionary<string, int> keysCount = new Dictionary<string, int>();
		/// <summary>
		/// Keyed by stageDowKey values, which currentStageInfo uses for its lookup. clearData
		/// empties this dictionary in place.
		/// </summary>
		public static Dictionary<string, StageDayInfo> stageDayDatas = new Dictionary<string, StageDayInfo>();

		public static DateTime stageFinishTime;
		public static DateTime stageNextdataTime;

		public static string stageDowKey = string.Empty;
		public static int stageLevel = 0;
		/// <summary>
		/// Indexes stageDayDatas directly, so it throws KeyNotFoundException when stageDowKey is
		/// not a key. That includes the empty key that clearData leaves behind. Check the key first
		/// whenever the stage data may be missing.
		/// </summary>
		public static StageDayInfo currentStageInfo {
			get {
				return stageDayDatas[stageDowKey];
			}
		}

		/// <summary>
		/// Parses only the last character of stageDowKey, so a key ending in 3 gives 3. An empty
		/// key gives 0. A key whose last character is not a digit makes int.Parse throw
		/// FormatException.
		/// </summary>
		public static int currentStageNum {
			get {
				if (!string.IsNullOrEmpty(stageDowKey)) {
					return int.Parse(stageDowKey.Substring(stageDowKey.Length - 1));
				} else
					return 0;
			}
		}
		
		public static StageRewardResult stageRewardResult = new StageRewardResult();

		public static DowLastOption dowLastOption = new DowLastOption();


		public static Dictionary<string, P_Mission> missionDatas = new Dictionary<string, P_Mission>();
		public static Dictionary<string, P_Achievement> c_Achievement = new Dictionary<string, P_Achievement>();

		public static bool isTournamentOn = false;
		public static Dictionary<string, P_Tournament> tournamentDatas = new Dictionary<string, P_Tournament>();
		public static TournamentTotalData tournamentTotalData = new TournamentTotalData();

		public static TournamentEachData curTournamentData = new TournamentEachData();
		public static DowLastOption tmLastOption = new DowLastOption();
		public static string tmType = string.Empty;
		public static TournamentEachData tmGameResultData = new TournamentEachData();
		public static TournamentEachResultData tmEachResultData = new TournamentEachResultData();
		public static TournamentMonthResultData tmMonthResultData = new TournamentMonthResultData();
		public static bool tmMonthGuide = false;
		public static List<string> tmUrlist = new List<string>();
		public static Dictionary<string, string> tmUrlDic = new Dictionary<string, string> ();

		/// <summary>
		/// Chooses which of the three user detail dictionaries ParseUserInfoDetailData writes to
		/// and getUserDetailData reads from.
		/// </summary>
		public enum USERINFO_DETAIL_TYPE {
			FRIEND,
			WORLD,
			STAGE
		}

		/// <summary>
		/// Filled by ParseUserInfoDetailData and read by getUserDetailData. clearData does not
		/// empty the three detail dictionaries.
		/// </summary>
		public static Dictionary<string, UserDetailData> userFriendDetailDic = new Dictionary<string, UserDetailData>();
		public static Dictionary<string, UserDetailData> userStageDetailDic = new Dictionary<string, UserDetailData>();
		public static Dictionary<string, UserDetailData> userWorldDetailDic = new Dictionary<string, UserDetailData>();
		public static USERINFO_DETAIL_TYPE lastDetailType = USERINFO_DETAIL_TYPE.FRIEND;
		public static string lastDetailUserId = string.Empty;

		/// <summary>
		/// Has no body. Every member is static, so an instance carries no state of its own.
		/// </summary>
		public GAME_DATA() {
		}
		
		/**
		 * 버전이 올라가서 파일을 업데이트하거나 서비스 정책 상 데이터
		 * 초기화 해체 더할 필요가 있는 경우 내부 값을 초기화 시켜주도록 한다..
		 */
		public static void clearData() {
			// Any exception inside this block is caught and dropped. The steps after the failing
			// one are then skipped, and their fields keep their old values, so a failure partway
			// through leaves the reset incomplete with no sign of it.
			try {
				if (notifyMsgList != null) {
					notifyMsgList.Clear();
				}
				isAgreed = false;
				isBest = false;
				isStageMaxLevelUp = false;
				eventId = String.Empty;
				eventMode = 0;
				couponURL = String.Empty;
				eventMsg = string.Empty;
				playcheck = string.Empty;
				todayTip = string.Empty;
				// Unlike most collections below, this one is cleared without a null check, so a
				// null list here throws and ends the reset at this point.
				todayTips.Clear();
				premiumHeartN = 0;
				kakaoMsgN = 0;
				resetRecordMsg = String.Empty;
				wrResetRecordMsg = string.Empty;
				wrClassUpPopup = string.Empty;
				wrMyLastWeekReward = string.Empty;
				wrExpectClass = string.Empty;
				invitePopupText = string.Empty;
				inviteFriendText = string.Empty;
				inviteNoticeText = string.Empty;
				life = 0;
				lifeTime = 0;
				startExp = 0;
				exp = 0;
				endExp = 0;
				money = 0;
				gold = 0;
				levelBonus = 0;
				rideStone = 0;
				isAvailableTodayMission = false;
				rewardBoxCount = 0;
				if (rewardedItems != null) {
					rewardedItems.Clear();
				}
				if (rewardedCounts != null) {
					rewardedCounts.Clear();
				}
				friendPoint = 0;
				friendLeftTodayPoint = 0;
				worldPoint = 0;
				worldGroup = "B1";
				worldRubyReward = string.Empty;
				// Replaced with a new list instead of cleared, so an earlier reference to the old
				// list keeps its contents.
				worldInfoURL = new List<string>();
				luckyPotionInfoURL = string.Empty;
				cardSystemInfoUrl = string.Empty;
				petSystemInfoUrl = string.Empty;
				artifactSystemInfoUrl = string.Empty;
				petInfoUrl1 = string.Empty;
				petInfoUrl2 = string.Empty;
				petInfoUrl3 = string.Empty;
				petInfoUrl4 = string.Empty;
				cardMaxGrade = "A";
				if (charBookDic != null) {
					charBookDic.Clear();
				}
				if (petBookDic != null) {
					petBookDic.Clear();
				}
				hasInvitedRewardPopup = false;


				changed_Life = 0;
				changed_Exp = 0;
				changed_Money = 0;
				changed_Gold = 0;
				// Replaced with a new object, so code still holding the old PlayResult keeps
				// seeing the old values.
				playResult = new PlayResult();
				itemData = String.Empty;
				msgCount = 0;
				rcmClientVer = String.Empty;
				rcmClientMsg = String.Empty;
				usingItems = String.Empty;
				GAME_NOTICE = String.Empty;
				resetLeftTime = 0;
				wrResetLeftime = 0;
				wrBlockLeftTime = 0;
				if (appFriendDic != null) {
					appFriendDic.Clear();
				}
				if (friendDic != null) {
					friendDic.Clear();
				}
				if (gameOptions != null) {
					gameOptions.Clear();
				}
				if (EventDatas != null) {
					EventDatas.Clear();
				}
				// Setting the caches to null is enough, because getSortedFriendList and
				// getSortedAppFriendList rebuild them from the dictionaries on their next call.
				if (sortedFriendList != null) {
					sortedFriendList = null;
				}
				if (sortedAppFriendList != null) {
					sortedAppFriendList = null;
				}
				if (messageList != null) {
					messageList.Clear();
				}
				if (systemAlertList != null) {
					systemAlertList.Clear();
				}
				blockMsg = false;
				invitedCount = 0;
				invitedProgess = 0;
				if (invitedReward != null) {
					invitedReward.Clear();
				}
				// Only localUser is recreated here; localUserWr and the group dictionaries keep
				// their contents.
				localUser = new GameUser();
				syncCheckCode = String.Empty;
				paidMoney = 0;
				freeMoney = 0;
				paidGold = 0;
				freeGold = 0;
				missionStickerProgress = String.Empty;
				missionStickerPackageId = string.Empty;
				missionStickerDesc = String.Empty;
				lineRequestMappingLeadCount = 0;
				lineRequestMappingString = string.Empty;
				tryCode = string.Empty;
				tryTopString = String.Empty;
				tryButtomString = String.Empty;
				champNickname = String.Empty;
				champNicknameReal = String.Empty;
				isChampOpenPicture = false;
				if (rankPointDatas != null) {
					rankPointDatas.Clear();
				}
				boughtCharacterPack.Clear();
				boughtCharacterPackCostType = string.Empty;
				lastEnchantAfterPoint = 0;
				lastCombineAfterCharacters.Clear();
				lastAwakeAfterCharacters.Clear();
				skinCardAfterExtract = string.Empty;

				if (mysteryBoxPackDic != null) {
					mysteryBoxPackDic.Clear();
				}
				
				if (mysteryBoxPriceList != null) {
					mysteryBoxPriceList.Clear();
				}

				mysteryBoxLeftSec = 0;
				isMikuMysteryBox = false;

				if (boughtMysteryBoxPackDic != null) {
					boughtMysteryBoxPackDic.Clear();
				}

				if (boughtMysteryBoxPackBtnList != null) {
					boughtMysteryBoxPackBtnList.Clear();
				}

				boughtMysteryBoxPrice = string.Empty;

				// Replaced by a new list, like specialProductList at the end of this block, and
				// not cleared in place.
				monthlyPetDataList = new List<MonthlyPetData>();

				savedServerArtifacts = string.Empty;
				enchantedArtifactCode = string.Empty;
				enchanArtifactFailedFspoint = 0;
				savedAchievementMessage = string.Empty;
				lastEvolutionPetIndex = String.Empty;
				c_EventDatas.Clear();
				gameResultTip = string.Empty;
				lastBoostResult = string.Empty;
				// Restores the same value as the field initializer.
				petLevelUpExpRatio = 70;
				lastBestPlayScore = 0;
				isRankUP = false;
				isFinishStageToday = false;
				stageGotGold = 0;
				skillPoint = 0;
				shareCode = string.Empty;
				rewardMoney = string.Empty;
				rewardShoe = string.Empty;
				rewardRankBonus = string.Empty;
				isStageMaxLevelUp = false;
				
				if (boostItemCountDic != null) {
					boostItemCountDic.Clear ();
				}
				if (stageWeekBoxKeyCount != null) {
					stageWeekBoxKeyCount.Clear ();
				}
				if (stageDayDatas != null) {
					stageDayDatas.Clear ();
				}
				if (keysCount != null) {
					keysCount.Clear ();
				}
				
				// default(DateTime) is DateTime.MinValue, so the stage times read as unset after a
				// reset.
				stageFinishTime = default(DateTime);
				stageNextdataTime = default(DateTime);
				// After this, currentStageNum returns 0, and currentStageInfo throws until a valid
				// key is set again.
				stageDowKey = string.Empty;

				specialProductList = new List<SpecialProductInfo>();
			} catch (System.Exception) {
			}
		}

		/// <summary>
		/// Returns the stored mode only when it is nonzero and eventId passes
		/// EVENTCODE.checkEventStr; otherwise it returns 0. When eventMode is 0 the ||
		/// short-circuits and checkEventStr is never called.
		/// </summary>
		public static int getEventMode() {
			if (eventMode == 0 || !EVENTCODE.checkEventStr(eventId))
				return 0;
			return eventMode;
		}


		/// <summary>
		/// Resets only the four change counters and leaves all other state alone, unlike clearData.
		/// </summary>
		public static void initChangedData() {
			changed_Exp = 0;
			changed_Life = 0;
			changed_Gold = 0;
			changed_Money = 0;
		}

		/// <summary>
		/// Returns true at the first entry whose isRemain is set, so it always agrees with
		/// bannerCount() &gt; 0. A null or empty list gives false.
		/// </summary>
		public static bool isBannerOpen() {
			if (bannerInfoList != null && bannerInfoList.Count > 0) {
				for (int i=0; i<bannerInfoList.Count; i++) {
					if (bannerInfoList [i].isRemain) {
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Counts the entries whose isRemain is set and returns 0 for a null or empty list.
		/// </summary>
		public static int bannerCount() {
			int result = 0;
			if (bannerInfoList != null && bannerInfoList.Count > 0) {
				for (int i=0; i<bannerInfoList.Count; i++) {
					if (bannerInfoList [i].isRemain) {
						result++;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Checks appFriendDic, then friendDic, then groupDic, then localUser's id. An id present
		/// in several dictionaries resolves to the first match in that order. An unknown id logs an
		/// error and returns null, so callers must handle null.
		/// </summary>
		public static GameUser getUser(string uid) {
			if (appFriendDic.ContainsKey(uid)) {
				return appFriendDic[uid];
			} else if (friendDic.ContainsKey(uid)) {
				return friendDic[uid];
			} else if (groupDic.ContainsKey(uid)) {
				return groupDic[uid];
			} else if (localUser.userID.Equals(uid)) {
				return localUser;
			} else {
				Debug.LogError(uid + " is not your friend");
				return null;
			}
		}

		/**
		 * 현재 유저의 라이프 젨마값을 반환한다.
		 */
		public static int getLifeTick() {
			if(lifeTime >= 0) {
				TimeSpan span = DateTime.Now - lifeTimeRefreshDate;
				return lifeTime - (int) span.TotalSeconds;
			}
			
			return 99999;
		}
		
		/// <summary>
		/// Works only for ids in appFriendDic; any other id logs an error and returns -1. A
		/// nextMessage of 0 or less returns 0. Otherwise the result is nextMessage minus the whole
		/// seconds since nextMessageDate, for example 600 - 100 = 500 after 100.5 seconds, and it
		/// can go negative.
		/// </summary>
		public static int getLifeTick(string userID) {
			if (!appFriendDic.ContainsKey(userID)) {
				Debug.LogError("Unkown userID " + userID);
				return -1;
			}
			
			GameUser user = appFriendDic[userID];
			
			if (user.nextMessage <= 0)
				return 0;
			
			TimeSpan span = DateTime.Now - user.nextMessageDate;
			return user.nextMessage - (int) span.TotalSeconds;
		}
		
		/// <summary>
		/// Seconds still remaining: resetLeftTime minus the whole seconds since resetLeftDate. It
		/// is not clamped, so callers see negative values once the time has run out.
		/// </summary>
		public static int getResetLeftTime() {
			TimeSpan span = DateTime.Now - resetLeftDate;
			return resetLeftTime - (int) span.TotalSeconds;
		}

		public static int getWrBlockLeftTime() {
			TimeSpan span = DateTime.Now - wrResetLeftDate;
			return wrBlockLeftTime - (int) span.TotalSeconds;
		}

		/// <summary>
		/// Same countdown as getResetLeftTime, using wrResetLeftime and wrResetLeftDate. The result
		/// can be negative after expiry.
		/// </summary>
		public static int getWrResetLeftTime() {
			TimeSpan span = DateTime.Now - wrResetLeftDate;
			return wrResetLeftime - (int) span.TotalSeconds;
		}
		
		/// <summary>
		/// Builds a new list on every call, stores it in sortedAppFriendList and returns it. The
		/// local user is not included. An empty appFriendDic yields a new empty list.
		/// </summary>
		public static List<GameUser> getSortedAppFriendList() {

			if(appFriendDic.Count <= 0) {
				sortedAppFriendList = new List<GameUser>();
				return sortedAppFriendList;
			}
			
			List<GameUser> list = appFriendDic.Values.ToList();
			
			List<GameUser> otherNickList = new List<GameUser>();
			
			List<GameUser> latinNickList = new List<GameUser>();
			
			foreach(GameUser gu in list) {
				if(gu.f_Nick.Length > 0) {
					// Nicknames whose first character is below U+3030, which covers ASCII letters,
					// digits and Latin text, go to latinNickList and are placed after all other names.
					// Empty nicknames stay in otherNickList. Both groups are sorted with culture-aware
					// string.CompareTo.
					if (gu.f_Nick[0] < 0x3030) {
						latinNickList.Add(gu);
						continue;
					}
				}
				
				otherNickList.Add(gu);
			}
			
			// List.Sort is not stable, so friends with equal nicknames may come out in either
			// order from one call to the next.
			otherNickList.Sort(delegate(GameUser g0, GameUser g1) {
				return g0.f_Nick.CompareTo(g1.f_Nick);
			});
			
			latinNickList.Sort(delegate(GameUser g0, GameUser g1) {
				return g0.f_Nick.CompareTo(g1.f_Nick);
			});
			
			sortedAppFriendList = new List<GameUser>();
			sortedAppFriendList.AddRange(otherNickList);
			sortedAppFriendList.AddRange(latinNickList);
			
			return sortedAppFriendList;
		}
		
		/// <summary>
		/// Same grouping and ordering as getSortedAppFriendList, but over friendDic, and the result
		/// is cached in sortedFriendList. Each call builds a new list.
		/// </summary>
		public static List<GameUser> getSortedFriendList() {

			if(friendDic.Count <= 0) {
				sortedFriendList = new List<GameUser>();
				return sortedFriendList;
			}

			List<GameUser> list = friendDic.Values.ToList();
			
			List<GameUser> otherNickList = new List<GameUser>();
			
			List<GameUser> latinNickList = new List<GameUser>();
			
			foreach(GameUser gu in list) {
				if(gu.f_Nick.Length > 0) {
					if (gu.f_Nick[0] < 0x3030) {
						latinNickList.Add(gu);
						continue;
					}
				}
				
				otherNickList.Add(gu);
			}
			
			otherNickList.Sort(delegate(GameUser g0, GameUser g1) {
				return g0.f_Nick.CompareTo(g1.f_Nick);
			});
			
			latinNickList.Sort(delegate(GameUser g0, GameUser g1) {
				return g0.f_Nick.CompareTo(g1.f_Nick);
			});
			
			sortedFriendList = new List<GameUser>();
			sortedFriendList.AddRange(otherNickList);
			sortedFriendList.AddRange(latinNickList);
			
			return sortedFriendList;
		}
		
		/// <summary>
		/// Merges the groupDic values with localUserWr and sorts descending by weekScore, because
		/// the comparer compares g1 to g0. For example, scores 500 and 900 with a local 700 give
		/// 900, 700, 500. An empty groupDic returns a list holding only localUserWr.
		/// </summary>
		public static List<GameUser> getGroupRanking() {

			if(groupDic.Count <= 0) {
				List<GameUser> tmpList = new List<GameUser>();
				tmpList.Add(localUserWr);
				return tmpList;
			}

			List<GameUser> list = groupDic.Values.ToList();
			
			list.Add(localUserWr);
			
			list.Sort(delegate(GameUser g0, GameUser g1) {
				return g1.weekScore.CompareTo(g0.weekScore);
			});
			
			return list;
		}

		/// <summary>
		/// Same contents and order as getGroupRanking. Each call returns a new list, so callers may
		/// change it freely.
		/// </summary>
		public static List<GameUser> getGroupRankingForRival() {

			if(groupDic.Count <= 0) {
				List<GameUser> tmpList = new List<GameUser>();
				tmpList.Add(localUserWr);
				return tmpList;
			}

			List<GameUser> list = groupDic.Values.ToList();
			list.Add(localUserWr);
			
			list.Sort(delegate(GameUser g0, GameUser g1) {
				return g1.weekScore.CompareTo(g0.weekScore);
			});
			
			return list;
		}
		
		// SpecialProductInfo
		public static SpecialProductInfo getSpecialProductInfo(string id) {
			if (specialProductList == null || specialProductList.Count == 0)
				return null;
			
			foreach (SpecialProductInfo info in specialProductList) {
				if (info.productId.Equals(id))
					return info;
			}
			
			return null;
		}


		/**
		 * 이번주 스테이지 랭킹 정보
		 */
		public static List<GameUser> getStageFriendRanking() {

			if(appFriendDic.Count <= 0) {
				List<GameUser> tmpList = new List<GameUser>();
				tmpList.Add(localUser);
				return tmpList;
			}
			
			List<GameUser> list = appFriendDic.Values.ToList();
			
			list.Add(localUser);
			
			list.Sort(delegate(GameUser g0, GameUser g1) {
				return g1.stageModeScore.CompareTo(g0.stageModeScore);
			});
			
			return list;
		}
		
		/// <summary>
		/// Friends plus localUser, sorted descending by weekScore. With no app friends the list
		/// holds only localUser.
		/// </summary>
		public static List<GameUser> getChampFriendRanking() {
			
			if(appFriendDic.Count <= 0) {
				List<GameUser> tmpList = new List<GameUser>();
				tmpList.Add(localUser);
				return tmpList;
			}
			
			List<GameUser> list = appFriendDic.Values.ToList();
			
			list.Add(localUser);
			
			list.Sort(delegate(GameUser g0, GameUser g1) {
				return g1.weekScore.CompareTo(g0.weekScore);
			});
			
			return list;
		}
		
		/**
		 * 이번주 친구들중에 본인을 제외한 리스트 정보
		 */
		public static List<GameUser> getFriendRankingWithoutMe() {
			
			if(appFriendDic.Count <= 0) {
				List<GameUser> tmpList = new List<GameUser>();
				return tmpList;
			}
			
			List<GameUser> list = appFriendDic.Values.ToList();
			
			list.Sort(delegate(GameUser g0, GameUser g1) {
				return g1.weekScore.CompareTo(g0.weekScore);
			});
			
			return list;
		}
		
		/// <summary>
		/// Sorts the app friends descending by weekDistance, without localUser. No empty check is
		/// needed, because ToList on an empty dictionary already yields an empty list.
		/// </summary>
		public static List<GameUser> getFriendDistanceRankingWithoutMe() {
			List<GameUser> list = appFriendDic.Values.ToList();
			
			list.Sort(delegate(GameUser g0, GameUser g1) {
				return g1.weekDistance.CompareTo(g0.weekDistance);
			});
			
			return list;
		}
		
		/// <summary>
		/// Friends plus localUser, sorted descending by myLastWeekScore. With no app friends the
		/// list holds only localUser.
		/// </summary>
		public static List<GameUser> getFriendLastRanking() {
			if(appFriendDic.Count <= 0) {
				List<GameUser> tmpList = new List<GameUser>();
				tmpList.Add(localUser);
				return tmpList;
			}
			
			List<GameUser> list = appFriendDic.Values.ToList();
			
			list.Add(localUser);
			
			list.Sort(delegate(GameUser g0, GameUser g1) {
				return g1.myLastWeekScore.CompareTo(g0.myLastWeekScore);
			});
			
			return list;
		}
		
		/// <summary>
		/// Last week's group members plus localUserWr, sorted descending by myLastWeekScore. An
		/// empty groupLastWeekDic leaves a list holding only localUserWr.
		/// </summary>
		public static List<GameUser> getFriendLastRankingWr(){
			List<GameUser> list = groupLastWeekDic.Values.ToList();
			list.Add(localUserWr);
			
			list.Sort(delegate(GameUser g0, GameUser g1) {
				return g1.myLastWeekScore.CompareTo(g0.myLastWeekScore);
			});
			
			return list;
		}

		/// <summary>
		/// Keeps only app friends and group members whose weekScore is strictly above the local
		/// user's, then adds the local user when that user's score is above 0, and sorts
		/// descending. For example, local 500 against 800, 500 and 300 gives 800 then local 500;
		/// the tied 500 is dropped. A user present in both dictionaries is added twice.
		/// </summary>
		public static List<GameUser> getChampRivalList() {

			List<GameUser> ret = new List<GameUser>();

			List<GameUser> tmpList = new List<GameUser>();
			if(appFriendDic.Count>0) {
				tmpList.AddRange(appFriendDic.Values.ToList());
			}
			if (groupDic.Count>0) {
				tmpList.AddRange(groupDic.Values.ToList());
			}

			for (int i=0; i<tmpList.Count; i++){
				if(tmpList[i].weekScore > localUser.weekScore) {
					ret.Add(tmpList[i]);
				};
			}

			if(localUser.weekScore > 0) {
				ret.Add(localUser);
			}

			ret.Sort(delegate(GameUser g0, GameUser g1) {
				return g1.weekScore.CompareTo(g0.weekScore);
			});

			return ret;
		}

		/// <summary>
		/// Returns the stored detail for this type and id, or null when none has been parsed yet.
		/// </summary>
		public static UserDetailData getUserDetailData(USERINFO_DETAIL_TYPE dType_p, string userId_p) {
			switch (dType_p) {
				case USERINFO_DETAIL_TYPE.FRIEND:
					if(userFriendDetailDic.ContainsKey(userId_p)) {
						return userFriendDetailDic[userId_p];
					} else {
						return null;
					}

				case USERINFO_DETAIL_TYPE.STAGE:
					if(userStageDetailDic.ContainsKey(userId_p)) {
						return userStageDetailDic[userId_p];
					} else {
						return null;
					}

				case USERINFO_DETAIL_TYPE.WORLD:
					if(userWorldDetailDic.ContainsKey(userId_p)) {
						return userWorldDetailDic[userId_p];
					} else {
						return null;
					}

				default:
					return null;
			}
		}

		/// <summary>
		/// Unknown keys and null values are skipped. MY_ keys fill myData and the others fill
		/// targetData. Bad numeric text makes int.Parse or long.Parse throw, and the exception
		/// leaves this method. Because the result is stored only after the loop, a parse failure
		/// keeps any earlier entry for key_p. A null dictionary also stores nothing.
		/// </summary>
		public static void ParseUserInfoDetailData(USERINFO_DETAIL_TYPE dType_p, string key_p, Dictionary<string, string> dataDic_p) {
			if (dataDic_p == null) {
				return;
			}

			UserDetailData newUserDetailData = new UserDetailData();

			foreach(string key in dataDic_p.Keys) {
				if(dataDic_p[key] == null) {
					continue;
				}

				switch (key) {
					/** Target User */
				case "OPTS":
					ParseUserOption(ref newUserDetailData.targetData, dataDic_p[key]);
					break;
				case "STGWDATA":
					ParseUserStageData(ref newUserDetailData.targetData, dataDic_p[key]);
					break;
				case "TWSCR":
					newUserDetailData.targetData.score = long.Parse(dataDic_p[key]);
					break;
				case "TWDST":
					newUserDetailData.targetData.dist = long.Parse(dataDic_p[key]);
					break;
				case "TWCLS":
					newUserDetailData.targetData.group = dataDic_p[key];
					break;
				case "BSTSCR":
					newUserDetailData.targetData.leagueScore = long.Parse(dataDic_p[key]);
					break;
				case "BSTDST":
					newUserDetailData.targetData.LeagueDist = long.Parse(dataDic_p[key]);
					break;
				case "PLAYCNT":
					newUserDetailData.targetData.totalPlay = int.Parse(dataDic_p[key]);
					break;
				case "EXP":
					ParseUserExp(ref newUserDetailData.targetData, dataDic_p[key]);
					break;

					/** My id */
				case "MY_OPTS":
					ParseUserOption(ref newUserDetailData.myData, dataDic_p[key]);
					break;
				case "MY_STGWDATA":
					ParseUserStageData(ref newUserDetailData.myData, dataDic_p[key]);
					break;
				case "MY_TWSCR":
					newUserDetailData.myData.score = long.Parse (dataDic_p[key]);
					break;
				case "MY_TWDST":
					newUserDetailData.myData.dist = long.Parse (dataDic_p[key]);
					break;
				case "MY_TWCLS":
					newUserDetailData.myData.group = dataDic_p[key];
					break;
				case "MY_BSTSCR":
					newUserDetailData.myData.leagueScore = long.Parse (dataDic_p[key]);
					break;
				case "MY_BSTDST":
					newUserDetailData.myData.LeagueDist = long.Parse (dataDic_p[key]);
					break;
				case "MY_PLAYCNT":
					newUserDetailData.myData.totalPlay = int.Parse(dataDic_p[key]);
					break;
				case "MY_EXP":
					ParseUserExp(ref newUserDetailData.myData, dataDic_p[key]);
					break;
				}
			} // end foreach

			// A later detail of the same user replaces the earlier one.
			switch (dType_p) {
			case USERINFO_DETAIL_TYPE.FRIEND:
				userFriendDetailDic[key_p] = newUserDetailData;
				break;
			case USERINFO_DETAIL_TYPE.STAGE:
				userStageDetailDic[key_p] = newUserDetailData;
				break;
			case USERINFO_DETAIL_TYPE.WORLD:
				userWorldDetailDic[key_p] = newUserDetailData;
				break;
			}
		}

		/// <summary>
		/// Reads comma-separated key:value pairs and keeps every value as a string. For example,
		/// "C:abc,CL:5" sets character to "abc" and characterLevel to "5". Pairs without a colon
		/// are ignored, and text after a second colon is dropped. The caller's null check means
		/// data_p is never null here.
		/// </summary>
		private static void ParseUserOption(ref UserDetailInfo udInfo_p, string data_p) {
			string[] arrDatas = data_p.Split (new char[]{ ',' });

			foreach (string data in arrDatas) {
				string[] keyPair = data.Split (new char[]{ ':' });
				if (keyPair.Length > 1) {
					switch (keyPair [0]) {
					case "C":
						udInfo_p.character = keyPair [1];
						break;
					case "CG":
						udInfo_p.characterGrade = keyPair [1];
						break;
					case "CL":
						udInfo_p.characterLevel = keyPair [1];
						break;
					case "CK":
						udInfo_p.skin = keyPair [1];
						break;
					case "R":
						udInfo_p.vehicle = keyPair [1];
						break;
					case "RL":
						udInfo_p.vehicleLevel = keyPair [1];
						break;
					case "RE":
						udInfo_p.vehicleEvol = keyPair [1];
						break;
					case "P":
						udInfo_p.petLand = keyPair [1];
						break;
					case "P2":
						udInfo_p.petSky = keyPair [1];
						break;
					case "P3":
						udInfo_p.petSupport = keyPair [1];
						break;
					case "RUNE":
						udInfo_p.rune = keyPair [1];
						break;
					case "RUNE_E":
						udInfo_p.runeEx = keyPair [1];
						break;
					case "ACC":
						udInfo_p.acc = keyPair [1];
						break;
					case "ACC_E":
						udInfo_p.accEx = keyPair [1];
						break;
					}
				}
			}
		}

		/// <summary>
		/// Entries are separated by semicolons and each entry's fields by commas. For example,
		/// "DOWKEY:d1,SCORE:120;DOWKEY:d2,LEVEL_MAX:4" gives two entries; fields an entry does not
		/// list keep UserInfoStageData's defaults. An entry without DOWKEY, such as the empty one
		/// after a trailing semicolon, is discarded.
		/// </summary>
		private static void ParseUserStageData(ref UserDetailInfo udInfo_p, string data_p) {
			if (string.IsNullOrEmpty (data_p)) {
				return;
			}

			string[] arrDatas = data_p.Split (new char[]{ ';' });

			foreach (string datas in arrDatas) {
				UserInfoStageData uData = new UserInfoStageData ();
				string uKey = string.Empty;

				string[] arrSubDatas = datas.Split (new char[]{ ',' });

				foreach (string sData in arrSubDatas) {
					string[] keyPair = sData.Split (new char[]{ ':' });

					if (keyPair.Length > 1) {
						switch (keyPair [0]) {
						case "DOWKEY":
							uKey = keyPair [1];
							break;
						case "SCORE":
							uData.score = long.Parse (keyPair [1]);
							break;
						case "LEVEL_MAX":
							uData.level = int.Parse (keyPair [1]);
							break;
						}
					}
				}

				// When the same DOWKEY appears more than once in the data, the later entry
				// replaces the earlier one.
				if (!string.IsNullOrEmpty (uKey)) {
					if (udInfo_p.stageDataDic.ContainsKey (uKey)) {
						udInfo_p.stageDataDic [uKey] = uData;
					} else {
						udInfo_p.stageDataDic.Add (uKey, uData);
					}
				}
			}
		}

		/// <summary>
		/// Same comma and colon format as ParseUserOption, but every value goes through int.Parse.
		/// Non-numeric text throws, which also aborts the calling ParseUserInfoDetailData. Pairs
		/// without a colon are ignored.
		/// </summary>
		private static void ParseUserExp(ref UserDetailInfo udInfo_p, string data_p) {
			string[] arrDatas = data_p.Split (new char[]{ ',' });

			foreach (string data in arrDatas) {
				string[] keyPair = data.Split (new char[]{ ':' });
				if (keyPair.Length > 1) {
					switch (keyPair [0]) {
					case "RANK":
						udInfo_p.level = int.Parse (keyPair [1]);
						break;
					case "EXP":
						udInfo_p.exp = int.Parse (keyPair [1]);
						break;
					case "MINEXP":
						udInfo_p.expMin = int.Parse (keyPair [1]);
						break;
					case "MAXEXP":
						udInfo_p.expMax = int.Parse (keyPair [1]);
						break;
					}
				}
			}
		}
	}
}

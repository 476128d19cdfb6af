namespace lormevex
{
    /// <summary>
    /// These are the keys used in the request and response data. The K codes are the field names on
    /// the wire, so changing a value breaks how the server parses it.
    /// </summary>
    public class CKEY
    {
        public const string USERID = "userid"; /* 유저번호 */
        public const string KAKAOTOKEN = "kakaotoken"; /* 카카오token */
        public const string CLIENTVERSION = "clientversion"; /* 클라이언트 버젼 */
        public const string FRIENDS = "friends"; /* 프렌즈 */
        public const string DEVICENAME = "devicename"; /* 단말명 */
        public const string OSINFO = "osinfo"; /* OS정보 */
        public const string MACADDR = "macaddr"; /* 맥어드레스 */
        public const string APPID = "appid"; /* 앱아이디 */
        public const string DEVICETOKEN = "devicetoken"; /* 디바이스token */
        public const string ACCESSTOKEN = "accesstoken"; /* 라인엑세스토큰 */
        public const string GAMESERVERURL = "gameserverurl"; // HSP값을 받은 현재 서버 주소

        /*=================================== CK단위========================================*/
        public const string NOTICEMSG = "K001"; /*공지알림메세지*/
        public const string PRICEDATA = "K002"; /*가격처리관련 파라미터 정보*/
        public const string GAMEOPTION = "K003"; /*게임옵션*/
        public const string GAMENOTICE = "K004"; /*어닝부스터 권유팝업*/
        public const string EXECARGS = "K007"; // 실행 파라미터
        public const string HIGHSCORE = "K011"; /*최고점수*/
        public const string LIFE = "K012"; /*라이프*/
        public const string NEXTLIFETIME = "K013"; /*다음라이프충전시간*/
        public const string EXP = "K014"; /*다음레벨업exp*/
        public const string LEVEL = "K015"; /*현재레벨*/
        public const string MONEY = "K016"; /*money*/
        public const string GOLD = "K017"; /*gold*/
        public const string RECENTSCORE = "K019"; /*recentscore*/
        public const string BUYITEM = "K020"; /*buyitem*/
        public const string PLAYITEM = "K021"; /*playitem*/
        public const string S_KEY = "K022"; /*s_key*/
        public const string S_CODE = "K023"; /*s_code*/
        public const string PLAYSCORE = "K024"; /*playscore*/
        public const string PLAYMONEY = "K025"; /*playmoney*/
        public const string RANDOM = "K026"; /*random*/
        public const string LEVELBONUS = "K027"; /*levelbonus*/
        public const string LIFECOUNT = "K031"; /*보유라이프수*/
        public const string COINCOUNT = "K032"; /*gold구매가능수*/
        public const string IDLIST = "K034"; /*챠량캐릭터id*/
        public const string COUPONURL = "K035"; /*쿠폰url*/
        
        /// <summary>
        /// GIFTGOLD and COUPONURL share the value K035, so the two keys cannot be told apart in one
        /// message.
        /// </summary>
        public const string GIFTGOLD = "K035"; /*선물코인*/
        public const string GOLDGIFTLIST = "K036"; /*선물골드목록*/
        public const string GOLDGIFTCODE = "K037"; /*선물골드확인코드*/
        public const string SYSTEMGIFTLIST = "K038"; /*시스템메시지 목록*/
        public const string SYSTEMGIFTCODE = "K039"; /*시스템메시지 확인코드*/
        
        public const string FRIENDID = "K042"; /*friendid*/
        public const string MSGCODE = "K043"; /*msgcode*/
        public const string NEXTSENDLIFETIME = "K045"; /*nextsendlifetime*/
        public const string PLAYRESULT = "K046"; /*플레이결과*/
        public const string RESETLEFTTIME = "K047"; /*resetlefttime*/
        public const string EVENTDATAS = "K048"; /*이벤트 데이타*/
        public const string FRDATAS = "K050"; /*친추한 정보*/
        public const string MESSAGECOUNT = "K060"; /*messagecount*/
        public const string MESSAGES = "K061"; /*messages*/
        public const string MSGTEXT = "K062"; /*msgtext*/
        public const string INVITEDCOUNT = "K063"; /*초대한 수 invitedcount*/
        public const string INVITEREWARD = "K064"; /*초대보상수령 istinvited*/
        public const string WINNING = "K065"; /*reward 당청(~이상)상태 winning */
        public const string INVITEPOPUPTEXT = "K066"; /*초대팝업관련문구 */
        public const string RCMCLIENTVER = "K070"; /*권장 클라이언트 버젼*/
        public const string RCMCLIENTMSG = "K071"; /*권장 클라이언트 버젼 메시지*/
        public const string RESETRECORDMSG = "K072"; /*리셋 주간 랭킹 문구*/
        /// <summary>
        /// These duplicate the matching COMM values, and the two classes must stay the same.
        /// </summary>
        public const string LINE_INIT = "line_init"; /* 라인 초기화 */
        public const string LINE_HSP_BUY = "line_hsp_buy"; /* 하이브리드SDK 구매 */
        public const string LASTWEEKSCORE = "K073"; /*지난주 최고점수 */
        public const string CHECKPLAY = "K084"; /* 체크 플레이? */
        public const string BADPLAY = "K085"; /* 배드 플레이? */
        public const string KAKAOMSGCNT = "K099"; /*카카오톡 선물 개수*/
        public const string PREMIUMLIFECNT = "K100"; /*유료 라이프 개수*/
        
        public const string NOTIFY_MSGLIST = "K200"; /*갱신된 메시지 정보 요구 */
        public const string CHANGED_LIFE = "K201"; /*라이프*/
        public const string CHANGED_EXP = "K202"; /*경험치*/
        public const string CHANGED_MONEY = "K203"; /*머니*/
        public const string CHANGED_GOLD = "K204"; /*골드*/
        public const string SIGNEDDATA = "K501"; //정산결과에 의한 확인용
        public const string SIGNATURE = "K502"; //유효성체크시 필요
        public const string OK_ORDERIDLIST = "K503"; //정상ok된 주문번호목록
        public const string FAILED_PAYMENTDATA = "K504"; //처리오류 또는 승인요청 된데이터
        public const string TRANSACTIONDATA = "K505"; //라인구매 결과 상품정보
        public const string TRANSACTIONID = "K506"; //라인구매 결과 값
        public const string TRANSACTIONRESULT = "K507"; //라인구매 결과 값
        public const string AGREED = "K510"; //동의여부
        /// <summary>
        /// COACC here is a data key, while COMM.COACC is the command name with the same spelling.
        /// </summary>
        public const string COACC = "K511";
        
        public const string COGAMETODAYINFO = "K530"; //코게임 오늘 정보
        public const string COGAMEDATALIST = "K531"; //Co게임 리스트
        public const string COGAMEID = "K532"; //코게임 아이디
        public const string COGAMEDATA = "K533"; //코게임 데이터
        public const string COGAMEREQCOUNT = "K535"; //코게임 리퀘스트 카운트
        
        /*EVENTDATAS*/
        public const string EVTCODE = "K901"; //이벤트 코드
        public const string EVTVALUE = "K902"; //이벤트 값
        public const string EVTRESULT = "K903"; //이벤트 결과
        public const string EVTREWARD = "K904"; //이벤트 보상
        public const string EVENTMODE = "K910"; //이벤트 모드
        public const string EVENTPOPUP = "K911"; //이벤트 팝업
        public const string EVENTID = "K912"; //이벤트 아이디
        
        public CKEY() { }
    }
}

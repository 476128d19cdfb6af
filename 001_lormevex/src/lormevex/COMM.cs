namespace lormevex
{
    /// <summary>
    /// These are the command names sent to the game server. Their string values make up the wire
    /// protocol, so changing one breaks how the server matches it.
    /// </summary>
    public class COMM
    {
        public const string AUTH = "AUTH"; // 인증
        public const string INIT = "INIT";
        public const string LIFETICK = "LIFETICK";	// 라이프 틱
        public const string START = "START"; // 게임 시작
        public const string STARTBOOST = "STARTBOOST"; // 게임부스터 시작
        public const string FINISH = "FINISH";	// 게임 종료
        public const string FINISHBOOST = "FINISHBOOST";   // 부스터 종료
        public const string SYNCOFFGAMES = "SYNCOFFGAMES";   // 오프게임 동기화
        public const string PLAYMOD = "PLAYMOD";    // 모드 시작
        public const string FINISHMOD = "FINISHMOD";   // 모드 결과
        public const string PLAYBOSS = "PLAYBOSS";
        public const string FINISHBOSS = "FINISHBOSS";
        public const string PLAYSOUL = "PLAYSOUL"; // 소울 시작
        public const string FINISHSOUL = "FINISHSOUL";// 소울 종료
        public const string PLAYMIKU = "PLAYMIKU";// 미쿠 시작
        public const string FINISHMIKU = "FINISHMIKU";	// 미쿠 종료
        public const string BUYLIFE = "BUYLIFE"; // 라이프 충전
        public const string BUYCOIN = "BUYCOIN"; // 코인
        public const string BUYCHARACTERPACK = "BUYCHARACTERPACK";    // 캐릭터팩 구매 _ 1개 구매, 3개 구매
        public const string ENCHANTCHARACTER = "ENCHANTCHARACTER"; // 캐릭터 인챈트 강화
        public const string COMBINECHARACTER = "COMBINECHARACTER"; // 캐릭터 합성
        public const string BUYLEVELUP = "BUYLEVELUP"; // 캐릭터 레벨업처리
        public const string BUYEVOLUTION = "BUYEVOLUTION"; // 진화 처리
        public const string INITPETBOOK = "INITPETBOOK"; // 펫도감 초기화
        public const string INITCHARBOOK = "INITCHARBOOK"; // 캐릭터도감 초기화


        public const string BUYLUCKYPOTION = "BUYLUCKYPOTION"; // 행운의 부적 구매
        public const string SHARECLASSLEVELUP = "SHARECLASSLEVELUP"; // 아슬램 승급 처리

        public const string INITSELECTPRODUCT = "INITSELECTPRODUCT";    //스페셜눈덩이 초기화
        public const string BUYBOOSTPACK = "BUYBOOSTPACK"; // 눈덩이팩 구매 처리
        public const string BUYSPCIALPRODUCT = "BUYSPCIALPRODUCT";    //스페셜눈덩이 구매 
        public const string BUYSELECTPRODUCT = "BUYSELECTPRODUCT";    //스페셜눈덩이 구매 처리
        public const string UNLOCK_RIDE = "UNLOCK_RIDE";
        public const string UNLOCK_PET = "UNLOCK_PET";
        public const string BUYARTIFACTPACK = "BUYARTIFACTPACK"; // 아티팩 구매 처리
        public const string EQUIPARTIFACT = "EQUIPARTIFACT"; // 아티팩 장착 & 해제 ( 교체 )
        public const string ARTIFACTLEVELUP = "ARTIFACTLEVELUP"; // 아티팩 강화
        public const string UNLOCKARTIFACTSOCKET = "UNLOCKARTIFACTSOCKET"; // 아티팩 슬롯 해제
        public const string EXPANSIONSLOT = "EXPANSIONSLOT";        // 슬롯 확장하기

        public const string PETLEVELUP = "PETLEVELUP"; // 펫 레벨업 처리
        public const string PETEVOLUTION = "PETEVOLUTION"; // 펫 진화 처리
        public const string PETABILITYCHANGE = "PETABILITYCHANGE"; // 펫 특성 학습 / 분신 처리
        public const string PETABILITYLEVELUP = "PETABILITYLEVELUP"; // 펫 스킬 레벨업 처리



        public const string REFRESHMONTHLYPET = "REFRESHMONTHLYPET";        //이달의 펫 리셋으로 더미로 바꿀 수를 확인하는 프로토콜

        public const string INITMYSTERYBOX = "INITMYSTERYBOX";        //미스터리 박스 초기화
        public const string OPENMYSTERYBOX = "OPENMYSTERYBOX";  // 미스터리 박스 오픈
        public const string RESETMYSTERYBOX = "RESETMYSTERYBOX";    // 미스터리 박스 리셋
        public const string MONTHLYPET_REFRESH = "MONTHLYPET_REFRESH";// 이달의펫 새로 고침

        public const string AWAKECHARACTER = "AWAKECHARACTER"; // 각성 처리
        public const string SELLCHARACTER = "SELLCHARACTER"; // 캐릭터 판매




        public const string EXTRACTSKIN = "EXTRACTSKIN"; // 스킨 추출
        public const string EQUIPSKIN = "EQUIPSKIN"; // 스킨 장착
        public const string COMBINESKIN = "COMBINESKIN"; // 스킨합성처리
        public const string MESSAGE_BLOCK = "MESSAGE_BLOCK"; //메세지 차단 설정 요청하기     
        public const string INVITEDLIST = "INVITEDLIST";//친구초대현황 리스트 요청하기
        public const string INVITEFRIEND = "INVITEFRIEND";//친구초대하기 요청하기

        public const string SENDLIFE = "SENDLIFE";//라이프보내기
        public const string LIFEMSGLIST = "LIFEMSGLIST";//라이프메세지함
        public const string ACCEPTLIFE = "ACCEPTLIFE";//라이프 메세지받기
        public const string ACCEPTALLFIGTBOX = "ACCEPTALLFIGTBOX";//라이프 메세지함 전체받기


        public const string GIFTGOLDTO = "GIFTGOLDTO";//선물코인 보내기

        public const string ACCEPTGOLD = "ACCEPTGOLD";//선물골드함에서 받기

        public const string SYSTEMGIFT = "SYSTEMGIFT";//운영자선물함

        public const string SYSTEMALERT = "SYSTEMALERT";

        public const string OPENREWARDBOX = "OPENREWARDBOX";

        public const string OPENREWARDBOX_MISSION = "OPENREWARDBOX_MISSION";

        public const string OPENREWARDBOX_SOCIAL = "OPENREWARDBOX_SOCIAL";


        public const string REMOVEDATA = "REMOVEDATA";//탈퇴처리


        public const string PAYMENT = "PAYMENT";//결제처리

        public const string EVENT = "EVENT";  // Event Check

        public const string AGREE = "AGREE";//정책동의

        public const string COACC = "COACC";// 연동 요청

        public const string REFRESHGOLD = "REFRESHGOLD"; // 코인 리프레시

        public const string EVENTPACKAGE = "EVENTPACKAGE"; // 이벤트 패키치지 팝업

        public const string ASSETDETAILS = "ASSETDETAILS"; //로비 일일미션 정보 갱신 요청

        public const string STAMPFINISH = "STAMPFINISH"; // 스탬프 처리

        public const string NICKNAMEPICTURE = "NICKNAMEPICTURE"; // 닉네임 사진 리스트업

        public const string REFRESHRUBY = "REFRESHRUBY"; // 루비 값 리프레시

        public const string STAGEWEEKDATAS = "STAGEWEEKDATAS";  // 스테이지 주간 데이터 요청

        public const string STAGEDAYDATAS = "STAGEDAYDATAS";    // 스테이지 일간 데이터 요청

        public const string PLAYSTAGE = "PLAYSTAGE";    // 스테이지 시작

        public const string FINISHSTAGE = "FINISHSTAGE"; // 스테이지 종료

        public const string OPENSTAGEBOX = "OPENSTAGEBOX";  // 스테이지 보상 상자 오픈

        public const string STAGEREWARD = "STAGEREWARD";  // 스테이지 보상 수령

        public const string USERINFODETAIL = "USERINFODETAIL";  // 유저 상세 요청

        public const string MISSIONDATAS = "MISSIONDATAS";  // 미션 제이터 읽기
        public const string MISSIONREWARD = "MISSIONREWARD";    // 미션 보상 상자 오픈


        public const string CHANGELASTOPTION = "CHANGELASTOPTION"; //체인지 마지막 옵션

        public const string CHANGEDOWLASTOPTION = "CHANGEDOWLASTOPTION"; //체인지 Dow 마지막 옵션

        public const string ACHIEVEMENTREWARD = "ACHIEVEMENTREWARD"; //업적 수령 옵션


        public const string VEHICLESKILL = "VEHICLESKILL"; //탈것 스킬 갱신

        public const string REFRESHRANKINGLIST = "REFRESHRANKINGLIST";  //랭킹 갱신

        public const string TOURNAMENTMONTHDATA = "TOURNAMENTMONTHDATA";  // 토너먼트 정보 얻기

        public const string TOURNAMENTDATA = "TOURNAMENTDATA";  // 토너먼트 정보 얻기

        public const string CHANGETOURNAMENTLASTOPTION = "CHANGETOURNAMENTLASTOPTION"; //체인지 토너먼트 마지막 옵션

        public const string REGISTERTOURNAMENT = "REGISTERTOURNAMENT";  // 토너먼트 참가 등록

        public const string PLAYTOURNAMENT = "PLAYTOURNAMENT";  // 토너먼트 시작

        public const string FINISHTOURNAMENT = "FINISHTOURNAMENT";  // 토너먼트 종료

        public const string RECEIVETOURNAMENT = "RECEIVETOURNAMENT";  // 토너먼트 수령


        public const string LINEADS = "LINEADS";

        //코게임 관련
        public const string COGAMELIST = "COGAMELIST"; //코게임 리스트
        public const string COGAMECREATE = "COGAMECREATE"; //코게임 만들기
        public const string COGAMERESPOND = "COGAMERESPOND"; //코게임 응답
        public const string COGAMESTART = "COGAMESTART"; //코게임 시작
        public const string COGAMEFINISH = "COGAMEFINISH"; //코게임 종료
        public const string COGAMERETRY = "COGAMERETRY";   //재경기 요청
        public const string COGAMEREQUEST = "COGAMEREQUEST"; //재경기 허락
        public const string COGAMERESULT = "COGAMERESULT"; // 재경기 결과
        public const string COGAMEMSGREQ = "COGAMEMSGREQ"; //코게임 메세지 관련



        /// <summary>
        /// Unlike the upper-case server commands above, these lower-case values are local request
        /// names. Their spelling, typos included, has to match wherever they are compared.
        /// </summary>
        public const string KAKAO_LOGINCHECK = "kakao_loginCekck";
        public const string KAKAO_LOGIN = "kakao_login"; /* 로그인 */
        public const string KAKAO_LOGOUT = "kakao_logout"; /* 로그아웃 */
        public const string SERVER_CHECK = "server_check";
        public const string LINE_INIT = "line_init"; /* 라인 초기화 */
        public const string LINE_HSP_BUY = "line_hsp_buy"; /* 하이브리드SDK 구매 */

        /// <summary>
        /// This value is spelled "complere", and every match has to use that exact spelling.
        /// </summary>
        public const string LINE_MISSIONSTICKER_COMPLETE = "line_missionsticker_complere"; /* 라인 미션스티커 완료  */

        /// <summary>
        /// This class holds only constants; the constructor does nothing.
        /// </summary>
        public COMM() { }
    }
}

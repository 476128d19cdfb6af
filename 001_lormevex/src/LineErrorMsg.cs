/*
 * Builds fixed tables of error texts keyed by integer code, one dictionary per language field, all
 * filled once in the private constructor and reached through the static me property. Callers
 * choose the dictionary themselves and look the code up; nothing here picks a language or falls
 * back to another table when a code is missing. The three tables do not share one key set, so a
 * code that resolves in jpn or eng can be absent from kor. Some codes map to empty text, so
 * finding a key does not mean there is something to show.
 */
using System.Collections.Generic;

/// <summary>
/// The private constructor means instances come only from me. All readers share the same three
/// dictionaries, and because the fields are public and mutable, an Add or Remove by any caller is
/// seen by every other caller.
/// </summary>
public class LineErrorMsg
{
	/// <summary>
	/// Null until me is first read. After that it is set and returned on every later read.
	/// </summary>
	private static LineErrorMsg _instance;

	/// <summary>
	/// Holds every code that eng holds, including 1000015 through 1000026 and 1000040 through
	/// 1000042, which kor lacks.
	/// </summary>
	public Dictionary<int, string> jpn = new Dictionary<int, string>();

	/// <summary>
	/// Its key set matches jpn entry for entry, so code lookups succeed or fail the same way in
	/// these two tables; only the text differs.
	/// </summary>
	public Dictionary<int, string> eng = new Dictionary<int, string>();

	/// <summary>
	/// Lacks 1000015 through 1000026 and 1000040 through 1000042. Reading those codes with the
	/// indexer throws KeyNotFoundException, so use TryGetValue or ContainsKey when a code may come
	/// from those ranges.
	/// </summary>
	public Dictionary<int, string> kor = new Dictionary<int, string>();

	/// <summary>
	/// Fills all three tables in one pass. Dictionary.Add throws ArgumentException on a repeated
	/// key, so a duplicate code in any block makes construction fail; me then throws on every read,
	/// because _instance is never assigned. Insertion order carries no meaning, since lookups are
	/// by key. That is why 1001000 can sit between 1000114 and 1000115, and 1000025 between 1000008
	/// and 1000009.
	/// </summary>
	private LineErrorMsg()
	{
		kor.Add(10004, "네트워크 연결이 끊겨있습니다.");
		kor.Add(1000001, "네트워크에 오류가 있습니다.\n 게임초기화를 재시도합니다.");
		kor.Add(1000002, "응답 대기 시간 초과\n 게임초기화를 재시도합니다.");
		kor.Add(1000003, "네트워크 복구 중\n 게임초기화를 재시도합니다.");
		kor.Add(1000004, "초기화중 오류가 발생했습니다.\n게임을 재실행해주세요.");
		kor.Add(1000005, "메모리가 부족합니다.\n게임을 재실행해주세요.");
		kor.Add(1000006, "초기화를 실패했습니다.\n게임을 재실행해주세요.");
		kor.Add(1000007, "데이터를 파싱하는데 실패했습니다.\n게임을 재실행해주세요.");
		// Codes 1000008 through 1000014 all get the same text in this table, so the shown message
		// alone cannot tell them apart. The jpn and eng tables keep them distinct with per-code
		// tags.
		kor.Add(1000008, "알 수 없는 오류가 발생했습니다.\n게임을 재실행해주세요.");
		kor.Add(1000009, "알 수 없는 오류가 발생했습니다.\n게임을 재실행해주세요.");
		kor.Add(1000010, "알 수 없는 오류가 발생했습니다.\n게임을 재실행해주세요.");
		kor.Add(1000011, "알 수 없는 오류가 발생했습니다.\n게임을 재실행해주세요.");
		kor.Add(1000012, "알 수 없는 오류가 발생했습니다.\n게임을 재실행해주세요.");
		kor.Add(1000013, "알 수 없는 오류가 발생했습니다.\n게임을 재실행해주세요.");
		kor.Add(1000014, "알 수 없는 오류가 발생했습니다.\n게임을 재실행해주세요.");
		kor.Add(1000027, "등록되지 않은 게임입니다.");
		kor.Add(1000028, "새 버전이 나왔습니다. 업데이트 후 재접속 해주세요.");
		kor.Add(1000029, "새 버전이 나왔어요. 업데이트를 후 재접속 해주세요.");
		kor.Add(1000030, "라인서버가 점검 중입니다.");
		kor.Add(1000031, "게임 점검 중입니다.");
		kor.Add(1000032, "플랫폼 점검중입니다.");
		kor.Add(1000033, "리소스 업데이트에 실패했습니다.\n게임을 재실행해주세요.");
		kor.Add(1000034, "차단된 기기입니다.");
		kor.Add(1000035, "사용할 수 없는 기기입니다.");
		kor.Add(1000036, "서비스가 종료되었습니다.");
		kor.Add(1000037, "내부 오류 입니다.");
		kor.Add(1000038, "서버와의 연결에 실패했습니다.");
		kor.Add(1000039, "비인가 어플이 발견이 되어, 게임을 종료합니다. 운영자에게 문의해 주세요.");
		kor.Add(1000100, "스토어에서 응답이 없거나 해당 아이템이 등록되어있지 않습니다.");
		kor.Add(1000101, "구입하려는 product id가 스토어에 등록되어있지 않습니다.");
		kor.Add(1000102, "내부 로그인에 실패했습니다.");
		kor.Add(1000103, "이전 구입시도가 완료되지 않았습니다.");
		kor.Add(1000104, "알 수 없는 오류가 발생했습니다.");
		kor.Add(1000105, "허용되지 않은 클라이언트 액션입니다.");
		kor.Add(1000106, "이용자가 구입을 취소하였습니다.");
		kor.Add(1000107, "스토에엇 요청된 값을 인식할 수 없습니다.");
		kor.Add(1000108, "해당 디바이스는 앱 내 구매기능이 비활성화 되어있습니다.");
		kor.Add(1000109, "스토어게이트웨이에서 응답이 없습니다.");
		kor.Add(1000110, "전달받은 영수증이 validation에 실패했습니다.");
		kor.Add(1000111, "요청 시간이 초과되었습니다.");
		kor.Add(1000112, "구매 기능이 비활성화되어있습니다.");
		kor.Add(1000113, "구입 요청이 실패했습니다.");
		kor.Add(1000114, "스토어가 현재 점검중입니다.");
		kor.Add(1001000, "내부 로그인에 실패했습니다.");
		kor.Add(1000115, "알 수 없는 오류가 발생했습니다.");
		kor.Add(1000116, "이미 다른 유저가 이용중인 계정입니다. 자세한 내용은 폐사 문의 창구에 문의해 주십시오.");
		kor.Add(1000117, "삭제된 계정입니다. 자세한 내용은 폐사 문의 창구에 문의해 주십시오.");
		kor.Add(1000118, "처벌 중인 계정입니다.");
		kor.Add(1000119, "통신 환경이 불안정하므로, 어플리케이션을 기동할 수 없습니다.\n잠시 시간을 두고 한번 더 기동해 주십시오.");
		kor.Add(1000120, "통신 환경이 불안정하므로, 어플리케이션을 기동할 수 없습니다.\n잠시 시간을 두고 한번 더 기동해 주십시오.");
		// 1005000 maps to an empty string here while jpn and eng give it text. Check for empty
		// before showing a kor message for this code.
		kor.Add(1005000, string.Empty);
		// Each repeated network message in this table ends with its own parenthesised tag,
		// numbered from LE001 up to LE023. Identical wording therefore still points back to a
		// single code.
		jpn.Add(10004, "ネットワークの接続が不安定です。\nネットワークの接続を確認して,再度ゲームを起動してください。(LE001)");
		jpn.Add(1000001, "ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(LE002)");
		jpn.Add(1000002, "ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(LE003)");
		jpn.Add(1000003, "ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(LE004)");
		jpn.Add(1000004, "ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(LE005)");
		jpn.Add(1000005, "ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(LE006)");
		jpn.Add(1000006, "ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(LE007)");
		jpn.Add(1000007, "ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(LE008)");
		jpn.Add(1000008, "ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(LE009)");
		// 1000025 and 1000026 are present in jpn and eng only. Looking them up in kor with the
		// indexer throws.
		jpn.Add(1000025, "ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(LE010)");
		jpn.Add(1000009, "ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(LE011)");
		jpn.Add(1000010, "ネットワーク状態が不安定です。\nネットワークの接続状態を確認してください。(LE012)");
		jpn.Add(1000011, "ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(LE013)");
		jpn.Add(1000012, "ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(LE014)");
		jpn.Add(1000013, "ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(LE015)");
		jpn.Add(1000014, "ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(LE016)");
		jpn.Add(1000015, "登録されてないゲームです");
		jpn.Add(1000016, "新しいバージョンが出ましたアップデート後再接続して下さい");
		jpn.Add(1000017, "新しいバージョンが出ましたアップデート後再接続して下さい");
		jpn.Add(1000018, "LINEサーバーがメンテナンス中です");
		jpn.Add(1000019, "メンテナンス中です。");
		jpn.Add(1000020, "プラットフォームメンテナンス中です");
		jpn.Add(1000021, "リソースアップデートに失敗しました\nゲームを再実行して下さい");
		jpn.Add(1000022, "遮断された機器です");
		jpn.Add(1000023, "使えない機器です");
		jpn.Add(1000024, "サービスが終了しました");
		jpn.Add(1000026, "ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(LE017)");
		jpn.Add(1000039, "異常な動作が検知されたため、ゲームが起動できません。詳細は、お手数ですが弊社お問い合わせ窓口にお問い合わせください。");
		// 1000040 through 1000042 exist as keys with empty text. ContainsKey is true for them, but
		// there is nothing to display.
		jpn.Add(1000040, string.Empty);
		jpn.Add(1000041, string.Empty);
		jpn.Add(1000042, string.Empty);
		// From 1000027 on, this table covers the codes that kor also has. Several entries repeat
		// the wording of 1000015 through 1000024, differing only in punctuation or line breaks.
		jpn.Add(1000027, "登録されてないゲームです。");
		jpn.Add(1000028, "新しいバージョンが出ました。アップデート後再接続して下さい。");
		jpn.Add(1000029, "新しいバージョンが出ました。アップデート後再接続して下さい。");
		jpn.Add(1000030, "LINEサーバーが\nメンテナンス中です。");
		jpn.Add(1000031, "メンテナンス中です。");
		jpn.Add(1000032, "プラットフォームが\nメンテナンス中です。");
		jpn.Add(1000033, "リソースアップデートに失敗しました。\nゲームを再実行して下さい。");
		jpn.Add(1000034, "遮断された機器です");
		jpn.Add(1000035, "使えない機器です。");
		jpn.Add(1000036, "サービスが終了しました。");
		jpn.Add(1000037, "ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(LE018)");
		jpn.Add(1000038, "ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(LE019)");
		jpn.Add(1000100, "ストアからの応答が無い、または当アイテムが登録されてません。");
		jpn.Add(1000101, "購入しようとしているproduct idがストアに登録されていません。");
		jpn.Add(1000102, "内部ログインに失敗しました。");
		jpn.Add(1000103, "以前の購入試が完了されていません。");
		jpn.Add(1000104, "ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(LE020)");
		jpn.Add(1000105, "許容されてないクライアントアクションです。");
		jpn.Add(1000106, "利用者が購入をキャンセルしました。");
		jpn.Add(1000107, "ストアで要請された値を印式出来ません。");
		jpn.Add(1000108, "当デヴァイスのアップ内購買機能が非活性されています。");
		jpn.Add(1000109, "ストアゲートウェイの応答がありません。");
		jpn.Add(1000110, "伝達された領収証がvalidationに失敗しました。");
		jpn.Add(1000111, "要請時間が超過しました。");
		jpn.Add(1000112, "購買機能が非活性されています。");
		jpn.Add(1000113, "購入要請に失敗しました。");
		jpn.Add(1000114, "現在ストアのメンテナンス中です。");
		jpn.Add(1001000, "内部ログインに失敗しました。");
		jpn.Add(1000115, "ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(LE021)");
		jpn.Add(1000116, "他のユーザーが利用中のアカウントです。詳細は、弊社お問い合わせ窓口にお問い合わせください。");
		jpn.Add(1000117, "存在しないアカウントです。詳細は、弊社お問い合わせ窓口にお問い合わせください。");
		jpn.Add(1000118, "NAVER LINEゲーム サービス利用規約に基づきアカウントの停止、削除が行われたアカウントです。詳細は、弊社お問い合わせ窓口にお問い合わせください。");
		jpn.Add(1000119, "ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(LE022)");
		jpn.Add(1000120, "ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(LE023)");
		jpn.Add(1005000, "タイムライン投稿に失敗しました。");
		// Same keys, in the same order, as jpn. The tags here run from LE024 to LE046, one per
		// network-status code, continuing where jpn stops at LE023.
		eng.Add(10004, "Network status is unstable.\nPlease check the connection status.(LE024)");
		eng.Add(1000001, "Network status is unstable.\nPlease check the connection status.(LE025)");
		eng.Add(1000002, "Network status is unstable.\nPlease check the connection status.(LE026)");
		eng.Add(1000003, "Network status is unstable.\nPlease check the connection status.(LE027)");
		eng.Add(1000004, "Network status is unstable.\nPlease check the connection status.(LE028)");
		eng.Add(1000005, "Network status is unstable.\nPlease check the connection status.(LE029)");
		eng.Add(1000006, "Network status is unstable.\nPlease check the connection status.(LE030)");
		eng.Add(1000007, "Network status is unstable.\nPlease check the connection status.(LE031)");
		eng.Add(1000008, "Network status is unstable.\nPlease check the connection status.(LE032)");
		eng.Add(1000025, "Network status is unstable.\nPlease check the connection status.(LE033)");
		eng.Add(1000009, "Network status is unstable.\nPlease check the connection status.(LE034)");
		eng.Add(1000010, "Network status is unstable.\nPlease check the connection status.(LE035)");
		eng.Add(1000011, "Network status is unstable.\nPlease check the connection status.(LE036)");
		eng.Add(1000012, "Network status is unstable.\nPlease check the connection status.(LE037)");
		eng.Add(1000013, "Network status is unstable.\nPlease check the connection status.(LE038)");
		eng.Add(1000014, "Network status is unstable.\nPlease check the connection status.(LE039)");
		eng.Add(1000015, "Unregistered game.");
		eng.Add(1000016, "Newer version isready. Please reconnect\nafter updating.");
		eng.Add(1000017, "Newer version is ready. Please reconnect\nafter updating.");
		eng.Add(1000018, "LINE server maintenance\nin process.");
		eng.Add(1000019, "Game maintenance\nin process.");
		eng.Add(1000020, "Platform maintenance\nin process.");
		eng.Add(1000021, "Resource update failure.\nPlease restart the game.");
		eng.Add(1000022, "This device is restricted.");
		eng.Add(1000023, "You can't use this device.");
		eng.Add(1000024, "Service has expired.");
		eng.Add(1000026, "Network status is unstable.\nPlease check the connection status.(LE040)");
		eng.Add(1000039, "This App cannot be started due to detection of illegal activity.  Please refer to our support team for details.");
		// These empty entries mirror jpn's 1000040 through 1000042, so both tables report the key
		// as present with no text.
		eng.Add(1000040, string.Empty);
		eng.Add(1000041, string.Empty);
		eng.Add(1000042, string.Empty);
		eng.Add(1000027, "Unregistered game.");
		eng.Add(1000028, "Newer version is ready. Please reconnect after updating.");
		eng.Add(1000029, "Newer version is ready. Please reconnect after updating.");
		eng.Add(1000030, "LINE server maintenance in process.");
		eng.Add(1000031, "Game maintenance in process.");
		eng.Add(1000032, "Platform maintenance in process.");
		eng.Add(1000033, "Resource update failure.\nPlease restart the game.");
		eng.Add(1000034, "This device is restricted.");
		eng.Add(1000035, "You can't use this device.");
		eng.Add(1000036, "Service has expired.");
		eng.Add(1000037, "Network status is unstable.\nPlease check the connection status.(LE041)");
		eng.Add(1000038, "Network status is unstable.\nPlease check the connection status.(LE042)");
		eng.Add(1000100, "There is no respond from the store or the item is not registered.");
		eng.Add(1000101, "Product id you are attempting to purchase is not registered in the store.");
		eng.Add(1000102, "Internal login failed.");
		eng.Add(1000103, "The previous purchase attempt is not completed. ");
		eng.Add(1000104, "Network status is unstable.\nPlease check the connection status.(LE043)");
		eng.Add(1000105, "Client action not permitted.");
		eng.Add(1000106, "User canceled the purchase attempt.");
		eng.Add(1000107, "Can't recognize the requested value in store.");
		eng.Add(1000108, "The in app purchase function on this device is deactivated.");
		eng.Add(1000109, "No response from the store gateway.");
		eng.Add(1000110, "The receipt delivered failed validation.");
		eng.Add(1000111, "Exceeded respond standby time.");
		eng.Add(1000112, "Purchase function is deactivated.");
		eng.Add(1000113, "Purchase request failed.");
		eng.Add(1000114, "Store is under inspection.");
		eng.Add(1001000, "Internal login failed.");
		eng.Add(1000115, "Network status is unstable.\nPlease check the connection status.(LE044)");
		eng.Add(1000116, "This account is already in use by another user.  Please refer to our support team for details.");
		eng.Add(1000117, "This account is not available. Please refer to our support team for details.");
		eng.Add(1000118, "This account is “under review” status for violating NAVER LINE service regulations.");
		eng.Add(1000119, "Network status is unstable.\nPlease check the connection status.(LE045)");
		eng.Add(1000120, "Network status is unstable.\nPlease check the connection status.(LE046)");
		eng.Add(1005000, "Sharing on timeline failed.");
	}

	/// <summary>
	/// Builds the single instance on first access and returns that same object afterwards. There is
	/// no reset, so edits made to the dictionaries persist for as long as the static field holds
	/// the instance.
	/// </summary>
	public static LineErrorMsg me
	{
		get
		{
			// This null check is the only guard. Construction happens inside the getter, so the
			// first caller pays the cost of filling all three tables, and a constructor exception
			// reaches that caller directly.
			if (_instance == null)
			{
				// Assignment happens only after the constructor returns, so a failed construction
				// leaves _instance null and the next read tries again.
				_instance = new LineErrorMsg();
			}
			return _instance;
		}
	}
}

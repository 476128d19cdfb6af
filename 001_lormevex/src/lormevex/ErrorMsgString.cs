/*
 * Maps integer error codes to a message text and a handling type, using three static tables, one
 * per language, that share largely the same code numbers. A caller passes a code to getErrStr. It
 * reads the device language from Unity on every call, uses the Japanese table for Japanese and the
 * English table for every other language, and returns the entry stored under that code. A code
 * missing from the chosen table yields DEFAULT_ERR instead of an exception. The static field
 * initializers build the tables once, before the class is first used, and the class keeps no other
 * state.
 */
namespace lormevex
{
using System.Collections.Generic;
using UnityEngine;

	/// <summary>
	/// Everything here is static, so no instance is ever created. The tables are public fields that
	/// are not readonly. Other code can replace a whole table or add and remove entries, and
	/// getErrStr will see those changes on its next call because it reads the fields directly each
	/// time. Each entry pairs a code with an ErrMsg built from a text and one of the ErrMsg type
	/// constants, so the text and the type for a code are always looked up together.
	/// </summary>
	public class ErrorMsgString
	{
		/// <summary>
		/// Fallback that getErrStr returns when the code is not a key in the selected table,
		/// whichever language branch ran. Its text is the literal "UNKNOWN" and its type is
		/// TYPE_NONE. For example, getErrStr(999) finds no key 999 in either the Japanese or the
		/// English table and returns this entry. Codes 1000040 to 1000042 do exist in those two
		/// tables with empty text, so they return their own entries, and the text differs from this
		/// fallback's.
		/// </summary>
		static public ErrMsg DEFAULT_ERR = new ErrMsg("UNKNOWN",ErrMsg.TYPE_NONE);
		/// <summary>
		/// English table, used by getErrStr for every system language except Japanese, so a code
		/// missing here falls back to DEFAULT_ERR on most devices. The collection initializer calls
		/// Add once per pair while the static field is being initialized. A repeated key would
		/// throw at that point and surface as a TypeInitializationException on first use of the
		/// class, so search for a number before adding it. Key order in this listing has no effect
		/// on lookup. Many codes share the network message and differ only in the tag in
		/// parentheses, so each code still shows distinct text. Example: 723 gives the Coin text
		/// with TYPE_RETRYBH.
		/// </summary>
		static public Dictionary<int, ErrMsg> msgDic_en = new Dictionary<int, ErrMsg>
		{	
			{ -1,			new ErrMsg("Network status is unstable.\nPlease check the connection status.(SS001)", ErrMsg.TYPE_RETRY) },
			
			{ 100,			new ErrMsg("Authentication error. \nTrying to reconnect. ", ErrMsg.TYPE_RETRY) },
			{ 101,			new ErrMsg("Wrong request.\nTrying to reconnect.", ErrMsg.TYPE_RETRY) },
			{ 102,			new ErrMsg("Authentication check error.\nTrying to reconnect. ", ErrMsg.TYPE_RETRY) },
			{ 103,			new ErrMsg("Server has been updated.\nTrying to reconnect. ", ErrMsg.TYPE_RETRY) },
			{ 104,			new ErrMsg("There is a new version out.^^\nWould you like to update?", ErrMsg.TYPE_UPDATEWEB) },
			{ 105,			new ErrMsg("Network status is unstable.\nPlease check the connection status.(SS002)", ErrMsg.TYPE_RETRY) },
			{ 106,			new ErrMsg("Wrong user ID.\nTrying to reconnect.", ErrMsg.TYPE_RETRY) },
			{ 107,			new ErrMsg("Wrong request.\nTrying to reconnect.", ErrMsg.TYPE_RETRY) },
			{ 108,			new ErrMsg("Network status is unstable.\nPlease check the connection status.(SS003)", ErrMsg.TYPE_RETRY) },
			{ 109,			new ErrMsg("Game initialization error.\nTrying to reconnect.", ErrMsg.TYPE_RETRY) },		
			
			{ 151,			new ErrMsg("Payment error.\nPlease contact the customer service.", ErrMsg.TYPE_CS) },
			{ 152,			new ErrMsg("Payment information update failure.\nPlease contact the customer service.", ErrMsg.TYPE_CS) },
			
			{ 99,			new ErrMsg("We are making modifications. Please reconnect in moment.", ErrMsg.TYPE_RETRY) },
			
			{ 110,			new ErrMsg("Network status is unstable.\nPlease check the connection status.(SS004)", ErrMsg.TYPE_RETRYAFTER5SEC) },
			{ 111,			new ErrMsg("Network status is unstable.\nPlease check the connection status.(SS005)", ErrMsg.TYPE_RETRYAFTER5SEC) },
			{ 140,			new ErrMsg("Network status is unstable.\nPlease check the connection status.(SS006)", ErrMsg.TYPE_RETRY) },
			{ 160,			new ErrMsg("Network status is unstable.\nPlease check the connection status.(SS007)", ErrMsg.TYPE_RETRY) },
			{ 170,			new ErrMsg("You may not re-register yet.", ErrMsg.TYPE_RETRY) },
			
			{ 600,			new ErrMsg("Network status is unstable.\nPlease check the connection status.(SS008)", ErrMsg.TYPE_RETRY) },
			
			{ 700,			new ErrMsg("Network status is unstable.\nPlease check the connection status.(SS009)", ErrMsg.TYPE_RETRYBH) },
			{ 720,			new ErrMsg("You don't have enough Heart.", ErrMsg.TYPE_RETRYBH) },
			{ 721,			new ErrMsg("Item information is wrong.", ErrMsg.TYPE_RETRYBH) },
			{ 722,			new ErrMsg("You don't have enough Heart.", ErrMsg.TYPE_RETRYBH) },
			{ 723,			new ErrMsg("You don't have enough Coin.", ErrMsg.TYPE_RETRYBH) },
			{ 725,			new ErrMsg("You can't use this item.", ErrMsg.TYPE_RETRYBH) },
			{ 731,			new ErrMsg("You don't have enough Qube.", ErrMsg.TYPE_RETRYBH) },
			{ 732,			new ErrMsg("You don't have enough Gold.", ErrMsg.TYPE_RETRYBH) },
			{ 750,			new ErrMsg("Please re-send in a moment.", ErrMsg.TYPE_RETRYBH) },
			{ 751,			new ErrMsg("lifeMsgCode", ErrMsg.TYPE_RETRYBH) },
			{ 780,			new ErrMsg("Invitation failed.\nRetrying.", ErrMsg.TYPE_RETRYBH) },
			
			{ 790,			new ErrMsg("Event processing failed.", ErrMsg.TYPE_NONE) },
			
			{ 5001,			new ErrMsg("Wrong game type.\nPlease contact the customer service.", ErrMsg.TYPE_CS) },
			{ 5002,			new ErrMsg("Wrong payment info.\nPlease contact the customer service.", ErrMsg.TYPE_NONE) },
			{ 5003,			new ErrMsg("Wrong payment item.\nPlease contact the customer service.", ErrMsg.TYPE_CS) },
			{ 5004,			new ErrMsg("Wrong order info.\nPlease contact the customer service.", ErrMsg.TYPE_CS) },
			{ 5005,			new ErrMsg("Log recording error.\nPlease contact the customer service.", ErrMsg.TYPE_CS) },
			{ 5006,			new ErrMsg("Gold renewal error.\nPlease contact the customer service.", ErrMsg.TYPE_CS) },
			{ 5007,			new ErrMsg("Payment completion error.\nPlease contact the customer service.", ErrMsg.TYPE_CS) },
			
			{ 752,			new ErrMsg("Failed sending Heart.", ErrMsg.TYPE_RETRYBH) },
			
			{ 760,			new ErrMsg("Wrong present.", ErrMsg.TYPE_RETRYBH) },
			{ 112,			new ErrMsg("This account is restricted.\nPlease contact the customer service.", ErrMsg.TYPE_CS) },

			// errLevel は 整数値 1~6 にのみ対応。
			{ 6001,			new ErrMsg("Network status is unstable.\nPlease check the connection status.(SS010)", ErrMsg.TYPE_NONE) },
			{ 6002,			new ErrMsg("Network status is unstable.\nPlease check the connection status.(SS011)", ErrMsg.TYPE_RETRY) },
			{ 6003,			new ErrMsg("Network status is unstable.\nPlease check the connection status.(SS012)", ErrMsg.TYPE_RETRYBH) }, 
			{ 6004,			new ErrMsg("Network status is unstable.\nPlease check the connection status.(SS013)", ErrMsg.TYPE_CS) }, 
			{ 6005,			new ErrMsg("Network status is unstable.\nPlease check the connection status.(SS014)", ErrMsg.TYPE_RETRYAFTER5SEC) }, 
			{ 6006,			new ErrMsg("Network status is unstable.\nPlease check the connection status.(SS015)", ErrMsg.TYPE_UPDATEWEB) }, 
			
			{ 10001,		new ErrMsg("Network status is unstable.\nPlease check the connection status.(SS016)", ErrMsg.TYPE_RETRY) },
			{ 10000,		new ErrMsg("Communication error. Data not received.\nReconnecting.", ErrMsg.TYPE_RETRY) },
			{ 10002,		new ErrMsg("An security error occurred.\nPlease retry in a moment.", ErrMsg.TYPE_RETRY) },
			{ 10003,		new ErrMsg("There are too many requests.\nPlease retry in a moment.", ErrMsg.TYPE_RETRY) },
			{ 10005,		new ErrMsg("Trying to reconnect.", ErrMsg.TYPE_RETRY) },			
			{ 10004,		new ErrMsg("Network status is unstable.\nPlease check the connection status.(SS017)", ErrMsg.TYPE_RETRY) },
			
			{ 1005000,		new ErrMsg("Sharing on timeline failed.", ErrMsg.TYPE_RETRYBH) },
			
			{ 1000001,		new ErrMsg("Network status is unstable.\nPlease check the connection status.(SS018)", ErrMsg.TYPE_RETRY) },
			{ 1000002,		new ErrMsg("Network status is unstable.\nPlease check the connection status.(SS019)", ErrMsg.TYPE_RETRY) },
			{ 1000003,		new ErrMsg("Network status is unstable.\nPlease check the connection status.(SS020)", ErrMsg.TYPE_RETRY) },
			{ 1000004,		new ErrMsg("Network status is unstable.\nPlease check the connection status.(SS021)", ErrMsg.TYPE_RETRY) },
			{ 1000005,		new ErrMsg("Network status is unstable.\nPlease check the connection status.(SS022)", ErrMsg.TYPE_RETRY) },
			{ 1000006,		new ErrMsg("Network status is unstable.\nPlease check the connection status.(SS023)", ErrMsg.TYPE_RETRY) },
			{ 1000007,		new ErrMsg("Network status is unstable.\nPlease check the connection status.(SS024)", ErrMsg.TYPE_RETRY) },
			{ 1000008,		new ErrMsg("Network status is unstable.\nPlease check the connection status.(SS025)", ErrMsg.TYPE_RETRY) },
			{ 1000025,		new ErrMsg("Network status is unstable.\nPlease check the connection status.(SS026)", ErrMsg.TYPE_RETRY) },
			{ 1000009,		new ErrMsg("Network status is unstable.\nPlease check the connection status.(SS027)", ErrMsg.TYPE_RETRY) },
			{ 1000010,		new ErrMsg("Network status is unstable.\nPlease check the connection status.(SS028)", ErrMsg.TYPE_RETRY) },
			{ 1000011,		new ErrMsg("Network status is unstable.\nPlease check the connection status.(SS029)", ErrMsg.TYPE_RETRY) },
			{ 1000012,		new ErrMsg("Network status is unstable.\nPlease check the connection status.(SS030)", ErrMsg.TYPE_RETRY) },
			{ 1000013,		new ErrMsg("Network status is unstable.\nPlease check the connection status.(SS031)", ErrMsg.TYPE_RETRY) },
			{ 1000014,		new ErrMsg("Network status is unstable.\nPlease check the connection status.(SS032)", ErrMsg.TYPE_RETRY) },
			
			{ 1000015,		new ErrMsg("Unregistered game.", ErrMsg.TYPE_NONE) },
			
			{ 1000016,		new ErrMsg("Newer version isready. Please reconnect after updating.", ErrMsg.TYPE_RETRY) },
			{ 1000017,		new ErrMsg("Newer version is ready. Please reconnect after updating.", ErrMsg.TYPE_RETRY) },
			{ 1000018,		new ErrMsg("LINE server maintenance in process.", ErrMsg.TYPE_RETRY) },
			{ 1000019,		new ErrMsg("Game maintenance in process.", ErrMsg.TYPE_RETRY) },
			{ 1000020,		new ErrMsg("Platform maintenance in process.", ErrMsg.TYPE_RETRY) },
			{ 1000021,		new ErrMsg("Resource update failure.\nPlease restart the game.", ErrMsg.TYPE_RETRY) },
			{ 1000022,		new ErrMsg("This device is restricted.", ErrMsg.TYPE_RETRY) },
			{ 1000023,		new ErrMsg("You can't use this device.", ErrMsg.TYPE_RETRY) },
			{ 1000024,		new ErrMsg("Service has expired.", ErrMsg.TYPE_RETRY) },
			{ 1000026,		new ErrMsg("Server connection failure.", ErrMsg.TYPE_RETRY) },
			{ 1000039,		new ErrMsg("This App cannot be started due to detection of illegal activity.  Please refer to our support team for details.", ErrMsg.TYPE_RETRY) },
			
			{ 1000040,		new ErrMsg(string.Empty, ErrMsg.TYPE_NONE) },
			{ 1000041,		new ErrMsg(string.Empty, ErrMsg.TYPE_NONE) },
			{ 1000042,		new ErrMsg(string.Empty, ErrMsg.TYPE_NONE) },
			
			{ 1000100,		new ErrMsg("There is no respond from the store or the item is not registered.", ErrMsg.TYPE_RETRYBH) },
			{ 1000101,		new ErrMsg("Product id you are attempting to purchase is not registered in the store.", ErrMsg.TYPE_RETRYBH) },
			{ 1000102,		new ErrMsg("Internal login failed.", ErrMsg.TYPE_RETRY) },
			{ 1000103,		new ErrMsg("The previous purchase attempt is not completed. ", ErrMsg.TYPE_RETRYBH) },
			{ 1000104,		new ErrMsg("Network status is unstable.\nPlease check the connection status.(SS033)", ErrMsg.TYPE_RETRY) },
			{ 1000105,		new ErrMsg("Client action not permitted.", ErrMsg.TYPE_RETRY) },
			{ 1000106,		new ErrMsg("User canceled the purchase attempt.", ErrMsg.TYPE_NONE) },
			{ 1000107,		new ErrMsg("Can't recognize the requested value in store.", ErrMsg.TYPE_RETRYBH) },
			{ 1000108,		new ErrMsg("The in app purchase function on this device is deactivated.", ErrMsg.TYPE_RETRYBH) },
			{ 1000109,		new ErrMsg("No response from the store gateway.", ErrMsg.TYPE_RETRYBH) },
			{ 1000110,		new ErrMsg("The receipt delivered failed validation.", ErrMsg.TYPE_RETRYBH) },
			{ 1000111,		new ErrMsg("Exceeded respond standby time.", ErrMsg.TYPE_RETRYBH) },
			{ 1000112,		new ErrMsg("Purchase function is deactivated.", ErrMsg.TYPE_RETRYBH) },
			{ 1000113,		new ErrMsg("Purchase request failed.", ErrMsg.TYPE_RETRYBH) },
			{ 1000114,		new ErrMsg("Store is under inspection.", ErrMsg.TYPE_RETRYBH) },
			
			{ 1001000,		new ErrMsg("Internal login failed.", ErrMsg.TYPE_RETRY) },
			{ 1000115,		new ErrMsg("Network status is unstable.\nPlease check the connection status.(SS034)", ErrMsg.TYPE_RETRY) },
			
			{ 1000116,		new ErrMsg("This account is already in use by another user.  Please refer to our support team for details.", ErrMsg.TYPE_RETRY) },
			{ 1000117,		new ErrMsg("This account is not available. Please refer to our support team for details.", ErrMsg.TYPE_RETRY) },
			{ 1000118,		new ErrMsg("This account is “under review” status for violating NAVER LINE service regulations.", ErrMsg.TYPE_RETRY) },
			{ 1000119,		new ErrMsg("Network status is unstable.\nPlease check the connection status.(SS035)", ErrMsg.TYPE_RETRY) },
			{ 1000120,		new ErrMsg("Network status is unstable.\nPlease check the connection status.(SS036)", ErrMsg.TYPE_RETRY) },
		};
				
		/// <summary>
		/// Japanese table, chosen by getErrStr only when the system language is Japanese. It holds
		/// the same key set as the English table, so a code added to one table should also be added
		/// to the other, or devices in the other language will get DEFAULT_ERR for it. The type is
		/// stored per entry, so one code can carry different types by language. For example, 10005
		/// is TYPE_RETRYAFTER5SEC here but TYPE_RETRY in the English table. Entries 6001 to 6006
		/// pass the bare integers 1 to 6 as the type, in order, where the English table names
		/// constants.
		/// </summary>
		static public Dictionary<int, ErrMsg> msgDic_jp = new Dictionary<int, ErrMsg>
		{	
			{ -1,			new ErrMsg("ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(SS037)", ErrMsg.TYPE_RETRY) },
			{ 100,			new ErrMsg("認証エラーが発生しました\n再接続します", ErrMsg.TYPE_RETRY) },
			{ 101,			new ErrMsg("間違った要請エラーです\n再接続します", ErrMsg.TYPE_RETRY) },
			{ 102,			new ErrMsg("認証チェックは間違っています\n再接続します", ErrMsg.TYPE_RETRY) },
			{ 103,			new ErrMsg("サーバーアップデートされました\n再接続します", ErrMsg.TYPE_RETRY) },
			{ 104,			new ErrMsg("新しいバージョンが出たよ^^\nアップデートしますか?", ErrMsg.TYPE_UPDATEWEB) },
			{ 105,			new ErrMsg("ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(SS038)", ErrMsg.TYPE_RETRY) },
			{ 106,			new ErrMsg("間違ったユーザーＩＤです\n再接続します", ErrMsg.TYPE_RETRY) },
			{ 107,			new ErrMsg("間違った要請です\n再接続します", ErrMsg.TYPE_RETRY) },
			{ 108,			new ErrMsg("ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(SS039)", ErrMsg.TYPE_RETRY) },
			{ 109,			new ErrMsg("ゲーム初期化中にエラーが発生しました\n再接続します", ErrMsg.TYPE_RETRY) },		
			
			{ 151,			new ErrMsg("決済にエラーが発生しました\n再接続します", ErrMsg.TYPE_CS) },
			{ 152,			new ErrMsg("決済情報アップデートに失敗しました\n顧客センターにお問い合わせ下さい", ErrMsg.TYPE_CS) },
			
			{ 99,			new ErrMsg("しばらくの間修正中です少し後に再接続して下さい", ErrMsg.TYPE_RETRY) },
			
			{ 110,			new ErrMsg("ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(SS040)", ErrMsg.TYPE_RETRYAFTER5SEC) },
			{ 111,			new ErrMsg("ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(SS041)", ErrMsg.TYPE_RETRYAFTER5SEC) },
			{ 140,			new ErrMsg("ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(SS042)", ErrMsg.TYPE_RETRY) },
			{ 160,			new ErrMsg("ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(SS043)", ErrMsg.TYPE_RETRY) },
			{ 170,			new ErrMsg("まだ再加入出来ません", ErrMsg.TYPE_RETRY) },
			
			{ 600,			new ErrMsg("ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(SS044)", ErrMsg.TYPE_RETRY) },
			
			{ 700,			new ErrMsg("ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(SS045)", ErrMsg.TYPE_RETRYBH) },
			{ 720,			new ErrMsg("ハートが足りません", ErrMsg.TYPE_RETRYBH) },
			{ 721,			new ErrMsg("アイテム情報が間違っています", ErrMsg.TYPE_RETRYBH) },
			{ 722,			new ErrMsg("ハートが足りません", ErrMsg.TYPE_RETRYBH) },
			{ 723,			new ErrMsg("コインが足りません", ErrMsg.TYPE_RETRYBH) },
			{ 725,			new ErrMsg("使用できないアイテムです", ErrMsg.TYPE_RETRYBH) },
			{ 731,			new ErrMsg("キューブが足りません", ErrMsg.TYPE_RETRYBH) },
			{ 732,			new ErrMsg("金貨が足りません", ErrMsg.TYPE_RETRYBH) },
			{ 750,			new ErrMsg("少し後に送りなおして下さい", ErrMsg.TYPE_RETRYBH) },
			{ 751,			new ErrMsg("lifeMsgCode", ErrMsg.TYPE_RETRYBH) },
			{ 780,			new ErrMsg("招待に失敗しました\nもう一度試して下さい", ErrMsg.TYPE_RETRYBH) },
			
			{ 790,			new ErrMsg("イベント処理に失敗", ErrMsg.TYPE_NONE) },
			
			{ 5001,			new ErrMsg("ゲーム種類が間違っています\n顧客センターにお問い合わせ下さい", ErrMsg.TYPE_CS) },
			{ 5002,			new ErrMsg("間違った決済情報です\n顧客センターにお問い合わせ下さい", ErrMsg.TYPE_NONE) },
			{ 5003,			new ErrMsg("間違った決済アイテムです\n顧客センターにお問い合わせ下さい", ErrMsg.TYPE_CS) },
			{ 5004,			new ErrMsg("注文情報が間違っています\n顧客センターにお問い合わせ下さい", ErrMsg.TYPE_CS) },
			{ 5005,			new ErrMsg("ログ記録に問題があります\n顧客センターにお問い合わせ下さい", ErrMsg.TYPE_CS) },
			{ 5006,			new ErrMsg("金貨更新に問題があります\n顧客センターにお問い合わせ下さい", ErrMsg.TYPE_CS) },
			{ 5007,			new ErrMsg("決済完了が出来ません\n顧客センターにお問い合わせ下さい", ErrMsg.TYPE_CS) },
			
			{ 752,			new ErrMsg("ハート送りに失敗しました", ErrMsg.TYPE_RETRYBH) },
			
			{ 760,			new ErrMsg("間違ったプレゼントです", ErrMsg.TYPE_RETRYBH) },
			{ 112,			new ErrMsg("利用が制限されたアカウントです\n顧客センターにお問い合わせ下さい", ErrMsg.TYPE_CS) },

			{ 6001,			new ErrMsg("ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(SS046)", 1) },
			{ 6002,			new ErrMsg("ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(SS047)", 2) },
			{ 6003,			new ErrMsg("ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(SS048)", 3) },
			{ 6004,			new ErrMsg("ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(SS049)", 4) },
			{ 6005,			new ErrMsg("ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(SS050)", 5) },
			{ 6006,			new ErrMsg("ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(SS051)", 6) },
			
			{ 10001,		new ErrMsg("ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(SS052)", ErrMsg.TYPE_RETRY) },
			{ 10000,		new ErrMsg("通信エラーでデーターを貰えませんでした\n接続を再実行します", ErrMsg.TYPE_RETRY) },
			{ 10002,		new ErrMsg("保安上の問題が発生しました\n接続を再試行します", ErrMsg.TYPE_RETRY) },
			{ 10003,		new ErrMsg("リクエストが多過ぎます\n少し後にもう一度試して下さい", ErrMsg.TYPE_RETRY) },
			{ 10005,		new ErrMsg("再接続を試しています", ErrMsg.TYPE_RETRYAFTER5SEC) },			
			{ 10004,		new ErrMsg("ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(SS053)", ErrMsg.TYPE_RETRY) },
			
			{ 1005000,		new ErrMsg("タイムライン投稿に失敗しました。", ErrMsg.TYPE_RETRYBH) },
			
			{ 1000001,		new ErrMsg("ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(SS054)", ErrMsg.TYPE_RETRY) },
			{ 1000002,		new ErrMsg("ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(SS055)", ErrMsg.TYPE_RETRY) },
			{ 1000003,		new ErrMsg("ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(SS056)", ErrMsg.TYPE_RETRY) },
			{ 1000004,		new ErrMsg("ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(SS057)", ErrMsg.TYPE_RETRY) },
			{ 1000005,		new ErrMsg("ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(SS058)", ErrMsg.TYPE_RETRY) },
			{ 1000006,		new ErrMsg("ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(SS059)", ErrMsg.TYPE_RETRY) },
			{ 1000007,		new ErrMsg("ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(SS060)", ErrMsg.TYPE_RETRY) },
			{ 1000008,		new ErrMsg("ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(SS061)", ErrMsg.TYPE_RETRY) },
			{ 1000025,		new ErrMsg("ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(SS062)", ErrMsg.TYPE_RETRY) },
			{ 1000009,		new ErrMsg("ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(SS063)", ErrMsg.TYPE_RETRY) },
			{ 1000010,		new ErrMsg("ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(SS064)", ErrMsg.TYPE_RETRY) },
			{ 1000011,		new ErrMsg("ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(SS065)", ErrMsg.TYPE_RETRY) },
			{ 1000012,		new ErrMsg("ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(SS066)", ErrMsg.TYPE_RETRY) },
			{ 1000013,		new ErrMsg("ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(SS067)", ErrMsg.TYPE_RETRY) },
			{ 1000014,		new ErrMsg("ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(SS068)", ErrMsg.TYPE_RETRY) },
			
			{ 1000015,		new ErrMsg("登録されてないゲームです", ErrMsg.TYPE_NONE) },
			
			{ 1000016,		new ErrMsg("新しいバージョンが出ましたアップデート後再接続して下さい", ErrMsg.TYPE_RETRY) },
			{ 1000017,		new ErrMsg("新しいバージョンが出ましたアップデート後再接続して下さい", ErrMsg.TYPE_RETRY) },
			{ 1000018,		new ErrMsg("LINEサーバーがメンテナンス中です", ErrMsg.TYPE_RETRY) },
			{ 1000019,		new ErrMsg("メンテナンス中です", ErrMsg.TYPE_RETRY) },
			{ 1000020,		new ErrMsg("プラットフォームメンテナンス中です", ErrMsg.TYPE_RETRY) },
			{ 1000021,		new ErrMsg("リソースアップデートに失敗しました\nゲームを再実行して下さい", ErrMsg.TYPE_RETRY) },
			{ 1000022,		new ErrMsg("遮断された機器です", ErrMsg.TYPE_RETRY) },
			{ 1000023,		new ErrMsg("使えない機器です", ErrMsg.TYPE_RETRY) },
			{ 1000024,		new ErrMsg("サービスが終了しました", ErrMsg.TYPE_RETRY) },
			{ 1000026,		new ErrMsg("サーバとの接続に失敗しました", ErrMsg.TYPE_RETRY) },
			{ 1000039,		new ErrMsg("異常な動作が検知されたため、ゲームが起動できません。詳細は、お手数ですが弊社お問い合わせ窓口にお問い合わせください。", ErrMsg.TYPE_RETRY) },
			
			{ 1000040,		new ErrMsg(string.Empty, ErrMsg.TYPE_NONE) },
			{ 1000041,		new ErrMsg(string.Empty, ErrMsg.TYPE_NONE) },
			{ 1000042,		new ErrMsg(string.Empty, ErrMsg.TYPE_NONE) },
			
			{ 1000100,		new ErrMsg("ストアからの応答が無い、または当アイテムが登録されてません", ErrMsg.TYPE_RETRYBH) },
			{ 1000101,		new ErrMsg("購入しようとしているproduct idがストアに登録されていません", ErrMsg.TYPE_RETRYBH) },
			{ 1000102,		new ErrMsg("内部ログインに失敗しました", ErrMsg.TYPE_RETRY) },
			{ 1000103,		new ErrMsg("以前の購入試が完了されていません", ErrMsg.TYPE_RETRYBH) },
			{ 1000104,		new ErrMsg("ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(SS069)", ErrMsg.TYPE_RETRY) },
			{ 1000105,		new ErrMsg("許容されてないクライアントアクションです", ErrMsg.TYPE_RETRY) },
			{ 1000106,		new ErrMsg("利用者が購入をキャンセルしました", ErrMsg.TYPE_NONE) },
			{ 1000107,		new ErrMsg("ストアで要請された値を印式出来ません", ErrMsg.TYPE_RETRYBH) },
			{ 1000108,		new ErrMsg("当デヴァイスのアップ内購買機能が非活性されています", ErrMsg.TYPE_RETRYBH) },
			{ 1000109,		new ErrMsg("ストアゲートウェイの応答がありません", ErrMsg.TYPE_RETRYBH) },
			{ 1000110,		new ErrMsg("伝達された領収証がvalidationに失敗しました", ErrMsg.TYPE_RETRYBH) },
			{ 1000111,		new ErrMsg("要請時間が超過しました", ErrMsg.TYPE_RETRYBH) },
			{ 1000112,		new ErrMsg("購買機能が非活性されています", ErrMsg.TYPE_RETRYBH) },
			{ 1000113,		new ErrMsg("購入要請に失敗しました", ErrMsg.TYPE_RETRYBH) },
			{ 1000114,		new ErrMsg("現在ストアのメンテナンス中です", ErrMsg.TYPE_RETRYBH) },
			
			{ 1001000,		new ErrMsg("内部ログインに失敗しました", ErrMsg.TYPE_RETRY) },
			{ 1000115,		new ErrMsg("ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(SS070)", ErrMsg.TYPE_RETRY) },
			
			{ 1000116,		new ErrMsg("他のユーザーが利用中のアカウントです。詳細は、弊社お問い合わせ窓口にお問い合わせください。", ErrMsg.TYPE_RETRY) },
			{ 1000117,		new ErrMsg("存在しないアカウントです。詳細は、弊社お問い合わせ窓口にお問い合わせください。", ErrMsg.TYPE_RETRY) },
			{ 1000118,		new ErrMsg("NAVER LINEゲーム サービス利用規約に基づきアカウントの停止、削除が行われたアカウントです。詳細は、弊社お問い合わせ窓口にお問い合わせください。", ErrMsg.TYPE_RETRY) },
			{ 1000119,		new ErrMsg("ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(SS071)", ErrMsg.TYPE_RETRY) },
			{ 1000120,		new ErrMsg("ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(SS072)", ErrMsg.TYPE_RETRY) },
		};
		
		/// <summary>
		/// Korean table with the same shape as the others. Its texts are mostly written per code
		/// instead of one shared tagged network message, and entries 1000116 to 1000120 hold
		/// English text. Codes 6001 to 6006 carry the literal texts ERRLEVEL_1 to ERRLEVEL_6,
		/// paired in turn with the same six constants the English table uses for those codes. Some
		/// types differ from the English table: 1000016 is TYPE_UPDATEWEB here but TYPE_RETRY
		/// there, and 1000106 is TYPE_RETRYBH here but TYPE_NONE there. Codes 1000040 to 1000042
		/// have no entry, so ContainsKey on this table returns false for them.
		/// </summary>
		static public Dictionary<int, ErrMsg> msgDic_kr = new Dictionary<int, ErrMsg>
		{	
			{ -1,			new ErrMsg("에러가 생겼습니다.\n접속을 다시 시도합니다.", ErrMsg.TYPE_RETRY) },
			{ 100,			new ErrMsg("인증 에러가 발생했어요 ㅠㅠ\n접속을 다시 시도합니다.", ErrMsg.TYPE_RETRY) },
			{ 101,			new ErrMsg("잘못된 요청 오류입니다 ㅠㅠ\n접속을 다시 시도합니다.", ErrMsg.TYPE_RETRY) },
			{ 102,			new ErrMsg("인증 체크가 잘못되었습니다.\n접속을 다시 시도합니다.", ErrMsg.TYPE_RETRY) },
			{ 103,			new ErrMsg("서버가 업데이트 되었습니다.\n접속을 다시 시도합니다.", ErrMsg.TYPE_RETRY) },
			{ 104,			new ErrMsg("새버전이 나왔어요.\n업데이트 하러 가시겠습니까?", ErrMsg.TYPE_UPDATEWEB) },
			{ 105,			new ErrMsg("연결에 실패했어요.\n접속을 다시 시도합니다.", ErrMsg.TYPE_RETRY) },
			{ 106,			new ErrMsg("잘못된 사용자 아이디 입니다.\n접속을 다시 시도합니다.", ErrMsg.TYPE_RETRY) },
			{ 107,			new ErrMsg("잘못된 요청입니다.\n접속을 다시 시도합니다.", ErrMsg.TYPE_RETRY) },
			{ 108,			new ErrMsg("내부 연산 에러가 발생하였습니다.\n접속을 다시 시도합니다.", ErrMsg.TYPE_RETRY) },
			{ 109,			new ErrMsg("게임 초기화중 에러가 발생하였습니다.\n접속을 다시 시도합니다.", ErrMsg.TYPE_RETRY) },		
			
			{ 151,			new ErrMsg("결제에 문제가 생겼어요.\n고객센터로 문의 부탁드립니다.", ErrMsg.TYPE_CS) },
			{ 152,			new ErrMsg("결제 정보 업데이트에 실패했어요.\n고객센터로 문의 부탁드립니다.", ErrMsg.TYPE_CS) },
			
			{ 99,			new ErrMsg("잠시 수정작업 중입니다.\n잠시 후 다시 접속해 주세요.", ErrMsg.TYPE_RETRY) },
			
			{ 110,			new ErrMsg("로그인이 잘 안되고 있어요\n재인증을 시도합니다.", ErrMsg.TYPE_RETRYAFTER5SEC) },
			{ 111,			new ErrMsg("인터넷이 불안해요\n재인증을 시도합니다.", ErrMsg.TYPE_RETRYAFTER5SEC) },
			{ 140,			new ErrMsg("문제가 발생하여\n접속을 다시 시도합니다.", ErrMsg.TYPE_RETRY) },
			{ 160,			new ErrMsg("문제가 발생하여\n접속을 다시 시도합니다.", ErrMsg.TYPE_RETRY) },
			{ 170,			new ErrMsg("아직 재가입 하실수 없습니다.", ErrMsg.TYPE_RETRY) },
			
			{ 600,			new ErrMsg("데이터 수정 에러.", ErrMsg.TYPE_RETRY) },
			
			{ 700,			new ErrMsg("게임 진행중 에러가 발생했습니다.\n다시 시도해 주세요.", ErrMsg.TYPE_RETRYBH) },
			{ 720,			new ErrMsg("하트가 부족해요", ErrMsg.TYPE_RETRYBH) },
			{ 721,			new ErrMsg("아이템 정보가 잘못되었어요.", ErrMsg.TYPE_RETRYBH) },
			{ 722,			new ErrMsg("하트가 부족해요", ErrMsg.TYPE_RETRYBH) },
			{ 723,			new ErrMsg("코인이 부족해요", ErrMsg.TYPE_RETRYBH) },
			{ 725,			new ErrMsg("사용할수 없는 아이템입니다.", ErrMsg.TYPE_RETRYBH) },
			{ 731,			new ErrMsg("큐브가 부족해요", ErrMsg.TYPE_RETRYBH) },
			{ 732,			new ErrMsg("금화가 부족해요", ErrMsg.TYPE_RETRYBH) },
			{ 750,			new ErrMsg("잠시후 다시 보내세요.", ErrMsg.TYPE_RETRYBH) },
			{ 751,			new ErrMsg("lifeMsgCode", ErrMsg.TYPE_RETRYBH) },
			{ 780,			new ErrMsg("초대에 실패했습니다.\n다시 시도 하겠습니다.", ErrMsg.TYPE_RETRYBH) },
			
			{ 790,			new ErrMsg("이벤트 처리에 실패.", ErrMsg.TYPE_NONE) },
			
			{ 5001,			new ErrMsg("게임종류가 잘못되었어요.\n고객센터로 문의주세요.", ErrMsg.TYPE_CS) },
			{ 5002,			new ErrMsg("잘못된 결제 정보입니다.\n고객센터로 문의주세요.", ErrMsg.TYPE_NONE) },
			{ 5003,			new ErrMsg("잘못된 결제 아이템입니다.\n고객센터로 문의주세요.", ErrMsg.TYPE_CS) },
			{ 5004,			new ErrMsg("주문정보가 잘못되었습니다.\n고객센터로 문의주세요.", ErrMsg.TYPE_CS) },
			{ 5005,			new ErrMsg("로그 기록에 문제가 있습니다.\n고객센터로 문의주세요.", ErrMsg.TYPE_CS) },
			{ 5006,			new ErrMsg("금화 갱신에 문제가 있습니다.\n고객센터로 문의주세요.", ErrMsg.TYPE_CS) },
			{ 5007,			new ErrMsg("결제 완료가 되지 않았습니다.\n고객센터로 문의주세요.", ErrMsg.TYPE_CS) },
			
			{ 752,			new ErrMsg("하트보내기에 실패하였습니다.", ErrMsg.TYPE_RETRYBH) },
			
			{ 760,			new ErrMsg("잘못된 선물입니다.", ErrMsg.TYPE_RETRYBH) },
			{ 112,			new ErrMsg("사용이 제한된 계정입니다.\n고객센터로 문의바랍니다.", ErrMsg.TYPE_CS) },

			{ 6001,			new ErrMsg("ERRLEVEL_1", ErrMsg.TYPE_NONE) },
			{ 6002,			new ErrMsg("ERRLEVEL_2", ErrMsg.TYPE_RETRY) },
			{ 6003,			new ErrMsg("ERRLEVEL_3", ErrMsg.TYPE_RETRYBH) }, 
			{ 6004,			new ErrMsg("ERRLEVEL_4", ErrMsg.TYPE_CS) }, 
			{ 6005,			new ErrMsg("ERRLEVEL_5", ErrMsg.TYPE_RETRYAFTER5SEC) }, 
			{ 6006,			new ErrMsg("ERRLEVEL_6", ErrMsg.TYPE_UPDATEWEB) }, 
			
			{ 10001,		new ErrMsg("인터넷환경이 불안정합니다\n접속을 다시 시도합니다.", ErrMsg.TYPE_RETRY) },
			{ 10000,		new ErrMsg("통신 문제로 데이터가 오지 않아\n접속을 다시 시도합니다.", ErrMsg.TYPE_RETRY) },
			{ 10002,		new ErrMsg("보안상 문제가 발생하여\n접속을 다시 시도합니다.", ErrMsg.TYPE_RETRY) },
			{ 10003,		new ErrMsg("너무 많은 요청이 있습니다.\n잠시후 다시 시도해주세요.", ErrMsg.TYPE_RETRY) },
			{ 10005,		new ErrMsg("다시 접속을 시도합니다.", ErrMsg.TYPE_RETRYAFTER5SEC) },			
			{ 10004,		new ErrMsg("네트워크 연결이 끊겨있습니다.", ErrMsg.TYPE_RETRY) },
			
			{ 1005000,		new ErrMsg("Failed posting", ErrMsg.TYPE_RETRYBH) },
			
			{ 1000001,		new ErrMsg("네트워크에 오류가 있습니다.\n 게임초기화를 재시도합니다.", ErrMsg.TYPE_RETRY) },
			{ 1000002,		new ErrMsg("응답 대기 시간 초과\n 게임초기화를 재시도합니다.", ErrMsg.TYPE_RETRY) },
			{ 1000003,		new ErrMsg("네트워크 복구 중\n 게임초기화를 재시도합니다.", ErrMsg.TYPE_RETRY) },
			{ 1000004,		new ErrMsg("초기화중 오류가 발생했습니다.\n게임을 재실행해주세요.", ErrMsg.TYPE_RETRY) },
			{ 1000005,		new ErrMsg("메모리가 부족합니다.\n게임을 재실행해주세요.", ErrMsg.TYPE_RETRY) },
			{ 1000006,		new ErrMsg("초기화를 실패했습니다.\n게임을 재실행해주세요.", ErrMsg.TYPE_RETRY) },
			{ 1000007,		new ErrMsg("데이터를 파싱하는데 실패했습니다.\n게임을 재실행해주세요.", ErrMsg.TYPE_RETRY) },
			{ 1000008,		new ErrMsg("알 수 없는 오류가 발생했습니다.\n게임을 재실행해주세요.", ErrMsg.TYPE_RETRY) },
			{ 1000009,		new ErrMsg("알 수 없는 오류가 발생했습니다.\n게임을 재실행해주세요.", ErrMsg.TYPE_RETRY) },
			{ 1000010,		new ErrMsg("알 수 없는 오류가 발생했습니다.\n게임을 재실행해주세요.", ErrMsg.TYPE_RETRY) },
			{ 1000011,		new ErrMsg("알 수 없는 오류가 발생했습니다.\n게임을 재실행해주세요.", ErrMsg.TYPE_RETRY) },
			{ 1000012,		new ErrMsg("알 수 없는 오류가 발생했습니다.\n게임을 재실행해주세요.", ErrMsg.TYPE_RETRY) },
			{ 1000013,		new ErrMsg("알 수 없는 오류가 발생했습니다.\n게임을 재실행해주세요.", ErrMsg.TYPE_RETRY) },
			{ 1000014,		new ErrMsg("알 수 없는 오류가 발생했습니다.\n게임을 재실행해주세요.", ErrMsg.TYPE_RETRY) },
			
			{ 1000015,		new ErrMsg("등록되지 않은 게임입니다.", ErrMsg.TYPE_CS) },
			
			{ 1000016,		new ErrMsg("새 버전이 나왔습니다.\n업데이트 후 재접속 해주세요.", ErrMsg.TYPE_UPDATEWEB) },
			{ 1000017,		new ErrMsg("새 버전이 나왔어요.\n업데이트를 후 재접속 해주세요.", ErrMsg.TYPE_UPDATEWEB) },
			{ 1000018,		new ErrMsg("라인서버가 점검 중입니다.", ErrMsg.TYPE_RETRY) },
			{ 1000019,		new ErrMsg("게임 점검 중입니다.", ErrMsg.TYPE_RETRY) },
			{ 1000020,		new ErrMsg("플랫폼 점검중입니다.", ErrMsg.TYPE_RETRY) },
			{ 1000021,		new ErrMsg("리소스 업데이트에 실패했습니다.\n게임을 재실행해주세요.", ErrMsg.TYPE_RETRY) },
			{ 1000022,		new ErrMsg("차단된 기기입니다.", ErrMsg.TYPE_RETRY) },
			{ 1000023,		new ErrMsg("사용할 수 없는 기기입니다.", ErrMsg.TYPE_CS) },
			{ 1000024,		new ErrMsg("서비스가 종료되었습니다.", ErrMsg.TYPE_CS) },
			{ 1000025,		new ErrMsg("내부 오류 입니다.", ErrMsg.TYPE_RETRY) },
			{ 1000026,		new ErrMsg("서버와의 연결에 실패했습니다.", ErrMsg.TYPE_RETRY) },
			{ 1000039,		new ErrMsg("비인가 어플이 발견이 되어\n게임을 종료합니다.\n운영자에게 문의해 주세요.", ErrMsg.TYPE_RETRY) },

			{ 1000100,		new ErrMsg("스토어에서 응답이 없거나\n해당 아이템이 등록되어있지 않습니다.", ErrMsg.TYPE_RETRYBH) },
			{ 1000101,		new ErrMsg("구입하려는 product id가\n스토어에 등록되어 있지 않습니다.", ErrMsg.TYPE_RETRYBH) },
			{ 1000102,		new ErrMsg("내부 로그인에 실패했습니다.", ErrMsg.TYPE_RETRY) },
			{ 1000103,		new ErrMsg("이전 구입시도가\n완료되지 않았습니다.", ErrMsg.TYPE_RETRYBH) },
			{ 1000104,		new ErrMsg("알 수 없는 오류가 발생했습니다.", ErrMsg.TYPE_RETRY) },
			{ 1000105,		new ErrMsg("허용되지 않은\n클라이언트 액션입니다.", ErrMsg.TYPE_RETRY) },
			{ 1000106,		new ErrMsg("구입을 취소하였습니다.", ErrMsg.TYPE_RETRYBH) },
			{ 1000107,		new ErrMsg("스토어에 요청된 값을 인식할 수 없습니다.", ErrMsg.TYPE_RETRYBH) },
			{ 1000108,		new ErrMsg("해당 디바이스는 앱 내\n구매기능이 비활성화 되어있습니다.", ErrMsg.TYPE_RETRYBH) },
			{ 1000109,		new ErrMsg("스토어게이트웨이에서\n응답이 없습니다.", ErrMsg.TYPE_RETRYBH) },
			{ 1000110,		new ErrMsg("전달받은 영수증이\nvalidation에 실패했습니다.", ErrMsg.TYPE_RETRYBH) },
			{ 1000111,		new ErrMsg("요청 시간이 초과되었습니다.", ErrMsg.TYPE_RETRYBH) },
			{ 1000112,		new ErrMsg("구매 기능이 비활성화되어있습니다.", ErrMsg.TYPE_RETRYBH) },
			{ 1000113,		new ErrMsg("구입 요청이 실패했습니다.", ErrMsg.TYPE_RETRYBH) },
			{ 1000114,		new ErrMsg("스토어가 현재 점검중입니다.", ErrMsg.TYPE_RETRYBH) },
			{ 1000115,		new ErrMsg("알 수 없는 오류가 발생했습니다.", ErrMsg.TYPE_RETRY) },
			
			{ 1001000,		new ErrMsg("내부 로그인에 실패했습니다.", ErrMsg.TYPE_RETRY) },
			
			{ 1000116,		new ErrMsg("This account is already in use by another user.  Please refer to our support team for details.", ErrMsg.TYPE_RETRY) },
			{ 1000117,		new ErrMsg("This account is not available. Please refer to our support team for details.", ErrMsg.TYPE_RETRY) },
			{ 1000118,		new ErrMsg("This account is “under review” status for violating NAVER LINE service regulations.", ErrMsg.TYPE_RETRY) },
			{ 1000119,		new ErrMsg("Network status is unstable.\nPlease check the connection status.", ErrMsg.TYPE_RETRY) },
			{ 1000120,		new ErrMsg("Network status is unstable.\nPlease check the connection status.", ErrMsg.TYPE_RETRY) },
		};
		
		/// <summary>
		/// Returns the entry for ErrCode from the table that matches the current device language. A
		/// miss returns DEFAULT_ERR, so a missing code never throws. Any int is accepted, including
		/// negative numbers, and -1 is a real key. The language is read on each call, so if the
		/// system language changes between calls, the table used changes too. Example:
		/// getErrStr(720) returns the Japanese heart text with TYPE_RETRYBH on a Japanese device
		/// and the English heart text on a French one. getErrStr(0) returns DEFAULT_ERR on both,
		/// because 0 is not a key in either table.
		/// </summary>
		public static ErrMsg getErrStr(int ErrCode)
		{
			// Unity's Application.systemLanguage reports the operating system language as a
			// SystemLanguage value. Only the exact Japanese value selects the Japanese table.
			// Every other value, including SystemLanguage.Unknown, takes the else branch and reads
			// the English table.
			if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				// ContainsKey runs before the indexer because the indexer throws
				// KeyNotFoundException for an absent key. The check turns that case into a return
				// of DEFAULT_ERR. Example: getErrStr(1000040) finds the key here and returns the
				// stored entry, with empty text and TYPE_NONE, not the fallback.
				if (msgDic_jp.ContainsKey(ErrCode))
					return msgDic_jp[ErrCode];
				else
					return DEFAULT_ERR;
			}
			else
			{
				// Same guarded lookup against the English table, so a code present only in the
				// Japanese table would miss here and return DEFAULT_ERR. Example: getErrStr(10005)
				// returns "Trying to reconnect." with TYPE_RETRY here, while the Japanese branch
				// returns its own text with TYPE_RETRYAFTER5SEC. A caller that acts on the type
				// therefore behaves differently for this code depending on the device language.
				if (msgDic_en.ContainsKey(ErrCode))
					return msgDic_en[ErrCode];
				else
					return DEFAULT_ERR;
			}
		}
		
	}
}

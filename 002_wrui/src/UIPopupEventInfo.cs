/*
 * Builds the tabs of an event popup from lormevex.GAME_DATA.c_EventDatas and shows the panel for
 * the selected event. Open(code) closes other popups, turns "DEFAULT" into a preferred event code,
 * and fills the tabs in dictionary order, skipping the gold bonus events. It then hides the unused
 * tabs and calls RefreshAll. A tab click goes through OnClickCate, which sets eventCode and calls
 * RefreshAll the same way. RefreshAll hides every panel and button, then opens the one matching
 * eventCode; image-type events also read a BTN entry whose fields drive OnClickBuy and
 * OnClickMove.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Event popup. One tab per entry in lormevex.GAME_DATA.c_EventDatas, and one panel visible at a time.
/// eventCodes[i] is the event code for tab cbxCate[i].
/// </summary>
public class UIPopupEventInfo : UIPopupBase
{
	/// <summary>
	/// Awake subscribes DisplayCategoryTexts to the onDisplayCategoryTexts callback of these five
	/// panels; uiEventNewUser reuses the UIEventRun type through a separate open method.
	/// </summary>
	public UIEventAttendance uiEventEttendance ;
	public UIEventRun uiEventRun ;
	public UIEventRun uiEventNewUser ;
	public UIEventAward uiEventAward ;
	public UIEventImageURL uiEventImageURL ;
	
	/// <summary>
	/// Header title and body labels, written only by DisplayCategoryTexts.
	/// </summary>
	public UILabel lblCate0Info0 ;
	public UILabel lblCate0Info1 ;
	
	/// <summary>
	/// cbxCate and spCheckButtonText are indexed in parallel by evtIndex in Open, so
	/// spCheckButtonText must have at least as many entries as the tabs that get filled.
	/// </summary>
	public List<UIToggle> cbxCate ;
	
	public List<UISprite> spCheckButtonText;
		
	public UIButton btnBuySubmit;
	public UIButton btnClose;
	public UIButton btnMove;
	
	public UIButton btnCornerMove;
	public UIButton btnCornerBuy;
	
	public UIEventGame uiEventGame;	
	public UIEventBoss uiEventBoss;	
	
	public UIEventSoul uiEventSoul;
	
	public UIEventChristmas uiEventChristmas;
	
	public UIEventMiku uiEventMiku;
	public UIEventMikuCollection uiEventMikuCollection;
	
	/// <summary>
	/// Event currently shown; RefreshAll closes the popup if it is empty or not a key of
	/// c_EventDatas.
	/// </summary>
	string eventCode = null ;
	List<string> eventCodes = new List<string>();
	Dictionary<string, string> eventData = null ;
	
	/// <summary>
	/// Index of the selected tab, shared by eventCodes and cbxCate.
	/// </summary>
	int _categoryNum = 0 ;
	
	/// <summary>
	/// Number of tabs filled by the last Open; tabs from this index on are hidden.
	/// </summary>
	int evtIndex = 0;
	/// <summary>
	/// First and second ':'-separated fields of an event's BTN entry, set only in RefreshAll's
	/// default case and kept until another BTN entry is read.
	/// </summary>
	string actionCode;
	string moveAction;
	
	void Awake()
	{
		base.Awake() ;
		
		// Removing before adding leaves exactly one subscription; removing a handler that is not
		// attached has no effect.
		uiEventEttendance.onDisplayCategoryTexts -= DisplayCategoryTexts ;
		uiEventEttendance.onDisplayCategoryTexts += DisplayCategoryTexts ;
		
		uiEventRun.onDisplayCategoryTexts -= DisplayCategoryTexts ;
		uiEventRun.onDisplayCategoryTexts += DisplayCategoryTexts ;
		
		uiEventAward.onDisplayCategoryTexts -= DisplayCategoryTexts ;
		uiEventAward.onDisplayCategoryTexts += DisplayCategoryTexts ;
		
		uiEventImageURL.onDisplayCategoryTexts -= DisplayCategoryTexts ;
		uiEventImageURL.onDisplayCategoryTexts += DisplayCategoryTexts ;
		
		uiEventNewUser.onDisplayCategoryTexts -= DisplayCategoryTexts ;
		uiEventNewUser.onDisplayCategoryTexts += DisplayCategoryTexts ;
		
		for( int i = 0 ; i < cbxCate.Count ; i ++ )
		{
			UIEventListener.Get( cbxCate[i].gameObject ).onClick -= OnClickCate ;
			UIEventListener.Get( cbxCate[i].gameObject ).onClick += OnClickCate ;
		}
		
		UIEventListener.Get( btnBuySubmit.gameObject ).onClick -= OnClickBuy;
		UIEventListener.Get( btnBuySubmit.gameObject ).onClick += OnClickBuy;
		
		UIEventListener.Get( btnClose.gameObject ).onClick -= OnCloseSubmit;
		UIEventListener.Get( btnClose.gameObject ).onClick += OnCloseSubmit;
		
		UIEventListener.Get( btnMove.gameObject ).onClick -= OnClickMove;
		UIEventListener.Get( btnMove.gameObject ).onClick += OnClickMove;
		
		// The corner buttons share handlers with the main buy and move buttons.
		UIEventListener.Get( btnCornerBuy.gameObject ).onClick -= OnClickBuy;
		UIEventListener.Get( btnCornerBuy.gameObject ).onClick += OnClickBuy;
		
		UIEventListener.Get( btnCornerMove.gameObject ).onClick -= OnClickMove;
		UIEventListener.Get( btnCornerMove.gameObject ).onClick += OnClickMove;
		
		_categoryNum = 0 ;
	}
	
	/// <summary>
	/// Matches the clicked object to a tab by instance ID and checks only that tab. If nothing
	/// matches, every tab in range is unchecked and the first event is still shown, because
	/// _categoryNum stays 0.
	/// </summary>
	void OnClickCate(GameObject go)
	{
		_categoryNum = 0 ;
		
		for( int i = 0 ; i < cbxCate.Count && i < eventCodes.Count; i ++ )
		{
			if( cbxCate[i].gameObject.GetInstanceID() == go.GetInstanceID() )
			{
				cbxCate[i].isChecked = true ;
				
				_categoryNum = i ;
			}
			else
			{
				cbxCate[i].isChecked = false ;
			}
		}
		
		if (eventCodes.Count > _categoryNum) {
			eventCode = eventCodes [_categoryNum];
			RefreshAll ();
		}
	}
	
	public void Open( string eventCode_p )
	{
		// Other popups are closed before the base Open shows this one.
		UIManager.GetInstance().CloseAllPopups();
		
		Open();
		
		// The tab list is rebuilt from scratch on every Open.
		eventCodes.Clear();
		evtIndex = 0 ;
		_categoryNum = 0 ;
		
		// eventCode_p must not be null, since Equals is called on it here. "DEFAULT" prefers
		// EVT_NEW_OR_RET_USER, then EVT_ATTENDANCE, then the first key enumerated; with no keys it
		// stays "DEFAULT".
		if ( eventCode_p.Equals("DEFAULT") )
		{
			if ( lormevex.GAME_DATA.c_EventDatas.ContainsKey("EVT_NEW_OR_RET_USER") || lormevex.GAME_DATA.c_EventDatas.ContainsKey("EVT_ATTENDANCE") )
			{
				eventCode_p = ( lormevex.GAME_DATA.c_EventDatas.ContainsKey("EVT_NEW_OR_RET_USER") )? "EVT_NEW_OR_RET_USER" : "EVT_ATTENDANCE" ;
			}
			else
			{
				foreach (string key in lormevex.GAME_DATA.c_EventDatas.Keys)
				{
					eventCode_p = key ;
					
					break ;
				}
			}
		}
		
		// If eventCode_p is not a key, the tabs are still filled but none is checked, and the
		// first listed event is shown.
		if ( ! string.IsNullOrEmpty(eventCode_p) && lormevex.GAME_DATA.c_EventDatas != null )
		{

			foreach( KeyValuePair<string, Dictionary<string,string>> eventEntry in lormevex.GAME_DATA.c_EventDatas )
			{
				// Gold bonus events never get a tab.
				if (eventEntry.Key.Equals("EVT_WORLD_GOLD_BONUS") || eventEntry.Key.Equals("EVT_STAGE_GOLD_BONUS")) {
					continue;
				}

				// Keys beyond the number of tabs are dropped, which keeps eventCodes aligned index
				// for index with cbxCate.
				if ( ! string.IsNullOrEmpty(eventEntry.Key) && cbxCate.Count > evtIndex )
				{
					eventCodes.Add( eventEntry.Key );
					
					cbxCate[evtIndex].gameObject.SetActive(true);
					cbxCate[evtIndex].isChecked = ( eventCode_p == eventEntry.Key );
					
					// Defaults that a key not listed in the switch keeps.
					string checkButtonActiveName = "tap_BG_setting_S";
					string checkButtonDeactiveName = "tab_BG_setting";
					string checkButtonTextName = "btn_specialevent" ;
					switch(eventEntry.Key)
					{
					case "EVT_ATTENDANCE" :
						checkButtonTextName = "btn_event_daily" ;
						break ;
					case "EVT_RUN_1" :
						checkButtonTextName = "btn_event_run" ;
						break ;
					case "EVT_WR_AWARD" :
						checkButtonTextName = "btn_event_award" ;
						break ;
					case "EVT_MOD" :
						checkButtonTextName = "btn_event_pongkuland" ;
						break ;
					case "EVT_BOSS_MOD" :
						checkButtonTextName = "btn_event_AliceWonderland" ;
						break ;
					case "EVT_SOUL_MOD" :
						checkButtonTextName = "btn_event_XWind Soul" ;
						break ;
					case "EVT_HAPPY_HOLIDAY":
					case "EVT_HAPPY_CHRISTMAS":
					case "EVT_HAPPY_ENDYEAR":
					case "EVT_HAPPY_NEWYEAR":
						
						// Holiday keys choose their text sprite by christmasModInfo.type rather
						// than by the key; any other type keeps the generic sprite.
						switch( lormevex.GAME_DATA.christmasModInfo.type) {
						case "CHRISTMAS" :
							checkButtonTextName = "btn_event_christmas" ;
							break ;
						case "ENDYEAR" :
							checkButtonTextName = "btn_event_end_year" ;
							break ;
						case "NEWYEAR" :
							checkButtonTextName = "btn_event_new_year" ;
							break ;
						}
						
						break ;
					case "EVT_MIKU_MOD":
						checkButtonTextName = "btn_event_snowpartyevent";
						checkButtonActiveName = "tap_BG_setting_S1";
						checkButtonDeactiveName = "tap_BG_setting_1";
						break;
					case "EVT_MIKU_COLLECTION" :
						checkButtonTextName = "btn_event_mikucollection";
						checkButtonActiveName = "tap_BG_setting_S1";
						checkButtonDeactiveName = "tap_BG_setting_1";
						break;
					}
					
					spCheckButtonText[evtIndex].spriteName = checkButtonTextName;
					spCheckButtonText[evtIndex].MakePixelPerfect() ;
					
					// Both toggle states get their background sprite, so a tab reused for a
					// different event does not keep the previous event's look.
					cbxCate[evtIndex].activeSprite.GetComponent<UISprite>().spriteName = checkButtonActiveName;
					cbxCate[evtIndex].offSprite.GetComponent<UISprite>().spriteName = checkButtonDeactiveName;
					
					if ( eventCode_p == eventEntry.Key )
					{
						_categoryNum = evtIndex;
					}
					
					evtIndex++;
				}
			}
		}
		
		// Hidden tabs are also unchecked, except the one at _categoryNum, which matters only when
		// no tab was filled.
		for( int i = evtIndex ; i < cbxCate.Count ; i ++ )
		{
			cbxCate[i].isChecked = ( i == _categoryNum );
			cbxCate[i].gameObject.SetActive(false);
		}
		
		if ( eventCodes.Count > _categoryNum ) // 초과될 우려
		{
			eventCode = eventCodes[_categoryNum] ;
			RefreshAll();
		}
	}
	
	/// <summary>
	/// Panels and buttons are disabled before the switch, so buttons a case turns on stay visible.
	/// The mod and holiday cases pass their own info objects from GAME_DATA; for them, eventData
	/// only confirms that the key exists.
	/// </summary>
	public void RefreshAll()
	{
		if( string.IsNullOrEmpty(eventCode) )
		{
			Close();
			
			return ;
		}
		
		eventData = null;
		if ( lormevex.GAME_DATA.c_EventDatas.ContainsKey(eventCode) )
		{
			eventData = lormevex.GAME_DATA.c_EventDatas[eventCode];
		}
		
		if ( eventData == null )
		{
			Close();
			
			return ;
		}
		
		DisableAllPanels();
		
		switch( eventCode )
		{
		// Only the attendance and award cases show the close-submit button.
		case "EVT_ATTENDANCE" :
			
			uiEventEttendance.OpenEvnet(eventData);
			
			btnCloseSubmit.gameObject.SetActive(true);
			
			break ;
			
		case "EVT_RUN_1" :
		case "EVT_RUN_DISTANCE" :
		
			uiEventRun.OpenEvent(eventCode, eventData );
			
			break ;
			
		case "EVT_WR_AWARD" :
			
			uiEventAward.OpenEvent(eventData);
			
			btnCloseSubmit.gameObject.SetActive(true);
			
			break ;
			
		case "EVT_NEW_OR_RET_USER" :
		
			uiEventNewUser.OpenNewUserEvent(eventCode, eventData );
			
			break ;
			
		case "EVT_MOD" :
			
			uiEventGame.OpenEvent(lormevex.GAME_DATA.pongkuModInfo);
			
			break ;
			
		case "EVT_BOSS_MOD":
			
			uiEventBoss.Open(lormevex.GAME_DATA.bossModInfo);
			
			break ;
			
		case "EVT_SOUL_MOD":
			uiEventSoul.Open(lormevex.GAME_DATA.soulModInfo);
			break;
		
		case "EVT_HAPPY_HOLIDAY":
		case "EVT_HAPPY_CHRISTMAS":
		case "EVT_HAPPY_ENDYEAR":
		case "EVT_HAPPY_NEWYEAR":
			
			uiEventChristmas.Open(lormevex.GAME_DATA.christmasModInfo);
						
			break ;
		case "EVT_MIKU_MOD" :
			uiEventMiku.Open(lormevex.GAME_DATA.mikuModInfo);
			break;
		case "EVT_MIKU_COLLECTION" :
			uiEventMikuCollection.Open(lormevex.GAME_DATA.mikuCollectionInfo);
			break;
		default :
			
			uiEventImageURL.OpenEvnet(eventData);
			
			// BTN has the form "action:target". For "0:abc" the corner move button appears and
			// moveAction becomes "abc"; any first field other than "0" shows the corner buy button
			// instead.
			if ( lormevex.GAME_DATA.c_EventDatas[eventCode].ContainsKey("BTN") )
			{
				string[] BTN = lormevex.GAME_DATA.c_EventDatas[eventCode]["BTN"].Split( ':' );
			
				if( BTN[0].Equals("0") )
				{
					btnCornerMove.gameObject.SetActive(true);
				}
				else
				{
					btnCornerBuy.gameObject.SetActive(true);
				}

				actionCode = BTN[0];
				moveAction = BTN[1];
				
			}
			else
			{
				btnCloseSubmit.gameObject.SetActive(false);
				btnBuySubmit.gameObject.SetActive(false);
				btnMove.gameObject.SetActive(false);
	
				// BUY or MOVE
				btnCornerBuy.gameObject.SetActive(false);
				btnCornerMove.gameObject.SetActive(false);
			}
				
			break ;
		}
	}
	
	/// <summary>
	/// Closes every panel, hides every action button and blanks both header labels. A panel that is
	/// reopened can refill the labels through its callback.
	/// </summary>
	void DisableAllPanels()
	{
		uiEventEttendance.Close();
		uiEventRun.Close();
		uiEventAward.Close();
		uiEventImageURL.Close();
		uiEventNewUser.Close();
		
		uiEventGame.Close();
		uiEventBoss.Close();
		uiEventSoul.Close();
		uiEventChristmas.Close();
		uiEventMiku.Close();
		uiEventMikuCollection.Close();
		
		btnCloseSubmit.gameObject.SetActive(false);
		btnBuySubmit.gameObject.SetActive(false);
		btnMove.gameObject.SetActive(false);
		
		// BUY or MOVE
		btnCornerMove.gameObject.SetActive(false);
		btnCornerBuy.gameObject.SetActive(false);

		DisplayCategoryTexts ( null, null) ;
	}
	
	/// <summary>
	/// Matches the onDisplayCategoryTexts callback signature; a null or empty argument clears its
	/// label.
	/// </summary>
	void DisplayCategoryTexts( string title_p, string text_p )
	{
		if( ! string.IsNullOrEmpty( title_p ) )
		{
			lblCate0Info0.text = title_p ;
		}
		else
		{
			lblCate0Info0.text = string.Empty ;
		}
		
		if( ! string.IsNullOrEmpty( text_p ) )
		{
			lblCate0Info1.text = text_p ;
		}
		else
		{
			lblCate0Info1.text = string.Empty ;
		}
	}
	
	/// <summary>
	/// Uses the actionCode and moveAction stored by the last RefreshAll that read a BTN entry.
	/// </summary>
	void OnClickBuy(GameObject go)
	{
		// Every action that shows the buy button sends the buy request. The second BTN field is
		// passed as the purchase identifier.
		if (actionCode.Equals("1")) {
			NetworkManager.GetInstance().SendBuyGoldNow( moveAction );
		} else {
			NetworkManager.GetInstance().SendBuyGoldNow( moveAction );
		}
	}
	
	
	/// <summary>
	/// Passes the second BTN field to Main.SetActionPopup; both move buttons land here.
	/// </summary>
	void OnClickMove(GameObject go)
	{
		Main.GetInstance().SetActionPopup( moveAction, null, null ) ;
	}
}

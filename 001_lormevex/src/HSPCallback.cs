/*
 * Receives the results of asynchronous HSP SDK calls (login, purchase, service properties, device
 * checks, profile, friends, timeline posts, mission stickers) and routes each one into the shared
 * LineManager.instance state and callbacks. Most handlers clear isUsingHSP first, then branch on
 * IsSuccess and GetCode into the next step or into onError/onLoginResult. Several form chains: a
 * clean cheating check calls checkRooting, and a clean rooting check starts a login answered by
 * HSPVeryFirstLogin, which asks for the game server URL. A loaded profile requests friend info,
 * and friend paging ends in an OUR_SERVER_AUTH request.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using lormevex;

public class HSPCallback {

	public class HSPKeepLogin : HSPCore.HSPLoginCB
	{
		/// <summary>
		/// Clears the progress UI and the keep-login and in-use flags before branching, so every
		/// outcome starts with them reset; success needs both IsSuccess and isPlayable, otherwise
		/// the failure path runs.
		/// </summary>
		public void OnLogin ( HSPResult result, bool isPlayable)
		{
			if(LineManager.instance.hideProgress != null) LineManager.instance.hideProgress();
			LineManager.instance.isDoingKeepLogin = false;
			LineManager.instance.isUsingHSP 	  = false;

			LineManager.log("HSPKeepLogin : " + isPlayable + ", getDetail: " + result.GetDetail() + ", result.GetCode(): " + result.GetCode());

			if ( result.IsSuccess() && isPlayable)
			{	
				LineManager.log("### keeplogin scene status : " + LineManager.sceneStatus);
				if(LineManager.instance.keepLoginCallback != null) LineManager.instance.keepLoginCallback();
				
			}else
			{
				LineManager.logError("KeepLogin Failed : code : " + result.GetCode());
				// Code 16389 retries keepLogin with false; 12289 sets isUsingHSP back to true
				// without reporting an error, undoing the reset above; any other code goes to
				// onLoginResult.
				if(result.GetCode() == 16389 ) 
				{
					//처음으로 라인 로그인을 하는 경우
					LineManager.instance.keepLogin( false );
				}else if(result.GetCode() == 12289)
				{
					LineManager.instance.isUsingHSP = true;
				}else
				{
					LineManager.instance.onLoginResult( result.GetCode() );
				}
			}
		}


	}

	public class HSPPurchaseLogin : HSPCore.HSPLoginCB
	{
		/// <summary>
		/// Login callback used ahead of a purchase: on a playable login it re-issues purchase for
		/// buyingProductId with false as the second argument.
		/// </summary>
		public void OnLogin ( HSPResult result, bool isPlayable)
		{
			LineManager.log("HSPPurchaseLogin : " + isPlayable + " \n " + result.GetDetail() + "\n");

			if (result.IsSuccess() && isPlayable) {
                LineManager.instance.purchase( LineManager.instance.buyingProductId, false );
			}else{
                if( LineManager.instance.hideProgress != null ) LineManager.instance.hideProgress();
				int errorCode = result.GetCode();
				// Code 12289 returns early, so onLoginResult does not run and isUsingHSP is not
				// cleared; other codes report the error first and then clear the flag.
				switch (result.GetCode()) // 3.구매 실패의 경우
				{
					case  12289:
                        return;
				}
                LineManager.instance.onLoginResult(errorCode);
				LineManager.instance.isUsingHSP = false;

			}
		}
	}

	public class HSPPurchase : HSPPayment.HSPPurchaseCB
	{
		public void OnPurchase ( HSPResult result)
		{
			LineManager.instance.isUsingHSP = false;

			// Success needs both IsSuccess and a code of exactly 0; anything else takes the error
			// path.
			if (result.IsSuccess() && result.GetCode() == 0)
			{
				// 3. 구매 성공의 경우.
				LineManager.log("구매성공!");
				if( LineManager.instance.hideProgress != null ) LineManager.instance.hideProgress();
				if( LineManager.instance.onLineReqComplete != null )
				{
					LineManager.instance.onLineReqComplete(LineManager.LineRequest.PURCHASE);
				}

			} else {

				if(LineManager.instance.hideProgress != null) LineManager.instance.hideProgress();
				// Maps SDK purchase codes onto the game's error numbers, e.g. 0x80004 becomes
				// 1000103 and 0x80006 becomes 1000115; codes not listed, such as 0x80003 or
				// 0x8000B, land in default and report 1000113, the same number as 0x8000F.
				int errorCode = 1000113;
				switch (result.GetCode()) // 3.구매 실패의 경우
				{
					case  0x80002:
						errorCode = 1000101;
						break ;
					case  0x80004:
						errorCode = 1000103;
						break ;
					case  0x80005:
						errorCode = 1000104;
						break ;
                    case 0x80006:
                        errorCode = 1000115;
                        break;
					case  0x80007:
						errorCode = 1000105;
						break ;
					case  0x80008:
						errorCode = 1000106;
						break ;
					case  0x80009:
						errorCode = 1000107;
						break ;
					case  0x8000A:
						errorCode = 1000108;
						break ;
					case  0x8000C:
						errorCode = 1000110;
						break ;
					case  0x8000D:
						errorCode = 1000111;
						break ;
					case  0x8000E:
						errorCode = 1000112;
						break ;
					case  0x8000F:
						errorCode = 1000113;
						break ;
					case  0x80010:
						errorCode = 1000114;
						break ;
					default :
						errorCode = 1000113;
						break ;
				}


				LineManager.instance.onError(errorCode, LineManager.LineRequest.PURCHASE);
			}

		}
	}



	public class HSPVeryFirstLogin : HSPCore.HSPLoginCB
	{
		public void OnLogin ( HSPResult result, bool isPlayable)
		{
			LineManager.log("VeryFirst Login : isPlayerble : " + isPlayable + " \n " + result.GetDetail() + "\n");
			LineManager.instance.isDoingVeryFirstLogin = false;
			LineManager.instance.isUsingHSP = false;

			// On a playable login serverCheckCount is incremented before getGameServerUrl receives
			// it, so the value passed is one higher than before this callback ran.
			if ( result.IsSuccess() && isPlayable)
			{        // 2. 로그인 성공 & 되는계정
				LineManager.logError("Very First Success & Playerable");
				LineManager.instance.serverCheckCount++;
				LineManager.instance.getGameServerUrl( LineManager.instance.serverCheckCount );
			}else
			{
				LineManager.logError("Very First Failed : code : " + result.GetCode());
				// Same code routing as HSPKeepLogin, except that 16389 restarts doVeryFirstLogin.
				if(result.GetCode() == 16389 )
				{
					LineManager.instance.doVeryFirstLogin();
				}else if(result.GetCode() == 12289)
				{
					LineManager.instance.isUsingHSP = true;
				}else
				{
					LineManager.instance.onLoginResult( result.GetCode() );
				}
			}
		}
	}

	public class HSPLogin : HSPCore.HSPLoginCB
	{
		public void OnLogin ( HSPResult result, bool isPlayable)
		{
            Debug.Log(string.Format("***************** result.IsSuccess(): {0}, isPlayable: {1}", result.IsSuccess(), isPlayable));
			if ( result.IsSuccess() && isPlayable)
			{        // 2. 로그인 성공 & 되는계정
				// Exceptions from GetServiceProperties are swallowed, so properties may keep its
				// previous value while GET_MY_INFO is still requested.
				try{
					LineManager.instance.properties = HSPCore.GetInstance().GetServiceProperties();
				}catch(Exception)
				{}

                LineManager.instance.doWork(LineManager.LineRequest.GET_MY_INFO);
			} else {
                Debug.Log("111111111");
                // For 12289 the in-use flag is set and restartGame is invoked if registered; every
                // other failure goes to onLoginResult.
                if ( result.GetCode() == 12289){
                    Debug.Log("222222");
                    LineManager.instance.isUsingHSP = true;
					if(LineManager.instance.restartGame != null) LineManager.instance.restartGame();
				}else
				{
                    Debug.Log("3333333333");
                	LineManager.instance.onLoginResult( result.GetCode() );
				}
			}
		}
	}


	public class HSPLoadGameServerAddress : HSPServiceProperties.HSPLoadServicePropertiesCB
	{
		public void OnServicePropertiesLoad ( HSPResult result)
		{
			LineManager.log ("HSPLoadGameServerAddress OnServicePropertiesLoad : " + result.IsSuccess());
			LineManager.instance.isUsingHSP = false;

			if (result.IsSuccess ()) {


				// Reads the game server address from the service properties that have just loaded.
				string gameServer = HSPCore.GetInstance().GetServiceProperties().GetServerAddress(HSPServiceProperties.HSPServerName.HSP_SERVERNAME_GAMESVR);

				LineManager.log("gameServer : " + gameServer);
				// A null, empty or whitespace-only address counts as missing: serverAddress is
				// nulled and 1000038 reported, so no earlier address survives; a failed load
				// likewise nulls it and reports 10004.
				if(gameServer == null || gameServer.Trim().Length == 0){
					LineManager.instance.serverAddress = null;
					LineManager.instance.onError(1000038, LineManager.LineRequest.HSPERROR);
				}else{
					LineManager.instance.serverAddress = gameServer;
					// onCompleteGetGameServerAddress fires only after a non-blank address has been
					// stored.
					if( LineManager.instance.onCompleteGetGameServerAddress != null )
					{
						LineManager.instance.onCompleteGetGameServerAddress();
					}
				}
				
			} else {
				LineManager.instance.serverAddress = null;
				LineManager.instance.onError(10004, LineManager.LineRequest.HSPERROR);
			}
		}
	}

	public class HSPSuspend : HSPCore.HSPSuspendCB
	{
		/// <summary>
		/// Only logs the suspend result; no state changes.
		/// </summary>
		public void OnSuspend ( HSPResult result)
		{
			LineManager.log("OnSuspend : " + result.IsSuccess() + ", OnSuspend code: " + result.GetCode());
		}
	}


	public class HSPCheckCheating : HSPUtil.HSPCheckCheatingCB
	{
		public void OnCheatingCheck ( bool isCheated, HSPResult result)
		{
			LineManager.log(" OnCheatingCheck: " + result.IsSuccess());

			// A failed check reports 1000039 regardless of isCheated; a clean device marks
			// isCheckedCheating and moves on to the rooting check.
			if (result.IsSuccess()) {
				LineManager.log(" OnCheatingCheck isCheated: " + isCheated);
				if ( isCheated) {
					LineManager.instance.onDeviceErrorCheck(true);
				} else {
					LineManager.instance.isCheckedCheating = true;
					LineManager.instance.checkRooting();
				}

			} else {
				LineManager.instance.onError(1000039, LineManager.LineRequest.HSPERROR);

			}
		}
	}


	public class HSPCheckRooting : HSPUtil.HSPCheckCrackedDeviceCB
	{
		public void OnCrackedDeviceCheck ( bool isCracked, HSPResult result)
		{
			LineManager.log(" OnRootingDeviceCheck: " + result.IsSuccess());

			// Mirrors HSPCheckCheating: a cracked device goes to onDeviceErrorCheck(true), while a
			// clean one marks isCheckedRooting and starts a login whose result goes to
			// HSPVeryFirstLogin.
			if (result.IsSuccess()) {
				LineManager.log(" OnRootingDeviceCheck isCheated: " + isCracked);
				if ( isCracked) {
					LineManager.instance.onDeviceErrorCheck(true);
				} else {
					LineManager.instance.isCheckedRooting = true;
					HSPCore.GetInstance().Login(true, new HSPCallback.HSPVeryFirstLogin());

				}

			} else {
				LineManager.instance.onError(1000039, LineManager.LineRequest.HSPERROR);

			}
		}
	}

	public class HSPLoadMyProfile : HSPMyProfile.HSPLoadMyProfileCB
	{
		public void OnMyProfileLoad ( HSPMyProfile myProfile , HSPResult result)
		{
			LineManager.instance.isUsingHSP = false;

			LineManager.log("# OnMyProfileLoad : " + result.IsSuccess() + "   code: " + result.GetCode());
			if (result.IsSuccess()) {
				LineManager.instance.myInfo.memberNo = myProfile.GetMemberNo().ToString();

				LineManager.instance.myInfo.photo = myProfile.GetProfileImageURL(true);

				// Nicknames that convert to null, empty or whitespace-only become "Guest".
				LineManager.instance.myInfo.nickName = LineManager.ConvertLineName(myProfile.GetNickname());
				if(string.IsNullOrEmpty(LineManager.instance.myInfo.nickName))
				{
					LineManager.instance.myInfo.nickName = "Guest";
				}else{
					if(LineManager.instance.myInfo.nickName.Trim().Length == 0){
						LineManager.instance.myInfo.nickName = "Guest";
					}
				}

                // Friend info is requested only after myInfo is filled; a failed load reports
                // 1000004 instead.
                LineManager.instance.doWork(LineManager.LineRequest.GET_FRIENDS_INFO);
			} else {
				LineManager.instance.onError(1000004, LineManager.LineRequest.HSPERROR);
			}
		}
	}


	public class HSPRequestMappingToAccount : HSPCore.HSPRequestMappingToAccountCB
	{
		public void OnIdpIDMap (HSPResult result)
		{
			LineManager.log("HSPRequestMappingToAccount: GetCode: " + result.GetCode() + " isSuccess: " + result.IsSuccess() + " GetDetail:" + result.GetDetail());

			LineManager.instance.isUsingHSP = false;
			// On failure only a guest session is logged in again through keepLogin(false), with
			// isGuestBeforeBackground set first; for other users the failure ends with just the
			// flag cleared.
			if (result.IsSuccess()) {
				LineManager.instance.onCompleteRequestMapping();
			} else{
				//IDP 재로그인
				if(LineManager.instance.isGuest() == true)
				{
					LineManager.instance.isGuestBeforeBackground = true;
					LineManager.instance.keepLogin(false);
				}
			}
        }
	}


	public class HSPRegisterLineTimeLineActivity : HSPLine.HSPRegisterLineTimelineActivityCB
	{
		public void OnLineTimelineActivityRegistered (HSPResult result)
		{
			if( LineManager.instance.hideProgress != null ) LineManager.instance.hideProgress();
			LineManager.instance.isUsingHSP = false;

			if (result.IsSuccess ()) {
				if( LineManager.instance.onLineReqComplete != null )
					LineManager.instance.onLineReqComplete( LineManager.LineRequest.SUCCESS_POST_TIMELINE );
			} else {	
				int errorCode = result.GetCode();
				string errorMsg = result.GetDetail();
				LineManager.log("OnLineTimelineActivityRegistered errorCode :  " + errorCode + "  errorMsg : " + errorMsg);
				// For codes 4097, 4098, -1004 and 9998 the code is translated by
				// hspCodeToPandoraErrorCode, but only when onLineReqError is registered;
				// otherwise, and for every other code, the generic 1005000 is reported.
				switch(errorCode)
				{
					case  4097:
				    case 4098:
					case -1004:
					case 9998 :	
						if(LineManager.instance.onLineReqError != null)
						{
							LineManager.instance.onError( LineManager.instance.hspCodeToPandoraErrorCode(errorCode), LineManager.LineRequest.FAIL_POST_TIMELINE);
							return;
						}
						break;
				}
				LineManager.instance.onError( 1005000,  LineManager.LineRequest.FAIL_POST_TIMELINE);
			}
		}
	}

	public class HSPSendAppLink : HSPLine.HSPSendAppLinkMessageCB
    {
        public void OnMessageSend(HSPResult result)
        {
			// Only clears the in-use flag and logs the send result.
			LineManager.instance.isUsingHSP = false;
			LineManager.log("초대 메시지 발송 결과: " + result.IsSuccess());
        }
	}

	public class HSPGetLineFriends : HSPLine.HSPQueryLineFriendsCB
	{
		public void OnFriendsReceive(List<HSPLine.HSPLineProfile> lineFriends, int totalLineFriendCount, HSPResult result)
		{
			LineManager.log("OnFriendsReceive : " + lineFriends + " totalLineFriendCount : " + totalLineFriendCount + " result.IsSuccess(): " + result.IsSuccess());
			LineManager.instance.isUsingHSP =false;

			// A page is processed only when the list is non-null, the total is not -1 and the call
			// succeeded; a successful call lacking either of the first two still proceeds to
			// OUR_SERVER_AUTH, while a failed call reports 1000004.
			if (lineFriends != null  && totalLineFriendCount != -1 && result.IsSuccess())
			{
                LineManager.log("OnFriendsReceive totalLineFriendCount : " + totalLineFriendCount);

				int index = 0;
                foreach(HSPLine.HSPLineProfile pr in lineFriends)
				{
					LineUserData ld = new LineUserData();
					// Names that convert to null, empty or whitespace fall back to "player".
					ld.nickName = LineManager.ConvertLineName(pr.GetDisplayName());
					if(string.IsNullOrEmpty(ld.nickName))
					{
						ld.nickName =  "player";
					}else{
						if(ld.nickName.Trim().Length == 0){
							ld.nickName = "player";
						}
					}

					ld.mid = pr.GetMid();
					ld.photo = pr.GetPhotoUrl(true);

					// index only numbers the log lines, offset by getFriendStartIndex.
					LineManager.log("#### NO: " + (LineManager.instance.getFriendStartIndex + index)+ "     ld.nickName: " + ld.nickName + "     ld.mid: " + ld.mid);

					// A member number of -1 marks a friend without an app member number: that
					// friend is keyed by mid in nonAppFriends, and the others are keyed by member
					// number in appFriends. Existing keys are overwritten rather than added, so a
					// friend seen again replaces the old entry instead of making Add throw.
					if( pr.GetMemberNo() == -1L)
					{
						ld.memberNo = pr.GetMid();
						if(LineManager.instance.nonAppFriends.ContainsKey(ld.memberNo))
							LineManager.instance.nonAppFriends[ld.memberNo] = ld;
						else
							LineManager.instance.nonAppFriends.Add(ld.memberNo, ld);
                    }else{
						ld.memberNo = pr.GetMemberNo().ToString();
						if(LineManager.instance.appFriends.ContainsKey(ld.memberNo))
							LineManager.instance.appFriends[ld.memberNo] = ld;
						else
							LineManager.instance.appFriends.Add(ld.memberNo, ld);
					}
					index++;
				}


				// The start index advances by the page limit after every page, and another page is
				// requested while it stays below the total. For example, with a limit of 100 and
				// 250 friends the index goes 100, 200, 300, so three pages are fetched. isUsingHSP
				// is set again because getFriends is called next.
				LineManager.instance.getFriendStartIndex += LineManager.FRIENDS_INFO_COUNT_LIMIT_AT_ONCE;
				LineManager.log("== totalLineFriendCount : " + totalLineFriendCount + "   LineManager.instance.getFriendStartIndex : " + LineManager.instance.getFriendStartIndex);
				if( LineManager.instance.getFriendStartIndex < totalLineFriendCount)
				{
					LineManager.instance.isUsingHSP = true;
					LineManager.instance.getFriends(false, 0);
				}else 
                {
					LineManager.logError("===== RECEIVE FRIENDS COMPLETE ======");
					LineManager.log("LineManager.instance.nonAppFriends.Count :  " + LineManager.instance.nonAppFriends.Count);
					LineManager.log("LineManager.instance.appFriends.Count :  " + LineManager.instance.appFriends.Count);
					LineManager.instance.doWork(LineManager.LineRequest.OUR_SERVER_AUTH);
				}

            }
			else {
				if(result.IsSuccess())
				{
					LineManager.instance.doWork(LineManager.LineRequest.OUR_SERVER_AUTH); 
				}else
				{
					LineManager.instance.onError(1000004, LineManager.LineRequest.HSPERROR);
				}
            }
        }
	}


	public class HSPResponseMissionStiker : HSPLine.HSPRequestMissionStickerCB
	{
		public void OnMissionStickerRequest(HSPResult result)
		{
			LineManager.instance.isUsingHSP = false;
			// Completion requires success plus a non-null, non-empty missionStickerPackageId;
			// onLineReqComplete is notified before launchLineShop opens that package, and any
			// other case reports 1000015.
			if(result.IsSuccess() && GAME_DATA.missionStickerPackageId != null && GAME_DATA.missionStickerPackageId != string.Empty) {
                if (LineManager.instance.onLineReqComplete != null)
                {
                    LineManager.instance.onLineReqComplete(LineManager.LineRequest.MISSIONSTICKER_COMPLETE);
                }
				LineManager.instance.launchLineShop(GAME_DATA.missionStickerPackageId);
			}else
			{
				LineManager.instance.onError(1000015, LineManager.LineRequest.MISSIONSTICKER_COMPLETE);
			}
			
		}
	}
}

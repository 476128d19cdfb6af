/*
 * Exercises the social, reward, account and error paths of LormevexServer against a Chain, which
 * signs in on construction and records the commands whose replies completed and any errors
 * reported. Each test sends a request through Run and then asserts on the GAME_DATA state that the
 * reply filled. HSPSettings.friends, Application.systemLanguage and LineManager.instance are
 * shared static state. Every test that changes them puts them back in a finally block, so later
 * tests start from the same defaults.
 */
using System;
using System.Collections.Generic;
using lormevex;
using UnityEngine;
using Xunit;

public class SocialTests
{
	// Signs in with a LINE friend who plays (member 2, whom the record knows) and one who does not (mid-3).
	static Chain WithFriends()
	{
		// Set before the constructor so the sign-in it runs sees these friends; the finally
		// empties the list again even if construction throws, so later Chains start with none.
		HSPSettings.friends = new List<HSPSettings.Friend>
		{
			new HSPSettings.Friend { memberNo = 2, mid = "mid-2", nickname = "Friend" },
			new HSPSettings.Friend { mid = "mid-3", nickname = "Stranger" },
		};
		try { return new Chain(); }
		finally { HSPSettings.friends = new List<HSPSettings.Friend>(); }
	}

	// Sends one request and runs frames until its reply has landed.
	static void Run(Chain chain, string cmd, Action send)
	{
		// Clearing first means the Contains check below can only pass on a reply from this send,
		// not an earlier one of the same command, as in the repeated USERINFODETAIL test.
		chain.completed.Clear();
		send();
		chain.Await(cmd);
		// A reply that raised an error fails here even if its command also completed.
		Assert.Empty(chain.errors);
		Assert.Contains(cmd, chain.completed);
	}

	[Fact]
	public void LifeAndMessagesLandFromTheRepliesAndASentLifeComesBackToItsFriend()
	{
		using (Chain chain = WithFriends())
		{
			LormevexServer game = chain.game;
			// Starting from zero means the 5 asserted next can only come from the LIFETICK reply.
			GAME_DATA.life = 0;
			Run(chain, "LIFETICK", game.checkLifeTick);
			Assert.Equal(5, GAME_DATA.life);
			Run(chain, "LIFEMSGLIST", game.getMessages);
			Assert.Equal(new[] { "SYSTEM:1", "SYSTEM:2" }, GAME_DATA.messageList.ConvertAll(m => m.orgMsg).ToArray());
			// Accepting SYSTEM:1 adds one to the five from the tick, giving 6.
			Run(chain, "ACCEPTLIFE", () => game.acceptLife("SYSTEM:1"));
			Assert.Equal(6, GAME_DATA.life);
			Run(chain, "ACCEPTALLFIGTBOX", () => game.acceptAllGiftBox(string.Empty));
			Assert.Equal(51, GAME_DATA.gold);

			// Taken before sending, so a nextMessageDate set from the reply must be at or after
			// this moment.
			DateTime sent = DateTime.Now;
			Run(chain, "SENDLIFE", () => game.sendLife("2"));
			Assert.True(GAME_DATA.appFriendDic["2"].nextMessageDate >= sent);
			Run(chain, "SYSTEMALERT", () => game.SendSystemAlert("ALERT_1"));
			Assert.Empty(GAME_DATA.systemAlertList);
		}
	}

	[Fact]
	public void AnInvitedFriendIsMarkedAndRankingsAndTheChampNameLand()
	{
		using (Chain chain = WithFriends())
		{
			LormevexServer game = chain.game;
			// Invites the friend that WithFriends set up without a memberNo; the invited list
			// fetched next is what marks it and sets the count to 1.
			Run(chain, "INVITEFRIEND", () => game.inviteFriend("mid-3"));
			Run(chain, "INVITEDLIST", game.getInvitedList);
			Assert.True(GAME_DATA.friendDic["mid-3"].isInvited);
			Assert.Equal(1, GAME_DATA.invitedCount);

			// Emptied first so the group "100" asserted below must come from the ranking reply.
			GAME_DATA.groupDic.Clear();
			Run(chain, "REFRESHRANKINGLIST", game.requestRankingList);
			Assert.Equal(12000, GAME_DATA.appFriendDic["2"].weekScore);
			Assert.Equal(20000, GAME_DATA.groupDic["100"].weekScore);
			Run(chain, "SHARECLASSLEVELUP", game.sendShareComplete);
			Run(chain, "NICKNAMEPICTURE", () => game.sendNicknamePicture("Champ", true, false));
			Assert.Equal("Champ", GAME_DATA.champNickname);
			Assert.True(GAME_DATA.isChampOpenPicture);
		}
	}

	[Fact]
	public void ASecondDetailViewOfTheSamePlayerFillsTheDetailAgain()
	{
		using (Chain chain = new Chain())
		{
			// The same player twice: the asserts check what the detail holds after the second
			// reply.
			Run(chain, "USERINFODETAIL", () => chain.game.RequestUserInfoDetail("FRIEND", "2"));
			Run(chain, "USERINFODETAIL", () => chain.game.RequestUserInfoDetail("FRIEND", "2"));

			UserDetailData detail = GAME_DATA.getUserDetailData(GAME_DATA.USERINFO_DETAIL_TYPE.FRIEND, "2");
			Assert.Equal(12000, detail.targetData.score);
			Assert.Equal("C2", detail.targetData.character);
			Assert.Equal(12500, detail.myData.leagueScore);
			Assert.Equal("2", GAME_DATA.lastDetailUserId);
		}
	}

	[Fact]
	public void MissionAchievementAndBoxRewardsAddTheCurrencyTheyName()
	{
		using (Chain chain = new Chain())
		{
			LormevexServer game = chain.game;
			// Cleared so the M1 entry can only come from the mission reply.
			GAME_DATA.missionDatas.Clear();
			Run(chain, "MISSIONDATAS", game.requestMissionData);
			Assert.Equal(2, GAME_DATA.missionDatas["M1"].rcvrwd);
			Run(chain, "MISSIONREWARD", () => game.requestMissionReward("M1"));
			Assert.Equal(5100, GAME_DATA.money);
			Assert.Equal(1, GAME_DATA.missionDatas["M1"].rcvrwd);
			Run(chain, "ACHIEVEMENTREWARD", () => game.requestAchievementData("G"));
			Assert.Equal(55, GAME_DATA.gold);
			Assert.Equal(1, GAME_DATA.c_Achievement["G"].complete_flag);
			Run(chain, "OPENREWARDBOX_SOCIAL", () => game.sendOpenRewardBox("SOCIAL"));
			Assert.Equal(6, GAME_DATA.life);

			Run(chain, "INITCHARBOOK", game.sendInitCharBook);
			Run(chain, "INITPETBOOK", game.sendInitPetBook);
			Assert.Equal(1, GAME_DATA.charBookDic["C2"]);
			Assert.Equal(1, GAME_DATA.petBookDic["P2"]);
			Run(chain, "STAMPFINISH", game.sendStampFinish);
			Run(chain, "ASSETDETAILS", game.sendAssetDetails);
			Assert.Equal(5100, GAME_DATA.freeMoney);
		}
	}

	[Fact]
	public void AccountAndOptionRequestsLandAndAReviewSendsItsEvent()
	{
		using (Chain chain = new Chain())
		{
			LormevexServer game = chain.game;
			string evt = null;
			// The handler joins code and value with a colon, so the review arrives as
			// EVT_REVIEW:1; it is removed right after so later requests cannot overwrite evt.
			LormevexServer.EventComplete onEvent = (code, value) => evt = code + ":" + value;
			game.onEvent += onEvent;
			Run(chain, "EVENT", game.goReview);
			game.onEvent -= onEvent;
			Assert.Equal("EVT_REVIEW:1", evt);

			Run(chain, "LINEADS", () => game.SendLineAds("LUCKYPOTION"));
			Assert.Equal(2, GAME_DATA.lineAdsLuckypotionRemain);
			Run(chain, "MESSAGE_BLOCK", () => game.sendMessageBlock(true));
			Assert.True(GAME_DATA.localUser.isBlockMessage);
			Run(chain, "CHANGELASTOPTION", () => game.sendChangeLastOptions(new Dictionary<string, string> { { "CHARACTER", "2" } }));
			Assert.Equal("2", GAME_DATA.lastOptions["CHARACTER"]);
			Run(chain, "REMOVEDATA", game.unregister);
		}
	}

	[Theory]
	[InlineData(SystemLanguage.Japanese, "アイテム情報が間違っています")]
	[InlineData(SystemLanguage.Korean, "Item information is wrong.")]
	public void AServerErrorShowsTheTableTextAndLevelInTheDeviceLanguage(SystemLanguage lang, string text)
	{
		using (Chain chain = new Chain())
		{
			string error = null;
			LormevexServer.ServerRequestError onError = (cmd, msg, code, level) => error = cmd + "|" + code + "|" + msg + "|" + level;
			chain.game.onServerReqError += onError;
			// The text is chosen by the language when the reply is handled, so it is set before
			// sending and reset to English only after Await.
			Application.systemLanguage = lang;
			try
			{
				// SYSTEM:9 draws an error reply, so Run cannot be used here because it asserts an
				// empty error list; Await alone waits for the reply.
				chain.game.acceptLife("SYSTEM:9");
				chain.Await("ACCEPTLIFE");
			}
			finally
			{
				Application.systemLanguage = SystemLanguage.English;
				chain.game.onServerReqError -= onError;
			}
			// Korean expects the English text, so a language without its own table text falls back
			// to English.
			Assert.Equal("ACCEPTLIFE|721|" + text + "|" + ErrMsg.TYPE_RETRYBH, error);
		}
	}

	// What onServerReqError gets when fail raises a LINE error on a device in lang. LineManager
	// fixes its language when it starts, so one is started for that device, then the scene's is back.
	static string LineError(SystemLanguage lang, Action fail)
	{
		LormevexServer game = Scene.Server(string.Empty);
		// Kept so the finally can restore it after the LineManager made for this device is
		// destroyed.
		LineManager started = LineManager.instance;
		string error = null;
		LormevexServer.ServerRequestError onError = (cmd, msg, code, level) => error = cmd + "|" + code + "|" + msg + "|" + level;
		Application.systemLanguage = lang;
		// Cleared so AddComponent below starts a fresh LineManager that reads lang as it starts.
		LineManager.instance = null;
		GameObject device = new GameObject("LineManager");
		try
		{
			device.AddComponent<LineManager>();
			game.addCallbackListener();
			game.onServerReqError += onError;
			fail();
		}
		finally
		{
			game.onServerReqError -= onError;
			// Destroying the device removes the temporary LineManager before the saved one is put
			// back.
			UnityEngine.Object.Destroy(device);
			LineManager.instance = started;
			Application.systemLanguage = SystemLanguage.English;
		}
		// Stays null when fail raised nothing through onServerReqError.
		return error;
	}

	[Fact]
	public void AFailedFriendListOnAJapaneseDeviceReachesTheErrorPathWithTheJapaneseLineText()
	{
		// Calls the friend-list callback directly with a failing result; no server reply is
		// involved, so no Chain is built.
		string error = LineError(SystemLanguage.Japanese, () => new HSPCallback.HSPGetLineFriends().OnFriendsReceive(null, -1, new HSPResult(1, "FAIL")));

		Assert.Equal("HSPERROR|1000004|ネットワーク状態が不安定です。\nネットワークの接続状態を\n確認してください。(LE005)|0", error);
	}

	[Fact]
	public void AFailedTimelinePostOnAnotherDeviceReachesTheErrorPathWithTheEnglishLineText()
	{
		// A Korean device gets the English LINE text, matching the fallback seen in the table-text
		// test.
		string error = LineError(SystemLanguage.Korean, () => new HSPCallback.HSPRegisterLineTimeLineActivity().OnLineTimelineActivityRegistered(new HSPResult(1, "FAIL")));

		Assert.Equal("FAIL_POST_TIMELINE|1005000|Sharing on timeline failed.|0", error);
	}
}

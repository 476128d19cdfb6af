/*
 * Runs play-mode requests through the game's server object against the local server a Chain holds,
 * and checks GAME_DATA after each reply. Send clears the chain's completed and error lists, makes
 * one call, waits for the named command and asserts that no error came back. Each step therefore
 * finishes before the next begins, and each assertion reads the state the previous reply left. The
 * later tests stop the server so that requests fail. They then check that the kept requests are
 * delivered once and in order: by DoSavedRequest, by the Ok of a network error popup, or after a
 * retry-after-five-seconds error.
 */
using System;
using System.Collections.Generic;
using lormevex;
using Xunit;

public class PlayModeTests
{
	// Makes one request and runs frames until it completes; it must raise no error.
	static void Send(Chain chain, string cmd, Action call)
	{
		// Clearing both lists first means Await and the empty-errors check see only this call's
		// outcome, not anything left by an earlier request.
		chain.completed.Clear();
		chain.errors.Clear();
		call();
		chain.Await(cmd);
		// Only calls that must succeed go through here; a call expected to fail is made and
		// awaited directly, as the second trial below is.
		Assert.Empty(chain.errors);
	}

	[Fact]
	public void ANormalRunKeepsAHigherScoreAsBestAndATrialUsesATrialLeft()
	{
		using (Chain chain = new Chain())
		{
			LormevexServer game = chain.game;
			// The starting week distance of 640 is the base for the arithmetic below: one finish
			// with distance 900 must make it 640 + 900 = 1540.
			Assert.Equal(640, GAME_DATA.localUser.weekDistance);
			// The item string "ITM1" passed to the start request is what the reply leaves in
			// usingItems.
			Send(chain, "START", () => game.sendStart("1", "RIDE1", "1", "2", "", "ITM1", ""));
			Assert.Equal("ITM1", GAME_DATA.usingItems);
			Send(chain, "FINISH", () => game.sendFinish(20000, 900, 300, 0, 0, 0, "", "", ""));
			Assert.True(GAME_DATA.isBest);
			Assert.Equal(20000, GAME_DATA.localUser.bestScore);
			Assert.Equal(640 + 900, GAME_DATA.localUser.weekDistance);
			Assert.Equal(5300, GAME_DATA.money);

			// A lower score of 100 must leave the best at 20000 and clear isBest, so the best is
			// replaced only by a higher score.
			Send(chain, "FINISH", () => game.sendFinish(100, 10, 0, 0, 0, 0, "", "", ""));
			Assert.False(GAME_DATA.isBest);
			Assert.Equal(20000, GAME_DATA.localUser.bestScore);

			// The first trial succeeds and leaves petTrialCount at 0, so the second trial must be
			// refused.
			Send(chain, "START", () => game.sendStartTrial("TRIAL"));
			Assert.Equal(0, GAME_DATA.petTrialCount);
			// Only the completed list is cleared, because the previous Send already asserted the
			// error list empty; each error entry reads "command|code|message".
			chain.completed.Clear();
			game.sendStartTrial("TRIAL");
			chain.Await("START");
			Assert.Equal(new[] { "START|721|Item information is wrong." }, chain.errors.ToArray());
		}
	}

	[Fact]
	public void EventModeFinishesLandInTheirModeInfos()
	{
		using (Chain chain = new Chain())
		{
			LormevexServer game = chain.game;
			// Each event mode is a PLAY/FINISH pair for the same mode id, and the finish's numbers
			// must land in that mode's info: damage 2500 in bossDamagedHp, 7 in monsterScore, and
			// the string "12" read back as the int 12 in snowflake.
			Send(chain, "PLAYMOD", () => game.sendPlayMod("EVT_MOD"));
			Assert.Equal("C9", GAME_DATA.pongkuModInfo.eventModeChar.type);
			Send(chain, "FINISHMOD", () => game.sendFinishMod("EVT_MOD", null, 100, ""));
			Send(chain, "PLAYBOSS", () => game.sendPlayBoss("EVT_BOSS_MOD"));
			Send(chain, "FINISHBOSS", () => game.sendFinishBoss("EVT_BOSS_MOD", 100, 2500));
			Assert.Equal(2500, GAME_DATA.bossModInfo.bossData.bossDamagedHp);
			Send(chain, "PLAYSOUL", () => game.sendPlaySoul("EVT_SOUL_MOD"));
			Send(chain, "FINISHSOUL", () => game.sendFinishSoul("EVT_SOUL_MOD", 100, 7));
			Assert.Equal(7, GAME_DATA.soulModInfo.monsterScore);
			Send(chain, "PLAYMIKU", () => game.sendPlayMiku("EVT_MIKU_MOD"));
			Send(chain, "FINISHMIKU", () => game.sendFinishMiku("EVT_MIKU_MOD", "12", 100, 45));
			Assert.Equal(12, GAME_DATA.mikuModInfo.snowflake);
			Assert.Equal(45, GAME_DATA.mikuResultInfo.playTime);
			Assert.Equal(5400, GAME_DATA.money);
		}
	}

	[Fact]
	public void AStageFinishUpdatesThatDaysData()
	{
		using (Chain chain = new Chain())
		{
			LormevexServer game = chain.game;
			// The stage flow runs in order: week data, that day's data, last options, play,
			// finish, then the box and the reward that depend on the finished run.
			Send(chain, "STAGEWEEKDATAS", () => game.RequestStageWeekDatas());
			Assert.Equal(1, GAME_DATA.stageWeekBoxKeyCount["N"]);
			Send(chain, "STAGEDAYDATAS", () => game.RequestStageDayDatas("DOW2"));
			Send(chain, "CHANGEDOWLASTOPTION", () => game.sendChangeDowLastOptions("DOW2", new Dictionary<string, string> { { "CHARACTER", "2" }, { "RIDE", "RIDE1" } }));
			Assert.Equal("2", GAME_DATA.dowLastOption.character);
			Send(chain, "PLAYSTAGE", () => game.sendPlayStage("DOW2", 1, "2", "RIDE1", "1", "", "", "", "", "", 1));
			Assert.Equal(1, GAME_DATA.stageLevel);
			// After the first finish for DOW2, that day's entry holds the score 4000 and a total
			// count of 1; the reward result asserted at the end repeats the same 4000.
			Send(chain, "FINISHSTAGE", () => game.sendFinishStage("DOW2", "1", 4000, 500, 50, 0, 0, "", ""));
			Assert.Equal(4000, GAME_DATA.stageDayDatas["DOW2"].score);
			Assert.Equal(1, GAME_DATA.stageDayDatas["DOW2"].totalCount);
			Send(chain, "OPENSTAGEBOX", () => game.requestOpenStageBox("N", 1));
			Assert.Equal(5550, GAME_DATA.money);
			Send(chain, "STAGEREWARD", () => game.requestStageReward("DOW2"));
			Assert.Equal(4000, GAME_DATA.stageRewardResult.score);
		}
	}

	[Fact]
	public void ATournamentFinishShowsInTheTournamentData()
	{
		using (Chain chain = new Chain())
		{
			LormevexServer game = chain.game;
			Send(chain, "TOURNAMENTMONTHDATA", () => game.RequestTournamentMonthData());
			Send(chain, "TOURNAMENTDATA", () => game.RequestTournamentData("TM_1", "1"));
			// The options dictionary uses the key CHARACTER, and its value "1" is read back as
			// tmLastOption.character.
			Send(chain, "CHANGETOURNAMENTLASTOPTION", () => game.SendChangeTournamentLastOption("1", new Dictionary<string, string> { { "CHARACTER", "1" } }));
			Assert.Equal("1", GAME_DATA.tmLastOption.character);
			// Registering with GOLD must leave the tournament in RESERVE status and gold at 49;
			// receiving after the finish must raise gold to 54.
			Send(chain, "REGISTERTOURNAMENT", () => game.SendRegisterTournament("TM_1", "1", "GOLD", 1));
			Assert.Equal("RESERVE", GAME_DATA.curTournamentData.status);
			Assert.Equal(49, GAME_DATA.gold);
			Send(chain, "PLAYTOURNAMENT", () => game.SendPlayTournament("TM_1", "1", "1", "RIDE1", "1", "", "", "", "", "GOLD", 0));
			Send(chain, "FINISHTOURNAMENT", () => game.SendFinishTournament("TM_1", "1", 15000, 700, "", ""));
			Assert.Equal(15000, GAME_DATA.tmGameResultData.myRecord);
			Assert.Equal("T2", GAME_DATA.tmGameResultData.tier);
			Send(chain, "RECEIVETOURNAMENT", () => game.SendReceiveTournament("TM_1"));
			Assert.Equal("T2", GAME_DATA.tmEachResultData.tier);
			Assert.Equal(54, GAME_DATA.gold);
			Assert.Equal(30, GAME_DATA.tournamentTotalData.tmPoint);
		}
	}

	[Fact]
	public void ARequestThatCannotReachTheServerIsKeptAndDoSavedRequestDeliversItOnceInOrder()
	{
		using (Chain chain = new Chain())
		{
			LormevexServer game = chain.game;
			int notSaved = 0;
			// The counter must end at exactly 1 across all the failing and resent requests below.
			game.onHaveNotSavedRequest = () => notSaved++;
			// With the server stopped, each request ends in an error; waiting for the error count
			// to reach 1 and then 2 makes sure both START and FINISH have failed and been kept.
			chain.server.Stop();
			chain.errors.Clear();
			game.sendStart("1", "RIDE1", "1", "2", "", "", "");
			Scene.RunUntil(() => chain.errors.Count == 1);
			game.sendFinish(20000, 900, 0, 0, 0, 0, "", "", "");
			Scene.RunUntil(() => chain.errors.Count == 2);

			// Still stopped: the first fails again and both stay kept.
			chain.errors.Clear();
			game.DoSavedRequest();
			// This condition is never true, so the call only lets frames pass for the 0.5 s limit.
			UnityEngine.Host.RunUntil(() => false, 0.5f);
			// Only START's error appears, so resending stops at the first failure and FINISH is
			// not sent ahead of it.
			Assert.Equal(new[] { "START|-1|Network status is unstable.\nPlease check the connection status.(SS001)" }, chain.errors.ToArray());

			chain.server.Start();
			chain.completed.Clear();
			chain.errors.Clear();
			// One DoSavedRequest after the restart must deliver START and then FINISH. The second
			// call must send nothing more, which the completed list and the single 900 added to
			// the week distance confirm.
			game.DoSavedRequest();
			chain.Await("FINISH");
			game.DoSavedRequest();
			UnityEngine.Host.RunUntil(() => false, 0.5f);
			// The hook is removed so that nothing later counts into this test's variable.
			game.onHaveNotSavedRequest = null;

			Assert.Empty(chain.errors);
			Assert.Equal(new[] { "START", "FINISH" }, chain.completed.ToArray());
			Assert.Equal(640 + 900, GAME_DATA.localUser.weekDistance);
			Assert.Equal(1, notSaved);
		}
	}

	[Fact]
	public void InOfflineModeARequestWaitsForDoSavedRequest()
	{
		using (Chain chain = new Chain())
		{
			LormevexServer game = chain.game;
			// A hook returning true for every command holds the finish back instead of sending it.
			// The hook is removed before the assertion, so that only this one request is held.
			game.onSendSyncOffGamesIfOfflineMode = cmd => true;
			chain.completed.Clear();
			game.sendFinish(20000, 900, 0, 0, 0, 0, "", "", "");
			UnityEngine.Host.RunUntil(() => false, 0.5f);
			game.onSendSyncOffGamesIfOfflineMode = null;
			Assert.Empty(chain.completed);

			// DoSavedRequest alone delivers the held FINISH, and the best score it sets proves the
			// request ran.
			Send(chain, "FINISH", () => game.DoSavedRequest());
			Assert.Equal(20000, GAME_DATA.localUser.bestScore);
		}
	}

	// A run's START and FINISH that could not reach the server, kept by the connecter.
	static void KeepARun(Chain chain)
	{
		chain.server.Stop();
		chain.errors.Clear();
		// Both failures are awaited before the restart, so exactly two requests, START then
		// FINISH, are kept when this returns.
		NetworkManager.GetInstance().SendStartGame("1", "RIDE1", "1", "2", "", "");
		Scene.RunUntil(() => chain.errors.Count == 1);
		chain.game.sendFinish(20000, 900, 0, 0, 0, 0, "", "", "");
		Scene.RunUntil(() => chain.errors.Count == 2);
		// The restart and clearing leave callers a reachable server and empty lists, so their
		// assertions see only the resend.
		chain.server.Start();
		chain.completed.Clear();
		chain.errors.Clear();
	}

	[Fact]
	public void TheOkOfANetworkErrorSendsTheKeptRequestsAgainInOrder()
	{
		using (Chain chain = Ui.SignIn(null))
		{
			KeepARun(chain);
			// The kept failure's popup carries the SS001 network text, and its Ok must resend both
			// kept requests in order.
			Assert.Equal("Network status is unstable.\nPlease check the connection status.(SS001)", UISystemPopup.GetInstance().lblContent.text);
			Ui.Ok();
			chain.Await("FINISH");

			Assert.Empty(chain.errors);
			Assert.Equal(new[] { "START", "FINISH" }, chain.completed.ToArray());
			// One START request means the attempt made while the server was stopped never reached
			// it, and the resend was not doubled.
			Assert.Single(chain.server.Requests("START"));
			Assert.Equal(20000, GAME_DATA.localUser.bestScore);
		}
	}

	[Fact]
	public void TheOkOfAnErrorOfAnotherLevelSendsNothingAndAfterARetryIn5SecondsItSendsThemThen()
	{
		// Money is set to 100 so that the ride bought below at a price of 3000 money ends in an
		// error of a level other than the network one; that popup's Ok must send nothing kept.
		using (Chain chain = Ui.SignIn(record => record["wallet"]["MONEY"] = 100))
		{
			KeepARun(chain);
			chain.game.sendBuyProduct("RIDE2", PRODUCT_TYPE.RIDE, "MONEY:3000", "1");
			chain.Await("UNLOCK_RIDE");
			Ui.Ok();
			UnityEngine.Host.RunUntil(() => false, 0.5f);
			Assert.Empty(chain.server.Requests("START"));

			// The server's "try again in five seconds" (SS004), which the stand-in never answers.
			chain.game.onServerReqError("START", ErrorMsgString.getErrStr(110).msg, 110, ErrMsg.TYPE_RETRYAFTER5SEC);
			// The press time is recorded so that frames can run until 4.5 s later. No START may
			// have reached the server by then, so the resend waits for the five seconds before
			// FINISH is awaited.
			float pressed = UnityEngine.Time.time;
			Ui.Ok();
			UnityEngine.Host.RunUntil(() => UnityEngine.Time.time > pressed + 4.5f, 5);
			Assert.Empty(chain.server.Requests("START"));
			// Errors are cleared here so that the Await checks only the delayed resend.
			chain.errors.Clear();
			chain.Await("FINISH");
			Assert.Equal(new[] { "START", "FINISH" }, chain.completed.ToArray());
		}
	}
}

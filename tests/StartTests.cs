/*
 * Checks the sign-in sequence a Chain runs on construction: the commands it completes in order and
 * the player it fills. It also covers how maintenance, an auth error, or an address lookup with
 * the LINE address turned off stops or leaves that sequence.
 */
using lormevex;
using Xunit;

public class StartTests
{
	[Fact]
	public void SignInToInitFillsThePlayerFromTheRecord()
	{
		using (Chain chain = new Chain())
		{
			Assert.Empty(chain.errors);
			// Sign-in completes these three in this order, each before the next is sent.
			Assert.Equal(new[] { "kakao_login", "AUTH", "INIT" }, chain.completed.ToArray());
			Assert.Equal("Player", GAME_DATA.localUser.nickname);
			Assert.Equal("1", GAME_DATA.localUser.userID);
		}
	}

	[Fact]
	public void WithTheAddressFromLineOffTheAddressLookupCompletesOnceAndKeepsTheGameServerUrl()
	{
		using (Chain chain = new Chain())
		{
			LineManager line = LineManager.instance;
			int completions = 0;
			line.onCompleteGetGameServerAddress = () => completions++;
			line.useServerAddressFromHSP = false;
			// Read before the lookup so the test can show the lookup leaves it unchanged.
			string url = chain.game.gameServerURL;
			try
			{
				line.getGameServerUrl();
				// Runs frames for half a second with no stop condition, so a second completion
				// would be counted.
				UnityEngine.Host.RunUntil(() => false, 0.5f);
			}
			finally
			{
				// Restored in finally so later tests use the LINE address path again.
				line.useServerAddressFromHSP = true;
				line.onCompleteGetGameServerAddress = null;
			}

			Assert.Equal(1, completions);
			Assert.Equal(url, chain.game.gameServerURL);
		}
	}

	[Fact]
	public void AServerCheckInMaintenanceReachesOnServerCheckAndSendsNoAuth()
	{
		using (Chain chain = new Chain(record => { record["noticeMode"] = "1"; record["noticeMsg"] = "Back at noon."; }, false))
		{
			string notice = null;
			LormevexServer.ServerCheck check = (kind, msg) => notice = kind + " " + msg;
			chain.game.onServerCheck += check;
			// The check handler is attached before LineLogin is called so the maintenance notice
			// is not missed.
			chain.game.LineLogin();
			Scene.RunUntil(() => notice != null);
			// Keeps running after the notice so a late AUTH would still show up in completed.
			UnityEngine.Host.RunUntil(() => false, 0.5f);
			chain.game.onServerCheck -= check;

			Assert.Equal("1 Back at noon.", notice);
			Assert.DoesNotContain("AUTH", chain.completed);
			Assert.Empty(chain.errors);
		}
	}

	[Fact]
	public void AnAuthErrorReachesTheErrorPathWithTheTableTextAndSendsNoInit()
	{
		// The changed userId makes AUTH fail during construction, so the error is already recorded
		// when the body starts.
		using (Chain chain = new Chain(record => record["userId"] = "999"))
		{
			Assert.Equal(new[] { "AUTH|106|Wrong user ID.\nTrying to reconnect." }, chain.errors.ToArray());
			// Runs on so an INIT or a second error sent late would still be caught.
			UnityEngine.Host.RunUntil(() => false, 0.5f);
			Assert.DoesNotContain("INIT", chain.completed);
			Assert.Single(chain.errors);
		}
	}
}

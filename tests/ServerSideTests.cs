/*
 * Sends real requests from the server object to a FakeServer, which answers with one fixed JSON
 * body and records each posted body. It then checks that the reply reaches the right handler. The
 * remaining tests check Xint's scrambled storage and SecurityData's encryption and purchase
 * signature helpers on their own.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using lormevex;
using Xunit;

public class ServerSideTests
{
	[Fact]
	public void ServerCheckReachesTheServerAndItsHandlerGetsTheTypedReply()
	{
		using (FakeServer fake = new FakeServer("{\"cmd\":\"ToC_START\",\"noticeMode\":\"0\",\"noticeMsg\":\"open\",\"tip\":\"a|b\",\"authUrl\":\"http://127.0.0.1:1/auth\",\"assetUrl\":\"http://127.0.0.1:1/asset/\"}"))
		{
			LormevexServer server = Scene.Server(fake.url);
			// A play scene left by an earlier test would go on to AUTH at the reply's address.
			if (NetworkManager.GetInstance() != null) UnityEngine.Object.Destroy(NetworkManager.GetInstance().gameObject);
			string notice = null;
			// The handler joins the notice kind and message, so noticeMode "0" and noticeMsg
			// "open" must arrive as "0 open".
			LormevexServer.ServerCheck check = (kind, msg) => notice = kind + " " + msg;
			server.onServerCheck += check;
			server.serverCheck();
			Scene.RunUntil(() => notice != null);
			server.onServerCheck -= check;

			Assert.Equal("0 open", notice);
			// The reply's authUrl must be stored in authURL and its assetUrl in
			// GAME_DATA.assetServerUrl, and the posted body must carry ToS_START.
			Assert.Equal("http://127.0.0.1:1/auth", server.authURL);
			Assert.Equal("http://127.0.0.1:1/asset/", GAME_DATA.assetServerUrl);
			Assert.Contains("\"cmd\":\"ToS_START\"", fake.posted[0]);
		}
	}

	[Fact]
	public void AnErrorReplyReachesTheErrorPathWithTheTableText()
	{
		using (FakeServer fake = new FakeServer("{\"errAct\":\"732\",\"errMsg\":\"\",\"cmd\":\"BUYCHARACTERPACK\"}"))
		{
			LormevexServer server = Scene.Server(fake.url);
			// The game server address is set as well, so that the product request goes to the
			// fake.
			server.gameServerURL = fake.url;
			string error = null;
			LormevexServer.ServerRequestError onError = (cmd, msg, code, level) => error = cmd + "|" + msg + "|" + code + "|" + level;
			server.onServerReqError += onError;
			server.sendBuyProduct("CP01", PRODUCT_TYPE.CHAR, "GOLD:100");
			Scene.RunUntil(() => error != null);
			server.onServerReqError -= onError;

			// The reply's errMsg is empty, so the text for code 732 must come from the error
			// table, with level TYPE_RETRYBH; this request is posted as cmd= fields, not JSON.
			Assert.Equal("BUYCHARACTERPACK|You don't have enough Gold.|732|" + ErrMsg.TYPE_RETRYBH, error);
			Assert.Contains("cmd=BUYCHARACTERPACK", fake.posted[0]);
		}
	}

	[Fact]
	public void AScrambledValueReadsBackAndATamperedOneFailsItsSumCheck()
	{
		Xint value = 1234;
		Assert.Equal(1234, (int)value);
		Assert.True(value > (Xint)1000);

		// Changing one stored element must make the read fail its sum check and return 0 instead
		// of a changed number.
		value._value[0]++;
		Assert.Equal(0, (int)value);
	}

	[Fact]
	public void TextEncryptedWithAKeyAndIvDecryptsWithTheSameKeyAndIv()
	{
		string encrypted = SecurityData.EncryptData("hello world", "0123456789abcdefghijklmn", "initvect");
		Assert.Equal("hello world", SecurityData.DecryptData(encrypted, "0123456789abcdefghijklmn", "initvect"));
	}

	[Fact]
	public void APurchaseSignatureIsAcceptedAndAnAlteredOneRefused()
	{
		// A new 2048-bit key signs the order's ASCII bytes with SHA1 and PKCS#1, and the public
		// key is passed as base64 SubjectPublicKeyInfo. Changing the product id must make the same
		// signature fail.
		using (RSA rsa = RSA.Create(2048))
		{
			string key = Convert.ToBase64String(rsa.ExportSubjectPublicKeyInfo());
			string order = "{\"orderId\":\"1\",\"productId\":\"gold_10\"}";
			string signature = Convert.ToBase64String(rsa.SignData(Encoding.ASCII.GetBytes(order), HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1));

			Assert.True(SecurityData.verifyPurchase(key, order, signature));
			Assert.False(SecurityData.verifyPurchase(key, order.Replace("gold_10", "gold_99"), signature));
		}
	}
}

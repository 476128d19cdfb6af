/*
 * Tests in-game purchases and card, ride, artifact, pet and mystery box upgrades against a Chain.
 * Each test builds a Chain, sometimes changing its starting record through a lambda, sends
 * requests through chain.game and asserts on the static GAME_DATA afterwards. Send is the shared
 * step. It clears the chain's completed and errors lists, runs the send action, waits for the
 * named command, and requires that command alone to have completed with no errors. The expected
 * balances follow from the starting record and the price strings, so the tests depend on the
 * record they start from.
 */
using System;
using System.Collections.Generic;
using lormevex;
using UnityEngine;
using Xunit;

public class BuyingTests
{
	/// <summary>Sends one request after the sign-in chain and waits until it completes without error.</summary>
	static void Send(Chain chain, string cmd, Action send)
	{
		// Both lists are cleared first, so the asserts below see only this request's outcome and
		// not earlier sign-in traffic.
		chain.completed.Clear();
		chain.errors.Clear();
		send();
		chain.Await(cmd);
		Assert.Empty(chain.errors);
		// Exactly one completed entry is required, so a request that also set off another command
		// fails here.
		Assert.Equal(new[] { cmd }, chain.completed.ToArray());
	}

	[Fact]
	public void GameCurrencyBuysTakeThePriceAndAddWhatWasBought()
	{
		// GOLD is set to 500, so the 100 gold price of the first buy leaves 400.
		using (Chain chain = new Chain(record => record["wallet"]["GOLD"] = 500))
		{
			LormevexServer game = chain.game;
			// Price strings are "CURRENCY:amount". "GOLD:100" takes 500 down to 400, and
			// productResult names what was granted, here card 4.
			Send(chain, "BUYCHARACTERPACK", () => game.sendBuyProduct("CHARPACK_GOLD", PRODUCT_TYPE.CHAR, "GOLD:100"));
			Assert.Equal(400, GAME_DATA.gold);
			Assert.Equal("CHAR:4", GAME_DATA.productResult);
			Assert.Equal("C4", GAME_DATA.localUser.characterData["4"].type);

			// MONEY starts from the default record: 5000 less the 3000 price leaves 2000.
			Send(chain, "UNLOCK_RIDE", () => game.sendBuyProduct("RIDE2", PRODUCT_TYPE.RIDE, "MONEY:3000", "1"));
			Assert.Equal(2000, GAME_DATA.money);
			Assert.Equal("1", GAME_DATA.localUser.rideData["RIDE2"].level);

			// The select-product list has to be initialised before an entry, here "2", can be
			// bought from it.
			Send(chain, "INITSELECTPRODUCT", () => game.sendInitSelectProduct());
			// "GOLD:3" takes gold from 400 to 397.
			Send(chain, "BUYSELECTPRODUCT", () => game.sendBuySelectProduct(PRODUCT_TYPE.SPECIAL, "2", "GOLD:3", null));
			Assert.Equal(397, GAME_DATA.gold);
			Assert.Equal(10, GAME_DATA.life);

			// The slot expansion takes 10 gold (397 to 387) and raises curCharSlot to 25.
			Send(chain, "EXPANSIONSLOT", () => game.sendExpansionSlot("CHAR", "10", "0"));
			Assert.Equal(387, GAME_DATA.gold);
			Assert.Equal(25, GAME_DATA.curCharSlot);
		}
	}

	[Fact]
	public void AnUnpaidPurchaseAnswersFalseOnceAndGrantsNothing()
	{
		using (Chain chain = new Chain())
		{
			List<bool> answers = new List<bool>();
			// Every answer is collected so the test can prove that exactly one arrives.
			LormevexServer.LinePurchaseCallback answer = paid => answers.Add(paid);
			chain.game.linePurchaseCallback += answer;
			Scene.AwaitPurchaseWindow();
			chain.completed.Clear();
			chain.game.buyItemByID("GOLD_10");
			// Two buy calls for the same item are made, yet the assert below allows only one false
			// answer.
			chain.game.buyItem("GOLD_10");
			Scene.RunUntil(() => answers.Count > 0);
			// The host runs another half second after the first answer, so a late second answer or
			// request would be caught.
			Host.RunUntil(() => false, 0.5f);
			// The handler is removed so it can't collect answers in later tests.
			chain.game.linePurchaseCallback -= answer;

			Assert.Equal(new[] { false }, answers.ToArray());
			Assert.Empty(chain.errors);
			Assert.Empty(chain.completed);
			// 50 is the default record's gold, left untouched by the unpaid purchase.
			Assert.Equal(50, GAME_DATA.gold);
		}
	}

	[Fact]
	public void CharacterCardRequestsChangeTheCards()
	{
		using (Chain chain = new Chain())
		{
			LormevexServer game = chain.game;
			// Card 3 is consumed into card 1, and the enchant costs 100 money (5000 to 4900).
			Send(chain, "ENCHANTCHARACTER", () => game.sendEnchantCharacter("1", "3", "", ""));
			Assert.Equal(4900, GAME_DATA.money);
			Assert.Equal(1, GAME_DATA.lastEnchantAfterPoint);
			Assert.False(GAME_DATA.localUser.characterData.ContainsKey("3"));

			Send(chain, "EQUIPSKIN", () => game.sendEquipSkin("1", "2"));
			Assert.Equal("2", GAME_DATA.localUser.characterData["1"].skin["IDX"]);
			// Extracting hands back the equipped skin's index "2" and empties the card's skin
			// dictionary.
			Send(chain, "EXTRACTSKIN", () => game.sendExtractSkin("1"));
			Assert.Equal("2", GAME_DATA.skinCardAfterExtract);
			Assert.Empty(GAME_DATA.localUser.characterData["1"].skin);

			// Selling card 2 refunds 100 money, back to 5000, and leaves only card 1.
			Send(chain, "SELLCHARACTER", () => game.sendSellCharacter("2", "", ""));
			Assert.Equal(5000, GAME_DATA.money);
			Assert.Equal(new[] { "1" }, GAME_DATA.localUser.characterData.Keys);
		}
	}

	[Fact]
	public void RideAndArtifactRequestsRaiseThemAndTakeThePrice()
	{
		using (Chain chain = new Chain())
		{
			LormevexServer game = chain.game;
			// The ride goes from level 1 to 2 for 100 money (5000 to 4900).
			Send(chain, "BUYLEVELUP", () => game.sendRideLevelUp("RIDE1"));
			Assert.Equal(4900, GAME_DATA.money);
			Assert.Equal("2", GAME_DATA.localUser.rideData["RIDE1"].level);

			// Paid with "SP:1", the skill up raises ability slot 0 of RIDE1 from 0 to 1.
			Send(chain, "VEHICLESKILL", () => game.requestSkillUp("RIDE1", 0, "SP:1"));
			Assert.Equal("2", GAME_DATA.localUser.vehicleSpData["RIDE1"]);
			Assert.Equal(1, GAME_DATA.localUser.rideData["RIDE1"].ability[0]);

			// The artifact level up also costs 100 money, 4900 to 4800, and records which artifact
			// was raised.
			Send(chain, "ARTIFACTLEVELUP", () => game.sendArtifactLevelUp("RUNE_1"));
			Assert.Equal(4800, GAME_DATA.money);
			Assert.Equal(2, GAME_DATA.localUser.artifactData["RUNE_1"].level);
			Assert.Equal("RUNE_1", GAME_DATA.enchantedArtifactCode);
		}
	}

	[Fact]
	public void PetRequestsChangeThePets()
	{
		using (Chain chain = Ui.SignIn(null))
		{
			LormevexServer game = chain.game;
			Send(chain, "PETLEVELUP", () => game.sendPetLevelUp("1", "2"));
			Assert.Equal(2, GAME_DATA.localUser.petData["1"].lv);
			Assert.False(GAME_DATA.localUser.petData.ContainsKey("2"));

			Send(chain, "PETABILITYLEVELUP", () => game.sendPetAbilityLevelUp("1", 1));
			// The ability level up takes 2 gold from the default 50, leaving 48.
			Assert.Equal(48, GAME_DATA.gold);
			Assert.Equal("2", GAME_DATA.localUser.petData["1"].ability["1"]);

			// The list is emptied first, so a filled list afterwards proves the refresh reply
			// refilled it.
			GAME_DATA.monthlyPetDataList.Clear();
			Send(chain, "REFRESHMONTHLYPET", () => game.sendRefreshMonthlyPet());
			Assert.Equal("P4", GAME_DATA.monthlyPetDataList[0].pet);
		}
	}

	[Fact]
	public void AMysteryBoxOpensForItsPriceAndResets()
	{
		using (Chain chain = new Chain())
		{
			LormevexServer game = chain.game;
			Send(chain, "INITMYSTERYBOX", () => game.sendInitMysteryBox());
			// 5000 money less 1400 leaves 3600.
			Send(chain, "OPENMYSTERYBOX", () => game.sendOpenMysteryBox("MONEY:1400"));
			Assert.Equal(3600, GAME_DATA.money);
			Assert.Equal("MONEY:1400", GAME_DATA.boughtMysteryBoxPrice);
			Assert.Equal("B", GAME_DATA.boughtMysteryBoxPackDic["CHAR:2"]);
			// Pack 2 drops to 0 left after this open, and the reset below restores it to 2.
			Assert.Equal(0, GAME_DATA.mysteryBoxPackDic[2].leftcount);

			Send(chain, "RESETMYSTERYBOX", () => game.sendResetMysteryBox());
			Assert.Equal(2, GAME_DATA.mysteryBoxPackDic[2].leftcount);

			// A one-item open lists only what it won.
			Send(chain, "OPENMYSTERYBOX", () => game.sendOpenMysteryBox("MONEY:500"));
			// The earlier open's winnings are gone, so boughtMysteryBoxPackDic holds only this
			// open's entry.
			Assert.Single(GAME_DATA.boughtMysteryBoxPackDic);
		}
	}

	[Fact]
	public void APurchaseWithTooLittleCurrencyReachesTheErrorPathAndChangesNothing()
	{
		// 100 MONEY is below the 3000 price of RIDE2.
		using (Chain chain = new Chain(record => record["wallet"]["MONEY"] = 100))
		{
			chain.completed.Clear();
			chain.game.sendBuyProduct("RIDE2", PRODUCT_TYPE.RIDE, "MONEY:3000", "1");
			// Await returns on the error reply as well; completed stays empty because the command
			// failed.
			chain.Await("UNLOCK_RIDE");

			// Error entries take the form "command|code|message".
			Assert.Equal(new[] { "UNLOCK_RIDE|723|You don't have enough Coin." }, chain.errors.ToArray());
			Assert.Empty(chain.completed);
			Assert.Equal(100, GAME_DATA.money);
			Assert.False(GAME_DATA.localUser.rideData.ContainsKey("RIDE2"));
		}
	}
}

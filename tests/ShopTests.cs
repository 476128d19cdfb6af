/*
 * Drives the shop screens after sign-in with a record changed per test, then checks labels,
 * popups, requests the local server received and GAME_DATA. ShopRecord adds character, pet and
 * relic box prices and pack contents. A price is a '|'-separated list of KEY;value entries, and
 * later tests add TEXT, ICON and LV entries. The ui and popup properties fetch the singletons
 * again on every access. Purchases go through confirm popups, and the tests await the named
 * command before reading the updated counters.
 */
using System.Linq;
using lormevex;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
	// The player's record with the shop's products under the ids the game's screens know.
	static void ShopRecord(JObject r)
	{
		// N1 costs 1000 money and H1 100 gold; with the starting 50 gold, only N1 is affordable.
		r["prices"]["CHAR"] = JObject.Parse("{ 'N1': 'PRICE;MONEY:1000', 'H1': 'PRICE;GOLD:100' }");
		r["characterPacks"] = JObject.Parse("{ 'N1': [ { 'type': 'C3', 'level': '1', 'grade': 'C', 'point': 0, 'opt': '', 'skin': {} } ], 'H1': [] }");
		r["prices"]["PET"] = JObject.Parse("{ 'HCPET10M': 'PRICE;GOLD:20' }");
		r["prices"]["RELIC_BOX"] = JObject.Parse("{ 'AN1': 'PRICE;GOLD:15' }");
		r["artifactPacks"] = JObject.Parse("{ 'AN1': [ 'ACC_2' ] }");
	}

	// The event package on sale: code BIRTHDAY at 5 rubies, 25 h 0 min 30 s left.
	const string BirthdayPackage = "{ 'CODE': 'BIRTHDAY', 'GOLD': '5', 'REMAINTIME': '90030', 'IMG_URL': 'http://127.0.0.1:1/package.png' }";

	static UIManager ui { get { return UIManager.GetInstance(); } }
	static UISystemPopup popup { get { return UISystemPopup.GetInstance(); } }

	// ---- UIShopPanel ---------------------------------------------------------------------------

	[Fact]
	public void OpeningTheShopShowsThePlayersCountersAndTheItemList()
	{
		using (Chain chain = Ui.SignIn(ShopRecord))
		{
			UIShopPanel shop = Ui.OpenShop();

			// The counters show the starting money 5000 with a thousands separator, gold 50 and
			// shoes 5.
			Assert.Equal("5,000", shop.lblMyMoney.text);
			Assert.Equal("50", shop.lblMyGold.text);
			Assert.Equal("5", shop.lblMyShoes.text);
			Assert.Equal("100", shop.shopItemPanels[0].lblPrice.text);
			Assert.Equal("2", shop.shopItemPanels[0].lblQuentity.text);
		}
	}

	[Fact]
	public void OpeningTheShopOnASubScreenOpensItsPopup()
	{
		using (Chain chain = Ui.SignIn(ShopRecord))
		{
			Ui.OpenShop("PET");
			Assert.True(ui.popupChangePet.gameObject.activeSelf);
			Ui.OpenShop("CHAR");
			Assert.True(ui.popupChangeChartacter.gameObject.activeSelf);
			Ui.OpenShop("SHOPARTIFACT");
			Assert.True(ui.popupShopItem.gameObject.activeSelf);
			Assert.Equal("font_NomalTreasureBox", ui.popupShopItem.leftShopItemPanels[0].spItemName.spriteName);
		}
	}

	[Fact]
	public void BuyingRubiesListsTheRubyProductsAndLinesUnpaidAnswerGrantsNone()
	{
		using (Chain chain = Ui.SignIn(ShopRecord))
		{
			Ui.Click(Ui.OpenShop().btnBuy);
			UISystemPopupShopBtn first = popup.shopBtns[0];
			Assert.Equal("10", first.lblNum.text);
			Assert.Equal("120", first.lblPrice.text);
			Assert.False(popup.shopBtns[2].gameObject.activeSelf);

			// PurchaseAnswer reports whether the payment went through. An unpaid answer must leave
			// gold at 50 and send no REFRESHGOLD.
			Assert.False(chain.PurchaseAnswer(() => Ui.Click(first.btn)));
			Host.RunUntil(() => false, 0.5f);
			Assert.Equal(50, GAME_DATA.gold);
			Assert.Empty(chain.server.Requests("REFRESHGOLD"));
		}
	}

	[Fact]
	public void ARubyProductThatLinePaysAsksTheServerForTheNewBalance()
	{
		using (Chain chain = Ui.SignIn(ShopRecord))
		{
			Ui.Click(Ui.OpenShop().btnBuy);
			// HSPPayment.paid is static, so try/finally sets it back even if the assert fails and
			// keeps later tests unpaid.
			HSPPayment.paid = true;
			try
			{
				Assert.True(chain.PurchaseAnswer(() => Ui.Click(popup.shopBtns[1].btn)));
			}
			finally
			{
				HSPPayment.paid = false;
			}
			chain.Await("REFRESHGOLD");

			Assert.Empty(chain.errors);
			// The second ruby button's product must be reported to the server as GOLD_55.
			Assert.Contains("\"product_code\":\"GOLD_55\"", chain.server.Requests("REFRESHGOLD").Single());
		}
	}

	[Fact]
	public void GoingBackToTheMainMenuLeavesTheShop()
	{
		using (Chain chain = Ui.SignIn(ShopRecord))
		{
			Ui.Click(Ui.OpenShop().btnGoMain);

			Assert.False(ui.shopPanel.gameObject.activeSelf);
			Assert.True(ui.mainMenu.activeSelf);
		}
	}

	[Fact]
	public void AnEvolutionPriceWithANoticeShowsItBeforeTheEvolutionPopup()
	{
		// The TEXT entry in the price must be shown in a popup first, and only its Ok opens the
		// evolution popup for RIDE1.
		using (Chain chain = Ui.SignIn(r => r["prices"]["RIDE_EV"]["RIDE1"] = "PRICE;GOLD:20|TEXT;Evolution is half price today."))
		{
			Ui.OpenShop("EVOLUTION");
			Assert.Equal("Evolution is half price today.", popup.lblContent.text);
			Ui.Ok();

			Assert.True(ui.popupChangeVehicle.popupEvolution.gameObject.activeSelf);
			Assert.Equal("RIDE1", ui.popupChangeVehicle.popupEvolution.charPreviewNow.vehicle);
		}
	}

	[Fact]
	public void TheEventPackageCountsDownWithItsDaysFromItsArrivalAndIsBought()
	{
		// REMAINTIME 90030 s is 1 d 1 h 0 min 30 s, and the shop label and the popup's countdown
		// must both show that day and hour.
		GAME_DATA.eventPackageLeftDate = System.DateTime.Now.AddHours(-2);
		using (Chain chain = Ui.SignIn(r => r["events"]["EVT_EVENT_PACKAGE"] = JObject.Parse(BirthdayPackage)))
		{
			UIShopPanel shop = Ui.OpenShop();
			Assert.Equal("1d 1h left", shop.lblEventPackageLeftTime.text);

			Ui.Click(shop.btnOpenEventPackage);
			Assert.StartsWith("1d 01:00:", ui.popupEventPackage.lblTimeLeft.text);

			Ui.Click(ui.popupEventPackage.btnPurchase);
			chain.Await("EVENTPACKAGE");
			Assert.Empty(chain.errors);
			// Buying at 5 must take gold from 50 to 45, and the reply must leave money at 15000.
			Assert.Equal(45, GAME_DATA.gold);
			Assert.Equal(15000, GAME_DATA.money);
		}
	}

	[Fact]
	public void TheEventPackageIsRefusedWithTooLittleRubiesAndNothingChanges()
	{
		using (Chain chain = Ui.SignIn(r =>
		{
			// With 3 gold against a price of 5, the server must refuse with 732 and leave gold 3
			// and money 5000 unchanged.
			r["wallet"]["GOLD"] = 3;
			r["events"]["EVT_EVENT_PACKAGE"] = JObject.Parse(BirthdayPackage);
		}))
		{
			Ui.Click(Ui.OpenShop().btnOpenEventPackage);
			Ui.Click(ui.popupEventPackage.btnPurchase);
			chain.Await("EVENTPACKAGE");

			Assert.Equal(new[] { "EVENTPACKAGE|732|You don't have enough Gold." }, chain.errors.ToArray());
			Assert.Equal(3, GAME_DATA.gold);
			Assert.Equal(5000, GAME_DATA.money);
		}
	}

	// ---- LeftShopItemPanel, UIPopupShopItem ----------------------------------------------------

	[Fact]
	public void BuyingACharacterPackAfterConfirmingSendsItAndTheCountersShowTheNewAmounts()
	{
		using (Chain chain = Ui.SignIn(ShopRecord))
		{
			UIShopPanel shop = Ui.OpenShop();
			Ui.Click(shop.btnOpenCharCard);
			Ui.Click(ui.popupShopItem.leftShopItemPanels[0].btnBuyItem);
			// The N1 confirmation text must show before anything is sent. After its Ok, money must
			// show 5000 - 1000 = 4,000, and a C3 card must be added.
			Assert.Equal(TextDatas.POPUP_CHARPACK_NOTIFY_N1, popup.lblContent.text);
			Ui.Ok();
			chain.Await("BUYCHARACTERPACK");

			Assert.Empty(chain.errors);
			Assert.Equal("4,000", shop.lblMyMoney.text);
			Assert.Contains(GAME_DATA.localUser.characterData.Values, card => card.type == "C3");
		}
	}

	[Fact]
	public void APackThePlayerCannotAffordEndsInAPopupWithTheRefusalsText()
	{
		using (Chain chain = Ui.SignIn(ShopRecord))
		{
			UIShopPanel shop = Ui.OpenShop();
			Ui.Click(shop.btnOpenCharCard);
			// Panel 1 is H1 at 100 gold, more than the 50 held, so the refusal's text must appear
			// in the popup and the gold label must stay 50.
			Ui.Click(ui.popupShopItem.leftShopItemPanels[1].btnBuyItem);
			Ui.Ok();
			Scene.RunUntil(() => chain.errors.Count > 0);

			Assert.True(popup.gameObject.activeSelf);
			Assert.Equal("You don't have enough Gold.", popup.lblContent.text);
			Assert.Equal("50", shop.lblMyGold.text);
		}
	}

	[Fact]
	public void OpeningAnArtifactBoxAfterConfirmingAddsTheRelic()
	{
		using (Chain chain = Ui.SignIn(ShopRecord))
		{
			UIShopPanel shop = Ui.OpenShop();
			Ui.Click(shop.btnOpenArtifact);
			Ui.Click(ui.popupShopItem.leftShopItemPanels[0].btnBuyItem);
			Ui.Ok();
			chain.Await("BUYARTIFACTPACK");

			// The relic box costs 15 gold, so 50 - 15 = 35, and ACC_2 must be added.
			Assert.Equal("35", shop.lblMyGold.text);
			Assert.True(GAME_DATA.localUser.artifactData.ContainsKey("ACC_2"));
		}
	}

	[Fact]
	public void TheCardShopCountsWhatTheRubiesBuyAndMovesToTheCharacters()
	{
		// With H1 priced at 10 gold and 50 gold held, the possible count is 50 / 10 = 5. Only two
		// packs exist, so the third panel stays hidden.
		using (Chain chain = Ui.SignIn(r => { ShopRecord(r); r["prices"]["CHAR"]["H1"] = "PRICE;GOLD:10"; }))
		{
			Ui.Click(Ui.OpenShop().btnOpenCharCard);
			LeftShopItemPanel[] panels = ui.popupShopItem.leftShopItemPanels;
			Assert.Equal("5", panels[1].lblPossibleCount.text);
			Assert.False(panels[2].gameObject.activeSelf);

			Ui.Click(ui.popupShopItem.btnMoving);
			Assert.False(ui.popupShopItem.gameObject.activeSelf);
			Assert.True(ui.popupChangeChartacter.gameObject.activeSelf);
		}
	}

	[Fact]
	public void ThePetShopPopupListsThePetsAndMovesToThePets()
	{
		using (Chain chain = Ui.SignIn(ShopRecord))
		{
			// The small pet shop is built here with two panels. The record has one pet product, so
			// the second panel must stay hidden.
			UIPopupShopItemSmall small = Ui.Child<UIPopupShopItemSmall>(ui.menuCamera.gameObject, "smallPetShop");
			small.leftShopItemPanels = Ui.Children<LeftShopItemPanel>(small.gameObject, "pet", 2);
			small.Open();
			Host.Frame();
			Assert.Equal("font_SummonaPremier2", small.leftShopItemPanels[0].spItemName.spriteName);
			Assert.False(small.leftShopItemPanels[1].gameObject.activeSelf);

			Ui.Click(small.btnMoving);
			Assert.True(ui.popupChangePet.gameObject.activeSelf);
		}
	}

	[Fact]
	public void TheLeftShopListsTheCharacterPacks()
	{
		using (Chain chain = Ui.SignIn(ShopRecord))
		{
			UILeftShop left = Ui.Child<UILeftShop>(ui.shopPanel.gameObject, "leftShop");
			left.leftShopItemPanels = Ui.Children<LeftShopItemPanel>(left.gameObject, "pack", 3);
			// N1's money price must read 1,000, H1's gold price must show the ruby icon, and the
			// third panel must stay hidden.
			left.RefreshLeftShop(0);

			Assert.Equal("1,000", left.leftShopItemPanels[0].lblPrice.text);
			Assert.Equal("icon_shop_ruby", left.leftShopItemPanels[1].spPriceIcon.spriteName);
			Assert.False(left.leftShopItemPanels[2].gameObject.activeSelf);
		}
	}

	// ---- UIShopCharInfo ------------------------------------------------------------------------

	[Fact]
	public void MyCharacterShowsTheRideLevelItsPriceAndItsBonuses()
	{
		using (Chain chain = Ui.SignIn(ShopRecord))
		{
			Ui.OpenShop();
			UIShopCharInfo info = ui.shopCharInfo;

			Assert.Contains("Lv.1 [FFEF33]Ride 1", info.lblNowLevel.text);
			// The next ride level must cost 100; levelling up must then show Lv.3 next and money
			// 5000 - 100 = 4,900.
			Assert.Equal("100", info.lblVehicleCostNextLevel.text);
			Assert.Equal("Next Lv.2", info.lblVehicleNextLevel.text);
			Assert.Equal("Magnet 5s", info.lblMagnet.text);
			Assert.Equal("RIDE1", info.charPreview.vehicle);
		}
	}

	[Fact]
	public void LevellingUpTheRidePaysItsPriceAndShowsTheNextLevel()
	{
		using (Chain chain = Ui.SignIn(ShopRecord))
		{
			UIShopPanel shop = Ui.OpenShop();
			Ui.Click(ui.shopCharInfo.btnVehicleLevelUp);
			chain.Await("BUYLEVELUP");

			Assert.Equal("Next Lv.3", ui.shopCharInfo.lblVehicleNextLevel.text);
			Assert.Equal("4,900", shop.lblMyMoney.text);
		}
	}

	[Fact]
	public void TheEvolutionAndRideShopButtonsOpenTheirPopups()
	{
		using (Chain chain = Ui.SignIn(r => r["rides"]["RIDE1"]["level"] = "25"))
		{
			Ui.OpenShop();
			Ui.Click(ui.shopCharInfo.btnEvolution);
			Assert.True(ui.popupEvolution.gameObject.activeSelf);
			Assert.Equal("RIDE1", ui.popupEvolution.charPreviewNow.vehicle);

			Object.Destroy(ui.popupChangeVehicle.gameObject);	// the ride popup is made on first use
			ui.popupChangeVehicle = null;
			// Confirming VEHICLECHECK must leave PlayerInfo's vehicle empty, and the buy button
			// must then build the ride popup again and show it.
			Ui.OpenShop("VEHICLECHECK");
			Ui.Ok();
			Assert.Equal(string.Empty, PlayerInfo.GetInstance().vehicle);
			Ui.Click(ui.shopCharInfo.btnBuyVehicle);
			Assert.True(ui.popupChangeVehicle.gameObject.activeSelf);
		}
	}

	[Fact]
	public void SaleBadgesShowTheStrongestIconOfEachProductGroup()
	{
		// N1 carries ICON;SALE and RIDE2 carries ICON;HOT with LV;1. The character and ride icons
		// must show sale and hot, the pet icon must stay hidden, and only the character sale badge
		// may be shown.
		using (Chain chain = Ui.SignIn(r => { ShopRecord(r); r["prices"]["CHAR"]["N1"] = "PRICE;MONEY:1000|ICON;SALE"; r["prices"]["RIDE"]["RIDE2"] = "PRICE;MONEY:3000|LV;1|ICON;HOT"; }))
		{
			UIShopPanel shop = Ui.OpenShop();
			UIShopCharInfo info = ui.shopCharInfo;

			Assert.Equal("font_sale", info.spChaSellTypeIcon.spriteName);
			Assert.Equal("font_hot", info.spRideSellTypeIcon.spriteName);
			Assert.False(info.spPetSellTypeIcon.gameObject.activeSelf);
			Assert.True(shop.goSaleCharacter.activeSelf);
			Assert.False(shop.goSaleVehicle.activeSelf);
		}
	}

	[Fact]
	public void TheDashPreviewBobsTheRunnerAndItsRideAndEndsAfterThreeSeconds()
	{
		using (Chain chain = Ui.SignIn(ShopRecord))
		{
			Ui.OpenShop();
			UIShopCharInfo info = ui.shopCharInfo;
			float rest = info.displayPlayer.y;
			// Two frames into the dash preview, the particle must be playing and the player moved
			// off its rest y, with the vehicle at the same y. After 100 more frames, both must be
			// back at rest.
			info.SetPrevItemEffect("ITM1");
			Host.Frame();
			Host.Frame();

			Assert.True(info.particleDash.particle.isPlaying);
			Assert.NotEqual(rest, info.displayPlayer.y);
			Assert.Equal(info.displayPlayer.y, info.displayVehicle.y);

			for (int i = 0; i < 100; i++) Host.Frame();
			Assert.False(info.particleDash.particle.isPlaying);
			Assert.Equal(rest, info.displayPlayer.y);
		}
	}
}

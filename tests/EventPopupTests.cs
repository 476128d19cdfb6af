/*
 * Tests the event, sale, image notice, review and sign-in popups by driving them as a player
 * would: sign in with a record changed by a lambda, open a popup, click its buttons through Ui,
 * and assert on its widgets and on GAME_DATA. ui and popup are fetched again on every use, so each
 * test sees the current scene's manager and system popup. Create builds a popup from its prefab
 * and runs one frame, SaleMarket fills a promotion and opens it, and Price builds the options a
 * priced sale reads. Real-money purchases are checked through chain.PurchaseAnswer, and the tests
 * require its answer to be false.
 */
using System.Collections.Generic;
using System.Text;
using lormevex;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

public class EventPopupTests
{
	static UIManager ui { get { return Ui.Scene(); } }
	static UISystemPopup popup { get { return UISystemPopup.GetInstance(); } }

	/// <summary>Makes the popup from its prefab as the game's call sites do, and runs a frame (its Start).</summary>
	static T Create<T>(string prefab) where T : Component
	{
		T made = ui.AttatchPopupToMenuCamera(prefab, Vector3.zero).GetComponent<T>();
		// One frame runs Start before callers set data and call Open.
		Host.Frame();
		return made;
	}

	static UIPopupSaleMarket SaleMarket(string icon, string productId, Dictionary<string, string> options, bool startInactive = false)
	{
		UIPopupSaleMarket sale = Create<UIPopupSaleMarket>("popup_saleMarket");
		// With startInactive the popup is hidden before Open, which must then show it.
		if (startInactive)
		{
			// A copy of an inactive popup: its Awake runs when Open shows it.
			sale.gameObject.SetActive(false);
			sale = (UIPopupSaleMarket)Object.Instantiate(sale);
		}
		// Open draws the icon, product and options from this data, so it is set first.
		sale.promotionPopupData = new P_PromotionPopup { icon = icon, productId = productId, title = "Sale", options = options };
		sale.Open();
		return sale;
	}

	static Dictionary<string, string> Price(string type, string value)
	{
		// These are the option keys a priced sale reads; type is a currency name such as GOLD or
		// MONEY.
		return new Dictionary<string, string> { { "PRICETYPE", type }, { "PRICEVALUE", value } };
	}

	[Fact]
	public void TheEventPopupOpensOnTheDefaultEventSwitchesTabAndGoesToTheEventsTarget()
	{
		GAME_DATA.c_EventDatas.Clear();	// the events of earlier tests' sign-ins
		// Four events are given, so tabs 0 to 3 fill and tab 4 stays hidden. BTN values take the
		// form "action:target".
		using (Chain chain = Ui.SignIn(r => r["events"] = JObject.Parse(
			"{ 'EVT_ATTENDANCE': { 'IMG': '', 'LEFT_SEC': '86400' }, 'EVT_SPECIAL': { 'IMG': '', 'BTN': '0:CHAR' }, " +
			"'EVT_RUN_1': { 'IMG': '' }, 'EVT_SALE': { 'IMG': '', 'BTN': '1:GOLD_10' } }")))
		{
			Ui.Scene();
			// The "eventinfo" action opens the event popup on its first tab, the attendance event
			// with LEFT_SEC.
			Main.GetInstance().SetActionPopup("eventinfo", null, null, null);
			UIPopupEventInfo events = ui.popupEventInfo;
			Assert.True(events.cbxCate[0].isChecked);
			Assert.Equal("86400", events.uiEventEttendance.eventData["LEFT_SEC"]);
			Assert.True(events.uiEventEttendance.gameObject.activeSelf);
			Assert.False(events.cbxCate[4].gameObject.activeSelf);

			// The run event's code opens the run panel; an image event's action 1 buys through LINE.
			Ui.Click(events.cbxCate[2]);
			Assert.Equal("btn_event_run", events.spCheckButtonText[2].spriteName);
			Assert.True(events.uiEventRun.gameObject.activeSelf);
			Ui.Click(events.cbxCate[3]);
			Assert.True(events.btnCornerBuy.gameObject.activeSelf);
			// Action 1 of EVT_SALE asks the store for GOLD_10, and the store answers unpaid.
			Assert.False(chain.PurchaseAnswer(() => Ui.Click(events.btnCornerBuy)));

			Ui.Click(events.cbxCate[1]);
			Assert.False(events.uiEventEttendance.gameObject.activeSelf);
			Assert.True(events.uiEventImageURL.gameObject.activeSelf);

			// The special event's "0:CHAR" opens both the shop and the character change popup.
			Ui.Click(events.btnCornerMove);
			Assert.True(ui.shopPanel.gameObject.activeSelf);
			Assert.True(ui.popupChangeChartacter.gameObject.activeSelf);
		}
	}

	[Fact]
	public void BuyingGoldFromTheSaleMarketSendsItAndTheCountersChangeAfterTheReply()
	{
		using (Chain chain = Ui.SignIn(null))
		{
			// A GOLD icon with product "0" takes the coin purchase path (BUYCOIN), and DUETIME is
			// shown as given.
			UIPopupSaleMarket sale = SaleMarket("GOLD", "0", new Dictionary<string, string> { { "DUETIME", "2 days left" } }, true);
			Assert.Equal("gold", sale.pnlIcon.spriteName);
			Assert.Equal("2 days left", sale.lblDueTime.text);

			Ui.Click(sale.btnBuy);
			chain.Await("BUYCOIN");
			Assert.Empty(chain.errors);
			// The default 5000 money and 50 gold become 15000 and 40 after the reply.
			Assert.Equal(15000, (int)PlayerInfo.GetInstance().money);
			Assert.Equal(40, (int)PlayerInfo.GetInstance().gold);
			// The sale popup closes once the reply arrives.
			Assert.False(sale.gameObject.activeSelf);
		}
	}

	[Fact]
	public void BuyingRubiesFromTheSaleMarketReachesLinesUnpaidAnswerAndGrantsNothing()
	{
		using (Chain chain = Ui.SignIn(null))
		{
			// A RUBY icon sends productId to the store as a real-money purchase.
			UIPopupSaleMarket sale = SaleMarket("RUBY", "GOLD_10", new Dictionary<string, string>());
			Assert.False(chain.PurchaseAnswer(() => Ui.Click(sale.btnBuy)));
			Assert.Equal(50, GAME_DATA.gold);
		}
	}

	[Fact]
	public void ARideOnSaleIsBoughtWhenAffordableElseThePopupRoutesToTheRubyShop()
	{
		using (Chain chain = Ui.SignIn(null))
		{
			// The 60 gold price is above the default 50, so the click shows the buy-gold prompt
			// instead of sending a request.
			UIPopupSaleMarket sale = SaleMarket("RIDE3_1", "RIDE3", Price("GOLD", "60"));
			Assert.Equal("RIDE3", sale.vehicleSlot.vehicleCode);
			Ui.Click(sale.btnBuy);
			Assert.Equal(TextDatas.POPUP_BUY_GOLD_TITLE, popup.lblTitle.text);
			Ui.Ok();
			Assert.True(popup.goShop.activeSelf);
			Assert.Equal("120", popup.shopBtns[0].lblPrice.text);

			// 3000 MONEY is affordable from 5000, so UNLOCK_RIDE is sent and leaves 2000.
			Ui.Click(SaleMarket("RIDE2", "RIDE2", Price("MONEY", "3000")).btnBuy);
			chain.Await("UNLOCK_RIDE");
			Assert.Empty(chain.errors);
			Assert.Equal(2000, GAME_DATA.money);
			Assert.True(GAME_DATA.localUser.rideData.ContainsKey("RIDE2"));
		}
	}

	[Fact]
	public void TheImageNoticeShowsTheBannersChoicesAndCloses()
	{
		// OPTIONS lists entries split by '|'. Each entry is "key^fields", with fields as
		// "NAME:value" joined by ';'. Per the asserts, the second entry, PURCHASED:0, is the one
		// whose button is disabled and covered.
		using (Chain chain = Ui.SignIn(r => r["banners"]["EVT_CHOICEPACKAGE_PROMOTION"] = JObject.Parse(
			"{ 'IMG': 'http://127.0.0.1:1/p.png', 'OPTIONS': 'S^IAP_CODE:GOLD_10;PRICE:1.99;PURCHASED:1|L^IAP_CODE:GOLD_55;PRICE:9.99;PURCHASED:0' }")))
		{
			UIPopupImageNotice notice = Create<UIPopupImageNotice>("popup_imageNotice");
			// OpenByBanner takes the parsed banner entry found in bannerInfoList.
			notice.OpenByBanner(GAME_DATA.bannerInfoList.Find(b => b.key == "EVT_CHOICEPACKAGE_PROMOTION"));
			Assert.Equal("http://127.0.0.1:1/p.png", notice.photo.url);
			Assert.Equal("9.99", notice.lblPrice[1].text);
			Assert.True(notice.btns[0].isEnabled);
			Assert.False(notice.btns[1].isEnabled);
			Assert.True(notice.goCovers[1].activeSelf);

			UISystemPopup.OpenPopup(string.Empty, string.Empty, "ok");	// the notice shows inside it
			// Closing the notice also closes the system popup that hosts it.
			Ui.Click(notice.btnClose);
			Assert.False(notice.gameObject.activeSelf);
			Assert.False(popup.gameObject.activeSelf);
		}
	}

	[Fact]
	public void ChoiceButtonsLeftFromALongerListAreHiddenAndTakeNoClick()
	{
		using (Chain chain = Ui.SignIn(null))
		{
			UIPopupImageNotice notice = Create<UIPopupImageNotice>("popup_imageNotice");
			Dictionary<string, string> options = new Dictionary<string, string>();
			// Three packages come first, so three choice buttons are shown.
			for (int i = 0; i < 3; i++) options["PACKAGE_" + i] = "IAP_CODE:GOLD_10;PRICE:1.99;PURCHASED:1";
			notice.Open(new PopupData { imgPopupData = new P_PopupData { image = "http://127.0.0.1:1/n.png", options = options } });
			// Reopening with two packages has to hide the third button left from the first open.
			options.Remove("PACKAGE_2");
			notice.Open(new PopupData { imgPopupData = new P_PopupData { image = "http://127.0.0.1:1/n.png", options = options } });

			Assert.True(notice.btns[1].gameObject.activeSelf);
			Assert.False(notice.btns[2].gameObject.activeSelf);
			// The hidden button takes no click, so the notice stays open.
			Ui.Click(notice.btns[2]);
			Assert.True(notice.gameObject.activeSelf);
		}
	}

	[Fact]
	public void WritingAReviewSendsTheReviewEventAndClosesTheSystemPopup()
	{
		using (Chain chain = Ui.SignIn(null))
		{
			UIPopupEventReview review = Create<UIPopupEventReview>("popup_eventReview");
			UISystemPopup.OpenPopup(string.Empty, string.Empty, "ok");	// the review shows inside it
			Ui.Click(review.btnOk);
			Assert.False(popup.gameObject.activeSelf);
			// The click sends an EVENT request, and the wait confirms it completes without error.
			chain.Await("EVENT");
			Assert.Empty(chain.errors);
		}
	}

	[Fact]
	public void WhatInitBringsIsShownInTurnAndTheActionPopupOpensTheEventPopup()
	{
		GAME_DATA.c_EventDatas.Clear();	// the events of earlier tests' sign-ins
		using (Chain chain = Ui.SignIn(r =>
		{
			// "CLASS:...|INFO:..." is split into the rank icon sprite and the info text.
			r["wrClassUpPopup"] = "CLASS:S1|INFO:Silver class reached";
			// The entry with an image goes to the image notice, and the text-only one goes to the
			// system popup.
			r["notifyPopups"] = JArray.Parse("[ { 'title': 'Sale', 'text': '', 'image': 'http://127.0.0.1:1/sale.png', 'options': {} }, { 'title': 'Hello', 'text': 'Welcome back.' } ]");
			// The action popup is shown last, and its action opens the event popup at eventId.
			r["actionPopup"] = JObject.Parse("{ 'contents': 'A new event is on.', 'action': 'eventinfo', 'eventId': 'EVT_ATTENDANCE' }");
			r["events"]["EVT_ATTENDANCE"] = JObject.Parse("{ 'IMG': '', 'LEFT_SEC': '86400' }");
		}))
		{
			UIChampRankUp rankUp = ui.popupChampRankUp;
			Assert.True(rankUp.gameObject.activeSelf);
			Assert.Equal("S1", rankUp.spRankIcon.spriteName);
			Assert.Equal("Silver class reached", rankUp.lblInfo.text);

			// Closing the rank-up clears wrClassUpPopup and brings up the next queued popup, the
			// image notice.
			Ui.Click(rankUp.btnCloseSubmit);
			Assert.Equal(string.Empty, GAME_DATA.wrClassUpPopup);
			Assert.True(ui.popupImageNotice.gameObject.activeSelf);
			Assert.Equal("http://127.0.0.1:1/sale.png", ui.popupImageNotice.photo.url);

			Ui.Click(ui.popupImageNotice.btnClose);
			Assert.Equal("Hello", popup.lblTitle.text);
			Assert.Equal("Welcome back.", popup.lblContent.text);
			// The first Ok moves on from the text notice to the action popup; the second runs its
			// action.
			Ui.Ok();
			Assert.Equal("A new event is on.", popup.lblContent.text);
			Ui.Ok();
			Assert.False(popup.gameObject.activeSelf);
			Assert.True(ui.popupEventInfo.uiEventEttendance.gameObject.activeSelf);
			// Every queued popup has been used up, so both queues end empty.
			Assert.Empty(GAME_DATA.notifyMsgList);
			Assert.Null(GAME_DATA.actionPopup);
		}
	}

	[Fact]
	public void ASignInThatBringsNothingToSeeShowsNothing()
	{
		using (Chain chain = Ui.SignIn(null))
		{
			Assert.False(popup.gameObject.activeSelf);
			// These popups may not exist yet, so null is treated as not shown.
			Assert.False(ui.popupChampRankUp != null && ui.popupChampRankUp.gameObject.activeSelf);
			Assert.False(ui.popupImageNotice != null && ui.popupImageNotice.gameObject.activeSelf);
		}
	}

	[Fact]
	public void TheCardSystemInfoShowsItsPictureAndGoesToTheCharactersAndTheCardShop()
	{
		// The fake server answers with the body "picture", and its url plus "card.png" becomes
		// CHAR_DESC_URL.
		using (FakeServer picture = new FakeServer("picture"))
		using (Chain chain = Ui.SignIn(r => r["initOptions"]["CHAR_DESC_URL"] = picture.url + "card.png"))
		{
			ui.popupChangeChartacter = null;	// not made yet, as at the scene's start
			UIPopupCardSystemInfo info = Create<UIPopupCardSystemInfo>("popup_cardSystemInfo");
			info.Open();
			// The picture downloads asynchronously, so the scene runs until its bytes arrive.
			Scene.RunUntil(() => info.photoDownloader.photo != null);
			Assert.Equal("picture", Encoding.UTF8.GetString(info.photoDownloader.photo));

			// The card change button opens the character change popup even though it was set to
			// null, and it closes the info.
			Ui.Click(info.btnCardChange);
			Assert.False(info.gameObject.activeSelf);
			Assert.True(ui.popupChangeChartacter.gameObject.activeSelf);

			// The info is opened again because the previous click closed it.
			info.Open();
			Ui.Click(info.btnCardPick);
			Assert.True(ui.shopPanel.gameObject.activeSelf);
		}
	}
}

/*
 * Drives the achievement popup, artifact list, player preview and slot-expansion popup the way a
 * player would, checking what each screen shows and what it sends. Each test signs in through
 * Ui.SignIn, whose lambda, when given, edits the sign-in reply before it is used, and works inside
 * the returned Chain. A click that talks to the server is followed by chain.Await with the request
 * name, and only then are the labels and GAME_DATA checked. The popups are built from bare
 * children the first time and stored on the UIManager, so later tests reopen the same objects.
 */
using System.Collections.Generic;
using lormevex;
using UnityEngine;
using Xunit;

public class AchievementTests
{
	/// <summary>
	/// Fetches the singleton on every use rather than caching it in a static field.
	/// </summary>
	static UIManager ui { get { return UIManager.GetInstance(); } }

	// ---- UIAchivementInfo, AchievementPanel ----------------------------------------------------

	static AchievementPanel Panel(UIAchivementInfo info, string name)
	{
		// The reward icon is attached by hand because the first test reads its sprite.
		AchievementPanel panel = Ui.Child<AchievementPanel>(info.gameObject, name);
		panel.rewardIcon = Ui.Child<RewardIcon>(panel.gameObject, "reward");
		return panel;
	}

	/// <summary>Opens the achievement popup, made as the scene would hold it the first time.</summary>
	static UIAchivementInfo OpenAchievements()
	{
		// Builds the hierarchy only when the manager has none yet; otherwise the popup made by an
		// earlier test is reopened.
		if (Ui.Scene().achievementInfo == null)
		{
			ui.popupAchievement = Ui.Child<UIPopupBase>(ui.menuCamera.gameObject, "achievement");
			UIAchivementInfo info = Ui.Child<UIAchivementInfo>(ui.popupAchievement.gameObject, "info");
			info.pnlAchivementGame = Panel(info, "game");
			info.pnlAchivementCollect = Panel(info, "collect");
			info.pnlAchivementBuy = Panel(info, "buy");
			ui.achievementInfo = info;
		}
		// The popup is opened before OpenPanel, so the info panel fills itself inside an already
		// active popup.
		ui.popupAchievement.Open();
		ui.achievementInfo.OpenPanel();
		return ui.achievementInfo;
	}

	[Fact]
	public void TheAchievementsShowWhatTheServerSentAndClaimingOneShowsTheReply()
	{
		using (Chain chain = Ui.SignIn(null))
		{
			UIAchivementInfo info = OpenAchievements();
			AchievementPanel game = info.pnlAchivementGame;
			// With the default reply, the game achievement is complete (10/10) and shows the claim
			// button, and the collect one is at 3/5 and shows the go button. The buy achievement
			// is already claimed, so only its complete marker is shown.
			Assert.Equal("Runner", game.lblName.text);
			Assert.Equal("10/10 runs", game.lblProgessCount.text);
			Assert.Equal("btn_result_claim", game.spBtnAction.spriteName);
			Assert.Equal("icon_reward_gold", game.rewardIcon.spIcon.spriteName);
			Assert.Equal("3/5", info.pnlAchivementCollect.lblProgessCount.text);
			Assert.Equal("btn_result_go", info.pnlAchivementCollect.spBtnAction.spriteName);
			Assert.False(info.pnlAchivementBuy.gameObject.activeSelf);
			Assert.True(info.pnlAchivementBuyComplete.activeSelf);

			Ui.Click(game.btnAction);
			chain.Await("ACHIEVEMENTREWARD");

			Assert.Empty(chain.errors);
			// Gold after the claim comes from the ACHIEVEMENTREWARD reply; claiming hides the game
			// panel, shows its complete marker and leaves the collect panel in place.
			Assert.Equal(55, GAME_DATA.gold);
			Assert.False(game.gameObject.activeSelf);
			Assert.True(info.pnlAchivementGameComplete.activeSelf);
			Assert.True(info.pnlAchivementCollect.gameObject.activeSelf);
		}
	}

	[Fact]
	public void GoingToWhereAnAchievementAdvancesOpensThatScreenAndClosesThePopup()
	{
		using (Chain chain = Ui.SignIn(null))
		{
			// The collect achievement advances in the shop, so its go button opens the shop and
			// the character change popup and closes the achievement popup.
			Ui.Click(OpenAchievements().pnlAchivementCollect.btnAction);

			Assert.False(ui.popupAchievement.gameObject.activeSelf);
			Assert.True(ui.shopPanel.gameObject.activeSelf);
			Assert.True(ui.popupChangeChartacter.gameObject.activeSelf);
		}
	}

	// ---- UIArtifactList ------------------------------------------------------------------------

	[Fact]
	public void TheArtifactListPagesThroughTheArtifactsAndSwitchesTab()
	{
		// Adds RUNE_2 at level 2 and RUNE_3 at level 1, making three runes for two panels.
		using (Chain chain = Ui.SignIn(r =>
		{
			r["artifacts"]["RUNE_2"] = Newtonsoft.Json.Linq.JObject.Parse("{ 'level': 2, 'opt': '' }");
			r["artifacts"]["RUNE_3"] = Newtonsoft.Json.Linq.JObject.Parse("{ 'level': 1, 'opt': '' }");
		}))
		{
			UIArtifactList list = Ui.Child<UIArtifactList>(ui.menuCamera.gameObject, "artifactList");
			// Two panels make a page of two, so three runes span two pages and the previous button
			// is hidden on the first page.
			list.artifactPanelList = new List<ArtifactPanel>(Ui.Children<ArtifactPanel>(list.gameObject, "artifact", 2));
			list.OpenArtifactList(0);
			Assert.Equal("RUNE_1", list.artifactPanelList[0].spIcon.spriteName);
			Assert.Equal("Lv.2", list.artifactPanelList[1].lblLevel.text);
			Assert.Equal("Runes 3/3, rune sockets 1", list.lblListDesc.text);
			Assert.False(list.btnPrevPage.gameObject.activeSelf);

			// The second page holds only RUNE_3, so the second panel is hidden and there is no
			// next page.
			Ui.Click(list.btnNextPage);
			Assert.Equal("RUNE_3", list.artifactPanelList[0].spIcon.spriteName);
			Assert.False(list.artifactPanelList[1].gameObject.activeSelf);
			Assert.False(list.btnNextPage.gameObject.activeSelf);

			Ui.Click(list.cbxTabAcc);
			Assert.True(list.cbxTabAcc.isChecked);
			Assert.Equal("Accessories 1/2, accessory sockets 1", list.lblListDesc.text);
			Assert.Equal("ACC_2", list.artifactPanelList[1].spIcon.spriteName);
			// Accessories show an empty level label, unlike runes.
			Assert.Equal(string.Empty, list.artifactPanelList[1].lblLevel.text);

			// The record knows no magic relic: the tab's list is empty.
			Ui.Click(list.cbxTabRune);
			// The rune tab is clicked first, and the magic tab is then clicked from it.
			Ui.Click(list.cbxTabMagic);
			Assert.True(list.cbxTabMagic.isChecked);
			Assert.Equal("Magic relics", list.lblListDesc.text);
			Assert.False(list.artifactPanelList[0].gameObject.activeSelf);
			Assert.False(list.btnNextPage.gameObject.activeSelf);
		}
	}

	// ---- UIPreviewPanel ------------------------------------------------------------------------

	[Fact]
	public void ThePreviewShowsARankedPlayersRunnerPetsArtifactsAndSkinAndCloses()
	{
		using (Chain chain = Ui.SignIn(null))
		{
			// No reply carries another player's best run, so its options and score are given here.
			GameUser runner = GAME_DATA.groupDic["100"];
			// By position, the asserts below read the vehicle from 1, the pets from 2 and 6, the
			// rune from 8, the accessory from 9, the extra rune and accessory from 10 and 11
			// (empty here) and the skin from 12.
			runner.bestOptionsList = new List<string> { "3", "RIDE2", "P1", "", "5", "1", "P2", "", "RUNE_1", "ACC_1", "", "" , "2" };
			runner.bestScore = 31200;
			UIPreviewPanel preview = Ui.Child<UIPreviewPanel>(ui.menuCamera.gameObject, "preview");
			preview.charPreview = Ui.Child<CharacterPerview>(preview.gameObject, "charPreview");
			preview.Open(runner.nickname, runner.bestOptionsList, runner.bestScore);

			Assert.Equal("Runner", preview.lblName.text);
			// The score 31200 is shown with a thousands separator.
			Assert.Equal("Best score 31,200", preview.lblBestScore.text);
			Assert.Equal("user_info_text_e", preview.pnlTitle.spriteName);
			Assert.Equal("RIDE2", preview.charPreview.vehicle);
			Assert.Equal("P1", preview.charPreview.petLevel.type);
			Assert.Equal("P2", preview.charPreview.petLevel2.type);
			Assert.Equal("RUNE_1", preview.spArtifactRuneBase.spriteName);
			Assert.Equal("bg_artifact_rune_n", preview.spArtifactBackGroundRuneBase.spriteName);
			// The empty extra rune hides its sprite, while the empty extra accessory swaps its
			// background to the empty one.
			Assert.False(preview.spArtifactRuneEx.gameObject.activeSelf);
			Assert.Equal("bg_artifact_acc_empty", preview.spArtifactBackGroundAccEx.spriteName);
			Assert.Equal("avatar_icon_2", preview.spSkinIcon.spriteName);

			Ui.Click(preview.btnClose);
			Assert.False(preview.gameObject.activeSelf);
		}
	}

	// ---- UIPopupExtendSlot ---------------------------------------------------------------------

	static UIPopupExtendSlot OpenExtendSlot()
	{
		if (Ui.Scene().popupExtendSlot == null)
		{
			ui.popupExtendSlot = Ui.Child<UIPopupExtendSlot>(ui.menuCamera.gameObject, "extendSlot");
		}
		ui.popupExtendSlot.Open(EXTEND_TYPE.CHAR);
		// One frame passes after Open before the labels are read.
		Host.Frame();
		return ui.popupExtendSlot;
	}

	[Fact]
	public void ExpandingWithEnoughRubiesSendsItAndThePopupShowsTheNextStep()
	{
		using (Chain chain = Ui.SignIn(null))
		{
			UIPopupExtendSlot popup = OpenExtendSlot();
			// With no upgrades bought, slots go from 20 to 25 for a cost of 10.
			Assert.Equal("25", popup.afterSlot.text);
			Assert.Equal("x 10", popup.lblCost.text);
			Assert.Equal("Characters 3/20. Add 5 character slots?", popup.lblText.text);

			Ui.Click(popup.btnExtend);
			chain.Await("EXPANSIONSLOT");

			Assert.Empty(chain.errors);
			// After the step, slots are 25, and the popup stays open offering the next one: 30
			// slots for 20.
			Assert.Equal(25, GAME_DATA.curCharSlot);
			Assert.Equal(40, GAME_DATA.gold);
			Assert.Equal("30", popup.afterSlot.text);
			Assert.Equal("x 20", popup.lblCost.text);
		}
	}

	[Fact]
	public void BuyingTheLastStepClosesThePopup()
	{
		// Two upgrades already bought make this the step costing 30, and buying it closes the
		// popup instead of offering another.
		using (Chain chain = Ui.SignIn(r => r["initOptions"]["CHAR_INVEN_UPGRADE"] = "2"))
		{
			UIPopupExtendSlot popup = OpenExtendSlot();
			Assert.Equal("x 30", popup.lblCost.text);
			Ui.Click(popup.btnExtend);
			chain.Await("EXPANSIONSLOT");

			Assert.Equal(25, GAME_DATA.curCharSlot);
			Assert.False(popup.gameObject.activeSelf);
		}
	}

	[Fact]
	public void TooFewRubiesOfferTheRubyShopInsteadOfExpanding()
	{
		// Five gold is below the cost of 10, so the click asks to buy gold and sends nothing.
		using (Chain chain = Ui.SignIn(r => r["wallet"]["GOLD"] = 5))
		{
			Ui.Click(OpenExtendSlot().btnExtend);
			Assert.Equal(TextDatas.POPUP_BUY_GOLD_CONTENT, UISystemPopup.GetInstance().lblContent.text);

			Ui.Ok();
			Assert.True(UISystemPopup.GetInstance().goShop.activeSelf);
			// The condition never holds, so this runs for the full 0.3 and gives any request time
			// to go out before the checks that none did.
			Host.RunUntil(() => false, 0.3f);
			Assert.DoesNotContain("EXPANSIONSLOT", chain.completed);
			Assert.Equal(20, GAME_DATA.curCharSlot);
		}
	}
}

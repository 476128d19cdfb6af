/*
 * Tests the pet and ride screens through clicks. On the pet side it covers details, selecting,
 * combining, evolving, special ability changes, the main menu pet panel and buying a pet pack; on
 * the ride side, evolution and skill buttons. PetRecord adds pets 3 and 4, a pet pack price and
 * the pack's contents to the sign-in record. OpenDetail reaches a pet's detail the way the player
 * does, so the slot clicked follows the change-pet popup's list. Tests read sent requests from
 * chain.server to check the arguments the UI built, and read GAME_DATA and PlayerInfo for the
 * results.
 */
using System.Linq;
using lormevex;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

public class PetVehicleTests
{
	// Pets 1 (P1, normal, sky) and 2 (P2, rare, land) run; 3 is a legend sky pet, 4 a super legend with
	// two special abilities. The pet pack HCPET10M gives a P3.
	static void PetRecord(JObject r)
	{
		// Pet 3 is a P4 at level 1. Pet 4 is a P6 at level 6 whose abilities 2 and 5 stand at
		// levels 1 and 3.
		r["pets"]["3"] = JObject.Parse("{ 'type': 'P4', 'lv': 1, 'exp': 0, 'ability': {} }");
		r["pets"]["4"] = JObject.Parse("{ 'type': 'P6', 'lv': 6, 'exp': 0, 'ability': { '2': '1', '5': '3' } }");
		// "PRICE;GOLD:20" costs 20 gold, which takes the default 50 down to 30 in the pack test.
		r["prices"]["PET"] = JObject.Parse("{ 'HCPET10M': 'PRICE;GOLD:20' }");
		r["petPacks"] = JObject.Parse("{ 'HCPET10M': [ { 'type': 'P3', 'lv': 1, 'exp': 0, 'ability': {} } ] }");
	}

	static UIManager ui { get { return UIManager.GetInstance(); } }

	// Opens an owned pet's detail as the player does: the main menu's pet slot, then the pet's slot
	// in the pet popup.
	static UIPetPopup_Detail OpenDetail(string index)
	{
		Ui.Click(Ui.Scene().petSelectPanel.btnSub1);
		// The slot index is the pet's position in myPets, so slots follow that list's order.
		Ui.Click(ui.popupChangePet.petSlots[ui.popupChangePet.myPets.FindIndex(c => c.index == index)]);
		return ui.PopupPet().popupPetDetailAbility.petDetail;
	}

	// ---- UIPetPopup_Detail, UIPetPopup_DetailAbility -------------------------------------------

	[Fact]
	public void AnOwnedPetsDetailShowsItsDataAndCloses()
	{
		using (Chain chain = Ui.SignIn(PetRecord))
		{
			UIPetPopup_Detail detail = OpenDetail("1");
			// Pet 1 is a normal pet at level 1, so Evolve is shown and Power Up is hidden.
			Assert.Equal("Flies ahead and picks up the coins in the air. Lv.1", detail.lblPetAbilityInfo.text);
			Assert.Equal("Pet 1", detail.nowPetSlot.lblName.text);
			Assert.Equal("bg_babypetSelect_n", detail.pnlDetailTitle.spriteName);
			Assert.Equal("img_tag_sky_2", detail.spPetType.spriteName);
			// "button_shop_select2" marks a running pet; pet 3, not running, shows
			// "button_shop_select".
			Assert.Equal("button_shop_select2", detail.btnPopupSelect.normalSprite);
			Assert.True(detail.btnEvolve.gameObject.activeSelf);
			Assert.False(detail.btnPowerUp.gameObject.activeSelf);

			Ui.Click(detail.btnPopupClose);
			Assert.False(detail.gameObject.activeSelf);
		}
	}

	[Fact]
	public void SelectingAPetRunsItInThePlaceOfItsKindAndDeselectingFreesThePlace()
	{
		using (Chain chain = Ui.SignIn(PetRecord))
		{
			UIPetPopup_Detail detail = OpenDetail("3");
			Assert.Equal("button_shop_select", detail.btnPopupSelect.normalSprite);
			// Sky pet 3 takes the place of sky pet 1, while land pet 2 keeps pet2.
			Ui.Click(detail.btnPopupSelect);

			Assert.Equal("3", PlayerInfo.GetInstance().pet);
			Assert.Equal("2", PlayerInfo.GetInstance().pet2);
			Assert.False(PlayerInfo.GetInstance().IsSelectedPet("1"));
			Assert.Equal("P4", ui.petSelectPanel.spritePetSub1.anim.name);
			Assert.True(ui.popupChangePet.gameObject.activeSelf);

			// Pressing select again on the running pet deselects it, which empties pet and shows
			// the unselected panel.
			Ui.Click(OpenDetail("3").btnPopupSelect);
			Assert.Equal(string.Empty, PlayerInfo.GetInstance().pet);
			Assert.True(ui.petSelectPanel.pnlUnselectedSub1.gameObject.activeSelf);
		}
	}

	[Fact]
	public void PowerUpCombinesThePetsPressedAsMaterialsAndTheDetailShowsTheNewLevel()
	{
		using (Chain chain = Ui.SignIn(PetRecord))
		{
			Ui.Click(OpenDetail("2").btnPowerUp);
			UIPopupChangePet popup = ui.popupChangePet;
			Assert.Equal("Pet 2", popup.panelCombineInfo.mainPetSlot.lblName.text);
			foreach (int slot in new[] { 0, 2, 3, 2 })	// pets 1 (running) and 4; pet 3 pressed again is unmarked
				Ui.Click(popup.petSlots[slot]);
			Assert.True(popup.petSlots[0].spMaterial.gameObject.activeSelf);
			Assert.False(popup.petSlots[2].spMaterial.gameObject.activeSelf);

			Ui.Click(popup.panelCombineInfo.btnCombine);
			chain.Await("PETLEVELUP");
			// The marked pets' indexes are joined with commas in the order of their slots.
			Assert.Equal("1,4", (string)JObject.Parse(chain.server.Requests("PETLEVELUP").Single())["materialPetIdxList"]);
			UIPetPopup_Detail detail = ui.PopupPet().popupPetDetailAbility.petDetail;
			Assert.Equal("Lv.2", detail.nowPetSlot.lblLevel.text);
			Assert.True(detail.particleLevelUp.isPlaying);
			Assert.False(detail.btnPowerUp.isEnabled);	// the combine panel is still open
			// Pets 1 and 4 are consumed, leaving pets 2 and 3 in slots 0 and 1, so slot 2 goes
			// unused.
			Assert.False(popup.petSlots[2].gameObject.activeSelf);

			// Pet 1, combined away, no longer runs: the main menu redraws when pet 2 is deselected.
			Ui.Click(OpenDetail("2").btnPopupSelect);
			Assert.True(ui.petSelectPanel.pnlUnselectedSub1.gameObject.activeSelf);
			// Sky pet 3 fills the place freed by pet 1.
			Ui.Click(OpenDetail("3").btnPopupSelect);
			Assert.Equal("P4", ui.petSelectPanel.spritePetSub1.anim.name);
		}
	}

	[Fact]
	public void EvolvingANormalPetSendsItsEvolution()
	{
		using (Chain chain = Ui.SignIn(PetRecord))
		{
			// Evolve is offered on normal pet 1, and the reply records its index.
			Ui.Click(OpenDetail("1").btnEvolve);
			chain.Await("PETEVOLUTION");

			Assert.Empty(chain.errors);
			Assert.Equal("1", GAME_DATA.lastEvolutionPetIndex);
		}
	}

	[Fact]
	public void ASuperLegendsAbilityButtonsOpenTheChangeOfThatAbility_WhichChangesAndLevelsItUp()
	{
		using (Chain chain = Ui.SignIn(PetRecord))
		{
			UIPetPopup_Detail detail = OpenDetail("4");
			// Abilities 2 and 5 show their names and levels. The third button stays locked until
			// level 10, and pet 4 is level 6.
			Assert.Equal("Magnet time Lv.1", detail.lblBtnLevelupAbility[0].text);
			Assert.Equal("Star bridge time Lv.3", detail.lblBtnLevelupAbility[1].text);
			Assert.Equal("Opens at Lv.10", detail.lblBtnLevelupAbility[2].text);
			Assert.False(detail.btnLevelupAbility[2].isEnabled);

			Ui.Click(detail.btnLevelupAbility[1]);
			UIPetPopup_ChangeAbility change = ui.PopupPet().popupPetDetailAbility.petChangeAbility;
			Assert.True(change.gameObject.activeSelf);
			// The second button maps to ability 5, the pet's second special ability.
			Assert.Equal(5, change.indexSpecialAbility);
			Assert.Equal("Star bridge time Lv.3", change.lblAbility.text);

			change.lblAbility.text = string.Empty;	// the reply shows it again
			Ui.Click(change.btnChange);
			chain.Await("PETABILITYCHANGE");
			Assert.Equal(5, (int)JObject.Parse(chain.server.Requests("PETABILITYCHANGE").Single())["abilityIdx"]);
			Assert.Equal("Star bridge time Lv.3", change.lblAbility.text);
			// A change alone plays no level-up particle; the level up below does.
			Assert.False(change.particleLevelUp.isPlaying);

			Ui.Click(change.btnLevelUp);
			chain.Await("PETABILITYLEVELUP");
			// The level up takes ability 5 from level 3 to 4.
			Assert.Equal("Star bridge time Lv.4", change.lblAbility.text);
			Assert.True(change.particleLevelUp.isPlaying);
		}
	}

	[Fact]
	public void TheShopBookAndMysteryBoxViewsShowThePetWithoutItsActions()
	{
		using (Chain chain = Ui.SignIn(PetRecord))
		{
			UIPetPopup_Detail detail = OpenDetail("1");
			UIPetPopup_DetailAbility views = ui.PopupPet().popupPetDetailAbility;
			PetCard legend = new PetCard();
			// The card is initialised before its type and level are set.
			legend.InitPetCard();
			legend.type = "P4";
			legend.level = 3;
			PetLevelData legendData = PetAbilityData.GetInstance().GetPetLevelData("P4");

			// The select-product view shows the legend text but hides the select and power-up
			// buttons.
			views.OpenPetCardInfoForSelectProduct(legend, legendData);
			Assert.Equal("Flies ahead and picks up the coins in the air.\nLegend: revives the runner once. Lv.3", detail.lblPetAbilityInfo.text);
			Assert.False(detail.btnPopupSelect.gameObject.activeSelf);
			Assert.False(detail.btnPowerUp.gameObject.activeSelf);

			// With the last argument true, the text ends at Lv.20 instead of the card's level 3,
			// and select is disabled.
			views.OpenPetCardInfo(legend, legendData, true);
			Assert.EndsWith("Lv.20", detail.lblPetAbilityInfo.text);
			Assert.False(detail.btnPopupSelect.isEnabled);

			// The mystery box view builds its own P6 at level 3, so the first ability button stays
			// locked.
			views.OpenPetCardInfoByMysteryBox("P6", 3);
			Assert.Equal("Flies ahead and picks up the coins in the air. Lv.3", detail.lblPetAbilityInfo.text);
			Assert.Equal("Opens at Lv.3", detail.lblBtnLevelupAbility[0].text);
			Assert.False(detail.btnLevelupAbility[0].isEnabled);
			Assert.False(detail.btnPopupSelect.gameObject.activeSelf);
		}
	}

	// ---- UIPetSelectPanelInMain, UIPopupChangePet ----------------------------------------------

	[Fact]
	public void TheMainMenuShowsTheRunningPetsAndChangesPetEvenBeforeThePetPopupIsMade()
	{
		using (Chain chain = Ui.SignIn(null))
		{
			UIPetSelectPanelInMain panel = Ui.Scene().petSelectPanel;
			panel.RefreshPetButtons();
			// The frame lets the panel redraw after the refresh.
			Host.Frame();
			Assert.False(panel.btnMain.gameObject.activeSelf);
			Assert.Equal("P1", panel.spritePetSub1.anim.name);
			Assert.Equal("P2", panel.spritePetSub2.anim.name);
			Assert.Equal("run", panel.spritePetSub2.clip);

			if (ui.popupChangePet != null) Object.Destroy(ui.popupChangePet.gameObject);	// not made yet
			ui.popupChangePet = null;
			// The click has to create the change-pet popup, since it was removed above.
			Ui.Click(panel.btnSub1);
			Assert.True(ui.popupChangePet.gameObject.activeSelf);
		}
	}

	[Fact]
	public void APetPackConfirmedInTheShopIsBoughtAndItsPetListed()
	{
		using (Chain chain = Ui.SignIn(PetRecord))
		{
			// The summon pet tab's first item is the HCPET10M pack priced in the record.
			Ui.Click(Ui.OpenShop().btnOpenSummonPet);
			Ui.Click(ui.popupShopItem.leftShopItemPanels[0].btnBuyItem);
			// Ok confirms the purchase prompt, which sends UNLOCK_PET.
			Ui.Ok();
			chain.Await("UNLOCK_PET");

			Assert.Empty(chain.errors);
			Assert.Equal(2, ui.popupChangePet.openMode);
			// The 20 gold price takes the default 50 down to 30.
			Assert.Equal(30, GAME_DATA.gold);
			Assert.Contains(ui.popupChangePet.myPets, pet => pet.type == "P3");
		}
	}

	// ---- UIPopupEvolution ----------------------------------------------------------------------

	[Fact]
	public void ARideEvolutionIsOfferedBoughtAfterConfirmingRevealedAndClosed()
	{
		// RIDE1 at level 25 is offered an evolution.
		using (Chain chain = Ui.SignIn(r => r["rides"]["RIDE1"]["level"] = "25"))
		{
			Ui.OpenShop("RIDE");
			Ui.Click(ui.shopCharInfo.btnEvolution);
			UIPopupEvolution evolution = ui.popupEvolution;
			Assert.Equal("20", evolution.lblCost.text);
			// Cancelling closes the popup without sending anything.
			Ui.Click(evolution.btnCloseCancel);
			Assert.False(evolution.gameObject.activeSelf);

			Ui.Click(ui.shopCharInfo.btnEvolution);
			Ui.Click(evolution.btnEvolution);
			Assert.Equal("Evolve your ride for 20 rubies?", UISystemPopup.GetInstance().lblContent.text);
			// The count is taken first, so the assert below proves the summon sound played once.
			int sounds = SoundManager.GetInstance().summon.playCount;
			Ui.Ok();
			chain.Await("BUYEVOLUTION");

			Assert.Equal("1", GAME_DATA.localUser.rideData["RIDE1"].evolution);
			// The 20 ruby cost is taken from gold, 50 to 30.
			Assert.Equal(30, GAME_DATA.gold);
			Assert.True(evolution.popupEvolution.activeSelf);
			Assert.Equal("+0 skill points", evolution.lblSkillPoint.text);
			Assert.Equal(sounds + 1, SoundManager.GetInstance().summon.playCount);
			// The close button appears only once the reveal finishes, which the scene waits for
			// below.
			Assert.False(evolution.btnCloseEvolutionPopup.gameObject.activeSelf);

			Scene.RunUntil(() => evolution.btnCloseEvolutionPopup.gameObject.activeSelf);
			Assert.Equal("Evolution complete!", evolution.lblTitle.text);
			Assert.Equal(1, evolution.charPreviewNext.evolutionLevel);
			Ui.Click(evolution.btnCloseEvolutionPopup);
			Assert.False(evolution.gameObject.activeSelf);
			// Closing passes the new evolution level to the vehicle list.
			Assert.Equal(1, ui.popupChangeVehicle.uiVehicleList.selectVehicleEvolution);
		}
	}

	// ---- VehicleSkillButton, UIVehicleSkillup ---------------------------------------------------

	[Fact]
	public void TheLevelUpPopupsButtonsShowTheRidesSkills_OneIsLearnedWithEnoughPointsAndTooFewRouteToBuyingThem()
	{
		// RIDE1 has 3 skill points, has learned skill 0 and has its last skill (29) at level 2; skills
		// 0, 1 and 2 cost 1, 2 and 3. The play setting's check notices the points.
		JArray ability = JArray.FromObject(new int[30]);
		ability[0] = 1;
		ability[29] = 2;
		using (Chain chain = TutorialTests.StageWithoutPets(r => r["rides"]["RIDE1"]["ability"] = ability))
		{
			PlaySettingManager.GetInstance().SetSuitSetting(PS_TYPE.STAGE);
			PlaySettingManager.GetInstance().CheckSetting(PS_TYPE.STAGE, null);
			Host.Frame();
			// Clicking the OK of the notice opens the ride level-up popup read below.
			Ui.Click(ui.popupNotice.btnOK);
			UIVehicleLevelUp levelUp = ui.popupVehicle;
			// A learned skill shows at full alpha; an unlearned but open one shows at 0.3 and
			// unlocked.
			Assert.Equal(1f, levelUp.skillButtons[0].icon.alpha);
			Assert.Equal(0.3f, levelUp.skillButtons[2].icon.alpha);
			Assert.False(levelUp.skillButtons[2].lockSprite.gameObject.activeSelf);
			Assert.True(levelUp.skillButtons[29].lockSprite.gameObject.activeSelf);	// until the others are learned
			Assert.Equal(1f, levelUp.skillButtons[29].icon.alpha);
			// The last skill's label shows its level, 2.
			Assert.Equal("+2", levelUp.skillButtons[29].lastSkillNum.text);

			VehicleSkillButton button = levelUp.skillButtons[2];
			Ui.Click(button);
			UIVehicleSkillup skill = levelUp.skillUpPanel;
			Assert.Equal("Wing coins", skill.skillTitle.text);
			Assert.Equal("3", skill.skillPoint.text);
			// With 3 points against a cost of 3, learning is allowed and leaves 0 points.
			Ui.Click(skill.skillUpButton);
			chain.Await("VEHICLESKILL");
			Assert.Equal(1, GAME_DATA.localUser.rideData["RIDE1"].ability[2]);
			Assert.Equal(0, PlayerInfo.GetInstance().GetVehicleSp("RIDE1"));

			Ui.Click(button);
			// Reopening a learned skill shows it as learned, with no learn button.
			Assert.Equal("Learned.", skill.skillDesc3.text);
			Assert.False(skill.skillUpButton.gameObject.activeSelf);

			Ui.Click(levelUp.skillButtons[1]);
			// Skill 1 costs 2 and no points are left, so the panel closes and the popup asks to
			// buy the 2 points.
			Ui.Click(skill.skillUpButton);
			Assert.False(skill.gameObject.activeSelf);
			Assert.Equal("2 more skill points needed (2 in all).", levelUp.lblBuySkillPoint.text);
		}
	}
}

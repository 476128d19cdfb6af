using System;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

public class TutorialTests
{
	// ---- TutorialManager -----------------------------------------------------------------------

	[Fact]
	public void TheTutorialTalksWaitsForTapsAndForcesJumps_ThenCompletesAndStartsAGame()
	{
		Ui.Scene();
		using (Chain chain = Ui.SignIn(null))
		{
			Main main = Main.GetInstance();
			Player runner = main.player;
			main.player = Ui.Child<Player>(main.gameObject, "tutorialRunner");
			TutorialManager tutorial = Ui.Child<TutorialManager>(main.gameObject, "tutorial");
			main.tutorialManager = tutorial;
			PlayerInfo.GetInstance().tutorialStep = 0;
			try
			{
				Host.Frame();
				main.distance = 0f;
				tutorial.Init();

				// The run moves the runner on at its speed; the player taps when the finger shows.
				int taps = 0, frozenNotStopped = 0;
				for (int frame = 0; frame < 10000 && tutorial.gameObject.activeSelf; frame++)
				{
					if (Time.timeScale == 0f && !TutorialManager.isTutoStop) frozenNotStopped++;
					if (tutorial.finger.gameObject.activeSelf)
					{
						tutorial.OnTouch(true);
						taps++;
					}
					main.distance += main.player.speed * Time.deltaTime;
					Host.Frame();
				}

				Assert.Equal(39501f, (float)main.distance);
				chain.Await("START");
				Assert.Empty(chain.errors);
				Assert.Equal(21, taps);
				Assert.Equal(0, frozenNotStopped);
				Assert.False(TutorialManager.isTutoStop);
				Assert.True(main.player.isAir);
				Assert.Equal(TextDatas.TUTORIAL_TALK_34, tutorial.talkLabel.text);
				Assert.Equal(1, PlayerInfo.GetInstance().tutorialStep);
				Assert.Equal(1f, Time.timeScale);
			}
			finally
			{
				Time.timeScale = 1f;
				main.player = runner;
				main.tutorialManager = null;
				main.distance = 0f;
			}
		}
	}

	// ---- PlaySettingManager --------------------------------------------------------------------

	// Signs in with a day's stage (DOW1) set with a character and a ride but no pet (the record
	// changed first by edit when given), reads the stage, and forgets any "not again today".
	internal static Chain StageWithoutPets(Action<JObject> edit = null)
	{
		Ui.Scene();
		Chain chain = Ui.SignIn(r => { r["dowLastOptions"] = JObject.Parse("{ 'DOW1': { 'CHARACTER': '1', 'RIDE': 'RIDE1' } }"); edit?.Invoke(r); });
		LormevexServer.instance.RequestStageDayDatas("DOW1");
		chain.Await("STAGEDAYDATAS");
		PlaySettingManager.GetInstance().SetPrefsDefault();
		return chain;
	}

	// What SetPrefs keeps when "not again today" is chosen the day before day.
	static void NotAgainBefore(DateTime day)
	{
		PlayerPrefs.SetInt("STAGE", 1);
		PlayerPrefs.SetInt("STAGE_YEAR", day.Year);
		PlayerPrefs.SetInt("STAGE_MONTH", day.Month);
		PlayerPrefs.SetInt("STAGE_DAY", day.Day);
	}

	[Fact]
	public void AMissingPetIsNoticedByName_NotAgainTodayHidesItUntilTheNextDay_AlsoAcrossAMonthsEnd()
	{
		using (Chain chain = StageWithoutPets())
		{
			int starts = 0;
			// True when the notice came instead of the run's start.
			Func<bool> noticed = () =>
			{
				int before = starts;
				PlaySettingManager.GetInstance().CheckSetting(PS_TYPE.STAGE, () => starts++);
				Host.Frame();
				return starts == before;
			};

			Assert.True(noticed());
			UIPopupNotice notice = UIManager.GetInstance().popupNotice;
			Assert.True(notice.gameObject.activeSelf);
			Assert.Equal("You have no pet equipped for this run. Equip one now?", notice.lblMessage.text);
			Ui.Click(notice.toggleCheck);
			Ui.Click(notice.btnCancel);
			Assert.Equal(1, starts);
			Assert.False(notice.gameObject.activeSelf);

			Assert.False(noticed());
			NotAgainBefore(DateTime.Today);
			Assert.True(noticed());
			// Chosen on a month's last day: hidden until the first of the next month, whose day is
			// below today's.
			NotAgainBefore(new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1));
			Assert.False(noticed());
			// Chosen on 30 December: shown again from the 31st, whose month is above today's.
			NotAgainBefore(new DateTime(DateTime.Today.Year - 1, 12, 31));
			Assert.True(noticed());

			Ui.Click(notice.btnOK);
			Assert.True(UIManager.GetInstance().popupStageSetting.gameObject.activeSelf);
			Assert.Equal("PET", UIManager.GetInstance().popupStageSetting.settingType);
		}
	}

	[Fact]
	public void TheSuitSettingFillsTheStage_ThenTheRidesNewSkillIsNoticedAndOpensItsPanel()
	{
		using (Chain chain = StageWithoutPets())
		{
			PlaySettingManager psm = PlaySettingManager.GetInstance();
			psm.SetSuitSetting(PS_TYPE.STAGE);

			PlaySetting stage = PlayerInfo.GetInstance().GetPlaySetting(PS_TYPE.STAGE);
			Assert.Equal("2", stage.firstChar.index);
			Assert.Equal("1", stage.relayChar.index);
			Assert.Equal("1", stage.petSky.index);
			Assert.Equal("RUNE_1", stage.rune.code);
			Assert.Equal("ACC_1", stage.acc.code);
			Assert.True(PlayerInfo.GetInstance().isChangedLastOptions);

			psm.CheckSetting(PS_TYPE.STAGE, null);
			Host.Frame();
			Assert.Equal(TextDatas.POPUP_RIDE_SP_NOTICE, UIManager.GetInstance().popupNotice.lblMessage.text);
			Ui.Click(UIManager.GetInstance().popupNotice.btnOK);
			Assert.Equal("RIDE1", UIManager.GetInstance().popupVehicle.vehicleCode);
		}
	}
}

/*
 * Drives the day select scene and the dance floor with GameTest's scripted steps ("tap", "wait",
 * "key", "ads"). Each test first writes saved keys through SaveLoadManager (stars, fangs, ducks,
 * reward times), so the scene reads them when it loads. Open then reaches the scene through the
 * menus with a chosen ad outcome. Random.InitState is set just before the tap that rolls an offer
 * or a slot spin, so each outcome repeats. The checks cover UI texts and colours, shown objects,
 * Money, the Log and saved keys.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using VoxelBusters.NativePlugins;
using Xunit;

/// <summary>Day select (scene 3) and the dance floor (scene 5).</summary>
public class DaySelectTests : GameTest
{
	/// <summary>
	/// xUnit builds a new instance for every test, so this reset runs before each one.
	/// </summary>
	public DaySelectTests()
	{
		// StarCounting's statics outlive loads, and so runs.
		StarCounting.alreadyLooked = true;
		StarCounting.inADanceFloorFromDaySelect = false;
	}

	/// <summary>
	/// TutorialDone is saved before Boot so that Play leads to the farm, not the tutorial day, and
	/// ToDaySelect opens the day select from there. The ads argument sets how ad calls end; the
	/// tests use watch, fail, skip and offline.
	/// </summary>
	void Open(string ads = "watch")
	{
		SaveLoadManager.SaveBool(true, "TutorialDone");
		Boot();
		Do("ads " + ads, "tap Play", "wait 1", "tap ToDaySelect", "wait 1");
		Assert.Equal("DaySelect", Scene);
	}

	/// <summary>
	/// Day numbers count from 1 in the key: Stars(3, 2) saves 3 under "1DayStars" and 2 under
	/// "2DayStars".
	/// </summary>
	static void Stars(params int[] stars)
	{
		for (int i = 0; i < stars.Length; i++) SaveLoadManager.SaveInt(stars[i], (i + 1) + "DayStars");
	}

	static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();
	static string Text(string name) => Get<Text>(name).text;
	static bool Shown(string name) => Find(name) != null;
	static Money Money => Get<Money>("Money");

	[Fact]
	public void DaysStarredFromTheSaveTheChoiceSavedAndADanceUnlocked()
	{
		// Stars of 3 and 2 make 5 in all. Day 3 is open because day 2 has stars, and it is chosen
		// as the first day without any; day 4 stays locked.
		Stars(3, 2);
		Open();
		DaySelectMain main = Get<DaySelectMain>("DaysPage");
		Assert.Equal(Color.yellow, main.Levels[0].Star3.color);
		Assert.Equal(Color.yellow, main.Levels[1].Star2.color);
		Assert.NotEqual(Color.yellow, main.Levels[1].Star3.color);
		Assert.False(main.Levels[2].locked);
		Assert.Equal(2, main.ID);
		Assert.Equal(Color.yellow, main.Levels[2].Select.color);
		Assert.True(main.Levels[3].locked && Shown("Day4Lock"));
		Assert.Equal("5", Text("StarCount"));
		Assert.Equal(1, SaveLoadManager.LoadInt("UnlockedDances"));

		// A locked day ignores the tap, so the choice stays on index 2; Day1 then moves it and
		// turns the old frame white.
		Do("tap Day4");
		Assert.Equal(2, main.ID);
		Do("tap Day1");
		Assert.Equal(0, main.ID);
		Assert.Equal(Color.white, main.Levels[2].Select.color);

		Do("tap StarCounter");
		Assert.Equal(DaySelectScene.Dances[1], Text("NewDanceName"));
		Do("tap CloseDancePopUp");
		Assert.False(Shown("DanceUnlockedPopUp"));
		// Day1 is index 0 yet is saved as LevelToLoad 1, so the saved level counts from 1.
		Do("tap ToDanceFloor", "wait 1");
		Assert.Equal("DanceFloor", Scene);
		Assert.Equal(1, SaveLoadManager.LoadInt("LevelToLoad"));
		// Back with no new dance: no popup.
		Do("key Escape", "wait 1", "tap StarCounter");
		Assert.Equal("DaySelect", Scene);
		Assert.False(Shown("DanceUnlockedPopUp"));
	}

	[Fact]
	public void EveryDayStarredSelectsTheLastDay()
	{
		// Five days at 3 stars give 15. With no day left unstarred the last one is chosen, and the
		// saved count of 1 dance rises to 3.
		Stars(3, 3, 3, 3, 3);
		SaveLoadManager.SaveInt(1, "UnlockedDances");
		Open();
		Assert.Equal(DaySelectScene.Days - 1, Get<DaySelectMain>("DaysPage").ID);
		Assert.Equal("15", Text("StarCount"));
		Assert.Equal(3, SaveLoadManager.LoadInt("UnlockedDances"));
		Do("tap StarCounter"); // two dances came at once: the popup names the newest
		Assert.Equal(DaySelectScene.Dances[3], Text("NewDanceName"));
	}

	[Fact]
	public void OfferBoughtWithFangsIsSavedAndTheDayLoads()
	{
		SaveLoadManager.SaveInt(5, "Fangs");
		Open();
		UnityEngine.Random.InitState(1); // an offer: double ammo
		Do("tap GoToDay");
		Assert.True(Shown("SpecialOffer") && Shown("OfferDoubleAmmo"));
		// The offer costs 3 fangs: 5 saved, 2 left.
		Do("tap OfferPayFangs");
		Assert.True(Shown("OfferSuccess"));
		Assert.Equal(2, Money.Fangs);
		Do("tap OfferGo");
		// The one-timer key is in the save once OfferGo is tapped; the wait after it lets the day
		// load.
		Assert.True(SaveLoadManager.LoadBool("doubleAmmoOneTimer"));
		Do("wait 1");
		Assert.Equal("Day", Scene);
	}

	[Fact]
	public void OfferWithoutFangsAndAFailedAdGoesToTheDayWithoutBoost()
	{
		// No fangs are saved, so paying with them opens OfferNotEnough. With ads failing, the day
		// select stays for over a second, and the day loads between 1 and 2.5 seconds after the
		// tap.
		Open("fail");
		UnityEngine.Random.InitState(3); // an offer: double teeth
		Do("tap GoToDay", "tap OfferPayFangs");
		Assert.True(Shown("OfferNotEnough"));
		Do("tap NotEnoughWatchAd");
		Assert.True(Shown("OfferFailure"));
		Do("wait 1");
		Assert.Equal("DaySelect", Scene);
		Do("wait 1.5");
		Assert.Equal("Day", Scene);
		Assert.False(SaveLoadManager.Exists("doubleTeethOneTimer"));
	}

	[Fact]
	public void OfferAdSkippedThenPaidFromTheNoAdPopUp()
	{
		SaveLoadManager.SaveInt(3, "Fangs");
		Open("skip");
		UnityEngine.Random.InitState(5); // an offer: magnet
		Do("tap GoToDay", "tap OfferWatchAd");
		Assert.True(Shown("OfferNoAd"));
		// A skipped ad offers the fangs price again from OfferNoAd; paying there takes the same 3,
		// leaving 0.
		Do("tap NoAdPayFangs");
		Assert.True(Shown("OfferSuccess") && !Shown("OfferNoAd"));
		Assert.Equal(0, Money.Fangs);
		Do("tap OfferGo");
		Assert.True(SaveLoadManager.LoadBool("magnetOneTimer"));
	}

	[Fact]
	public void NoOfferGoesStraightToTheDay()
	{
		Open();
		UnityEngine.Random.InitState(2);
		Do("tap GoToDay", "wait 1");
		Assert.Equal("Day", Scene);
	}

	[Fact]
	public void SpinsForADuckAFangAndAnAdWithPrizes()
	{
		SaveLoadManager.SaveInt(1, "Fangs");
		Open();
		Do("tap SlotsTab");
		Assert.Equal("1", Text("DucksCount"));
		UnityEngine.Random.InitState(210); // three weapon mods
		// The lever spends one duck, from 1 to 0, and the reels stop within the 2-second wait.
		Do("tap Lever");
		Assert.Equal("0", Text("DucksCount"));
		Do("wait 2");
		Assert.StartsWith("+ Pistol ", Text("WinningText"));
		// Which of the two attachment keys gets the mod depends on the roll, so either one passes.
		Assert.True(SaveLoadManager.Exists("PistolAttachment0") || SaveLoadManager.Exists("PistolAttachment1"));
		Do("tap CloseWin", "tap Lever");
		Assert.True(Shown("NoDucksPopUp"));
		// Out of ducks, a spin costs one fang, from 1 to 0, so the next fang spin finds none.
		Do("tap SpinForFang");
		Assert.Equal(0, Money.Fangs);
		Assert.True(Get<SlotMachineMano>("SlotsPage").spinning);
		Do("wait 2", "tap CloseWin", "tap Lever", "tap SpinForFang");
		Assert.True(Shown("NoFangsPopUp"));
		Do("tap CloseNoFangs", "tap Lever", "tap SpinForAd");
		Assert.True(Get<SlotMachineMano>("SlotsPage").spinning && !Shown("NoDucksPopUp"));
		Do("tap DaysTab", "tap SlotsTab"); // a spin cut short by leaving the page frees the lever
		Assert.False(Get<SlotMachineMano>("SlotsPage").spinning);
	}

	[Fact]
	public void SlotAdFailureAPresentUpgradesAWeaponAndWithEveryWeaponMaxedGivesDucks()
	{
		SaveLoadManager.SaveInt(0, "DucksAmount");
		SaveLoadManager.SaveInt(2, "Fangs");
		// The two fangs pay for the two fang spins below. PistolLevel 4 is one short of the 5
		// reached after the first spin.
		SaveLoadManager.SaveInt(4, "PistolLevel");
		Open("fail");
		Do("tap SlotsTab", "tap Lever", "tap SpinForAd");
		Assert.True(Shown("SlotsAdFailed") && !Shown("NoDucksPopUp"));
		Assert.False(Get<SlotMachineMano>("SlotsPage").spinning);

		UnityEngine.Random.InitState(153); // three presents: the pistol, the one weapon bought, goes up
		Do("tap CloseSlotsAdFailed", "tap Lever", "tap SpinForFang", "wait 2");
		Assert.Equal("Pistol Lv 5", Text("WinningText"));
		UnityEngine.Random.InitState(153); // three presents again, every weapon at its top
		Do("tap CloseWin", "tap Lever", "tap SpinForFang", "wait 2");
		// With nothing to upgrade, three presents pay 3 ducks, from 0 to 3.
		Assert.Equal("+ 3 Ducks", Text("WinningText"));
		Assert.Equal("3", Text("DucksCount"));
		Assert.Equal(5, SaveLoadManager.LoadInt("PistolLevel"));
	}

	[Fact]
	public void DucksComeWithTimeFasterWithTheUpgradeAndAreSaved()
	{
		// Convert.ToString and Convert.ToDateTime both use the current culture, so the stamp reads
		// back as written. Starting from 1 duck, 50 hours at one per 12 give 4 whole ducks, 5 in
		// all.
		SaveLoadManager.SaveString(Convert.ToString(DateTime.Now.AddHours(-50)), "LastRewardTime");
		SaveLoadManager.SaveInt(2, "DucksUpgrade"); // a duck every 12 hours: 4 more
		Open();
		Assert.Equal(5, Get<DuckAmountManager>("Canvas").ducksAmount);
		Assert.True(Shown("DuckIndicator"));
		// Paying out ducks resets the stamp to about now; the five minutes allow for the time the
		// test itself takes.
		Assert.True((DateTime.Now - Convert.ToDateTime(SaveLoadManager.LoadString("LastRewardTime"))).TotalMinutes < 5);
		Do("tap ToDanceFloor", "wait 1");
		// The duck count is saved by the time the dance floor has loaded.
		Assert.Equal(5, SaveLoadManager.LoadInt("DucksAmount"));
	}

	[Fact]
	public void NoDuckBeforeADayAndNoneLeftHidesTheIndicator()
	{
		string stamp = Convert.ToString(DateTime.Now.AddHours(-23));
		SaveLoadManager.SaveString(stamp, "LastRewardTime");
		SaveLoadManager.SaveInt(0, "DucksAmount");
		Open();
		Assert.Equal(0, Get<DuckAmountManager>("Canvas").ducksAmount);
		Assert.False(Shown("DuckIndicator"));
		// 23 hours is short of a day, so no duck is paid and the stamp string stays exactly as
		// saved.
		Assert.Equal(stamp, SaveLoadManager.LoadString("LastRewardTime"));
	}

	[Fact]
	public void RewardAdPaysAndPaidPacksAnswerUnpaid()
	{
		Open();
		Do("tap MoneyTab");
		Assert.Equal("0", Text("PageTeeth"));
		// One ad gives 100 teeth and 1 fang, shown in the popup; the page total updates after the
		// popup closes.
		Do("tap WatchAdForTeeth");
		Assert.True(Shown("AdRewardPopUp"));
		Assert.Equal("100", Text("Teeth"));
		Assert.Equal("1", Text("Fangs"));
		Do("tap CloseAdReward");
		Assert.Equal("100", Text("PageTeeth"));

		Assert.True(Get<Button>("BuyPartialJaw").interactable && Shown("PartialJawImage") && !Shown("PartialJawLoading"));
		Do("tap BuyPartialJaw");
		// Without payment the pack logs unpaid and grants nothing: teeth stay at the 100 from the
		// ad.
		Assert.Contains("jaws_pack_1: unpaid", Log);
		Assert.False(Shown("PartialJawSuccess"));
		Assert.Equal(100, Money.Teeths);
		Do("tap OpenShop", "tap Buy50");
		Assert.Contains("mmHandle item6: unpaid", Log);
	}

	[Fact]
	public void MoneyPageAdFailuresAPaidPackAndTheChannelsShop()
	{
		Open("offline");
		Do("tap MoneyTab", "tap WatchAdForTeeth");
		Assert.True(Shown("NoInternetPopUp"));
		// The failed call retried the ad service: the next one reaches it.
		Do("tap CloseNoInternet", "ads fail", "tap WatchAdForTeeth", "tap CloseNoInternet", "tap WatchAdForTeeth");
		Assert.True(Shown("AdFailedPopUp"));
		Assert.Equal(0, Money.Teeths);

		Do("tap BuyHalfJaw");
		// Teeth go from 0 to 3000, so jaws_pack_2 grants 3000 and shows only its own success
		// popup.
		Billing.TestCompletePurchase("jaws_pack_2"); // only the test pays
		Assert.True(Shown("HalfJawSuccess") && !Shown("FullJawSuccess"));
		Assert.Equal(3000, Money.Teeths);

		// With Id set to 1, OpenShop is no longer interactable after a 0.1-second wait.
		IDBao._Instnce.Id = 1;
		Do("wait 0.1");
		Assert.False(Get<Button>("OpenShop").interactable);
	}

	[Fact]
	public void DanceFloorBrowsesTheUnlockedDancesAndGoesBack()
	{
		Stars(3, 2);
		Open();
		Do("tap ToDanceFloor", "wait 1");
		Assert.Equal("DanceFloor", Scene);
		// Stars(3, 2) unlocks a second dance, so the count reads 2/2 and the floor opens on the
		// newest, index 1.
		Assert.Equal("2/2", Text("DanceCount"));
		Assert.Equal(DaySelectScene.Dances[1], Text("DanceName"));
		Assert.True(Shown("Dance1") && Shown("DanceFloorExplanation"));
		Assert.True(Get<LempuRotate>("Lamp1").enabled);
		// Next from the last dance wraps round to the first: 2/2 becomes 1/2.
		Do("tap CloseExplanation", "tap NextDance");
		Assert.Equal("1/2", Text("DanceCount"));
		Assert.True(Shown("Dance0") && !Shown("Dance1"));
		Do("tap PreviousDance");
		Assert.Equal(DaySelectScene.Dances[1], Text("DanceName"));
		Do("key Escape", "wait 1");
		Assert.Equal("DaySelect", Scene);
		// Leaving saves the explanation as seen and clears the static flag that the constructor
		// also resets.
		Assert.True(SaveLoadManager.LoadBool("DanceFloorExpl"));
		Assert.False(StarCounting.inADanceFloorFromDaySelect);
	}
}

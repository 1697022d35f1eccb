/*
 * Covers the farm's weapon shop and upgrades tab. ToFarm saves teeth, fangs and a finished
 * tutorial, boots the game, and taps Play to reach the farm. The tests buy and upgrade with tap
 * steps, then check labels, MasterInWeapons' weapon lists, Money and saved keys. The upgrade test
 * goes on into a day to see DayLengthUpgrade change its length.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Scene 1, the farm: the weapon shop and the upgrades tab.</summary>
public class FarmTests : GameTest
{
	void ToFarm(int teeth, int fangs)
	{
		SaveLoadManager.SaveBool(true, "TutorialDone");
		SaveLoadManager.SaveInt(teeth, "Teeths");
		SaveLoadManager.SaveInt(fangs, "Fangs");
		Boot();
		Do("tap Play", "wait 2");
		Assert.Equal("Farm", Scene);
	}

	static string Text(string name) => Find(name).GetComponent<Text>().text;
	static MasterInWeapons Master => Find("WeaponShop").GetComponent<MasterInWeapons>();

	[Fact]
	public void AWeaponIsBoughtUpgradedToFiveAndTooDearOnesAreRefused()
	{
		ToFarm(5000, 5);
		UltimateOrbitCamera orbit = Find("Main Camera").GetComponent<UltimateOrbitCamera>();
		Do("drag CameraDrag 12 -4");
		// The drag's offset lands in touchx and touchy as given, and lifting the finger resets
		// them.
		Assert.Equal(new Vector2(12, -4), new Vector2(orbit.touchx, orbit.touchy));
		Do("up CameraDrag");
		Assert.Equal(0f, orbit.touchx);
		Assert.NotNull(Find("MenuPistol"));
		Assert.Equal("升级", Text("BuyUpgradeLabel"));
		Do("tap ShowGuns", "tap WeaponRifle");
		Assert.Null(Find("MenuPistol"));
		Assert.NotNull(Find("MenuRifle"));
		Assert.NotNull(Find("WeaponLock"));
		Assert.Equal("500", Text("WeaponPriceTeeth"));
		// Unlocking costs 500 teeth and hides the lock; the rifle moves from the locked list to
		// the unlocked one.
		Do("tap BuyUpgrade", "tap WeaponYes");
		Assert.Null(Find("WeaponLock"));
		Assert.Contains(Master.UnlockedWeaponsWithAttachments, w => w.key == "Rifle");
		Assert.DoesNotContain(Master.LockedWeaponsWithAttachments, w => w.key == "Rifle");
		// Four more buys take the rifle to level 5, where the buy button goes and the rifle leaves
		// the not-maxed list.
		for (int i = 0; i < 4; i++) Do("tap BuyUpgrade", "tap WeaponYes");
		Assert.Null(Find("BuyUpgrade"));
		Assert.Equal("5", Text("RifleScrollLevel"));
		Assert.DoesNotContain(Master.UnlockedWeaponNotMaxLvl, w => w.key == "Rifle");

		Do("tap WeaponGrenade", "tap BuyUpgrade", "tap WeaponYes");
		Assert.Equal("数量不够", Text("WeaponPopupTitle"));
		Do("tap WeaponNo", "key Escape", "wait 2");
		Assert.Equal("MainMenu", Scene);
		// 5000 - 2000 = 3000 teeth spent: 500 on the unlock and 2500 on four upgrades. Fangs stay
		// untouched at 5.
		Assert.Equal(2000, SaveLoadManager.LoadInt("Teeths"));
		Assert.Equal(5, SaveLoadManager.LoadInt("Fangs"));
		Assert.Equal(5, SaveLoadManager.LoadInt("RifleLevel"));
		Assert.True(SaveLoadManager.LoadBool("RifleUnlocked"));
		// The refused grenade saves nothing.
		Assert.False(SaveLoadManager.Exists("GrenadeUnlocked"));
	}

	[Fact]
	public void AnUpgradeIsBoughtShownSavedAndShortensTheDay()
	{
		ToFarm(1000, 10);
		Assert.Equal("Magnet", Text("UpgradeName"));
		Do("tap DayLengthUpgrade");
		Assert.Equal("购买", Text("UpgradeBuyLabel"));
		Assert.Equal("300", Text("UpgradeTeeth"));
		Assert.Equal("2", Text("UpgradeFangs"));
		Do("tap UpgradeBuy");
		Assert.Equal("300", Text("UpgradePopupDoubleTeeth"));
		// UpgradeYesDouble buys level 1, after which the price shown is that of level 2, 400.
		Do("tap UpgradeYesDouble");
		Assert.Null(Find("UpgradePopupDouble"));
		Assert.Equal(1, Find("UpgradeLevel").GetComponent<Slider>().value);
		Assert.Equal("升级", Text("UpgradeBuyLabel"));
		Assert.Equal("400", Text("UpgradePrice"));
		Assert.Equal(1, SaveLoadManager.LoadInt("DayLengthUpgrade"));
		// Only the chosen upgrade's name is white, so Magnet, no longer chosen, turns grey.
		Assert.Equal(Color.white, Find("DayLengthUpgradeName").GetComponent<Text>().color);
		Assert.Equal(Color.gray, Find("MagnetUpgradeName").GetComponent<Text>().color);

		FarmToDay(1);
		// Level 1 of DayLengthUpgrade gives the day a length of 165.
		Assert.Equal(165f, Find("GameManager").GetComponent<GameManager>().dayLenght);
	}

	[Fact]
	public void AnUpgradeGoesToMaxAndAShortfallChargesNothing()
	{
		ToFarm(1550, 0);
		// 1550 - 50 = 1500 teeth pay for Magnet's five levels, leaving too little for Pocket or
		// Ducks.
		for (int i = 0; i < 5; i++) Do("tap UpgradeBuy", "tap UpgradeYesSingle");
		Assert.Equal("MAX", Text("UpgradePrice"));
		Assert.Null(Find("UpgradeBuy"));
		Assert.Equal(5, SaveLoadManager.LoadInt("MagnetUpgrade"));
		Do("tap PocketUpgrade", "tap UpgradeBuy", "tap UpgradeYesSingle");
		Assert.Equal("数量不足", Text("UpgradePopupSingleTitle"));
		Do("tap UpgradeNoSingle", "tap DucksUpgrade", "tap UpgradeBuy", "tap UpgradeYesDouble");
		Assert.Equal("数量不足", Text("UpgradePopupDoubleTitle"));
		// Both refusals charge nothing: teeth stay at 50 and Pocket stays at level 0.
		Assert.Equal(50, Find("Money").GetComponent<Money>().Teeths);
		Assert.Equal(0, SaveLoadManager.LoadInt("PocketUpgrade"));
	}
}

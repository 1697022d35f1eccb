/*
 * Builds the farm scene in code: an orbit camera, a menu canvas with a drag area and a button to
 * day select, then the weapon shop and the upgrades tab. The weapon table and Info are shared:
 * DaySelectScene uses them to fill its slot-prize weapon list, so both scenes build WeaponINFO the
 * same way. In the shop each weapon yields a menu model holder, a WeaponINFO and a scroll entry,
 * and the arrays keep table order so one index names one weapon everywhere. Each upgrade is a
 * button that refers back to the tab by its index.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>Build index 1: the farm with the weapon shop, the upgrades tab and the menu weapons.</summary>
public static class FarmScene
{
	/// <summary>One shop weapon. Kind: 1 pistol, 2 rifle, 3 shotgun, 4 explosive, 0 melee (WeaponMainScript's types).
	/// Prices: index 0 buys, index n upgrades level n to n + 1; one currency per weapon (BuyAndUpgrade shows one).</summary>
	public class WeaponData
	{
		/// <summary>
		/// Starter is what leaves a weapon unlocked (Info sets locked to its inverse); Kind 0
		/// places a weapon in the melee scroll.
		/// </summary>
		public string Key, Name; public int Kind; public bool Starter;
		/// <summary>
		/// Five prices each: Rifle costs 500 teeth to buy and 250 for level 1 to 2; Shotgun's teeth
		/// are all 0 and it costs 5 fangs to buy.
		/// </summary>
		public int[] Teeth, Fangs; public string[] Attachments;
	}

	/// <summary>The weapon table every scene uses: the shop here, the day's slots, day select's slot prizes.
	/// Save keys (WeaponINFO): Key + "Level", Key + "Unlocked", Key + "Attachment" + i.</summary>
	public static readonly WeaponData[] Weapons =
	{
		new WeaponData { Key = "Pistol", Name = "Pistol", Kind = 1, Starter = true, Teeth = new[] { 0, 100, 200, 300, 400 }, Fangs = new int[5], Attachments = new[] { "Pistol Silencer", "Pistol Laser" } },
		new WeaponData { Key = "Rifle", Name = "Rifle", Kind = 2, Teeth = new[] { 500, 250, 500, 750, 1000 }, Fangs = new int[5], Attachments = new[] { "Rifle Scope" } },
		new WeaponData { Key = "Shotgun", Name = "Shotgun", Kind = 3, Teeth = new int[5], Fangs = new[] { 5, 2, 3, 4, 5 }, Attachments = new string[0] },
		new WeaponData { Key = "Grenade", Name = "Grenade", Kind = 4, Teeth = new int[5], Fangs = new[] { 10, 3, 4, 5, 6 }, Attachments = new string[0] },
		new WeaponData { Key = "Bat", Name = "Bat", Kind = 0, Teeth = new[] { 300, 150, 300, 450, 600 }, Fangs = new int[5], Attachments = new[] { "Bat Nails" } },
	};

	/// <summary>The upgrades tab's seven entries: key (UpgradesManager, InGameGift, DuckAmountManager read it), name,
	/// description, teeth and fangs price of levels 0..4.</summary>
	static readonly (string key, string name, string about, int[] teeth, int[] fangs)[] Upgrades =
	{
		("PocketUpgrade", "Pockets", "Carry more ammo", new[] { 100, 200, 300, 400, 500 }, new int[5]),
		("DucksUpgrade", "Ducks", "Ducks come sooner", new[] { 200, 300, 400, 500, 600 }, new[] { 1, 2, 3, 4, 5 }),
		("MagnetUpgrade", "Magnet", "Pickups fly to you from further", new[] { 100, 200, 300, 400, 500 }, new int[5]),
		("PlantHealthUpgrade", "Tough plants", "Plants take more bites", new[] { 150, 250, 350, 450, 550 }, new int[5]),
		("PlantGrowthUpgrade", "Fertiliser", "Plants grow faster", new[] { 150, 250, 350, 450, 550 }, new int[5]),
		("FenceUpgrade", "Fences", "Repaired fences hold more", new[] { 100, 200, 300, 400, 500 }, new int[5]),
		("DayLengthUpgrade", "Short days", "Evening comes sooner", new[] { 300, 400, 500, 600, 700 }, new[] { 2, 3, 4, 5, 6 }),
	};

	/// <summary>A weapon's WeaponINFO, as the shop and day select's slot prizes hold it.</summary>
	public static WeaponINFO Info(WeaponData d, GameObject parent)
	{
		// A child named Key + "Info"; the price and attachment arrays are the table's own
		// instances, not copies.
		WeaponINFO info = Kit.Obj(d.Key + "Info", parent).AddComponent<WeaponINFO>();
		info.weaponName = d.Name;
		info.key = d.Key;
		info.locked = !d.Starter;
		info.teethPrices = d.Teeth;
		info.fangsPrices = d.Fangs;
		info.attachmentNames = d.Attachments;
		return info;
	}

	public static void Build()
	{
		GameObject cam = Kit.MenuSetup();
		Money money = Kit.Obj("Money", null, "Money").AddComponent<Money>();
		// Sets the camera's start position before the orbit component is added to it.
		cam.transform.position = new Vector3(0, 5, -10);
		UltimateOrbitCamera orbit = cam.AddComponent<UltimateOrbitCamera>();

		GameObject canvas = Kit.Obj("Canvas");
		LoadLevel load = Kit.MenuCanvas(canvas, 2, 3, 10);
		UISFX sfx = canvas.GetComponent<UISFX>();
		// The drag area drives the orbit camera.
		Kit.Obj("CameraDrag", canvas).AddComponent<CameraDragUI>().cameraScript = orbit;
		Kit.Btn("ToDaySelect", canvas, load.LoadSceneSelected);

		BuildShop(canvas, money, sfx);
		BuildUpgrades(canvas, money);
	}

	static void BuildShop(GameObject canvas, Money money, UISFX sfx)
	{
		GameObject shop = Kit.Obj("WeaponShop", canvas);
		MasterInWeapons master = shop.AddComponent<MasterInWeapons>();
		BuyAndUpgrade buy = shop.AddComponent<BuyAndUpgrade>();
		MENIUWEAPON menu = shop.AddComponent<MENIUWEAPON>();
		buy.MasterInWeapons = master;
		buy.money = money;
		buy.uiSFX = sfx;
		menu.buyAndUpgrade = buy;
		// Both arrays are sized by the table, and index i is the same weapon in them and in
		// master.weapons.
		menu.menuWeapons = new GameObject[Weapons.Length];
		menu.weaponInfos = new WeaponINFO[Weapons.Length];

		GameObject table = Kit.Obj("ShopTable", shop);
		GameObject infos = Kit.Obj("WeaponInfos", shop);
		GameObject guns = Kit.Obj("GunScroll", shop), melee = Kit.Obj("MeleeScroll", shop);
		WeaponScrollAwakeDisabler disabler = shop.AddComponent<WeaponScrollAwakeDisabler>();
		disabler.otherScroll = guns;
		disabler.meleeScroll = melee;
		Kit.Btn("ShowGuns", shop, () => { guns.SetActive(true); melee.SetActive(false); });
		Kit.Btn("ShowMelee", shop, () => { melee.SetActive(true); guns.SetActive(false); });

		for (int i = 0; i < Weapons.Length; i++)
		{
			WeaponData d = Weapons[i];
			// A copy per pass: C# shares one loop variable i, so a lambda capturing it would see 5
			// after the loop, not its own weapon.
			int nr = i;
			menu.menuWeapons[i] = Kit.Obj("Menu" + d.Key, table);
			WeaponINFO info = Info(d, infos);
			// Kind 0 goes to the melee scroll and every other kind to the guns scroll; in this
			// table only Bat is melee.
			GameObject entry = Kit.Btn("Weapon" + d.Key, d.Kind == 0 ? melee : guns, () => menu.WeaponAppear(nr)).gameObject;
			info.weaponinscrool = entry.AddComponent<WeaponInScrool>();
			info.weaponinscrool.levelText = Kit.Label(d.Key + "ScrollLevel", entry);
			info.nameText = Kit.Label(d.Key + "Name", entry);
			info.levelText = Kit.Label(d.Key + "Level", entry);
			menu.weaponInfos[i] = info;
			master.weapons.Add(info);
		}
		// Given the menu so it can show a weapon when the shop opens.
		shop.AddComponent<FirstWeaponToAppear>().WeaponAppear = menu;

		// The buy button opens the confirmation popup; Yes and No below go to PopUpYes and
		// PopUpNo.
		buy.Button = Kit.Btn("BuyUpgrade", shop, buy.PopUp).gameObject;
		buy.buttonname = Kit.Label("BuyUpgradeLabel", buy.Button);
		buy.PriceTeeth = Kit.Label("WeaponPriceTeeth", shop);
		buy.PriceFangs = Kit.Label("WeaponPriceFangs", shop);
		buy.LockMain = Kit.Obj("WeaponLock", shop);
		GameObject popup = Kit.Obj("WeaponPopup", shop);
		buy.popupSingle = popup;
		buy.popupNameSingle = Kit.Label("WeaponPopupTitle", popup);
		buy.popupPriceToothSingle = Kit.Label("WeaponPopupTeeth", popup);
		buy.popupPriceFangsSingle = Kit.Label("WeaponPopupFangs", popup);
		Kit.Btn("WeaponYes", popup, buy.PopUpYes);
		Kit.Btn("WeaponNo", popup, buy.PopUpNo);
		popup.SetActive(false);
	}

	static void BuildUpgrades(GameObject canvas, Money money)
	{
		GameObject panel = Kit.Obj("UpgradesTab", canvas);
		UpgradesTabMano tab = panel.AddComponent<UpgradesTabMano>();
		tab.money = money;
		tab.sviesi = Color.white;
		tab.tamsi = Color.gray;
		// Filled in table order, so tab.Upgrades[i] is entry i.
		tab.Upgrades = new UpgradesTabUpgrades[Upgrades.Length];
		for (int i = 0; i < Upgrades.Length; i++)
		{
			var u = Upgrades[i];
			UpgradesTabUpgrades up = Kit.Obj(u.key, panel).AddComponent<UpgradesTabUpgrades>();
			// Each entry's button calls its own component, which holds index and tab to report
			// back.
			up.gameObject.AddComponent<Button>().onClick.AddListener(up.Button);
			up.tab = tab;
			up.index = i;
			up.key = u.key;
			up.upgradeName = u.name;
			up.description = u.about;
			up.teethPrices = u.teeth;
			up.fangsPrices = u.fangs;
			up.nameText = Kit.Label(u.key + "Name", up.gameObject, u.name);
			// Names start in the tamsi colour; sviesi is the other colour the tab uses.
			up.nameText.color = tab.tamsi;
			tab.Upgrades[i] = up;
		}
		tab.name = Kit.Label("UpgradeName", panel);
		tab.description = Kit.Label("UpgradeDescription", panel);
		tab.price = Kit.Label("UpgradePrice", panel);
		tab.levelSlider = Kit.Sld("UpgradeLevel", panel);
		// Five prices per upgrade allow five purchases, so the slider runs from 0 up to 5.
		tab.levelSlider.maxValue = 5;
		tab.button = Kit.Btn("UpgradeBuy", panel, tab.PurchasePopUp).gameObject;
		tab.buttonText = Kit.Label("UpgradeBuyLabel", tab.button);
		tab.ToothBig = Kit.Label("UpgradeTeeth", panel);
		tab.FangsBig = Kit.Label("UpgradeFangs", panel);

		// Two confirmation popups: one with a teeth price only, one with teeth and fangs; both
		// confirm with Purchase and cancel with PopUpExit.
		tab.popupSingle = Kit.Obj("UpgradePopupSingle", panel);
		tab.popupNameSingle = Kit.Label("UpgradePopupSingleTitle", tab.popupSingle);
		tab.popupPriceToothSingle = Kit.Label("UpgradePopupSingleTeeth", tab.popupSingle);
		Kit.Btn("UpgradeYesSingle", tab.popupSingle, tab.Purchase);
		Kit.Btn("UpgradeNoSingle", tab.popupSingle, tab.PopUpExit);
		tab.popupSingle.SetActive(false);
		tab.popupDouble = Kit.Obj("UpgradePopupDouble", panel);
		tab.popupNameDouble = Kit.Label("UpgradePopupDoubleTitle", tab.popupDouble);
		tab.popupPriceToothDouble = Kit.Label("UpgradePopupDoubleTeeth", tab.popupDouble);
		tab.popupPriceFangsDouble = Kit.Label("UpgradePopupDoubleFangs", tab.popupDouble);
		Kit.Btn("UpgradeYesDouble", tab.popupDouble, tab.Purchase);
		Kit.Btn("UpgradeNoDouble", tab.popupDouble, tab.PopUpExit);
		tab.popupDouble.SetActive(false);
	}
}

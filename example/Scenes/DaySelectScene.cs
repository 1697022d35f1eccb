/*
 * Builds the day-select scene's objects in code: a root Money object, a menu canvas, and three
 * pages (days, slots, money) whose tabs all go through one LevelSelectMenuMano. Build makes the
 * shared pieces first (sound, ads, the slot-prize weapon list, the duck counter) and hands them to
 * BuildDays, BuildSlots and BuildMoneyPage. Each of those wires its page and returns the component
 * the ad results must reach. Only once all three exist does Build route the AdsManager's events to
 * them. Popups are built active so their buttons can be added, then switched off.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>Build index 3: days and stars, the dance unlock, the one-time offer, the slot machine and ducks, the money page.</summary>
public static class DaySelectScene
{
	/// <summary>
	/// Sizes DaySelectMain.Levels and the Day1..DayN buttons together, so changing it adds or drops
	/// both at once.
	/// </summary>
	public const int Days = 5;

	/// <summary>The AllDanceNames asset, in unlock order (index 0 is the dance everyone has); the dance floor shows the same.</summary>
	public static readonly string[] Dances = { "Chicken Walk", "Scarecrow Sway", "Tractor Twist", "Barn Stomp", "Harvest Moon", "Rain Dance" };

	/// <summary>The slot symbols in SlotMachineMano's order.</summary>
	static readonly string[] Symbols = { "Teeth", "Ducks", "WeaponMod", "Present", "Fangs" };

	/// <summary>
	/// Grey that every star starts with; day.EnabledStar holds the lit colour.
	/// </summary>
	static readonly Color Off = new Color(0.3f, 0.3f, 0.3f, 1);

	public static void Build()
	{
		Kit.MenuSetup();
		// Money has no parent, so it sits apart from the canvas, and this one instance goes to
		// every page that spends or shows currency.
		Money money = Kit.Obj("Money", null, "Money").AddComponent<Money>();

		GameObject canvas = Kit.Obj("Canvas");
		LoadLevel load = Kit.MenuCanvas(canvas, 1, 4, 12);
		// Read rather than added: the UISFX comes from what MenuCanvas set up on the canvas, and
		// the days, the star counter and the slots all share it.
		UISFX sfx = canvas.GetComponent<UISFX>();
		AdsManager ads = canvas.AddComponent<AdsManager>();

		// The weapons the slot prizes work on, as the farm's shop saves them.
		MasterInWeapons master = Kit.Obj("Weapons", canvas).AddComponent<MasterInWeapons>();
		// Fills master.weapons in FarmScene.Weapons order, so index n in the list is the table's
		// weapon n, with WeaponINFO children under "Weapons".
		foreach (FarmScene.WeaponData d in FarmScene.Weapons) master.weapons.Add(FarmScene.Info(d, master.gameObject));

		LevelSelectMenuMano menu = canvas.AddComponent<LevelSelectMenuMano>();
		menu.paspausta = Color.yellow;
		menu.nepaspausta = Color.white;
		// The days label starts in the pressed colour because the days page is the one left active
		// at load; BuildSlots and BuildMoneyPage hide theirs.
		menu.selecttheday = Kit.Label("DaysTabLabel", Kit.Btn("DaysTab", canvas, menu.DaySelect).gameObject, "Select the day");
		menu.selecttheday.color = Color.yellow;
		GameObject slotsTab = Kit.Btn("SlotsTab", canvas, menu.SlotSelect).gameObject;
		// Argument 1 opens the money page; its close button passes 0.
		Kit.Btn("MoneyTab", canvas, () => menu.MoneyPurchasPageAppear(1));

		// A duck a day: the indicator on the slots tab tells one is there to spin.
		DuckAmountManager ducks = canvas.AddComponent<DuckAmountManager>();
		// The indicator is a child of the slots tab button, so it shows on the tab itself.
		ducks.duckIndicator = Kit.Picture("DuckIndicator", slotsTab).gameObject;
		Kit.Anim(ducks.duckIndicator, "DuckEatsCrumb", 1f);
		ducks.duckIndicator.AddComponent<TheDuckIndicator>();

		// ducks and master must already exist here, since BuildSlots stores them; the three
		// returned components are needed by the ad wiring below.
		OneTimerManager one = BuildDays(canvas, menu, load, sfx, money, ads);
		Slot777Mano slots = BuildSlots(canvas, menu, ducks, money, ads, master, sfx);
		DantistCabinet cabinet = BuildMoneyPage(canvas, menu, money, ads);

		// Each event gets its own TriggerEvent: money page, slots and the one-time offer are three
		// separate sets, so an ad result reaches only the page that asked.
		ads.VictoryCallback = Callback(cabinet.AdsSuccess);
		ads.FailureCallback = Callback(cabinet.AdsFailed);
		ads.NoInternetCallback = Callback(cabinet.NoInternet);
		ads.VictoryCallbackSlots = Callback(slots.WatchedAdLaunchSlot);
		ads.FailureCallbackSlots = Callback(slots.AdsFailure);
		ads.NoInternetCallbackSlots = Callback(slots.AdsNoInternet);
		// The one-time offer's ad: a skip or no internet is a failure, as on the revive flow.
		ads.VictoryCallbackRevive = Callback(one.WatchAdSucces);
		ads.FailureCallbackRevive = Callback(one.WatchAdFailed);
	}

	/// <summary>
	/// Wraps a parameterless action as a TriggerEvent listener, dropping the BaseEventData argument
	/// the event passes.
	/// </summary>
	static EventTrigger.TriggerEvent Callback(UnityAction call)
	{
		EventTrigger.TriggerEvent e = new EventTrigger.TriggerEvent();
		e.AddListener(_ => call());
		return e;
	}

	/// <summary>
	/// A child object with a label named name + "Text"; it is returned active so callers can add
	/// buttons before hiding it.
	/// </summary>
	static GameObject Popup(string name, GameObject parent, string text)
	{
		GameObject p = Kit.Obj(name, parent);
		Kit.Label(name + "Text", p, text);
		return p;
	}

	/// <summary>
	/// A label that starts hidden; only the reference goes to OnTimersPopUps.
	/// </summary>
	static GameObject Boost(string name, GameObject offer, string text)
	{
		GameObject b = Kit.Label(name, offer, text).gameObject;
		b.SetActive(false);
		return b;
	}

	static OneTimerManager BuildDays(GameObject canvas, LevelSelectMenuMano menu, LoadLevel load, UISFX sfx, Money money, AdsManager ads)
	{
		GameObject page = Kit.Obj("DaysPage", canvas);
		// Not deactivated, so this is the page visible when the scene opens.
		menu.LevelSelect = page;
		DaySelectMain main = page.AddComponent<DaySelectMain>();
		main.Select = Color.yellow;
		main.Unselect = Color.white;
		main.Levels = new DaySelectDay[Days];
		for (int i = 0; i < Days; i++)
		{
			string n = "Day" + (i + 1);
			// Declared before the button so the click lambda can capture it; it is set on the next
			// line, and each pass of the loop has its own day, so every button calls its own
			// DaySelectDay.
			DaySelectDay day = null;
			Button b = Kit.Btn(n, page, () => day.Button());
			day = b.gameObject.AddComponent<DaySelectDay>();
			// Day is 1-based while Levels is 0-based: i = 0 gives the "Day1" button, Day 1, stored
			// in Levels[0].
			day.Day = i + 1;
			day.daySelect = main;
			day.soundFX = sfx;
			day.EnabledStar = Color.yellow;
			// The button's Image doubles as the selection highlight that main.Select and
			// main.Unselect colour.
			day.Select = b.gameObject.AddComponent<Image>();
			Kit.Label(n + "Label", b.gameObject, "Day " + (i + 1));
			day.Lock = Kit.Label(n + "Lock", b.gameObject, "locked").gameObject;
			(day.Star1 = Kit.Picture(n + "Star1", b.gameObject)).color = Off;
			(day.Star2 = Kit.Picture(n + "Star2", b.gameObject)).color = Off;
			(day.Star3 = Kit.Picture(n + "Star3", b.gameObject)).color = Off;
			main.Levels[i] = day;
		}

		GameObject counter = Kit.Obj("StarCounter", page);
		// Kit.Anim returns the Animation, whose indexer gives a clip's state; only the jumping
		// clip loops, and StarStill keeps its default wrap.
		Kit.Anim(counter, "StarJumpsAround", 1f)["StarJumpsAround"].wrapMode = WrapMode.Loop;
		Kit.Anim(counter, "StarStill", 0.1f);
		StarCounting stars = counter.AddComponent<StarCounting>();
		counter.AddComponent<Button>().onClick.AddListener(stars.ButtonClick);
		main.starCounting = stars;
		stars.starText = Kit.Label("StarCount", counter, "0");
		stars.soundFX = sfx;
		stars.loadLevel = load;
		// Made in memory rather than loaded; it gets the Dances array itself, not a copy.
		stars.danceNames = ScriptableObject.CreateInstance<AllDanceNames>();
		stars.danceNames.danceName = Dances;
		stars.popUp = Popup("DanceUnlockedPopUp", page, "New dance unlocked!");
		// A child of the popup, so it shows and hides along with it.
		stars.danceName = Kit.Label("NewDanceName", stars.popUp);
		Kit.Btn("CloseDancePopUp", stars.popUp, stars.ClosePopUp);
		stars.popUp.SetActive(false);
		Kit.Btn("ToDanceFloor", page, stars.GoToDanceFloor);

		// The go-to-day button: a random boost offered, or straight to the day.
		GameObject go = Kit.Obj("GoToDay", page);
		OneTimerManager one = go.AddComponent<OneTimerManager>();
		go.AddComponent<Button>().onClick.AddListener(one.OneTimer);
		one.money = money;
		one.loadLevel = load;
		// Shared by the offer and not-enough popups: the manager is told first, then the revive ad
		// is shown, and its result returns through the revive callbacks set in Build.
		UnityAction watch = () => { one.WatchAd(); ads.ShowAdRevive(); };

		// Parented to the canvas, not the days page, so these popups are siblings of the pages.
		one.specialOffer = Popup("SpecialOffer", canvas, "A boost for today: 3 fangs or an ad");
		OnTimersPopUps names = one.specialOffer.AddComponent<OnTimersPopUps>();
		names.oneTimerManager = one;
		names.doubleAmmo = Boost("OfferDoubleAmmo", one.specialOffer, "Double ammo");
		names.magnet = Boost("OfferMagnet", one.specialOffer, "Strong magnet");
		names.doubleTeeth = Boost("OfferDoubleTeeth", one.specialOffer, "Double teeth");
		names.ironFist = Boost("OfferIronFists", one.specialOffer, "Iron fists");
		Kit.Btn("OfferPayFangs", one.specialOffer, one.PayFangs);
		Kit.Btn("OfferWatchAd", one.specialOffer, watch);
		// Declining skips the boost and goes straight to the level load.
		Kit.Btn("OfferNoThanks", one.specialOffer, one.LoadLevel);
		one.success = Popup("OfferSuccess", canvas, "Boost ready");
		Kit.Btn("OfferGo", one.success, one.GoodToGo);
		one.notEnough = Popup("OfferNotEnough", canvas, "Not enough fangs");
		Kit.Btn("NotEnoughWatchAd", one.notEnough, watch);
		Kit.Btn("NotEnoughNoThanks", one.notEnough, one.LoadLevel);
		one.noAd = Popup("OfferNoAd", canvas, "No ad right now");
		Kit.Btn("NoAdPayFangs", one.noAd, one.PayFangs);
		Kit.Btn("NoAdNoThanks", one.noAd, one.LoadLevel);
		one.failure = Popup("OfferFailure", canvas, "No boost today");
		// Has no button of its own here; FailurePopUpOneTimer gets the manager instead.
		one.failure.AddComponent<FailurePopUpOneTimer>().oneTimerManager = one;
		foreach (GameObject p in new[] { one.specialOffer, one.success, one.notEnough, one.noAd, one.failure }) p.SetActive(false);
		return one;
	}

	static Slot777Mano BuildSlots(GameObject canvas, LevelSelectMenuMano menu, DuckAmountManager ducks, Money money, AdsManager ads, MasterInWeapons master, UISFX sfx)
	{
		GameObject page = Kit.Obj("SlotsPage", canvas);
		menu.Slot777 = page;
		// Both components sit on the page object and each holds the other.
		SlotMachineMano machine = page.AddComponent<SlotMachineMano>();
		Slot777Mano slots = page.AddComponent<Slot777Mano>();
		machine.duckAmountManager = ducks;
		machine.slot777Mano = slots;
		machine.spinTime = 1f;
		machine.reelDelay = 0.25f;
		machine.ducksCount = Kit.Label("DucksCount", page);
		DucksBiggerAnim pop = machine.ducksCount.gameObject.AddComponent<DucksBiggerAnim>();
		pop.anim = Kit.Anim(pop.gameObject, "DucksSkPop", 0.3f);
		// Each pull runs the machine's lever and then the duck count's pop animation.
		Kit.Btn("Lever", page, () => { machine.Lever(); pop.PlayDuckSkaiciausAnim(); });
		machine.reels = new Transform[3];
		for (int r = 0; r < 3; r++) machine.reels[r] = Kit.Obj("Reel" + (r + 1), page).transform;
		// One icon per symbol, in Symbols order, so index s is the same symbol as in
		// SlotMachineMano; each starts hidden.
		machine.symbolIcons = new SpinMano[Symbols.Length];
		for (int s = 0; s < Symbols.Length; s++)
		{
			GameObject icon = Kit.Obj("Icon" + Symbols[s], page);
			icon.AddComponent<Image>();
			machine.symbolIcons[s] = icon.AddComponent<SpinMano>();
			machine.symbolIcons[s].Alive = 0.5f;
			icon.SetActive(false);
		}

		slots.slotsMachineMano = machine;
		slots.money = money;
		slots.ads = ads;
		slots.masterInWeapons = master;
		slots.audio = sfx;
		slots.WinPopUp = Popup("SlotWinPopUp", page, "You won");
		slots.Winningtxt = Kit.Label("WinningText", slots.WinPopUp);
		Kit.Btn("CloseWin", slots.WinPopUp, slots.PopUpOff);
		// The only page that offers a spin without ducks, by fang or by ad; the ad's result comes
		// back through the slots callbacks.
		slots.NotEnoughPopUp = Popup("NoDucksPopUp", page, "No ducks: spin for a fang or an ad");
		Kit.Btn("SpinForFang", slots.NotEnoughPopUp, slots.BuyWithFangs);
		Kit.Btn("SpinForAd", slots.NotEnoughPopUp, slots.WatchAd);
		Kit.Btn("CloseNoDucks", slots.NotEnoughPopUp, slots.PopUpOff);
		slots.NotEnoughFangsPopUp = Popup("NoFangsPopUp", page, "Not enough fangs");
		Kit.Btn("CloseNoFangs", slots.NotEnoughFangsPopUp, slots.PopUpOff);
		slots.AdsNoInternetPopUp = Popup("SlotsNoInternet", page, "No internet");
		Kit.Btn("CloseSlotsNoInternet", slots.AdsNoInternetPopUp, slots.PopUpOff);
		slots.AdsFailurePopUp = Popup("SlotsAdFailed", page, "The ad did not finish");
		Kit.Btn("CloseSlotsAdFailed", slots.AdsFailurePopUp, slots.PopUpOff);
		// A bare Button with no listener, hidden with the popups; Slot777Mano holds it.
		slots.PopUpPressBlock = Kit.Obj("PressBlock", page).AddComponent<Button>();
		foreach (GameObject p in new[] { slots.WinPopUp, slots.NotEnoughPopUp, slots.NotEnoughFangsPopUp, slots.AdsNoInternetPopUp, slots.AdsFailurePopUp, slots.PopUpPressBlock.gameObject }) p.SetActive(false);

		SlotsExplenation help = page.AddComponent<SlotsExplenation>();
		help.ExplenationObj = Popup("SlotsExplanation", page, "Pull the lever for a duck; three alike win");
		Kit.Btn("CloseSlotsHelp", help.ExplenationObj, help.ExplenationOff);
		help.ExplenationObj.SetActive(false);
		Kit.Btn("SlotsHelp", page, help.ExplenationOn);
		// Hidden until the slots tab shows it through the menu.
		page.SetActive(false);
		return slots;
	}

	static DantistCabinet BuildMoneyPage(GameObject canvas, LevelSelectMenuMano menu, Money money, AdsManager ads)
	{
		GameObject page = Kit.Obj("MoneyPage", canvas);
		menu.MoneyPurchase = page;
		MoneyPurchaseText texts = page.AddComponent<MoneyPurchaseText>();
		texts.money = money;
		texts.Tooth = Kit.Label("PageTeeth", page);
		texts.Fangs = Kit.Label("PageFangs", page);
		Kit.Btn("CloseMoneyPage", page, () => menu.MoneyPurchasPageAppear(0));

		// The dentist cabinet: a reward ad, and the publisher's 50/120/300 packs in its shop.
		DantistCabinet cabinet = page.AddComponent<DantistCabinet>();
		// Starts the plain reward ad; its result returns via VictoryCallback and the others, which
		// Build points at this cabinet.
		Kit.Btn("WatchAdForTeeth", page, ads.ShowAd);
		cabinet.AdsFinnishedPopUp = Popup("AdRewardPopUp", page, "Thanks for watching");
		// Listeners run in order: the popup closes first, then the page's teeth and fangs labels
		// refresh to show the reward.
		Kit.Btn("CloseAdReward", cabinet.AdsFinnishedPopUp, cabinet.CloseSuccessPopUp).onClick.AddListener(texts.UpdateText);
		cabinet.AdsFailedPopUp = Popup("AdFailedPopUp", page, "The ad did not finish");
		Kit.Btn("CloseAdFailed", cabinet.AdsFailedPopUp, cabinet.CloseFailedPopUp);
		cabinet.NoIneternetPopUp = Popup("NoInternetPopUp", page, "No internet");
		Kit.Btn("CloseNoInternet", cabinet.NoIneternetPopUp, cabinet.CloseNoInternetPopUp);
		cabinet.ShangDian = Kit.Obj("Shop", page);
		// The shop is only toggled here; its close button hides it again.
		cabinet.ShangDianBtn = Kit.Btn("OpenShop", page, () => cabinet.ShangDian.SetActive(true));
		Kit.Btn("Buy50", cabinet.ShangDian, cabinet.AdsSuccess50);
		Kit.Btn("Buy120", cabinet.ShangDian, cabinet.AdsSuccess120);
		Kit.Btn("Buy300", cabinet.ShangDian, cabinet.AdsSuccess300);
		Kit.Btn("CloseShop", cabinet.ShangDian, () => cabinet.ShangDian.SetActive(false));
		foreach (GameObject p in new[] { cabinet.AdsFinnishedPopUp, cabinet.AdsFailedPopUp, cabinet.NoIneternetPopUp, cabinet.ShangDian }) p.SetActive(false);

		// The store's jaw packs: buttons wait for the product list; a paid purchase shows its reward screen.
		IAPManager iap = page.AddComponent<IAPManager>();
		// One GoodToGoIAP instance, stored both in the IAPManager and locally for filling in
		// below.
		GoodToGoIAP ready = iap.goodToGoIAP = page.AddComponent<GoodToGoIAP>();
		string[] packs = { "PartialJaw", "HalfJaw", "FullJaw" };
		UnityAction[] buys = { iap.BuyPartialJaw, iap.BuyHalfJaw, iap.BuyFullJaw };
		// Parallel arrays indexed by pack: i = 1 is HalfJaw, bought through BuyHalfJaw, giving
		// 3000 teeth and 30 fangs with the label "+ 3000 teeth, + 30 fangs".
		int[] teeth = { 1000, 3000, 8000 }, fangs = { 10, 30, 80 };
		Button[] buttons = new Button[3];
		GameObject[] loading = new GameObject[3], images = new GameObject[3], success = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			buttons[i] = Kit.Btn("Buy" + packs[i], page, buys[i]);
			// Buttons start disabled; GoodToGoIAP gets them together with their loading and image
			// objects.
			buttons[i].interactable = false;
			loading[i] = Kit.Obj(packs[i] + "Loading", buttons[i].gameObject);
			images[i] = Kit.Hidden(packs[i] + "Image", buttons[i].gameObject);
			// s is new on each pass, so each close button hides its own popup.
			GameObject s = success[i] = Popup(packs[i] + "Success", page, "+ " + teeth[i] + " teeth, + " + fangs[i] + " fangs");
			IAPReward reward = s.AddComponent<IAPReward>();
			reward.money = money;
			reward.teethAmount = teeth[i];
			reward.fangsAmount = fangs[i];
			Kit.Btn("Close" + packs[i] + "Success", s, () => s.SetActive(false)).onClick.AddListener(texts.UpdateText);
			s.SetActive(false);
		}
		ready.button1 = buttons[0]; ready.button2 = buttons[1]; ready.button3 = buttons[2];
		ready.loading1 = loading[0]; ready.loading2 = loading[1]; ready.loading3 = loading[2];
		ready.image1 = images[0]; ready.image2 = images[1]; ready.image3 = images[2];
		iap.PartialJawSuccess = success[0];
		iap.HalfJawSuccess = success[1];
		iap.FullJawSuccess = success[2];
		// Hidden until the money tab opens it with MoneyPurchasPageAppear(1).
		page.SetActive(false);
		return cabinet;
	}
}

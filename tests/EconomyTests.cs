// Coins, shop, purchases, levels, rewards and achievements, through the game's classes in a room scene built
// as the game's scenes hold it (HudScenaTest in Setup.cs). Billing answers unpaid: a purchase arrives only when a test
// delivers it.
using UnityEngine;
using Xunit;

public class EconomyTests : HudScenaTest
{
	// ---- coin counter ----

	[Fact]
	public void CoinCounterCountsUpToTheBalanceAndGrowsItsButton()
	{
		// The balance is seeded before Soba() so the counter's first frame shows exactly 500, and
		// at that value grafika2 is the button graphic expected to be on.
		PlayerPrefs.SetInt("brojKoina", 500);
		Soba();
		// The button is built inactive so its text and five graphics can be wired before
		// activation runs its start-up code; it reuses the room's first coin text, so both read
		// the same value.
		var dugme = Inactive<CoinsHolderDugme>("CoinsHolderDugme");
		Transform holder = dugme.transform;
		dugme.brojCoinaTxt = koini.brojCoinaTextovi[0];
		dugme.grafika1 = Child("g1", holder); dugme.grafika2 = Child("g2", holder); dugme.grafika3 = Child("g3", holder);
		dugme.grafika4 = Child("g4", holder); dugme.grafika5 = Child("g5", holder);
		dugme.gameObject.SetActive(true);
		// A star is launched toward x = 4 at speed 10. After 0.7 s it is expected to sit exactly
		// on its target, and by 1.0 s it must be destroyed. Unity's overloaded == reports a
		// destroyed object as null.
		var zvezda = Inactive("Zvezdica");
		var let = zvezda.AddComponent<KretanjeZvezdica>();
		let.target = new Vector3(4f, 0f, 0f);
		let.speed = 10f;
		zvezda.SetActive(true);
		Host.Frame();
		Assert.Equal("500", koini.brojCoinaTextovi[0].text);
		Assert.True(dugme.grafika2.activeSelf);

		// Only the static balance is raised, not PlayerPrefs. Within one second in total the text
		// must count from 500 up to 1500, and the button must swap grafika2 for grafika3.
		CoinsKontroler.brojKoina += 1000;
		Host.Run(0.7f);
		Assert.Equal(new Vector3(4f, 0f, 0f), zvezda.transform.position);
		Host.Run(0.3f);
		Assert.Equal("1500", koini.brojCoinaTextovi[0].text);
		Assert.True(dugme.grafika3.activeSelf);
		Assert.False(dugme.grafika2.activeSelf);
		Assert.True(zvezda == null);
	}

	[Fact]
	public void ResumeShowsTheSavedBalanceAtOnce()
	{
		PlayerPrefs.SetInt("brojKoina", 500);
		Soba();
		Host.Frame();
		// The saved balance changes behind the controller after the first frame. A pause followed
		// by a resume must reread PlayerPrefs, so the static and the text both show 80 at once,
		// with no counting frames.
		PlayerPrefs.SetInt("brojKoina", 80);
		Host.Pause(true);
		Host.Pause(false);
		Assert.Equal(80, CoinsKontroler.brojKoina);
		Assert.Equal("80", koini.brojCoinaTextovi[0].text);
	}

	[Fact]
	public void CoinsAreTakenOnlyWhenThereAreEnough()
	{
		PlayerPrefs.SetInt("brojKoina", 500);
		Soba();
		Host.Frame();
		// Asking for 501 when only 500 is held must refuse and leave the balance alone. Asking for
		// exactly 500 passes, and the saved balance drops to 0, so the check also takes the coins.
		Assert.False(koini.ProveriDaLiImaDovoljnoKoina(501));
		Assert.Equal(500, CoinsKontroler.brojKoina);
		Assert.True(koini.ProveriDaLiImaDovoljnoKoina(500));
		Assert.Equal(0, PlayerPrefs.GetInt("brojKoina"));
	}

	// ---- coin shop ----

	static readonly string[] artikli = { "item0Video", "item1InviteFriends", "item2LikeCompany", "item3LikeGame", "item4Tweet",
		"item5FollowTwitter", "item6Share", "item7FollowVK", "item8YouTube", "item9PlayGames", "item10PlayGames2", "item11InApp",
		"item12SpecilaOffer", "item13Restore", "item14Subscribe", "item15Coins1", "item16Coins2", "item17DoubleCoins", "item18Coins3" };

	/// <summary>
	/// Wires shop screen ekrani[6] with six price texts and one button per entry of artikli, in the
	/// same order, so Dugmici[i] is the button named artikli[i]. Each button's starting position is
	/// copied into PozicijeDugmica.
	/// </summary>
	ShopZaCoinsEkran Prodavnica()
	{
		var shop = Na<ShopZaCoinsEkran>(ekrani[6]);
		shop.ceneInapovaTXT = new TextMesh[6];
		for (int i = 0; i < 6; i++) shop.ceneInapovaTXT[i] = Child("cena" + i, ekrani[6].transform).AddComponent<TextMesh>();
		shop.Dugmici = new Transform[artikli.Length];
		shop.PozicijeDugmica = new Vector3[artikli.Length];
		for (int i = 0; i < artikli.Length; i++)
		{
			shop.Dugmici[i] = Dugme(artikli[i], shop.sliderHolder.gameObject).transform;
			shop.PozicijeDugmica[i] = shop.Dugmici[i].position;
		}
		return shop;
	}

	[Fact]
	public void ShopPaysForALikeAndSellsCoinsOnlyWhenThePurchaseIsDelivered()
	{
		PlayerPrefs.SetInt("brojKoina", 500);
		// ImaFacebook is given a value before Soba() so it is already saved when the room starts;
		// the shop test without a connection sets it too.
		PlayerPrefs.SetString("ImaFacebook", "sadsad");
		Soba();
		var shop = Prodavnica();
		Host.Frame();
		// The shop is opened through the flow hub and given 0.2 s before its buttons and price
		// texts are read.
		protok.UpaliShopZaCoins();
		Host.Run(0.2f);
		Assert.True(shop.Dugmici[0].gameObject.activeSelf);   // the ad stand-in has a video
		Assert.Equal("5.99$", shop.ceneInapovaTXT[0].text);

		// Dugmici[2] is item2LikeCompany. Tapping it must make the native like call with the
		// language, pay 100 coins at once (500 to 600) and write the LikeCompany key.
		Tap(shop.Dugmici[2].gameObject);
		Assert.Contains("Android.RazneFunkcije(CallFBLikeCompany, Engleski)", Host.Calls);
		Assert.Equal(600, PlayerPrefs.GetInt("brojKoina"));
		Assert.True(PlayerPrefs.HasKey("LikeCompany"));

		// Dugmici[15] is item15Coins1. The tap only asks billing for PileOfCoins, and since
		// billing answers unpaid, the balance is still 600 half a second later.
		Tap(shop.Dugmici[15].gameObject);
		Assert.Contains("Android.KupiConsumableInApp(PileOfCoins)", Host.Calls);
		Host.Run(0.5f);
		Assert.Equal(600, PlayerPrefs.GetInt("brojKoina"));

		// The purchase arrives as a native message to Komunikacija. It credits 1000 (600 to 1600)
		// to both the saved and the static balance and opens dijalog[6] showing +1000.
		Host.NativeSend("Komunikacija", "KupioInApp", "PileOfCoins");
		Assert.Equal(1600, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(1600, CoinsKontroler.brojKoina);
		Assert.True(dijalog[6].activeSelf);
		Assert.Equal("+1000", protok.rewardText.text);
	}

	[Fact]
	public void ShopWithoutTheNetAsksNothingAndPaysNothing()
	{
		PlayerPrefs.SetInt("brojKoina", 500);
		PlayerPrefs.SetString("ImaFacebook", "sadsad");
		Soba();
		var shop = Prodavnica();
		Host.Frame();
		protok.UpaliShopZaCoins();
		Host.Run(0.2f);
		// The connection flag is cleared after the shop is open, so only the tap's own check sees
		// it. The like must be refused with the NemaNet native message, pay nothing and write no
		// LikeCompany key.
		Komunikacija.ImaNet = false;
		Tap(shop.Dugmici[2].gameObject);
		Assert.Contains("Android.RazneFunkcije(NemaNet, Engleski)", Host.Calls);
		Assert.Equal(500, PlayerPrefs.GetInt("brojKoina"));
		Assert.False(PlayerPrefs.HasKey("LikeCompany"));
	}

	[Fact]
	public void ShopOpenedFromTheFridgeGoesBackToTheFridge()
	{
		Soba();
		Prodavnica();
		Host.Frame();
		protok.UpaliShopZaCoins();
		Host.Frame();
		// The flag is raised after the shop is already open, so it is Escape's handler that must
		// read it, clear it and open dijalog[25].
		Frizider7Potions.shopIzFrizidera = true;
		PressKey(KeyCode.Escape);
		Assert.False(Frizider7Potions.shopIzFrizidera);
		Assert.True(dijalog[25].activeSelf);
	}

	// ---- full game and special offer ----

	BuyFullGameEkran KupiIgru()
	{
		// Fills full-game screen ekrani[15] with the preview groups it cycles through: three
		// costumes, three hairs, four outfits, three hats and two glasses.
		var buy = Na<BuyFullGameEkran>(ekrani[15]);
		buy.costumesOut = Many("kostim", 3, ekrani[15].transform, true);
		buy.costumesHairs = Many("kosa", 3, ekrani[15].transform, true);
		buy.OutFit = Many("outfit", 4, ekrani[15].transform, true);
		buy.Kape = Many("kapa", 3, ekrani[15].transform, true);
		buy.Naocare = Many("naocare", 2, ekrani[15].transform, true);
		return buy;
	}

	[Fact]
	public void FullGameIsAskedForUnpaidAndADeliveredPurchaseOpensTheThankYouDialog()
	{
		PlayerPrefs.SetInt("brojKoina", 500);
		Soba();
		var buy = KupiIgru();
		var kupi = Dugme("BuyFullGameDugme", ekrani[15]);
		Na<PosleKupovineDIjalog>(dijalog[21]);
		var ok = Dugme("OKDugme", dijalog[21]);
		var settings = Inactive<settingsEkranCeo>("settingsEkranCeo");
		// Settings gets one restore button and is activated before any purchase; while the game is
		// unbought, that button is expected to show.
		settings.restoreDugme = Many("restore", 1, settings.transform, true);
		settings.gameObject.SetActive(true);
		Host.Frame();
		Assert.True(settings.restoreDugme[0].activeSelf);
		protok.UpaliBuyFullGame();
		// Preview timing: 0.6 s after opening, the first costume shows; by 2.1 s the second has
		// replaced it.
		Host.Run(0.6f);
		Assert.True(buy.costumesOut[0].activeSelf);
		Host.Run(1.5f);
		Assert.True(buy.costumesOut[1].activeSelf);
		Assert.False(buy.costumesOut[0].activeSelf);

		// The tap only asks billing for InAppFullGame, so a second later KupioIgru is still
		// absent.
		Tap(kupi);
		Assert.Contains("Android.BuyFullGame(InAppFullGame)", Host.Calls);
		Host.Run(1f);
		Assert.False(PlayerPrefs.HasKey("KupioIgru"));

		// Delivering InAppFullGame writes KupioIgru, adds 30000 coins (500 to 30500), closes
		// ekrani[15] and opens dijalog[21] with timeScale at 0. Tapping OK must close the dialog
		// and put timeScale back to 1.
		Host.NativeSend("Komunikacija", "KupioInApp", "InAppFullGame");
		Assert.True(PlayerPrefs.HasKey("KupioIgru"));
		Assert.Equal(30500, PlayerPrefs.GetInt("brojKoina"));
		Assert.True(dijalog[21].activeSelf);
		Assert.False(ekrani[15].activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Host.Frame();
		Tap(ok);
		Assert.False(dijalog[21].activeSelf);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void SpecialOfferBuysTheOfferWhileItRunsAndItsXGoesBackToTheShop()
	{
		Soba();
		var offer = Na<SpecialOfferDijalog>(ekrani[18]);
		offer.costumesOut = Many("kostim", 3, ekrani[18].transform, true);
		offer.costumesHairs = Many("kosa", 3, ekrani[18].transform, true);
		offer.OutFit = Many("outfit", 4, ekrani[18].transform, true);
		offer.Kape = Many("kapa", 3, ekrani[18].transform, true);
		offer.Naocare = Many("naocare", 2, ekrani[18].transform, true);
		var kupi = Dugme("BuySpecialDugme", ekrani[18]);
		var x = Dugme("xDugmeBuyFullGame", ekrani[18]);
		Host.Frame();
		// Both statics are set by hand. prikaziSpecial lets the offer run, and buyFullGameIzShopa
		// makes the X return to shop ekrani[6] and clear that flag.
		Komunikacija.prikaziSpecial = true;
		ShopZaCoinsEkran.buyFullGameIzShopa = true;
		protok.UpaliSpecialOffer();
		Host.Frame();
		// The discounted price text must read 3.99$; buying asks billing for InAppSpecialOffer.
		Assert.Equal("3.99$", offer.cenaSaPopustom.text);
		Tap(kupi);
		Assert.Contains("Android.SpecialOffer(InAppSpecialOffer)", Host.Calls);
		Tap(x);
		Assert.True(ekrani[6].activeSelf);
		Assert.False(ShopZaCoinsEkran.buyFullGameIzShopa);
	}

	// ---- levels ----

	[Fact]
	public void PointsAtTheTargetRaiseTheLevelAndShowTheLevelUpScreen()
	{
		// At level 2 with 100 points, the target is expected to be met. After two seconds the
		// level is 3, points are back to 0, the HUD reads LEVEL 3 with 0/150, level-up screen
		// ekrani[2] shows and a cloud auto-save is requested.
		PlayerPrefs.SetInt("TrenutniLevel", 2);
		PlayerPrefs.SetInt("TrenutniPoeni", 100);
		Soba();
		Host.Run(2f);
		Assert.Equal(3, PlayerPrefs.GetInt("TrenutniLevel"));
		Assert.Equal(0, PlayerPrefs.GetInt("TrenutniPoeni"));
		Assert.Equal("LEVEL 3", nivo.levelNumberText.text);
		Assert.Equal("0/150", nivo.progressText1.text);
		Assert.True(ekrani[2].activeSelf);
		Assert.Contains("GooglePlay.AutoSave()", Host.Calls);
	}

	[Fact]
	public void LevelSixtySevenIsDoneAtItsOwnTargetOf1400()
	{
		// Level 67 with 1400 points must complete to 68. With the pet at size 6, the screen that
		// shows is ekrani[12].
		PlayerPrefs.SetInt("TrenutniLevel", 67);
		PlayerPrefs.SetInt("TrenutniPoeni", 1400);
		PlayerPrefs.SetInt("VelicinaPande", 6);
		Soba();
		Host.Run(2f);
		Assert.Equal(68, PlayerPrefs.GetInt("TrenutniLevel"));
		Assert.True(ekrani[12].activeSelf);
	}

	[Fact]
	public void EveryFifthLevelArmsAThirtyMinuteOffer()
	{
		PlayerPrefs.SetInt("TrenutniLevel", 4);
		PlayerPrefs.SetInt("VelicinaPande", 6);
		Soba();
		Host.Frame();
		Assert.False(nivo.specialOfferDugme.activeSelf);
		// The Y key is expected to finish the current level, taking 4 to 5.
		PressKey(KeyCode.Y);
		Assert.Equal(5, PlayerPrefs.GetInt("TrenutniLevel"));
		// Level 5 arms the offer: prikaziSpecial turns on, the discount button shows and its timer
		// reads 30:00, then 29:58 after two seconds.
		Assert.True(Komunikacija.prikaziSpecial);
		Assert.True(nivo.specialOfferDugme.activeSelf);
		Assert.Equal("30:00", nivo.vreme.text);
		Host.Run(2f);
		Assert.Equal("29:58", nivo.vreme.text);
	}

	[Fact]
	public void NoOfferAfterADeliveredFullGamePurchase()
	{
		PlayerPrefs.SetInt("TrenutniLevel", 4);
		PlayerPrefs.SetInt("VelicinaPande", 6);
		Soba();
		Host.Frame();
		// The full-game purchase is delivered before the level-up, so reaching level 5 must not
		// arm the offer or show its button.
		Host.NativeSend("Komunikacija", "KupioInApp", "InAppFullGame");
		PressKey(KeyCode.Y);
		Assert.Equal(5, PlayerPrefs.GetInt("TrenutniLevel"));
		Assert.False(Komunikacija.prikaziSpecial);
		Assert.False(nivo.specialOfferDugme.activeSelf);
	}

	[Fact]
	public void APetAtTheLargestSizeDoesNotGrow()
	{
		PlayerPrefs.SetInt("TrenutniLevel", 4);
		PlayerPrefs.SetInt("VelicinaPande", 6);
		Soba();
		Host.Frame();
		PressKey(KeyCode.Y);
		// At size 6, the level-up leaves VelicinaPande at 6 and uses ekrani[2], not the growth
		// screen ekrani[17].
		Assert.Equal(6, PlayerPrefs.GetInt("VelicinaPande"));
		Assert.True(ekrani[2].activeSelf);
		Assert.False(ekrani[17].activeSelf);
	}

	// ---- level-up screens ----

	static LevelElement Element(int level, TypeOfDressElement tip, int ime) =>
		new LevelElement { level = level, typeOfElement = tip, nameOfElementIndex = ime };

	/// <summary>
	/// Builds an inactive items controller whose five room and character controllers share one
	/// object, seeds the living-room controller with the given elements, and creates item slots 0-2
	/// of both kinds under the screen, each with 29 icons and a text. The controller is activated
	/// last, after every field is set.
	/// </summary>
	ItemsControllScript Predmeti(GameObject ekran, params LevelElement[] dnevna)
	{
		var items = Na<ItemsControllScript>(Inactive("SetAllElements"));
		var sobe = new GameObject("DressKontrole");
		items.livingControll = sobe.AddComponent<DressLiving>();
		items.kitchenControll = sobe.AddComponent<DressKitchen>();
		items.bathroomControll = sobe.AddComponent<DressBathRoom>();
		items.bedroomControll = sobe.AddComponent<DressBedRoom>();
		items.characterControll = sobe.AddComponent<DressCharacter>();
		items.livingControll.elements.AddRange(dnevna);
		items.dressLocalization = sobe.AddComponent<DressUpLocalization>();
		foreach (string polje in new[] { "levelUpItem", "levelUpRasteItem" })
			for (int i = 0; i < 3; i++)
			{
				var item = Child(polje + i, ekran.transform);
				var prikaz = item.AddComponent<ElementsToUnlockInterface>();
				prikaz.icons = Many("ikona", 29, item.transform, true);
				prikaz.textt = item.AddComponent<TextMesh>();
				// Type.GetField(string) finds only public fields, so levelUpItem0-2 and
				// levelUpRasteItem0-2 must be public and named exactly polje + i, or SetValue is
				// called on null.
				typeof(ItemsControllScript).GetField(polje + i).SetValue(items, item);
			}
		items.gameObject.SetActive(true);
		return items;
	}

	[Fact]
	public void LevelUpScreenShowsTheLevelsItemsPaysCoinsAndGoesBackAfterFourSeconds()
	{
		PlayerPrefs.SetInt("TrenutniLevel", 2);
		PlayerPrefs.SetInt("VelicinaPande", 6);
		PlayerPrefs.SetInt("brojKoina", 500);
		Soba();
		var ekran = Na<LevelUpEkran>(ekrani[2]);
		// Level 3 unlocks a carpet and a hat, and level 4 a floor. Y takes level 2 to 3, so only
		// two slots fill: the first shows the carpet's name and icon 2, the second icon 25, and
		// the third stays hidden.
		ekran.itemsControll = Predmeti(ekrani[2], Element(3, TypeOfDressElement.LivingCarpets, 312),
			Element(3, TypeOfDressElement.DressHats, 5), Element(4, TypeOfDressElement.LivingFloors, 312));
		Host.Frame();
		PressKey(KeyCode.Y);
		var items = ekran.itemsControll;
		var prvi = items.levelUpItem0.GetComponent<ElementsToUnlockInterface>();
		Assert.Equal("Coloring Book", prvi.textt.text);
		Assert.True(prvi.icons[2].activeSelf);
		Assert.True(items.levelUpItem1.GetComponent<ElementsToUnlockInterface>().icons[25].activeSelf);
		Assert.False(items.levelUpItem2.activeSelf);
		// The level-up pays 30 coins, shown in the slot text and added to the saved balance (500
		// to 530).
		Assert.Equal("30", items.brojKoina1LevelUp.text);
		Assert.Equal(530, PlayerPrefs.GetInt("brojKoina"));

		// Taps are ignored before four seconds: at 3.5 s the screen stays. At 4.0 s a tap closes
		// it, brings back the shared room objects and sets posleLevelUp.
		Host.Run(3.5f);
		TapPrazno();
		Assert.True(ekrani[2].activeSelf);
		Host.Run(0.5f);
		TapPrazno();
		Assert.False(ekrani[2].activeSelf);
		Assert.True(protok.ZajednickoZaSobe.activeSelf);
		Assert.True(LevelUpEkran.posleLevelUp);
	}

	[Fact]
	public void GrowingToSizeFourCelebratesWithTheCakeThenReloadsTheRoomForTheBigPet()
	{
		PlayerPrefs.SetInt("TrenutniLevel", 4);
		// Level 4 to 5 with the pet at size 3 must grow it to size 4, so the growth screen
		// ekrani[17], marked with rasteEkran, is used.
		PlayerPrefs.SetInt("VelicinaPande", 3);
		Soba(24);
		var ekran = Na<LevelUpEkran>(ekrani[17]);
		ekran.rasteEkran = true;
		ekran.itemsControll = Predmeti(ekrani[17], Element(5, TypeOfDressElement.LivingCarpets, 312),
			Element(5, TypeOfDressElement.BedroomBeds, 312));
		ekran.cakeNumbers = Many("broj", 3, ekrani[17].transform, true);
		// The cake numbers get a SkinnedMeshRenderer because the screen sets blend-shape weights
		// on them; for level 5 the first number is expected at weight 100 on shape 4, with the
		// second number hidden.
		foreach (GameObject broj in ekran.cakeNumbers) broj.AddComponent<SkinnedMeshRenderer>();
		ekran.cakeFires = Many("svecica", 6, ekrani[17].transform, true);
		var konfete = Na<UgasiEmisijuPartiklaKonfetiRaste>(Child("Konfete", ekrani[17].transform));
		Host.Frame();
		PressKey(KeyCode.Y);
		Assert.Equal(4, PlayerPrefs.GetInt("VelicinaPande"));
		Assert.True(ekrani[17].activeSelf);
		Assert.Equal(100f, ekran.cakeNumbers[0].GetComponent<SkinnedMeshRenderer>().GetBlendShapeWeight(4));
		Assert.False(ekran.cakeNumbers[1].activeSelf);
		Assert.Equal(60f, konfete.par1.emissionRate);

		// Timeline: at 5 s a tap is still ignored, the confetti emission has fallen below 60 and
		// the candles burn. By 9.6 s the candles are out, and a tap sets povecaoJeModel, queues
		// scene 2, shows the loader and closes the screen.
		Host.Run(5f);
		TapPrazno();
		Assert.True(ekrani[17].activeSelf);
		Assert.True(konfete.par1.emissionRate < 60f);
		Assert.True(ekran.cakeFires[0].activeSelf);
		Host.Run(4.6f);
		Assert.False(ekran.cakeFires[0].activeSelf);
		TapPrazno();
		Assert.True(BeetweenScenesManager.povecaoJeModel);
		Assert.Equal(2, BeetweenScenesManager.sceneToLoad);
		Assert.True(protok.mainLoader.activeSelf);
		Assert.False(ekrani[17].activeSelf);
	}

	// ---- level info ----

	[Fact]
	public void LevelInfoShowsTheSizeAndSavesATypedName()
	{
		PlayerPrefs.SetInt("VelicinaPande", 2);
		Soba();
		var info = Na<LevelInfoEkran>(ekrani[3]);
		// The parser component is attached inactive; size 2 must read Toddler, and with no saved
		// name the default Emma is shown.
		info.xmlParser = Inactive<Localization>("Lokalizacija");
		var ime = Dugme("IzaberiImeDugme", ekrani[3]);
		Host.Frame();
		protok.UpaliLevelInfo();
		Host.Frame();
		Assert.Equal("Toddler", info.textVelicinePande.text);
		Assert.Equal("Emma", info.ime_karaktera_tekst.text);

		// Tapping the name button opens text input. Luna is saved and shown, but the longer name
		// typed next is rejected, so the saved name stays Luna.
		Tap(ime);
		Host.Type("Luna");
		Host.Frame();
		Assert.Equal("Luna", PlayerPrefs.GetString("ImeKaraktera"));
		Assert.Equal("Luna", info.ime_karaktera_tekst.text);
		Host.Type("Lunaaaaaaaaaaaa");
		Host.Frame();
		Assert.Equal("Luna", PlayerPrefs.GetString("ImeKaraktera"));
	}

	// ---- daily reward ----

	[Fact]
	public void DailyRewardOfTheThirdDayPaysOneHundredAndMarksTheDays()
	{
		PlayerPrefs.SetInt("brojKoina", 500);
		Soba();
		Komunikacija.prikaziDaily = true;
		// brojDanaDaily 2 is expected to mean the third day: it pays 100 (500 to 600), marks days
		// 1-2 passed, day 3 current and day 4 not passed.
		Komunikacija.brojDanaDaily = 2;
		var daily = Na<DailyRewardDialog>(dijalog[24]);
		daily.trenutni = Many("trenutni", 5, dijalog[24].transform, true);
		daily.predjeni = Many("predjeni", 5, dijalog[24].transform, true);
		daily.nepredjeni = Many("nepredjeni", 5, dijalog[24].transform, true);
		// The label is pre-filled with Day 1 so the assert proves the dialog rewrites it to Day 3.
		daily.day3prvi.text = "Day 1";
		var x = Dugme("xDugmeDaily", dijalog[24]);
		Host.Frame();
		Assert.True(dijalog[24].activeSelf);
		Assert.Equal(600, PlayerPrefs.GetInt("brojKoina"));
		Assert.True(daily.predjeni[0].activeSelf && daily.predjeni[1].activeSelf && daily.trenutni[2].activeSelf);
		Assert.True(daily.nepredjeni[3].activeSelf && !daily.predjeni[2].activeSelf);
		Assert.Equal("Day 3", daily.day3prvi.text);
		// Closing with X must also clear the shared aktivanDijalog flag, not just hide the box.
		Tap(x);
		Assert.False(dijalog[24].activeSelf);
		Assert.False(KontrolaDijaloga.aktivanDijalog);
	}

	// ---- rewarded video ----

	[Fact]
	public void AWatchedVideoInARoomPaysOneHundredAndShowsTheRewardUntilATap()
	{
		PlayerPrefs.SetInt("brojKoina", 500);
		Soba(2);
		Na<WatchVideoForCoins>(dijalog[5]);
		var poklon = Child("PoklonIliKovceg", dijalog[5].transform);
		Many("slika", 2, poklon.transform, true);
		poklon.AddComponent<VideoPoklonIliKovceg>();
		Na<RewardDijalog>(dijalog[6]);
		var gledaj = Dugme("WatchDugme", dijalog[5]);
		Host.Frame();
		// With prikaziKovceg set before opening, the gift-or-chest picker must show its first
		// image and hide the second.
		Komunikacija.prikaziKovceg = true;
		protok.UpaliWatchVideoDijalog();
		Host.Frame();
		Assert.True(poklon.transform.GetChild(0).gameObject.activeSelf);
		Assert.False(poklon.transform.GetChild(1).gameObject.activeSelf);

		// No native callback is sent, yet one frame after the tap the test expects the video
		// request, 100 coins (500 to 600), one counted video and dijalog[5] swapped for reward
		// dialog 6; an empty tap closes the reward.
		Tap(gledaj);
		Host.Frame();
		Assert.Contains("Android.PustiVideoReklame(ostalo)", Host.Calls);
		Assert.Equal(600, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(1, PlayerPrefs.GetInt("brojOdgledanihVidea"));
		Assert.True(dijalog[6].activeSelf);
		Assert.False(dijalog[5].activeSelf);
		TapPrazno();
		Assert.False(dijalog[6].activeSelf);
	}

	[Fact]
	public void TheGamesRewardPopupClosesOnlyItself()
	{
		Soba();
		Na<RewardGlavnaDijalog>(dijalog[11]);
		dijalog[2].SetActive(true);
		// Another dialog is opened underneath, so Escape must close only dijalog[11] and leave
		// dijalog[2] showing.
		dijalog[11].SetActive(true);
		Host.Frame();
		PressKey(KeyCode.Escape);
		Assert.False(dijalog[11].activeSelf);
		Assert.True(dijalog[2].activeSelf);
	}

	// ---- coin dialogs ----

	[Fact]
	public void NotEnoughCoinsGoOpensTheShop()
	{
		Soba();
		Na<NotEnoughCoinsDijalog>(dijalog[3]);
		var idi = Dugme("GoDugme", dijalog[3]);
		Host.Frame();
		protok.UpaliNotEnoughCoinsDijalog();
		Host.Frame();
		// Go must open shop ekrani[6], close dijalog[3] and clear aktivanDijalog.
		Tap(idi);
		Assert.True(ekrani[6].activeSelf);
		Assert.False(dijalog[3].activeSelf);
		Assert.False(KontrolaDijaloga.aktivanDijalog);
	}

	[Fact]
	public void LockedUntilBuyNowPaysItsUnsetPriceOfNothingAndCloses()
	{
		PlayerPrefs.SetInt("brojKoina", 500);
		Soba();
		Na<LockedUntilDijalog>(dijalog[4]);
		var kupi = Dugme("BuyNowDugme", dijalog[4]);
		Host.Frame();
		protok.UpaliLockedUntilLevelDijalog();
		Host.Frame();
		// Neither dijalog[4] nor dijalog[3], the not-enough-coins box in the test above, may be
		// open after the tap, since a price of zero is affordable with 500.
		Tap(kupi);
		Assert.False(dijalog[4].activeSelf);
		Assert.False(dijalog[3].activeSelf);
		Assert.Equal(500, PlayerPrefs.GetInt("brojKoina"));   // its price is never set: 0
	}

	// ---- achievements ----

	[Fact]
	public void AnEatenHotDogAdvancesItsAchievement()
	{
		NewAchievements();
		// SendMessage calls the named method on the counter object. Because the whole call list is
		// compared, these two messages must produce exactly this progress report and then this
		// unlock, and no other native call.
		GameObject.Find("brojacAchivement").SendMessage("HotDog");
		GameObject.Find("brojacAchivement").SendMessage("SlikaoSeSaPandom");
		Assert.Equal(new[] { "GooglePlay.PodesiProgress(1, 14)", "GooglePlay.OtkljucajAch(12)" }, Host.Calls);
	}
}

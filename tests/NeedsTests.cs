// Pet needs: the room meters on the energy controller, the need and potion dialogs, the quit dialog, the sound
// player and the display helpers, built as a room scene holds them.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class NeedsTests : GameTest
{
	/// <summary>
	/// Room sets these fields, and SickDialog, TiredDialog, MiniGames, Potions and QuitDialog read
	/// them, so each test calls Room before any of those builders.
	/// </summary>
	KontrolaZvuka zvuk;
	KontrolaDijaloga dijalozi;
	KontrolaEnergija energije;
	KontrolaProtokaKrozEkrane protok;
	Camera hud;

	public NeedsTests()
	{
		// These flags are static, so they outlast the objects of one test; xUnit builds a new
		// instance for each test, so this constructor clears them before every test.
		KontrolaDijaloga.aktivanDijalog = false;
		Komunikacija.Chartboost = false;
		DnevnaSoba.mazisGa = false;
		SpavacaSoba.spavaAvatar = false;
		KontrolaProtokaKrozEkrane.toTiredIzMiniGames = false;
	}

	/// The sound player, the HUD camera, the energy controller and the flow, unstarted (its Start lays out the rooms: the
	/// flow's job), with its dialogs (28, all hidden): the rooms and dialogs only call its methods.
	void Room()
	{
		zvuk = NewSounds();
		hud = NewHudCamera();
		energije = new GameObject("EnergyController").AddComponent<KontrolaEnergija>();
		protok = NewFlow(zvuk, null, TipSobe.Dnevna, started: false);
		// The need dialogs are not built separately: each builder adds its component to the flow's
		// own dijaloziSvi entry, which is the object the flow's Upali methods switch on.
		dijalozi = protok.dijalozi;
	}

	/// <summary>
	/// Adds a TextMesh on a new child named Broj; the sick and tired dialogs write their potion
	/// count into it.
	/// </summary>
	static TextMesh Text(GameObject parent) => Child("Broj", parent.transform).AddComponent<TextMesh>();

	// ---- room meters and needs over time ----

	[Fact]
	public void RoomButtonsShowTheMetersAndTheLowFoodOverlayFades()
	{
		// Only the kitchen has a saved meter, and 2 is low enough to show the red overlay; the
		// other rooms have no saved value, and the test expects them to start at 100 for the
		// living room and 45 for the bathroom.
		PlayerPrefs.SetInt("EnergijaKuhinjaSoba", 2);
		Camera hudCamera = NewHudCamera();
		DugmeSoba[] dugmad = new[] { "DnevnaDugme", "KuhinjaDugme", "KupatiloDugme", "SpavacaDugme" }
			.Select(ime => NewRoomButton(ime, null, Vector3.zero)).ToArray();
		var sredina = new GameObject("DugmiciSredina").AddComponent<DugmiciSredina>();
		sredina.HUDCamera = hudCamera;
		sredina.dugmiciEnergija = dugmad.Select(d => d.transform).ToArray();
		var energije = new GameObject("EnergyController").AddComponent<KontrolaEnergija>();
		energije.dnevnaDugme = dugmad[0];
		energije.kuhinjaDugme = dugmad[1];
		energije.kupatiloDugme = dugmad[2];
		energije.spavacaDugme = dugmad[3];

		// One second lets the buttons lay themselves out and the meters write their percentages
		// before anything is read.
		Host.Run(1f);
		DugmeSoba kuhinja = dugmad[1];
		Assert.Equal("2%", kuhinja.energijaText.text);
		Assert.True(kuhinja.crvenoSve.activeSelf);
		Assert.Equal("100%", dugmad[0].energijaText.text);
		Assert.Equal("45%", dugmad[2].energijaText.text);
		Assert.False(dugmad[0].crvenoSve.activeSelf);
		// The four buttons spread evenly from 0.57 inside the screen's left edge to 1.85 inside
		// its right edge, so the gap is (desno − levo) / 3: button 1 sits one gap from levo and
		// button 3 sits exactly on desno.
		float levo = hudCamera.ScreenToWorldPoint(Vector3.zero).x + 0.57f;
		float desno = hudCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x - 1.85f;
		Assert.Equal(levo, dugmad[0].transform.position.x, 3);
		Assert.Equal(levo + (desno - levo) / 3, dugmad[1].transform.position.x, 3);
		Assert.Equal(desno, dugmad[3].transform.position.x, 3);

		// Adding 10 lifts the kitchen from 2 to 12. The overlay does not vanish at once: its
		// animator gets UgasiSe first, and the object turns inactive only between 3.15 and 3.25
		// seconds later.
		energije.DodajEnergijuKuhinja(10);
		Host.Run(3.15f);
		Assert.Equal("12%", kuhinja.energijaText.text);
		Assert.True(kuhinja.crvenoSve.GetComponent<Animator>().GetBool("UgasiSe"));
		Assert.True(kuhinja.crvenoSve.activeSelf);
		Host.Run(0.1f);
		Assert.False(kuhinja.crvenoSve.activeSelf);
	}

	[Fact]
	public void EachTajmerTickLowersTheNeedsAndPettingRaisesFun()
	{
		// Trace over two ticks: the kitchen drops from 50 to 48 (1 per tick), the petted living
		// room rises from 50 to 56 (a net 3 per tick), and the unsaved sleep meter reads 98, so it
		// counts down from 100.
		PlayerPrefs.SetInt("EnergijaKuhinjaSoba", 50);
		PlayerPrefs.SetInt("EnergijaDnevnaSoba", 50);
		var energije = new GameObject("EnergyController").AddComponent<KontrolaEnergija>();
		// mazisGa marks the pet as being petted for the whole run; the constructor clears it again
		// for the next test.
		DnevnaSoba.mazisGa = true;

		// The extra 0.1 s ensures the second tick has fired before the meters are read.
		Host.Run(2 * energije.periodTajmera + 0.1f);
		Assert.Equal(48, energije.VratiEnergijuKuhinja());
		Assert.Equal(56, energije.VratiEnergijuDnevna());
		Assert.Equal(98, energije.VratiEnergijuSpavaca());
		// The tick writes the kitchen meter back to PlayerPrefs and does not keep it only in
		// memory.
		Assert.Equal(48, PlayerPrefs.GetInt("EnergijaKuhinjaSoba"));
	}

	[Fact]
	public void HungerAndTirednessFlagsFollowTheMetersBelowTen()
	{
		// Both meters start at exactly 10, and the flags stay false at 10. One tick takes each
		// meter to 9, below ten, and that sets gladanJe and umoranJe.
		PlayerPrefs.SetInt("EnergijaKuhinjaSoba", 10);
		PlayerPrefs.SetInt("EnergijaSpavacaSoba", 10);
		var energije = new GameObject("EnergyController").AddComponent<KontrolaEnergija>();
		Assert.False(KontrolaEnergija.gladanJe);

		Host.Run(energije.periodTajmera + 0.1f);
		Assert.True(KontrolaEnergija.gladanJe);
		Assert.True(KontrolaEnergija.umoranJe);
		// The hunger potion clears the flag at once and does not wait for the next tick.
		energije.PopioPotionHungry();
		Assert.False(KontrolaEnergija.gladanJe);
	}

	[Fact]
	public void ASleepingPetIsWokenWhenItsSleepMeterFills()
	{
		// A sleeping pet's meter rises, so one tick takes 99 to 100. At full, the pet wakes:
		// spavaAvatar clears and OstavljenDaSpava goes back to ne.
		PlayerPrefs.SetInt("EnergijaSpavacaSoba", 99);
		// With da saved, activating the bedroom marks the pet as asleep, which the assert below
		// checks before any tick.
		PlayerPrefs.SetString("OstavljenDaSpava", "da");
		var energije = new GameObject("EnergyController").AddComponent<KontrolaEnergija>();
		KontrolaAnimacija animacije = NewPet<KontrolaAnimacija>(null, plainIdle: true);
		var go = Inactive("3SobaSpavaca2d");
		var spavaca = go.AddComponent<SpavacaSoba>();
		spavaca.enabled = false; // the bedroom's own entry is tested with the bedroom; the wake-up is a message to it
		spavaca.energije = energije;
		spavaca.zvuci = NewSounds();
		spavaca.animacije = animacije;
		go.SetActive(true);
		Assert.True(SpavacaSoba.spavaAvatar);

		Host.Run(energije.periodTajmera + 0.1f);
		Assert.Equal(100, energije.VratiEnergijuSpavaca());
		Assert.False(SpavacaSoba.spavaAvatar);
		Assert.Equal("ne", PlayerPrefs.GetString("OstavljenDaSpava"));
		// The wake animation number is set one frame after the wake itself, so it is read only
		// after this frame.
		Host.Frame();
		Assert.Equal(43, animacije.avatarAnimatorKuce.GetInteger("BrojAnimacije"));
	}

	// ---- dirt in the bathroom ----

	[Fact]
	public void DirtyTeethShowOnTheBathroomMirrors()
	{
		// A tooth cleanliness of 3 counts as dirty, so the mirror dirt objects switch on at the
		// first frame even though they start inactive.
		PlayerPrefs.SetInt("CistocaZuba", 3);
		new GameObject("EnergyController").AddComponent<KontrolaEnergija>();
		var ogledala = new GameObject("Ogledala").AddComponent<SetMirrors>();
		ogledala.mirrorsAnims = new[] { new GameObject("Ogledalo0"), new GameObject("Ogledalo1") };
		foreach (GameObject o in ogledala.mirrorsAnims) o.SetActive(false);

		Host.Frame();
		Assert.All(ogledala.mirrorsAnims, o => Assert.True(o.activeSelf));
		// UpaljenDecor hides the mirror dirt and UgasenDecor shows it again; the second message
		// needs no receiver, so it does not throw if nothing handles it.
		ogledala.SendMessage("UpaljenDecor");
		Assert.All(ogledala.mirrorsAnims, o => Assert.False(o.activeSelf));
		ogledala.SendMessage("UgasenDecor", SendMessageOptions.DontRequireReceiver);
		Assert.All(ogledala.mirrorsAnims, o => Assert.True(o.activeSelf));
	}

	[Fact]
	public void ADirtyPetShowsDirtOnTheShower()
	{
		// A bathroom meter of 2 is low enough for the shower to switch on its inactive Prljavstina
		// child at the first frame.
		PlayerPrefs.SetInt("EnergijaKupatiloSoba", 2);
		new GameObject("EnergyController").AddComponent<KontrolaEnergija>();
		var tus = new GameObject("Tus").AddComponent<TusKontroler>();
		var prljavstina = Inactive("Prljavstina", tus.transform);

		Host.Frame();
		Assert.True(prljavstina.activeSelf);
	}

	// ---- need dialogs ----

	BolestanDijalog SickDialog()
	{
		// Entry 18 of the flow's dialog list is the one UpaliBolestanDijalog opens.
		GameObject d = dijalozi.dijaloziSvi[18];
		var b = d.AddComponent<BolestanDijalog>();
		b.HudCamera = hud;
		b.kojiZvuk = zvuk;
		b.energije = energije;
		b.kontrolaProtoka = protok;
		b.kontrolaDijaloga = dijalozi;
		b.brojPotionaText = Text(d);
		// The health button sits one unit below the dialog's centre, where a HUD tap finds its
		// collider.
		Button("HealthDugme", d.transform, new Vector3(0f, -1f, 0f));
		return b;
	}

	[Fact]
	public void AHealthPotionFromStockCuresTheSickPet()
	{
		PlayerPrefs.SetInt("BolestanJe", 1);
		// Four potion stocks are saved as one int array. Index 0 is the one the health potion uses
		// here: it has one in stock, and the cure takes it.
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", new[] { 1, 0, 0, 0 });
		Room();
		BolestanDijalog bolestan = SickDialog();
		// The energy controller reads BolestanJe when it is created, so the static flag is set
		// before the dialog opens.
		Assert.True(KontrolaEnergija.bolestanJe);

		protok.UpaliBolestanDijalog();
		// 0.3 s lets the dialog open and write its count before the tap.
		Host.Run(0.3f);
		Assert.Equal("1", bolestan.brojPotionaText.text);
		Tap(hud, GameObject.Find("HealthDugme"));
		Assert.False(KontrolaEnergija.bolestanJe);
		Assert.Equal(0, PlayerPrefs.GetInt("BolestanJe"));
		// The stock goes from 1 to 0 and is saved, and not just held in memory.
		Assert.Equal(new[] { 0, 0, 0, 0 }, PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4));
		Assert.False(bolestan.gameObject.activeSelf);
		Assert.True(zvuk.Zvuci[30].isPlaying);
	}

	[Fact]
	public void TheSickDialogWithoutAPotionOpensThePotions()
	{
		PlayerPrefs.SetInt("BolestanJe", 1);
		Room();
		BolestanDijalog bolestan = SickDialog();

		protok.UpaliBolestanDijalog();
		Host.Run(0.3f);
		// With no stock the count shows 0. The tap then leaves the pet sick, closes this dialog
		// and opens entry 25, the potions dialog.
		Assert.Equal("0", bolestan.brojPotionaText.text);
		Tap(hud, GameObject.Find("HealthDugme"));
		Assert.True(KontrolaEnergija.bolestanJe);
		Assert.True(dijalozi.dijaloziSvi[25].activeSelf);
		Assert.False(bolestan.gameObject.activeSelf);
	}

	[Fact]
	public void BackInTheSickDialogHidesAShowingAdFirst()
	{
		Room();
		BolestanDijalog bolestan = SickDialog();
		NewKomunikacija();
		protok.UpaliBolestanDijalog();
		Host.Frame();

		// While Chartboost is true, Back only asks the platform to hide the ad and leaves the
		// dialog open; once the flag is false, the next Back closes the dialog.
		Komunikacija.Chartboost = true;
		PressKey(KeyCode.Escape);
		Assert.True(bolestan.gameObject.activeSelf);
		Assert.Contains("Android.SkloniChartboost(ss)", Host.Calls);
		Komunikacija.Chartboost = false;
		PressKey(KeyCode.Escape);
		Assert.False(bolestan.gameObject.activeSelf);
	}

	ToTiredDijalog TiredDialog(MiniGamesEkran miniIgre = null)
	{
		// Entry 2 is the tired dialog. miniGamesEkran stays null unless a test needs a waiting
		// mini game to start after the potion.
		GameObject d = dijalozi.dijaloziSvi[2];
		var t = d.AddComponent<ToTiredDijalog>();
		t.HudCamera = hud;
		t.kojiZvuk = zvuk;
		t.energije = energije;
		t.kontrolaProtoka = protok;
		t.kontrolaDijaloga = dijalozi;
		t.miniGamesEkran = miniIgre;
		t.brojPotionaText = Text(d);
		Button("PotionDugme", d.transform, new Vector3(0f, -2f, 0f));
		return t;
	}

	/// The mini-games screen, open, with the button of mini game 7.
	MiniGamesEkran MiniGames()
	{
		var go = Inactive("4MiniGamesEkran");
		var m = go.AddComponent<MiniGamesEkran>();
		// The slider holder is parented under the screen, so the game buttons added to it become
		// children of the screen.
		m.sliderHolderOrig = new GameObject("SliderHolder").transform;
		m.sliderHolderOrig.SetParent(go.transform, false);
		m.sliderHolderSaNeta = new GameObject("SliderHolderSaNeta").transform;
		m.HudCamera = hud;
		m.kontrolaProtoka = protok;
		m.kojiZvuk = zvuk;
		m.loaderZaMini = Inactive("LoaderZaMini");
		go.SetActive(true);
		// Igra7 is the button whose tap asks for mini game 7.
		Button("Igra7", m.sliderHolderOrig, new Vector3(3f, 3f, 0f));
		return m;
	}

	[Fact]
	public void AnEnergyPotionFromStockRestsTheTiredPet()
	{
		// A sleep meter of 5 is below ten, so the pet is tired from the moment the controller is
		// created.
		PlayerPrefs.SetInt("EnergijaSpavacaSoba", 5);
		// Index 2 of the stocks is the energy potion here: two in stock, and the tap uses one.
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", new[] { 0, 0, 2, 0 });
		Room();
		ToTiredDijalog umoran = TiredDialog();
		Assert.True(KontrolaEnergija.umoranJe);

		protok.UpaliToTiredDijalog();
		Host.Run(0.3f);
		Assert.Equal("2", umoran.brojPotionaText.text);
		Tap(hud, GameObject.Find("PotionDugme"));
		// The potion sets the sleep meter straight to 100; it does not add a fixed amount.
		Assert.Equal(100, energije.VratiEnergijuSpavaca());
		Assert.False(KontrolaEnergija.umoranJe);
		Assert.Equal(new[] { 0, 0, 1, 0 }, PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4));
		Assert.False(umoran.gameObject.activeSelf);
		Assert.True(zvuk.Zvuci[31].isPlaying);
	}

	[Fact]
	public void ATiredPetGetsItsMiniGameAfterTheEnergyPotion()
	{
		PlayerPrefs.SetInt("EnergijaSpavacaSoba", 5);
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", new[] { 0, 0, 1, 0 });
		Room();
		MiniGamesEkran miniIgre = MiniGames();
		ToTiredDijalog umoran = TiredDialog(miniIgre);
		// Cleared so the scene the loader is given can be checked afterwards.
		BeetweenScenesManager.sceneToLoad = 0;

		// A tired pet cannot start a game: the tap opens the tired dialog, and the loader stays
		// off.
		Tap(hud, GameObject.Find("Igra7"));
		Host.Run(0.3f);
		Assert.True(umoran.gameObject.activeSelf);
		Assert.False(miniIgre.loaderZaMini.activeSelf);
		Tap(hud, GameObject.Find("PotionDugme"));
		// After the potion the waiting game goes ahead: toTiredIzMiniGames clears, the loader
		// turns on and scene 7 is queued.
		Assert.False(KontrolaProtokaKrozEkrane.toTiredIzMiniGames);
		Assert.True(miniIgre.loaderZaMini.activeSelf);
		Assert.Equal(7, BeetweenScenesManager.sceneToLoad);
	}

	// ---- the potions dialog ----

	PotionsDialog Potions()
	{
		GameObject d = dijalozi.dijaloziSvi[25];
		var p = d.AddComponent<PotionsDialog>();
		p.HudCamera = hud;
		p.kojiZvuk = zvuk;
		p.kontrolaDijaloga = dijalozi;
		p.kontrolaProtokaKrozEkrane = protok;
		p.energije = energije;
		// A coin controller with an empty text array, so spending needs no coin display.
		var novac = new GameObject("CoinsKontroler").AddComponent<CoinsKontroler>();
		novac.brojCoinaTextovi = new TextMesh[0];
		p.kontrolerNovcica = novac;
		p.prviZvuk = new GameObject("PotionSound").AddComponent<AudioSource>();
		p.drugiZvuk = new GameObject("BellSound").AddComponent<AudioSource>();
		// Both sources get a clip and do not play on awake, so isPlaying is true only when the
		// dialog itself plays them.
		foreach (AudioSource s in new[] { p.prviZvuk, p.drugiZvuk })
		{
			s.playOnAwake = false;
			s.clip = Resources.Load<AudioClip>("Zvuci/potion");
		}
		// Part 5 of the six content parts holds two size children that the dialog shows or hides.
		var sadrzaj = Child("Sadrzaj", d.transform);
		for (int i = 0; i < 6; i++) Child("Deo" + i, sadrzaj.transform);
		for (int i = 0; i < 2; i++) Child("Velicina" + i, sadrzaj.transform.GetChild(5));
		// Four buy buttons in a row, 2 units apart and 2 above the centre. In these tests button 0
		// buys the health potion, button 1 the energy potion and button 3 the costliest one.
		for (int i = 0; i < 4; i++) Button("PotionDugme" + i, d.transform, new Vector3(-3f + 2f * i, 2f, 0f));
		return p;
	}

	[Fact]
	public void AHealthPotionBoughtForCoinsCuresThePet()
	{
		PlayerPrefs.SetInt("BolestanJe", 1);
		// 150 coins, and the health potion costs 100 here, so the purchase leaves 50.
		PlayerPrefs.SetInt("brojKoina", 150);
		Room();
		PotionsDialog potions = Potions();
		Host.Frame();

		protok.UpaliFrizider();
		// The first sound starts between 0.65 and 0.75 s after opening, and the second between
		// 0.75 and 1.5 s after opening.
		Host.Run(0.65f);
		Assert.False(potions.prviZvuk.isPlaying);
		Host.Run(0.1f);
		Assert.True(potions.prviZvuk.isPlaying);
		Assert.False(potions.drugiZvuk.isPlaying);
		Host.Run(0.75f);
		Assert.True(potions.drugiZvuk.isPlaying);
		// The second size child of part 5 is expected to stay hidden here.
		Assert.False(potions.transform.GetChild(0).GetChild(5).GetChild(1).gameObject.activeSelf);

		Tap(hud, GameObject.Find("PotionDugme0"));
		Assert.Equal(50, CoinsKontroler.brojKoina);
		Assert.False(KontrolaEnergija.bolestanJe);
		Assert.False(potions.gameObject.activeSelf);
	}

	[Fact]
	public void APotionTooDearOpensNotEnoughCoins()
	{
		// 2999 coins do not cover potion 3, so nothing is spent, VelicinaPande stays at 5 and
		// entry 3 opens in place of the potions dialog.
		PlayerPrefs.SetInt("brojKoina", 2999);
		PlayerPrefs.SetInt("VelicinaPande", 5);
		Room();
		PotionsDialog potions = Potions();
		Host.Frame();

		protok.UpaliFrizider();
		Host.Run(0.3f);
		Tap(hud, GameObject.Find("PotionDugme3"));
		Assert.Equal(2999, CoinsKontroler.brojKoina);
		Assert.Equal(5, PlayerPrefs.GetInt("VelicinaPande"));
		Assert.True(dijalozi.dijaloziSvi[3].activeSelf);
		Assert.False(potions.gameObject.activeSelf);
	}

	[Fact]
	public void AnEnergyPotionBoughtWhenNoneIsInStockStartsTheWaitingMiniGame()
	{
		PlayerPrefs.SetInt("EnergijaSpavacaSoba", 5);
		// 100 coins cover the energy potion exactly, leaving 0.
		PlayerPrefs.SetInt("brojKoina", 100);
		Room();
		MiniGamesEkran miniIgre = MiniGames();
		TiredDialog(miniIgre);
		Potions();
		BeetweenScenesManager.sceneToLoad = 0;

		Tap(hud, GameObject.Find("Igra7"));
		Host.Run(0.3f);
		// With none in stock, the tired dialog sends the player to the potions dialog. Buying
		// there fills the sleep meter and also starts the mini game that was waiting.
		Tap(hud, GameObject.Find("PotionDugme"));
		Assert.True(dijalozi.dijaloziSvi[25].activeSelf);
		Host.Run(0.3f);
		Tap(hud, GameObject.Find("PotionDugme1"));
		Assert.Equal(0, CoinsKontroler.brojKoina);
		Assert.Equal(100, energije.VratiEnergijuSpavaca());
		Assert.True(miniIgre.loaderZaMini.activeSelf);
		Assert.Equal(7, BeetweenScenesManager.sceneToLoad);
	}

	// ---- the potions button ----

	[Fact]
	public void ThePotionsButtonPulsesForASickPetAndSizesItsFrame()
	{
		PlayerPrefs.SetInt("BolestanJe", 1);
		new GameObject("EnergyController").AddComponent<KontrolaEnergija>();
		var dugme = Inactive("PotionsDugme");
		var zdravlje = dugme.AddComponent<PotionsDugmeCheckHealt>();
		zdravlje.pulseBolestan = Inactive("PulseBolestan");
		var visina = dugme.AddComponent<SetButtonHeightPotions>();
		visina.gore = new GameObject("Gore").transform;
		visina.dole = new GameObject("Dole").transform;
		visina.center = new GameObject("Centar").transform;

		dugme.SetActive(true);
		// The pulse turns on as the button activates, because the pet is already sick.
		Assert.True(zdravlje.pulseBolestan.activeSelf);
		// With setButton on and height 2, the next frame puts the top at 2, the bottom at −2 and
		// the centre's y scale at 1.4.
		visina.setButton = true;
		visina.height = 2f;
		Host.Frame();
		Assert.Equal(2f, visina.gore.localPosition.y);
		Assert.Equal(-2f, visina.dole.localPosition.y);
		Assert.Equal(1.4f, visina.center.localScale.y, 4);
		// Disabling the button puts the frame back to zero height.
		dugme.SetActive(false);
		Assert.Equal(0f, visina.gore.localPosition.y);
		Assert.Equal(0f, visina.center.localScale.y);
	}

	// ---- quitting ----

	QuitGameDialog QuitDialog()
	{
		// Entry 27, the last of the flow's dialogs, is the quit dialog.
		GameObject d = dijalozi.dijaloziSvi[27];
		var q = d.AddComponent<QuitGameDialog>();
		Button("YesDugme", d.transform, new Vector3(-2f, 0f, 0f));
		Button("NoDugme", d.transform, new Vector3(2f, 0f, 0f));
		Button("xDugme", d.transform, new Vector3(4f, 3f, 0f));
		return q;
	}

	[Fact]
	public void BackInARoomSavesTheNeedsAndYesQuits()
	{
		Room();
		QuitGameDialog quit = QuitDialog();
		DateTime pre = DateTime.Now;

		// One call saves the needs and the exit time, opens the quit dialog and sets timeScale to
		// 0.
		energije.ZapamtiNaIzlazuIzIgre();
		// −1 as the default tells a missing key from a saved value; the test expects 20 for the
		// bathroom and 25 for the teeth.
		Assert.Equal(20, PlayerPrefs.GetInt("EnergijaKupatiloSoba", -1));
		Assert.Equal(25, PlayerPrefs.GetInt("CistocaZuba", -1));
		// The exit time is stored as DateTime.ToBinary in a string and must fall between the
		// test's start and now.
		DateTime izlaz = DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("StaroVremeIzlaz")));
		Assert.InRange(izlaz, pre, DateTime.Now);
		Assert.True(quit.gameObject.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Host.Frame();
		Tap(hud, GameObject.Find("YesDugme"));
		Assert.Contains("Application.Quit()", Host.Calls);
	}

	[Fact]
	public void NoInTheQuitDialogGoesBackToTheGame()
	{
		Room();
		QuitGameDialog quit = QuitDialog();
		energije.ZapamtiNaIzlazuIzIgre();
		Host.Frame();

		Tap(hud, GameObject.Find("NoDugme"));
		Assert.False(quit.gameObject.activeSelf);
		// No closes the dialog and sets timeScale back to 1, and the game does not quit.
		Assert.Equal(1f, Time.timeScale);
		Assert.DoesNotContain("Application.Quit()", Host.Calls);
	}

	// ---- sounds ----

	[Fact]
	public void OnlyTheClickPlaysWhileADialogIsOpen()
	{
		Room();
		QuitDialog();
		energije.ZapamtiNaIzlazuIzIgre();
		Host.Run(0.3f);

		// With the quit dialog open, sound 28 does not start. The x tap still plays the click,
		// sound 0, and it stops sound 8, which was already playing.
		zvuk.PustiZvuk(28);
		Assert.False(zvuk.Zvuci[28].isPlaying);
		zvuk.Zvuci[8].Play();
		Tap(hud, GameObject.Find("xDugme"));
		Assert.True(zvuk.Zvuci[0].isPlaying);
		Assert.False(zvuk.Zvuci[8].isPlaying);
	}

	[Fact]
	public void SomeSoundsPlayOverOthersAndSceneTwentyEightSparesOnlySixteen()
	{
		KontrolaZvuka zvuk = NewSounds();
		// DontDestroyOnLoad keeps the sound player alive through LoadLevel below.
		UnityEngine.Object.DontDestroyOnLoad(zvuk.gameObject);
		zvuk.Zvuci[8].Play();
		// Outside scene 28, sound 38 plays over sound 8. In scene 28 it stops sound 8, while sound
		// 16 leaves 8 playing.
		zvuk.PustiZvuk(38);
		Assert.True(zvuk.Zvuci[8].isPlaying);
		Assert.True(zvuk.Zvuci[38].isPlaying);

		Application.LoadLevel(28);
		Host.Frame();
		zvuk.Zvuci[8].Play();
		zvuk.PustiZvuk(38);
		Assert.False(zvuk.Zvuci[8].isPlaying);
		zvuk.Zvuci[8].Play();
		zvuk.PustiZvuk(16);
		Assert.True(zvuk.Zvuci[8].isPlaying);
	}

	[Fact]
	public void SoundThirtyTwoPlaysClipFiveInTheSmallScenes()
	{
		KontrolaZvuka zvuk = NewSounds();
		UnityEngine.Object.DontDestroyOnLoad(zvuk.gameObject);
		// In scene 12 a request for sound 32 plays clip 5 instead, and source 32 stays silent.
		Application.LoadLevel(12);
		Host.Frame();

		zvuk.PustiZvuk(32);
		Assert.True(zvuk.Zvuci[5].isPlaying);
		Assert.False(zvuk.Zvuci[32].isPlaying);
	}

	[Fact]
	public void StopAllSparesFiftySixLoopsDoNotRestartAndSoundOffPlaysNothing()
	{
		KontrolaZvuka zvuk = NewSounds();
		// The second PustiLoop at 0.5 s does not restart the playing loop, so the sound has ended
		// by 1.1 s, as the assert expects.
		zvuk.PustiLoop(20);
		Host.Run(0.5f);
		zvuk.PustiLoop(20);
		Host.Run(0.6f);
		Assert.False(zvuk.Zvuci[20].isPlaying);

		zvuk.Zvuci[56].Play();
		zvuk.Zvuci[8].Play();
		// ZaustaviSveZvuke stops every playing source but 56.
		zvuk.ZaustaviSveZvuke();
		Assert.True(zvuk.Zvuci[56].isPlaying);
		Assert.False(zvuk.Zvuci[8].isPlaying);
		// With zvuciImplementirani off, PustiZvuk plays nothing, and stopping all still spares 56.
		zvuk.zvuciImplementirani = false;
		zvuk.PustiZvuk(8);
		zvuk.ZaustaviSveZvuke();
		Assert.False(zvuk.Zvuci[8].isPlaying);
		Assert.True(zvuk.Zvuci[56].isPlaying);
	}

	// ---- display helpers ----

	[Fact]
	public void ACocktailShowsItsGlassAfterTheSipStartsAndHidesAgain()
	{
		KontrolaAnimacija animacije = NewPet<KontrolaAnimacija>(null, plainIdle: true);
		var kokteli = Inactive("Kokteli");
		kokteli.AddComponent<SkinnedMeshRenderer>();
		var casa = kokteli.AddComponent<SetTypeOfGlass>();
		casa.assetsForGlass = Enumerable.Range(0, 5).Select(i => new GameObject("Casa" + i)).ToArray();
		casa.drinkMaterial = NewMaterial();
		casa.dringSkin = new GameObject("Pice").AddComponent<SkinnedMeshRenderer>();
		casa.colors = new[] { Color.red, Color.green, Color.blue, Color.yellow, Color.cyan };
		animacije.kokteli = kokteli;
		animacije.plato = Inactive("Plato");

		// Cocktail 3: the glass shows only between 0.6 and 0.7 s. Glass 3 and colour 3 (yellow)
		// are picked, blend shape 2 goes to 100 on both meshes, and the cocktail hides again
		// within 6 more seconds.
		animacije.AnimacijaKokteli(3);
		Host.Run(0.6f);
		Assert.False(kokteli.activeSelf);
		Host.Run(0.1f);
		Assert.True(kokteli.activeSelf);
		Assert.Equal(new[] { false, false, false, true, false }, casa.assetsForGlass.Select(a => a.activeSelf));
		Assert.Equal(Color.yellow, casa.drinkMaterial.color);
		Assert.Equal(100f, casa.dringSkin.GetBlendShapeWeight(2));
		Assert.Equal(100f, kokteli.GetComponent<SkinnedMeshRenderer>().GetBlendShapeWeight(2));
		Host.Run(6f);
		Assert.False(kokteli.activeSelf);
	}

	[Fact]
	public void ADroppedItemFliesToItsSpotAndStays()
	{
		var prefab = new GameObject("Hrana2");
		// The item starts at (0, 2, 5). After 0.6 s it has reached about (100, −3.9, 0), and it
		// stays there for the next 0.5 s.
		prefab.transform.position = new Vector3(0f, 2f, 5f);
		prefab.AddComponent<PadajPotion>();
		// Registered as the prefab named Hrana2, the name the host uses to find it.
		Host.Prefab("Hrana2", prefab);

		GameObject hrana = UnityEngine.Object.Instantiate(prefab);
		Host.Run(0.6f);
		Vector3 p = hrana.transform.position;
		Assert.InRange(p.x, 99f, 101f);
		Assert.InRange(p.y, -3.94f, -3.85f);
		Assert.Equal(0f, p.z);
		Host.Run(0.5f);
		Assert.Equal(p, hrana.transform.position);
	}
}

// Living room and screen flow: the living room built as scene 24 holds it, entered with scene 0's
// Komunikacija alive and scene 1 as the between-scenes loader.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Most tests build the living room through EnterLivingRoom after the constructor resets the game's
/// statics. Taps go through the main camera for 3D objects and the HUD camera for buttons.
/// </summary>
public class FlowTests : GameTest, IDisposable
{
	Camera main, hud;
	KontrolaProtokaKrozEkrane hub;
	KontrolaDijaloga dialogs;
	KontrolaAnimacija pet;
	KontrolaZvuka sounds;
	Animator avatar;
	Material canvas;
	TextMesh rewardText;
	/// <summary>
	/// Room objects the asserts read directly; Shown(...) lists the indexes of the active entries
	/// in the arrays.
	/// </summary>
	GameObject shared, all3D, loader, chest, listening, thermometer, nebula, hungry;
	GameObject[] huds, rooms, screens, dialogBoxes, bubbles, consoleHints;
	Transform belly, ear, easel, eye, eyeTarget;
	AudioSource[] music;
	/// <summary>
	/// Counts buttons made by TapHud, so each new one lands 1.5 units to the right of the last and
	/// no tap hits an older button.
	/// </summary>
	int hudButtons;

	public FlowTests()
	{
		// Statics outlive each test instance, so every flag the game reads at start-up is reset
		// here before NewKomunikacija creates the Komunikacija object.
		Komunikacija.prikaziDaily = Komunikacija.upaliVolumeEkran = Komunikacija.updateDostupan = false;
		Komunikacija.imaVideoReklame = Komunikacija.Chartboost = Komunikacija.blokirajSlusanjeZbogVidea = Komunikacija.test = false;
		Komunikacija.dobitakVideo = 100;
		KontrolaProtokaKrozEkrane.izMiniIgrica = KontrolaProtokaKrozEkrane.otvoriDressUpNaPocetku = false;
		// Starting true makes the first UpaliSobuDnevnu skip its ad; the manicure test checks that
		// odakleReward returns to this Video value.
		KontrolaProtokaKrozEkrane.usaoPrviPutUDnevnu = true;
		KontrolaProtokaKrozEkrane.odakleReward = "Video";
		KontrolaProtokaKrozEkrane.kojaSoba = 0;
		KontrolaDijaloga.aktivanDijalog = LevelUpEkran.posleLevelUp = SpavacaSoba.spavaAvatar = DnevnaSoba.mazisGa = false;
		KontrolaAnimacija.PromenioOutfit = KontrolaAnimacija.RadujeSeZbogPromeneDekora = KontrolaAnimacija.BioUManikir = false;
		SkriptaZAStanjeTakeASelfie.aktivnaAnimSelfie = false;
		CoinsKontroler.brojKoina = 0;
		MainMenuManikir.otverenManikirIzScene = 0;
		BeetweenScenesManager.sceneToLoad = 1;

		NewKomunikacija();
	}

	/// <summary>
	/// xUnit disposes the class after each test, so a log line starting with Exception fails the
	/// test even when every assert passed.
	/// </summary>
	public void Dispose() => Assert.DoesNotContain(Host.Log, line => line.StartsWith("Exception"));

	/// <summary>
	/// Entries of niz_animacija that leave taps unblocked (blokirajKlik false); every other entry
	/// blocks taps while it plays.
	/// </summary>
	static readonly int[] Idles = { 0, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 34, 48, 56, 57 };

	/// Scene 24 as the editor would hold it; the rooms' HUD and 3D views start hidden until the hub shows view 0.
	void BuildLivingRoom()
	{
		main = NewMainCamera();
		// MoveHipnotised on the main camera is what the hypnosis test watches fly toward eyeTarget
		// and back.
		main.gameObject.AddComponent<MoveHipnotised>();
		hud = NewHudCamera(50f);
		var hubObject = Inactive("KontrolaProtokaKrozEkrane");

		all3D = new GameObject("Sve3D");
		rooms = Many("Soba3D", 2, all3D.transform);
		var model = Child("Panda", rooms[0].transform);
		avatar = model.AddComponent<Animator>();
		var mouth = Child("Usta", model.transform);
		// Each tap target has its own position, so a ray from the main camera reaches only the
		// intended object.
		belly = Button("StomakKol", model.transform, new Vector3(0f, -1f, 0f)).transform;
		ear = Button("UvoLevoKol", model.transform, new Vector3(-2f, 2f, 0f)).transform;
		eye = Button("EyeLocator", model.transform, new Vector3(2f, 2f, 0f)).transform;
		easel = Button("Platno", rooms[0].transform, new Vector3(-6f, 2f, 0f)).transform;
		eyeTarget = new GameObject("OkoDesno").transform;
		eyeTarget.position = new Vector3(0f, 0f, -8.95f); // 1.05 in front of the main camera: a 1.5 s flight

		shared = Inactive("ZajednickoZaSobe");
		huds = Many("HudSoba", 3);
		huds[0].name = "0LivingRoom";
		screens = Many("Ekran", 20);
		bubbles = Many("Bubble", 12);
		consoleHints = Many("KonzolaAnim", 2);
		listening = Inactive("Slusanje");
		thermometer = Inactive("Toplomer");
		nebula = Inactive("Nebula");
		loader = NewRoomLoader();
		// The chest sits on the living-room HUD and starts hidden; the video check is expected to
		// show it.
		chest = Button("KovcegCeoDugme", huds[0].transform, new Vector3(50f, -3f, 0f));
		chest.SetActive(false);

		sounds = NewSounds(loop: true);

		var bubbleControl = new GameObject("Bubbles").AddComponent<KontrolaBubbles>();
		bubbleControl.bubbles = bubbles;
		pet = new GameObject("KontrolaAnimacija").AddComponent<KontrolaAnimacija>();
		pet.dnevnaSoba = true;
		// 78 entries named anim0 to anim77, one second long each, with animator numbers 100 + i.
		// Entries 16 and 17 do not return to idle, which is what keeps the petting animation 16
		// running while the belly is held.
		pet.niz_animacija = Enumerable.Range(0, 78).Select(i => new KontrolaAnimacija.Animacija
		{
			ime_animacije = "anim" + i, brojka_animacije = 100 + i, duzina_animacije = 1f,
			blokirajKlik = !Idles.Contains(i), vraca_se_u_idle = i != 16 && i != 17,
		}).ToArray();
		pet.avatarAnimatorKuce = avatar;
		pet.pustiZvuk = sounds;
		pet.bubblesKontrola = bubbleControl;
		pet.PropelerKapaAnim = avatar;
		pet.toplomer = thermometer;
		pet.objekatZaSlushanje = listening;
		pet.nebulaEfekat = nebula;
		pet.glavnaKamera = main.gameObject;
		pet.hudKamera = hud.gameObject;
		pet.trideSve = all3D;
		bubbleControl.animacije = pet;

		var views3D = new GameObject("KontrolaEkrana3D").AddComponent<KontrolaEkrana3D>();
		views3D.sobe3D = rooms;
		views3D.sve3D = all3D;
		var viewsHud = new GameObject("KontrolaEkranaHUD").AddComponent<KontrolaEkranaHUD>();
		viewsHud.sobe2D = huds;
		viewsHud.bubbleKontrola = bubbleControl;
		var fullScreen = new GameObject("KontrolaFullScreenEkrana").AddComponent<KontrolaFullScreenEkrana>();
		fullScreen.ekraniFullScreen = screens;
		fullScreen.animacije = pet;
		fullScreen.bubbleKontrola = bubbleControl;
		dialogs = NewDialogs(sounds, pet);
		dialogs.bubbleKontrola = bubbleControl;
		dialogs.sve3D = all3D;
		dialogBoxes = dialogs.dijaloziSvi;
		// The reward text lives under dialog 6, the box the chest and potion rewards open.
		rewardText = Child("RewardText", dialogBoxes[6].transform).AddComponent<TextMesh>();
		var rewardObjects = Many("Nagrada", 2, dialogBoxes[6].transform);

		var energy = new GameObject("EnergyController").AddComponent<KontrolaEnergija>();
		var backgroundSounds = new GameObject("BackgroundSounds").AddComponent<BackgroundSounds>();
		// Two music sources share one clip; the music test tells them apart by which one plays.
		music = new[] { backgroundSounds.gameObject.AddComponent<AudioSource>(), backgroundSounds.gameObject.AddComponent<AudioSource>() };
		foreach (AudioSource s in music) s.clip = Resources.Load<AudioClip>("Zvuci/pozadina");
		backgroundSounds.zvuciPozadine = music;
		hungry = NewHungrySound();

		var dress = new GameObject("Dress");
		var living = huds[0].AddComponent<DnevnaSoba>();
		living.Panda3DModel = living.Velicina3DModela = model.transform;
		living.pozicijaUsta = mouth.transform;
		living.avatarAnim = avatar;
		living.HudCamera = hud;
		living.MainCamera = main;
		living.energije = energy;
		living.animacije = pet;
		living.zvuci = sounds;
		living.kovceg = chest;
		living.slikaNaPlatno = canvas = NewMaterial();
		living.scaleModelaDnevna = new[] { Vector3.one, Vector3.one, Vector3.one };
		living.decorScript = dress.AddComponent<DressLiving>();
		living.dressUpScript = dress.AddComponent<DressCharacter>();
		living.animacijeKonzola = consoleHints;
		// Both eye locators point at the same target, so either eye starts the same flight.
		living.eyeLocRight = living.eyeLocLeft = eyeTarget;

		hub = hubObject.AddComponent<KontrolaProtokaKrozEkrane>();
		hub.ekrani3d = views3D;
		hub.hudEkrani = viewsHud;
		hub.fullscreenEkrani = fullScreen;
		hub.dijalozi = dialogs;
		hub.animacije = pet;
		hub.kojiZvuk = sounds;
		hub.kontrolaBubbles = bubbleControl;
		hub.ZajednickoZaSobe = shared;
		hub.mainLoader = loader;
		hub.aktivnaSoba = TipSobe.Dnevna;
		hub.mainRoom = new GameObject("MainRoom");
		hub.rewardText = rewardText;
		hub.rewardObjekti = rewardObjects;
		// The hub is activated last, after every reference is wired, so its start-up finds a
		// complete room.
		living.kontrolaProtokaKrozEkrane = hub;
		hubObject.SetActive(true);
	}

	/// Loads scene 24 (scene 1 is the between-scenes loader) and runs its first frames; the pet starts with no needs.
	void EnterLivingRoom()
	{
		// The loader scene is registered first, so a room change passes through scene 1 before the
		// target scene.
		RegisterLoaderScene();
		Host.Scene(24, "DnevnaSoba", BuildLivingRoom);
		Application.LoadLevel(24);
		Host.Frame();
		// The needs are cleared after the first frame, overriding whatever start-up set, and two
		// more frames let the first idle settle with no needs.
		KontrolaEnergija.bolestanJe = KontrolaEnergija.pishkiMuSe = KontrolaEnergija.gladanJe = false;
		KontrolaEnergija.prljaviZubi = KontrolaEnergija.umoranJe = KontrolaEnergija.smorenJe = false;
		Host.Frame();
		Host.Frame();
	}

	GameObject TapHud(string name)
	{
		// Buttons go on the living-room HUD at y = 3, from x = 44 onward, and are tapped through
		// the HUD camera.
		GameObject button = Button(name, huds[0].transform, new Vector3(44f + 1.5f * hudButtons++, 3f, 0f));
		Tap(hud, button);
		return button;
	}

	/// The entry of niz_animacija the pet's animator plays.
	int Anim() => avatar.GetInteger("BrojAnimacije") - 100;

	/// <summary>
	/// Asks the pet for an idle from the given source, runs three frames and returns the entry the
	/// animator then plays.
	/// </summary>
	int Idle(string odakle = "test")
	{
		pet.PustiIdle(odakle);
		Host.Frame(); Host.Frame(); Host.Frame();
		return Anim();
	}

	// ---- session start ----

	[Fact]
	public void SessionStartShowsTheDailyRewardBeforeAnythingElse()
	{
		// Both flags are set before entering. Only the daily reward, dialog 24, may show,
		// prikaziDaily is consumed and the volume request is left pending; the time keys are
		// written on the first start.
		Komunikacija.prikaziDaily = true;
		Komunikacija.upaliVolumeEkran = true;
		EnterLivingRoom();

		Assert.True(PlayerPrefs.HasKey("PrvuiPutPodesiVreme") && PlayerPrefs.HasKey("StaroVremeIzlaz"));
		Assert.Equal(new[] { 0 }, Shown(huds));
		Assert.Equal(new[] { 0 }, Shown(rooms));
		Assert.True(shared.activeSelf);
		Assert.Equal(new[] { 24 }, Shown(dialogBoxes));
		Assert.False(Komunikacija.prikaziDaily);
		Assert.True(Komunikacija.upaliVolumeEkran);
	}

	[Fact]
	public void FourthSessionAsksForARating()
	{
		// On the fourth session the rating dialog 0 shows and the counter moves on to 5.
		PlayerPrefs.SetInt("Sesija", 4);
		EnterLivingRoom();

		Assert.Equal(new[] { 0 }, Shown(dialogBoxes));
		Assert.Equal(5, PlayerPrefs.GetInt("Sesija"));
	}

	[Fact]
	public void BackFromMiniGamesOpensTheMiniGamesScreen()
	{
		// Returning from mini-games opens screen 4 with no HUD and consumes the flag.
		KontrolaProtokaKrozEkrane.izMiniIgrica = true;
		EnterLivingRoom();

		Assert.Equal(new[] { 4 }, Shown(screens));
		Assert.Empty(Shown(huds));
		Assert.False(KontrolaProtokaKrozEkrane.izMiniIgrica);
	}

	// ---- room changes ----

	[Fact]
	public void KitchenButtonLoadsTheKitchenThroughTheLoaderScene()
	{
		// With the pet at size 3, the kitchen is scene 25. The tap plays sound 0, shows an ad and
		// the loader; the next frame loads scene 1, and the one after reaches 25.
		PlayerPrefs.SetInt("VelicinaPande", 3);
		EnterLivingRoom();
		TapHud("KuhinjaSobaDugme");

		Assert.True(sounds.Zvuci[0].isPlaying);
		Assert.Contains("Android.Reklame(MenjanjeSobaKuhinja)", Host.Calls);
		Assert.Equal(25, BeetweenScenesManager.sceneToLoad);
		Assert.True(loader.activeSelf);
		Host.Frame();
		Assert.Equal(1, Application.loadedLevel);
		Host.Frame();
		Assert.Equal(25, Application.loadedLevel);
	}

	[Fact]
	public void LivingRoomSkipsTheAdOnlyTheFirstTimeAndPicksTheBigPetsScene()
	{
		EnterLivingRoom();
		// usaoPrviPutUDnevnu starts true, so the first call skips the ad and the second shows it;
		// with no saved size, scene 2 is chosen.
		hub.UpaliSobuDnevnu();
		Assert.DoesNotContain(Host.Calls, call => call.StartsWith("Android.Reklame"));
		Assert.Equal(2, BeetweenScenesManager.sceneToLoad);

		hub.UpaliSobuDnevnu();
		Assert.Contains("Android.Reklame(MenjanjeSobaDnevna)", Host.Calls);
	}

	// ---- views and screens ----

	[Fact]
	public void SettingsHideTheRoomAndBackBringsItWithDecorAndCameraViews()
	{
		EnterLivingRoom();
		// A bubble is shown first to prove that opening settings hides bubbles along with the HUD,
		// rooms, 3D and shared objects.
		bubbles[3].SetActive(true);
		TapHud("SettingsDugme");
		Assert.Equal(new[] { 0 }, Shown(screens));
		Assert.Empty(Shown(huds));
		Assert.Empty(Shown(rooms));
		Assert.False(all3D.activeSelf || shared.activeSelf);
		Assert.Empty(Shown(bubbles));

		hub.UpaliPrethodnuSobu();
		Assert.Empty(Shown(screens));
		Assert.Equal(new[] { 0 }, Shown(huds));
		Assert.Equal(new[] { 0 }, Shown(rooms));
		Assert.True(all3D.activeSelf && shared.activeSelf);

		// Decor uses HUD view 1 over room 0 with the 3D root hidden, while the selfie uses HUD
		// view 2 over room 1 with 3D on.
		TapHud("DecorDugme");
		Assert.Equal(new[] { 1 }, Shown(huds));
		Assert.Equal(new[] { 0 }, Shown(rooms));
		Assert.False(all3D.activeSelf);

		hub.UpaliPrethodnuSobu();
		TapHud("SlikajSeDugme");
		Assert.Equal(new[] { 2 }, Shown(huds));
		Assert.Equal(new[] { 1 }, Shown(rooms));
		Assert.True(all3D.activeSelf);
	}

	[Fact]
	public void AfterTheGymTheRoomPointsAtTheConsole()
	{
		// Once the gym is finished, the room must show only bubble 10 and both console hints.
		PlayerPrefs.SetString("ZavrsioTeretanu", "da");
		EnterLivingRoom();

		Assert.Equal(new[] { 10 }, Shown(bubbles));
		Assert.Equal(new[] { 0, 1 }, Shown(consoleHints));
	}

	// ---- dialogs ----

	[Fact]
	public void DialogShowsAloneStopsSoundsAndClosingReturnsThePetToIdle()
	{
		EnterLivingRoom();
		// Sound 5 plays and the pet barks before the dialog opens. The dialog stops the sound only
		// after a delay: still playing at 0.15 s, stopped by 0.25 s, while bark 8 keeps playing.
		sounds.Zvuci[5].Play();
		pet.Lajanje();
		dialogs.PrikaziDijalog(3);
		Assert.Equal(new[] { 3 }, Shown(dialogBoxes));
		Host.Run(0.15f);
		Assert.True(sounds.Zvuci[5].isPlaying);
		Host.Run(0.1f);
		Assert.False(sounds.Zvuci[5].isPlaying);
		Assert.Equal(8, Anim());

		// Closing must restore timeScale from 0 to 1, and within three frames the pet returns to
		// idle 0.
		Time.timeScale = 0f;
		dialogs.UgasiDijaloge();
		Assert.Empty(Shown(dialogBoxes));
		Assert.Equal(1f, Time.timeScale);
		Host.Frame(); Host.Frame(); Host.Frame();
		Assert.Equal(0, Anim());
	}

	[Fact]
	public void ManicureRewardKeepsSoundsAndClosingPlaysTheJoy()
	{
		EnterLivingRoom();
		sounds.Zvuci[5].Play();
		// A manicure reward pays 50 and leaves sound 5 playing. Closing plays joy animation 65 and
		// sets odakleReward back to Video.
		hub.UpaliRewardDijalog("Manikir");
		Host.Run(0.3f);
		Assert.True(sounds.Zvuci[5].isPlaying);
		Assert.Equal(50, PlayerPrefs.GetInt("brojKoina"));

		dialogs.UgasiDijaloge();
		Host.Frame();
		Assert.Equal(65, Anim());
		Assert.Equal("Video", KontrolaProtokaKrozEkrane.odakleReward);
	}

	[Fact]
	public void ClosingTheFridgeLeavesThePetsAnimation()
	{
		EnterLivingRoom();
		// Closing the fridge, dialog 25, must leave bark 8 playing instead of forcing an idle.
		pet.Lajanje();
		hub.UpaliFrizider();
		Assert.Equal(new[] { 25 }, Shown(dialogBoxes));
		dialogs.UgasiDijaloge();
		Host.Frame(); Host.Frame(); Host.Frame();
		Assert.Equal(8, Anim());
	}

	// ---- video chest and rewards ----

	[Fact]
	public void WatchedChestVideoPaysAHundredCoins()
	{
		EnterLivingRoom();
		// Video availability is polled: one check by 2.1 s, which shows the chest, and three by
		// 7.2 s.
		Host.Run(2.1f);
		Assert.Single(Host.Calls, "Android.ProveraVideoReklama(ostalo)");
		Assert.True(chest.activeSelf);
		Host.Run(5.1f);
		Assert.Equal(3, Host.Calls.Count(call => call == "Android.ProveraVideoReklama(ostalo)"));

		// A chest tap pays dobitakVideo, set to 100 in the constructor, to both balances, counts
		// one video and shows +100. The chest only hides when the native OdgledaoVideoReklame
		// message arrives.
		Tap(hud, chest);
		Host.Frame();
		Assert.Equal(new[] { 6 }, Shown(dialogBoxes));
		Assert.Equal("+100", rewardText.text);
		Assert.Equal(100, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(100, CoinsKontroler.brojKoina);
		Assert.Equal(1, PlayerPrefs.GetInt("brojOdgledanihVidea"));
		Assert.True(chest.activeSelf);

		Host.NativeSend("Komunikacija", "OdgledaoVideoReklame", "ostalo");
		Assert.False(chest.activeSelf);
	}

	[Fact]
	public void PotionVideoAddsAPotion()
	{
		EnterLivingRoom();
		// A potion video adds one to the first potion count and shows +1 in dialog 6.
		hub.UpaliRewardDijalog("PotionVideo");

		Assert.Equal(1, PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4)[0]);
		Assert.Equal("+1", rewardText.text);
		Assert.Equal(new[] { 6 }, Shown(dialogBoxes));
	}

	[Fact]
	public void FullGamePurchaseReturnsToTheRoomWithItsDialog()
	{
		EnterLivingRoom();
		var levels = Inactive("LevelKontroler");
		// A level controller with an active discount button is added after entry, and settings is
		// opened, so the purchase must undo both.
		hub.lvlKontroler = levels.AddComponent<LevelKontroler>();
		hub.lvlKontroler.specialOfferDugme = new GameObject("DiscountDugme");
		levels.SetActive(true);
		hub.lvlKontroler.specialOfferDugme.SetActive(true);
		hub.UpaliSettings();

		// The fullgame refresh must drop the settings screen, restore HUD 0 and room 0, show
		// dialog 21 and hide the discount button.
		hub.OsveziPosleKupovine("fullgame");
		Assert.Empty(Shown(screens));
		Assert.Equal(new[] { 0 }, Shown(huds));
		Assert.Equal(new[] { 0 }, Shown(rooms));
		Assert.Equal(new[] { 21 }, Shown(dialogBoxes));
		Assert.False(hub.lvlKontroler.specialOfferDugme.activeSelf);
	}

	// ---- pet animations ----

	[Fact]
	public void EarTapPlaysItsEntryThenIdlesAndListens()
	{
		EnterLivingRoom();
		// The ear plays entry 7 and blocks taps. After its one second, at 1.05 s, the pet is back
		// at idle 0, taps are free and the listening object shows.
		Tap(main, ear.gameObject);

		Assert.Equal(pet.niz_animacija[7].brojka_animacije, avatar.GetInteger("BrojAnimacije"));
		Assert.True(KontrolaAnimacija.zabranaKlika);
		Host.Run(1.05f);
		Assert.Equal(0, Anim());
		Assert.False(KontrolaAnimacija.zabranaKlika);
		Assert.True(listening.activeSelf);
	}

	[Fact]
	public void IdleFollowsTheNeedsInOrder()
	{
		EnterLivingRoom();
		KontrolaEnergija.bolestanJe = KontrolaEnergija.pishkiMuSe = KontrolaEnergija.gladanJe = true;
		KontrolaEnergija.prljaviZubi = KontrolaEnergija.umoranJe = KontrolaEnergija.smorenJe = true;

		// Needs are cleared one at a time. Sick gives 34 with the thermometer, then 26, then 23.
		// With teeth, tiredness and boredom still set the idle is 0; clearing teeth gives 21 and
		// clearing tiredness 20. With no needs left, source promenaSobe gives 19 and a plain call
		// 0.
		Assert.Equal(34, Idle());
		Assert.True(thermometer.activeSelf);
		KontrolaEnergija.bolestanJe = false;
		Assert.Equal(26, Idle());
		KontrolaEnergija.pishkiMuSe = false;
		Assert.Equal(23, Idle());
		KontrolaEnergija.gladanJe = false;
		Assert.Equal(0, Idle());
		KontrolaEnergija.prljaviZubi = false;
		Assert.Equal(21, Idle());
		KontrolaEnergija.umoranJe = false;
		Assert.Equal(20, Idle());
		KontrolaEnergija.smorenJe = false;
		Assert.Equal(19, Idle("promenaSobe"));
		Assert.Equal(0, Idle());
	}

	[Fact]
	public void SickIdleTurnsToTheOtherSickAnimationEveryThirdTime()
	{
		EnterLivingRoom();
		KontrolaEnergija.bolestanJe = true;
		// Sick idles are expected as 34, 34, 34, 28, then 34, 34, 28: the variant comes on the
		// fourth call and on every third call after that.
		Assert.Equal(new[] { 34, 34, 34, 28, 34, 34, 28 }, Enumerable.Range(0, 7).Select(_ => Idle()).ToArray());
	}

	[Fact]
	public void EveryEleventhPlainIdleIsTheVariant()
	{
		EnterLivingRoom();
		pet.BlokirajSlusanjeZbogZvuka(); // a bubble resets the idle counts
		// Ten plain idles of 0 are followed by variant 18 on the eleventh.
		int[] played = Enumerable.Range(0, 11).Select(_ => Idle()).ToArray();
		Assert.Equal(Enumerable.Repeat(0, 10).Append(18), played);
	}

	[Fact]
	public void BedroomIdlesAreItsOwn()
	{
		EnterLivingRoom();
		// In the bedroom, the plain idle is 56 and the sick idle 57.
		pet.spavacaSoba = true;
		Assert.Equal(56, Idle());
		KontrolaEnergija.bolestanJe = true;
		Assert.Equal(57, Idle());
	}

	[Fact]
	public void FourthHeadHitBarks()
	{
		EnterLivingRoom();
		var played = new int[4];
		// Each hit is read three frames in and then given 1.1 s, so the one-second animation ends
		// before the next hit. The fourth hit is expected to bark (8).
		for (int i = 0; i < 4; i++)
		{
			pet.KlikNaGlavu();
			Host.Frame(); Host.Frame(); Host.Frame();
			played[i] = Anim();
			Host.Run(1.1f);
		}
		Assert.Equal(new[] { 1, 1, 2, 8 }, played);
	}

	[Fact]
	public void LevelUpAnimationsAlternate()
	{
		EnterLivingRoom();
		// Level-up animations alternate 62 then 72, and the choice is not saved to
		// PustiPrvuLevelUpAnim.
		pet.LevelUpAnim();
		Host.Frame();
		Assert.Equal(62, Anim());
		pet.LevelUpAnim();
		Host.Frame();
		Assert.Equal(72, Anim());
		Assert.False(PlayerPrefs.HasKey("PustiPrvuLevelUpAnim"));
	}

	// ---- living-room touch ----

	void HoldAndMoveOnTheBelly(float seconds)
	{
		// Presses on the belly's screen point, then takes seconds * 60 steps, one frame each,
		// moving 0.05 right per step.
		Vector3 start = main.WorldToScreenPoint(belly.position);
		Host.MouseDown(start);
		Host.Frame();
		for (int i = 1; i <= seconds * 60f; i++)
		{
			Host.MouseMove(start + Vector3.right * (i * 0.05f));
			Host.Frame();
		}
	}

	[Fact]
	public void HoldingAndMovingOnTheBellyPetsThePet()
	{
		EnterLivingRoom();
		// Half a second of holding and moving plays petting entry 16 and sets mazisGa; releasing
		// clears it and the pet idles at 0.
		HoldAndMoveOnTheBelly(0.5f);
		Assert.Equal(16, Anim());
		Assert.True(DnevnaSoba.mazisGa);

		Host.MouseUp(Input.mousePosition);
		Host.Frame();
		Assert.False(DnevnaSoba.mazisGa);
		Assert.Equal(0, Anim());
	}

	[Fact]
	public void PettingLongerThanEightSecondsEndsInLove()
	{
		EnterLivingRoom();
		// After 8.5 s of petting, the release must play love entry 13 or 14.
		HoldAndMoveOnTheBelly(8.5f);
		Host.MouseUp(Input.mousePosition);
		Host.Frame();
		Assert.Contains(Anim(), new[] { 13, 14 });
	}

	[Fact]
	public void SickPetsEaselOpensTheSickDialog()
	{
		EnterLivingRoom();
		KontrolaEnergija.bolestanJe = true;
		// A sick pet's easel must open dialog 18 and must not start a scene change.
		Tap(main, easel.gameObject);

		Assert.Equal(new[] { 18 }, Shown(dialogBoxes));
		Assert.False(loader.activeSelf);
	}

	[Fact]
	public void NailSalonIsClosedToATiredPet()
	{
		EnterLivingRoom();
		KontrolaEnergija.umoranJe = true;
		// A tired pet gets dialog 2 from the nail-salon button. Once rested, the button queues
		// scene 21, records 24 as the scene to return to and shows the loader.
		TapHud("Animacija3Dugme");
		Assert.Equal(new[] { 2 }, Shown(dialogBoxes));
		Assert.False(loader.activeSelf);

		KontrolaEnergija.umoranJe = false;
		TapHud("Animacija3Dugme");
		Assert.Equal(21, BeetweenScenesManager.sceneToLoad);
		Assert.Equal(24, MainMenuManikir.otverenManikirIzScene);
		Assert.True(loader.activeSelf);
	}

	[Fact]
	public void BackClosesAnAdWithoutAskingToQuit()
	{
		EnterLivingRoom();
		// While an ad is up, Escape only asks the native side to close it. The quit message is
		// logged only once the ad flag is clear.
		Komunikacija.Chartboost = true;
		PressKey(KeyCode.Escape);
		Assert.Contains("Android.SkloniChartboost(ss)", Host.Calls);
		Assert.DoesNotContain("ugasi igricu iz Dnevne Sobe", Host.Log);

		Komunikacija.Chartboost = false;
		PressKey(KeyCode.Escape);
		Assert.Contains("ugasi igricu iz Dnevne Sobe", Host.Log);
	}

	[Fact]
	public void BackNoBackYesQuitsTheGame()
	{
		EnterLivingRoom();
		GameObject quit = dialogBoxes[27];
		quit.AddComponent<QuitGameDialog>();
		GameObject yes = Button("YesDugme", quit.transform, new Vector3(48f, -2f, 0f));
		GameObject no = Button("NoDugme", quit.transform, new Vector3(52f, -2f, 0f));

		// The first Escape opens quit dialog 27 and No closes it; the second Escape opens it again
		// and Yes calls Application.Quit.
		PressKey(KeyCode.Escape);
		Tap(hud, no);
		Assert.False(quit.activeSelf);
		PressKey(KeyCode.Escape);
		Assert.True(quit.activeSelf);
		Tap(hud, yes);
		Assert.Contains("Application.Quit()", Host.Calls);
	}

	// ---- canvas, hypnosis, music, decor, sounds, talking pet ----

	[Fact]
	public void CanvasShowsTheSavedPicture()
	{
		// A 4x4 red PNG is saved under the test's data path and its path stored before entering,
		// so the canvas must load that file.
		var picture = new Texture2D(4, 4);
		picture.SetPixels(Enumerable.Repeat(Color.red, 16).ToArray());
		picture.Apply();
		string path = Path.Combine(dataPath, "slika.png");
		File.WriteAllBytes(path, picture.EncodeToPNG());
		PlayerPrefs.SetString("PutanjaSlikeZaKonzolu", path);
		EnterLivingRoom();

		var shown = (Texture2D)canvas.mainTexture;
		Assert.Equal(4, shown.width);
		Assert.Equal(Color.red, shown.GetPixel(2, 2));
	}

	[Fact]
	public void CanvasWithNoPictureShowsTheDefault()
	{
		// With no saved path, the canvas texture must be the one named default.
		EnterLivingRoom();
		Assert.Equal("default", canvas.mainTexture.name);
	}

	[Fact]
	public void HypnosisFliesTheCameraToTheEyeAndBack()
	{
		// Eye tap plays 76. At 1.5 s an ear tap is ignored. By 2.1 s the HUD is hidden and the
		// camera has moved forward; by 3.1 s the nebula shows; by 3.7 s the main camera is off and
		// back at its start. By 7.0 s both cameras return, the nebula is gone and the ear plays 7
		// again.
		EnterLivingRoom();
		Vector3 start = main.transform.position;
		Tap(main, eye.gameObject);
		Assert.Equal(76, Anim());

		Host.Run(1.5f);
		Tap(main, ear.gameObject);
		Assert.NotEqual(7, Anim());
		Host.Run(0.6f);
		Assert.False(hud.gameObject.activeSelf);
		Assert.True(main.transform.position.z > start.z);
		Host.Run(1.0f);
		Assert.True(nebula.activeSelf);
		Host.Run(0.6f);
		Assert.False(main.gameObject.activeSelf);
		Assert.Equal(start, main.transform.position);

		Host.Run(3.3f);
		Assert.True(main.gameObject.activeSelf && hud.gameObject.activeSelf);
		Assert.False(nebula.activeSelf);
		Tap(main, ear.gameObject);
		Assert.Equal(7, Anim());
	}

	[Fact]
	public void ShortTapOnNothingPlaysTheChosenMusicOncePerFourSeconds()
	{
		// livingActive0 = 1 picks music[1]. A tap at 0 s plays it; a tap at 1.6 s leaves it not
		// playing; a tap at 4.2 s plays it again.
		PlayerPrefs.SetInt("livingActive0", 1);
		EnterLivingRoom();
		Vector3 nothing = new Vector3(5f, 5f, 0f);
		Host.Tap(nothing);
		Host.Run(0.1f);
		Assert.True(music[1].isPlaying && !music[0].isPlaying);

		Host.Run(1.5f);
		Host.Tap(nothing);
		Host.Run(0.1f);
		Assert.False(music[1].isPlaying);
		Host.Run(2.5f);
		Host.Tap(nothing);
		Host.Run(0.1f);
		Assert.True(music[1].isPlaying);
	}

	[Fact]
	public void DecorShowsTheChosenConsoleAndSwingsTheLamps()
	{
		// No room is entered: these components act on activation alone. Saved value 2 shows
		// console 2 only, and the three lamps must be in lampaBagdad at three different normalized
		// times.
		PlayerPrefs.SetInt("livingActive3", 2);
		var consoles = Inactive("Konzole");
		consoles.AddComponent<SetGameConsole>().consoles = Many("Konzola", 3, consoles.transform);
		var lamps = Inactive("Lampe");
		lamps.AddComponent<WallAnimsLampe>();
		Animator[] swinging = Many("Lampa", 3, lamps.transform).Select(l => { l.SetActive(true); return l.AddComponent<Animator>(); }).ToArray();
		consoles.SetActive(true);
		lamps.SetActive(true);

		Assert.Equal(new[] { 2 }, Shown(consoles.GetComponent<SetGameConsole>().consoles));
		Assert.All(swinging, a => Assert.True(a.GetCurrentAnimatorStateInfo(0).IsName("lampaBagdad")));
		Assert.Equal(3, swinging.Select(a => a.GetCurrentAnimatorStateInfo(0).normalizedTime).Distinct().Count());
	}

	[Fact]
	public void HungryIdleSetsTheHungrySound()
	{
		EnterLivingRoom();
		KontrolaEnergija.gladanJe = true;
		// Each entry pairs the idle with the hungry clip's name: 23 with no clip twice, then 24
		// with anim24, 23 keeping anim24, and 25 with anim25.
		var clips = Enumerable.Range(0, 5).Select(_ => { int played = Idle(); return played + ":" + hungry.GetComponent<AudioSource>().clip?.name; }).ToArray();
		Assert.Equal(new[] { "23:", "23:", "24:anim24", "23:anim24", "25:anim25" }, clips);
	}

	[Fact]
	public void TalkingPetGetsTheAnimatorOfItsSize()
	{
		// At size 3 the talking pet is expected to get animMali, not animVeliki, after one frame.
		PlayerPrefs.SetInt("VelicinaPande", 3);
		var talking = new GameObject("Slusanje");
		talking.AddComponent<slusanjeIsmaranje>();
		var sizes = talking.AddComponent<PodesiAnimator>();
		sizes.animMali = new GameObject("Mali").AddComponent<Animator>();
		sizes.animVeliki = new GameObject("Veliki").AddComponent<Animator>();
		Host.Frame();

		Assert.Same(sizes.animMali, talking.GetComponent<slusanjeIsmaranje>().AvatarAnimator);
	}
}

/*
 * Tests of the launch chain: the native launch, the loaders between scenes, the native bridge
 * Komunikacija and the start's screens. Each test gets a fresh host and data folder from GameTest.
 * Most tests start through Player.Launch or Player.BuildScene0 and then step the host's clock with
 * Host.Frame and Host.Run. They check the results through Application.loadedLevel, PlayerPrefs,
 * static flags and the native calls recorded in Host.Calls. To simulate a second run, a test calls
 * Host.Quit and then Host.Reset on the same dataPath, so the saved preferences are still there
 * when the next run starts.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The start chain: the native launch, the loaders between scenes, the native bridge (Komunikacija) and the start's screens.
public class StartTests : GameTest
{
	public StartTests()
	{
		// Static fields are not reset between tests. The later-launch test clears pokrenutUnity
		// again before its second Launch for the same reason.
		Komunikacija.pokrenutUnity = false;
		Komunikacija.prikaziDaily = false;
		// -1 is a marker that the daily check never sets. It lets the daily test's "already given
		// today" row see that the count was left untouched.
		Komunikacija.brojDanaDaily = -1;
	}

	/// A later launch: the data of a first run is there.
	static void PosleProvogPuta(int velicinaPande = 1, string ostavljenDaSpava = "ne")
	{
		// These are the keys the first-launch test sees written, plus PrviPut. Together they make
		// Launch take the later-run path.
		PlayerPrefs.SetString("PrviPut", "sad");
		PlayerPrefs.SetString("tutorijal111", "sss");
		PlayerPrefs.SetInt("VelicinaPande", velicinaPande);
		PlayerPrefs.SetString("OstavljenDaSpava", ostavljenDaSpava);
	}

	// ---- launch ----

	[Fact]
	public void FirstLaunchSetsFirstRunValuesAndGoesThroughSceneOneToTheIntro()
	{
		// The first Frame reaches the between-scenes loader (scene 1), and the second reaches the
		// intro (scene 22).
		Player.Launch("Francuski");
		Host.Frame();
		Assert.Equal(1, Application.loadedLevel);
		Host.Frame();
		Assert.Equal(22, Application.loadedLevel);
		Assert.Contains("Loading complete", Host.Log);

		// The chosen language is expected under both "jezik" and "language".
		Assert.Equal("Francuski", PlayerPrefs.GetString("jezik"));
		Assert.Equal("Francuski", PlayerPrefs.GetString("language"));
		Assert.True(PlayerPrefs.HasKey("tutorijal111"));
		Assert.Equal(1, PlayerPrefs.GetInt("Sesija"));
		Assert.Equal(1, PlayerPrefs.GetInt("VelicinaPande"));
		Assert.Equal(500, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal("ne", PlayerPrefs.GetString("OstavljenDaSpava"));
		Assert.NotNull(GameObject.Find("Komunikacija"));
		Assert.Contains("Android.BrisiSveNotifikacije(sss)", Host.Calls);
		Assert.Contains("Android.ProveriInstaliraneAplikacije(sss)", Host.Calls);
	}

	/// <summary>
	/// The first run is Francuski and the second asks for Engleski. The saved "jezik" is expected
	/// to win, the session count to rise to 2, and size 1 while awake to lead to scene 24.
	/// </summary>
	[Fact]
	public void LaterLaunchGoesToTheRoomKeepsTheLanguageAndTellsTheNativeSideOnce()
	{
		Player.Launch("Francuski");
		Host.Run(0.1f);
		Host.Quit();
		Host.Reset(dataPath);
		Komunikacija.pokrenutUnity = false;

		Player.Launch("Engleski");
		Host.Run(0.1f);

		Assert.Equal(24, Application.loadedLevel);
		Assert.Equal(2, PlayerPrefs.GetInt("Sesija"));
		Assert.True(Komunikacija.upaliVolumeEkran);
		Assert.Equal("Francuski", PlayerPrefs.GetString("jezik"));
		// Exactly one PokrenutUnity call is expected.
		Assert.Single(Host.Calls, c => c.StartsWith("Android.PokrenutUnity"));
	}

	/// <summary>
	/// Rows are pet size, sleep state and the expected scene. Size 5 awake loads scene 2, size 1
	/// asleep loads 27 and size 5 asleep loads 17.
	/// </summary>
	[Theory]
	[InlineData(5, "ne", 2)]
	[InlineData(1, "da", 27)]
	[InlineData(5, "da", 17)]
	public void LaterLaunchPicksTheRoomByPetSizeAndSleep(int velicinaPande, string ostavljenDaSpava, int scena)
	{
		PosleProvogPuta(velicinaPande, ostavljenDaSpava);
		Player.Launch("Engleski");
		Host.Run(0.1f);
		Assert.Equal(scena, Application.loadedLevel);
	}

	/// <summary>
	/// Rows are days since the last reward, the last day given, whether it shows, the day count and
	/// the saved day. A reward yesterday after day 1 gives day 2. Yesterday after day 4 restarts at
	/// 0. A gap of three days also restarts at 0. A reward already given today shows nothing,
	/// leaves the count at -1 and keeps day 2.
	/// </summary>
	[Theory]
	[InlineData(1, 1, true, 2, 2)]
	[InlineData(1, 4, true, 0, 0)]
	[InlineData(3, 2, true, 0, 0)]
	[InlineData(0, 2, false, -1, 2)]
	public void DailyRewardFollowsTheDaysSinceTheLastOne(int danaOdZadnje, int zadnjiDan, bool prikazi, int brojDana, int sacuvanDan)
	{
		PosleProvogPuta();
		DateTime zadnja = DateTime.Today.AddDays(-danaOdZadnje);
		PlayerPrefs.SetInt("danZadnjeDodele", zadnja.Day);
		PlayerPrefs.SetInt("mesecZadnjeDodele", zadnja.Month);
		PlayerPrefs.SetInt("godinaZadnjeDodele", zadnja.Year);
		PlayerPrefs.SetInt("zadnjiDodeljenDan", zadnjiDan);

		Player.Launch("Engleski");

		Assert.Equal(prikazi, Komunikacija.prikaziDaily);
		Assert.Equal(brojDana, Komunikacija.brojDanaDaily);
		Assert.Equal(sacuvanDan, PlayerPrefs.GetInt("zadnjiDodeljenDan"));
		// In every row the stored date is moved to today, including when nothing is shown.
		Assert.Equal(DateTime.Today.Day, PlayerPrefs.GetInt("danZadnjeDodele"));
	}

	[Fact]
	public void ManicureRewardIsGivenOnceADay()
	{
		Komunikacija komunikacija = Player.BuildScene0();
		// The first call on a day grants the reward, and the second call on the same day refuses
		// it.
		Assert.True(komunikacija.ProveriManikirReward());
		Assert.False(komunikacija.ProveriManikirReward());
		Assert.Equal(DateTime.Today.Day, PlayerPrefs.GetInt("danZadnjeDodeleManikir"));
	}

	[Fact]
	public void TexturesAreKeptBetweenRuns()
	{
		// One Frame is needed before the originals are marked as saved ("SacuvaoOriginale").
		Player.BuildScene0();
		Host.Frame();
		Assert.True(PlayerPrefs.HasKey("SacuvaoOriginale"));
		GameObject.Find("Komunikacija").SendMessage("SkiniKarmin");
		Host.Quit();
		Host.Reset(dataPath);

		// In the second run, the makeup texture is expected to come back as saved after
		// SkiniKarmin: white at (500, 180) and fully transparent at (0, 0).
		Komunikacija komunikacija = Player.BuildScene0();
		Assert.Equal(Color.white, komunikacija.tekturaZaSminku.GetPixel(500, 180));
		Assert.Equal(new Color(0, 0, 0, 0), komunikacija.tekturaZaSminku.GetPixel(0, 0));
		Host.Frame();
		// The nail texture is only filled after a Frame. Its red channel is compared to 0.2 to one
		// decimal place.
		Assert.Equal(0.2f, komunikacija.tekturaZaNokti.GetPixel(0, 0).r, 1);
	}

	[Fact]
	public void RemovingAllMakeupWhitensBothMakeupTextures()
	{
		Komunikacija komunikacija = Player.BuildScene0();
		GameObject.Find("Komunikacija").SendMessage("SkiniSminkuSkroz");
		Assert.Equal(Color.white, komunikacija.tekturaZaSminku.GetPixel(0, 0));
		Assert.Equal(Color.white, komunikacija.tekturaZaSminkuGlitter.GetPixel(1023, 1023));
	}

	// ---- the native bridge ----

	[Fact]
	public void OutgoingCallsReachTheNativeSideAndTheSignInService()
	{
		Komunikacija komunikacija = Player.Launch("Francuski");
		// Calls made during Launch are cleared, so the list holds only these six calls, in order.
		// The language is appended to RazneFunkcije, and both scores go to the sign-in service.
		Host.Calls.Clear();

		komunikacija.Reklame("LevelUp");
		komunikacija.RazneFunkcije("RateUS");
		komunikacija.InAppKupovina("InAppFullGame");
		komunikacija.InAppKupovina("BagOfCoins");
		komunikacija.ScoreZaSmash(10);
		komunikacija.ScoreZaCatch(3);

		Assert.Equal(new[]
		{
			"Android.Reklame(LevelUp)", "Android.RazneFunkcije(RateUS, Francuski)", "Android.BuyFullGame(InAppFullGame)",
			"Android.KupiConsumableInApp(BagOfCoins)", "GooglePlay.PublishScore(0, 10)", "GooglePlay.PublishScore(7, 3)",
		}, Host.Calls);
	}

	[Fact]
	public void AdsAreNotAskedForOnceBlocked()
	{
		Komunikacija komunikacija = Player.BuildScene0();
		// The block key is set after scene 0 is built, so the check must happen when Reklame is
		// called, not when the scene starts.
		PlayerPrefs.SetString("BlokirajReklame", "sad");
		komunikacija.Reklame("LevelUp");
		Assert.DoesNotContain(Host.Calls, c => c.StartsWith("Android.Reklame"));
	}

	[Fact]
	public void ASecondShareWithinOneSecondSendsNothing()
	{
		Komunikacija komunikacija = Player.BuildScene0();
		// The Frame comes first so the bridge has started. Share "b" comes within a second of "a"
		// and is dropped. After 1.1 s, "c" goes through.
		Host.Frame();
		komunikacija.FaceShareSlike("a");
		komunikacija.InstagramShareSlike("b");
		Host.Run(1.1f);
		komunikacija.DefaultShareSlike("c");
		Assert.Equal(new[] { "Android.ShareSlikeFB(a)", "Android.DefaultShareSlike(c)" }, Host.Calls.Where(c => c.Contains("Share")));
	}

	[Fact]
	public void PurchasesAddCoinsAndTheFullGameIsGivenOnce()
	{
		Player.Launch("Engleski");
		// The static coin count and fullGame flag are set here because they carry over from other
		// tests.
		CoinsKontroler.brojKoina = 500;
		LevelKontroler.fullGame = false;

		// A bag of coins adds 5000: 500 becomes 5500, both saved and in memory.
		Host.NativeSend("Komunikacija", "KupioInApp", "BagOfCoins");
		Assert.Equal(5500, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(5500, CoinsKontroler.brojKoina);

		Host.NativeSend("Komunikacija", "KupioInApp", "InAppFullGame");
		// Sending the full game twice adds 30000 only once (5500 + 30000 = 35500). It also sets
		// the ad block and purchase keys.
		Host.NativeSend("Komunikacija", "KupioInApp", "InAppFullGame");
		Assert.Equal(35500, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(35500, CoinsKontroler.brojKoina);
		Assert.True(PlayerPrefs.HasKey("BlokirajReklame"));
		Assert.True(PlayerPrefs.HasKey("KupioIgru"));
		Assert.True(LevelKontroler.fullGame);
	}

	[Fact]
	public void InvitesGiveCoinsAndTheThirdMarksTheGoogleInvite()
	{
		Player.Launch("Engleski");
		Host.NativeSend("Komunikacija", "Invajtovao", "");
		Host.NativeSend("Komunikacija", "Invajtovao", "");
		Assert.False(PlayerPrefs.HasKey("GoogleInvite"));
		Host.NativeSend("Komunikacija", "Invajtovao", "");
		Assert.True(PlayerPrefs.HasKey("GoogleInvite"));
		// The first run starts with 500 coins, so the three invites add 300 in all. Only the third
		// sets GoogleInvite.
		Assert.Equal(800, PlayerPrefs.GetInt("brojKoina"));
	}

	[Fact]
	public void AWatchedVideoCountsOnlyInARoomScene()
	{
		Player.Launch("Engleski");
		Host.Run(0.1f);
		// Right after launch the loaded scene is the intro (22), where a watched video is not
		// counted.
		Host.NativeSend("Komunikacija", "OdgledaoVideoReklame", "");
		Assert.False(PlayerPrefs.HasKey("brojOdgledanihVidea"));

		Application.LoadLevel(24);
		Host.Frame();
		Host.NativeSend("Komunikacija", "OdgledaoVideoReklame", "");
		Assert.Equal(1, PlayerPrefs.GetInt("brojOdgledanihVidea"));
	}

	[Fact]
	public void ResumingAfterTenMinutesShowsAnAd()
	{
		Player.BuildScene0();
		Host.Frame();
		Host.Calls.Clear();

		Host.Pause(true);
		// A pause of 601 s, past ten minutes, adds an ad call after the installed-apps check. The
		// 10 s pause that follows only repeats the check.
		Host.Frame(601f);
		Host.Pause(false);
		Assert.Equal(new[] { "Android.ProveriInstaliraneAplikacije(sss)", "Android.Reklame(LevelUp)" }, Host.Calls.Where(c => c.StartsWith("Android")));

		Host.Calls.Clear();
		Host.Pause(true);
		Host.Frame(10f);
		Host.Pause(false);
		Assert.Equal(new[] { "Android.ProveriInstaliraneAplikacije(sss)" }, Host.Calls.Where(c => c.StartsWith("Android")));
	}

	// ---- the start's screens ----

	[Fact]
	public void IntroPlaysThenAClickAfterFiveSecondsLoadsTheHallThroughSceneOne()
	{
		Player.RegisterScenes();
		// sceneToLoad starts at 1, so a change to it shows that a tap took effect.
		BeetweenScenesManager.sceneToLoad = 1;
		var intro = Inactive("Intro");
		var kontrola = intro.AddComponent<IntroControll>();
		kontrola.introPocetni = intro.AddComponent<AudioSource>();
		kontrola.introLoop = intro.AddComponent<AudioSource>();
		kontrola.introPocetni.clip = kontrola.introLoop.clip = Resources.Load<AudioClip>("Zvuci/intro");
		kontrola.introPocetni.playOnAwake = kontrola.introLoop.playOnAwake = false;
		kontrola.introLoop.loop = true;
		kontrola.loaderCeo = Player.BuildLoader("LoaderCeo");
		intro.SetActive(true);

		Host.Frame();
		Assert.True(kontrola.introPocetni.isPlaying);
		Assert.False(kontrola.introLoop.isPlaying);
		// After the first Frame plus 2.75 s the loop has not started. After 0.1 s more it plays.
		Host.Run(2.75f);
		Assert.False(kontrola.introLoop.isPlaying);
		Host.Run(0.1f);
		Assert.True(kontrola.introLoop.isPlaying);

		// About 2.9 s in, before five seconds, a tap neither picks a scene nor shows the loader.
		Host.Tap(Vector3.zero);
		Assert.Equal(1, BeetweenScenesManager.sceneToLoad);
		Assert.False(kontrola.loaderCeo.activeSelf);

		// At about 5.1 s the tap picks scene 28. Scene 1 loads at once, and 28 follows on the next
		// Frame.
		Host.Run(2.2f);
		Host.Tap(Vector3.zero);
		Assert.Equal(28, BeetweenScenesManager.sceneToLoad);
		Assert.Equal(1, Application.loadedLevel);
		Host.Frame();
		Assert.Equal(28, Application.loadedLevel);
	}

	[Fact]
	public void SplashLoaderHidesUgasiZeroesTheBarAndLoadsSceneOne()
	{
		var splash = Inactive("Splash");
		var loader = splash.AddComponent<Loader>();
		loader.loader_bar = new GameObject("loader_bar").transform;
		loader.Ugasi = new GameObject("Ugasi");
		// Both objects are kept across loads so that they can still be checked after scene 1
		// replaces the splash.
		GameObject.DontDestroyOnLoad(loader.loader_bar.gameObject);
		GameObject.DontDestroyOnLoad(loader.Ugasi);
		splash.SetActive(true);

		Host.Frame();
		Assert.False(loader.Ugasi.activeSelf);
		Assert.Equal(0f, loader.loader_bar.localScale.x);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void InstalledGamesShowTheirInstalledIcons()
	{
		Player.BuildScene0();
		var ikonice = Inactive("KontrolaInstaliranih");
		var kontrola = ikonice.AddComponent<KontrolaInstaliranih>();
		kontrola.DecaIkonice = Enumerable.Range(0, 4).Select(i => new GameObject("Ikonica" + i)).ToArray();
		kontrola.DecaIkoniceInstalirane = Enumerable.Range(0, 4).Select(i => new GameObject("Instalirana" + i)).ToArray();
		ikonice.SetActive(true);
		// Enabling the object asks the native side for the installed games.
		Assert.Contains("Android.ProveriDownloadObican(sss)", Host.Calls);

		// Each character stands for one game. An 'i' shows the installed icon, and an 'n' shows
		// the plain icon.
		Host.NativeSend("KontrolaInstaliranih", "PodesiIkonice", "inin");

		Assert.Equal(new[] { false, true, false, true }, kontrola.DecaIkonice.Select(g => g.activeSelf));
		Assert.Equal(new[] { true, false, true, false }, kontrola.DecaIkoniceInstalirane.Select(g => g.activeSelf));
	}

	[Fact]
	public void MiniGamesListWithoutNetworkLogsTheErrorAndWritesNothing()
	{
		// Building scene 0 is enough to start the list request. With no network, 0.3 s later the
		// error is logged and no count is saved.
		Player.BuildScene0();
		Host.Run(0.3f);
		Assert.Contains(Host.Log, l => l.EndsWith("ERROR: no network"));
		Assert.False(PlayerPrefs.HasKey("NumOfGames"));
	}

	[Fact]
	public void StartupPreferencesUnlockWorldsAndApplyTheSavedLanguage()
	{
		// On a fresh folder the list holds only world 0, while unlockAll still writes the unlock
		// and progress keys.
		var stalno = Inactive("PermanentStuff");
		stalno.AddComponent<PermanentStuff>().unlockAll = true;
		stalno.SetActive(true);
		new GameObject("GeneralPreferences").AddComponent<GeneralPreferences>();
		Assert.Equal(new[] { 0 }, GeneralPreferences.unlockedWorlds);
		Assert.True(PlayerPrefs.HasKey("gameWasStartedBefore"));
		Assert.True(PlayerPrefs.HasKey("worldUnlocked7"));
		Assert.Equal(5, PlayerPrefs.GetInt("ProgressWorld8"));

		// A reset on the same folder keeps those keys. This time the list reads worlds 0 to 7, and
		// the saved "jezik" becomes the current language.
		Host.Reset(dataPath);
		PlayerPrefs.SetString("jezik", "Francuski");
		new GameObject("xmlParser").AddComponent<Localization>();
		new GameObject("GeneralPreferences").AddComponent<GeneralPreferences>();
		Assert.Equal(Enumerable.Range(0, 8), GeneralPreferences.unlockedWorlds);
		Assert.Equal("Francuski", GeneralPreferences.currentLanguage);
		Assert.Equal("Francuski", PlayerPrefs.GetString("language"));
	}

	[Fact]
	public void NotificationPromptPausesTheGameUntilOkIsTapped()
	{
		Camera hud = NewHudCamera();
		var dijalog = Inactive("NotifPermisija");
		var prompt = dijalog.AddComponent<notifPermisijaDijalog>();
		prompt.HudCamera = hud;
		prompt.kojiZvuk = NewSounds();
		GameObject ok = Button("OKDugme", dijalog.transform, Vector3.zero);

		dijalog.SetActive(true);
		// While the prompt is shown the game is paused. Tapping OK saves that it was shown, hides
		// the prompt and resumes time, with no native call.
		Host.Frame();
		Assert.Equal(0f, Time.timeScale);
		Tap(hud, ok);

		Assert.True(PlayerPrefs.HasKey("NotifDijalogPrikazan"));
		Assert.False(dijalog.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(Host.Calls);
	}

	[Fact]
	public void MicrophonePromptInTheRoomPausesTheGameUntilOkIsTapped()
	{
		Camera hud = NewHudCamera();
		var dijalog = Inactive("MikrofonGlavna");
		var prompt = dijalog.AddComponent<MIkrofonEkranGlavnaScena>();
		prompt.HudCamera = hud;
		prompt.kojiZvuk = NewSounds();
		GameObject ok = Button("OkDugme", dijalog.transform, Vector3.zero);

		dijalog.SetActive(true);
		Host.Frame();
		Assert.Equal(0f, Time.timeScale);
		// Tapping OK hides the prompt and restores time, again with no native call and, unlike the
		// notification prompt, no key is checked.
		Tap(hud, ok);

		Assert.False(dijalog.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(Host.Calls);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void MicrophoneScreenOkOpensTheTutorialOnceThenTheLoader(bool tutorijalVidjen)
	{
		// The tutorial key is preset only in the "already seen" row.
		if (tutorijalVidjen) PlayerPrefs.SetString("tutorijal111", "sss");
		Camera hud = NewHudCamera();
		var ekran = Inactive("MikrofonEkran");
		var mikrofon = ekran.AddComponent<MikrofonEkranPrvaScena>();
		ekran.AddComponent<AudioSource>();
		mikrofon.hudCamera = hud;
		GameObject ok = Button("OkDugme", ekran.transform, Vector3.zero);
		mikrofon.dugme = ok.AddComponent<AudioSource>();
		mikrofon.loader = Inactive("Loader");
		ekran.SetActive(true);

		Host.Frame();
		Tap(hud, ok);
		// Nothing loads within 0.5 s of the tap. By 0.7 s an unseen tutorial has loaded scene 11.
		// A seen one stays in scene 0 and turns the loader on instead, and the key is set either
		// way.
		Host.Run(0.5f);
		Assert.Equal(0, Application.loadedLevel);
		Host.Run(0.2f);

		Assert.True(PlayerPrefs.HasKey("tutorijal111"));
		Assert.Equal(tutorijalVidjen ? 0 : 11, Application.loadedLevel);
		Assert.Equal(tutorijalVidjen, mikrofon.loader.activeSelf);
	}

	[Fact]
	public void RecordingButtonIsHiddenAtStart()
	{
		var snimanje = new GameObject("EveryPlay").AddComponent<EveryPlayKontrola>();
		snimanje.recordDugme = Inactive("RecordDugme");
		snimanje.recordDugme.AddComponent<RecordCamkordDugme>().everyPlay = snimanje;
		snimanje.recordDugme.SetActive(true);
		// After one Frame the button is hidden. Turning it on again must not throw.
		Host.Frame();
		Assert.False(snimanje.recordDugme.activeSelf);
		snimanje.recordDugme.SetActive(true);
		Assert.DoesNotContain(Host.Log, l => l.StartsWith("Exception"));
	}
}

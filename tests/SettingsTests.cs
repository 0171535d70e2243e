// Settings, info screens, notice dialogs and save slots, in the room scene HudScenaTest (Setup.cs).
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Exercises the settings screen, the legal, privacy and charity screens, the notice dialogs and
/// the save slots inside the room scene, all driven through Host, which runs frames and timed runs,
/// feeds mouse, key and pause input, delivers native messages and records outside calls as strings
/// in Host.Calls. Most tests build the room with Soba, attach a screen component to an entry of
/// ekrani or dijalog, add the buttons they will tap, and run one frame before opening the screen
/// through protok. They then tap and assert on active states, PlayerPrefs values, recorded calls
/// and static fields. The slot tests share helpers that build the save and load screens, and they
/// find slot files under Application.persistentDataPath by a 1-based slot number.
/// </summary>
public class SettingsTests : HudScenaTest
{
	// ---- settings screen ----

	SettingsEkran Podesavanja()
	{
		// The language index is static, so it is reset before each settings screen is built; with
		// 0 the screen is expected to show English and the first flag.
		JezikEkran.brojJezika = 0;
		var settings = Na<SettingsEkran>(ekrani[0]);
		// Twenty-six flag objects under the settings screen, one of which the screen switches on
		// for the current language.
		settings.zastaveDrzava = Many("zastava", 26, ekrani[0].transform, true);
		return settings;
	}

	[Fact]
	public void SoundButtonMutesTheGameAndClearsItsCheck()
	{
		Soba();
		var settings = Podesavanja();
		var zvuci = Dugme("ZvuciDugme", ekrani[0]);
		Host.Frame();
		protok.UpaliSettings();
		Host.Frame();
		Assert.True(settings.checkMuzika.activeSelf);
		Assert.Equal("English", settings.imeJezika.text);
		Assert.True(settings.zastaveDrzava[0].activeSelf);
		Assert.Contains("GooglePlay.ProveriSignIn()", Host.Calls);

		Tap(zvuci);
		// The music pref uses 2 for off: the tap stores 2, sets the listener volume to 0 and hides
		// the check mark.
		Assert.Equal(2, PlayerPrefs.GetInt("MuzikaOn"));
		Assert.Equal(0f, AudioListener.volume);
		Assert.False(settings.checkMuzika.activeSelf);
	}

	[Fact]
	public void OpenedWithNotificationsOffItCancelsThemAndItsButtonTurnsThemOn()
	{
		Soba();
		var settings = Podesavanja();
		var notifikacije = Dugme("NotifikacijeDugme", ekrani[0]);
		Host.Frame();
		// The notification pref uses 2 for off and 1 for on, as the two halves of this test show.
		PlayerPrefs.SetInt("NotificationOn", 2);
		// Calls recorded while the room started are cleared, so the assertion below sees only what
		// opening the screen did.
		Host.Calls.Clear();
		protok.UpaliSettings();
		Host.Frame();
		Assert.Contains("Android.BrisiSveNotifikacije(sss)", Host.Calls);
		Assert.False(Komunikacija.notifDozvojene);
		Assert.False(settings.checkNotif.activeSelf);
		Tap(notifikacije);
		Assert.Equal(1, PlayerPrefs.GetInt("NotificationOn"));
		Assert.True(Komunikacija.notifDozvojene);
		Assert.True(settings.checkNotif.activeSelf);
	}

	[Fact]
	public void WidgetWithNoPhotoSaysTheGalleryIsEmpty()
	{
		Soba();
		Podesavanja();
		var widget = Dugme("WidgetDugme", ekrani[0]);
		Host.Frame();
		protok.UpaliSettings();
		Host.Frame();
		Tap(widget);
		// With no photo file, the widget button shows dijalog[26] and leaves ekrani[7] closed.
		Assert.True(dijalog[26].activeSelf);
		Assert.False(ekrani[7].activeSelf);
	}

	[Fact]
	public void WidgetWithASavedPhotoOpensTheShareScreen()
	{
		Soba();
		Podesavanja();
		var widget = Dugme("WidgetDugme", ekrani[0]);
		Host.Frame();
		// A small PNG is written at the first photo path and brojka is set to 0, so the widget
		// finds a saved photo.
		File.WriteAllBytes(Application.persistentDataPath + "/EmmaTheCat/Photo00.png", new Texture2D(2, 2).EncodeToPNG());
		PlayerPrefs.SetInt("brojka", 0);
		// The static flag is cleared first, so the assertion proves the tap set it.
		ShareSlikeEkran.otvorenoIzSettings = false;
		protok.UpaliSettings();
		Host.Frame();
		Tap(widget);
		Assert.True(ekrani[7].activeSelf);
		Assert.True(ShareSlikeEkran.otvorenoIzSettings);
	}

	[Fact]
	public void CloudSaveSignsInFirstAndSavesOnceSignedIn()
	{
		Soba();
		var settings = Podesavanja();
		var save = Dugme("SaveDugme", ekrani[0]);
		var load = Dugme("LoadDugme", ekrani[0]);
		var howTo = Dugme("HowToDugme", ekrani[0]);
		Host.Frame();
		protok.UpaliSettings();
		Host.Frame();
		Tap(save);
		Assert.Contains("GooglePlay.LogujSe(True)", Host.Calls);
		Assert.DoesNotContain("GooglePlay._SaveToCloud()", Host.Calls);
		// Feeds the sign-in result back to the screen; the first save only asked for a sign-in,
		// and the second one reaches the cloud save.
		settings.ProverioGoogle("logovan");
		Tap(save);
		Assert.Contains("GooglePlay._SaveToCloud()", Host.Calls);
		Tap(load);
		Assert.Contains("GooglePlay._LoadFromCloud()", Host.Calls);
		Tap(howTo);
		Assert.Equal(28, BeetweenScenesManager.sceneToLoad);
		Assert.True(protok.mainLoader.activeSelf);
	}

	// ---- legal, credits, privacy, charity ----

	[Fact]
	public void LegalOpensTheFaqAndCreditsWhoseXComesBack()
	{
		Soba();
		Na<LegalAndSuppport>(ekrani[5]);
		Na<CreditsEkran>(ekrani[11]);
		var faq = Dugme("FAQDugme", ekrani[5]);
		var credits = Dugme("CreditsDugme", ekrani[5]);
		var x = Dugme("xDugmeCredits", ekrani[11]);
		Host.Frame();
		protok.UpaliLeagalandSupport();
		Host.Frame();
		Tap(faq);
		Assert.Contains("Android.RazneFunkcije(CallFAQ, Engleski)", Host.Calls);
		Tap(credits);
		Assert.True(ekrani[11].activeSelf);
		Tap(x);
		Assert.True(ekrani[5].activeSelf);
		Assert.False(ekrani[11].activeSelf);
	}

	[Fact]
	public void PrivacyOpensAPartnersPolicyAndDragsItsListWithinItsBounds()
	{
		Soba();
		var privacy = Na<PrivacyEkran>(ekrani[10]);
		var facebook = Dugme("Facebook", privacy.sliderHolder.gameObject);
		Host.Frame();
		protok.UpaliPrivacy();
		Host.Frame();
		Tap(facebook);
		Assert.Contains("Application.OpenURL(https://www.facebook.com/policy.php)", Host.Calls);

		// A 216-pixel upward drag (y 100 to 316) leaves the holder at local y 3; dragging below
		// the start point and releasing leaves it at 0 rather than below.
		Host.MouseDown(new Vector3(640f, 100f, 0f));
		Host.Frame();
		Host.MouseMove(new Vector3(640f, 316f, 0f));
		Host.Frame();
		Assert.Equal(3f, privacy.sliderHolder.localPosition.y, 3);
		Host.MouseMove(new Vector3(640f, 0f, 0f));
		Host.Frame();
		Host.MouseUp(new Vector3(640f, 0f, 0f));
		Host.Frame();
		Assert.Equal(0f, privacy.sliderHolder.localPosition.y);
	}

	[Fact]
	public void CharityLinkOpensItsPage()
	{
		Soba();
		Na<SavePandsEkran>(ekrani[16]);
		var link = Dugme("linkPanda", ekrani[16]);
		Host.Frame();
		protok.UpaliSavePandsEkran();
		Host.Frame();
		Tap(link);
		Assert.Contains("Application.OpenURL(https://www.wwf.or.jp/)", Host.Calls);
		// Escape on the charity screen returns to the settings screen.
		PressKey(KeyCode.Escape);
		Assert.True(ekrani[0].activeSelf);
	}

	// ---- dialogs ----

	[Fact]
	public void AHappyPlayerOnTheFourthSessionIsSentToRateTheGame()
	{
		// Set before the room starts, so the start-up session count sees 4, stores 5 and opens the
		// first rate dialog.
		PlayerPrefs.SetInt("Sesija", 4);
		Soba();
		Na<Rate1Dijalog>(dijalog[0]);
		Na<Rate2Dijalog>(dijalog[1]);
		var happy = Dugme("HappyDugme", dijalog[0]);
		var yes = Dugme("YesDugme", dijalog[1]);
		Host.Frame();
		Assert.True(dijalog[0].activeSelf);
		Assert.Equal(5, PlayerPrefs.GetInt("Sesija"));
		Tap(happy);
		Assert.True(dijalog[1].activeSelf);
		// The game is paused while the second rate dialog is open, and time scale returns to 1
		// once yes is tapped.
		Assert.Equal(0f, Time.timeScale);
		Tap(yes);
		Assert.Contains("Android.RazneFunkcije(RateUS, Engleski)", Host.Calls);
		Assert.False(dijalog[1].activeSelf);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void UpdateDialogSendsToTheStoreAndClosesASecondLater()
	{
		Soba();
		// Set before the first frame, so SoftwareCheck lowers its dialog at start, which the
		// animator bool shows.
		Komunikacija.updateDostupan = true;
		var update = Na<SoftwareCheck>(dijalog[23]);
		var dugme = Dugme("DugmeUpdateGame", dijalog[23]);
		Host.Frame();
		Assert.True(update.dijalogSlideAnim.GetBool("DijalogSpusten"));
		Tap(dugme);
		Assert.Contains("Android.RazneFunkcije(RateUS, Engleski)", Host.Calls);
		Assert.False(update.dijalogSlideAnim.GetBool("DijalogSpusten"));
		// The dialog is still active after 0.9 seconds and gone after 1.1 seconds, so it closes
		// about a second after the tap.
		Host.Run(0.9f);
		Assert.True(dijalog[23].activeSelf);
		Host.Run(0.2f);
		Assert.False(dijalog[23].activeSelf);
	}

	[Fact]
	public void SubscribingIsRememberedAndAnyTapGoesOnToTheShop()
	{
		Soba();
		Na<SubscribeDijalog>(dijalog[22]);
		Host.Frame();
		protok.UpaliSubscribeDijalog();
		Host.Frame();
		Assert.True(PlayerPrefs.HasKey("emailSubscribe"));
		// A tap that hits no button closes the dialog and opens ekrani[6].
		TapPrazno();
		Assert.False(dijalog[22].activeSelf);
		Assert.True(ekrani[6].activeSelf);
	}

	[Fact]
	public void VolumeAndTipsNoticesClose()
	{
		Soba();
		// Set before the first frame, so the volume notice is open at start.
		Komunikacija.upaliVolumeEkran = true;
		Na<VolumeAndoridDijalog>(dijalog[8]);
		Na<TryTheseDijalog>(dijalog[10]);
		var ok = Dugme("OkDugme", dijalog[8]);
		Host.Frame();
		Assert.True(dijalog[8].activeSelf);
		Tap(ok);
		Assert.False(dijalog[8].activeSelf);
		protok.UpaliTryThese();
		Host.Frame();
		PressKey(KeyCode.Escape);
		Assert.False(dijalog[10].activeSelf);
	}

	[Fact]
	public void CloudSaveResultsShowTheirNotices()
	{
		Soba();
		Na<SuccsefulSave>(dijalog[16]);
		Na<ErrorSavingGame>(dijalog[14]);
		Na<CheckInternetConncetion>(dijalog[15]);
		var ok = Dugme("OKDugme", dijalog[16]);
		var x = Dugme("xDugme", dijalog[15]);
		Host.Frame();
		// Each native message names a method on Komunikacija, and each result method opens its own
		// notice.
		Host.NativeSend("Komunikacija", "UspesnoSnimljenoNaClaud", "");
		Assert.True(dijalog[16].activeSelf);
		Host.Frame();
		Tap(ok);
		Assert.False(dijalog[16].activeSelf);
		Host.NativeSend("Komunikacija", "GreskaUSnimanju", "");
		Assert.True(dijalog[14].activeSelf);
		Host.NativeSend("Komunikacija", "NijeDostupanClaud", "");
		Assert.True(dijalog[15].activeSelf);
		Host.Frame();
		Tap(x);
		Assert.False(dijalog[15].activeSelf);
	}

	[Fact]
	public void ErrorDialogHandsOverToTheLoader()
	{
		Soba();
		var greska = Na<ErrorDijalog>(dijalog[19]);
		// The loader is switched off first, so the assertion shows Escape switched it on while
		// closing the dialog.
		greska.loader.SetActive(false);
		Host.Frame();
		dijalog[19].SetActive(true);
		Host.Frame();
		PressKey(KeyCode.Escape);
		Assert.True(greska.loader.activeSelf);
		Assert.False(dijalog[19].activeSelf);
	}

	// ---- save slots ----

	SaveLoadControll Cuvanje()
	{
		// A fresh object carrying the save controller; tests that call SaveGame or LoadGame keep
		// the returned component.
		return new GameObject("SaveGame").AddComponent<SaveLoadControll>();
	}

	SaveGameEkran EkranZaCuvanje()
	{
		var ekran = Na<SaveGameEkran>(ekrani[14]);
		// Ten filled and ten empty slot objects; the loop below gives each a button, and the tests
		// tap each slot's first child.
		ekran.Slotovi = Many("Slot", 10, ekrani[14].transform, true);
		ekran.SlotoviPrazni = Many("PrazanSlot", 10, ekrani[14].transform, true);
		ekran.imenaUredjaja = Tekstovi(ekrani[14], "ime");
		ekran.level = Tekstovi(ekrani[14], "level");
		ekran.brojKoina = Tekstovi(ekrani[14], "koini");
		ekran.vreme = Tekstovi(ekrani[14], "vreme");
		for (int i = 0; i < 10; i++)
		{
			Dugme("Dugme" + (i + 1), ekran.Slotovi[i]);
			Dugme("EmptyDugme" + (i + 1), ekran.SlotoviPrazni[i]);
		}
		// The overwrite dialog starts hidden, and its component points back at this screen so a
		// yes can finish the save.
		ekran.OverWriteDijalog.SetActive(false);
		Na<OverWriteDijalog>(ekran.OverWriteDijalog).SaveGameSkripta = ekran;
		return ekran;
	}

	/// <summary>
	/// Builds ten TextMesh children named name plus 0 to 9, one label per slot index.
	/// </summary>
	static TextMesh[] Tekstovi(GameObject parent, string name)
	{
		var all = new TextMesh[10];
		for (int i = 0; i < 10; i++) all[i] = Child(name + i, parent.transform).AddComponent<TextMesh>();
		return all;
	}

	/// <summary>
	/// Slot numbers are 1-based: tapping slot index 0 writes playerInfo1.dat.
	/// </summary>
	static string Slot(int n) => Application.persistentDataPath + "/playerInfo" + n + ".dat";

	[Fact]
	public void AnEmptySlotSavesAtOnceAndShowsItsLabelsWhenReopened()
	{
		Soba();
		Cuvanje();
		var ekran = EkranZaCuvanje();
		Host.Frame();
		PlayerPrefs.SetInt("brojKoina", 700);
		CoinsKontroler.brojKoina = 700;
		protok.UpaliSaveGameEkran();
		Host.Frame();
		// With no saved progress, slot index 0 shows as empty.
		Assert.True(ekran.SlotoviPrazni[0].activeSelf);
		Assert.False(ekran.Slotovi[0].activeSelf);

		// Tapping an empty slot saves at once, with no dialog, and raises the saved count to 1.
		Tap(ekran.SlotoviPrazni[0].transform.GetChild(0).gameObject);
		Assert.True(File.Exists(Slot(1)));
		Assert.Equal(1, PlayerPrefs.GetInt("brojSacuvanihProgresa"));

		// Reopening the save screen refreshes it: slot 0 now shows filled with its labels, and
		// slot 1 is the next empty one.
		protok.UpaliSettings();
		protok.UpaliSaveGameEkran();
		Host.Frame();
		Assert.True(ekran.Slotovi[0].activeSelf);
		Assert.True(ekran.SlotoviPrazni[1].activeSelf);
		Assert.Equal("Stand-in device", ekran.imenaUredjaja[0].text);
		Assert.Equal("700", ekran.brojKoina[0].text);
		Assert.Equal(LevelKontroler.level.ToString(), ekran.level[0].text);
		// Only the year is checked, because the stored time also holds the current time of day.
		Assert.Contains(System.DateTime.Now.Year.ToString(), ekran.vreme[0].text);
	}

	[Fact]
	public void OverwritingAFilledSlotAsksFirstAndKeepsTheCount()
	{
		Soba();
		Cuvanje();
		var ekran = EkranZaCuvanje();
		Host.Frame();
		// A count of 2 makes the first two slots show as filled even though no file exists yet.
		PlayerPrefs.SetInt("brojSacuvanihProgresa", 2);
		CoinsKontroler.brojKoina = 900;
		protok.UpaliSaveGameEkran();
		Host.Frame();
		Tap(ekran.Slotovi[0].transform.GetChild(0).gameObject);
		Assert.True(ekran.OverWriteDijalog.activeSelf);
		// No file exists until yes is tapped, so the tap on a filled slot only asked.
		Assert.False(File.Exists(Slot(1)));
		Tap(Dugme("YesDugme", ekran.OverWriteDijalog));
		Assert.False(ekran.OverWriteDijalog.activeSelf);
		Assert.True(File.Exists(Slot(1)));
		Assert.Equal("900", PlayerPrefs.GetString("brojKoinaZaLoadSave1"));
		// Overwriting stores the coins under the slot's key but leaves the count at 2.
		Assert.Equal(2, PlayerPrefs.GetInt("brojSacuvanihProgresa"));
	}

	[Fact]
	public void SlotFilesFoundAfterACloudLoadShowOnTheOpenSaveScreen()
	{
		Soba();
		var cuvanje = Cuvanje();
		var ekran = EkranZaCuvanje();
		Host.Frame();
		// Files are written straight through the controller while the count stays 0, so the open
		// screen still shows slot 0 empty.
		cuvanje.SaveGame(1);
		cuvanje.SaveGame(2);
		protok.UpaliSaveGameEkran();
		Host.Frame();
		Assert.False(ekran.Slotovi[0].activeSelf);
		// The cloud message makes the code count the slot files (2) and refresh the open screen:
		// slots 0 and 1 filled, slot 2 empty.
		Host.NativeSend("Komunikacija", "SnimljeniSuFajloviSaClauda", "");
		Assert.Equal(2, PlayerPrefs.GetInt("brojSacuvanihProgresa"));
		Assert.True(ekran.Slotovi[1].activeSelf);
		Assert.True(ekran.SlotoviPrazni[2].activeSelf);
	}

	/// The load screen with its "are you sure" dialog; slot is slot 1's button, yes the dialog's.
	LoadGameEkran EkranZaUcitavanje(out GameObject slot, out GameObject yes)
	{
		var ekran = Na<LoadGameEkran>(ekrani[13]);
		ekran.Slotovi = Many("Slot", 10, ekrani[13].transform, true);
		ekran.imenaUredjaja = Tekstovi(ekrani[13], "ime");
		ekran.level = Tekstovi(ekrani[13], "level");
		ekran.brojKoina = Tekstovi(ekrani[13], "koini");
		ekran.vreme = Tekstovi(ekrani[13], "vreme");
		Na<AreYouSureToLoad>(ekran.LoadDijalog).LoadGameSkripta = ekran;
		// The load dialog is wired to the screen and then hidden until a slot is tapped.
		ekran.LoadDijalog.SetActive(false);
		slot = Dugme("Dugme1", ekran.Slotovi[0]);
		yes = Dugme("YesDugme", ekran.LoadDijalog);
		return ekran;
	}

	[Fact]
	public void LoadingASlotRestoresItsKeysAndReloadsTheRoom()
	{
		Soba();
		var cuvanje = Cuvanje();
		var ekran = EkranZaUcitavanje(out GameObject slot, out GameObject yes);
		Host.Frame();
		PlayerPrefs.SetInt("brojKoina", 700);
		PlayerPrefs.SetInt("brojSacuvanihProgresa", 1);
		cuvanje.SaveGame(1);
		// Coins change to 5 after saving 700, so a successful load is visible.
		PlayerPrefs.SetInt("brojKoina", 5);
		protok.UpaliLoadGameEkran();
		Host.Frame();
		Tap(slot);
		Assert.True(ekran.LoadDijalog.activeSelf);
		Tap(yes);
		// Yes switches to level 29 at once; prefs are restored within 0.25 seconds, and by 0.5
		// seconds level 1 is loaded with sceneToLoad 2.
		Assert.Equal(29, Application.loadedLevel);
		Host.Run(0.25f);
		Assert.Equal(700, PlayerPrefs.GetInt("brojKoina"));
		Host.Run(0.25f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(2, BeetweenScenesManager.sceneToLoad);
	}

	[Fact]
	public void ADamagedSlotFileStillReloadsTheRoomAndIsLetGo()
	{
		Soba();
		Cuvanje();
		EkranZaUcitavanje(out GameObject slot, out GameObject yes);
		Host.Frame();
		PlayerPrefs.SetInt("brojKoina", 5);
		PlayerPrefs.SetInt("brojSacuvanihProgresa", 1);
		// Eight bytes that are not a valid slot file: the coins stay at 5, yet the room still
		// reloads.
		File.WriteAllBytes(Slot(1), new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 });
		protok.UpaliLoadGameEkran();
		Host.Frame();
		Tap(slot);
		Tap(yes);
		Host.Run(0.5f);
		Assert.Equal(5, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(2, BeetweenScenesManager.sceneToLoad);
		File.WriteAllBytes(Slot(1), new byte[0]);
	}

	[Fact]
	public void ASlotLeavesOutTheKeysItSkips()
	{
		Soba();
		var cuvanje = Cuvanje();
		Host.Frame();
		PlayerPrefs.SetInt("brojKoina", 700);
		// Both keys are changed after the save and keep their new values after the load, while the
		// coins are restored.
		PlayerPrefs.SetString("StaroVremeIzlaz", "staro");
		PlayerPrefs.SetInt("danZadnjeDodele", 3);
		cuvanje.SaveGame(1);
		PlayerPrefs.SetInt("brojKoina", 5);
		PlayerPrefs.SetString("StaroVremeIzlaz", "novo");
		PlayerPrefs.SetInt("danZadnjeDodele", 4);
		cuvanje.LoadGame(1);
		Host.Run(0.5f);
		Assert.Equal(700, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal("novo", PlayerPrefs.GetString("StaroVremeIzlaz"));
		Assert.Equal(4, PlayerPrefs.GetInt("danZadnjeDodele"));
	}

	[Fact]
	public void AMissingSlotFileChangesNothingYetReloadsTheSmallSleepingPetsBedroom()
	{
		Soba();
		var cuvanje = Cuvanje();
		Host.Frame();
		PlayerPrefs.SetInt("brojKoina", 5);
		// With a missing slot 3, prefs stay unchanged; with these two values the reload queues
		// scene 27 instead of 2.
		PlayerPrefs.SetInt("VelicinaPande", 2);
		PlayerPrefs.SetString("OstavljenDaSpava", "da");
		cuvanje.LoadGame(3);
		Host.Run(0.5f);
		Assert.Equal(5, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(27, BeetweenScenesManager.sceneToLoad);
	}

	[Fact]
	public void CloudBytesRestoreTheRegisteredKeysAndDropTheOthers()
	{
		Soba();
		var cuvanje = Cuvanje();
		Host.Frame();
		PlayerPrefs.SetInt("brojKoina", 700);
		// Cloud bytes are taken while the coins are 700, then the coins are changed to 5.
		byte[] oblak = cuvanje.GetPlayerData();
		PlayerPrefs.SetInt("brojKoina", 5);
		// Written through UnityEngine.PlayerPrefs directly, bypassing the unqualified PlayerPrefs
		// type and its key registry, so SetPlayerData treats it as unknown and removes it.
		UnityEngine.PlayerPrefs.SetString("nijeUListi", "x");
		cuvanje.SetPlayerData(oblak);
		Host.Run(0.25f);
		Assert.Equal(29, Application.loadedLevel);
		Assert.Equal(700, PlayerPrefs.GetInt("brojKoina"));
		Assert.False(PlayerPrefs.HasKey("nijeUListi"));
		Host.Run(0.25f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void TheKeyRegistryIsWrittenOnPauseAndReadBackOnResume()
	{
		Soba();
		Cuvanje();
		Host.Frame();
		PlayerPrefs.SetInt("brojKoina", 700);
		// Pausing writes the key registry; the in-memory list is then emptied, and resuming reads
		// it back, so brojKoina is found again.
		Host.Pause(true);
		PlayerPrefs.listaItemaPrefs.Clear();
		Host.Pause(false);
		Assert.True(PlayerPrefs.ProveriKljuc("brojKoina"));
	}
}

// The coloring book (scene 12): library, unlocking pages, colouring, stickers, sharing, dialogs, coin shop.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test gets a fresh instance, so this constructor and Build run again for every test. Static
/// fields and the saved values that tests set are not undone by that, which is why the constructor
/// clears the static flags first.
/// </summary>
public class ColoringTests : GameTest
{
	// What scene 12 holds, with the fields the inspector would set.
	class Bojanka
	{
		/// <summary>
		/// hud is the camera that TapHud taps through. mainCam sits at x = 100, away from the HUD
		/// at the origin, and the paint plane and stickers are placed around it. Its GameController
		/// tag is the tag given to the page camera in Build.
		/// </summary>
		public Camera hud, mainCam;
		public GameObject loader;
		public SoundControl sounds;
		public ScreensControl screens;
		public LibraryScreen library;
		public PaintControlLogic paint;
		public ShareScreen share;
		public ZaRoomDecorEkran decor;
		public ShopZaCoinsEkranMIniGames shop;
		public DialogsControl dialogs;
		public UnlockDialog unlock;
	}

	/// <summary>
	/// Set by the Build callback when level 12 loads in the constructor. Every test reads the
	/// scene's objects through it.
	/// </summary>
	Bojanka scene;

	public ColoringTests()
	{
		// Several tests set these flags, for example Komunikacija.prikaziSpecial in the premium
		// test. They are static, so they are cleared here before the scene is built, otherwise one
		// test could change the next.
		ScreensControl.nextImage = false;
		DialogsControl.dialogActive = false;
		Komunikacija.imaVideoReklame = Komunikacija.Chartboost = Komunikacija.prikaziSpecial = false;
		KontrolaProtokaKrozEkrane.otvoriDressUpNaPocetku = KontrolaProtokaKrozEkrane.paliBojankeIzDekora = false;
		NewKomunikacija();
		// Build is registered for level 12 before the load, and its result is stored in scene. The
		// tests assume this has happened by the time the constructor returns.
		Host.Scene(12, "Bojanka", () => scene = Build());
		Application.LoadLevel(12);
		// The scene runs for a tenth of a second before any test body starts. The start-up test
		// checks the state at exactly this point.
		Host.Run(0.1f);
	}

	/// <summary>
	/// Wires the scene the way the inspector would. Most components are made with Inactive and
	/// referenced by several others. Only four objects are switched on, at the very end, after
	/// every reference has been set.
	/// </summary>
	Bojanka Build()
	{
		var s = new Bojanka();
		s.hud = NewHudCamera();
		s.mainCam = NewCamera("MainCam", new Vector3(100f, 0f, 0f), "GameController");
		s.loader = Inactive("Loader");

		s.sounds = Inactive<SoundControl>("Sounds", null);
		// Makes twelve sources, each loading clip "Zvuci/i". A source's index must equal its
		// SoundControl.chunks value, because tests read Sounds[(int)chunk].isPlaying.
		s.sounds.Sounds = Enumerable.Range(0, 12).Select(i =>
		{
			var a = s.sounds.gameObject.AddComponent<AudioSource>();
			a.playOnAwake = false;
			a.clip = Resources.Load<AudioClip>("Zvuci/" + i);
			return a;
		}).ToArray();

		s.screens = Inactive<ScreensControl>("Screens", null);
		s.dialogs = Inactive<DialogsControl>("DialogsControl", null);
		// com gets the screens, the dialogs and the loader. The back and decor tests expect the
		// loader to become active when the game is left.
		var com = Inactive<CommunicationColoringPages>("CommunicationColoringPages", null);
		com.scrControl = s.screens;
		com.dialogControl = s.dialogs;
		com.loader = s.loader;

		// 0: library of 20 pages; page 10 premium, page 12 opens at level 5, the rest cost 50 coins.
		s.library = Inactive<LibraryScreen>("LibraryScreen", s.screens.transform);
		s.library.HudCamera = s.hud;
		s.library.screenControl = s.screens;
		s.library.xml = s.library.gameObject.AddComponent<xmlParserColoringPages>();
		s.library.xml.Tekstovi = new TextMesh[12];
		s.library.sliderHolder = new GameObject("SliderHolder").transform;
		s.library.sliderHolder.SetParent(s.library.transform, false);
		s.library.sliderHolder.position = new Vector3(0f, 4f, 0f);
		s.library.rectScroll = s.library.gameObject.AddComponent<ScrollRect>();
		s.library.rectScroll.content = new GameObject("Content").AddComponent<RectTransform>();
		s.library.rectScroll.content.SetParent(s.library.transform, false);
		// PaintMat, Slike and boxElement each hold 20 entries, and they must stay index-aligned.
		// Page 3's thumbnail is read from PaintMat[3], and box i is tapped by the name PaintsBoxes
		// + i.
		s.library.PaintMat = Enumerable.Range(0, 20).Select(_ => NewMaterial()).ToArray();
		// Each page costs 50 coins. With the 1000 coins shown at start, buying page 3 leaves 950.
		s.library.Slike = Enumerable.Range(0, 20).Select(i => new LibraryScreen.PodesavanjeSlika { cenaSlike = 50 }).ToArray();
		s.library.Slike[10].kljuc = LibraryScreen.KljuceviSlike.premium;
		s.library.Slike[12].kljuc = LibraryScreen.KljuceviSlike.otkljucavaSe;
		s.library.Slike[12].otkljucavaNaNivou = 5;
		// Each box gets children c0 to c7, and two TextMesh labels go under the seventh child
		// (GetChild(6)). The level test reads the first label there and expects "Level 5".
		s.library.boxElement = Enumerable.Range(0, 20).Select(i =>
		{
			GameObject box = Button("PaintsBoxes" + i, s.library.sliderHolder, Vector3.zero);
			for (int c = 0; c < 8; c++) Child("c" + c, box.transform);
			for (int t = 0; t < 2; t++)
			{
				var label = new GameObject("Label" + t);
				label.transform.SetParent(box.transform.GetChild(6), false);
				label.AddComponent<TextMesh>();
			}
			return box;
		}).ToArray();
		Button("BackButton", s.library.transform, new Vector3(-7f, 4f, 0f));
		Button("CoinsHolderDugme", s.library.transform, new Vector3(7f, 4f, 0f));

		// 1: the paint screen: page and stickers seen by the camera tagged "GameController"; two colours, reset, done.
		var paintScreen = Inactive<PaintScreen>("PaintScreen", s.screens.transform);
		// This PaintControlLogic is shared. The paint screen, the library and ScreensControl all
		// get it here, and the unlock dialog gets it later.
		s.paint = paintScreen.gameObject.AddComponent<PaintControlLogic>();
		s.paint.paintPlaneMat = NewMaterial();
		// Index 0 is the colour chosen by ColorButton0 and index 1 by ColorButton1. The colouring
		// test expects red, then blue.
		s.paint.boje = new[] { Color.red, Color.blue };
		paintScreen.paintControl = s.library.paintControl = s.screens.paintControl = s.paint;
		(paintScreen.HudCamera, paintScreen.rtCamera) = (s.hud, s.mainCam);
		(paintScreen.screenControl, paintScreen.dialogCon) = (s.screens, s.dialogs);
		// The page plane sits at (100, 0, 1) with scale 8, in front of mainCam. The colouring test
		// taps it at world x = 98 and x = 102.5, one on each side of the page's black middle
		// column.
		Button("PaintPlaneCol", paintScreen.transform, new Vector3(100f, 0f, 1f)).transform.localScale = new Vector3(8f, 8f, 1f);
		string[] paintButtons = { "ColorButton0", "ColorButton1", "ResetButton", "DoneButton" };
		// Places buttons at x = -6 + 4i along y = -4. For example, i = 2 puts ResetButton at x =
		// 2, and i = 3 puts DoneButton at x = 6.
		for (int i = 0; i < 4; i++) Button(paintButtons[i], paintScreen.transform, new Vector3(-6f + 4f * i, -4f, 0f));

		// 2: sharing: default share, Facebook, Twitter, Instagram, save; and Next.
		s.share = Inactive<ShareScreen>("ShareScreen", s.screens.transform);
		s.share.HudCamera = s.hud;
		s.share.sharePlaneMat = NewMaterial();
		s.share.screenControl = s.screens;
		s.share.dialogCon = s.dialogs;
		// The order is default share, Facebook, Twitter, Instagram, save. A DefaultShareButton
		// also exists in the unlock dialog. GameObject.Find only returns active objects, so TapHud
		// hits whichever of the two is showing.
		s.share.Buttons = new[] { "DefaultShareButton", "FaceShareButton", "TwitterShareButton", "InstagramButton", "SaveShareButton" }
			.Select(n => Button(n, s.share.transform, Vector3.zero).transform).ToArray();
		Button("NextButton", s.share.transform, new Vector3(6f, 3f, 0f));
		Button("HomeButton", s.share.transform, new Vector3(-6f, 3f, 0f));

		// 3: room decor.
		s.decor = Inactive<ZaRoomDecorEkran>("ZaRoomDecorEkran", s.screens.transform);
		s.decor.HudCamera = s.hud;
		s.decor.paintScreen = paintScreen;
		Button("tapToContinue", s.decor.transform, new Vector3(0f, 3f, 0f));
		Button("CeloDugmeButton", s.decor.transform, new Vector3(0f, -3f, 0f));
		// The paint screen keeps the share and decor objects, the screens that follow painting.
		paintScreen.shareScreen = s.share.gameObject;
		paintScreen.roomDecorScreen = s.decor.gameObject;

		// 5: the coin shop, 18 items on a grid.
		s.shop = Inactive<ShopZaCoinsEkranMIniGames>("6ShopZaCoinsEkran", s.screens.transform);
		s.shop.HudCamera = s.hud;
		s.shop.screenControl = s.screens;
		s.shop.kojiZvuk = s.sounds;
		s.shop.sliderHolder = new GameObject("ShopSlider").transform;
		s.shop.sliderHolder.SetParent(s.shop.transform, false);
		s.shop.dobitakVideoTXT = new GameObject("Dobitak").AddComponent<TextMesh>();
		s.shop.ceneInapovaTXT = Enumerable.Range(0, 5).Select(i => new GameObject("Cena" + i).AddComponent<TextMesh>()).ToArray();
		// Seven buttons per row: x = -6 + 2(i % 7) and y = 3 - 2(i / 7). For example, i = 9 gives
		// (-2, 1) and i = 17 gives (0, -1), so the 18 items fill three rows.
		s.shop.PozicijeDugmica = Enumerable.Range(0, 18).Select(i => new Vector3(-6f + 2f * (i % 7), 3f - 2f * (i / 7), 0f)).ToArray();
		string[] items = { "item0Video", "item1InviteFriends", "item2LikeCompany", "item3LikeGame", "item4Tweet", "item5FollowTwitter",
			"item6Share", "item7FollowVK", "item8YouTube", "item9MiniGames", "item10", "item11InApp", "item12SpecilaOffer", "item13Restore",
			"item14Subscribe", "pile_of_coins_dog2", "chest_of_coins_dog2", "double_coins_dog2" };
		// The button order follows the items array, so Dugmici[0] is the video button the shop
		// test waits for.
		s.shop.Dugmici = items.Select(n => Button(n, s.shop.sliderHolder, Vector3.zero).transform).ToArray();

		// A screen's index here is the number used by EnableScreen and Ekran: 0 library, 1 paint,
		// 2 share, 3 decor, 4 a bare SubscribeScreen object with no component, 5 shop.
		s.screens.screens = new[] { s.library.gameObject, paintScreen.gameObject, s.share.gameObject, s.decor.gameObject,
			new GameObject("SubscribeScreen"), s.shop.gameObject };
		s.screens.mainCam = s.mainCam;
		// The start-up test expects smallRT to be mainCam's target texture once the scene is
		// running.
		s.screens.bigRT = new RenderTexture(1024, 1024, 0);
		s.screens.smallRT = new RenderTexture(512, 512, 0);
		s.screens.rtMat = NewMaterial();
		// Both coin labels must always show the same count, and every coin test checks each of
		// them.
		s.screens.coinsNum = new[] { new GameObject("Coins0").AddComponent<TextMesh>(), new GameObject("Coins1").AddComponent<TextMesh>() };

		// Dialogs, in front of the screens: 0 unlock, 1 low memory, 2 "are you sure".
		s.unlock = Inactive<UnlockDialog>("UnlockDialog", s.dialogs.transform);
		s.unlock.HudCamera = s.hud;
		s.unlock.mainCma = s.mainCam.gameObject;
		s.unlock.screenControl = s.screens;
		s.unlock.dialogCon = s.dialogs;
		s.unlock.libraryScreen = s.library;
		s.unlock.paintControl = s.paint;
		// Six slots spaced 2.4 apart, from x = -6 (i = 0) to x = 6 (i = 5), at z = -5 in front of
		// the screens.
		s.unlock.ButtonsPosition = Enumerable.Range(0, 6).Select(i => new Vector3(-6f + 2.4f * i, -2f, -5f)).ToArray();
		s.unlock.Buttons = new[] { "WatchVideoButton", "SubscribeButton", "LikeCPButton", "FollowButton", "TwittButton", "DefaultShareButton" }
			.Select(n => Button(n, s.unlock.transform, Vector3.zero).transform).ToArray();
		var lowMemo = Inactive<LowMemoDialog>("LowMemoDialog", s.dialogs.transform);
		lowMemo.HudCamera = s.hud;
		lowMemo.dialogCon = s.dialogs;
		Button("OkButton", lowMemo.transform, new Vector3(0f, -2f, -5f));
		var sure = Inactive<AreYouSureDialog>("AreYouSureDialog", s.dialogs.transform);
		sure.HudCamera = s.hud;
		sure.dialogCon = s.dialogs;
		sure.paintScreen = paintScreen;
		sure.mainCam = s.mainCam.gameObject;
		Button("YesButton", sure.transform, new Vector3(-2f, -2f, -5f));
		// A dialog's index is the number used by EnableDialog and by the tests: 0 unlock, 1 low
		// memory, 2 "are you sure".
		s.dialogs.dialogs = new[] { s.unlock.gameObject, lowMemo.gameObject, sure.gameObject };
		// The low-memory test expects this scroll view to be disabled while a dialog is open and
		// re-enabled after the dialog closes.
		s.dialogs.rectScrol = new[] { s.library.rectScroll };

		// These four are switched on only now, after all references are set. The screens and
		// dialogs are left as Inactive made them, and the start-up test checks which ones end up
		// showing.
		foreach (Component c in new Component[] { s.sounds, s.screens, s.dialogs, com }) c.gameObject.SetActive(true);
		return s;
	}

	GameObject Ekran(int i) => scene.screens.screens[i];
	/// <summary>
	/// The paint plane's current texture. Tests compare its name with the page number, for example
	/// "3" after opening page 3.
	/// </summary>
	Texture PaintPlane => scene.paint.paintPlaneMat.mainTexture;
	/// <summary>
	/// GameObject.Find returns only active objects, so the named button's screen or dialog must be
	/// showing when a test taps it.
	/// </summary>
	void TapHud(string name) => Tap(scene.hud, GameObject.Find(name));

	[Fact]
	public void SceneStartShowsTheLibraryAndTheCoins()
	{
		Assert.Equal(new[] { true, false, false, false, false, false }, scene.screens.screens.Select(g => g.activeSelf));
		Assert.Same(scene.screens.smallRT, scene.mainCam.targetTexture);
		// 1000 is the starting count that the purchase test subtracts the 50-coin price from.
		Assert.All(scene.screens.coinsNum, t => Assert.Equal("1000", t.text));
		Assert.Contains("Android.LogujFlurryDogadjaj(MiniIgrice:Ulaz Bojanka)", Host.Calls);
	}

	[Fact]
	public void BuyingAPageOpensItForPainting()
	{
		// The arranged-image array must match the 20 pages set up in Build.
		Assert.Equal(20, CommunicationColoringPages.OriginalImagesArrangeArray.Length);
		TapHud("PaintsBoxes3");
		Assert.Equal(950, PlayerPrefs.GetInt("brojKoina"));
		Assert.All(scene.screens.coinsNum, t => Assert.Equal("950", t.text));
		Assert.True(PlayerPrefs.HasKey("unlocked3"));
		Assert.True(Ekran(1).activeSelf);
		Assert.False(Ekran(0).activeSelf);
		Assert.Equal("3", PaintPlane.name);
		Assert.True(scene.sounds.Sounds[(int)SoundControl.chunks.StartColoring].isPlaying);
	}

	[Fact]
	public void BackAndEscapeGoBackToTheGameThroughTheLoader()
	{
		TapHud("BackButton");
		Assert.Equal(2, MedjuScenaLoader.sceneForLoadMedjuscena);
		Assert.True(scene.loader.activeSelf);

		// The loader is switched off first, so the second check proves that Escape turned it on
		// again.
		scene.loader.SetActive(false);
		// With this saved value, Escape leads to scene 24, while the Back button led to scene 2.
		PlayerPrefs.SetInt("VelicinaPande", 3);
		Host.KeyDown(KeyCode.Escape);
		Host.KeyUp(KeyCode.Escape);
		Host.Frame();
		Assert.Equal(24, MedjuScenaLoader.sceneForLoadMedjuscena);
		Assert.True(scene.loader.activeSelf);
	}

	[Fact]
	public void ShareScreenSharesTheFinishedPicture()
	{
		// textureNum 7 appears in the logged event name. ImageNumForShare 2 selects
		// Finished/Photo2.png as the file to share.
		ScreensControl.textureNum = 7;
		PlayerPrefs.SetInt("ImageNumForShare", 2);
		scene.screens.EnableScreen(2);
		Assert.Contains("Android.RazneFunkcije(ShareGalery2, Engleski)", Host.Calls);

		Host.Run(0.5f);
		TapHud("DefaultShareButton");
		Assert.Contains("Android.DefaultShareSlike(" + Application.persistentDataPath + "/Finished/Photo2.png)", Host.Calls);
		Assert.Contains("Android.LogujFlurryDogadjaj(bojankice_sharePhoto_7)", Host.Calls);
	}

	[Fact]
	public void RoomDecorGoesBackToSharingOrOnToTheLivingRoomDecor()
	{
		scene.screens.EnableScreen(3);
		TapHud("tapToContinue");
		Assert.True(Ekran(2).activeSelf);
		Assert.False(Ekran(3).activeSelf);

		scene.screens.EnableScreen(3);
		TapHud("CeloDugmeButton");
		Assert.True(KontrolaProtokaKrozEkrane.otvoriDressUpNaPocetku);
		Assert.Equal(2, MedjuScenaLoader.sceneForLoadMedjuscena);
		Assert.True(scene.loader.activeSelf);
	}

	// Page 3 begun before (its saved progress): 8 x 8 white, a black line down column 4 parting two regions; bought and
	// opened from the library.
	void OpenBegunPage()
	{
		// An 8 × 8 white page with column 4 black. This leaves two white regions, columns 0–3 and
		// columns 5–7. It is saved as page 3's progress image and flagged by the progres3 key,
		// then the page is bought (1000 → 950) and opened.
		Texture2D page = White(8);
		for (int y = 0; y < 8; y++) page.SetPixel(4, y, Color.black);
		Directory.CreateDirectory(Application.persistentDataPath + "/ProgressSticker");
		File.WriteAllBytes(Application.persistentDataPath + "/ProgressSticker/Photo3.png", page.EncodeToPNG());
		PlayerPrefs.SetString("progres3", "x");
		TapHud("PaintsBoxes3");
	}

	[Fact]
	public void ColouredPageIsKeptAndSharedWhenDone()
	{
		OpenBegunPage();
		TapHud("ColorButton0");
		// World x = 98 falls on the left region and x = 102.5 on the right. The check then reads
		// pixel (0,7) on the left, (4,3) on the line and (7,0) on the right; the line must still
		// be black.
		Host.Tap(scene.mainCam.WorldToScreenPoint(new Vector3(98f, 0f, 0f)));
		TapHud("ColorButton1");
		Host.Tap(scene.mainCam.WorldToScreenPoint(new Vector3(102.5f, 0f, 0f)));
		var painted = (Texture2D)PaintPlane;
		Assert.Equal(new[] { Color.red, Color.black, Color.blue },
			new[] { painted.GetPixel(0, 7), painted.GetPixel(4, 3), painted.GetPixel(7, 0) });

		// Done saves finishedTex3 and opens sharing. The share plane shows the same painted
		// pixels.
		TapHud("DoneButton");
		Assert.True(Ekran(2).activeSelf);
		Assert.True(PlayerPrefs.HasKey("finishedTex3"));
		Assert.Equal(Color.red, ((Texture2D)scene.share.sharePlaneMat.mainTexture).GetPixel(0, 7));

		TapHud("HomeButton");
		Host.Run(0.1f);
		// After a tenth of a second back in the library, page 3's thumbnail material carries the
		// painted picture.
		Assert.Equal(Color.blue, ((Texture2D)scene.library.PaintMat[3].mainTexture).GetPixel(7, 0));
	}

	[Fact]
	public void ResetDialogStartsThePageOver()
	{
		OpenBegunPage();
		// Reset opens dialog 2 and hides the page camera. Confirming closes every dialog, shows
		// the camera again and removes page 3's saved progress.
		TapHud("ResetButton");
		Assert.True(scene.dialogs.dialogs[2].activeSelf);
		Assert.False(scene.mainCam.gameObject.activeSelf);

		TapHud("YesButton");
		Assert.All(scene.dialogs.dialogs, d => Assert.False(d.activeSelf));
		Assert.True(scene.mainCam.gameObject.activeSelf);
		Assert.False(PlayerPrefs.HasKey("progres3"));
		Assert.Equal(2, PaintPlane.width); // the plain page, a placeholder
	}

	[Fact]
	public void LowMemoryDialogComesFromTheNativeSide()
	{
		// The native side calls method LowMemoryDialog on the object named DialogsControl, with an
		// empty argument.
		Host.NativeSend("DialogsControl", "LowMemoryDialog", "");
		Assert.True(scene.dialogs.dialogs[1].activeSelf);
		Assert.False(scene.library.rectScroll.enabled);
		Assert.Contains("Android.LogujFlurryDogadjaj(LowMemoryDialog)", Host.Calls);

		TapHud("OkButton");
		Assert.All(scene.dialogs.dialogs, d => Assert.False(d.activeSelf));
		Assert.True(scene.library.rectScroll.enabled);
	}

	[Fact]
	public void LikingThePageUnlocksItAndOpensItOnReturn()
	{
		// With the ImaFacebook key present, the unlock dialog shows the like button (Buttons[2]).
		// textureNum 8 makes the unlock key unlocked8.
		PlayerPrefs.SetString("ImaFacebook", "x");
		ScreensControl.textureNum = 8;
		scene.dialogs.EnableDialog(0);
		Assert.True(scene.unlock.Buttons[2].gameObject.activeSelf);

		Host.Frame();
		TapHud("LikeCPButton");
		Assert.True(PlayerPrefs.HasKey("unlocked8"));
		Assert.True(PlayerPrefs.HasKey("LikeCompany"));
		Assert.Contains("Android.RazneFunkcije(CallFBLikePage, Engleski)", Host.Calls);

		// Pausing and resuming the app stands for coming back from the like page. On return, page
		// 8 opens for painting.
		Host.Pause(true);
		Host.Pause(false);
		Assert.True(Ekran(1).activeSelf);
		Assert.Equal("8", PaintPlane.name);
	}

	// A sticker: its image, then its command buttons (close, scale, white frame of four lines).
	GameObject Sticker()
	{
		// The paint screen is shown first because GameObject.Find only sees active objects. The
		// sticker is built at (100, 0, 0) in mainCam's view, with close at (102, 2) and scale at
		// (98, -2), and its buttons start hidden.
		scene.screens.EnableScreen(1);
		GameObject sticker = Button("Sticker1", GameObject.Find("PaintScreen").transform, new Vector3(100f, 0f, 0f));
		Child("Slika", sticker.transform);
		var buttons = Child("ComandButtons", sticker.transform);
		Button("CloseButton1", buttons.transform, new Vector3(102f, 2f, -1f));
		Button("ScaleButton1", buttons.transform, new Vector3(98f, -2f, -1f));
		var frame = Child("WhiteLine", buttons.transform);
		for (int i = 0; i < 4; i++) Child("Line" + i, frame.transform);
		buttons.SetActive(false);
		sticker.AddComponent<StickerControl>().comandButtons = buttons;
		Host.Frame();
		return sticker;
	}

	[Fact]
	public void TappedStickerShowsItsButtonsAndItsCloseButtonRemovesIt()
	{
		GameObject sticker = Sticker();
		// Pressing on the sticker's centre must show its command buttons and log no error.
		Host.MouseDown(scene.mainCam.WorldToScreenPoint(sticker.transform.position));
		Host.Frame();
		Assert.True(sticker.GetComponent<StickerControl>().comandButtons.activeSelf);
		Assert.DoesNotContain(Host.Log, l => l.StartsWith("Error:"));
		Host.MouseUp(scene.mainCam.WorldToScreenPoint(sticker.transform.position));
		Host.Frame();

		// Unity's overloaded == makes a destroyed object compare equal to null, which is how this
		// check sees the removal.
		Tap(scene.mainCam, GameObject.Find("CloseButton1"));
		Assert.True(sticker == null);
	}

	[Fact]
	public void AStickerDraggedAndReleasedOverItsOwnCloseButtonStays()
	{
		GameObject sticker = Sticker();
		Host.MouseDown(scene.mainCam.WorldToScreenPoint(sticker.transform.position));
		Host.Frame();
		// A drag of 0.5 world units moves the sticker to x = 100.5, checked to three decimals. It
		// is then released over its own close button and must not be removed.
		Host.MouseMove(scene.mainCam.WorldToScreenPoint(new Vector3(100.5f, 0f, 0f)));
		Host.Frame();
		Assert.Equal(100.5f, sticker.transform.position.x, 3);
		Host.MouseUp(scene.mainCam.WorldToScreenPoint(GameObject.Find("CloseButton1").transform.position));
		Host.Frame();
		Assert.True(sticker != null);
	}

	[Fact]
	public void CoinShopShowsPricesAndPaysForAVideo()
	{
		// A test with 300 coins where the video pays 100 (300 → 400). The video button stays
		// hidden right after the shop opens and is visible after 1.1 seconds.
		PlayerPrefs.SetInt("brojKoina", 300);
		scene.screens.EnableScreen(5);
		Assert.False(scene.shop.Dugmici[0].gameObject.activeSelf);
		Host.Run(1.1f);
		Assert.Equal(new[] { "$5.99", "$3.99", "$0.99", "$1.99", "$1.99" }, scene.shop.ceneInapovaTXT.Select(t => t.text));
		Assert.True(scene.shop.Dugmici[0].gameObject.activeSelf);

		TapHud("item0Video");
		Host.Frame();
		Assert.Equal(400, PlayerPrefs.GetInt("brojKoina"));
		Assert.All(scene.screens.coinsNum, t => Assert.Equal("400", t.text));
	}

	[Fact]
	public void CoinShopInviteAnsweredByTheNativeSidePaysTheVideoReward()
	{
		PlayerPrefs.SetInt("brojKoina", 300);
		scene.screens.EnableScreen(5);
		Host.Run(1.1f);
		TapHud("item1InviteFriends");
		Assert.Contains(Host.Calls, c => c.Contains("CallGoogleInvite"));

		// The native success message for the invite pays the same 100 coins as the video.
		Host.NativeSend("Komunikacija", "UspesanGoogleInvite", "");
		Assert.True(PlayerPrefs.HasKey("GoogleInvite"));
		Assert.Equal(400, PlayerPrefs.GetInt("brojKoina"));
		Assert.All(scene.screens.coinsNum, t => Assert.Equal("400", t.text));
	}

	[Fact]
	public void CoinShopLikeOpensThePageAndPays()
	{
		PlayerPrefs.SetString("ImaFacebook", "x");
		PlayerPrefs.SetInt("brojKoina", 300);
		scene.screens.EnableScreen(5);
		Host.Run(0.5f);
		TapHud("item3LikeGame");
		Assert.Contains("Android.RazneFunkcije(CallFBLikePage, Engleski)", Host.Calls);
		Assert.Equal(400, PlayerPrefs.GetInt("brojKoina"));
	}

	[Fact]
	public void CoinShopShareRaisesTheCoinCountTheGameKeeps()
	{
		PlayerPrefs.SetInt("brojKoina", 300);
		// The static count is set along with the saved value, so the check can show that the
		// share's 200 coins (300 → 500) reach both.
		CoinsKontroler.brojKoina = 300;
		scene.screens.EnableScreen(5);
		Host.Run(0.5f);
		TapHud("item6Share");
		Assert.Contains("Android.RazneFunkcije(CallShareGame, Engleski)", Host.Calls);
		Assert.Equal(500, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(500, CoinsKontroler.brojKoina);
	}

	// Rules of the library and the screens.

	[Fact]
	public void TooFewCoinsOpenTheShop()
	{
		// 20 coins is below the 50-coin price. The shop opens instead, the page stays locked and
		// the locked sound plays.
		PlayerPrefs.SetInt("brojKoina", 20);
		TapHud("PaintsBoxes3");
		Assert.True(Ekran(5).activeSelf);
		Assert.False(PlayerPrefs.HasKey("unlocked3"));
		Assert.True(scene.sounds.Sounds[(int)SoundControl.chunks.LockedImage].isPlaying);
	}

	[Fact]
	public void PremiumPageAsksForTheFullGameOrTheSpecialOffer()
	{
		TapHud("PaintsBoxes10");
		Assert.Contains("Android.BuyFullGame(InAppFullGame)", Host.Calls);
		// The first tap asks for the full game. With prikaziSpecial set, the second tap asks for
		// the special offer. In both cases the library stays open and the page stays locked.
		Komunikacija.prikaziSpecial = true;
		TapHud("PaintsBoxes10");
		Assert.Contains("Android.SpecialOffer(InAppSpecialOffer)", Host.Calls);
		Assert.True(Ekran(0).activeSelf);
		Assert.False(PlayerPrefs.HasKey("unlocked10"));
	}

	[Fact]
	public void LevelPageStaysShutBelowItsLevel()
	{
		// Level 4 is one below page 12's unlock level of 5.
		PlayerPrefs.SetInt("TrenutniLevel", 4);
		Assert.Equal("Level 5", scene.library.boxElement[12].transform.GetChild(6).GetChild(0).GetComponent<TextMesh>().text);
		TapHud("PaintsBoxes12");
		Assert.True(Ekran(0).activeSelf);
		Assert.False(PlayerPrefs.HasKey("unlocked12"));
	}

	[Fact]
	public void BuyingPage14UnlocksALivingRoomDecor()
	{
		TapHud("PaintsBoxes14");
		// Buying page 14 sets only index 1 of the six living-room flags.
		Assert.Equal(new[] { false, true, false, false, false, false }, PlayerPrefsX.GetBoolArray("unlockedWithPaintingLiving0", false, 6));
	}

	[Fact]
	public void NextButtonReloadsTheSceneOnTheNextPage()
	{
		// Page 4 is unlocked beforehand, so Next from page 3's share screen opens page 4 after one
		// frame.
		ScreensControl.textureNum = 3;
		PlayerPrefs.SetString("unlocked4", "x");
		scene.screens.EnableScreen(2);
		TapHud("NextButton");
		Host.Frame();
		Assert.True(Ekran(1).activeSelf);
		Assert.Equal(4, ScreensControl.textureNum);
		Assert.Equal("4", PaintPlane.name);
	}

	[Fact]
	public void TwoFingerTwistStartsFromTheStickersAngle()
	{
		GameObject sticker = Sticker();
		// The sticker starts at 30 degrees. One finger begins on it, then a second finger begins
		// 200 pixels to the right in the next frame. The angle must still be 30, to three
		// decimals.
		sticker.transform.eulerAngles = new Vector3(0f, 0f, 30f);
		Vector3 on = scene.mainCam.WorldToScreenPoint(sticker.transform.position);
		Host.MouseMove(on);
		Host.Touches(new Touch { position = on, phase = TouchPhase.Began });
		Host.Frame();
		Host.Touches(new Touch { position = on, phase = TouchPhase.Stationary },
			new Touch { fingerId = 1, position = on + new Vector3(200f, 0f), phase = TouchPhase.Began });
		Host.Frame();
		Assert.Equal(30f, sticker.transform.eulerAngles.z, 3);
	}
}

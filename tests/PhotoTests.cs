// Photos: the room photo, the photo/share screen (full screen 7 of the room flow) and posing the pet for the camera.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test first resets the room index, the net flag, the share ratio and the click flag, because
/// they are static and would otherwise keep the last test's values.
/// </summary>
public class PhotoTests : SobaTest
{
	public PhotoTests()
	{
		KontrolaProtokaKrozEkrane.kojaSoba = 0;
		Komunikacija.ImaNet = true;
		ScreenShotKontroler.odnosShareSlika = 4.5f;
		SlikanjeSaKameru.klinkuoNaDugme = false;
	}

	/// The room photo taker; its Start makes the photo folder under persistentDataPath, returned here.
	ScreenShotKontroler Kontroler(out string folder)
	{
		// Host.Frame runs Start, which makes the photo folder; Single then requires that there be
		// exactly one folder.
		var k = new GameObject("ScreenShotKontroler").AddComponent<ScreenShotKontroler>();
		k.Kamera = new GameObject("Kamera");
		k.slika = new GameObject("Slika");
		k.SlikanaSlika1 = NewMaterial();
		k.kontrolaProtoka = NewFlow(zvuci, NewPet<KontrolaAnimacija>(zvuci), TipSobe.Kupatilo);
		Host.Frame();
		folder = Directory.GetDirectories(Application.persistentDataPath).Single();
		return k;
	}

	/// A saved photo n, square, of that size.
	static void Slika(string folder, int n, int velicina) =>
		File.WriteAllBytes(Path.Combine(folder, "Photo0" + n + ".png"), new Texture2D(velicina, velicina).EncodeToPNG());

	/// The share screen on full screen 7 of the photo taker's room flow, with its HUD buttons.
	ShareSlikeEkran Share(ScreenShotKontroler k)
	{
		// Full screen 7 of the photo taker's own flow is the share screen, so UpaliShare on that
		// flow opens it.
		GameObject ekran = k.kontrolaProtoka.fullscreenEkrani.ekraniFullScreen[7];
		var s = ekran.AddComponent<ShareSlikeEkran>();
		s.HudCamera = hud;
		s.kojiZvuk = zvuci;
		s.kontrolaProtoka = k.kontrolaProtoka;
		s.matGlavni = NewMaterial();
		s.matGlavni2 = NewMaterial();
		s.anim1Slika = new GameObject("Slika1").AddComponent<Animator>();
		s.anim2Slika = new GameObject("Slika2").AddComponent<Animator>();
		s.slika = s.anim1Slika.gameObject;
		s.slika2 = s.anim2Slika.gameObject;
		// Both arrow buttons are kept in fields, and the share screen switches them on or off by
		// how many photos there are.
		s.StrelicaLevo = Button("StrelicaLevoDugme", ekran.transform, new Vector3(96f, 0f, 0f));
		s.StrelicaDesno = Button("StrelicaDesnoDugme", ekran.transform, new Vector3(104f, 0f, 0f));
		Button("xDugme", ekran.transform, new Vector3(100f, 4f, 0f));
		Button("DeleteDugme", ekran.transform, new Vector3(100f, -4f, 0f));
		Button("InstagramDugme", ekran.transform, new Vector3(96f, -4f, 0f));
		s.poziranjeEkran = Inactive("Poziranje");
		s.loaderEkran = Inactive("LoaderEkran");
		return s;
	}

	[Fact]
	public void RoomPhotoOpensOnTheShareScreen()
	{
		var k = Kontroler(out string folder);
		NewKomunikacija();

		// The second Slikaj comes before the first shot ends and is ignored, so only one
		// CaptureScreenshot is made.
		k.Slikaj();
		k.Slikaj();
		Host.Frame();
		// The camera object stays hidden while the shot is taken and comes back once it is saved.
		Assert.False(k.Kamera.activeSelf);
		Host.Run(1f);

		string put = Path.Combine(folder, "Photo01.png");
		Assert.True(File.Exists(put));
		Assert.Single(Host.Calls, c => c.StartsWith("Application.CaptureScreenshot"));
		// brojka starts from 0, so the first photo is number 1, saved as Photo01.
		Assert.Equal(1, PlayerPrefs.GetInt("brojka"));
		Assert.True(k.Kamera.activeSelf);
		// The 1280 × 720 capture sets the photo's x scale to 6 × 1280 / 720, which is about
		// 10.667.
		Assert.Equal(1280, k.SlikanaSlika1.mainTexture.width);
		Assert.Equal(720, k.SlikanaSlika1.mainTexture.height);
		Assert.Equal(6f * 1280f / 720f, k.slika.transform.localScale.x, 3);
		Assert.Contains("Android.OsveziGaleriju(" + put + ")", Host.Calls);
		Assert.True(k.kontrolaProtoka.fullscreenEkrani.ekraniFullScreen[7].activeSelf);
	}

	[Fact]
	public void PhotoNumberSkipsTakenFiles()
	{
		var k = Kontroler(out string folder);
		// brojka is 1 and Photo02 already exists, so the next number, 2, is taken and the photo
		// goes to 3.
		PlayerPrefs.SetInt("brojka", 1);
		Slika(folder, 2, 20);

		k.Slikaj();
		Host.Run(1f);

		Assert.True(File.Exists(Path.Combine(folder, "Photo03.png")));
		Assert.Equal(3, PlayerPrefs.GetInt("brojka"));
	}

	[Fact]
	public void ShareScreenShowsTheOlderPhotoAndDeletingAllGoesBack()
	{
		var k = Kontroler(out string folder);
		// Photos 1 to 3 are 10, 20 and 30 pixels wide, so a texture's width tells which photo is
		// shown.
		for (int n = 1; n <= 3; n++) Slika(folder, n, 10 * n);
		PlayerPrefs.SetInt("brojka", 3);
		var s = Share(k);

		k.kontrolaProtoka.UpaliShare();
		// Opening on number 3 puts photo 2 (width 20) in the second material, and both arrows show
		// because there are three photos.
		Assert.Equal(20, s.matGlavni2.mainTexture.width);
		Assert.True(s.StrelicaLevo.activeSelf);
		Assert.True(s.StrelicaDesno.activeSelf);

		Host.Frame();
		GameObject delete = GameObject.Find("DeleteDugme");
		// Each delete removes the shown photo. After the third the folder is empty, the share
		// screen closes, and the shared room objects and room 0's HUD come back.
		for (int n = 0; n < 3; n++) Tap(hud, delete);

		Assert.Empty(Directory.GetFiles(folder));
		Assert.False(s.StrelicaLevo.activeSelf);
		Assert.False(s.gameObject.activeSelf);
		Assert.True(k.kontrolaProtoka.ZajednickoZaSobe.activeSelf);
		Assert.True(k.kontrolaProtoka.hudEkrani.sobe2D[0].activeSelf);
	}

	[Fact]
	public void RightArrowWrapsFromTheNewestToTheOldest()
	{
		var k = Kontroler(out string folder);
		for (int n = 1; n <= 3; n++) Slika(folder, n, 10 * n);
		PlayerPrefs.SetInt("brojka", 3);
		var s = Share(k);
		k.kontrolaProtoka.UpaliShare();
		Host.Frame();

		// Right from the newest photo wraps to photo 1 (width 10) and sets idiDesno on both
		// animators.
		Tap(hud, s.StrelicaDesno);

		Assert.Equal(10, s.matGlavni2.mainTexture.width);
		Assert.True(s.anim1Slika.GetBool("idiDesno"));
		Assert.True(s.anim2Slika.GetBool("idiDesno"));
	}

	[Fact]
	public void InstagramSharesTheShownPhoto()
	{
		var k = Kontroler(out string folder);
		Slika(folder, 1, 10);
		PlayerPrefs.SetInt("brojka", 1);
		NewKomunikacija();
		NewAchievements();
		Share(k);
		k.kontrolaProtoka.UpaliShare();
		Host.Frame();
		// Opening the share screen unlocks achievement 12.
		Assert.Contains("GooglePlay.OtkljucajAch(12)", Host.Calls);

		Tap(hud, GameObject.Find("InstagramDugme"));
		string put = Path.Combine(folder, "Photo01.png");
		// The Instagram button writes a .igo copy beside the photo and logs the share, but the
		// share call itself comes only later, by 0.5 s.
		Assert.True(File.Exists(Path.ChangeExtension(put, ".igo")));
		Assert.Contains(Host.Calls, c => c.StartsWith("Android.RazneFunkcije(ShareGalery0"));
		Assert.Contains("Android.LogujFlurryDogadjaj(rest_sharePhotoInstagram)", Host.Calls);
		Assert.DoesNotContain(Host.Calls, c => c.StartsWith("Android.ShareSlikeIN"));

		Host.Run(0.5f);
		Assert.Contains("Android.ShareSlikeIN(" + put + ")", Host.Calls);
	}

	[Fact]
	public void CloseFromTheOtherRoomsLoadsTheRoomScene()
	{
		PlayerPrefs.SetInt("VelicinaPande", 2);
		var k = Kontroler(out _);
		var s = Share(k);
		// With ostaleSobe set, closing goes through the loader to scene 24 and does not return to
		// the room.
		s.ostaleSobe = true;
		k.kontrolaProtoka.UpaliShare();
		Host.Frame();

		Tap(hud, GameObject.Find("xDugme"));

		Assert.True(s.loaderEkran.activeSelf);
		Assert.False(s.gameObject.activeSelf);
		Assert.Equal(24, BeetweenScenesManager.sceneToLoad);
	}

	/// One frame with these touches (finger i at mesto).
	static void Dodiri(params (Vector3 mesto, TouchPhase faza)[] dodiri)
	{
		// fingerId follows the argument order, so the first touch is finger 0 and a second one is
		// finger 1.
		Host.Touches(dodiri.Select((d, i) => new Touch { fingerId = i, position = d.mesto, phase = d.faza }).ToArray());
		Host.Frame();
	}

	[Fact]
	public void PosingDragsPinchesAndResetsThePet()
	{
		var senka = new GameObject("SenkaIspodModela");
		var go = Inactive("Slikanje");
		var m = go.AddComponent<KontrolaModelaSlikanje>();
		m.Avatar = new GameObject("Avatar").transform;
		m.AvatarDete = new GameObject("AvatarDete").transform;
		m.AvatarDete.SetParent(m.Avatar, false);
		m.avatarAnimator = m.Avatar.gameObject.AddComponent<Animator>();
		m.kontrolaAnimacija = NewPet<KontrolaAnimacija>(zvuci);
		m.MainKamera = main;
		m.modelCollider = Button("3DModelKol", null, Vector3.zero);
		m.modelCollider.SetActive(false);

		// Enabling the posing screen hides the shadow, turns on the model collider and sets
		// animation 53.
		go.SetActive(true);
		Assert.False(senka.activeSelf);
		Assert.True(m.modelCollider.activeSelf);
		Assert.Equal(53, m.avatarAnimator.GetInteger("BrojAnimacije"));
		Host.Frame();

		Vector3 p = main.WorldToScreenPoint(Vector3.zero);
		Vector3 q = main.WorldToScreenPoint(new Vector3(2f, 1f, 0f));
		Host.MouseMove(p);
		Dodiri((p, TouchPhase.Began));
		// A one-finger drag from the avatar's spot moves it to the world point under the finger,
		// here (2, 1, 0).
		Dodiri((q, TouchPhase.Moved));
		Assert.True(Vector3.Distance(new Vector3(2f, 1f, 0f), m.Avatar.position) < 1e-4f);

		// Finger 1 lands 1 unit from finger 0 and then moves to 8 units away; this pinch gives a
		// child scale of 2.5.
		Dodiri((q, TouchPhase.Stationary), (main.WorldToScreenPoint(new Vector3(3f, 1f, 0f)), TouchPhase.Began));
		Dodiri((q, TouchPhase.Stationary), (main.WorldToScreenPoint(new Vector3(10f, 1f, 0f)), TouchPhase.Moved));
		Assert.Equal(2.5f, m.AvatarDete.localScale.x);

		// ZakociModel stops the animator. Disabling the screen then resets the avatar's position
		// and scale and shows the shadow again.
		m.ZakociModel();
		Assert.False(m.avatarAnimator.enabled);
		go.SetActive(false);
		Assert.Equal(Vector3.zero, m.Avatar.localPosition);
		Assert.Equal(Vector3.one, m.AvatarDete.localScale);
		Assert.True(senka.activeSelf);
	}

	[Fact]
	public void KeyLCapturesTheScreen()
	{
		new GameObject("ScreenShot").AddComponent<ScreenShot>();

		// L is pressed and released over two frames; the file name must start with Screen under
		// persistentDataPath and end in .png.
		Host.KeyDown(KeyCode.L);
		Host.Frame();
		Host.KeyUp(KeyCode.L);
		Host.Frame();

		Assert.Contains(Host.Calls, c => c.StartsWith("Application.CaptureScreenshot(" + Application.persistentDataPath + "/Screen")
			&& c.EndsWith(".png)"));
	}
}

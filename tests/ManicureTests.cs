// The nail salon: painting the nails, keeping nails and stickers, the reset, the sticker shop, editing a
// sticker, posing for a photo and the rings.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ManicureTests : GameTest
{
	/// <summary>
	/// These fields are set by Salon, Prodavnica or Poziranje. Each test uses only the set-up it
	/// calls.
	/// </summary>
	Camera kamera, hud;
	BojenjeNoktijuSve nokti;
	KontrolaLakiranja lakiranje;
	Transform decals, decalsMask;

	/// A sticker as the prefab StickerManikirZaPrst holds it: a collider on the root, the sprite two levels down,
	/// and the edit buttons (close, rotate/scale, the frame's four sides, OK) under child 1.
	static GameObject Stiker(string name)
	{
		var root = new GameObject(name);
		// The collider is on the root, so a press anywhere on the sticker hits the root object.
		root.AddComponent<BoxCollider>();
		var slika = Child("Slika", root.transform);
		var sprite = Child("Sprite", slika.transform);
		sprite.AddComponent<SpriteRenderer>();
		sprite.AddComponent<ProracunajSvojuPoziciju>();
		var dugmici = Child("Dugmici", root.transform);
		// The close button and the rotate/scale button sit at opposite corners. The close button
		// is the first child of Dugmici, which the tests tap to remove a sticker.
		Button("CloseButton", dugmici.transform, new Vector3(1.5f, 1.5f, 0f));
		Button("RotScaleButton", dugmici.transform, new Vector3(-1.5f, -1.5f, 0f));
		var okvir = Child("Okvir", dugmici.transform);
		for (int i = 0; i < 4; i++) Child("Strana" + i, okvir.transform);
		Button("OkButton", dugmici.transform, new Vector3(1.5f, -1.5f, 0f));
		// The edit buttons start hidden; selecting the sticker shows them.
		dugmici.SetActive(false);
		return root;
	}

	/// The salon as scene 21 holds it: BojenjeNoktijuSve with its capture screen (child 0) and the polish screen
	/// (child 1, KontrolaLakiranja, off), the finger collider, the decal holders and the cameras.
	void Salon()
	{
		kamera = NewMainCamera();
		hud = NewHudCamera(100f);
		// A separate canvas camera, 200 to the right, is handed to the polish screen as canvasCam.
		Camera platno = NewCamera("CanvasCamera", new Vector3(200f, 0f, 0f));
		// The prefabs are registered under resource paths, so loading by those paths returns these
		// objects.
		Host.Prefab("ResourcesManikir/Stickers/StickerManikirZaPrst", Stiker("StickerManikirZaPrst"));
		var decal = new GameObject("BrushDecal");
		decal.AddComponent<SpriteRenderer>();
		Host.Prefab("Test/BrushDecal", decal);
		decals = new GameObject("Decals").transform;
		decalsMask = new GameObject("DecalsMask").transform;

		GameObject go = Inactive("BojenjeNoktiju");
		nokti = go.AddComponent<BojenjeNoktijuSve>();
		nokti.stickerHolder = new GameObject("Stikeri").transform;
		nokti.rt = new RenderTexture(512, 512, 24);
		nokti.rtMask = new RenderTexture(512, 512, 24);
		// All three nail textures start white. The reset test depends on this when it expects a
		// red texel to turn white again.
		nokti.tekturaZaNokti = White(); nokti.tekturaZaNoktiBezStikera = White(); nokti.tekturaMaskaZaGlitter = White();
		nokti.noktiSkin = new GameObject("Nokti").AddComponent<SkinnedMeshRenderer>();
		nokti.noktiDokBojiMat = NewMaterial(); nokti.noktiNormalanMat = NewMaterial();
		nokti.holderDecals = decals; nokti.holderMaskDecals = decalsMask;
		Child("StikeriEkran", go.transform);
		GameObject lak = Inactive("LakiranjeEkran");
		lak.transform.SetParent(go.transform, false);
		Child("Uputstvo", lak.transform);
		lakiranje = lak.AddComponent<KontrolaLakiranja>();
		lakiranje.sounds = NewSounds();
		lakiranje.MainCamera = kamera;
		lakiranje.canvasCam = platno;
		lakiranje.deteKolajder = Inactive("DeteKolajder");
		lakiranje.deteKolajder.AddComponent<MeshCollider>().sharedMesh = new Mesh();
		lakiranje.deteKolajder.transform.localScale = new Vector3(4f, 4f, 1f);
		lakiranje.maskeIspredZaNokte = new[] { new GameObject("Maska") };
		lakiranje.holderDecals = decals;
		lakiranje.holderDecalsMask = decalsMask;
		lakiranje.brushDecal = decal;
		lakiranje.menuManikir = new GameObject("MainMenuManikir").AddComponent<MainMenuManikir>();
		lakiranje.menuManikir.bojenjeNoktiju = nokti;
		// The salon is activated last so every field is already set. Activation also saves the
		// original textures, as NailsAndStickersAreKeptForTheNextVisit checks.
		go.SetActive(true);
	}

	/// Enables the polish screen, presses on the finger and drags over it for six frames.
	void Lakiraj()
	{
		// A tenth of a second passes before the polish screen is enabled.
		Host.Run(0.1f);
		lakiranje.gameObject.SetActive(true);
		Host.MouseDown(kamera.WorldToScreenPoint(new Vector3(-1.5f, -1f, 0f)));
		Host.Frame();
		// The press starts at (-1.5, -1) and moves right by 0.4 each frame, ending at (0.9, -1)
		// after six moves.
		for (int i = 1; i <= 6; i++)
		{
			Host.MouseMove(kamera.WorldToScreenPoint(new Vector3(-1.5f + i * 0.4f, -1f, 0f)));
			Host.Frame();
		}
	}

	[Fact]
	public void PolishPaintsDecalsOnTheFingerAndTheCaptureClearsThem()
	{
		// Polish index 1 paints in FF006E, as asserted below, and its mask decals stay white.
		PlayerPrefs.SetInt("TrenutnoSelektovanIndexLaka", 1);
		MainMenuManikir.tutorijalManikirAktivan = false;
		Salon();

		Lakiraj();

		// While painting, the nails use the painting material.
		Assert.Same(nokti.noktiDokBojiMat, nokti.noktiSkin.sharedMaterial);
		// Six moves give two or three decals, with one mask decal for each.
		Assert.InRange(decals.childCount, 2, 3);
		Assert.Equal(decals.childCount, decalsMask.childCount);
		Color polish = new Color32(0xFF, 0x00, 0x6E, 0xFF);
		Assert.All(Enumerable.Range(0, decals.childCount), i =>
		{
			Assert.Equal(polish, decals.GetChild(i).GetComponent<SpriteRenderer>().color);
			Assert.Equal(Color.white, decalsMask.GetChild(i).GetComponent<SpriteRenderer>().color);
		});

		// Releasing ends the stroke. After 0.2 s the capture has emptied both decal holders.
		Host.MouseUp(Input.mousePosition);
		Host.Run(0.2f);

		Assert.Equal(0, decals.childCount);
		Assert.Equal(0, decalsMask.childCount);
	}

	[Fact]
	public void GlitterPolishGivesTheMaskDecalsThePolishColour()
	{
		// Polish 2 reads its colour from the saved hex text. For this polish, the mask decals take
		// that colour (green here) instead of white.
		PlayerPrefs.SetInt("TrenutnoSelektovanIndexLaka", 2);
		PlayerPrefs.SetString("TrenutnoSelektovanaBojaLaka", "00FF00FF");
		MainMenuManikir.tutorijalManikirAktivan = false;
		Salon();

		Lakiraj();

		Assert.NotEqual(0, decalsMask.childCount);
		Assert.All(Enumerable.Range(0, decalsMask.childCount),
			i => Assert.Equal(Color.green, decalsMask.GetChild(i).GetComponent<SpriteRenderer>().color));
	}

	[Fact]
	public void NailsAndStickersAreKeptForTheNextVisit()
	{
		Salon();
		// Activation saves the three textures as *Original.png files and sets the SacuvaoOriginale
		// key.
		Assert.True(PlayerPrefs.HasKey("SacuvaoOriginale"));
		Assert.Equal(3, Directory.GetFiles(dataPath, "*Original.png", SearchOption.AllDirectories).Length);
		// The sticker's name begins with 2 and it carries sprite 7. It is placed at (1.5, -2)
		// under the holder, keeping its world position.
		GameObject stiker = Stiker("2Nalepnica");
		stiker.transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("ResourcesManikir/Stickers/7");
		stiker.transform.position = new Vector3(1.5f, -2f, 0f);
		stiker.transform.SetParent(nokti.stickerHolder, true);
		nokti.tekturaZaNokti.SetPixel(1, 1, Color.red);

		// Disabling the salon stores the sticker's position and name. The stored z is 7, while the
		// sticker itself sits at z 0.
		nokti.gameObject.SetActive(false);

		Assert.Equal(new[] { new Vector3(1.5f, -2f, 7f) }, PlayerPrefsX.GetVector3Array("StikeriManikirSvi"));
		Assert.Equal(new[] { "2Nalepnica" }, PlayerPrefsX.GetStringArray("StikeriManikirSviImena"));

		// After a reset, a new salon rebuilds the sticker from the saved name and position and
		// brings back the painted nail texture.
		Host.Reset(dataPath);
		Salon();

		Transform ucitan = Assert.Single(nokti.stickerHolder.Cast<Transform>());
		Assert.Equal("2Nalepnica", ucitan.name);
		// Built hidden, then shown for painting by UpalioLakiranje (Awake), its buttons hidden and its collider off.
		Assert.True(ucitan.gameObject.activeSelf);
		Assert.False(ucitan.GetChild(1).gameObject.activeSelf);
		Assert.False(ucitan.GetComponent<BoxCollider>().enabled);
		// Only x and y are compared.
		Assert.Equal(new Vector2(1.5f, -2f), (Vector2)ucitan.position);
		Transform sprite = ucitan.GetChild(0).GetChild(0);
		Assert.Equal("7", sprite.GetComponent<SpriteRenderer>().sprite.name);
		// The 2 that begins the name "2Nalepnica" ends up in kojiPrst.
		Assert.Equal(2, sprite.GetComponent<ProracunajSvojuPoziciju>().kojiPrst);
		Assert.Equal("CloseButton1", ucitan.GetChild(1).GetChild(0).name);
		Assert.Equal("RotScaleButton1", ucitan.GetChild(1).GetChild(1).name);
		Assert.Equal(Color.red, nokti.tekturaZaNokti.GetPixel(1, 1));
	}

	[Fact]
	public void YesInTheResetDialogRemovesStickersAndRestoresTheOriginalNails()
	{
		Salon();
		// A sticker on the holder, a saved sticker list and a red nail texel are set up; tapping
		// Yes must undo all three.
		Stiker("1Nalepnica").transform.SetParent(nokti.stickerHolder, false);
		PlayerPrefsX.SetVector3Array("StikeriManikirSvi", new[] { Vector3.one });
		nokti.tekturaZaNokti.SetPixel(1, 1, Color.red);
		var dijalog = new GameObject("ResetDijalog").AddComponent<Resetmanikir>();
		dijalog.HudCamera = hud;
		dijalog.kojiZvuk = NewSounds();
		dijalog.manikirSkripta = lakiranje.menuManikir;
		GameObject yes = Button("YesDugme", dijalog.transform, new Vector3(100f, 0f, 0f));
		Host.Frame();

		Tap(hud, yes);

		// Yes empties the holder, restores the white texture, deletes the saved list and closes
		// the dialog.
		Assert.Equal(0, nokti.stickerHolder.childCount);
		Assert.Equal(Color.white, nokti.tekturaZaNokti.GetPixel(1, 1));
		Assert.False(PlayerPrefs.HasKey("StikeriManikirSvi"));
		Assert.False(dijalog.gameObject.activeSelf);
	}

	PodesiStikeri prodavnica;
	SliderLakovi slajder;

	/// The sticker shop: three holders with price tags (price 100, none owned), the buttons, the page slider.
	void Prodavnica(int koina)
	{
		kamera = NewMainCamera();
		hud = NewHudCamera(100f);
		// The shop's sticker prefab has a frame child (Okvir) with the sprite (Slika) under it.
		var stikerPrefab = new GameObject("StikerManikir");
		Child("Okvir", stikerPrefab.transform);
		var slika = new GameObject("Slika");
		slika.AddComponent<SpriteRenderer>();
		slika.transform.SetParent(stikerPrefab.transform.GetChild(0), false);
		Host.Prefab("ResourcesManikir/Stickers/StikerManikir", stikerPrefab);
		// Coins are set in both the static counter and the saved key, and a purchase must update
		// both.
		CoinsKontroler.brojKoina = koina;
		PlayerPrefs.SetInt("brojKoina", koina);

		GameObject sadrzaj = Inactive("Sadrzaj");
		var content = sadrzaj.AddComponent<RectTransform>();
		// The content starts at x -300, which is the first page.
		content.localPosition = new Vector3(-300f, 0f, 0f);
		GameObject slajderGo = Inactive("Slajder");
		slajder = slajderGo.AddComponent<SliderLakovi>();
		slajder.rectScroll = slajderGo.AddComponent<ScrollRect>();
		slajder.rectScroll.content = content;
		slajder.tackiceStanja = Enumerable.Range(0, 3).Select(i => new GameObject("Tacka" + i)).ToArray();
		slajderGo.SetActive(true);

		prodavnica = new GameObject("PodesiStikeri").AddComponent<PodesiStikeri>();
		prodavnica.sounds = NewSounds();
		prodavnica.drzaciStikera = Enumerable.Range(0, 3).Select(i => new GameObject("Drzac" + i).transform).ToArray();
		prodavnica.ceneLakova = Enumerable.Range(0, 3).Select(i =>
		{
			var cena = new GameObject("Cena" + i);
			Child("Ikona", cena.transform);
			var tekst = new GameObject("Tekst");
			tekst.AddComponent<TextMesh>();
			tekst.transform.SetParent(cena.transform, false);
			return cena;
		}).ToArray();
		// Three stickers, each priced 100 and none of them owned.
		prodavnica.elementi = Enumerable.Range(0, 3).Select(i => new PodesiStikeri.Element { price = 100 }).ToArray();
		prodavnica.HudCamera = hud;
		prodavnica.MainCamera = kamera;
		prodavnica.stikeriSlajder = slajder;
		prodavnica.glavniMeni = Inactive("GlavniMeni");
		prodavnica.itemiMeni = new GameObject("ItemiMeni");
		prodavnica.menuManikir = new GameObject("MainMenuManikir").AddComponent<MainMenuManikir>();
		string[] dugmad = { "LakDugme1", "LakDugme2", "LakDugme3", "DugmeStrelicaLevo", "DugmeStrelicaDesno", "DugmeClose" };
		// The buttons are laid out 2 apart along y 0, starting at x -6, and the tests find them by
		// name.
		for (int i = 0; i < dugmad.Length; i++) Button(dugmad[i], null, new Vector3(-6f + i * 2f, 0f, 0f));
		Host.Frame();
	}

	[Fact]
	public void BuyingAStickerTakesItsPriceAndReturnsToTheMenu()
	{
		MainMenuManikir.tutorijalManikirAktivan = false;
		Prodavnica(120);
		// Each holder gets a sprite named after its own index, three levels under the holder.
		Assert.All(prodavnica.drzaciStikera.Select((d, i) => (d, i)), p =>
			Assert.Equal(p.i.ToString(), p.d.GetChild(0).GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sprite.name));
		Assert.Equal("100", prodavnica.ceneLakova[1].transform.GetChild(1).GetComponent<TextMesh>().text);

		// LakDugme2 buys sticker 1. It costs 100 of the 120 coins, leaving 20; its price tag is
		// hidden, KupljenStiker1 is saved and index 1 is selected.
		Tap(kamera, GameObject.Find("LakDugme2"));

		Assert.Equal(20, CoinsKontroler.brojKoina);
		Assert.Equal(20, PlayerPrefs.GetInt("brojKoina"));
		Assert.True(PlayerPrefs.HasKey("KupljenStiker1"));
		Assert.False(prodavnica.ceneLakova[1].activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("TrenutnoSelektovanIndexStikera"));
		Assert.True(prodavnica.glavniMeni.activeSelf);
		Assert.False(prodavnica.itemiMeni.activeSelf);
	}

	[Fact]
	public void TooFewCoinsOpenTheCoinShop()
	{
		MainMenuManikir.tutorijalManikirAktivan = false;
		Prodavnica(50);
		var ekrani = new GameObject("KontrolaFullScreenEkrana").AddComponent<KontrolaFullScreenEkrana>();
		ekrani.ekraniFullScreen = Enumerable.Range(0, 8).Select(i => Inactive("Ekran" + i)).ToArray();

		// With only 50 coins the purchase does not happen: full-screen screen 6 opens and the
		// coins stay at 50.
		Tap(kamera, GameObject.Find("LakDugme2"));

		Assert.Equal(Enumerable.Range(0, 8).Select(i => i == 6), ekrani.ekraniFullScreen.Select(e => e.activeSelf));
		Assert.Equal(50, CoinsKontroler.brojKoina);
	}

	[Fact]
	public void RightArrowEasesTheStickerPageToTheSecond()
	{
		MainMenuManikir.tutorijalManikirAktivan = false;
		Prodavnica(0);

		// One arrow tap eases the content from -300 to -975 within 2 s, a page step of 675.
		Tap(kamera, GameObject.Find("DugmeStrelicaDesno"));
		Host.Run(2f);

		Assert.Equal(-975f, slajder.rectScroll.content.localPosition.x);
	}

	[Fact]
	public void DuringTheTutorialOnlyTheFirstStickerActs()
	{
		// During step 1 of the tutorial, scrolling is off and only LakDugme1 responds.
		MainMenuManikir.tutorijalManikirAktivan = true;
		MainMenuManikir.stanjeTutorijalaManikir = 1;
		Prodavnica(500);
		Assert.False(slajder.rectScroll.horizontal);

		// Sticker 2, the arrow and Close are all ignored: coins, scroll position, menu and
		// tutorial step stay the same.
		Tap(kamera, GameObject.Find("LakDugme2"));
		Tap(kamera, GameObject.Find("DugmeStrelicaDesno"));
		Tap(kamera, GameObject.Find("DugmeClose"));
		Host.Run(2f);
		Assert.Equal(500, CoinsKontroler.brojKoina);
		Assert.Equal(-300f, slajder.rectScroll.content.localPosition.x);
		Assert.False(prodavnica.glavniMeni.activeSelf);
		Assert.Equal(1, MainMenuManikir.stanjeTutorijalaManikir);

		// The first sticker is taken without cost and moves the tutorial on to step 2.
		Tap(kamera, GameObject.Find("LakDugme1"));

		Assert.Equal(2, MainMenuManikir.stanjeTutorijalaManikir);
		Assert.True(PlayerPrefs.HasKey("KupljenStiker0"));
		Assert.True(prodavnica.glavniMeni.activeSelf);
		// The static flag is cleared so later tests do not start inside the tutorial.
		MainMenuManikir.tutorijalManikirAktivan = false;
	}

	[Fact]
	public void StickerIsSelectedMovedAndClosed()
	{
		kamera = NewMainCamera();
		GameObject stiker = Stiker("1Nalepnica");
		var kontrola = stiker.AddComponent<StikerControlManikir>();
		kontrola.comandButtons = stiker.transform.GetChild(1).gameObject;
		Host.Frame();

		// Pressing on the sticker shows its buttons, and dragging to (1, 0.5) moves the sticker by
		// the same amount.
		Host.MouseDown(kamera.WorldToScreenPoint(Vector3.zero));
		Host.Frame();
		Assert.True(kontrola.comandButtons.activeSelf);
		Host.MouseMove(kamera.WorldToScreenPoint(new Vector3(1f, 0.5f, 0f)));
		Host.Frame();
		Host.MouseUp(kamera.WorldToScreenPoint(new Vector3(1f, 0.5f, 0f)));
		Host.Frame();
		Assert.Equal(1f, stiker.transform.localPosition.x, 0.0001f);
		Assert.Equal(0.5f, stiker.transform.localPosition.y, 0.0001f);

		// Tapping the close button destroys the sticker. Unity's == null comparison is true for a
		// destroyed object.
		Tap(kamera, stiker.transform.GetChild(1).GetChild(0).gameObject);

		Assert.True(stiker == null);
	}

	/// The posing screen (off) with its hand camera's three poses, a pose button and the Next (photo) button.
	PoziranjeEkran Poziranje()
	{
		kamera = NewMainCamera();
		hud = NewHudCamera(100f);
		NewKomunikacija();
		var kameraRuke = new GameObject("KameraRuke").AddComponent<KontrolaKamereManikir>();
		// The hand camera's starting place, which taking the photo restores.
		kameraRuke.transform.position = new Vector3(0f, 5f, -20f);
		// Pose i sits at (i, 1, -15), turned 10·i degrees, so pose 2 is at (2, 1, -15) and 20°.
		kameraRuke.pozePoziranja = Enumerable.Range(0, 3).Select(i =>
		{
			var poza = new GameObject("Poza" + i).transform;
			poza.position = new Vector3(i, 1f, -15f);
			poza.rotation = Quaternion.Euler(0f, 10f * i, 0f);
			return poza;
		}).ToArray();
		GameObject go = Inactive("PoziranjeEkran");
		var poziranje = go.AddComponent<PoziranjeEkran>();
		poziranje.sounds = NewSounds();
		poziranje.kontrolaKamere = kameraRuke;
		poziranje.HudCamera = hud;
		poziranje.MainCamera = kamera;
		poziranje.strelica = Inactive("Strelica");
		poziranje.glavniMeni = Inactive("GlavniMeni");
		poziranje.slika = new GameObject("Slika");
		poziranje.SlikanaSlika1 = NewMaterial();
		poziranje.UgasiObjekat = new GameObject("Dugmici");
		poziranje.shareSlikeEkran = Inactive("ShareSlikeEkran");
		// StanjeDugme3 selects the third pose, which is index 2.
		Button("StanjeDugme3", go.transform, new Vector3(-4f, 0f, 0f));
		Button("NextDugme", go.transform, new Vector3(4f, 0f, 0f));
		Host.Frame();
		return poziranje;
	}

	[Fact]
	public void PosingMovesTheCameraAndThePhotoEndsIt()
	{
		var poziranje = Poziranje();
		GameObject go = poziranje.gameObject;
		Transform kameraRuke = poziranje.kontrolaKamere.transform;

		// Opening the screen shows the arrow and moves the camera to pose 0.
		go.SetActive(true);
		Assert.True(poziranje.strelica.activeSelf);
		Assert.Equal(new Vector3(0f, 1f, -15f), kameraRuke.position);

		// The tap moves the camera to pose 2. It also records a call containing
		// nail_salon_pozicija_ruke3.
		Tap(kamera, go.transform.Find("StanjeDugme3").gameObject);
		Assert.Equal(new Vector3(2f, 1f, -15f), kameraRuke.position);
		Assert.Equal(20f, kameraRuke.eulerAngles.y, 0.01f);
		Assert.Contains(Host.Calls, c => c.Contains("nail_salon_pozicija_ruke3"));

		// The photo saves Photo01.png, opens the share screen, closes posing and returns the
		// camera to its start.
		Tap(kamera, go.transform.Find("NextDugme").gameObject);
		Host.Run(1f);

		Assert.True(File.Exists(Host.Log.Single(l => l.EndsWith("/Photo01.png"))));
		Assert.True(poziranje.shareSlikeEkran.activeSelf);
		Assert.False(go.activeSelf);
		Assert.Equal(new Vector3(0f, 5f, -20f), kameraRuke.position);
		Assert.Equal(Quaternion.identity, kameraRuke.rotation);
	}

	[Fact]
	public void PosingLeftByBackMidPhotoTakesTheNextPhoto()
	{
		Komunikacija.Chartboost = false;
		var poziranje = Poziranje();
		GameObject go = poziranje.gameObject, next = go.transform.Find("NextDugme").gameObject;
		go.SetActive(true);
		// Next hides the buttons (UgasiObjekat) while the photo is pending.
		Tap(kamera, next);
		Assert.False(poziranje.UgasiObjekat.activeSelf);

		// Escape leaves posing in the middle of the photo. After the screen is reopened, Next must
		// still take a photo and bring the buttons back.
		PressKey(KeyCode.Escape);
		Assert.False(go.activeSelf);
		go.SetActive(true);
		Tap(kamera, next);
		Host.Run(1f);

		Assert.True(poziranje.shareSlikeEkran.activeSelf);
		Assert.True(poziranje.UgasiObjekat.activeSelf);
	}

	[Fact]
	public void SavedRingShowsOnItsFingerInItsColour()
	{
		// Ring type 1 (the diamond set, second of heart, diamond and gold) goes on finger 1 in
		// colour FF000080; alpha 0x80 is 128/255.
		PlayerPrefs.SetInt("PostavljenNaPrst1", 1);
		PlayerPrefs.SetString("PostavljenaBojaNaPrst1", "FF000080");
		var prstenje = new GameObject("Prstenje").AddComponent<SetTheRings>();
		// A helper that makes three rings, each with a stone child whose renderer has its own
		// material.
		GameObject[] Prstenovi(string ime) => Enumerable.Range(0, 3).Select(i =>
		{
			var prsten = new GameObject(ime + i);
			var kamen = Child("Kamen", prsten.transform);
			kamen.AddComponent<MeshRenderer>().sharedMaterial = NewMaterial();
			return prsten;
		}).ToArray();
		prstenje.srcePrstenje = Prstenovi("Srce");
		prstenje.dijamantPrstenje = Prstenovi("Dijamant");
		prstenje.zlatnoPrstenje = Prstenovi("Zlato");

		Host.Frame();

		var svi = prstenje.srcePrstenje.Concat(prstenje.dijamantPrstenje).Concat(prstenje.zlatnoPrstenje);
		// Exactly one ring is on: diamond ring 1. Its stone takes the saved colour.
		Assert.Equal(svi.Select(p => p == prstenje.dijamantPrstenje[1]), svi.Select(p => p.activeSelf));
		Assert.Equal(new Color(1f, 0f, 0f, 128f / 255f), prstenje.dijamantPrstenje[1].transform.GetChild(0).GetComponent<Renderer>().material.color);
	}
}

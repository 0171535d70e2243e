// Bathroom, shower, tooth brushing and bedroom: each room built as its scene holds it (SobaTest in Setup.cs), driven by
// taps and drags.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Builds each room component by hand on an inactive object, seeds PlayerPrefs and static fields,
/// activates the object, and then drives it with mouse input and simulated time through Host.
/// Results are read back from PlayerPrefs, statics, transforms, animator parameters and the strings
/// in Host.Calls. Room objects near world x 0 are tapped or dragged through main. HUD buttons and
/// the tooth-brushing zones sit near x 100 and go through hud. Each test builds its own objects, so
/// the order in which fields are assigned and objects are activated is part of its setup.
/// </summary>
public class BathTests : SobaTest
{
	/// <summary>
	/// Both keys are written before the controller is added, so it exists only against these
	/// values. Each defaults to 100, and tests lower one to 20 or 50 when they need a room that is
	/// not full.
	/// </summary>
	static KontrolaEnergija Energija(int kupatilo = 100, int spavaca = 100)
	{
		PlayerPrefs.SetInt("EnergijaKupatiloSoba", kupatilo);
		PlayerPrefs.SetInt("EnergijaSpavacaSoba", spavaca);
		return new GameObject("EnergyController").AddComponent<KontrolaEnergija>();
	}

	/// A coin that pops (its child 0) and the star effect each pop leaves.
	static GameObject Novcic()
	{
		var novcic = new GameObject("Novcic");
		new GameObject("Koin").transform.SetParent(novcic.transform);
		return novcic;
	}

	/// <summary>
	/// The effect is created inactive with KretanjeZvezdica already on it, so it stays hidden until
	/// the code under test turns it on.
	/// </summary>
	static GameObject Zvezdice()
	{
		var z = Inactive("Zvezdice");
		z.AddComponent<KretanjeZvezdica>();
		return z;
	}

	/// <summary>
	/// Pozadina is parented first so that Broj becomes child 1; the sink-menu test reads the
	/// TextMesh of GetChild(1), so swapping these two SetParent calls would break it.
	/// </summary>
	static GameObject Znacka(string ime)
	{
		var z = new GameObject(ime);
		new GameObject("Pozadina").transform.SetParent(z.transform);
		var broj = new GameObject("Broj");
		broj.AddComponent<TextMesh>();
		broj.transform.SetParent(z.transform);
		return z;
	}

	// ---- Bathroom

	KupatiloSoba Kupatilo(KontrolaEnergija energije)
	{
		// Every field is assigned while the object is still inactive, so the room is fully wired
		// before a test activates it.
		var go = Inactive("KupatiloSoba");
		var k = go.AddComponent<KupatiloSoba>();
		k.animacije = NewPet<KontrolaAnimacija>(zvuci);
		k.kontrolaProtokaKrozEkrane = NewFlow(zvuci, k.animacije, TipSobe.Kupatilo);
		k.HudCamera = hud;
		k.energije = energije;
		k.zvuci = zvuci;
		k.Panda3DModel = new GameObject("Panda").transform;
		k.Velicina3DModela = new GameObject("Velicina").transform;
		// The order matters: the entry test expects index 1 with VelicinaPande at 2, and the
		// toilet test expects index 2 once the visit is over.
		k.scaleModelaKupatilo = new[] { Vector3.one, 2f * Vector3.one, 3f * Vector3.one };
		// The toilet pose differs from the resting pose (zero position, index-2 scale), so the
		// toilet test can tell the two states apart.
		k.pozicijaPisanje = new Vector3(1f, -2f, 0f);
		k.scalePisanje = 5f * Vector3.one;
		k.avatarAnim = k.animacije.avatarAnimatorKuce;
		k.pozicijaUsta = new GameObject("Usta").transform;
		k.mirorrsControll = new GameObject("Ogledala");
		k.showerControll = new GameObject("TusDekor");
		k.dressUpScript = new GameObject("DressUp").AddComponent<DressCharacter>();
		k.decorScript = new GameObject("Decor").AddComponent<DressBathRoom>();
		// The door starts at world x 0, which both the drag test and the toilet test expect it to
		// return to.
		k.vrata = Button("Vrata", null, Vector3.zero).transform;
		return k;
	}

	[Fact]
	public void EntrySizesThePetAndRemembersTheFirstVisit()
	{
		// VelicinaPande 2 is expected to give scaleModelaKupatilo[1]. The LevelElement at the
		// current level 3 is expected to count as one new element. The wall carrying
		// PodesibojuZida is expected to take DressBathRoom.bojaZaKupatilo.
		PlayerPrefs.SetInt("VelicinaPande", 2);
		LevelKontroler.level = 3;
		LevelUpEkran.posleLevelUp = true;
		DressBathRoom.bojaZaKupatilo = Color.blue;
		var zid = new GameObject("Zid");
		zid.AddComponent<SpriteRenderer>();
		zid.AddComponent<PodesibojuZida>();
		var soba = Kupatilo(Energija());
		soba.dressUpScript.elements.Add(new LevelElement { level = 3 });

		soba.gameObject.SetActive(true);
		// A single frame after activation is all the entry effects below are given, including
		// clearing posleLevelUp and writing the first-visit key.
		Host.Frame();

		Assert.Equal(soba.scaleModelaKupatilo[1], soba.Velicina3DModela.localScale);
		Assert.True(PlayerPrefs.HasKey("prviputkupatilo"));
		Assert.False(LevelUpEkran.posleLevelUp);
		Assert.Equal(1, soba.dressUpScript.brojNovihElemenata);
		Assert.Equal(Color.blue, zid.GetComponent<SpriteRenderer>().color);
	}

	[Fact]
	public void ToiletClosesTheDoorThenPutsEverythingBack()
	{
		// No input is sent in this test: with bathroom energy seeded at 20, the door and the pet
		// change from elapsed time alone.
		var energije = Energija(kupatilo: 20);
		var soba = Kupatilo(energije);
		soba.gameObject.SetActive(true);

		// At 0.6 s the door is expected at x 6.9 and the pet in the toilet pose. After 5.4 s more
		// (6 s in all) the door, position and scale are expected back, and the bathroom energy is
		// expected at 100.
		Host.Run(0.6f);
		Assert.Equal(6.9f, soba.vrata.position.x, 3);
		Assert.Equal(soba.pozicijaPisanje, soba.Panda3DModel.localPosition);
		Assert.Equal(soba.scalePisanje, soba.Velicina3DModela.localScale);

		Host.Run(5.4f);
		Assert.Equal(0f, soba.vrata.position.x, 3);
		Assert.Equal(Vector3.zero, soba.Panda3DModel.localPosition);
		Assert.Equal(soba.scaleModelaKupatilo[2], soba.Velicina3DModela.localScale);
		Assert.Equal(100, energije.VratiEnergijuKupatilo());
	}

	[Fact]
	public void ReleasedDoorSlidesBackWithoutToiletNeed()
	{
		var soba = Kupatilo(Energija());
		soba.gameObject.SetActive(true);
		Host.Frame();

		// With full energy the door does not move by itself. Dragging from world x 0 to x 4 moves
		// it the same 4 units, and half a second after release it is expected back at x 0 with the
		// pet untouched.
		Host.MouseDown(main.WorldToScreenPoint(Vector3.zero));
		Host.Frame();
		Host.MouseMove(main.WorldToScreenPoint(new Vector3(4f, 0f, 0f)));
		Host.Frame();
		Assert.Equal(4f, soba.vrata.position.x, 3);
		Host.MouseUp(main.WorldToScreenPoint(new Vector3(4f, 0f, 0f)));
		Host.Run(0.5f);

		Assert.Equal(0f, soba.vrata.position.x, 3);
		Assert.Equal(Vector3.zero, soba.Panda3DModel.localPosition);
	}

	[Fact]
	public void HudTapsAreIgnoredDuringTheToilet()
	{
		var soba = Kupatilo(Energija(kupatilo: 20));
		// The same settings tap is made twice: at 1 s into the toilet sequence it must leave the
		// first fullscreen screen closed, and at 6 s, once the sequence is over, it must open it.
		var settings = Button("SettingsDugme", null, new Vector3(100f, 4f, 0f));
		GameObject ekran = soba.kontrolaProtokaKrozEkrane.fullscreenEkrani.ekraniFullScreen[0];
		soba.gameObject.SetActive(true);

		Host.Run(1f);
		Tap(hud, settings);
		Assert.False(ekran.activeSelf);

		Host.Run(5f);
		Tap(hud, settings);
		Assert.True(ekran.activeSelf);
	}

	[Fact]
	public void SinkLeadsToToothBrushing()
	{
		var soba = Kupatilo(Energija());
		// The sink lies within the room near x 0, so it is tapped through main rather than hud.
		var umivaonik = Button("UmivaoniciKolider", null, new Vector3(4f, 3f, 0f));
		soba.gameObject.SetActive(true);
		Host.Frame();

		Tap(main, umivaonik);

		Assert.Equal(19, BeetweenScenesManager.sceneToLoad);
		Assert.True(soba.kontrolaProtokaKrozEkrane.mainLoader.activeSelf);
	}

	[Fact]
	public void NailSalonButtonShowsTheSickDialogWhileSick()
	{
		var soba = Kupatilo(Energija());
		var salon = Button("Animacija3Dugme", null, new Vector3(100f, -4f, 0f));
		soba.gameObject.SetActive(true);
		Host.Frame();

		// bolestanJe is static and set only after startup, so the room already runs when it
		// changes. While it is true, the tap is expected to open dialog 18 and keep the loader
		// hidden; once it is cleared, the same button is expected to set scene 21 and show the
		// loader.
		KontrolaEnergija.bolestanJe = true;
		Tap(hud, salon);
		Assert.True(soba.kontrolaProtokaKrozEkrane.dijalozi.dijaloziSvi[18].activeSelf);
		Assert.False(soba.kontrolaProtokaKrozEkrane.mainLoader.activeSelf);

		KontrolaEnergija.bolestanJe = false;
		Tap(hud, salon);
		Assert.Equal(21, BeetweenScenesManager.sceneToLoad);
		Assert.True(soba.kontrolaProtokaKrozEkrane.mainLoader.activeSelf);
	}

	[Fact]
	public void SinkMenuShowsNewItemsAndGivesTheButtonsBack()
	{
		LevelKontroler.level = 3;
		var go = Inactive("PranjeZubaSoba");
		var meni = go.AddComponent<PranjeZubaSoba>();
		meni.kojiZvuk = zvuci;
		meni.HudCamera = hud;
		meni.kontrolaProtokaKrozEkrane = NewFlow(zvuci, NewPet<KontrolaAnimacija>(zvuci), TipSobe.Kupatilo);
		meni.DugmiciUgasiti = new[] { new GameObject("Dugmici") };
		meni.pozPandePoSobama = new GameObject("Pozicije").AddComponent<PozicijePandePoSobama>();
		meni.pozPandePoSobama.dressCharacter = new GameObject("DressUp").AddComponent<DressCharacter>();
		// Two elements at the current level 3 are expected to show as "2" on the dress-up badge.
		// The decor badge is expected to be hidden.
		meni.pozPandePoSobama.dressCharacter.elements.Add(new LevelElement { level = 3 });
		meni.pozPandePoSobama.dressCharacter.elements.Add(new LevelElement { level = 3 });
		meni.notifDresUp = Znacka("NotifDresUp");
		meni.notifDecor = Znacka("NotifDecor");
		var close = Button("CloseDugme", null, new Vector3(100f, 4f, 0f));

		// The first checks come right after SetActive, before any frame, so activation alone must
		// hide the buttons and fill the badge. The close tap after one frame must turn the buttons
		// back on.
		go.SetActive(true);
		Assert.False(meni.DugmiciUgasiti[0].activeSelf);
		Assert.Equal("2", meni.notifDresUp.transform.GetChild(1).GetComponent<TextMesh>().text);
		Assert.False(meni.notifDecor.activeSelf);

		Host.Frame();
		Tap(hud, close);
		Assert.True(meni.DugmiciUgasiti[0].activeSelf);
		Assert.Equal(16, BeetweenScenesManager.sceneToLoad);
		Assert.True(meni.kontrolaProtokaKrozEkrane.mainLoader.activeSelf);
	}

	// ---- Tooth brushing

	static readonly (string ime, Vector3 mesto)[] zone =
	{
		("UstaKolGoreLevo", new Vector3(98.5f, 1f, 0f)), ("UstaKolGoreSredina", new Vector3(100f, 1f, 0f)),
		("UstaKolGoreDesno", new Vector3(101.5f, 1f, 0f)), ("UstaKolDoleLevo", new Vector3(98.5f, -1f, 0f)),
		("UstaKolDoleSredina", new Vector3(100f, -1f, 0f)), ("UstaKolDoleDesno", new Vector3(101.5f, -1f, 0f)),
	};

	static KontrolaAnimacijaPranjeZuba AnimacijePranjaZuba()
	{
		// The Animator sits on the same object, so tests read parameters such as OpraoZube and
		// BrknuoUDesnoOko from animator after the code under test sets them.
		var a = new GameObject("PasPranjeZuba").AddComponent<KontrolaAnimacijaPranjeZuba>();
		a.animator = a.gameObject.AddComponent<Animator>();
		return a;
	}

	/// The brushing scene: six mouth zones in front of the HUD camera, the brush (its own tip) pinned in the cup.
	KontrolaPranjaZuba PranjeZuba()
	{
		var go = Inactive("KontrolaPranjaZuba");
		var k = go.AddComponent<KontrolaPranjaZuba>();
		k.HudCamera = hud;
		k.kojiZvuk = zvuci;
		k.animacijePranjeZuba = AnimacijePranjaZuba();
		k.prljavstinaZubiSkinnedMeshRenderer = new GameObject("Prljavstina").AddComponent<SkinnedMeshRenderer>();
		k.oko1 = new GameObject("Oko1").transform;
		k.oko2 = new GameObject("Oko2").transform;
		k.pravoOko1 = new GameObject("PravoOko1").transform;
		k.pravoOko2 = new GameObject("PravoOko2").transform;
		k.pozicijaUsta = new GameObject("Usta").transform;
		// Mouth and foam holder both sit at x 100, the centre of the six zones, which span x 98.5
		// to 101.5 at y ±1.
		k.pozicijaUsta.position = new Vector3(100f, 0f, 0f);
		k.drzacPene = new GameObject("DrzacPene").transform;
		k.drzacPene.position = new Vector3(100f, 0f, 0f);
		k.penaPasta = Inactive("Pena");
		k.penaPasta.AddComponent<CapsuleCollider>().enabled = false;
		k.efekatKadOpereZube = new GameObject("Efekat");
		k.Hand = new GameObject("Ruka");
		k.novcic = Novcic();
		k.zvezdiceEfekat = Zvezdice();
		var cetkica = Button("Cetkica", null, new Vector3(95f, -3f, -8f));
		// One transform serves as both the whole brush and its tip. Its starting point (95, -3,
		// -8) is where the first brushing test expects the brush to be again after release.
		k.CetkicaCelaTransform = k.vrhCetkice = cetkica.transform;
		var casa = Inactive("Casa");
		// The cup's zalepiLevoCasa gets its camera and brush before the cup is activated, so both
		// are set when it first runs.
		var zalepi = casa.AddComponent<zalepiLevoCasa>();
		zalepi.GlavnaKamera = hud;
		zalepi.cetkica = cetkica.transform;
		casa.SetActive(true);
		// Each zone is a Button object named as in zone; Operi steers the brush by the same names.
		foreach (var (ime, mesto) in zone) Button(ime, null, mesto);
		return k;
	}

	/// Picks up the brush, holds it a second over each named zone, lets it go.
	void Operi(KontrolaPranjaZuba k, params string[] koje)
	{
		// Press and release both land on the brush's own screen point, not on the last zone. Zones
		// are visited in the order of the zone array, not of koje, because the Where filters zone.
		// Each chosen zone gets one full second of Host.Run under the held mouse.
		Vector3 cetkica = hud.WorldToScreenPoint(k.CetkicaCelaTransform.position);
		Host.MouseDown(cetkica);
		Host.Frame();
		foreach (var (ime, mesto) in zone.Where(z => koje.Contains(z.ime)))
		{
			Host.MouseMove(hud.WorldToScreenPoint(mesto));
			Host.Run(1f);
		}
		Host.MouseUp(cetkica);
		Host.Frame();
	}

	[Fact]
	public void BrushingAllSixZonesCleansTheTeethAndPays()
	{
		// Cleanliness 5 plus the expected 20 gives 25, and points 10 plus 25 give 35. Coins are
		// checked only after a further 1.2 s, at 5.
		PlayerPrefs.SetInt("trenutnaVrednostCistoceZuba", 5);
		PlayerPrefs.SetInt("TrenutniPoeni", 10);
		NewAchievements();
		var k = PranjeZuba();
		k.gameObject.SetActive(true);
		Host.Frame();
		Assert.Equal(0f, k.prljavstinaZubiSkinnedMeshRenderer.GetBlendShapeWeight(4));
		Vector3 start = k.CetkicaCelaTransform.position;

		Operi(k, zone.Select(z => z.ime).ToArray());

		Assert.Equal(25, PlayerPrefs.GetInt("trenutnaVrednostCistoceZuba"));
		Assert.Equal(35, PlayerPrefs.GetInt("TrenutniPoeni"));
		// Host.Calls holds each recorded call as a string of the form Name(args), matched here
		// exactly.
		Assert.Contains("GooglePlay.PodesiProgress(1, 7)", Host.Calls);
		Assert.True(k.animacijePranjeZuba.animator.GetBool("OpraoZube"));
		Assert.Equal(start, k.CetkicaCelaTransform.position);
		Host.Run(1.2f);
		Assert.Equal(5, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(5, CoinsKontroler.brojKoina);
	}

	[Fact]
	public void BrushingFiveZonesGivesNoReward()
	{
		PlayerPrefs.SetInt("trenutnaVrednostCistoceZuba", 5);
		var k = PranjeZuba();
		k.gameObject.SetActive(true);
		Host.Frame();

		// Only UstaKolDoleLevo is left out, and that one missing zone must withhold every reward:
		// cleanliness stays 5, and points and coins stay 0.
		Operi(k, zone.Select(z => z.ime).Where(ime => ime != "UstaKolDoleLevo").ToArray());
		Host.Run(1.2f);

		Assert.True(k.prljavstinaZubiSkinnedMeshRenderer.GetBlendShapeWeight(7) < 100f);
		Assert.Equal(5, PlayerPrefs.GetInt("trenutnaVrednostCistoceZuba"));
		Assert.Equal(0, PlayerPrefs.GetInt("TrenutniPoeni"));
		Assert.Equal(0, CoinsKontroler.brojKoina);
	}

	[Fact]
	public void BrushTouchingDirtHidesIt()
	{
		var cetkica = new GameObject("Cetkica").AddComponent<KolizijaSaStrokomNaZubima>();
		var prljavstina = Button("PrljaviZubi3", null, Vector3.zero);
		var jezik = Button("Jezik", null, Vector3.zero);

		// OnTriggerEnter is sent directly with each collider, with no physics step. The object
		// named PrljaviZubi3 is expected to be hidden, while the one named Jezik stays active.
		cetkica.SendMessage("OnTriggerEnter", prljavstina.GetComponent<Collider>());
		cetkica.SendMessage("OnTriggerEnter", jezik.GetComponent<Collider>());

		Assert.False(prljavstina.activeSelf);
		Assert.True(jezik.activeSelf);
	}

	[Fact]
	public void BackdropTakesTheChosenFurEyesAndTiles()
	{
		// characterActive1 3 and characterActive2 2 are expected to give the textures named
		// adultFur3, headFur3 and Eye2. The tile scale is zeroed first, so reading (1, 1)
		// afterwards shows it was written.
		PlayerPrefs.SetInt("characterActive1", 3);
		PlayerPrefs.SetInt("characterActive2", 2);
		var go = Inactive("Pozadina");
		var materijali = go.AddComponent<PodesiMaterijalePranjeZuba>();
		materijali.glavniMat = NewMaterial();
		materijali.headMat = NewMaterial();
		materijali.eyeMat = NewMaterial();
		var pozadina = go.AddComponent<PodesiPozadinePranjeZuba>();
		pozadina.zidPranjeZuba = NewMaterial();
		pozadina.plocicePranjeZuba = NewMaterial();
		pozadina.plocicePranjeZuba.mainTextureScale = Vector2.zero;
		pozadina.sredinaOgledalo = new GameObject("Ogledalo");

		go.SetActive(true);
		Host.Frame();

		Assert.Equal("adultFur3", materijali.glavniMat.mainTexture.name);
		Assert.Equal("headFur3", materijali.headMat.mainTexture.name);
		Assert.Equal("Eye2", materijali.eyeMat.mainTexture.name);
		Assert.Equal(new Vector2(1f, 1f), pozadina.plocicePranjeZuba.mainTextureScale);
		Assert.NotNull(pozadina.zidPranjeZuba.mainTexture);
		// Expected value: 1280/720 × 27.7127651 − 12.98457 ≈ 1.7778 × 27.7128 − 12.9846 ≈ 36.28.
		Assert.Equal(1280f / 720f * 27.7127651f - 12.98457f, pozadina.sredinaOgledalo.transform.localScale.x, 3);
	}

	[Fact]
	public void BrushingSceneReactsAndClosesToTheBathroom()
	{
		PlayerPrefs.SetInt("VelicinaPande", 6);
		var go = Inactive("PranjeZubaSobaPosebnaScena");
		var scena = go.AddComponent<PranjeZubaSobaPosebnaScena>();
		scena.kojiZvuk = zvuci;
		scena.HudCamera = hud;
		scena.LoaderZaSobuKupatilo = Inactive("Loader");
		scena.animacijePranjeZuba = AnimacijePranjaZuba();
		var oko = Button("DesnoOkoKoliderZaKlik", null, new Vector3(98f, 2f, 0f));
		var close = Button("CloseDugme", null, new Vector3(100f, 4f, 0f));
		// The scene is activated with no Host.Frame before the taps, so both expected effects must
		// follow the taps at once.
		go.SetActive(true);

		Tap(hud, oko);
		Assert.True(scena.animacijePranjeZuba.animator.GetBool("BrknuoUDesnoOko"));

		Tap(hud, close);
		Assert.Equal(16, BeetweenScenesManager.sceneToLoad);
		Assert.True(scena.LoaderZaSobuKupatilo.activeSelf);
		Assert.True(PlayerPrefs.HasKey("UsaoUSobuZaPranjeZuba"));
	}

	// ---- Shower

	/// The shower room: the main camera looks lower (y -15 to -5), where the sponge makes foam.
	TusiranjeSoba Tusiranje()
	{
		main.transform.position = new Vector3(0f, -10f, -10f);
		var go = Inactive("TusiranjeSoba");
		var t = go.AddComponent<TusiranjeSoba>();
		t.HudCamera = hud;
		t.zvuci = zvuci;
		t.animacije = NewPet<KontrolaAnimacijaTusiranje>(zvuci);
		t.LoaderZaSobuKupatilo = Inactive("Loader");
		t.Scale3DModela = new GameObject("Model").transform;
		t.SapunAnim = new GameObject("SapunAnim");
		t.SapunCeoTransform = Button("Sapunce", null, new Vector3(7f, -8f, 66.3f)).transform;
		t.TusCeoTransform = Button("TUSSS", null, new Vector3(-7f, -6f, 108.3f)).transform;
		t.drzacPeneVeliki = new GameObject("PenaVelika").transform;
		t.drzacPeneMali = new GameObject("PenaMala").transform;
		// Four foam prefabs, each with one child, are registered with Host.Prefab under the names
		// Test/Pena0 to Test/Pena3. The soap test expects more than 20 foam pieces under
		// drzacPeneVeliki after scrubbing.
		t.penaPrefab = Enumerable.Range(0, 4).Select(i =>
		{
			var pena = new GameObject("Pena" + i, typeof(PenaTus));
			new GameObject("Mehur").transform.SetParent(pena.transform);
			Host.Prefab("Test/Pena" + i, pena);
			return pena;
		}).ToArray();
		t.vodaTus = Child("Voda", t.TusCeoTransform);
		// This trigger collider is what Tusiraj hands to each foam piece near the water's x.
		t.vodaTus.AddComponent<BoxCollider>().isTrigger = true;
		t.TusBlandShape = new GameObject("TusOblik").AddComponent<SkinnedMeshRenderer>();
		t.Hand1 = new GameObject("Ruka1");
		t.Hand2 = new GameObject("Ruka2");
		t.muve = new GameObject("Muve");
		t.strokaMat = NewMaterial();
		t.novcic = Novcic();
		t.zvezdiceEfekat = Zvezdice();
		t.targetNovcic = new GameObject("Cilj");
		// One mouth transform serves both the small and the large size.
		t.pozicijaUstaMali = t.pozicijaUstaVeliki = new GameObject("UstaTus").transform;
		return t;
	}

	/// Drags the sponge back and forth over the pet for that many frames.
	void Sapunjaj(TusiranjeSoba t, int frejmova)
	{
		Host.MouseDown(main.WorldToScreenPoint(t.SapunCeoTransform.position));
		Host.Frame();
		for (int i = 0; i < frejmova; i++)
		{
			// The sponge alternates between world (0, -8) and (1, -9), so every frame carries a
			// real move; frejmova sets how much foam the tests get.
			Host.MouseMove(main.WorldToScreenPoint(new Vector3(i % 2, -8f - i % 2, 0f)));
			Host.Frame();
		}
		// Release happens wherever the drag ended.
		Host.MouseUp(Input.mousePosition);
		Host.Frame();
	}

	/// Showers the pet: held where it starts, or swept across the pet, the water touching each foam piece it passes over.
	void Tusiraj(TusiranjeSoba t, bool preko)
	{
		Host.MouseDown(main.WorldToScreenPoint(t.TusCeoTransform.position));
		Host.Frame();
		// With preko the shower sweeps x from -6 to 6 in steps of 0.5, which is 25 positions, at z
		// 114.9. Without preko it stays put and no foam is touched.
		for (float x = -6f; preko && x <= 6f; x += 0.5f)
		{
			Host.MouseMove(main.WorldToScreenPoint(new Vector3(x, -10f, 114.9f)));
			Host.Frame();
			// The foam list is copied first, since touched pieces leave drzacPeneVeliki (the soap
			// test expects 0 left). Every piece within 1 unit of the water in x gets
			// OnTriggerEnter in place of a physics contact.
			foreach (Transform pena in t.drzacPeneVeliki.Cast<Transform>().ToArray())
				if (Mathf.Abs(pena.position.x - t.vodaTus.transform.position.x) < 1f)
					pena.SendMessage("OnTriggerEnter", t.vodaTus.GetComponent<Collider>());
		}
		// Both modes hold the shower half a second before release.
		Host.Run(0.5f);
		Host.MouseUp(Input.mousePosition);
		Host.Frame();
	}

	[Fact]
	public void SoapAndShowerWashTheDirtyPet()
	{
		// Cleanliness starts at 2 and points are unseeded. The soap is expected to pay 5 coins and
		// the shower 5 more (10). Cleanliness and points are expected at 25 each, the flies hidden
		// and the tint alpha at 0.
		PlayerPrefs.SetInt("trenutnaVrednostCistoce", 2);
		NewAchievements();
		var t = Tusiranje();
		t.gameObject.SetActive(true);
		Host.Frame();
		Assert.True(t.muve.activeSelf);
		Assert.Equal(0.96f, t.strokaMat.GetColor("_TintColor").a, 3);

		Sapunjaj(t, 250);
		Assert.True(t.drzacPeneVeliki.childCount > 20);
		Host.Run(1f);
		Assert.Equal(5, PlayerPrefs.GetInt("brojKoina"));

		Tusiraj(t, preko: true);
		Assert.Equal(0, t.drzacPeneVeliki.childCount);
		Host.Run(1f);
		Assert.Equal(10, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(25, PlayerPrefs.GetInt("trenutnaVrednostCistoce"));
		Assert.Equal(25, PlayerPrefs.GetInt("TrenutniPoeni"));
		Assert.False(t.muve.activeSelf);
		Assert.Equal(0f, t.strokaMat.GetColor("_TintColor").a);
		Assert.Contains("GooglePlay.PodesiProgress(1, 39)", Host.Calls);

		Tap(hud, Button("CloseDuggme", null, new Vector3(100f, 4f, 0f)));
		Assert.Equal(16, BeetweenScenesManager.sceneToLoad);
		Assert.True(t.LoaderZaSobuKupatilo.activeSelf);
		Assert.True(PlayerPrefs.HasKey("UsaoUSobuZaTusiranje"));
	}

	[Fact]
	public void ShowerWithoutSoapOrWithFoamLeftDoesNotWash()
	{
		// Two failing attempts in a row: first showering with no foam at all, then showering in
		// place after 50 frames of soap, so foam is left. Neither may change cleanliness or hide
		// the flies.
		PlayerPrefs.SetInt("trenutnaVrednostCistoce", 2);
		var t = Tusiranje();
		t.gameObject.SetActive(true);
		Host.Frame();

		Tusiraj(t, preko: false);
		Assert.Equal(2, PlayerPrefs.GetInt("trenutnaVrednostCistoce"));

		Sapunjaj(t, 50);
		Tusiraj(t, preko: false);
		Assert.Equal(2, PlayerPrefs.GetInt("trenutnaVrednostCistoce"));
		Assert.True(t.muve.activeSelf);
	}

	// ---- Bedroom

	SpavacaSoba Spavaca(KontrolaEnergija energije)
	{
		var go = Inactive("3SobaSpavaca2d");
		var s = go.AddComponent<SpavacaSoba>();
		s.animacije = NewPet<KontrolaAnimacija>(zvuci);
		s.animacije.spavacaSoba = true;
		s.kontrolaProtokaKrozEkrane = NewFlow(zvuci, s.animacije, TipSobe.Spavaca);
		s.HudCamera = hud;
		s.MainCamera = main;
		s.energije = energije;
		s.zvuci = zvuci;
		s.zvezdiceSpavanje = Inactive("ZvezdiceSpavanje");
		s.potionDugmeText = new GameObject("PotionText").AddComponent<TextMesh>();
		s.lampeAnim = new GameObject[0];
		s.decorScript = new GameObject("Decor").AddComponent<DressBedRoom>();
		s.dressUpScript = new GameObject("DressUp").AddComponent<DressCharacter>();
		s.potionSpavanjeEfekat = Inactive("PotionEfekat");
		s.potionSpavanjeEfekat.AddComponent<SpavanjeEfekat>();
		return s;
	}

	[Fact]
	public void LampPutsThePetToSleepAndWakesIt()
	{
		NewKomunikacija();
		// The same lamp toggles sleep. The first tap must write "da", set gray ambient light, show
		// the stars and record the ad call. A second tap 2 s later must write "ne", restore white
		// light and clear spavaCavatar.
		var s = Spavaca(Energija(spavaca: 50));
		var lampa = Button("LampaCol", null, new Vector3(3f, 3f, 0f));
		s.gameObject.SetActive(true);
		Host.Frame();

		Tap(main, lampa);
		Assert.Equal("da", PlayerPrefs.GetString("OstavljenDaSpava"));
		Assert.Equal(Color.gray, RenderSettings.ambientLight);
		Assert.True(s.zvezdiceSpavanje.activeSelf);
		Assert.Contains("Android.Reklame(Spavanje)", Host.Calls);

		Host.Run(2f);
		Tap(main, lampa);
		Assert.Equal("ne", PlayerPrefs.GetString("OstavljenDaSpava"));
		Assert.Equal(Color.white, RenderSettings.ambientLight);
		Assert.False(SpavacaSoba.spavaAvatar);
	}

	[Fact]
	public void PetLeftAsleepWakesOnceRested()
	{
		// OstavljenDaSpava "da" is the value the lamp test sees after a sleep. With bedroom energy
		// 100 the pet is expected awake after one frame, with the animator on animation 43.
		PlayerPrefs.SetString("OstavljenDaSpava", "da");
		var s = Spavaca(Energija(spavaca: 100));
		s.gameObject.SetActive(true);
		Host.Frame();

		Assert.False(SpavacaSoba.spavaAvatar);
		Assert.Equal(43, s.animacije.avatarAnimatorKuce.GetInteger("BrojAnimacije"));
	}

	[Fact]
	public void EnergyPotionRestsThePet()
	{
		// Potion counts are an int array under one key, and index 2 holds 2 here. One tap must
		// leave 1, raise bedroom energy from 20 to 100 and show the effect for under a second.
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", new[] { 0, 0, 2, 0 });
		var energije = Energija(spavaca: 20);
		var s = Spavaca(energije);
		var napitak = Button("PotionsDugme", null, new Vector3(100f, -4f, 0f));
		// LevelDugme and SpavacaSobaDugme sit beside the potion button at HUD x 104 and 96.
		Button("LevelDugme", null, new Vector3(104f, 4f, 0f));
		Button("SpavacaSobaDugme", null, new Vector3(96f, 4f, 0f));
		s.gameObject.SetActive(true);
		Host.Frame();
		Assert.Equal("2", s.potionDugmeText.text);

		Tap(hud, napitak);
		Assert.Equal("1", s.potionDugmeText.text);
		Assert.Equal(new[] { 0, 0, 1, 0 }, PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4));
		Assert.Equal(100, energije.VratiEnergijuSpavaca());
		Assert.True(s.potionSpavanjeEfekat.activeSelf);

		Host.Run(1f);
		Assert.False(s.potionSpavanjeEfekat.activeSelf);
	}

	[Fact]
	public void NoEnergyPotionOpensTheFridge()
	{
		// No potion array is seeded, so the count reads "0" and the tap is expected to open dialog
		// 25 instead.
		var s = Spavaca(Energija(spavaca: 20));
		var napitak = Button("PotionsDugme", null, new Vector3(100f, -4f, 0f));
		s.gameObject.SetActive(true);
		Host.Frame();

		Tap(hud, napitak);

		Assert.True(s.kontrolaProtokaKrozEkrane.dijalozi.dijaloziSvi[25].activeSelf);
		Assert.Equal("0", s.potionDugmeText.text);
	}

	[Fact]
	public void BedroomLogsTheNailSalonVisitWithoutAPotionFirst()
	{
		// Energy is full and no potion is seeded here; the salon tap is still expected to log the
		// event and set scene 21.
		NewKomunikacija();
		var s = Spavaca(Energija());
		var salon = Button("Animacija3Dugme", null, new Vector3(100f, -4f, 0f));
		s.gameObject.SetActive(true);
		Host.Frame();

		Tap(hud, salon);

		Assert.Contains("Android.LogujFlurryDogadjaj(ulazak_u-nail_salon_iz_spavace)", Host.Calls);
		Assert.Equal(21, BeetweenScenesManager.sceneToLoad);
	}
}

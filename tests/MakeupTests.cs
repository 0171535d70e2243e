// The makeup room: brushes paint Komunikacija's makeup texture through TexturePainter, the menu switches
// groups, leaves with the makeup kept and takes photos; the room's set-up and the pet-look scripts that come with it.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MakeupTests : GameTest
{
	/// <summary>
	/// These fields are set by Soba and used by the drag helper, the taps and the texture checks.
	/// </summary>
	Camera kamera;
	Komunikacija komunikacija;
	TexturePainter painter;
	GameObject lice;

	/// The room as scene 30 holds it: the main camera, the "Komunikacija" kept from the start, the bunny's face
	/// (its texture spans the box: x and y from −2 to 2) and the painter.
	void Soba()
	{
		kamera = NewMainCamera();
		// The makeup textures are 16 texels a side, and the texel coordinates asserted below
		// depend on that size.
		komunikacija = NewKomunikacija(16);
		lice = Button("Lice", null, Vector3.zero);
		// The face is scaled to 4, so its collider spans -2 to 2 on both axes. World (1, 1) then
		// lands on uv (0.75, 0.75).
		lice.transform.localScale = new Vector3(4f, 4f, 1f);
		painter = new GameObject("TexturePainter").AddComponent<TexturePainter>();
		painter.lice = lice.GetComponent<BoxCollider>();
		// A radius of 1 keeps the paint local: texel (2, 2) stays white after painting at texel
		// (12, 12).
		painter.poluprecnik = 1;
		painter.Loader = Inactive("Loader");
		painter.objekatZaSlushanje = Inactive("Slusanje");
		// These flags are static and outlive a test, so they are cleared before every room.
		TexturePainter.farbanjeAktivno = TexturePainter.puderAktivan = TexturePainter.tribalAktivno = false;
	}

	GameObject Cetka(string name, Color boja)
	{
		// Every brush starts at (-5, -3). That is where the tests expect it to be after release.
		GameObject cetka = Button(name, null, new Vector3(-5f, -3f, 0f));
		// The material colour is the brush's colour. After a drag, the painted texel is expected
		// to hold this colour.
		cetka.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Standard")) { color = boja };
		return cetka;
	}

	/// Press on the brush, drag it over the face at a world point, release there.
	void Prevuci(GameObject cetka, Vector3 naLicu)
	{
		// Down, drag and up each get their own frame, so the brush script sees them in separate
		// updates.
		Host.MouseDown(kamera.WorldToScreenPoint(cetka.transform.position));
		Host.Frame();
		Host.MouseMove(kamera.WorldToScreenPoint(naLicu));
		Host.Frame();
		Host.MouseUp(kamera.WorldToScreenPoint(naLicu));
		Host.Frame();
	}

	[Theory]
	[InlineData(typeof(PomeranjeRuz), "CetkaRuz2")]
	[InlineData(typeof(PomeranjeCetke), "CetkaSenka7")]
	[InlineData(typeof(PomeranjeRumenilo), "CetkaRumenilo1")]
	[InlineData(typeof(PomeranjePuder), "CetkaPuder")]
	public void BrushPaintsTheFaceTexelUnderThePointerAndGoesBack(Type skripta, string ime)
	{
		Soba();
		GameObject cetka = Cetka(ime, Color.red);
		// With dynamic, one test can set painter and zechicaAnimator on any of the four brush
		// script types.
		dynamic pomeranje = new GameObject("Cetke").AddComponent(skripta);
		pomeranje.painter = painter;
		pomeranje.zechicaAnimator = new GameObject("Zecica").AddComponent<Animator>();
		// One frame lets the brush script start before the drag.
		Host.Frame();

		Prevuci(cetka, new Vector3(1f, 1f, 0f));

		// (1, 1) on the face is uv (0.75, 0.75): texel (12, 12) of 16.
		Assert.Equal(Color.red, komunikacija.tekturaZaSminku.GetPixel(12, 12));
		Assert.Equal(Color.white, komunikacija.tekturaZaSminku.GetPixel(2, 2));
		// After release, the brush is back at its start with its collider on again. Neither
		// painting flag is left set.
		Assert.Equal(new Vector3(-5f, -3f, 0f), cetka.transform.position);
		Assert.True(cetka.GetComponent<BoxCollider>().enabled);
		Assert.False(TexturePainter.farbanjeAktivno || TexturePainter.puderAktivan);
	}

	[Fact]
	public void RightArrowMovesEveryLipstickBrushOneSlot()
	{
		Soba();
		var holder = new GameObject("CetkeRuz").AddComponent<PodesiCetke>();
		holder.cetke = new CetkaSenka[10];
		// Ten lipstick brushes, each a CetkaSenka with ruzJe set, are children of one PodesiCetke
		// holder.
		for (int i = 0; i < 10; i++)
		{
			var go = Child("CetkaRuz" + i, holder.transform);
			holder.cetke[i] = go.AddComponent<CetkaSenka>();
			holder.cetke[i].ruzJe = true;
		}
		var ruz = new GameObject("Ruz").AddComponent<PomeranjeRuz>();
		ruz.painter = painter;
		ruz.podesiCetke = holder;
		// The right arrow for lipstick sits at (6, -3), away from every brush.
		GameObject strelica = Button("StrelicaRuzDesno", null, new Vector3(6f, -3f, 0f));
		Host.Frame();

		Tap(kamera, strelica);

		// After one tap, brush i holds state (i + 1) mod 10, so brush 9 wraps around to 0.
		for (int i = 0; i < 10; i++) Assert.Equal((i + 1) % 10, holder.cetke[i].stanjeCetke);
		Host.Run(0.5f);
		// After half a second, brush 0 has slid to a local x of about -0.0149.
		Assert.Equal(-0.0149f, holder.cetke[0].transform.localPosition.x, 0.001f);
	}

	/// The menu as the room holds it: the bunny holder, four groups with their markers, the buttons, and the
	/// share screen; the menu sits two levels under a screen it closes after a photo.
	KontrolaMenijaSminkanje Meni()
	{
		var ekran = new GameObject("MeniEkran");
		var sredina = Child("Meni", ekran.transform);
		var go = Inactive("KontrolaMenija", sredina.transform);
		var meni = go.AddComponent<KontrolaMenijaSminkanje>();
		meni.painter = painter;
		meni.zvuci = NewSounds();
		meni.pozicijaZecice = new GameObject("Zecica").transform;
		// There are four makeup groups, each with a marker; the menu shows one group and one
		// marker at a time.
		meni.vrsteSminke = Enumerable.Range(0, 4).Select(i => new GameObject("Vrsta" + i)).ToArray();
		meni.aktivnoObelezi = Enumerable.Range(0, 4).Select(i => new GameObject("Obelezi" + i)).ToArray();
		meni.slika = new GameObject("Slika");
		meni.SlikanaSlika1 = new Material(Shader.Find("Unlit/Texture"));
		meni.UgasiObjekat = new GameObject("Dugmici");
		meni.shareSlikeEkran = Inactive("ShareSlikeEkran");
		go.SetActive(true);
		// The tests find these buttons by name with GameObject.Find. They are stacked down the
		// left side, 1.5 apart.
		string[] dugmad = { "PuderDugme", "SenkaDugme", "RumeniloDugme", "RuzDugme", "xDugme", "ScreenshotDugme" };
		for (int i = 0; i < dugmad.Length; i++) Button(dugmad[i], null, new Vector3(-7f, 4f - i * 1.5f, 0f));
		return meni;
	}

	[Fact]
	public void MenuStartsOnPowderAndSwitchesToEyeshadow()
	{
		Soba();
		KontrolaMenijaSminkanje meni = Meni();
		Host.Frame();
		// Powder is group 3, so at start only the last group and the last marker are on.
		Assert.Equal(new[] { false, false, false, true }, meni.vrsteSminke.Select(g => g.activeSelf));
		Assert.Equal(new[] { false, false, false, true }, meni.aktivnoObelezi.Select(g => g.activeSelf));

		// SenkaDugme switches to group 0 and turns the other groups and markers off.
		Tap(kamera, GameObject.Find("SenkaDugme"));

		Assert.Equal(new[] { true, false, false, false }, meni.vrsteSminke.Select(g => g.activeSelf));
		Assert.Equal(new[] { true, false, false, false }, meni.aktivnoObelezi.Select(g => g.activeSelf));
	}

	[Fact]
	public void LeavingKeepsThePaintedMakeupForTheNextStart()
	{
		Soba();
		Meni();
		GameObject cetka = Cetka("CetkaRuz2", Color.red);
		var ruz = new GameObject("Ruz").AddComponent<PomeranjeRuz>();
		ruz.painter = painter;
		ruz.zechicaAnimator = new GameObject("ZecicaAnimator").AddComponent<Animator>();
		// A glitter texel is set by hand to show that the glitter texture is saved too, not only
		// the painted texture.
		komunikacija.tekturaZaSminkuGlitter.SetPixel(3, 3, Color.blue);
		// This is the scene the room was entered from. Leaving passes it on through
		// BeetweenScenesManager.sceneToLoad.
		TexturePainter.usaoUSminkanjeIzKojeScene = 12;
		Host.Frame();
		Prevuci(cetka, new Vector3(1f, 1f, 0f));

		Tap(kamera, GameObject.Find("xDugme"));

		Assert.Equal(12, BeetweenScenesManager.sceneToLoad);
		Assert.True(painter.Loader.activeSelf);
		// The loader is switched off here, and Escape must switch it on again: the back key leaves
		// the same way the x button does.
		painter.Loader.SetActive(false);
		PressKey(KeyCode.Escape);
		Assert.True(painter.Loader.activeSelf);

		// The next start: Komunikacija's Awake loads what the room saved.
		Host.Reset(dataPath);
		Komunikacija sledeca = NewKomunikacija(16);
		Assert.Equal(Color.red, sledeca.tekturaZaSminku.GetPixel(12, 12));
		Assert.Equal(Color.blue, sledeca.tekturaZaSminkuGlitter.GetPixel(3, 3));
	}

	[Fact]
	public void PhotoIsSavedNumberedAndShownOnTheShareScreen()
	{
		Soba();
		KontrolaMenijaSminkanje meni = Meni();
		Host.Frame();

		Tap(kamera, GameObject.Find("ScreenshotDugme"));
		Host.Run(1f);

		// The photo path is taken from the log. The first photo is numbered 01, and the counter
		// brojka becomes 1.
		string photo = Host.Log.Single(l => l.EndsWith("/Photo01.png"));
		Assert.True(File.Exists(photo));
		Assert.Equal(1, PlayerPrefs.GetInt("brojka"));
		// The preview takes the screen's shape: with a 1280×720 screen it is 6 × 1280 / 720 ≈
		// 10.67 wide and 6 high.
		Assert.Equal(new Vector3(6f * 1280f / 720f, 6f, 0.1f), meni.slika.transform.localScale);
		Assert.True(meni.shareSlikeEkran.activeSelf);
		// The screen two levels above the menu is closed. The gallery refresh is called with the
		// saved photo's path.
		Assert.False(meni.transform.parent.parent.gameObject.activeSelf);
		Assert.Contains(Host.Calls, c => c.StartsWith("Application.CaptureScreenshot(") && c.Contains("/Photo01.png"));
		Assert.Contains(Host.Calls, c => c.Contains("OsveziGaleriju") && c.Contains(photo));
	}

	[Fact]
	public void PhotoSkipsNumbersAlreadyOnDisk()
	{
		Soba();
		KontrolaMenijaSminkanje meni = Meni();
		Host.Frame();
		Tap(kamera, GameObject.Find("ScreenshotDugme"));
		Host.Run(1f);
		// With brojka deleted, numbering would begin again at 1. Because Photo01.png is already on
		// disk, the next photo becomes 02 and brojka becomes 2.
		PlayerPrefs.DeleteKey("brojka");
		// The first photo closed MeniEkran, so it is opened again before the second tap.
		meni.transform.parent.parent.gameObject.SetActive(true);

		Tap(kamera, GameObject.Find("ScreenshotDugme"));
		Host.Run(1f);

		Assert.Contains(Host.Log, l => l.EndsWith("/Photo02.png"));
		Assert.Equal(2, PlayerPrefs.GetInt("brojka"));
	}

	[Fact]
	public void IdleStateAsksThePainterToListenEveryHalfSecond()
	{
		Soba();
		var zecica = new GameObject("Zecica").AddComponent<Animator>();
		zecica.Play("Idle");
		var stanje = new SkriptaZaStanjaSlushanjamakeUp();
		stanje.OnStateEnter(zecica, zecica.GetCurrentAnimatorStateInfo(0), 0);
		Host.Frame();
		// An update made right after entering the state does not yet switch the painter's
		// listening object on.
		stanje.OnStateUpdate(zecica, zecica.GetCurrentAnimatorStateInfo(0), 0);
		Assert.False(painter.objekatZaSlushanje.activeSelf);

		// Once half a second has passed, the next update turns objekatZaSlushanje on.
		Host.Run(0.5f);
		stanje.OnStateUpdate(zecica, zecica.GetCurrentAnimatorStateInfo(0), 0);

		Assert.True(painter.objekatZaSlushanje.activeSelf);
	}

	[Fact]
	public void RoomSetUpShowsMakeupTakesTheBathroomDecorAndMasksTheTextures()
	{
		var pocetak = Inactive("Pocetak");
		var sminkanjeSve = Inactive("SminkanjeSve");
		// The start script is given the makeup root to show, and the test checks that it ends up
		// active.
		pocetak.AddComponent<PocetakSminkanjePranje>().sminkanjeSve = sminkanjeSve;
		var boje = pocetak.AddComponent<PodesiBojeUSminkanje>();
		boje.gornjiMaterijal = NewMaterial();
		boje.donjiMaterijal = NewMaterial();
		// These are static bathroom colours and texture numbers. The two materials are expected to
		// take the colours and to get textures named by the numbers.
		DressBathRoom.bojaZaKupatilo = Color.green;
		DressBathRoom.bojaZaKupatiloDole = Color.blue;
		DressBathRoom.brojkaTekstureKupatilo = 3;
		DressBathRoom.brojkaTekstureKupatiloDole = 5;
		var maske = pocetak.AddComponent<SrediTekstureSminkanje>();
		maske.tekstura = White();
		maske.teksturaUsta = White();
		// One opaque red texel and one half-transparent white texel both end with alpha 0. Texels
		// left white keep their colour.
		maske.tekstura.SetPixel(1, 1, Color.red);
		maske.teksturaUsta.SetPixel(2, 2, new Color(1f, 1f, 1f, 0.5f));
		pocetak.SetActive(true);

		Host.Frame();

		Assert.True(sminkanjeSve.activeSelf);
		Assert.Equal(Color.green, boje.gornjiMaterijal.color);
		Assert.Equal(Color.blue, boje.donjiMaterijal.color);
		Assert.Equal("3", boje.gornjiMaterijal.mainTexture.name);
		Assert.Equal("5", boje.donjiMaterijal.mainTexture.name);
		Assert.Equal(0f, maske.tekstura.GetPixel(1, 1).a);
		Assert.Equal(0f, maske.teksturaUsta.GetPixel(2, 2).a);
		Assert.Equal(Color.white, maske.tekstura.GetPixel(0, 0));
		Assert.Equal(Color.white, maske.teksturaUsta.GetPixel(0, 0));
	}

	[Fact]
	public void GrownPetWearsTheSavedHatOrTheSavedCostumeAlone()
	{
		var pet = Inactive("Pet");
		var izgled = pet.AddComponent<PodesiAvataraKadRaste>();
		// A helper that makes n named objects. When mesh is true, each gets a SkinnedMeshRenderer
		// with its own material.
		GameObject[] Niz(string ime, int n, bool mesh = false) => Enumerable.Range(0, n).Select(i =>
		{
			var go = new GameObject(ime + i);
			if (mesh) go.AddComponent<SkinnedMeshRenderer>().sharedMaterial = NewMaterial();
			return go;
		}).ToArray();
		izgled.kapeObjekti = Niz("Kapa", 4);
		izgled.naocareObjekti = Niz("Naocare", 3);
		izgled.bradeBrkoviObjekti = Niz("Brada", 3);
		izgled.odelaObjekti = Niz("Odelo", 13, true);
		izgled.Outfiti = Niz("Outfit", 4, true);
		izgled.zevsBrada = new GameObject("ZevsBrada"); izgled.kaubojKapa = new GameObject("KaubojKapa");
		izgled.mornarKapa = new GameObject("MornarKapa"); izgled.piratNaocare = new GameObject("PiratNaocare");
		izgled.ronilacNaocare = new GameObject("RonilacNaocare");
		izgled.skinMaterijal = NewMaterial();
		izgled.okoMaterijal = NewMaterial();
		// Only hat 2 is saved, so the first activation shows hat 2 and no costume.
		PlayerPrefs.SetInt("kojeKape", 2);

		pet.SetActive(true);
		Assert.Equal(new[] { false, false, true, false }, izgled.kapeObjekti.Select(g => g.activeSelf));
		Assert.All(izgled.odelaObjekti, g => Assert.False(g.activeSelf));

		pet.SetActive(false);
		// Saved costume 5 shows costume object 4 alone, with a texture named "5". Hats, glasses,
		// beards and outfits are hidden even though hat 2 is still saved.
		PlayerPrefs.SetInt("kojeOdelo", 5);
		pet.SetActive(true);

		Assert.Equal(Enumerable.Range(0, 13).Select(i => i == 4), izgled.odelaObjekti.Select(g => g.activeSelf));
		Assert.Equal("5", izgled.odelaObjekti[4].GetComponent<SkinnedMeshRenderer>().material.mainTexture.name);
		Assert.All(izgled.kapeObjekti.Concat(izgled.naocareObjekti).Concat(izgled.bradeBrkoviObjekti).Concat(izgled.Outfiti),
			g => Assert.False(g.activeSelf));
	}

	/// <summary>
	/// In the first row, character 0 has hat 3, so Kapa3 shows. In the second row, character 0 has
	/// no hat, costume 1 is selected and characterActive5 is 2, and Kapa17 is expected.
	/// </summary>
	[Theory]
	[InlineData(3, 0, 0, 3)]
	[InlineData(0, 1, 2, 17)]
	public void HatIsTheSelectedOneOrTheCostumes(int characterActive0, int costumeSelected, int characterActive5, int kapa)
	{
		PlayerPrefs.SetInt("characterActive0", characterActive0);
		PlayerPrefs.SetInt("costumeSelected", costumeSelected);
		PlayerPrefs.SetInt("characterActive5", characterActive5);
		var kape = new GameObject("Kape").AddComponent<SrediKapeIKose>();
		// There are twenty hats, all off at first, and after one frame exactly one of them is on.
		kape.kape = Enumerable.Range(0, 20).Select(i => Inactive("Kapa" + i)).ToArray();

		Host.Frame();

		Assert.Equal(Enumerable.Range(0, 20).Select(i => i == kapa), kape.kape.Select(g => g.activeSelf));
	}

	[Fact]
	public void PreviewRigChangesHairAndShowsTheLevelOnTheCake()
	{
		var rig = new GameObject("Rig").AddComponent<SetCharacterScript>();
		rig.hairObjects = new[] { Inactive("Kosa0"), Inactive("Kosa1") };
		rig.cakeNumbers = Enumerable.Range(0, 3).Select(i => new GameObject("Cifra" + i)).ToArray();
		foreach (GameObject cifra in rig.cakeNumbers) cifra.AddComponent<SkinnedMeshRenderer>();
		// curHair is static. Setting it to -1 puts the rig before the first hair, so one change
		// selects hair 0.
		SetCharacterScript.curHair = -1;
		var hud = new GameObject("TempHUD").AddComponent<TempHUD>();

		hud.PromeniKosu();
		// Level 25 is shown on the cake with blend shapes. The units digit 5 sets shape 4 on cake
		// number 0, and the tens digit 2 sets shape 1 on cake number 1: the shape index is the
		// digit minus one.
		hud.SetLevel(25);

		Assert.True(rig.hairObjects[0].activeSelf);
		Assert.False(rig.hairObjects[1].activeSelf);
		Assert.Equal("Kosa0", rig.VratiImeAktivneKose());
		SkinnedMeshRenderer jedinice = rig.cakeNumbers[0].GetComponent<SkinnedMeshRenderer>();
		SkinnedMeshRenderer desetice = rig.cakeNumbers[1].GetComponent<SkinnedMeshRenderer>();
		Assert.Equal(Enumerable.Range(0, 9).Select(i => i == 4 ? 100f : 0f), Enumerable.Range(0, 9).Select(jedinice.GetBlendShapeWeight));
		Assert.Equal(Enumerable.Range(0, 9).Select(i => i == 1 ? 100f : 0f), Enumerable.Range(0, 9).Select(desetice.GetBlendShapeWeight));
	}

	[Fact]
	public void RemoverWhitensBothMakeupTextures()
	{
		Soba();
		GameObject ruzCetka = Cetka("CetkaRuz2", Color.red);
		var ruz = new GameObject("Ruz").AddComponent<PomeranjeRuz>();
		ruz.painter = painter;
		ruz.zechicaAnimator = new GameObject("ZecicaRuz").AddComponent<Animator>();
		GameObject skidanjeCetka = Cetka("CetkaSkidanje", Color.black);
		// The remover brush is placed apart from the lipstick brush so that each press hits only
		// one of them.
		skidanjeCetka.transform.position = new Vector3(-3f, -3f, 0f);
		var skidanje = new GameObject("Skidanje").AddComponent<PomeranjeSkidanje>();
		skidanje.painter = painter;
		skidanje.zechicaAnimator = new GameObject("ZecicaSkidanje").AddComponent<Animator>();
		// A glitter texel is set under the same point to show that the remover clears the glitter
		// texture as well.
		komunikacija.tekturaZaSminkuGlitter.SetPixel(12, 12, Color.blue);
		Host.Frame();
		Prevuci(ruzCetka, new Vector3(1f, 1f, 0f));
		Assert.Equal(Color.red, komunikacija.tekturaZaSminku.GetPixel(12, 12));

		Prevuci(skidanjeCetka, new Vector3(1f, 1f, 0f));

		// After the remover passes, both the makeup texel and the glitter texel at (12, 12) are
		// white again.
		Assert.Equal(Color.white, komunikacija.tekturaZaSminku.GetPixel(12, 12));
		Assert.Equal(Color.white, komunikacija.tekturaZaSminkuGlitter.GetPixel(12, 12));
	}
}

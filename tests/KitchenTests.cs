// The kitchen: feeding the pet from the plate table, potions at the mouth, the table's arrows, the kitchen's
// entry and buttons, and the pet's head and body, in a kitchen built as its scene holds it.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit creates a fresh instance for each fact, so the constructor runs before every test and the
/// Kitchen() helper builds a new scene each time.
/// </summary>
public class KitchenTests : GameTest
{
	/// <summary>
	/// Every field is filled by Kitchen(); a test must call it first or these stay null.
	/// </summary>
	Camera hud;
	Camera glavna;
	KontrolaZvuka zvuk;
	KontrolaDijaloga dijalozi;
	KontrolaEnergija energije;
	KontrolaProtokaKrozEkrane protok;
	KontrolaAnimacija animacije;
	KontrolaHraneNova sto;
	KuhinjaSoba kuhinja;
	GameObject[] bubbles;

	public KitchenTests()
	{
		// These static flags outlive a single test, so each is reset here: no dialog open, no
		// pending outfit, decor or manicure reaction, no level-up celebration, the two
		// Komunikacija flags at known values.
		KontrolaDijaloga.aktivanDijalog = false;
		KontrolaAnimacija.PromenioOutfit = KontrolaAnimacija.RadujeSeZbogPromeneDekora = KontrolaAnimacija.BioUManikir = false;
		LevelUpEkran.posleLevelUp = false;
		Komunikacija.Chartboost = false;
		Komunikacija.ImaNet = true;
	}

	/// The kitchen: the HUD plates and their counters, eight items per food array and four potions on the HUD, the pet
	/// (colliders seen by the main camera, the mouth in HUD coordinates), the energy controller, the flow and the dialogs.
	void Kitchen()
	{
		// The pet's colliders below sit around x = 50, the value handed to the main camera, well
		// away from the HUD plates and buttons near x = 0.
		hud = NewHudCamera();
		glavna = NewMainCamera(50f);
		zvuk = NewSounds();
		energije = new GameObject("EnergyController").AddComponent<KontrolaEnergija>();
		animacije = NewPet<KontrolaAnimacija>(zvuk, plainIdle: true);
		animacije.kuhinjaSoba = true;
		protok = NewFlow(zvuk, animacije, TipSobe.Kuhinja, started: false);
		dijalozi = protok.dijalozi;
		bubbles = protok.kontrolaBubbles.bubbles;
		// Head and body colliders: head 2.5 above the belly, ears 1.5 to either side and 3 up; the
		// head-and-body tests tap these through the main camera.
		Button("GlavaKol", null, new Vector3(50f, 2.5f, 0f));
		Button("StomakKol", null, new Vector3(50f, 0f, 0f));
		Button("UvoLevoKol", null, new Vector3(48.5f, 3f, 0f));
		Button("UvoDesnoKol", null, new Vector3(51.5f, 3f, 0f));

		// Table and room are built inactive so every field is set before their Awake/OnEnable run;
		// both are switched on together at the end.
		var stol = Inactive("TanjiriHrane");
		sto = stol.AddComponent<KontrolaHraneNova>();
		sto.holderZaOstaluHranu = new GameObject("OstalaHrana").transform;
		sto.strelice = Inactive("Strelice");
		sto.TanjiriHolderiHrane = new Transform[4];
		sto.brojHraneNaTanjiru = new TextMesh[4];
		// Four plates 2 apart on the row y = -3, at x = -6, -4, -2 and 0; the potion buttons
		// continue that row at x = 2 to 8.
		for (int i = 0; i < 4; i++)
		{
			sto.TanjiriHolderiHrane[i] = new GameObject("Tanjir" + i).transform;
			sto.TanjiriHolderiHrane[i].SetParent(stol.transform, false);
			sto.TanjiriHolderiHrane[i].position = new Vector3(-6f + 2f * i, -3f, 0f);
			Transform deo = new GameObject("Kolicina" + i).transform; // the counter panel: the text's grandparent
			deo.SetParent(stol.transform, false);
			// Each pass parents the new child under deo and then steps deo down to it, giving
			// Kolicina → Pozadina → Tekst, so the TextMesh ends on Tekst.
			foreach (string ime in new[] { "Pozadina", "Tekst" })
			{
				var dete = new GameObject(ime).transform;
				dete.SetParent(deo, false);
				deo = dete;
			}
			sto.brojHraneNaTanjiru[i] = deo.gameObject.AddComponent<TextMesh>();
		}
		sto.tanjiriSvi = sto.TanjiriHolderiHrane.Select(t => t.gameObject).ToArray();
		// Six categories of eight items, 48 in all, which is why the arrow loops below use 48 taps
		// for one full round.
		sto.hranaDrinks = Foods("HranaDrinks");
		sto.hranaFastFood = Foods("HranaFast");
		sto.hranaFruits = Foods("HranaFruits");
		sto.hranaMeals = Foods("HranaMeals");
		sto.hranaSweets = Foods("HranaSweet");
		sto.hranaVeggies = Foods("HranaVeggies");
		// Potions are four visible buttons on the plate row, unlike the food items, which start
		// hidden.
		sto.hranaPotions = Enumerable.Range(0, 4).Select(i => Button("HranaPotions" + i, null, new Vector3(2f + 2f * i, -3f, 0f)).transform).ToArray();

		var soba = Inactive("KuhinjaSoba");
		kuhinja = soba.AddComponent<KuhinjaSoba>();
		kuhinja.animacije = animacije;
		kuhinja.avatarAnim = animacije.avatarAnimatorKuce;
		kuhinja.HudCamera = hud;
		kuhinja.MainCamera = glavna;
		kuhinja.energije = energije;
		kuhinja.zvuci = zvuk;
		kuhinja.kontrolaHrane = sto;
		kuhinja.kontrolaProtokaKrozEkrane = protok;
		kuhinja.efekatHrana = Inactive("EfekatHrana");
		// One Animator per plate; the arrow test reads the idiLevo bool on each.
		kuhinja.tanjiriAnim = sto.TanjiriHolderiHrane.Select(t => t.gameObject.AddComponent<Animator>()).ToArray();
		kuhinja.Velicina3DModela = new GameObject("Model").transform;
		// Three model scales, smallest first: the potion test expects index 1 for size 5 and index
		// 0 after shrinking to size 1.
		kuhinja.scaleModelaKuhinja = new[] { new Vector3(0.6f, 0.6f, 0.6f), new Vector3(0.8f, 0.8f, 0.8f), Vector3.one };
		// The mouth hangs under a head object at y = 1, so Usta follows any change the room makes
		// to its local position.
		var glava = new GameObject("GlavaHud");
		glava.transform.position = new Vector3(0f, 1f, 0f);
		kuhinja.pozicijaUsta = new GameObject("PozicijaUsta").transform;
		kuhinja.pozicijaUsta.SetParent(glava.transform, false);
		// The fridge button needs an Animator because the first-visit test reads its treperiDugme
		// bool.
		kuhinja.friziderDugme = Button("PotionsDugme", null, new Vector3(-6f, 4f, 0f));
		kuhinja.friziderDugme.AddComponent<Animator>();
		kuhinja.decorScript = soba.AddComponent<DressKitchen>();
		kuhinja.dressUpScript = soba.AddComponent<DressCharacter>();
		kuhinja.velicinaPande = soba.AddComponent<PozicijePandePoSobama>();
		// These buttons are found by name with GameObject.Find in the tests, so the names must
		// stay as written.
		Button("StrelicaLevoDugme", null, new Vector3(-4f, 4f, 0f));
		Button("StrelicaDesnoDugme", null, new Vector3(-2f, 4f, 0f));
		Button("Animacija3Dugme", null, new Vector3(2f, 4f, 0f));
		Button("KupatiloSobaDugme", null, new Vector3(6f, 4f, 0f));

		stol.SetActive(true);
		soba.SetActive(true);
		Host.Run(0.1f); // the entry animation settles
	}

	/// <summary>
	/// Must run after sto exists, since each item is parented to sto.holderZaOstaluHranu. Items are
	/// buttons parked at y = 100 and switched off, so only what the table moves onto a plate can be
	/// seen or hit.
	/// </summary>
	Transform[] Foods(string kategorija)
	{
		return Enumerable.Range(0, 8).Select(i =>
		{
			GameObject hrana = Button(kategorija + i, sto.holderZaOstaluHranu, new Vector3(0f, 100f, 0f));
			hrana.SetActive(false);
			return hrana.transform;
		}).ToArray();
	}

	/// <summary>
	/// The pet's current animation number, read from the BrojAnimacije integer on its Animator;
	/// tests compare it with expected values.
	/// </summary>
	int Animacija => animacije.avatarAnimatorKuce.GetInteger("BrojAnimacije");
	Vector3 Usta => kuhinja.pozicijaUsta.position;

	/// <summary>
	/// Each helper turns a HUD world point into screen pixels, posts one mouse event and runs one
	/// frame, so the room's update sees press, move and release as separate steps.
	/// </summary>
	void Press(Vector3 naHudu) { Host.MouseDown(hud.WorldToScreenPoint(naHudu)); Host.Frame(); }
	void MoveTo(Vector3 naHudu) { Host.MouseMove(hud.WorldToScreenPoint(naHudu)); Host.Frame(); }
	void Release(Vector3 naHudu) { Host.MouseUp(hud.WorldToScreenPoint(naHudu)); Host.Frame(); }

	/// Picks an item up, carries it to the mouth and lets it go there.
	void Feed(Transform hrana)
	{
		// Press, move and release each take a frame; the stop 0.3 right of the mouth gives one
		// frame of dragging before the drop.
		Press(hrana.position);
		MoveTo(Usta + new Vector3(0.3f, 0f, 0f));
		Release(Usta);
	}

	// ---- feeding ----

	[Fact]
	public void FoodCarriedToTheMouthFeedsThePetAndGoesBackOnItsPlate()
	{
		// Kitchen energy 50 leaves room to eat: after the drop it reads 60, bathroom energy 19 and
		// CistocaZuba 23.
		PlayerPrefs.SetInt("EnergijaKuhinjaSoba", 50);
		Kitchen();
		Transform tanjir = sto.TanjiriHolderiHrane[0];
		Transform hrana = tanjir.GetChild(0);
		Vector3 naTanjiru = hrana.position;

		Press(naTanjiru);
		MoveTo(Usta + new Vector3(0.3f, 0f, 0f));
		// While the item is carried near the mouth the pet shows 37; after the drop it shows 38.
		Assert.Equal(37, Animacija);
		Release(Usta);
		Assert.Equal(60, energije.VratiEnergijuKuhinja());
		Assert.Equal(19, energije.VratiEnergijuKupatilo());
		Assert.Equal(23, PlayerPrefs.GetInt("CistocaZuba"));
		Assert.True(zvuk.Zvuci[46].isPlaying);
		Assert.Equal(38, Animacija);
		Assert.True(kuhinja.efekatHrana.activeSelf);
		// The eating effect is placed at the item's plate position, not at the mouth.
		Assert.Equal(naTanjiru, kuhinja.efekatHrana.transform.position);
		Assert.False(hrana.gameObject.activeSelf);
		// Still hidden at 0.45 s and back by 0.55 s, so the item returns between the two, on the
		// same plate at the same spot.
		Host.Run(0.45f);
		Assert.False(hrana.gameObject.activeSelf);
		Host.Run(0.1f);
		Assert.True(hrana.gameObject.activeSelf);
		Assert.Same(tanjir, hrana.parent);
		Assert.Equal(naTanjiru, hrana.position);
	}

	[Fact]
	public void EatingTheHotDogCountsTowardItsAchievement()
	{
		PlayerPrefs.SetInt("EnergijaKuhinjaSoba", 50);
		Kitchen();
		NewAchievements();
		Transform hotDog = sto.hranaFastFood[3];
		// Left-arrow taps until fast-food item 3 is on an active plate, capped at 48, one full
		// round.
		for (int i = 0; i < 48 && !hotDog.gameObject.activeInHierarchy; i++) Tap(hud, GameObject.Find("StrelicaLevoDugme"));

		Feed(hotDog);
		Assert.Equal(60, energije.VratiEnergijuKuhinja());
		// Host.Calls records outgoing platform calls; the test looks for a
		// GooglePlay.PodesiProgress call whose text contains 14.
		Assert.Contains(Host.Calls, c => c.StartsWith("GooglePlay.PodesiProgress(") && c.Contains("14"));
	}

	[Fact]
	public void AFullPetRefusesFoodAndTheItemStaysOnItsPlate()
	{
		// With no saved energy, the refused drop leaves kitchen energy at 100 and bathroom energy
		// at 20.
		Kitchen();
		Transform hrana = sto.TanjiriHolderiHrane[1].GetChild(0);
		Vector3 naTanjiru = hrana.position;

		Press(naTanjiru);
		// The refusal already shows on the press (36), before any move.
		Assert.Equal(36, Animacija);
		MoveTo(Usta);
		Release(Usta);
		Assert.Equal(100, energije.VratiEnergijuKuhinja());
		Assert.Equal(20, energije.VratiEnergijuKupatilo());
		Assert.True(hrana.gameObject.activeSelf);
		Assert.Equal(naTanjiru, hrana.position);
	}

	[Fact]
	public void APetThatNeedsTheToiletRefusesFoodAndItsBubbleClosesAtTheMouth()
	{
		PlayerPrefs.SetInt("EnergijaKuhinjaSoba", 50);
		// Bathroom energy 5, against the 20 seen elsewhere: bubble 2 opens when the item reaches
		// the mouth and closes on release, and kitchen energy stays 50.
		PlayerPrefs.SetInt("EnergijaKupatiloSoba", 5);
		Kitchen();
		Transform hrana = sto.TanjiriHolderiHrane[2].GetChild(0);
		Vector3 naTanjiru = hrana.position;

		Press(naTanjiru);
		MoveTo(Usta);
		Assert.True(bubbles[2].activeSelf);
		Assert.Equal(36, Animacija);
		Release(Usta);
		Assert.False(bubbles[2].activeSelf);
		Assert.Equal(50, energije.VratiEnergijuKuhinja());
		Assert.True(hrana.gameObject.activeSelf);
		Assert.Equal(naTanjiru, hrana.position);
	}

	// ---- potions ----

	[Fact]
	public void TheSizePotionShrinksThePetAndItsStockIsSavedWhenTheTableCloses()
	{
		// Size 5 at level 7 with two of potion 3; on entry the room picks scale index 1 and puts
		// the mouth at local y -0.188.
		PlayerPrefs.SetInt("VelicinaPande", 5);
		PlayerPrefs.SetInt("TrenutniLevel", 7);
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", new[] { 0, 0, 0, 2 });
		Kitchen();
		Assert.Equal(kuhinja.scaleModelaKuhinja[1], kuhinja.Velicina3DModela.localScale);
		Assert.Equal(-0.188f, kuhinja.pozicijaUsta.localPosition.y);

		Feed(sto.hranaPotions[3]);
		Assert.True(zvuk.Zvuci[47].isPlaying);
		// After the potion, size reads 1, the shrink level is stored as 7, the scale drops to
		// index 0 and the mouth moves to local y -0.644.
		Assert.Equal(1, PlayerPrefs.GetInt("VelicinaPande"));
		Assert.Equal(7, PlayerPrefs.GetInt("prethodnoSmanjenaNaLevel"));
		Assert.Equal(kuhinja.scaleModelaKuhinja[0], kuhinja.Velicina3DModela.localScale);
		Assert.Equal(-0.644f, kuhinja.pozicijaUsta.localPosition.y);
		// The stock is read after the table is disabled, where it shows 2 - 1 = 1 for potion 3.
		sto.gameObject.SetActive(false);
		Assert.Equal(new[] { 0, 0, 0, 1 }, PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4));
	}

	// ---- the plate table ----

	[Fact]
	public void TheTableFillsThreePlatesAndTheLeftArrowLoadsTheHiddenOne()
	{
		// With an all-zero meal stock on entry, the test expects the table to store one of each of
		// the eight meals.
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaMeals", new int[8]);
		Kitchen();
		Assert.Equal(Enumerable.Repeat(1, 8), PlayerPrefsX.GetIntArray("kolicinaNamirnicaMeals", 0, 8));
		for (int i = 0; i < 3; i++)
		{
			Assert.Equal(1, sto.TanjiriHolderiHrane[i].childCount);
			Assert.True(sto.TanjiriHolderiHrane[i].GetChild(0).gameObject.activeSelf);
		}
		// Three plates hold one active item each; the fourth, hidden plate is empty until an arrow
		// is used.
		Assert.Equal(0, sto.TanjiriHolderiHrane[3].childCount);
		Assert.True(sto.strelice.activeSelf);
		string prvi = sto.TanjiriHolderiHrane[0].GetChild(0).name;

		Tap(hud, GameObject.Find("StrelicaLevoDugme"));
		Assert.All(kuhinja.tanjiriAnim, a => Assert.True(a.GetBool("idiLevo")));
		// TrimEnd strips trailing zeros, so if the first plate showed "HranaMeals0", plate 3 must
		// now hold "HranaMeals3".
		Assert.Equal(prvi.TrimEnd('0') + "3", sto.TanjiriHolderiHrane[3].GetChild(0).name);
		Assert.True(sto.TanjiriHolderiHrane[3].GetChild(0).gameObject.activeSelf);
	}

	[Fact]
	public void TheLastPotionEatenFromTheRightPlateLeavesTheTableAndTheMiddleItemStays()
	{
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", new[] { 1, 0, 0, 0 });
		Kitchen();
		// Three right-arrow taps bring potion 0, the ring's last item, onto plate 3.
		for (int i = 0; i < 3; i++) Tap(hud, GameObject.Find("StrelicaDesnoDugme"));
		Transform napitak = sto.hranaPotions[0];
		Assert.Same(sto.TanjiriHolderiHrane[3], napitak.parent); // the right plate holds the ring's last item
		Assert.True(napitak.gameObject.activeSelf);
		Assert.Equal("1", sto.brojHraneNaTanjiru[3].text); // a potion shows its stock
		Transform srednji = sto.TanjiriHolderiHrane[2].GetChild(0);

		Feed(napitak);
		for (int i = 0; i < 48; i++) // once round the table
		{
			Tap(hud, GameObject.Find("StrelicaLevoDugme"));
			// Checked after every tap: with its stock at 0, the potion never shows again during a
			// full round.
			Assert.False(napitak.gameObject.activeSelf);
		}
		// The item that was on the middle plate is still on one of the plates and still active.
		Assert.Contains(srednji.parent, sto.TanjiriHolderiHrane);
		Assert.True(srednji.gameObject.activeSelf);
	}

	// ---- entry and buttons ----

	[Fact]
	public void TheFirstVisitMakesTheFridgeBlinkUntilThePotionsOpen()
	{
		Kitchen();
		Animator frizider = kuhinja.friziderDugme.GetComponent<Animator>();
		// A first visit sets the prviputkuhinja key and makes the fridge blink; opening it stops
		// the blink and shows dialog 25.
		Assert.True(frizider.GetBool("treperiDugme"));
		Assert.True(PlayerPrefs.HasKey("prviputkuhinja"));

		Tap(hud, kuhinja.friziderDugme);
		Assert.False(frizider.GetBool("treperiDugme"));
		Assert.True(dijalozi.dijaloziSvi[25].activeSelf);
	}

	[Fact]
	public void ATiredPetGetsTheTooTiredDialogInsteadOfTheNailSalon()
	{
		// Sleep energy 5: the nail-salon button shows dialog 2 and the loader stays off.
		PlayerPrefs.SetInt("EnergijaSpavacaSoba", 5);
		Kitchen();

		Tap(hud, GameObject.Find("Animacija3Dugme"));
		Assert.True(dijalozi.dijaloziSvi[2].activeSelf);
		Assert.False(protok.mainLoader.activeSelf);
	}

	[Fact]
	public void ASmallPetGoesToTheSmallBathroomThroughTheLoader()
	{
		PlayerPrefs.SetInt("VelicinaPande", 2);
		Kitchen();

		// Size 2 sends the bathroom button to scene 26 through the loader.
		Tap(hud, GameObject.Find("KupatiloSobaDugme"));
		Assert.Equal(26, BeetweenScenesManager.sceneToLoad);
		Assert.True(protok.mainLoader.activeSelf);
	}

	[Fact]
	public void AfterALevelUpThePetCelebratesOnEntry()
	{
		LevelUpEkran.posleLevelUp = true;
		Kitchen();
		// The level-up flag gives animation 62 on entry and is cleared, so the celebration plays
		// once.
		Assert.Equal(62, Animacija);
		Assert.False(LevelUpEkran.posleLevelUp);
	}

	[Fact]
	public void BackInTheKitchenAsksBeforeQuitting()
	{
		Kitchen();
		// Escape opens dialog 27, and by then the kitchen energy key has been saved.
		PressKey(KeyCode.Escape);
		Assert.True(dijalozi.dijaloziSvi[27].activeSelf);
		Assert.True(PlayerPrefs.HasKey("EnergijaKuhinjaSoba"));
	}

	// ---- head and body ----

	[Fact]
	public void TapsOnTheHeadEarsAndBellyPlayTheirAnimations()
	{
		Kitchen();
		// These colliders are seen by the main camera, so the taps go through glavna rather than
		// the HUD camera.
		Tap(glavna, GameObject.Find("GlavaKol"));
		Assert.Equal(1, Animacija);
		Tap(glavna, GameObject.Find("UvoLevoKol"));
		Assert.Equal(7, Animacija);
		Tap(glavna, GameObject.Find("UvoDesnoKol"));
		Assert.Equal(6, Animacija);
		Tap(glavna, GameObject.Find("StomakKol"));
		Assert.Equal(33, Animacija);
	}

	[Fact]
	public void AHeldFingerIsFollowedByThePetsHead()
	{
		Kitchen();
		// (6, 0) is clear of the plate row (y = -3) and the button row (y = 4); holding it for 0.3
		// s gives 71.
		var prazno = new Vector3(6f, 0f, 0f);
		Press(prazno);
		Host.Run(0.3f);
		Assert.Equal(71, Animacija);
		Animator avatar = kuhinja.avatarAnim;
		// The head parameters are the finger's offset from the mouth, divided by -1.5 across and
		// 1.5 up; with the mouth at x 0, across is 6 / -1.5 = -4.
		Assert.Equal((prazno.x - Usta.x) / -1.5f, avatar.GetFloat("PozicijaGlaveVodoravno"), 3);
		Assert.Equal((prazno.y - Usta.y) / 1.5f, avatar.GetFloat("PozicijaGlaveUspravno"), 3);

		Release(prazno);
		// Releasing the finger returns the pet to animation 0.
		Assert.Equal(0, Animacija);
	}

	[Fact]
	public void AHungryPetFollowsTheFingerWithItsSadLook()
	{
		// Kitchen energy 5: the same held finger gives 11 instead of 71.
		PlayerPrefs.SetInt("EnergijaKuhinjaSoba", 5);
		Kitchen();
		Press(new Vector3(6f, 0f, 0f));
		Host.Run(0.3f);
		Assert.Equal(11, Animacija);
	}
}

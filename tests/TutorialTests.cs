// First-run tutorial: the tutorial scene's objects, with scene 0's Komunikacija alive and scene 1 as
// the between-scenes loader.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Builds the tutorial scene in code, drives it with simulated mouse, keyboard and frame steps, and
/// checks what each stage shows, plays and stores. BuildTutorial wires every controller to shared
/// fields, StartTutorial adds start-up frames, and ToTheBathroom and ToBrushing chain the earlier
/// stages so later tests begin mid-tutorial. Static flags are reset in the constructor, and Dispose
/// fails any test whose host log holds an exception. Rooms and HUD panels are indexed living 0,
/// kitchen 1, bathroom 2, bedroom 3 and brushing 4, and that index matches the meter and button
/// index used by MeterText and shared.
/// </summary>
public class TutorialTests : GameTest, IDisposable
{
	Camera main, hud;
	KontrolaProtokaKrozEkraneTut flow;
	KontrolaAnimacijaTut pet;
	KontrolaEnergijaTut meters;
	Animator avatar;
	GameObject root3D, rootHud, loader, nameYourPet, handKitchen, handBathroom, mouthHud, food, hungry;
	GameObject brush, closeButton, handBrush, handBrush2, teethShine, stars, shadow, toilet, sink;
	/// <summary>
	/// rooms and huds hold five panels each; shared holds the game objects of the four room
	/// buttons, in the same order as buttons.
	/// </summary>
	GameObject[] rooms, huds, shared, bubbles, crumbs;
	DugmeSoba[] buttons;
	Transform belly, lamp, foamHolder;

	public TutorialTests()
	{
		// xUnit builds a new instance for each test while statics live on, so flags left set by an
		// earlier test are cleared here before the scene exists.
		Komunikacija.Chartboost = false;
		KontrolaDijaloga.aktivanDijalog = KontrolaAnimacija.zabranaKlika = SpavacaSoba.spavaAvatar = false;
		KontrolaEnergija.bolestanJe = false;
		BeetweenScenesManager.sceneToLoad = 1;
		NewKomunikacija();
		// Registers the loader scene so a requested scene change can complete inside the skip
		// test.
		RegisterLoaderScene();
	}

	/// <summary>
	/// Runs after every test, so an exception logged by any component fails that test even when its
	/// asserts passed.
	/// </summary>
	public void Dispose() => Assert.DoesNotContain(Host.Log, line => line.StartsWith("Exception"));

	/// The tutorial scene; its rooms start hidden until the flow opens the living room.
	void BuildTutorial()
	{
		main = NewMainCamera();
		hud = NewHudCamera(50f);

		KontrolaZvuka sounds = NewSounds(loop: true);
		hungry = NewHungrySound();

		root3D = new GameObject("3D");
		var views3D = root3D.AddComponent<KontrolaEkrana3DTut>();
		views3D.sve3D = root3D;
		// Five 3D rooms; belly and head go in room 0, the toilet and sink in room 2, and the lamp
		// in room 3.
		views3D.sobe3D = rooms = Many("Soba3D", 5, root3D.transform);
		var modelPlace = Child("PandaPozicija", root3D.transform);
		var model = Child("Panda", modelPlace.transform);
		avatar = model.AddComponent<Animator>();
		belly = Button("StomakKol", rooms[0].transform, new Vector3(0f, -1f, 0f)).transform;
		Button("GlavaKol", rooms[0].transform, new Vector3(0f, 1.5f, 0f));
		lamp = Button("LampaCol", rooms[3].transform, new Vector3(3f, 3f, 0f)).transform;
		toilet = Button("ToiletsColl", rooms[2].transform, new Vector3(-3f, 0f, 0f));
		sink = Button("UmivaoniciKolider", rooms[2].transform, new Vector3(3f, 0f, 0f));

		rootHud = new GameObject("HUD");
		var viewsHud = rootHud.AddComponent<KontrolaEkranaHUDTut>();
		viewsHud.sobe2D = huds = Many("HudSoba", 5, rootHud.transform);
		// All four buttons start inactive at one spot; DugmiciSredinaTut is expected to spread
		// them across the HUD, which the first petting test measures.
		buttons = new[] { "DnevnaSobaDugme", "KuhinjaSobaDugme", "KupatiloSobaDugme", "SpavacaSobaDugme" }
			.Select(name => NewRoomButton(name, rootHud.transform, new Vector3(50f, -4f, 0f), active: false))
			.ToArray();
		shared = buttons.Select(b => b.gameObject).ToArray();
		var spread = rootHud.AddComponent<DugmiciSredinaTut>();
		spread.HUDCamera = hud;
		spread.dugmiciEnergija = buttons.Select(b => b.transform).ToArray();
		Button("SkipDugme", huds[0].transform, new Vector3(50f, 4f, 0f));
		bubbles = Many("Bubble", 5, rootHud.transform);
		handKitchen = Child("RukaKuhinja", rootHud.transform, false);
		handBathroom = Child("RukaKupatilo", rootHud.transform, false);
		var handBedroom = Child("RukaSpavaca", rootHud.transform, false);
		nameYourPet = Child("NameYourPet", null, false);
		loader = NewRoomLoader();

		pet = new GameObject("KontrolaAnimacijaTut").AddComponent<KontrolaAnimacijaTut>();
		// Entry i gets number 100 + i, so Anim() maps an Animator value of 103 back to index 3;
		// only entries 3 and 18 do not return to idle.
		pet.niz_animacija = Enumerable.Range(0, 21).Select(i => new KontrolaAnimacijaTut.Animacija
		{
			ime_animacije = "anim" + i, brojka_animacije = 100 + i, duzina_animacije = 1f, vraca_se_u_idle = i != 3 && i != 18,
		}).ToArray();
		pet.avatarAnimator = avatar;
		pet.pustiZvuk = sounds;
		pet.trideSve = root3D;

		// Created inactive so every field below is set before the flow's Unity callbacks run; it
		// is switched on last.
		var flowObject = Inactive("KontrolaProtokaKrozEkraneTut");
		flow = flowObject.AddComponent<KontrolaProtokaKrozEkraneTut>();
		flow.ekrani3d = views3D;
		flow.hudEkrani = viewsHud;
		flow.animacije = pet;
		flow.kojiZvuk = sounds;
		flow.ZajednickoZaSobe = shared;
		flow.SpeechBubbles = bubbles;
		flow.lodaer = loader;
		flow.upaliNameYourPat = nameYourPet;
		flow.rukaKuhinja = handKitchen;
		flow.rukaKupatilo = handBathroom;
		flow.rukaSpavaca = handBedroom;

		var energyObject = Inactive("EnergyController");
		meters = energyObject.AddComponent<KontrolaEnergijaTut>();
		meters.otvoriSobu = flow;
		(meters.dnevnaDugme, meters.kuhinjaDugme, meters.kupatiloDugme, meters.spavacaDugme) = (buttons[0], buttons[1], buttons[2], buttons[3]);
		// Activated before the rooms are built, once otvoriSobu and the four buttons are set.
		energyObject.SetActive(true);

		var living = huds[0].AddComponent<DnevnaSobaTut>();
		living.Panda3DModel = model.transform;
		living.HudCamera = hud;
		living.MainCamera = main;
		living.kontrolaProtokaKrozEkrane = flow;
		living.energije = meters;
		living.animacije = pet;
		living.zvuci = sounds;
		living.AktivnoDugmeZaSobu = Child("AktivnoDnevna", huds[0].transform);
		living.BubbleMazenja = bubbles[0];

		var kitchen = huds[1].AddComponent<KuhinjaSobaTut>();
		kitchen.animacije = pet;
		kitchen.Velicina3DModela = model.transform;
		kitchen.HudCamera = hud;
		kitchen.MainCamera = main;
		kitchen.energije = meters;
		kitchen.zvuci = sounds;
		kitchen.kontrolaProtokaKrozEkrane = flow;
		kitchen.AktivnoDugmeZaSobu = Child("AktivnoKuhinja", huds[1].transform);
		kitchen.buubleKuhinja = bubbles[1];
		kitchen.avatarAnim = avatar;
		mouthHud = Child("Usta", huds[1].transform);
		mouthHud.transform.position = new Vector3(50f, 1.5f, 0f);
		kitchen.pozicijaUsta = mouthHud.transform;
		food = Button("Hrana1", huds[1].transform, new Vector3(45f, -1f, 0f));

		var bedroom = huds[3].AddComponent<SpavacaSobaTut>();
		bedroom.animacije = pet;
		bedroom.Panda3DModel = model.transform;
		bedroom.Velicina3DModela = modelPlace.transform;
		bedroom.HudCamera = hud;
		bedroom.MainCamera = main;
		bedroom.energije = meters;
		bedroom.zvuci = sounds;
		bedroom.kontrolaProtokaKrozEkrane = flow;
		bedroom.AktivnoDugmeZaSobu = Child("AktivnoSpavaca", huds[3].transform);
		bedroom.zvezdiceSpavanje = stars = Child("Zvezdice", huds[3].transform, false);
		bedroom.bubbles = new[] { bubbles[0], bubbles[1] };
		bedroom.upaliNameYourPat = nameYourPet;
		bedroom.loader = loader;
		// The shadow sits in the bedroom's 3D room; the bedroom test expects it hidden while the
		// pet sleeps.
		bedroom.UgasitiSenkeKadaSpava = new[] { shadow = Child("Senka", rooms[3].transform) };

		var teeth = huds[4].AddComponent<KontrolaPranjaZubaTut>();
		teeth.energije = meters;
		teeth.kojiZvuk = sounds;
		teeth.HudCamera = hud;
		teeth.avatarPanda = avatar;
		var foam = new GameObject("Pena");
		foam.AddComponent<CapsuleCollider>().enabled = false;
		// The same foam object is handed to Host under this path and set as penaPasta; the foam
		// test counts its copies under foamHolder.
		Host.Prefab("Tutorijal/Pena", foam);
		teeth.penaPasta = foam;
		teeth.avatarKomadiciDole = Child("KomadiciAnim", huds[4].transform).AddComponent<Animator>();
		crumbs = Enumerable.Range(0, 2).Select(i => Child("Komadic" + i, huds[4].transform)).ToArray();
		teeth.komadiciHrane = crumbs;
		teeth.efekatZubi = teethShine = Child("EfekatZubi", huds[4].transform, false);
		brush = Button("Cetkica", huds[4].transform, new Vector3(56f, -2f, -5f));
		teeth.CetkicaCelaTransform = brush.transform;
		teeth.vrhCetkice = Child("Vrh", brush.transform).transform;
		// Placed at (50, 0, 0), the point Brush and the foam test move the mouse to.
		Button("UstaKolDoleSredina", huds[4].transform, new Vector3(50f, 0f, 0f));
		teeth.drzacPene = foamHolder = Child("DrzacPene", huds[4].transform).transform;
		teeth.pozicijaUsta = Child("UstaZubi", huds[4].transform).transform;
		teeth.komadiciHraneDole = Child("KomadiciDole", huds[4].transform).transform;
		teeth.komadiciHraneGore = Child("KomadiciGore", huds[4].transform).transform;
		teeth.closeDugme = closeButton = Button("CloseDugme", huds[4].transform, new Vector3(54f, 3f, 0f));
		teeth.RukaTut = handBrush = Child("RukaTut", huds[4].transform);
		teeth.RukaTut2 = handBrush2 = Child("RukaTut2", huds[4].transform, false);
		// The bathroom panel and the brushing panel get the same bath component with the same
		// references.
		foreach (GameObject room in new[] { huds[2], huds[4] })
		{
			var bath = room.AddComponent<PranjeZubaSobaTut>();
			(bath.kontrolaProtokaKrozEkrane, bath.energije, bath.HudCamera, bath.MainCamera) = (flow, meters, hud, main);
		}

		flowObject.SetActive(true);
	}

	void StartTutorial()
	{
		BuildTutorial();
		// Three frames let activation, start-up and the first updates settle before any input is
		// given.
		Host.Frame(); Host.Frame(); Host.Frame();
	}

	/// Petting, feeding and the bathroom button, by input, as a first run goes.
	void ToTheBathroom()
	{
		StartTutorial();
		Press(main, belly.position);
		// 4.5 s of holding is long enough to fill the living meter and unlock the kitchen.
		Host.Run(4.5f);
		Release();
		Tap(hud, shared[1]);
		Press(hud, food.transform.position);
		Host.MouseMove(hud.WorldToScreenPoint(mouthHud.transform.position));
		Host.Frame();
		Release();
		// 2.2 s is the eating time after which the bathroom button appears.
		Host.Run(2.2f);
		Tap(hud, shared[2]);
	}

	void ToBrushing()
	{
		ToTheBathroom();
		// The toilet comes first because a sink tap alone leaves the bathroom panel up.
		Tap(main, toilet);
		Tap(main, sink);
	}

	int Anim() => avatar.GetInteger("BrojAnimacije") - 100;
	string MeterText(int room) => buttons[room].energijaText.text;

	/// <summary>
	/// Converts the world point through the given camera, so the click lands on what that camera
	/// sees; the frame lets components read the press.
	/// </summary>
	void Press(Camera camera, Vector3 world)
	{
		Host.MouseDown(camera.WorldToScreenPoint(world));
		Host.Frame();
	}

	void Release()
	{
		// Releases where the mouse is now, so a drag ends at the point it was moved to.
		Host.MouseUp(Input.mousePosition);
		Host.Frame();
	}

	// ---- tutorial start and petting ----

	[Fact]
	public void PettingFillsTheLivingMeterAndUnlocksTheKitchen()
	{
		StartTutorial();
		Assert.Equal(new[] { 0 }, Shown(shared));
		Assert.Empty(Shown(bubbles));
		Assert.Equal(new[] { 0 }, Shown(rooms));
		Assert.Equal(new[] { 0 }, Shown(huds));
		// Expected outer button centers are 0.57 world units inside the screen edges; with edges
		// at -5 and 5, the gap between neighbors is 3.333.
		float left = hud.ScreenToWorldPoint(Vector3.zero).x + 0.57f, right = hud.ScreenToWorldPoint(new Vector3(Screen.width, 0f, 0f)).x - 0.57f;
		float[] xs = buttons.Select(b => b.transform.position.x).ToArray();
		Assert.Equal(left, xs[0], 3);
		Assert.Equal(right, xs[3], 3);
		Assert.Equal((right - left) / 3f, xs[2] - xs[1], 3);
		Host.Run(1f);
		Assert.Equal(new[] { 0 }, Shown(bubbles));
		// Every meter starts at 10%.
		Assert.All(Enumerable.Range(0, 4), room => Assert.Equal("10%", MeterText(room)));

		Press(main, belly.position);
		Assert.False(bubbles[0].activeSelf);
		Assert.Equal(3, Anim());
		Host.Run(4.5f);
		Assert.Equal("100%", MeterText(0));
		Assert.Equal(new[] { 0, 1 }, Shown(shared));
		Assert.True(handKitchen.activeSelf);
		Assert.Equal(new[] { 1 }, Shown(bubbles));

		Release();
		Tap(hud, shared[1]);
		Assert.Equal(new[] { 1 }, Shown(huds));
		Assert.Equal(new[] { 1 }, Shown(rooms));
	}

	[Fact]
	public void SickPetRefusesPetting()
	{
		StartTutorial();
		Host.Run(1f);
		// Set after one second, when bubble 0 is already up, so the test sees that a sick press
		// keeps the bubble, skips animation 3 and leaves the meter at 10%.
		KontrolaEnergija.bolestanJe = true;
		Press(main, belly.position);
		Host.Run(1.5f);
		Assert.True(bubbles[0].activeSelf);
		Assert.NotEqual(3, Anim());
		Assert.Equal("10%", MeterText(0));
	}

	[Fact]
	public void LivingFillRunsOnceHoweverOftenThePetIsPetted()
	{
		StartTutorial();
		Press(main, belly.position);
		Release();
		// Both presses are released at once, yet the meter reaches 100% 2.8 s after the first one,
		// so the fill keeps going after it starts and a second press does not stop it.
		Host.Run(0.5f);
		Press(main, belly.position);
		Release();
		Host.Run(2.3f);
		Assert.Equal("100%", MeterText(0));
	}

	// ---- feeding ----

	[Fact]
	public void FoodDraggedToTheMouthIsEatenAndUnlocksTheBathroom()
	{
		StartTutorial();
		// Opens the kitchen directly, skipping the petting stage.
		flow.UpaliSobuKuhinju();
		Press(hud, food.transform.position);
		// Offset (0.3, 0.6) from the mouth; the head parameters checked below are expected to be
		// -0.2 and 0.4 for this offset.
		Host.MouseMove(hud.WorldToScreenPoint(mouthHud.transform.position + new Vector3(0.3f, 0.6f, 0f)));
		Host.Frame();
		// While dragged, the food sits at the mouse point projected at depth 10 through the HUD
		// camera.
		Assert.Equal(hud.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f)), food.transform.position);
		Assert.Equal(-0.2f, avatar.GetFloat("PozicijaGlaveVodoravno"), 3);
		Assert.Equal(0.4f, avatar.GetFloat("PozicijaGlaveUspravno"), 3);

		Release();
		Assert.False(food.activeSelf);
		Assert.Equal(8, Anim());
		Host.Run(2.2f);
		Assert.True(shared[2].activeSelf && handBathroom.activeSelf && bubbles[3].activeSelf);
		Assert.Equal(9, Anim());

		Tap(hud, shared[2]);
		Assert.Equal(new[] { 2 }, Shown(huds));
		Host.Run(1f);
		Assert.Equal("100%", MeterText(1));
	}

	[Fact]
	public void FoodDroppedAwayFromTheMouthGoesBack()
	{
		StartTutorial();
		flow.UpaliSobuKuhinju();
		Vector3 start = food.transform.position;
		Press(hud, start);
		// 0.9 to the right is far enough from the mouth that the drop misses, so the food returns
		// to its start and animation 5 plays.
		Host.MouseMove(hud.WorldToScreenPoint(mouthHud.transform.position + new Vector3(0.9f, 0f, 0f)));
		Host.Frame();
		Release();

		Assert.True(food.activeSelf);
		Assert.Equal(start, food.transform.position);
		Assert.Equal(5, Anim());
	}

	[Fact]
	public void HungryIdleTellsTheHungrySound()
	{
		StartTutorial();
		var played = new int[3];
		for (int i = 0; i < 3; i++)
		{
			pet.PustiIdle("GladanPanda");
			Host.Frame(); Host.Frame();
			played[i] = Anim();
		}
		// The first two hungry idles play animation 5 and the third plays 6.
		Assert.Equal(new[] { 5, 5, 6 }, played);
		Assert.Equal("anim24", hungry.GetComponent<AudioSource>().clip.name);
	}

	// ---- tooth brushing ----

	void Brush(int frames)
	{
		Press(hud, brush.transform.position);
		for (int i = 0; i < frames; i++)
		{
			Host.MouseMove(hud.WorldToScreenPoint(new Vector3(50f, 0f, 0f)));
			Host.Frame();
		}
		Release();
	}

	[Fact]
	public void BrushingTheLastCrumbsAwayCleansTheTeeth()
	{
		ToBrushing();
		// With every crumb hidden, one brushing frame is enough to count as the last crumbs
		// removed.
		foreach (GameObject crumb in crumbs) crumb.SetActive(false);
		Vector3 home = brush.transform.position;
		Brush(1);

		Assert.False(handBrush.activeSelf);
		Assert.True(closeButton.activeSelf && handBrush2.activeSelf && teethShine.activeSelf);
		Assert.True(avatar.GetBool("OpraoZube"));
		Assert.Equal(home, brush.transform.position);
	}

	[Fact]
	public void BrushOverTheMouthLeavesFoamUntilReleased()
	{
		ToBrushing();
		Press(hud, brush.transform.position);
		for (int i = 0; i < 10; i++)
		{
			Host.MouseMove(hud.WorldToScreenPoint(new Vector3(50f, 0f, 0f)));
			Host.Frame();
		}
		// The brush starts at z = -5 and is expected at -8 while it is over the mouth.
		Assert.Equal(-8f, brush.transform.position.z);
		Assert.Equal(2, foamHolder.childCount);

		Release();
		Assert.Equal(0, foamHolder.childCount);
		Assert.False(closeButton.activeSelf);
		Host.Run(5f);
		Assert.Equal("100%", MeterText(2));
		// Escape at this point skips to naming the pet.
		PressKey(KeyCode.Escape);
		Assert.True(nameYourPet.activeSelf);
	}

	// ---- bedroom ----

	[Fact]
	public void AFirstRunGoesByTapsThroughEveryRoomToNamingThePet()
	{
		ToTheBathroom();
		Tap(main, sink);
		Assert.Equal(new[] { 2 }, Shown(huds));
		Tap(main, toilet);
		Tap(main, sink);
		Assert.Equal(new[] { 4 }, Shown(huds));
		foreach (GameObject crumb in crumbs) crumb.SetActive(false);
		Brush(1);
		Tap(hud, closeButton);
		Assert.Equal(new[] { 2 }, Shown(huds));
		Assert.True(flow.rukaSpavaca.activeSelf && bubbles[4].activeSelf);

		Tap(hud, shared[3]);
		Assert.Equal(new[] { 3 }, Shown(rooms));
		Tap(main, lamp.gameObject);
		// Tapping the lamp puts the pet to sleep, turns ambient light gray, shows the stars and
		// hides the shadow.
		Assert.Equal(Color.gray, RenderSettings.ambientLight);
		Assert.True(stars.activeSelf);
		Assert.False(shadow.activeSelf);

		// After seven seconds asleep, bubble 1 prompts the player to wake the pet with the lamp.
		Host.Run(7f);
		Assert.True(bubbles[1].activeSelf);
		Tap(main, lamp.gameObject);
		Assert.Equal(Color.white, RenderSettings.ambientLight);
		Assert.False(stars.activeSelf);
		Host.Run(1.05f);
		Assert.True(nameYourPet.activeSelf);
		Assert.True(PlayerPrefs.HasKey("ImenovaoPeta"));
		// The bathroom meter adds the clean teeth (25) to its 100, unclamped.
		Assert.Equal(new[] { "100%", "100%", "125%", "100%" }, Enumerable.Range(0, 4).Select(MeterText));
	}

	// ---- skip ----

	[Fact]
	public void SkipAfterNamingLoadsTheSmallPetsLivingRoom()
	{
		// A saved name and size are set first so the skip goes straight to loading instead of
		// asking for a name.
		PlayerPrefs.SetString("ImenovaoPeta", "aaaa");
		PlayerPrefs.SetInt("VelicinaPande", 3);
		StartTutorial();
		Tap(hud, GameObject.Find("SkipDugme"));

		Assert.False(root3D.activeSelf || rootHud.activeSelf);
		Assert.True(PlayerPrefs.HasKey("PrikazaoReward"));
		Assert.Contains("Android.LogujFlurryDogadjaj(Tutorijal: Skip)", Host.Calls);
		Assert.Equal(24, BeetweenScenesManager.sceneToLoad);
		// Two frames let the loader scene finish the requested change.
		Host.Frame();
		Host.Frame();
		Assert.Equal(24, Application.loadedLevel);
	}

	[Fact]
	public void FirstSkipAsksForTheName()
	{
		// With no name saved, Escape stores the key and opens the naming panel instead of the
		// loader.
		StartTutorial();
		PressKey(KeyCode.Escape);
		Assert.True(PlayerPrefs.HasKey("ImenovaoPeta"));
		Assert.True(nameYourPet.activeSelf);
		Assert.False(loader.activeSelf);
	}

	[Fact]
	public void BackDoesNotSkipWhileADialogIsOpen()
	{
		StartTutorial();
		// An open dialog blocks Escape, so the HUD stays up and no reward key is written.
		KontrolaDijaloga.aktivanDijalog = true;
		PressKey(KeyCode.Escape);
		Assert.True(rootHud.activeSelf);
		Assert.False(PlayerPrefs.HasKey("PrikazaoReward"));
	}

	// ---- hand hints ----

	[Fact]
	public void HandHintsPickTheirAnimationAndWrapAround()
	{
		var sticker = Inactive("Ruka");
		var stickerAnimator = sticker.AddComponent<Animator>();
		stickerAnimator.SetInteger("BrojAnimacije", 7);
		sticker.AddComponent<RukaTutorijal>().tipPokazivanja = VrstaPokazivaca.ManikirStickerDrag;
		sticker.SetActive(true);
		// On activation, the ManikirStickerDrag hint replaces the preset 7 with animation 1.
		Assert.Equal(1, stickerAnimator.GetInteger("BrojAnimacije"));

		var moving = new GameObject("RukaPozicija");
		moving.transform.position = new Vector3(5f, 0f, 0f);
		var movingAnimator = moving.AddComponent<Animator>();
		moving.AddComponent<RukaPozicija>();
		Host.Frame();
		Assert.Equal(5f, movingAnimator.GetFloat("Pozicija"));
		// After one frame, Pozicija holds the start x of 5 and the object is moved 34.1 to the
		// left.
		Assert.Equal(5f - 34.1f, moving.transform.position.x, 4);
	}
}

// Mini-games menu and the arcade games: Jump, Flappy, Spikes, Monkey, Smash.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Drives the mini-games menu and five arcade games through scripted scenes and checks the outcome
/// of each. Every game has a builder that creates its components inactive, fills their inspector
/// fields by hand and through Wire, then switches them on and advances a frame, so startup code
/// runs with every field set. Tests feed input as taps, touches, key presses, or messages such as
/// OnTriggerEnter sent straight to a component. They advance time with Host.Frame and Host.Run,
/// then check screens, text, physics values and PlayerPrefs. Many game flags are static and outlive
/// a test, so several tests reset the flags they depend on before building.
/// </summary>
public class MiniGamesTests : GameTest
{
	/// Sets each unset inspector field of c as a scene holds it: a new object named after the field for a GameObject,
	/// a Transform or an engine component (every such object carries an Animator and an Animation, a TextMesh also its
	/// MeshRenderer), count of them (twelve) for an empty array. Fields of the game's own types are left to the test.
	internal static T Wire<T>(T c, int count = 12) where T : Component
	{
		// Only public instance fields are visited, so private and static fields stay as they are.
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			// For an array field the element type decides whether it is filled, so GameObject[]
			// and Transform[] fields pass the same check as single fields.
			Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			// Keeps GameObject and Component types from the assembly that holds GameObject; the
			// game's own scripts and types from other assemblies fail this check and are skipped.
			if (t != typeof(GameObject) && !(typeof(Component).IsAssignableFrom(t) && t.Assembly == typeof(GameObject).Assembly)) continue;
			if (!f.FieldType.IsArray)
			{
				// Casting to UnityEngine.Object makes the comparison use the engine's == operator,
				// so a destroyed object counts as unset, just like a real null, and is replaced.
				if (f.GetValue(c) as Object == null) f.SetValue(c, Make(f.Name, t));
			}
			else if (!(f.GetValue(c) is Array a) || a.Length == 0)
			{
				// A null array fails the pattern above and is filled like an empty one; an array
				// with any element is kept whole. Array.CreateInstance gives an array of the
				// element type itself, which FieldInfo.SetValue needs for a typed field. With the
				// default count, a field named x gets objects x0 to x11.
				Array all = Array.CreateInstance(t, count);
				for (int i = 0; i < all.Length; i++) all.SetValue(Make(f.Name + i, t), i);
				f.SetValue(c, all);
			}
		}
		// Returning the same component lets a call wrap the expression that creates it, as in
		// Wire(Inactive<...>(...)).
		return c;
	}

	static object Make(string name, Type t)
	{
		var go = new GameObject(name);
		// The Animator and Animation on every made object let tests query Animation on wired
		// fields, such as sfera and MajmunGore in the Monkey test.
		go.AddComponent<Animator>();
		go.AddComponent<Animation>();
		if (t == typeof(GameObject)) return go;
		// The MeshRenderer is added before the TextMesh, so a text field's object carries both.
		if (t == typeof(TextMesh)) go.AddComponent<MeshRenderer>();
		// For a Transform, Animator or Animation, the lookup finds the one already on the new
		// object; a GameObject cannot take a second Transform.
		return go.GetComponent(t) ?? go.AddComponent(t);
	}

	/// The other party of a trigger or collision: an object out of the raycasts' way.
	static GameObject Other(string name)
	{
		GameObject go = Button(name, null, Vector3.zero);
		go.SetActive(false);
		return go;
	}
	/// <summary>
	/// SendMessage calls OnTriggerEnter on every MonoBehaviour of target's GameObject. It passes
	/// the collider of a freshly made inactive object, whose name is all that differs between
	/// calls, e.g. "Ptica" or "BlokadaDole".
	/// </summary>
	static void Trigger(Component target, string otherName) => target.SendMessage("OnTriggerEnter", Other(otherName).GetComponent<Collider>());
	/// <summary>
	/// The Collision wraps a new object that carries only its name; the Spikes test sends "desno"
	/// and "Prep1".
	/// </summary>
	static void Collide(Component target, string otherName) => target.SendMessage("OnCollisionEnter", new Collision(new GameObject(otherName)));

	static GameObject Trigger2D(Component target, string otherName, Vector3 position)
	{
		var other = new GameObject(otherName);
		// The position is set before the message, so a receiver that reads the other object's
		// position sees it; Land uses this to put a platform at a chosen height.
		other.transform.position = position;
		target.SendMessage("OnTriggerEnter2D", other.AddComponent<BoxCollider2D>());
		return other;
	}

	// ---- the menu ----

	/// The mini-games screen over the built-in list, with the loader it switches on and the rooms' flow controller.
	static MiniGamesEkran Menu(Camera hud)
	{
		// Every object here is filled in while inactive, and the menu is switched on only at the
		// end, so its startup code finds its fields set.
		var loader = Inactive<MedjuScenaLoader>("loaderZaMini");
		loader.loader_bar = new GameObject("loader_bar").transform;
		var menu = Inactive<MiniGamesEkran>("4MiniGamesEkran");
		menu.HudCamera = hud;
		menu.sliderHolderOrig = new GameObject("sliderHolderOrig").transform;
		menu.sliderHolderSaNeta = new GameObject("sliderHolderSaNeta").transform;
		menu.kojiZvuk = new GameObject("Zvuci").AddComponent<KontrolaZvuka>();
		// The menu gets the loader's GameObject, which stays inactive until the menu switches it
		// on.
		menu.loaderZaMini = loader.gameObject;
		menu.xmlparser = Inactive<Localization>("xmlparser");
		menu.kontrolaProtoka = Inactive<KontrolaProtokaKrozEkrane>("KontrolaProtokaKrozEkrane");
		// Wire fills dijaloziSvi with twelve objects; the tired test checks index 2. The dialogs
		// share the menu's KontrolaZvuka as pustiZvuk.
		var dialogs = Wire(new GameObject("Dijalozi").AddComponent<KontrolaDijaloga>());
		dialogs.pustiZvuk = menu.kojiZvuk;
		menu.kontrolaProtoka.dijalozi = dialogs;
		menu.gameObject.SetActive(true);
		return menu;
	}

	[Fact]
	public void MenuLaunchesTheTappedGameThroughTheLoader()
	{
		// Both flags are static and carry over between tests, so they are cleared before the menu
		// starts.
		KontrolaEnergija.umoranJe = false;
		KontrolaProtokaKrozEkrane.izMiniIgrica = false;
		Camera hud = NewCamera("HudCamera", Vector3.zero);
		MiniGamesEkran menu = Menu(hud);
		// Built-in buttons sit under sliderHolderOrig. The digits in the name match the level
		// asserted: Igra6 loads level 6 here, and Igra11 loads 11 in the next test.
		GameObject igra6 = Button("Igra6", menu.sliderHolderOrig, Vector3.zero);

		Tap(hud, igra6);
		Host.Run(0.15f);

		Assert.True(KontrolaProtokaKrozEkrane.izMiniIgrica);
		Assert.Equal(6, Application.loadedLevel);
	}

	[Fact]
	public void TiredPetGetsTheTiredDialogThenThePotionLaunchesTheStoredGame()
	{
		// With umoranJe set, the tap is expected to show a dialog and load nothing; level 0 stands
		// for no load.
		KontrolaEnergija.umoranJe = true;
		Camera hud = NewCamera("HudCamera", Vector3.zero);
		MiniGamesEkran menu = Menu(hud);
		Tap(hud, Button("Igra11", menu.sliderHolderOrig, Vector3.zero));
		Host.Run(0.15f);

		Assert.True(KontrolaProtokaKrozEkrane.toTiredIzMiniGames);
		Assert.True(menu.kontrolaProtoka.dijalozi.dijaloziSvi[2].activeSelf);
		Assert.Equal(0, Application.loadedLevel);

		KontrolaEnergija.umoranJe = false;
		// With the flag cleared, this call loads the game from the earlier tap, level 11, within
		// one frame.
		menu.UpaliMiniIgruPoslePotion();
		Host.Frame();
		Assert.Equal(11, Application.loadedLevel);
	}

	/// A downloaded-list button as the prefab holds it: name text and icon under child 0, two store states under child 1.
	static GameObject ListButton()
	{
		var root = new GameObject("Dugme");
		root.AddComponent<BoxCollider>();
		// Child 0 is a chain a, b, c three levels deep, and the name text and icon hang under c.
		Transform a = new GameObject("a").transform, b = new GameObject("b").transform, c = new GameObject("c").transform;
		a.SetParent(root.transform); b.SetParent(a); c.SetParent(b);
		new GameObject("ime", typeof(TextMesh)).transform.SetParent(c);
		var icon = new GameObject("ikona", typeof(MeshRenderer));
		// The icon gets a material of its own with the Standard shader, so its renderer has a
		// material to work on.
		icon.GetComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Standard"));
		icon.transform.SetParent(c);
		// Child 1 is "stanja", holding one child s with the two state objects.
		Transform s = new GameObject("stanja").transform, s0 = new GameObject("s").transform;
		s.SetParent(root.transform); s0.SetParent(s);
		new GameObject("instalirana").transform.SetParent(s0);
		new GameObject("nije").transform.SetParent(s0);
		return root;
	}

	[Fact]
	public void DownloadedListBuildsAButtonPerIconAndOpensAnExternalEntry()
	{
		NewKomunikacija();
		// NumOfGames says 15, but only two icon files exist and the list gets two buttons,
		// MiniIgra0 and MiniIgra1. This shows the icon files, not this count, set the number of
		// buttons.
		PlayerPrefs.SetInt("NumOfGames", 15);
		// Entry 0 is of type "mini" with key "6" and a name stored under GameNames00; entry 1 is
		// of type "store" with a link.
		PlayerPrefs.SetString("GamesType0", "mini");
		PlayerPrefs.SetString("GamesKey0", "6");
		PlayerPrefs.SetString("GameNames00", "Spikes");
		PlayerPrefs.SetString("GamesType1", "store");
		PlayerPrefs.SetString("GamesLink1", "com.example.game");
		Directory.CreateDirectory(Application.persistentDataPath + "/IconMiniGames");
		// Photo0 and Photo1 are written as 4×4 PNGs under persistentDataPath/IconMiniGames.
		for (int i = 0; i < 2; i++)
			File.WriteAllBytes(Application.persistentDataPath + "/IconMiniGames/Photo" + i + ".png", new Texture2D(4, 4).EncodeToPNG());
		// Both prefab paths get the same layout, so either works for any position in the list.
		Host.Prefab("MiniGamesDugmici/ParnoDugme", ListButton());
		Host.Prefab("MiniGamesDugmici/NeparnoDugme", ListButton());
		Camera hud = NewCamera("HudCamera", Vector3.zero);
		MiniGamesEkran menu = Menu(hud);

		Transform list = menu.sliderHolderSaNeta;
		Assert.Equal(new[] { "MiniIgra0", "MiniIgra1" }, list.Cast<Transform>().Select(t => t.name));
		// ProveriDownload for the store link is already called while the list is built, before any
		// tap.
		Assert.Contains("Android.ProveriDownload(com.example.game)", Host.Calls);
		// The names are scaled by node 73 of the language file.
		Assert.Equal("Spikes", list.GetChild(0).GetComponentInChildren<TextMesh>().text);

		// The second button is the store entry, and tapping it opens that link. The call is
		// matched by its start, so whatever follows the link in the argument list does not matter.
		Tap(hud, list.GetChild(1).gameObject);
		Host.Run(0.15f);
		Assert.Contains(Host.Calls, c => c.StartsWith("Android.OtvoriExternuIgru(com.example.game"));
	}

	[Fact]
	public void MenuButtonsToggleTheSoundAndSwitchScreens()
	{
		// The setting starts at 1; the sound tap turns it to 2 with volume 0.
		PlayerPrefs.SetInt("MuzikaOn", 1);
		Camera main = NewCamera("Main Camera", Vector3.zero, "MainCamera");
		var sound = Wire(Inactive<MiniGamesSoundButton>("SoundButton"));
		var glavni = Wire(Inactive<GlavnaSve>("GLAVNI"));
		// Trimming Ekrani to three makes the later assertion cover exactly three screens, with
		// index 2 the only active one after Themes.
		glavni.Ekrani = glavni.Ekrani.Take(3).ToArray();
		var play = Wire(Inactive<GamePlay>("GamePlay"));
		// The loader starts hidden, so the Escape press switching it on is visible.
		play.loader.SetActive(false);
		foreach (Component c in new Component[] { sound, glavni, play }) c.gameObject.SetActive(true);
		// The two buttons sit at x -3 and 3, apart from each other, so each tap through the main
		// camera hits only its own target.
		GameObject soundButton = Button("SoundOnOffDugme", null, new Vector3(-3, 0, 0));
		GameObject themes = Button("Themes", null, new Vector3(3, 0, 0));
		Host.Frame();

		Tap(main, soundButton);
		Assert.Equal(2, PlayerPrefs.GetInt("MuzikaOn"));
		Assert.Equal(0f, AudioListener.volume);
		Assert.True(sound.SoundOFFLabel.activeSelf);

		Tap(main, themes);
		Assert.Equal(new[] { false, false, true }, glavni.Ekrani.Select(e => e.activeSelf));

		// Escape is pressed and released over two separate frames.
		Host.KeyDown(KeyCode.Escape); Host.Frame(); Host.KeyUp(KeyCode.Escape); Host.Frame();
		Assert.True(play.loader.activeSelf);
		// AudioListener.volume is global, so it is put back to keep it from leaking into later
		// tests.
		AudioListener.volume = 1f;
	}

	// ---- Jump ----

	/// The Jump scene: the player "kobeGlavni" (two visuals, a 2D body and collider) over a pool of three platforms.
	static Pudla Jump()
	{
		Komunikacija.imaVideoReklame = false;
		NewCamera("Main Camera", Vector3.zero, "MainCamera");
		var pudla = Wire(Inactive<Pudla>("kobeGlavni"));
		new GameObject("izgled").transform.SetParent(pudla.transform);
		new GameObject("senka").transform.SetParent(pudla.transform);
		pudla.gameObject.AddComponent<Rigidbody2D>();
		pudla.gameObject.AddComponent<BoxCollider2D>();
		// Platforms at y -1, 2 and 4 become children of Platforme in that order, so child 0 is the
		// one at -1.
		pudla.Kontrola = new GameObject("Platforme").AddComponent<KontrolaPlatformi>();
		foreach (float y in new[] { -1f, 2f, 4f })
			Button("PlatformaDete", pudla.Kontrola.transform, new Vector3(0, y, 0));
		pudla.gameObject.SetActive(true);
		Host.Frame();
		return pudla;
	}

	static void Land(Pudla pudla, float platformY)
	{
		// A downward velocity of -1 is set before the trigger, so the contact arrives while the
		// player falls; the platform is placed at the player's x.
		pudla.GetComponent<Rigidbody2D>().velocity = new Vector2(0, -1);
		Trigger2D(pudla, "PlatformaDete", new Vector3(pudla.transform.position.x, platformY, 0));
	}

	[Fact]
	public void JumpScoresLandingsClimbAndCoinsAndSavesTheRunOnAFall()
	{
		PlayerPrefs.SetInt("brojKoina", 10);
		Pudla pudla = Jump();

		Land(pudla, -1f);
		// A landing on the platform at -1 sets the vertical velocity to 13.7.
		Assert.Equal(13.7f, pudla.GetComponent<Rigidbody2D>().velocity.y);
		// After the player is lifted to 5.1 and 0.05 seconds pass, platform child 0 is expected at
		// 9, having moved from -1 by 10.
		pudla.transform.position = new Vector3(0, 5.1f, 0);
		Host.Run(0.05f);
		Assert.Equal(9f, pudla.Kontrola.transform.GetChild(0).position.y);
		Host.KeyDown(KeyCode.Escape); Host.Frame(); Host.KeyUp(KeyCode.Escape); Host.Frame();
		Assert.True(pudla.PauzaEkran.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		// Odpauziraj brings timeScale back to 1, so the remaining triggers run at normal time and
		// the global value is not left at 0.
		pudla.Odpauziraj();
		Assert.Equal(1f, Time.timeScale);
		Trigger2D(pudla, "CoinJedan", Vector3.zero);
		Trigger2D(pudla, "KrajIgre", Vector3.zero);

		Assert.True(pudla.GameOverEkran.activeSelf);
		// The run's total of 28 appears both as the score text and the PoeniBroj pref; the one
		// coin takes brojKoina from 10 to 11.
		Assert.Equal("28", pudla.ScoreText.text);
		Assert.Equal(11, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(28, PlayerPrefs.GetInt("PoeniBroj"));
		Assert.Equal(1, PlayerPrefs.GetInt("TotalGamesPlayed"));
		Assert.Equal(1, PlayerPrefs.GetInt("MissedPlatform"));
	}

	[Fact]
	public void JumpDoublePointsDoubleALanding()
	{
		Pudla pudla = Jump();
		Trigger2D(pudla, "DupliPoeni", Vector3.zero);
		// PoeniBroj is static, and the trigger alone sets it to 15.
		Assert.Equal(15f, Pudla.PoeniBroj);

		// Because the total already holds 15, the landing is measured as a difference, which must
		// be 40.
		float before = Pudla.PoeniBroj;
		Land(pudla, -1f);
		Assert.Equal(40f, Pudla.PoeniBroj - before);
	}

	// ---- Flappy ----

	/// The Flappy scene: "Kontrola" with its bird (a body and the tilting KriviSe child), poles, candies and screens.
	static Kontrola Flappy()
	{
		NewCamera("Main Camera", Vector3.zero, "MainCamera");
		var kontrola = Wire(Inactive<Kontrola>("Kontrola"));
		// The bird starts kinematic; the crash test checks that the first tap turns this off.
		kontrola.Ptica.AddComponent<Rigidbody>().isKinematic = true;
		// The KriviSe object becomes the bird's child 0, whose z angle the tilt assertion reads.
		new GameObject("grafika").AddComponent<KriviSe>().transform.SetParent(kontrola.Ptica.transform);
		// Wire leaves every made object active, so the three screens are hidden here.
		foreach (GameObject screen in new[] { kontrola.revievEkran, kontrola.KrajEkran, kontrola.PauzaMeni }) screen.SetActive(false);
		kontrola.gameObject.SetActive(true);
		return kontrola;
	}

	static CollTrigger Gate(Kontrola kontrola, int i)
	{
		var gate = Inactive<CollTrigger>("Gate" + i);
		// Dete is set while the gate is inactive, so the gate is switched on already holding its
		// candy.
		gate.Dete = kontrola.Bombone[i];
		gate.gameObject.SetActive(true);
		return gate;
	}

	[Fact]
	public void FlappyScoresGatesRecyclesPolesAndPaysTheScoreOnACrash()
	{
		Komunikacija.imaVideoReklame = false;
		PlayerPrefs.SetInt("brojKoina", 10);
		Kontrola kontrola = Flappy();
		var impact = new GameObject("Impact").AddComponent<Impact>();
		Host.Frame();
		// Pole 0's x is read after the first frame and serves as the base for the 35-unit shift.
		float pole0 = kontrola.Bandere[0].transform.position.x;

		Host.Tap(new Vector3(100, 100, 0));
		Assert.False(kontrola.Objashnjenje.activeSelf);
		Rigidbody bird = kontrola.Ptica.GetComponent<Rigidbody>();
		Assert.False(bird.isKinematic);
		Assert.Equal(2f, bird.velocity.x);
		Host.Run(0.1f);
		// After 0.1 seconds the tilt child stands at 18 degrees, compared to three decimal places.
		Assert.Equal(18f, kontrola.Ptica.transform.GetChild(0).eulerAngles.z, 3);

		// Each of four gates gets the bird's trigger once, each with its own candy.
		for (int i = 0; i < 4; i++) Trigger(Gate(kontrola, i), "Ptica");
		Assert.False(kontrola.Bombone[3].activeSelf);
		Assert.Equal(pole0 + 35f, kontrola.Bandere[0].transform.position.x);
		// With the ad flag off, the crash goes straight to the end screen. Score 4 becomes the
		// high score, and coins go from 10 to 14.
		Trigger(impact, "Ptica");

		Assert.True(kontrola.KrajEkran.activeSelf);
		Assert.Equal("4", kontrola.ScoreText.text);
		Assert.Equal(4, PlayerPrefs.GetInt("HighScoreFlappy"));
		Assert.Equal(14, PlayerPrefs.GetInt("brojKoina"));
	}

	[Fact]
	public void FlappyOffersOneReviveThroughARewardedVideo()
	{
		NewKomunikacija();
		Kontrola kontrola = null;
		Impact impact = null;
		Camera hud = null;
		// The builder is registered for level 5 and runs on LoadLevel, so the scene is built
		// through the level-load path.
		Host.Scene(5, "Flappy", () =>
		{
			kontrola = Flappy();
			impact = new GameObject("Impact").AddComponent<Impact>();
			// The HUD camera and the Yes button both sit at x 100, away from the game objects near
			// the origin.
			hud = NewCamera("HudCamera", new Vector3(100, 0, 0));
			var revive = kontrola.revievEkran.AddComponent<ReviveEkranFlappy>();
			revive.HudCamera = hud;
			revive.kontrola = kontrola;
			Button("YesDugme", kontrola.revievEkran.transform, new Vector3(100, 0, 0));
		});
		Application.LoadLevel(5);
		Host.Run(0.1f);
		// Unlike the crash test, the ad flag here is true after 0.1 seconds, and the first crash
		// shows the revive screen.
		Assert.True(Komunikacija.imaVideoReklame);

		Trigger(impact, "Ptica");
		Assert.True(kontrola.revievEkran.activeSelf);
		Assert.True(kontrola.Ptica.GetComponent<Rigidbody>().isKinematic);
		// While the revive screen is up, the bird is held kinematic at y 1.5.
		Assert.Equal(1.5f, kontrola.Ptica.transform.position.y);

		Tap(hud, GameObject.Find("YesDugme"));
		Host.Frame();
		Assert.Contains("Android.PustiVideoReklame(minigames)", Host.Calls);
		Assert.False(kontrola.revievEkran.activeSelf);
		Assert.True(kontrola.HUD.activeSelf);

		// The second crash skips the revive screen and ends the run, so only one revive is offered
		// per run.
		Trigger(impact, "Ptica");
		Assert.False(kontrola.revievEkran.activeSelf);
		Assert.True(kontrola.KrajEkran.activeSelf);
	}

	[Fact]
	public void FlappyFlapReleasedOverPauseAfterAResumeDoesNotPause()
	{
		Kontrola kontrola = Flappy();
		// The pause button sits at (6, 4) in the world, in view of the main camera.
		GameObject pauza = Button("PauzaDugme", null, new Vector3(6, 4, 0));
		Host.Frame();
		Tap(Camera.main, pauza);
		Assert.True(kontrola.PauzaMeni.activeSelf);
		// The game is resumed by hand: normal time, pause menu hidden, HUD shown.
		Time.timeScale = 1;
		kontrola.PauzaMeni.SetActive(false);
		kontrola.HUD.SetActive(true);

		// The press lands at (100, 100), away from the button, and the release lands on the pause
		// button's screen point.
		Host.MouseDown(new Vector3(100, 100, 0));
		Host.Frame();
		Host.MouseUp(Camera.main.WorldToScreenPoint(pauza.transform.position));
		Host.Frame();
		// Time stays at 1 and the menu stays hidden, so a release over the button after a press
		// elsewhere does not pause.
		Assert.Equal(1f, Time.timeScale);
		Assert.False(kontrola.PauzaMeni.activeSelf);
	}

	[Fact]
	public void BoughtGameGetsNoRevive()
	{
		// The ad flag is on, as in the revive test, but the KupioIgru pref is set; the crash must
		// still go straight to the end screen.
		Komunikacija.imaVideoReklame = true;
		PlayerPrefs.SetString("KupioIgru", "da");
		Kontrola kontrola = Flappy();
		var impact = new GameObject("Impact").AddComponent<Impact>();
		Host.Frame();

		Trigger(impact, "Ptica");
		Assert.False(kontrola.revievEkran.activeSelf);
		Assert.True(kontrola.KrajEkran.activeSelf);
	}

	// ---- Spikes ----

	/// A prefab as the game holds it: an asset (out of the scene) with the given components.
	internal static GameObject Prefab(string name, params Type[] components)
	{
		var go = new GameObject(name, components);
		Host.Prefab("Test/" + name, go);
		return go;
	}

	/// The Spikes scene: the fish "SveRibe", its spike walls, bubble, coin and text prefabs, and the screens.
	static KontrolaRibe Spikes()
	{
		Komunikacija.imaVideoReklame = false;
		Camera main = NewCamera("Main Camera", Vector3.zero, "MainCamera");
		var riba = Inactive<KontrolaRibe>("SveRibe");
		riba.gameObject.AddComponent<Rigidbody>();
		riba.gameObject.AddComponent<CapsuleCollider>();
		riba.glavnaKamera = main;
		var zidovi = Inactive<PreprekeLevoDesno>("Prepreke");
		// Each side gets eight walls with an Animation, and the bounce test expects exactly one
		// left wall to play.
		zidovi.preprekeDesno = Enumerable.Range(0, 8).Select(i => new GameObject("d" + i, typeof(Animation))).ToArray();
		zidovi.preprekeLevo = Enumerable.Range(0, 8).Select(i => new GameObject("l" + i, typeof(Animation))).ToArray();
		zidovi.gameObject.SetActive(true);
		riba.Prepreke = zidovi.gameObject;
		GameObject mehur = Prefab("mehur", typeof(Rigidbody), typeof(DestroyEffect));
		// The same bubble prefab fills all three slots.
		riba.mehurici = new[] { mehur, mehur, mehur };
		riba.pomoc = Prefab("Pomoc", typeof(Animation), typeof(BoxCollider));
		riba.tekstposleSkupljenogNovcica = Prefab("Tekst");
		// Wire runs after the hand-set fields, and it skips fields already set, so the camera,
		// prefabs and Prepreke are kept.
		Wire(riba);
		foreach (GameObject screen in new[] { riba.HUD, riba.revievEkran, riba.revievKolajder, riba.KrajEkran, riba.pauzaGame }) screen.SetActive(false);
		riba.gameObject.SetActive(true);
		Host.Frame();
		return riba;
	}

	[Fact]
	public void SpikesBouncesSetSpikesAndCoinsAndASpikeEndsTheRun()
	{
		PlayerPrefs.SetInt("brojKoina", 10);
		KontrolaRibe riba = Spikes();
		var hud = Inactive<HUDSpikes>("HUDSpikes");
		// HUDSpikes shares the fish's HUD and pause screen objects.
		hud.HUD = riba.HUD;
		hud.pauzaGame = riba.pauzaGame;
		hud.gameObject.SetActive(true);
		Rigidbody body = riba.GetComponent<Rigidbody>();

		Host.Tap(new Vector3(100, 100, 0));
		Assert.True(riba.HUD.activeSelf);
		Assert.Equal(3f, body.velocity.x);

		// Hitting "desno" raises the progress to 1 and flips the x velocity from 3 to -3.
		Collide(riba, "desno");
		Assert.Equal("1", riba.ProgressTxt.text);
		Assert.Equal(-3f, body.velocity.x);
		Host.Run(0.2f);
		var zidovi = riba.Prepreke.GetComponent<PreprekeLevoDesno>();
		Assert.Single(zidovi.preprekeLevo, p => p.GetComponent<Animation>().IsPlaying("preprekaLevo"));
		Host.Run(0.15f);
		GameObject coin = GameObject.Find("Pomoc(Clone)");
		// After 0.15 seconds more, a coin clone is expected with its x between -1.9 and -1.5.
		Assert.InRange(coin.transform.position.x, -1.9f, -1.5f);

		riba.SendMessage("OnTriggerEnter", coin.GetComponent<Collider>());
		Assert.Equal("1", riba.brojCoina.text);
		// Colliding with "Prep1" ends the run; score 1 is saved, and the coin takes brojKoina from
		// 10 to 11.
		Collide(riba, "Prep1");

		Assert.True(riba.KrajEkran.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("score"));
		Assert.Equal(11, PlayerPrefs.GetInt("brojKoina"));

		// Escape still opens the pause screen after the end screen shows.
		Host.KeyDown(KeyCode.Escape); Host.Frame(); Host.KeyUp(KeyCode.Escape); Host.Frame();
		Assert.True(riba.pauzaGame.activeSelf);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void SpikesBubblesComeBackOnlyAfterTheLastOnesAreGone()
	{
		// emituj is static and is cleared before the scene is built.
		DestroyEffect.emituj = false;
		KontrolaRibe riba = Spikes();
		int Bubbles() => Object.FindObjectsOfType<DestroyEffect>().Length;

		// Two taps lead to three live bubbles after 0.2 seconds.
		Host.Tap(new Vector3(100, 100, 0));
		Host.Tap(new Vector3(100, 100, 0));
		Host.Run(0.2f);
		Assert.Equal(3, Bubbles());

		// After 0.5 seconds more, none are left, and only then does a new tap bring one back.
		Host.Run(0.5f);
		Assert.Equal(0, Bubbles());
		Host.Tap(new Vector3(100, 100, 0));
		Assert.Equal(1, Bubbles());
	}

	// ---- Monkey ----

	[Fact]
	public void MonkeyShotHitsAMonkeyForACoinAndFreesTheNextShot()
	{
		// All six static flags are cleared, so state left by an earlier game cannot block
		// shooting.
		kontrolaMajmuni.krajIgre = kontrolaMajmuni.pauza = kontrolaMajmuni.tutorijal = false;
		kontrolaMajmuni.blokirajPucanje = kontrolaMajmuni.aktivnaBomba = kontrolaMajmuni.aktivnoSmanjivanje = false;
		Camera hud = NewCamera("HudCamera", Vector3.zero);
		var igra = Inactive<kontrolaMajmuni>("kontrolaMajmuni");
		igra.HudCamera = hud;
		// One Banana prefab serves all three fields, so every shot is found by its clone name.
		igra.metakPrefab = igra.metakSmanjivanjePrefab = igra.bombaPrefab = Prefab("Banana", typeof(KretanjeBanana), typeof(BoxCollider2D));
		igra.pustiZvuk = Wire(new GameObject("Zvuci").AddComponent<kontrolaZvukaMajmuni>());
		igra.upaliEkran = Wire(Inactive<kontrolerEkrana>("EkraniMajmuni"));
		// Wire runs after the hand-set fields and keeps them.
		Wire(igra);
		// MajmunGore needs a 2D collider to be passed as the other party of the shot's trigger.
		igra.MajmunGore.AddComponent<BoxCollider2D>();
		// The effect starts hidden, so the hit switching it on is visible.
		igra.efekatGore.SetActive(false);
		GameObject pauza = Button("PauzaDugme", null, new Vector3(3, 0, 0));
		igra.gameObject.SetActive(true);
		Host.Frame();

		Host.Tap(new Vector3(100, 100, 0));
		GameObject shot = GameObject.Find("Banana(Clone)");
		Assert.InRange(Vector3.Distance(igra.pozNisana.position, shot.transform.position), 0f, 0.5f);
		Assert.Equal("1", igra.HudScoreTXT.text);
		Assert.True(igra.sfera.GetComponent<Animation>().IsPlaying("pucanjeAnim"));
		// A second tap while the first shot is live leaves the score at 1.
		Host.Tap(new Vector3(100, 100, 0));
		Assert.Equal("1", igra.HudScoreTXT.text);

		shot.SendMessage("OnTriggerEnter2D", igra.MajmunGore.GetComponent<Collider2D>());
		Assert.Equal("1", igra.HudCoinsTXT.text);
		Assert.True(igra.MajmunGore.GetComponent<Animation>().IsPlaying("MajmunEfekat"));
		Assert.True(igra.efekatGore.activeSelf);
		Host.Frame();
		// Unity's == reports the destroyed shot as null once the frame has run.
		Assert.True(shot == null);

		// With the shot gone, the next tap fires again: score 2, while the coins stay at 1.
		Host.Tap(new Vector3(100, 100, 0));
		Assert.Equal("2", igra.HudScoreTXT.text);
		Assert.Equal("1", igra.HudCoinsTXT.text);

		Tap(hud, pauza);
		Assert.True(igra.upaliEkran.ekrani[2].activeSelf);
	}

	// ---- Smash ----

	/// The Smash scene: "GlavnaKontrola" with its sounds and screens; the gameplay screen drops a pool of fifteen
	/// zombies "ZombiObican{i}" (two children each, falling at 3 a second) from y 4.
	static glavnaKontrola Smash(out Camera main)
	{
		main = NewCamera("Main Camera", Vector3.zero, "MainCamera");
		var igra = Wire(Inactive<glavnaKontrola>("GlavnaKontrola"));
		igra.pustiZvuk = Wire(new GameObject("Zvuci").AddComponent<KontrolaZvukaSmash>());
		// The gameplay screen is inactive when PustajZombije is added, and it stays inactive until
		// its holder is set.
		igra.gameplayEkran.SetActive(false);
		var pustaj = igra.gameplayEkran.AddComponent<PustajZombije>();
		// The game and the dropper share one holder transform at y 4.
		igra.holderZombija = pustaj.obicniHolder = new GameObject("Zombiji").transform;
		igra.holderZombija.position = new Vector3(0, 4, 0);
		GameObject fleka = Prefab("fleka");
		for (int i = 0; i < 15; i++)
		{
			GameObject z = Button("ZombiObican" + i, igra.holderZombija, new Vector3(0, 6, 0));
			z.SetActive(false);
			new GameObject("telo", typeof(Animation)).transform.SetParent(z.transform);
			new GameObject("senka").transform.SetParent(z.transform);
			var k = z.AddComponent<kretanjeZombija>();
			// One prefab serves all five fleka fields and Zvezdice.
			k.fleka1 = k.fleka2 = k.fleka3 = k.fleka4 = k.fleka5 = k.Zvezdice = fleka;
			k.brzinaZombija = -3;
		}
		igra.gameObject.SetActive(true);
		Host.Frame();
		return igra;
	}

	/// <summary>
	/// Sends a single Began touch at the target's screen point as seen by the given camera.
	/// </summary>
	internal static void Touch(Camera camera, GameObject target) =>
		Host.Touches(new Touch { phase = TouchPhase.Began, position = camera.WorldToScreenPoint(target.transform.position) });

	[Fact]
	public void SmashKillsPayAndTheFifthMissEndsTheGame()
	{
		PlayerPrefs.SetInt("brojKoina", 10);
		// This static flag is cleared so that its being set at the end counts.
		KontrolaEnergija.odigraoMiniIgricu = false;
		glavnaKontrola igra = Smash(out Camera main);
		GameObject hudPauza = new GameObject("HUDPauza");
		var gasi = Inactive<GasiHUDSmash>("GasiHUD");
		gasi.hudPauza = hudPauza;
		gasi.transform.SetParent(igra.pauzaEkran.transform);
		gasi.gameObject.SetActive(true);
		// The buttons sit at y -100, away from the zombies near y 4, at x 0, 3 and -3, so each tap
		// hits one button.
		GameObject start = Button("StartDugme", igra.pocetniEkran.transform, new Vector3(0, -100, 0));
		GameObject pauza = Button("PauzaDugme", igra.gameplayEkran.transform, new Vector3(3, -100, 0));
		GameObject resume = Button("ResumeDugme1", igra.pauzaEkran.transform, new Vector3(-3, -100, 0));

		Tap(main, start);
		Assert.True(igra.gameplayEkran.activeSelf);
		Tap(main, pauza);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(hudPauza.activeSelf);
		Tap(main, resume);
		Assert.Equal(1f, Time.timeScale);

		GameObject z5 = igra.holderZombija.GetChild(5).gameObject;
		// The test waits up to 600 frames for zombie 5 to be let out.
		for (int frame = 0; frame < 600 && !z5.activeSelf; frame++) Host.Frame();
		// The five lanes are spaced 3.556 apart around 0, and the zombie's x must fall within 0.01
		// of one of them.
		float[] lanes = { -7.111f, -3.556f, 0f, 3.556f, 7.111f };
		Assert.Contains(lanes, x => Mathf.Abs(x - z5.transform.position.x) < 0.01f);
		Touch(main, z5);
		Host.Frame();
		Assert.Equal("1", igra.brojUbistvaTXT.text);
		Assert.NotNull(GameObject.Find("fleka(Clone)"));
		// After 0.55 seconds the killed zombie is inactive and the coin count reads 1.
		Host.Run(0.55f);
		Assert.False(z5.activeSelf);
		Assert.Equal("1", igra.brojCoinaTXT.text);

		// FindObjectOfType skips inactive objects, so each pass finds a live zombie if there is
		// one. Each BlokadaDole trigger counts one miss, and one frame advances per pass.
		for (int miss = 0; miss < 5; Host.Frame())
		{
			kretanjeZombija z = Object.FindObjectOfType<kretanjeZombija>();
			if (z != null) { Trigger(z, "BlokadaDole"); miss++; }
		}
		// The end screen is not shown at once after the fifth miss; it appears within one second.
		Assert.False(igra.krajEkran.activeSelf);
		Host.Run(1f);
		Assert.True(igra.krajEkran.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("Score"));
		Assert.Equal(11, PlayerPrefs.GetInt("brojKoina"));
		Assert.True(KontrolaEnergija.odigraoMiniIgricu);
	}

	[Fact]
	public void TouchingAZombieThatMustPassEndsSmash()
	{
		glavnaKontrola igra = Smash(out Camera main);
		GameObject propus = igra.holderZombija.GetChild(3).gameObject;
		// Zombie 3 is renamed and marked Propusti before being switched on.
		propus.name = "ZombiPropus3";
		propus.GetComponent<kretanjeZombija>().Propusti = true;
		propus.SetActive(true);

		Touch(main, propus);
		Host.Frame();
		// The static KrajIgre is set within one frame of the touch, and the end screen follows
		// within 0.7 seconds.
		Assert.True(glavnaKontrola.KrajIgre);
		Host.Run(0.7f);
		Assert.True(igra.krajEkran.activeSelf);
	}

	[Fact]
	public void PooledSpeedingZombieReentersAtItsFirstSpeed()
	{
		Smash(out Camera main);
		// Other gives an inactive object that carries a collider, which is activated only once its
		// zombie fields are set.
		GameObject go = Other("ZombiUbrzav");
		go.transform.position = new Vector3(0, 4, 0);
		var z = go.AddComponent<kretanjeZombija>();
		z.UbrazavaOdPola = true;
		z.brzinaZombija = -2;
		go.SetActive(true);
		Host.Frame();
		// Moved from y 4 down to y -1, the zombie reaches speed -5 within 0.05 seconds.
		go.transform.position = new Vector3(0, -1, 0);
		Host.Run(0.05f);
		Assert.Equal(-5f, z.brzinaZombija);

		// After the BlokadaDole trigger, reactivating the zombie brings back its first speed, -2.
		Trigger(z, "BlokadaDole");
		go.SetActive(true);
		Assert.Equal(-2f, z.brzinaZombija);
	}
}

// Shared test setup: the host's state is global, so tests run one at a time, each on a fresh host and data folder.
// Helpers build what a scene would hold: cameras, tappable objects (a box collider), and taps through a camera; and the
// objects several tests' scenes hold alike: scene 0's "Komunikacija", scene 1's loader, a room's loader, sounds, pet,
// dialogs and screen flow. Two room fixtures build on them: SobaTest (the room's parts built by each test) and
// HudScenaTest (the room loaded as a scene, with the coin and level controllers).
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
	protected readonly string dataPath;

	protected GameTest()
	{
		dataPath = Path.Combine(Path.GetTempPath(), "program-tests", Guid.NewGuid().ToString("N"));
		Host.Reset(dataPath);
	}

	/// An orthographic camera at z -10 looking along +z (a HUD camera, or the main one when tagged "MainCamera").
	protected static Camera NewCamera(string name, Vector3 position, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(position.x, position.y, -10f);
		var camera = go.AddComponent<Camera>();
		camera.orthographic = true;
		return camera;
	}

	/// The HUD camera, named as the scripts find it ("HUDCamera"), looking at x.
	protected static Camera NewHudCamera(float x = 0f) => NewCamera("HUDCamera", new Vector3(x, 0f, 0f));

	/// The main camera (Camera.main), looking at x.
	protected static Camera NewMainCamera(float x = 0f) => NewCamera("Main Camera", new Vector3(x, 0f, 0f), "MainCamera");

	/// An object the scripts' raycasts can hit by name.
	protected static GameObject Button(string name, Transform parent, Vector3 position)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent, false);
		go.transform.position = position;
		go.AddComponent<BoxCollider>();
		return go;
	}

	/// Press and release on an object, as the player's finger would, seen through a camera.
	protected static void Tap(Camera camera, GameObject target) => Host.Tap(camera.WorldToScreenPoint(target.transform.position));

	/// A key pressed in one frame and released in the next (Escape is the device's Back key).
	protected static void PressKey(KeyCode key)
	{
		Host.KeyDown(key);
		Host.Frame();
		Host.KeyUp(key);
		Host.Frame();
	}

	/// An object under parent (a root when null).
	protected static GameObject Child(string name, Transform parent, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent, false);
		go.SetActive(active);
		return go;
	}

	/// An inactive object, so that what a test adds to it wakes only once the test has set its fields.
	protected static GameObject Inactive(string name, Transform parent = null) => Child(name, parent, false);

	protected static T Inactive<T>(string name, Transform parent = null) where T : Component =>
		Inactive(name, parent).AddComponent<T>();

	/// Objects name0, name1, … under parent, inactive unless asked.
	protected static GameObject[] Many(string name, int count, Transform parent = null, bool active = false) =>
		Enumerable.Range(0, count).Select(i => Child(name + i, parent, active)).ToArray();

	/// The indices of the active objects.
	protected static int[] Shown(GameObject[] objects) =>
		Enumerable.Range(0, objects.Length).Where(i => objects[i].activeSelf).ToArray();

	protected static Material NewMaterial() => new Material(Shader.Find("Standard"));

	/// A white texture of size × size (white is no makeup and no polish).
	protected static Texture2D White(int size = 16)
	{
		var texture = new Texture2D(size, size);
		texture.SetPixels(Enumerable.Repeat(Color.white, size * size).ToArray());
		return texture;
	}

	/// Scene 0's "Komunikacija" (the native bridge, kept across loads) with its five textures, white, set before Awake
	/// as the inspector sets them, and the sign-in service on its child "GooglePlay" as saljiSkor. host/Start.cs's
	/// Player.BuildScene0 builds it with the rest of scene 0.
	protected static Komunikacija NewKomunikacija(int size = 2)
	{
		var k = Inactive<Komunikacija>("Komunikacija");
		k.tekturaZaNokti = White(size); k.tekturaZaNoktiBezStikera = White(size); k.tekturaMaskaZaGlitter = White(size);
		k.tekturaZaSminku = White(size); k.tekturaZaSminkuGlitter = White(size);
		k.saljiSkor = Child("GooglePlay", k.transform).AddComponent<GPlaySkripta>();
		k.gameObject.SetActive(true);
		return k;
	}

	/// Registers scene 1, the between-scenes loader, as the start builds it: it loads BeetweenScenesManager.sceneToLoad.
	protected static void RegisterLoaderScene() => Host.Scene(1, "MedjuScena", () => Player.BuildScene1());

	/// A room's loader: switched on, it loads scene 1.
	protected static GameObject NewRoomLoader()
	{
		var loader = Inactive<Loader>("Loader");
		loader.loader_bar = Child("loader_bar", loader.transform).transform;
		return loader.gameObject;
	}

	/// A room's sound player, "SoundController" as QuitGameDialog finds it: 90 sounds, each with a clip (a second long);
	/// looping ones keep playing.
	protected static KontrolaZvuka NewSounds(bool loop = false)
	{
		var k = new GameObject("SoundController").AddComponent<KontrolaZvuka>();
		k.Zvuci = Enumerable.Range(0, 90).Select(i =>
		{
			var s = k.gameObject.AddComponent<AudioSource>();
			s.clip = Resources.Load<AudioClip>("Zvuci/zvuk" + i);
			s.loop = loop;
			return s;
		}).ToArray();
		k.zvuciImplementirani = true;
		return k;
	}

	/// "13.GladnaExt(24 i 25)": the hungry idle sends it which clip to play.
	protected static GameObject NewHungrySound()
	{
		var hungry = new GameObject("13.GladnaExt(24 i 25)");
		hungry.AddComponent<AudioSource>();
		var sound = hungry.AddComponent<PodesiZvukGladna>();
		sound.anim24 = Resources.Load<AudioClip>("Zvuci/anim24");
		sound.anim25 = Resources.Load<AudioClip>("Zvuci/anim25");
		return hungry;
	}

	/// The pet's animations: 100, each setting BrojAnimacije to its own index and staying (no click block, no return to
	/// idle). With plainIdle every idle is animation 0; else the idle follows the needs.
	protected static T NewPet<T>(KontrolaZvuka sounds, bool plainIdle = false) where T : KontrolaAnimacija
	{
		var go = Inactive("Animacije");
		var a = go.AddComponent<T>();
		a.niz_animacija = Enumerable.Range(0, 100).Select(i => new KontrolaAnimacija.Animacija
			{ brojka_animacije = i, blokirajKlik = false, vraca_se_u_idle = false }).ToArray();
		a.avatarAnimatorKuce = go.AddComponent<Animator>();
		a.pustiZvuk = sounds;
		a.samoObicanIdle = plainIdle;
		a.objekatZaSlushanje = new GameObject("Slusanje");
		a.trideSve = Inactive("Sve3D");
		go.SetActive(true);
		return a;
	}

	/// A room's dialogs: KontrolaDijaloga on "Dijalozi" with its 28 dialogs, hidden.
	protected static KontrolaDijaloga NewDialogs(KontrolaZvuka sounds, KontrolaAnimacija pet)
	{
		var d = new GameObject("Dijalozi").AddComponent<KontrolaDijaloga>();
		d.pustiZvuk = sounds;
		d.animacije = pet;
		d.dijaloziSvi = Many("Dijalog", 28, d.transform);
		return d;
	}

	/// A room's screen flow on "KontrolaProtokaKrozEkrane" with what it switches: three 3D and three HUD room views, 20
	/// full screens (those the scripts know by name so named), the dialogs, 12 bubbles, the objects all rooms share,
	/// the loader (a plain object) and the reward dialog's text and pictures. Unstarted, it lays out nothing and only
	/// serves the rooms' and dialogs' calls.
	protected static KontrolaProtokaKrozEkrane NewFlow(KontrolaZvuka sounds, KontrolaAnimacija pet, TipSobe room,
		bool started = true)
	{
		var go = Inactive("KontrolaProtokaKrozEkrane");
		var k = go.AddComponent<KontrolaProtokaKrozEkrane>();
		k.aktivnaSoba = room;
		k.animacije = pet;
		k.kojiZvuk = sounds;
		k.ekrani3d = go.AddComponent<KontrolaEkrana3D>();
		k.ekrani3d.sobe3D = Many("Soba3D", 3);
		k.ekrani3d.sve3D = new GameObject("Sve3D");
		k.hudEkrani = go.AddComponent<KontrolaEkranaHUD>();
		k.hudEkrani.sobe2D = Many("Soba2D", 3);
		k.fullscreenEkrani = go.AddComponent<KontrolaFullScreenEkrana>();
		GameObject[] screens = k.fullscreenEkrani.ekraniFullScreen = Many("Ekran", 20);
		screens[2].name = "2LevelUpEkran";
		screens[6].name = "6ShopZaCoinsEkran";
		screens[17].name = "17LevelUpEkranRaste";
		k.dijalozi = NewDialogs(sounds, pet);
		k.kontrolaBubbles = go.AddComponent<KontrolaBubbles>();
		k.kontrolaBubbles.bubbles = Many("Bubble", 12);
		k.kontrolaBubbles.animacije = pet;
		k.ZajednickoZaSobe = new GameObject("ZajednickoZaSobe");
		k.mainRoom = new GameObject("MainRoom");
		k.mainLoader = Inactive("Loader");
		k.rewardText = new GameObject("RewardText").AddComponent<TextMesh>();
		k.rewardObjekti = new[] { new GameObject("Koini"), new GameObject("Beba") };
		k.enabled = started;
		go.SetActive(true);
		return k;
	}

	/// The achievement counter "brojacAchivement" the scripts send events to, with the sign-in stand-in on "GooglePlay".
	protected static void NewAchievements()
	{
		var gPlay = new GameObject("GooglePlay").AddComponent<GPlaySkripta>();
		new GameObject("brojacAchivement").AddComponent<AchCounter>().gPlay = gPlay;
	}

	/// A room's HUD button with its meter, as DugmeSoba draws it.
	protected static DugmeSoba NewRoomButton(string name, Transform parent, Vector3 position, bool active = true)
	{
		GameObject button = Button(name, parent, position);
		button.SetActive(false);
		var meter = button.AddComponent<DugmeSoba>();
		meter.energijaText = Child("Tekst", button.transform).AddComponent<TextMesh>();
		meter.particle = Child("Partikl", button.transform);
		meter.crvenoSve = Inactive("Crveno", button.transform);
		meter.crvenoSve.AddComponent<Animator>();
		meter.crvenoSve.AddComponent<CrvenoZaDugme>();
		meter.gradColor = new Gradient();
		meter.progressGame = Child("Progres", button.transform).transform;
		meter.bojaProgress1 = Child("Boja1", button.transform).AddComponent<SpriteRenderer>();
		meter.bojaProgress2 = Child("Boja2", button.transform).AddComponent<SpriteRenderer>();
		button.SetActive(active);
		return meter;
	}
}

/// The bathroom, bedroom and photo tests' room: the HUD camera looks at x 100 (buttons there), the main camera at x 0
/// (the 3D room), and the sounds; each test builds its room, pet and flow. A script's exception fails the test.
public abstract class SobaTest : GameTest, IDisposable
{
	protected readonly Camera hud;
	protected readonly Camera main;
	protected readonly KontrolaZvuka zvuci;

	protected SobaTest()
	{
		hud = NewHudCamera(100f);
		main = NewMainCamera();
		KontrolaEnergija.bolestanJe = KontrolaEnergija.umoranJe = KontrolaEnergija.gladanJe = KontrolaEnergija.smorenJe = false;
		KontrolaEnergija.mozeDaKaki = false;
		KontrolaAnimacija.zabranaKlika = KontrolaAnimacija.PromenioOutfit = false;
		KontrolaAnimacija.RadujeSeZbogPromeneDekora = KontrolaAnimacija.BioUManikir = false;
		LevelUpEkran.posleLevelUp = KontrolaDijaloga.aktivanDijalog = Komunikacija.Chartboost = SpavacaSoba.spavaAvatar = false;
		CoinsKontroler.brojKoina = 0;
		zvuci = NewSounds();
	}

	public void Dispose() => Assert.DoesNotContain(Host.Log, l => l.StartsWith("Exception"));
}

/// A room loaded as a scene: the HUD camera at x 0, Komunikacija, the sounds, the pet (plain idle), the screen flow whose
/// full screens and dialogs a test gives scripts with Na, the coin counter on "CoinsController", the level controller on
/// "LevelController" and the achievement counter.
public abstract class HudScenaTest : GameTest
{
	protected Camera hud;
	protected KontrolaZvuka zvuk;
	protected KontrolaAnimacija animacije;
	protected KontrolaProtokaKrozEkrane protok;
	protected KontrolaDijaloga dijalozi;
	protected CoinsKontroler koini;
	protected LevelKontroler nivo;
	protected GameObject[] ekrani, dijalog;
	int dugmad;

	/// Loads scene `scene` holding the room; Start runs on the next frame, so a test adds its screens first.
	protected void Soba(int scene = 2)
	{
		Komunikacija.Chartboost = Komunikacija.prikaziSpecial = Komunikacija.prikaziDaily = Komunikacija.imaVideoReklame = false;
		Komunikacija.updateDostupan = Komunikacija.upaliVolumeEkran = KontrolaDijaloga.aktivanDijalog = false;
		Komunikacija.ImaNet = true; Komunikacija.dobitakVideo = 100; Komunikacija.brojDanaDaily = 0;
		Frizider7Potions.shopIzFrizidera = ShopZaCoinsEkran.buyFullGameIzShopa = SviranjeSoba.shopIzSobeSviranje = false;
		KontrolaProtokaKrozEkrane.kojaSoba = 0;
		KontrolaProtokaKrozEkrane.otvoriDressUpNaPocetku = KontrolaProtokaKrozEkrane.izMiniIgrica = false;
		LevelKontroler.levelText = "LEVEL"; LevelUpEkran.posleLevelUp = BeetweenScenesManager.povecaoJeModel = false;
		Host.Scene(scene, "Soba", Build);
		Application.LoadLevel(scene);
		Host.Frame();
	}

	void Build()
	{
		hud = NewHudCamera();
		NewKomunikacija();
		zvuk = NewSounds();
		animacije = NewPet<KontrolaAnimacija>(zvuk, plainIdle: true);
		protok = NewFlow(zvuk, animacije, TipSobe.Dnevna);
		dijalozi = protok.dijalozi;
		ekrani = protok.fullscreenEkrani.ekraniFullScreen;
		dijalog = dijalozi.dijaloziSvi;
		koini = new GameObject("CoinsController").AddComponent<CoinsKontroler>();
		koini.brojCoinaTextovi = new[] { new GameObject("BrojKoina").AddComponent<TextMesh>() };
		nivo = Na<LevelKontroler>(Inactive("LevelController"));
		protok.lvlKontroler = nivo;
		nivo.gameObject.SetActive(true);
		NewAchievements();
	}

	/// Adds a script to an object and fills its inspector fields: the scene's shared parts by type, and for each empty
	/// engine component or GameObject field a child of that name holding it. Arrays are the test's to set.
	protected T Na<T>(GameObject go) where T : MonoBehaviour
	{
		T c = go.AddComponent<T>();
		var shared = new UnityEngine.Object[] { hud, zvuk, animacije, protok, dijalozi, koini, nivo };
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			UnityEngine.Object s = Array.Find(shared, o => o != null && f.FieldType.IsInstanceOfType(o));
			if (s != null) f.SetValue(c, s);
			else if (f.GetValue(c) != null && !f.GetValue(c).Equals(null)) continue;
			else if (f.FieldType == typeof(GameObject)) f.SetValue(c, Child(f.Name, go.transform));
			else if (typeof(Component).IsAssignableFrom(f.FieldType) && f.FieldType.Assembly == typeof(GameObject).Assembly
				&& !typeof(MonoBehaviour).IsAssignableFrom(f.FieldType))
				f.SetValue(c, Child(f.Name, go.transform).AddComponent(f.FieldType));
		}
		return c;
	}

	/// A tappable button on a screen or dialog, each at its own place on the HUD.
	protected GameObject Dugme(string name, GameObject parent)
	{
		int n = dugmad++;
		return Button(name, parent.transform, new Vector3(-8f + n % 10 * 1.7f, -4f + n / 10 * 1.5f, 0f));
	}

	protected void Tap(GameObject button) => Tap(hud, button);
	protected static void TapPrazno() => Host.Tap(new Vector3(2f, 2f, 0f));
}

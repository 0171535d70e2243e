// Red Hands, rock–paper–scissors, the violin and piano rooms, and the small mini-game screens.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using Xunit;
using static MiniGamesTests;
using Random = UnityEngine.Random;

/// <summary>
/// Tests for Red Hands, rock–paper–scissors, the violin and piano rooms and the small mini-game
/// screens. Random is seeded where a game draws, so each test knows the outcome.
/// </summary>
public class RedHandsAndRoomsTests : GameTest
{
	/// Seeds Random so that the next draw the game makes is one the test wants.
	static void Seed(Func<bool> wanted)
	{
		// Tries seeds 0, 1, 2 and so on until wanted is true, then reseeds with that seed, because
		// wanted has used up draws. The game's next draw then repeats the one wanted saw; if seed
		// 0 fails and 1 passes, the final InitState is 1. It does not stop if no seed works.
		int seed = 0;
		for (Random.InitState(seed); !wanted(); Random.InitState(++seed)) { }
		Random.InitState(seed);
	}

	/// The Red Hands screen switcher "Ekrani" over five inactive screens: tutorial, gameplay, pause, start, end.
	static kontrolerEkrana Screens()
	{
		var ekrani = Inactive<kontrolerEkrana>("Ekrani");
		// Index order matters: screen 0 is the tutorial, 1 gameplay, 2 pause, 3 start and 4 end,
		// as the asserts below read them.
		ekrani.ekrani = Enumerable.Range(0, 5).Select(i => new GameObject("Ekran" + i)).ToArray();
		foreach (GameObject screen in ekrani.ekrani)
		{
			screen.transform.SetParent(ekrani.transform);
			screen.SetActive(false);
		}
		return ekrani;
	}

	/// The sound holder "SVIZVUCIRedHads", with looping clips so that a playing loop shows.
	static kontrolaZvukaRedHands Sounds()
	{
		var zvuci = Wire(new GameObject("SVIZVUCIRedHads").AddComponent<kontrolaZvukaRedHands>());
		foreach (AudioSource source in zvuci.Zvuci)
		{
			// Looping clips keep isPlaying true until a sound is stopped, so a test can see
			// whether it was ever started.
			source.clip = Resources.Load<AudioClip>("zvuk");
			source.loop = true;
		}
		return zvuci;
	}

	// ---- Red Hands ----

	[Fact]
	public void RedHandsScreensGoFromStartToGameplayToPauseAndRestartIntoGameplay()
	{
		PlayerPrefs.SetInt("MuzikaOn", 1);
		// Static flags cleared; with Resteratovano false, the switcher opens on start screen 3.
		kontrolaRuku.KrajIgre = false;
		kontrolerEkrana.Resteratovano = false;
		kontrolerEkrana ekrani = null;
		kontrolaZvukaRedHands zvuci = null;
		Camera main = null, hud = null;
		// The builder runs on every load of level 13, so the restart below builds a fresh
		// switcher; NotSame checks that.
		Host.Scene(13, "RedHands", () =>
		{
			main = NewCamera("Main Camera", Vector3.zero, "MainCamera");
			hud = NewCamera("HudCamera", new Vector3(100, 0, 0));
			zvuci = Sounds();
			ekrani = Screens();
			ekrani.ekrani[1].AddComponent<gameplayEkran>();
			Button("PauzaDugme", ekrani.ekrani[1].transform, new Vector3(3, 0, 0));
			ekrani.ekrani[2].AddComponent<pauseEkran>().loader = new GameObject("loader");
			Button("RestartDugme", ekrani.ekrani[2].transform, new Vector3(-3, 0, 0));
			var start = ekrani.ekrani[3].AddComponent<PocetniEkran>();
			start.hudKamera = hud;
			start.holderZvuci = zvuci;
			Button("Naslov", ekrani.ekrani[3].transform, new Vector3(100, 0, 0));
			ekrani.gameObject.SetActive(true);
		});
		Application.LoadLevel(13);
		Host.Frame();
		Host.Frame();
		Assert.Equal(new[] { false, false, false, true, false }, ekrani.ekrani.Select(e => e.activeSelf));

		Tap(hud, GameObject.Find("Naslov"));
		Host.Frame();
		Assert.Equal(new[] { false, true, false, false, false }, ekrani.ekrani.Select(e => e.activeSelf));
		Assert.True(zvuci.Zvuci[2].isPlaying);

		// Pause stops sound 2, which started when gameplay opened.
		Tap(main, GameObject.Find("PauzaDugme"));
		Assert.Equal(new[] { false, false, true, false, false }, ekrani.ekrani.Select(e => e.activeSelf));
		Assert.False(zvuci.Zvuci[2].isPlaying);

		kontrolerEkrana first = ekrani;
		// Restart reloads level 13, and the new switcher opens straight on gameplay, not on the
		// start screen.
		Tap(main, GameObject.Find("RestartDugme"));
		Host.Frame();
		Assert.NotSame(first, ekrani);
		Assert.Equal(new[] { false, true, false, false, false }, ekrani.ekrani.Select(e => e.activeSelf));
	}

	[Fact]
	public void BackInPlayPausesAndBackInThePauseResumes()
	{
		kontrolaRuku.KrajIgre = Komunikacija.Chartboost = false;
		// Resteratovano true makes the switcher open on gameplay, as after a restart.
		kontrolerEkrana.Resteratovano = true;
		kontrolerEkrana ekrani = Screens();
		ekrani.ekrani[1].AddComponent<gameplayEkran>();
		ekrani.ekrani[2].name = "PauzaEkran";
		ekrani.ekrani[2].AddComponent<pauseEkran>();
		ekrani.gameObject.SetActive(true);
		Host.Frame();

		// The second time round the pause screen has started, and must not read the Back that opened it.
		for (int i = 0; i < 2; i++)
		{
			PressKey(KeyCode.Escape);
			Assert.Equal(new[] { false, false, true, false, false }, ekrani.ekrani.Select(e => e.activeSelf));
			PressKey(KeyCode.Escape);
			Assert.Equal(new[] { false, true, false, false, false }, ekrani.ekrani.Select(e => e.activeSelf));
		}
	}

	[Fact]
	public void TutorialCloseLeavesOnlyTheTutorialScreenOn()
	{
		Camera hud = NewCamera("HudCamera", Vector3.zero);
		kontrolerEkrana ekrani = Screens();
		var tutorial = ekrani.ekrani[0].AddComponent<TutorijalEkranRedHands>();
		tutorial.HudCamera = hud;
		tutorial.upaliEkran = ekrani;
		GameObject x = Button("xDugmeTutEkran", ekrani.ekrani[0].transform, Vector3.zero);
		ekrani.gameObject.SetActive(true);
		// All five screens are on before the close, so the assert shows that it turns the other
		// four off.
		foreach (GameObject screen in ekrani.ekrani) screen.SetActive(true);
		Host.Frame();

		Tap(hud, x);
		Assert.Equal(new[] { true, false, false, false, false }, ekrani.ekrani.Select(e => e.activeSelf));
	}

	/// A Red Hands hand: izborRuke over one hand sprite whose child is the red overlay.
	static GameObject Hand(string name)
	{
		// The sprite is the hand's first child and the red overlay is that sprite's first child;
		// Redness and sortingOrder read them by these positions.
		var ruka = new GameObject(name, typeof(izborRuke), typeof(Animation));
		var sprite = new GameObject("ruka", typeof(SpriteRenderer));
		sprite.transform.SetParent(ruka.transform);
		new GameObject("crvenilo", typeof(SpriteRenderer)).transform.SetParent(sprite.transform);
		return ruka;
	}

	/// A row of three penalty marks.
	static GameObject PenaltyRow(string name)
	{
		// Each slot's mark starts hidden, and Marks reads them in slot order.
		var row = new GameObject(name, typeof(NegativniPoeni));
		for (int i = 0; i < 3; i++)
		{
			var slot = new GameObject("mesto" + i);
			slot.transform.SetParent(row.transform);
			var mark = new GameObject("znak");
			mark.transform.SetParent(slot.transform);
			mark.SetActive(false);
		}
		return row;
	}

	static bool[] Marks(GameObject row) => row.transform.Cast<Transform>().Select(t => t.GetChild(0).gameObject.activeSelf).ToArray();

	/// The match on the gameplay screen, under the screen switcher (opened on gameplay, as after a restart), with the
	/// two touch zones "GoreKolider" (y 2) and "DoleKolider" (y -2). Random is seeded so that Dole strikes first.
	static kontrolaRuku Match(out Camera main, out kontrolerEkrana ekrani)
	{
		main = NewCamera("Main Camera", Vector3.zero, "MainCamera");
		Sounds();
		ekrani = Screens();
		kontrolerEkrana.Resteratovano = true;
		var ruke = Inactive<kontrolaRuku>("Ruke");
		ruke.transform.SetParent(ekrani.ekrani[1].transform);
		ruke.rukaGore = Hand("rukaGore");
		ruke.rukaDole = Hand("rukaDole");
		ruke.negPoenGore = PenaltyRow("negPoenGore");
		ruke.negPoenDole = PenaltyRow("negPoenDole");
		ruke.Pozadina = new GameObject("Pozadina", typeof(Animation));
		new GameObject("slika").transform.SetParent(ruke.Pozadina.transform);
		Wire(ruke);
		Button("GoreKolider", null, new Vector3(0, 2, 0));
		Button("DoleKolider", null, new Vector3(0, -2, 0));
		ruke.gameObject.SetActive(true);
		ekrani.gameObject.SetActive(true);
		// A first draw below 5 from Range(0, 10) makes Dole the striker; the seed is set just
		// before the match's first frame.
		Seed(() => Random.Range(0, 10) < 5);
		Host.Frame();
		return ruke;
	}

	static void Hit(Camera main, string zone)
	{
		// The touch is followed by one frame, so the match reads it before the caller goes on.
		Touch(main, GameObject.Find(zone));
		Host.Frame();
	}

	/// <summary>
	/// Alpha of the red overlay, the hand sprite's child; 0 means no redness.
	/// </summary>
	static float Redness(GameObject hand) => hand.transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().color.a;

	[Fact]
	public void StrikerTouchUnansweredScoresAndReddensTheLoser()
	{
		kontrolaRuku ruke = Match(out Camera main, out _);
		// Gore defends first: its penalty row shows, and Dole's hand sorts on top at order 2.
		Assert.True(ruke.negPoenGore.activeSelf);
		Assert.False(ruke.negPoenDole.activeSelf);
		Assert.Equal(2, ruke.rukaDole.transform.GetChild(0).GetComponent<Renderer>().sortingOrder);

		Hit(main, "DoleKolider");
		// A strike left unanswered scores 1 for Dole on both texts and reddens Gore's hand to
		// alpha 0.1.
		Host.Run(0.25f);
		Assert.Equal("1", ruke.pobedeDoletxt.text);
		Assert.Equal("1", ruke.pobedeDoleShadowtxt.text);
		Assert.Equal(0.1f, Redness(ruke.rukaGore), 3);
	}

	[Fact]
	public void DefenderAnsweringInTimeSwapsRolesAndClearsPenalties()
	{
		kontrolaRuku ruke = Match(out Camera main, out _);
		// Gore touching while it defends, with no strike to answer, costs it a penalty mark.
		Hit(main, "GoreKolider");
		Host.Run(1.7f);
		Assert.Equal(new[] { true, false, false }, Marks(ruke.negPoenGore));

		// Dole strikes and Gore answers in time: Gore's marks clear, and once the roles swap
		// Dole's row shows and Gore's hand sorts on top.
		Hit(main, "DoleKolider");
		Hit(main, "GoreKolider");
		Host.Run(0.25f);
		Assert.Equal(new[] { false, false, false }, Marks(ruke.negPoenGore));
		Host.Run(2.5f);
		Assert.False(ruke.negPoenGore.activeSelf);
		Assert.True(ruke.negPoenDole.activeSelf);
		Assert.Equal(2, ruke.rukaGore.transform.GetChild(0).GetComponent<Renderer>().sortingOrder);
	}

	[Fact]
	public void ThirdPenaltyGivesTheStrikerAFreeHit()
	{
		kontrolaRuku ruke = Match(out Camera main, out _);
		// Three such touches fill Gore's row. 0.4 s later the free-hit banner shows, and 1.5 s
		// after that it gives way to Gore's lock.
		for (int i = 0; i < 3; i++)
		{
			Hit(main, "GoreKolider");
			Host.Run(1.7f);
		}
		Assert.Equal(new[] { true, true, true }, Marks(ruke.negPoenGore));
		Host.Run(0.4f);
		Assert.True(ruke.FreeHitGore.activeSelf);
		Host.Run(1.5f);
		Assert.False(ruke.FreeHitGore.activeSelf);
		Assert.True(ruke.KatanacGore.activeSelf);

		// While locked, a Gore touch adds no mark, and Dole's free strike scores.
		Hit(main, "GoreKolider");
		Host.Run(0.5f);
		Assert.Equal(new[] { true, true, true }, Marks(ruke.negPoenGore));
		Hit(main, "DoleKolider");
		Host.Run(0.25f);
		Assert.Equal("1", ruke.pobedeDoletxt.text);
	}

	[Fact]
	public void TenthPointEndsTheMatchAndOpensTheEndScreen()
	{
		kontrolaRuku ruke = Match(out Camera main, out kontrolerEkrana ekrani);
		// Nine points, 0.9 s apart, leave the match open; the tenth sets KrajIgre, and the end
		// screen opens between 0.25 and 1.1 s after it.
		for (int i = 0; i < 9; i++)
		{
			Hit(main, "DoleKolider");
			Host.Run(0.9f);
		}
		Assert.Equal("9", ruke.pobedeDoletxt.text);
		Assert.False(kontrolaRuku.KrajIgre);

		Hit(main, "DoleKolider");
		Host.Run(0.25f);
		Assert.True(kontrolaRuku.KrajIgre);
		Assert.False(ekrani.ekrani[4].activeSelf);
		Host.Run(0.85f);
		Assert.True(ekrani.ekrani[4].activeSelf);
		Assert.True(ruke.KrajPobednikDole.activeSelf);
	}

	[Fact]
	public void EndScreenPaysFiftyAndDoubleCoinsStaysUnpaid()
	{
		NewKomunikacija();
		PlayerPrefs.SetInt("brojKoina", 120);
		KontrolaEnergija.odigraoMiniIgricu = false;
		KrajEkranRedHands kraj = null;
		Camera main = null;
		Host.Scene(13, "RedHands", () =>
		{
			main = NewCamera("Main Camera", Vector3.zero, "MainCamera");
			kraj = Wire(Inactive<KrajEkranRedHands>("KrajEkran"));
			kraj.loader.SetActive(false);
			Button("DoubleCoinsDugme", kraj.transform, Vector3.zero);
			kraj.gameObject.SetActive(true);
		});
		Application.LoadLevel(13);
		Host.Frame();
		// The end screen pays 50 on opening: 120 + 50 = 170 saved coins, and it marks a mini game
		// as played.
		Host.Run(0.05f);

		Assert.Equal("50", kraj.CoinsScoreTXT.text);
		Assert.Equal(170, PlayerPrefs.GetInt("brojKoina"));
		Assert.True(KontrolaEnergija.odigraoMiniIgricu);
		Assert.Contains("Android.Reklame(KrajMiniIgrice_RedHands)", Host.Calls);

		// Double coins only asks the platform to buy it; the saved coins stay at 170.
		Tap(main, GameObject.Find("DoubleCoinsDugme"));
		Assert.Contains("Android.BuyDoubleCoins(DoubleCoins)", Host.Calls);
		Assert.Equal(170, PlayerPrefs.GetInt("brojKoina"));

		PressKey(KeyCode.Escape);
		Assert.True(kraj.loader.activeSelf);
	}

	// ---- the rooms ----

	/// The pet's animation controller as the rooms call it, left inactive (its idle machinery is the living room's).
	static KontrolaAnimacija Animations()
	{
		var animacije = Inactive<KontrolaAnimacija>("Animacije");
		// The rooms call the listening object, so it is the one part given here.
		animacije.objekatZaSlushanje = new GameObject("slusanje");
		return animacije;
	}

	[Fact]
	public void RockBeatsThePetsScissorsForFiveSavedCoins()
	{
		PlayerPrefs.SetInt("brojKoina", 120);
		// The saved coins and the static counter both start at 120; the room pays into both.
		CoinsKontroler.brojKoina = 120;
		Camera hud = NewCamera("HudCamera", Vector3.zero);
		var soba = Inactive<PapirKamenMakazeSoba>("PapirKamenMakaze");
		soba.HudCamera = hud;
		soba.animacije = Animations();
		soba.kojiZvuk = new GameObject("Zvuci").AddComponent<KontrolaZvuka>();
		soba.kontrolaProtoka = Inactive<KontrolaProtokaKrozEkrane>("KontrolaProtokaKrozEkrane");
		soba.ZvezdiceNovcic = Prefab("Zvezdice");
		Wire(soba, 3);
		foreach (GameObject ikona in soba.IgracIkonice.Concat(soba.KucheIkonice)) ikona.SetActive(false);
		soba.novcic.SetActive(false);
		new GameObject("slika").transform.SetParent(soba.novcic.transform);
		GameObject kamen = Button("KamenDugme", soba.PKMDugmici.transform, Vector3.zero);
		soba.gameObject.SetActive(true);
		Host.Frame();

		// The pet draws 3 from Range(1, 4). With the rock tapped, player icon 1 and pet icon 2
		// show, and the win pays 5 coins: 120 → 125. The buttons come back about 4 s after the
		// tap.
		Seed(() => Random.Range(1, 4) == 3);
		Tap(hud, kamen);
		Assert.False(soba.PKMDugmici.activeSelf);
		Assert.True(soba.IgracIkonice[1].activeSelf);
		Assert.True(soba.KucheIkonice[2].activeSelf);
		Host.Run(2.1f);
		Assert.True(soba.novcic.activeSelf);
		Host.Run(0.75f);
		Assert.Equal(125, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(125, CoinsKontroler.brojKoina);
		Host.Run(1.3f);
		Assert.True(soba.PKMDugmici.activeSelf);
	}

	/// The piano room with the violin game as its child; the notes "Nota1".."Nota16" lie on a row seen by the HUD camera.
	static SviranjeSoba Violin(Camera hud, out SviranjeKlaviraSoba klavir)
	{
		klavir = Inactive<SviranjeKlaviraSoba>("SviranjeKlavira");
		klavir.kojiZvuk = new GameObject("Zvuci").AddComponent<KontrolaZvuka>();
		klavir.zvezdiceEfekat = Prefab("Zvezdice");
		Wire(klavir);
		new GameObject("slika").transform.SetParent(klavir.novcic.transform);
		klavir.novcic.SetActive(false);
		var violina = Inactive<SviranjeSoba>("Violina");
		violina.transform.SetParent(klavir.transform);
		violina.gameObject.SetActive(true);
		violina.HudCamera = hud;
		violina.gradientPar = new Gradient();
		violina.mixer = new AudioMixer();
		violina.SlikanaSlika1 = new Material(Shader.Find("Standard"));
		violina.kojiZvuk = klavir.kojiZvuk;
		violina.kontrolaProtokaKrozEkrane = Inactive<KontrolaProtokaKrozEkrane>("KontrolaProtokaKrozEkrane");
		Wire(violina, 16);
		foreach (GameObject efekat in violina.efektiNote) efekat.SetActive(false);
		violina.pogodakGame.SetActive(false);
		// Note n sits at x = n − 8.5, so Nota1 is at −7.5 and Nota16 at 7.5, one unit apart.
		for (int n = 1; n <= 16; n++) Button("Nota" + n, violina.transform, new Vector3(n - 8.5f, 0, 0));
		return violina;
	}

	[Fact]
	public void ViolinPaysForRepeatingTheSequence()
	{
		Camera hud = NewCamera("HudCamera", Vector3.zero);
		SviranjeSoba violina = Violin(hud, out SviranjeKlaviraSoba klavir);
		klavir.gameObject.SetActive(true);
		// Finds the first lit note effect, hides it so that the next note shown can be found, and
		// returns its 1-based note number.
		int Lit()
		{
			GameObject efekat = violina.efektiNote.First(e => e.activeSelf);
			efekat.SetActive(false);
			return Array.IndexOf(violina.efektiNote, efekat) + 1;
		}

		// The sequence lights one note at 1.25 s and a second one 1.2 s later; the player then
		// repeats them.
		Host.Run(1.25f);
		int first = Lit();
		Host.Run(1.2f);
		int second = Lit();
		Host.Run(1.2f);
		CoinsKontroler.brojKoina = 100;

		Touch(hud, GameObject.Find("Nota" + first));
		Host.Frame();
		// The first right note sets the violin mixer volume to −28; if GetFloat fails, the 0
		// fallback makes the assert fail.
		Assert.Equal(-28f, violina.mixer.GetFloat("ViolinaVolume", out float volume) ? volume : 0f);
		Touch(hud, GameObject.Find("Nota" + second));
		Host.Frame();
		Assert.True(violina.pogodakGame.activeSelf);
		Host.Run(0.75f);
		// Repeating both notes shows the hit and pays 2 coins: 100 → 102.
		Assert.Equal(102, CoinsKontroler.brojKoina);
	}

	[Fact]
	public void ViolinPhotoGoesToThePhotoFolderAndTheShareScreen()
	{
		NewKomunikacija();
		Host.Frame();
		Camera hud = NewCamera("HudCamera", Vector3.zero);
		SviranjeSoba violina = Violin(hud, out SviranjeKlaviraSoba klavir);
		klavir.gameObject.SetActive(true);
		violina.shareSlikeEkran.SetActive(false);
		Host.Frame();

		// Key C takes the photo. It is the first one, so brojka becomes 1, Photo01 is written and
		// refreshed in the gallery, and the share screen replaces the piano room.
		PressKey(KeyCode.C);
		Host.Run(0.5f);
		string photo = Application.persistentDataPath + "/EmmaTheCat/Photo01.png";
		Assert.Equal(1, PlayerPrefs.GetInt("brojka"));
		Assert.True(File.Exists(photo));
		Assert.Contains("Android.OsveziGaleriju(" + photo + ")", Host.Calls);
		Assert.True(violina.shareSlikeEkran.activeSelf);
		Assert.False(klavir.gameObject.activeSelf);
	}

	[Fact]
	public void PianoRoomPaysTwoCoinsEveryFifteenSecondsAndSavesThemOnLeaving()
	{
		PlayerPrefs.SetInt("brojKoina", 100);
		CoinsKontroler.brojKoina = 100;
		var klavir = Inactive<SviranjeKlaviraSoba>("SviranjeKlavira");
		klavir.kojiZvuk = new GameObject("Zvuci").AddComponent<KontrolaZvuka>();
		klavir.zvezdiceEfekat = Prefab("Zvezdice");
		Wire(klavir);
		new GameObject("slika").transform.SetParent(klavir.novcic.transform);
		klavir.gameObject.SetActive(true);

		// 15.8 s covers one 15-second payout: 100 → 102 in the static counter only. Leaving the
		// room writes it to PlayerPrefs.
		Host.Run(15.8f);
		Assert.Equal(102, CoinsKontroler.brojKoina);
		Assert.Equal(100, PlayerPrefs.GetInt("brojKoina"));
		klavir.gameObject.SetActive(false);
		Assert.Equal(102, PlayerPrefs.GetInt("brojKoina"));
	}

	// ---- the small screens ----

	[Fact]
	public void ChickenLevelPreviewLaysOutTheFloorTintsThePoolsAndSetsTheBackground()
	{
		var main = new GameObject("MainController").AddComponent<MainController>();
		// Level config {3, 2}: three first-colour cubes at y −1, then two second-colour cubes at y
		// −2, in one row about 0.402 apart across both colours.
		main.levels = new[]
		{
			new LevelConfiguration
			{
				firstColor = Color.red, secondColor = Color.blue,
				levelConfig = new[] { 3, 2 }, levelConfigYpositions = new[] { -1f, -2f },
				background = TypeOfBackground.Garden,
			},
		};
		main.enablePreview = true;
		var preview = Inactive<PreviewDesign>("Preview");
		preview.main = main;
		Transform Cube(string name)
		{
			var cube = new GameObject(name, typeof(ColorFieldPainting), typeof(SpriteRenderer));
			foreach (string shape in new[] { "leftEdge", "rightEdge", "middle" }) new GameObject(shape).transform.SetParent(cube.transform);
			return cube.transform;
		}
		preview.color1DownObjects = Enumerable.Range(0, 12).Select(i => Cube("prva" + i)).ToArray();
		preview.color2DownObjects = Enumerable.Range(0, 12).Select(i => Cube("druga" + i)).ToArray();
		DropObjectsPool Pool(string name)
		{
			var pool = new GameObject(name).AddComponent<DropObjectsPool>();
			new GameObject("kokoska", typeof(SpriteRenderer)).transform.SetParent(pool.transform);
			return pool;
		}
		preview.size1Color1Pool = Pool("p11"); preview.size2Color1Pool = Pool("p21"); preview.size3Color1Pool = Pool("p31");
		preview.size1Color2Pool = Pool("p12"); preview.size2Color2Pool = Pool("p22"); preview.size3Color2Pool = Pool("p32");
		preview.backMaterial = new GameObject("Pozadina").AddComponent<SpriteRenderer>();
		preview.gameObject.SetActive(true);
		Host.Frame();

		Transform[] first = preview.color1DownObjects, second = preview.color2DownObjects;
		Assert.Equal(new[] { -2.214f, -1.811f, -1.409f }, first.Take(3).Select(t => (float)Math.Round(t.position.x, 3)));
		Assert.Equal(new[] { -1.006f, -0.604f }, second.Take(2).Select(t => (float)Math.Round(t.position.x, 3)));
		Assert.Equal(-1f, first[0].position.y);
		Assert.Equal(-2f, second[0].position.y);
		// Unused cubes are hidden. A run's first cube shows leftEdge, an inner cube shows middle,
		// and the run's last cube shows rightEdge.
		Assert.All(first.Skip(3).Concat(second.Skip(2)), t => Assert.False(t.gameObject.activeSelf));
		Assert.True(first[0].Find("leftEdge").gameObject.activeSelf);
		Assert.False(first[0].Find("middle").gameObject.activeSelf);
		Assert.True(first[1].Find("middle").gameObject.activeSelf);
		Assert.True(second[1].Find("rightEdge").gameObject.activeSelf);
		Assert.Equal(Color.blue, second[0].GetComponent<SpriteRenderer>().color);
		Assert.Equal(Color.red, preview.size2Color1Pool.GetComponentInChildren<SpriteRenderer>().color);
		// The Garden background sets the sprite named poz1.
		Assert.Equal("poz1", preview.backMaterial.sprite.name);
	}

	[Fact]
	public void TicTacToeResultMessagesSitLowerUnlessASinglePlayerXIsShown()
	{
		var poruka = Wire(Inactive<PodesiPorukuIksOks>("Poruka"));
		poruka.gameObject.SetActive(true);
		// With the single-player manager active, X sits at y 0.21 and Won at −1.51. With it off, Y
		// sits at −0.63 and Won lower at −2.57; the positions are set each time the message
		// activates.
		Assert.Equal(new Vector3(-2.334f, 0.21f, 0), poruka.porukaX.localPosition);
		Assert.Equal(new Vector3(-0.29f, -1.51f, 0), poruka.porukaWon.localPosition);

		poruka.gameObject.SetActive(false);
		poruka.singlePlayerManager.SetActive(false);
		poruka.gameObject.SetActive(true);
		Assert.Equal(new Vector3(-2.334f, -0.63f, 0), poruka.porukaY.localPosition);
		Assert.Equal(new Vector3(-0.29f, -2.57f, 0), poruka.porukaWon.localPosition);
	}

	[Fact]
	public void GymDialogSwapsItsTextThenClosesOnTheSecondOk()
	{
		KontrolaDijaloga.aktivanDijalog = false;
		Camera hud = NewCamera("HudCamera", Vector3.zero);
		var dijalog = Inactive<PreVezbanjaDijalog>("PreVezbanja");
		dijalog.HudCamera = hud;
		dijalog.kojiZvuk = new GameObject("Zvuci").AddComponent<KontrolaZvuka>();
		Wire(dijalog, 2);
		GameObject ok = Button("OKDugme", dijalog.transform, Vector3.zero);
		dijalog.gameObject.SetActive(true);
		// Activation sets the static aktivanDijalog. The first OK swaps to the second text and
		// shows the close button; the second OK closes the dialog and clears the flag.
		Assert.True(KontrolaDijaloga.aktivanDijalog);
		Host.Frame();

		Tap(hud, ok);
		Assert.False(dijalog.tekstovi[0].activeSelf);
		Assert.True(dijalog.tekstovi[1].activeSelf);
		Assert.True(dijalog.closeDugme.activeSelf);
		Tap(hud, ok);
		Assert.False(dijalog.gameObject.activeSelf);
		Assert.False(KontrolaDijaloga.aktivanDijalog);
	}

	[Fact]
	public void ChickenSoundsStaySilentWithMusicOff()
	{
		// MuzikaOn 2 keeps both the effect and the background music off, although each is asked to
		// play.
		PlayerPrefs.SetInt("MuzikaOn", 2);
		var zvuci = Wire(new GameObject("ZvuciChicken").AddComponent<SoundControlChicken>());
		zvuci.sfxSounds[0].clip = Resources.Load<AudioClip>("zvuk");
		zvuci.sfxSounds[0].Stop();
		zvuci.bckMusic[0].SetActive(false);

		zvuci.PustiZvuk(0);
		zvuci.EnableBackgroundMusic(0);
		Assert.False(zvuci.sfxSounds[0].isPlaying);
		Assert.False(zvuci.bckMusic[0].activeSelf);
	}
}

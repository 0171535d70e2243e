// Layout and effect components: screen-edge pinning, camera fit and shake, timed effects, display effects, the
// character test menu, the category strip and the scrolling list.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LayoutTests : GameTest
{
	/// <summary>
	/// The x of the screen edges that pinned objects must reach, equal to 5 × 16/9, matching the ±5
	/// top and bottom edges asserted below.
	/// </summary>
	const float Edge = 8.888889f;

	/// An inactive object with the component, so the inspector fields are set before Awake / OnEnable.
	static T Inactive<T>(string name, out GameObject go) where T : Component
	{
		go = Inactive(name);
		// The start point (1, 2, 3) shows which coordinates a component moves: pinning sideways
		// must keep y 2 and z 3.
		go.transform.position = new Vector3(1f, 2f, 3f);
		return go.AddComponent<T>();
	}

	[Fact]
	public void PinnedObjectsSitOnTheScreenEdgesTheirCamerasSee()
	{
		// Components given null below get no camera from the test, so this single camera, also
		// tagged MainCamera, is the one the scene offers them.
		Camera cam = NewCamera("HUDCamera", Vector3.zero, "MainCamera");
		cam.transform.position = Vector3.zero;
		var pinned = new Dictionary<GameObject, float>();
		// Each class names its camera field differently, so the caller sets it through the lambda,
		// or passes null when none is set; the expected x is recorded per object.
		void Pin<T>(float x, System.Action<T> setCamera) where T : Component
		{
			T c = Inactive<T>(typeof(T).Name, out GameObject go);
			setCamera?.Invoke(c);
			pinned[go] = x;
		}
		Pin<zalepiDesno>(Edge, c => c.GlavnaKameran = cam);
		Pin<zalepiLevo>(-Edge, c => c.GlavnaKamera = cam);
		Pin<leftScreen>(-Edge, c => c.mainCamera = cam);
		Pin<rightScreen>(Edge, c => c.mainCamera = cam);
		Pin<zalepiDesnoRedHands>(Edge, c => c.GlavnaKameran = cam);
		Pin<zalepiLevoRedHands>(-Edge, c => c.GlavnaKamera = cam);
		Pin<zalepiDesnoSmash>(Edge, c => c.GlavnaKameran = cam);
		Pin<zalepiLevoSmash>(-Edge, c => c.GlavnaKamera = cam);
		Pin<zalepiDesnoMiniGames>(Edge, null);
		Pin<zalepiLevoMiniGames>(-Edge, null);
		Pin<AlingmentScript>(-Edge, null);
		Pin<ZalepiNaGlavnuKameru>(Edge, null);
		Pin<ZalepiNaMain>(-Edge, c => c.kamera = cam);
		ZalepiDole dole = Inactive<ZalepiDole>("dole", out GameObject doleGo);
		dole.GlavnaKameran = cam;
		ZalepiGore gore = Inactive<ZalepiGore>("gore", out GameObject goreGo);
		gore.GlavnaKameran = cam;

		// Everything is enabled first and then one frame runs, so each component has both
		// initialised and updated before positions are read.
		foreach (GameObject go in pinned.Keys) go.SetActive(true);
		doleGo.SetActive(true);
		goreGo.SetActive(true);
		Host.Frame();

		// Sideways pins must move only x, to ±Edge within three decimals.
		foreach (var p in pinned)
		{
			Assert.Equal(p.Value, p.Key.transform.position.x, 3);
			Assert.Equal(2f, p.Key.transform.position.y, 3);
			Assert.Equal(3f, p.Key.transform.position.z, 3);
		}
		// dole and gore move only y, to -5 and 5, keeping x 1 and z 3.
		Assert.Equal(new Vector3(1f, -5f, 3f), doleGo.transform.position);
		Assert.Equal(new Vector3(1f, 5f, 3f), goreGo.transform.position);
	}

	[Fact]
	public void CameraRectFitsTheScreenRatio()
	{
		// A portrait screen, 720 wide and 1280 high; the expected rect values are fractions of it.
		Host.ScreenSize(720, 1280);
		Camera cam = NewCamera("cam", Vector3.zero);
		CameraRect fit = Inactive<CameraRect>("fit", out GameObject go);
		fit.camera = cam;
		go.SetActive(true);

		Assert.Equal(0.06f, cam.rect.x, 3);
		Assert.Equal(0.27f, cam.rect.y, 3);
		Assert.Equal(0.88f, cam.rect.width, 3);
		Assert.Equal(0.48f, cam.rect.height, 3);
	}

	[Fact]
	public void CameraShakeJittersThenRestoresAndSwitchesItselfOff()
	{
		Camera cam = NewCamera("cam", Vector3.zero);
		Vector3 pose = cam.transform.position;
		CameraShake2 shake = Inactive<CameraShake2>("shake", out GameObject go);
		shake.camTransform = cam.transform;

		go.SetActive(true);
		Host.Frame();
		// The first run moves the camera on frame one and has restored it and switched itself off
		// by frame three.
		Assert.NotEqual(pose, cam.transform.position);
		Host.Frame();
		Host.Frame();
		Assert.Equal(pose, cam.transform.position);
		Assert.False(go.activeSelf);

		go.SetActive(true);
		// The second run is still shaking after five frames and done by thirteen, so it lasts
		// longer than the first.
		for (int frame = 1; frame <= 5; frame++) Host.Frame();
		Assert.True(go.activeSelf);
		Assert.True(shake.Shaking);
		for (int frame = 6; frame <= 13; frame++) Host.Frame();
		Assert.False(go.activeSelf);
		Assert.Equal(pose, cam.transform.position);
	}

	[Fact]
	public void TimedEffectsShowHideAndDestroyOnTime()
	{
		// All three timers below are set to 1 s and checked at 1.1 s; DestroyGameObject and
		// AutoTurnOff keep their own delays.
		ActivateChildAfter after = Inactive<ActivateChildAfter>("after", out GameObject afterGo);
		after.activateChildAfter = 1f;
		var child = new GameObject("child");
		child.transform.SetParent(afterGo.transform);
		DestroyGameObject destroy = Inactive<DestroyGameObject>("destroy", out GameObject destroyGo);
		UnistiSe unistiSe = Inactive<UnistiSe>("unistiSe", out GameObject unistiSeGo);
		unistiSe.vreme = 1f;
		unisti hide = Inactive<unisti>("hide", out GameObject hideGo);
		hide.vreme = 1f;
		unisti kill = Inactive<unisti>("kill", out GameObject killGo);
		kill.vreme = 1f;
		// With UnistiUgasi set, the object is destroyed; without it, as for hide, it is only
		// switched off.
		kill.UnistiUgasi = true;
		AutoTurnOff off = Inactive<AutoTurnOff>("off", out GameObject offGo);
		foreach (GameObject go in new[] { afterGo, destroyGo, unistiSeGo, hideGo, killGo, offGo }) go.SetActive(true);
		Assert.False(child.activeSelf);

		Host.Run(1.1f);
		Assert.True(child.activeSelf);
		// Unity's == null is true for a destroyed object, so these check destruction, not a
		// missing reference.
		Assert.True(destroyGo == null);
		Assert.True(unistiSeGo == null);
		Assert.True(killGo == null);
		Assert.False(hideGo == null);
		Assert.False(hideGo.activeSelf);
		Assert.True(offGo.activeSelf);

		Host.Run(2.2f);
		// AutoTurnOff is still on at 1.1 s and off by 3.3 s.
		Assert.False(offGo.activeSelf);
	}

	[Fact]
	public void ActivateChildAfterRestartsItsWaitOnEachEnable()
	{
		ActivateChildAfter after = Inactive<ActivateChildAfter>("after", out GameObject go);
		after.activateChildAfter = 1f;
		var child = new GameObject("child");
		child.transform.SetParent(go.transform);
		go.SetActive(true);
		// 0.6 s, a re-enable, then another 0.6 s makes 1.2 s in total, yet the child is still off,
		// so the 1 s wait restarts on enable; it is on by 1.1 s after the re-enable.
		Host.Run(0.6f);
		go.SetActive(false);
		go.SetActive(true);
		Host.Run(0.6f);
		Assert.False(child.activeSelf);
		Host.Run(0.5f);
		Assert.True(child.activeSelf);
	}

	[Fact]
	public void DisplayEffectsTurnRestoreSortAndChoose()
	{
		var rotating = new GameObject("rot");
		rotating.AddComponent<RotateEffect>().rotate = true;
		for (int i = 0; i < 10; i++) Host.Frame();
		// DeltaAngle maps 359.5 to -0.5, so after ten frames the object has turned half a degree
		// the negative way about z.
		Assert.Equal(-0.5f, Mathf.DeltaAngle(0f, rotating.transform.eulerAngles.z), 3);

		SpriteRenderer sprite = Inactive<SpriteRenderer>("sprite", out GameObject spriteGo);
		sprite.color = Color.red;
		// The colour at enable (opaque red) is put back on disable, undoing the alpha 0.2 set in
		// between.
		spriteGo.AddComponent<VratiOpacity>();
		spriteGo.SetActive(true);
		sprite.color = new Color(1f, 0f, 0f, 0.2f);
		spriteGo.SetActive(false);
		Assert.Equal(Color.red, sprite.color);

		var text = new GameObject("text");
		MeshRenderer renderer = text.AddComponent<MeshRenderer>();
		textLayers layers = text.AddComponent<textLayers>();
		layers.sortingID = "HUD";
		layers.sortingLayer = 7;
		// After one frame the renderer carries the sorting layer name and order given to
		// textLayers.
		Host.Frame();
		Assert.Equal("HUD", renderer.sortingLayerName);
		Assert.Equal(7, renderer.sortingOrder);

		HintsManager hints = Inactive<HintsManager>("hints", out GameObject hintsGo);
		for (int i = 0; i < 9; i++)
		{
			var hint = Inactive("hint" + i);
			hint.transform.SetParent(hintsGo.transform);
		}
		hintsGo.SetActive(true);
		Host.Frame();
		// GetComponentsInChildren skips inactive objects, so exactly one of the nine hints is
		// switched on, the root excluded.
		Assert.Single(hintsGo.GetComponentsInChildren<Transform>(), t => t != hintsGo.transform);

		MenjanjeSlika slika = Inactive<MenjanjeSlika>("slika", out GameObject slikaGo);
		slikaGo.SetActive(true);
		Vector3 start = slikaGo.transform.localPosition;
		slika.ODLevoNaSredinu();
		// After 3 s the move ends near world x 100, and disabling puts back the local position
		// from before it.
		Host.Run(3f);
		Assert.Equal(100f, slikaGo.transform.position.x, 0);
		slikaGo.SetActive(false);
		Assert.Equal(start, slikaGo.transform.localPosition);
	}

	[Fact]
	public void CharacterTestMenuActsOnEveryCharacter()
	{
		var animators = new List<Animator>();
		for (int i = 0; i < 2; i++)
		{
			var character = new GameObject("character" + i);
			animators.Add(character.AddComponent<Animator>());
			character.AddComponent<SetCharacterScript>();
			animators[i].SetInteger("BrojAnimacije", 4);
		}
		var menu = new GameObject("menu").AddComponent<TempHUD>();
		// StopAnim reaches every SetCharacterScript object, setting both animators from 4 to -1.
		menu.StopAnim();
		Assert.All(animators, a => Assert.Equal(-1, a.GetInteger("BrojAnimacije")));

		var otac = new GameObject("otac");
		new GameObject("Prvo").transform.SetParent(otac.transform);
		new GameObject("Drugo").transform.SetParent(otac.transform);
		new GameObject("log").AddComponent<IzlogujImenaDece>().otac = otac.transform;
		Host.Frame();
		// One frame logs each child name of otac followed by a newline, in child order.
		Assert.Contains("Prvo\nDrugo\n", Host.Log);
	}

	/// A category strip of eight buttons between two arrows, seen through the HUD camera.
	static Slajder_i_Kliker Strip(Camera hud, out Transform strip, out Transform right)
	{
		var root = Inactive("kategorije");
		Slajder_i_Kliker slider = root.AddComponent<Slajder_i_Kliker>();
		slider.HUDCamera = hud;
		strip = new GameObject("strip").transform;
		slider.objekat_koji_se_pomera = strip;
		slider.parent_od_dugmica = strip;
		// Eight buttons 1.2 apart, from x -4 to 4.4, inside the 20-wide background.
		for (int i = 0; i < 8; i++) Button("kategorija" + i, strip, new Vector3(i * 1.2f - 4f, 0f, 0f));
		// Depths differ: arrows at z -1, buttons at 0, background at 5.
		slider.pozadina_za_kliktanje = Button("pozadina", null, new Vector3(0f, 0f, 5f)).transform;
		slider.pozadina_za_kliktanje.localScale = new Vector3(20f, 3f, 1f);
		right = Button("desno", null, new Vector3(7f, 3f, -1f)).transform;
		slider.strelicaDesnoKategorije = right;
		slider.strelicaLevoKategorije = Button("levo", null, new Vector3(-7f, 3f, -1f)).transform;
		root.SetActive(true);
		return slider;
	}

	[Fact]
	public void CategoryStripArrowMovesOneStepAndChildTapIsLogged()
	{
		Camera hud = NewHudCamera();
		Slajder_i_Kliker slider = Strip(hud, out Transform strip, out Transform right);
		// From the position given to Zadnja_pozicija, one right-arrow tap and 1 s of motion leave
		// the strip at local x 0.5.
		slider.Zadnja_pozicija(1.5f);

		Tap(hud, right.gameObject);
		Host.Run(1f);
		Assert.Equal(0.5f, strip.localPosition.x, 3);

		// The log line carries the child index, 4 here.
		Tap(hud, strip.GetChild(4).gameObject);
		Assert.Contains("Kliknuto dugme sa indeksom : 4", Host.Log);
	}

	[Fact]
	public void CategoryStripPressDraggedPastThresholdClicksNothing()
	{
		Camera hud = NewHudCamera();
		Slajder_i_Kliker slider = Strip(hud, out Transform strip, out _);
		slider.Zadnja_pozicija(1.5f);
		Vector3 from = hud.WorldToScreenPoint(strip.GetChild(4).position);
		Host.MouseDown(from);
		Host.Frame();
		// A 20-pixel move to the left between press and release counts as a drag, so no click is
		// logged.
		Host.MouseMove(from + new Vector3(-20f, 0f, 0f));
		Host.Frame();
		Host.MouseUp(from + new Vector3(-20f, 0f, 0f));
		Host.Frame();
		Assert.DoesNotContain(Host.Log, l => l.StartsWith("Kliknuto dugme"));
	}

	/// <summary>
	/// Records, in order, each message the list sends to transformSaSkriptom, so tests can compare
	/// the exact sequence.
	/// </summary>
	class Receiver : MonoBehaviour
	{
		public readonly List<string> received = new List<string>();
		void ButtonClicked(int index) { received.Add("ButtonClicked " + index); }
		void FingerDownMaydayMayday() { received.Add("FingerDown"); }
	}

	/// A scrolling list of 13 buttons in a column, over a background, seen through the HUD camera.
	static SliderClickerNoSnap List(Camera hud, out Transform list, out Receiver receiver, out Transform background)
	{
		var root = Inactive("lista");
		SliderClickerNoSnap slider = root.AddComponent<SliderClickerNoSnap>();
		slider.HUDCamera = hud;
		list = new GameObject("strip").transform;
		list.localPosition = new Vector3(0f, 3f, 0f);
		slider.objekat_koji_se_pomera = list;
		slider.parent_od_dugmica = list;
		// Thirteen buttons 1.1 apart, from local y 3 down to -10.2, under a list itself placed at
		// y 3.
		for (int i = 0; i < 13; i++) Button("element" + i, list, new Vector3(0f, 3f - i * 1.1f, 0f));
		// The background sits to the side at x 5, scaled 4 × 10; drags and background taps start
		// on it.
		background = Button("pozadina", null, new Vector3(5f, 0f, 5f)).transform;
		background.localScale = new Vector3(4f, 10f, 1f);
		slider.pozadina_za_kliktanje = background;
		receiver = new GameObject("ekran").AddComponent<Receiver>();
		slider.transformSaSkriptom = receiver.transform;
		root.SetActive(true);
		Host.Frame();
		return slider;
	}

	[Fact]
	public void ScrollingListTapsSendTheButtonAndDragsSettleInsideTheLimits()
	{
		Camera hud = NewHudCamera();
		List(hud, out Transform list, out Receiver receiver, out Transform background);

		Tap(hud, list.GetChild(2).gameObject);
		// The index sent is one more than the tapped child's index: child 2 sends 3.
		Assert.Equal(new[] { "ButtonClicked 3" }, receiver.received);

		Vector3 from = hud.WorldToScreenPoint(background.position);
		Host.MouseDown(from);
		Host.Frame();
		for (int step = 1; step <= 6; step++)
		{
			// Six 72-pixel steps upward, 432 pixels in all, then release and 3 s to settle.
			Host.MouseMove(from + new Vector3(0f, step * 72f, 0f));
			Host.Frame();
		}
		Host.MouseUp(from + new Vector3(0f, 432f, 0f));
		Host.Frame();
		Host.Run(3f);
		// The list settles at local y 7, and the drag adds no click.
		Assert.Equal(7f, list.localPosition.y, 2);
		Assert.Equal(new[] { "ButtonClicked 3" }, receiver.received);
	}

	[Fact]
	public void ScrollingListBackgroundTapIsAFingerDown()
	{
		Camera hud = NewHudCamera();
		List(hud, out _, out Receiver receiver, out Transform background);
		Tap(hud, background.gameObject);
		// A tap on the background sends only FingerDown, no ButtonClicked.
		Assert.Equal(new[] { "FingerDown" }, receiver.received);
	}
}

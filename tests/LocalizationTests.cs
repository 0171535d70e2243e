// Localization: the language picker, the interface and mini-game labels, and the language files they read.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LocalizationTests : GameTest
{
	const string Mustawa = "مستوى";
	/// <summary>
	/// The shaped form the label code is expected to produce from Mustawa. Rendered TextMesh labels
	/// are compared with this string, while LevelKontroler.levelText is compared with the raw
	/// Mustawa.
	/// </summary>
	const string MustawaShaped = "\uFEEF\uFEEE\uFE98\uFEB4\uFEE3";
	/// <summary>
	/// These are shared instances, so tests can use Assert.Same to see which font and material pair
	/// a label received: the Thai pair or the plain pair.
	/// </summary>
	static readonly Font thai = new Font { name = "Thai" }, plain = new Font { name = "Plain" };
	static readonly Material thaiMat = NewMaterial(), plainMat = NewMaterial();

	/// A label as the scenes have them: a TextMesh drawn by a MeshRenderer.
	static TextMesh Label(string name)
	{
		var go = new GameObject(name);
		// The renderer is added before the TextMesh so a Renderer is there to receive a material.
		// InterfaceStartsInTheSavedLanguage reads that material back through
		// GetComponent<Renderer>.
		go.AddComponent<MeshRenderer>();
		return go.AddComponent<TextMesh>();
	}

	/// Localization with one entry per node index given.
	static Localization NewLocalization(params int[] indices)
	{
		// The object is named as in the scene because DeviceLanguageIsTakenOnce addresses its
		// native message to "Lokalizacija". Callers activate it themselves, after any PlayerPrefs
		// set-up.
		var loc = Inactive<Localization>("Lokalizacija");
		loc.thaiFont = thai; loc.ThaiMat = thaiMat; loc.StandardFont = plain; loc.StandardFontMat = plainMat;
		loc.texts = new Localization.TextElementList();
		// Each entry pairs a fresh label with the node index that fills it. Called with no
		// indices, the list stays empty.
		foreach (int i in indices) loc.texts.Add(new Localization.Texts { textTransform = Label("Text" + i).transform, xmlIndex = i });
		return loc;
	}

	[Fact]
	public void PickingALanguageChangesTheInterface()
	{
		Camera hud = NewHudCamera();
		// This object is created with no components, so only its name and presence matter to the
		// picker.
		new GameObject("SetAllElements");
		var ekran = Inactive<JezikEkran>("JezikEkran");
		ekran.HudCamera = hud;
		ekran.sliderHolder = new GameObject("Slider").transform;
		ekran.kojiZvuk = NewSounds();
		ekran.Obelezivac = new GameObject("Obelezivac").transform;
		ekran.Providna = new Color(1f, 1f, 1f, 0.5f);
		ekran.Neprovidna = Color.white;
		// There are 26 flags in two rows of 13. x runs from -7.5 in steps of 1.2; flags 0 to 12
		// sit at y 2 and flags 13 to 25 at y -2. So flag 6 sits at (-0.3, 2).
		ekran.zastaveDrzava = Enumerable.Range(0, 26).Select(i =>
			Button("JezikDugme" + i, null, new Vector3(-7.5f + 1.2f * (i % 13), i < 13 ? 2f : -2f, 0f))).ToArray();
		foreach (GameObject flag in ekran.zastaveDrzava) flag.AddComponent<SpriteRenderer>();
		ekran.okvirIkonica = Enumerable.Range(0, 26).Select(i => new GameObject("Okvir" + i).AddComponent<SpriteRenderer>().gameObject).ToArray();
		ekran.JezikSkripta = NewLocalization(67);
		Transform level = ekran.JezikSkripta.texts[0].textTransform;
		level.localScale = new Vector3(2f, 2f, 2f);
		ekran.JezikSkripta.gameObject.SetActive(true);
		ekran.gameObject.SetActive(true);
		// One frame lets the start-up code run before the tap.
		Host.Frame();

		// Flag 6 picks Arapski. The choice is saved under both the jezik key and the language key.
		Tap(hud, ekran.zastaveDrzava[6]);
		Assert.Equal("Arapski", PlayerPrefs.GetString("jezik"));
		Assert.Equal("Arapski", PlayerPrefs.GetString("language"));
		// The picked flag takes the opaque colour (Neprovidna), and the marker Obelezivac moves
		// onto it.
		Assert.Equal(Color.white, ekran.zastaveDrzava[6].GetComponent<SpriteRenderer>().color);
		Assert.Equal(ekran.zastaveDrzava[6].transform.position, ekran.Obelezivac.position);
		// The TextMesh shows the shaped string. LevelKontroler keeps the raw string, and so do the
		// six size names checked below.
		Assert.Equal(MustawaShaped, level.GetComponent<TextMesh>().text);
		Assert.Equal(new Vector3(2f, 2f, 2f), level.localScale);
		Assert.Equal(Mustawa, LevelKontroler.levelText);
		Assert.Equal(new[] { "رضيع", "طفل صغير", "طفل", "مراهق", "طالب", "بالغ" }, new[] { LevelKontroler.sizeBaby, LevelKontroler.sizeKind,
			LevelKontroler.sizeKid, LevelKontroler.sizeTeen, LevelKontroler.sizeStudent, LevelKontroler.sizeAdult });
		// Extra frames after the pick catch exceptions that are raised later than the first
		// update.
		Host.Run(0.2f);
		Assert.DoesNotContain(Host.Log, l => l.StartsWith("Exception"));
	}

	[Fact]
	public void InterfaceStartsInTheSavedLanguage()
	{
		// Only the language key is saved; jezik stays unset. The labels still come out in Thai
		// with the Thai font and material.
		PlayerPrefs.SetString("language", "Tajlandski");
		Localization loc = NewLocalization(67, 161);
		loc.gameObject.SetActive(true);
		Host.Frame();
		TextMesh level = loc.texts[0].textTransform.GetComponent<TextMesh>(), baby = loc.texts[1].textTransform.GetComponent<TextMesh>();
		Assert.Equal(new[] { "ระดับ", "ทารก" }, new[] { level.text, baby.text });
		Assert.Same(thai, level.font);
		Assert.Same(thaiMat, level.GetComponent<Renderer>().material);
		// The size names in LevelKontroler are filled at start as well, not only when a flag is
		// tapped.
		Assert.Equal("ทารก", LevelKontroler.sizeBaby);
	}

	[Fact]
	public void DeviceLanguageIsTakenOnce()
	{
		// A Localization with no text entries is enough to receive the native message.
		NewLocalization().gameObject.SetActive(true);
		// The call arrives as if from the platform. The first call stores the language, sets
		// setovan_indeks_jezik_a to 1 and creates the language_eclipse key.
		Host.NativeSend("Lokalizacija", "ChangeLanguageECL", "Francuski");
		Assert.Equal("Francuski", PlayerPrefs.GetString("language"));
		Assert.Equal(1, PlayerPrefs.GetInt("setovan_indeks_jezik_a"));
		Assert.True(PlayerPrefs.HasKey("language_eclipse"));

		// Once those keys exist, a second device language is ignored and the saved choice stays
		// Francuski.
		Host.NativeSend("Lokalizacija", "ChangeLanguageECL", "Nemacki");
		Assert.Equal("Francuski", PlayerPrefs.GetString("language"));
	}

	[Fact]
	public void ItemNamesComeFromTheItemsFile()
	{
		var items = new GameObject("DressUpLocalization").AddComponent<DressUpLocalization>();
		// With no jezik saved, node 312 reads in English. After switching to Arapski, the same
		// node comes back as ArabicFixer.Fix gives it.
		Assert.Equal("Coloring Book", items.VratiMiTekst(312));
		PlayerPrefs.SetString("jezik", "Arapski");
		Assert.Equal(ArabicSupport.ArabicFixer.Fix("كتاب تلوين"), items.VratiMiTekst(312));
	}

	[Fact]
	public void ColoringLabelsComeShapedInArabic()
	{
		PlayerPrefs.SetString("jezik", "Arapski");
		// Node 59 of the coloring-page file gives the same shaped text as Localization's node 67.
		var xml = new GameObject("xml").AddComponent<xmlParserColoringPages>();
		Assert.Equal(MustawaShaped, xml.VratiMiTekstBojanka(59));
	}

	// Every label script finds its nodes in every language file.
	[Fact]
	public void LabelScriptsReadEveryLanguageFile()
	{
		// Fifteen label scripts are checked. Each gets 54 labels through its public Tekstovi
		// field, which is set by reflection.
		Type[] scripts = { typeof(XMLMini), typeof(IksOksXML), typeof(XMLMiniIgriceManikir), typeof(XMLParserTekstoviIzMini),
			typeof(xmlParserCatchTheChicken), typeof(xmlParserMajmuni), typeof(xmlParserRedHands), typeof(xmlParserSmash),
			typeof(xmlParserShopBojanka), typeof(xmlParserColoringPages), typeof(xmlParserColoringPages2), typeof(xmlParserColoringPages3),
			typeof(xmlParserSubscribeColoring), typeof(xmlParserTut), typeof(xmlParserSubscribe) };
		// These are the 26 language names, one for each flag in the picker. Both keys are set
		// because DressUpLocalization reads jezik while Localization reads language.
		foreach (string jezik in new[] { "Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski", "Turski",
			"Danski", "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", "Poljski", "Srpski", "Hrvatski", "Kineski",
			"Norveski", "Svedski", "Japanski", "Ceski", "Koreanski", "Madjarski", "Rumunski" })
		{
			PlayerPrefs.SetString("jezik", jezik);
			PlayerPrefs.SetString("language", jezik);
			foreach (Type t in scripts)
			{
				var go = Inactive(t.Name);
				Component c = go.AddComponent(t);
				// Tekstovi is looked up by name, so every listed type must have a public field of
				// that name. If one does not, GetField returns null and the test stops at this
				// line.
				t.GetField("Tekstovi").SetValue(c, Enumerable.Range(0, 54).Select(i => Label("L" + i)).ToArray());
				go.SetActive(true);
			}
			// Localization is also checked, with nodes 0 and 181, in every language.
			NewLocalization(0, 181).gameObject.SetActive(true);
			Host.Frame();
			// If any script logged an exception while reading this language's file, the test
			// fails.
			Assert.DoesNotContain(Host.Log, l => l.StartsWith("Exception"));
		}
	}

	[Fact]
	public void SubscriptionPlaceholdersComeFromTheSubscriptionFile()
	{
		var parser = Inactive<xmlParserSubscribe>("Subscribe");
		// Twelve labels, plus two input fields whose placeholders are Text components that the
		// parser writes into when it is activated.
		parser.Tekstovi = Enumerable.Range(0, 12).Select(i => Label("S" + i)).ToArray();
		parser.nameTXT = new GameObject("Name").AddComponent<InputField>();
		parser.emailTXT = new GameObject("Email").AddComponent<InputField>();
		parser.nameTXT.placeholder = new GameObject("NamePlaceholder").AddComponent<Text>();
		parser.emailTXT.placeholder = new GameObject("EmailPlaceholder").AddComponent<Text>();
		parser.gameObject.SetActive(true);
		// With no language saved, the placeholders read Name and Email.
		Assert.Equal("Name", ((Text)parser.nameTXT.placeholder).text);
		Assert.Equal("Email", ((Text)parser.emailTXT.placeholder).text);
	}

	[Fact]
	public void TutorialLabelsMoveDownOnceForThai()
	{
		PlayerPrefs.SetString("jezik", "Tajlandski");
		var tut = Inactive<xmlParserTut>("Tut");
		// The Thai font and material are given because the Tajlandski branch switches every
		// tutorial label to them.
		tut.taiFont = thai; tut.taiMaterijal = thaiMat;
		tut.Tekstovi = Enumerable.Range(0, 16).Select(i => Label("T" + i)).ToArray();
		tut.gameObject.SetActive(true);
		Assert.All(tut.Tekstovi, t => Assert.Same(thai, t.font));
		// The labels start at y 0 and end at -0.4, which is one downward shift.
		Assert.All(tut.Tekstovi, t => Assert.Equal(-0.4f, t.transform.position.y, 4));

		// Re-enabling runs the set-up again, but the labels stay at -0.4, so the shift is applied
		// only once.
		tut.gameObject.SetActive(false);
		tut.gameObject.SetActive(true);
		Assert.All(tut.Tekstovi, t => Assert.Equal(-0.4f, t.transform.position.y, 4));
	}

	[Fact]
	public void FixedArabicLabelsAreShaped()
	{
		// Each of the three shaping components gets its text component and the raw text before it
		// is activated.
		var mesh = Inactive<Fix3dTextCS>("Fix3d");
		mesh.gameObject.AddComponent<TextMesh>();
		mesh.text = Mustawa;
		var gui = Inactive<FixGUITextCS>("FixGUI");
		gui.gameObject.AddComponent<GUIText>();
		gui.text = Mustawa;
		var example = Inactive<SetArabicTextExample>("Example");
		example.gameObject.AddComponent<GUIText>();
		example.text = Mustawa;
		foreach (Component c in new Component[] { mesh, gui, example }) c.gameObject.SetActive(true);
		Host.Frame();
		Assert.Equal(MustawaShaped, mesh.GetComponent<TextMesh>().text);
		Assert.Equal(MustawaShaped, gui.GetComponent<GUIText>().text);
		// The example component adds other text before the Arabic, so only its final line is
		// compared.
		Assert.EndsWith("\n" + MustawaShaped, example.GetComponent<GUIText>().text);
	}

	// Rules.

	[Fact]
	public void LongItemNamesBreakAtASpaceOrWithAHyphen()
	{
		var items = new GameObject("DressUpLocalization").AddComponent<DressUpLocalization>();
		// A name with a space breaks at the space. An English word with no space is cut after 18
		// letters (a to r) with a hyphen; in Spanski the cut moves to after 20 letters (a to t).
		Assert.Equal("Coloring Book\nDeluxe Set", items.AdjustTextFunct("Coloring Book Deluxe Set"));
		Assert.Equal("abcdefghijklmnopqr-\nstuv", items.AdjustTextFunct("abcdefghijklmnopqrstuv"));
		PlayerPrefs.SetString("jezik", "Spanski");
		Assert.Equal("abcdefghijklmnopqrst-\nuv", items.AdjustTextFunct("abcdefghijklmnopqrstuv"));
	}

	[Fact]
	public void ColoringLabelsSwitchFontWithTheLanguageKeys()
	{
		PlayerPrefs.SetString("jezik", "Tajlandski");
		var xml = Inactive<xmlParserColoringPages>("xml");
		// Both font pairs are given so the switch from Thai back to the plain font can be seen.
		xml.taiFont = thai; xml.taiMaterijal = thaiMat; xml.ObicanFont = plain; xml.ObicanFontMaterijal = plainMat;
		xml.Tekstovi = new TextMesh[12];
		xml.Tekstovi[0] = Label("Naslov");
		xml.gameObject.SetActive(true);
		Host.Frame();
		Assert.Same(thai, xml.Tekstovi[0].font);
		Assert.Same(thaiMat, xml.Tekstovi[0].GetComponent<Renderer>().material);

		// Pressing and releasing X writes Rumunski into jezik. The next frame puts the plain font
		// back on the label.
		Host.KeyDown(KeyCode.X);
		Host.KeyUp(KeyCode.X);
		Host.Frame();
		Assert.Equal("Rumunski", PlayerPrefs.GetString("jezik"));
		Assert.Same(plain, xml.Tekstovi[0].font);
	}

	[Fact]
	public void UnknownDeviceLanguageGivesEnglish()
	{
		Localization loc = NewLocalization();
		loc.gameObject.SetActive(true);
		// The method is called directly with a name outside the list. language falls back to
		// Engleski, and the index key is written as 0: it would read -1, the default given below,
		// if it were absent.
		loc.ChangeLanguageECL("Klingonski");
		Assert.Equal("Engleski", PlayerPrefs.GetString("language"));
		Assert.Equal(0, PlayerPrefs.GetInt("setovan_indeks_jezik_a", -1));
	}
}

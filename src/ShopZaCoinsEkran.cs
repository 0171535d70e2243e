/*
 * Runs a scrollable shop screen of reward and purchase buttons. PodesiDugmice shows or hides each
 * button from PlayerPrefs keys and Komunikacija statics, packs the visible ones into consecutive
 * slots and derives the upper scroll limit from how many were hidden. Update handles Escape and
 * mouse input: a press raycasts through HudCamera, a hold drags sliderHolder vertically within
 * limits, and a quick release on the same object dispatches by object name in KlikNa2DObjekat.
 * OnEnable resets the scroll, refreshes prices after 0.2 s and polls video-ad availability every
 * second, while resuming from app pause grants pending social rewards and rebuilds the layout.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using ArabicSupport;

public class ShopZaCoinsEkran : MonoBehaviour
{
	/// <summary>
	/// Slot positions, filled in order by the visible buttons; up to 15 buttons can be visible at
	/// once, so at least that many entries are needed.
	/// </summary>
	public Vector3[] PozicijeDugmica;
	/// <summary>
	/// Indexed from 0 to 18 by PodesiDugmice, so at least 19 entries are needed; indexes 10 and 13
	/// are never shown, hidden or moved there, and 9 is always hidden.
	/// </summary>
	public Transform[] Dugmici;
	public Transform sliderHolder;
	Vector3 pocetnaSlider;
	/// <summary>
	/// Upper clamp for the slider's y while dragging; PodesiDugmice replaces it on every layout.
	/// </summary>
	float granicaGore = 2.4f;  // 2.4f
	/// <summary>
	/// Lower clamp for the slider's y; it is never assigned, so it stays at 0.
	/// </summary>
	float granicaDole;
	
	/// <summary>
	/// World point of the press, used as the drag origin.
	/// </summary>
	Vector3 pocetnaMis;
	/// <summary>
	/// Name of the object hit at press; a click needs the same name at release.
	/// </summary>
	string rez2dKamera;
	/// <summary>
	/// Time.time at press; the release must follow within 0.14 s to count as a click.
	/// </summary>
	float vremeKlika;
	public Camera HudCamera;
	
	[TooltipAttribute("Skloni Mini Igrice Ako Je true")]
	public bool minigames;
	public static bool miniGamesIzShopa = false;
	/// <summary>
	/// Allows dragging and release handling; PodesiDugmice and the resume coroutine clear it so a
	/// drag in progress stops at a relayout, and each new press sets it again.
	/// </summary>
	bool mozePomeranjeSlajdera = true;
	/// <summary>
	/// Set when more than 8 buttons are hidden, which turns dragging off.
	/// </summary>
	bool blokirajSlide;
	/// <summary>
	/// Set when the other-games view is opened from the shop, so Escape closes that first.
	/// </summary>
	bool aktivanBee7;
	bool facebookInvite;
	public static bool buyFullGameIzShopa;
	/// <summary>
	/// Looked up by object name in OnEnable; every use below is null-checked.
	/// </summary>
	private Komunikacija kom;
	public TextMesh dobitakVideoTXT;
	public TextMesh[] ceneInapovaTXT;
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public bool uManikiruJe;
	public bool uBojankeJe;
	public GameObject libraryScreen;
	/// <summary>
	/// True while the last layout was built without video ads; ProveravajVideoReklame compares it
	/// with Komunikacija.imaVideoReklame so it relayouts only when availability changes.
	/// </summary>
	private bool podesioEkrane;

	/// <summary>
	/// Flags for social actions started from the shop, consumed by PodesiDugmicePosleVracanjauIgru
	/// when the app resumes.
	/// </summary>
	private bool facelike;
	private bool companylike;
	private bool share;
	private bool followonvk;
	private bool youtube;
	private bool followTwitter;
	private bool twitshare;
	public GameObject subscribeEkran;

	public GameObject coin;
	public GameObject coin2;
	/// <summary>
	/// Coin icon position; pozY keeps its last value for languages that don't set it.
	/// </summary>
	float pozX;
	float pozY = -0.183f;

	/// <summary>
	/// Clears the other-games flag; arg is ignored.
	/// </summary>
	public void ZatvorenBee7(string arg)
	{
		aktivanBee7 = false;
	}

	/// <summary>
	/// Copies six price strings into ceneInapovaTXT[0..5]; only the first two labels shrink to size
	/// 0.07 when longer than 8 characters (a 10-character price, for example) and use 0.09
	/// otherwise.
	/// </summary>
	public void PodesiCenu()
	{
		ceneInapovaTXT[0].text = Komunikacija.CenaFullGame;
		ceneInapovaTXT[1].text = Komunikacija.CenaSpecialOffer;
		ceneInapovaTXT[2].text = Komunikacija.CenaPileOfCoins;
		ceneInapovaTXT[3].text = Komunikacija.CenaBagOfCoins;
		ceneInapovaTXT[4].text = Komunikacija.CenaDoubleCoins;
		ceneInapovaTXT[5].text = Komunikacija.CenaChestOfCoins;

		if(Komunikacija.CenaFullGame.Length > 8)
		{
			ceneInapovaTXT[0].characterSize = 0.07f;
		}
		else
		{
			ceneInapovaTXT[0].characterSize = 0.09f;
		}

		if(Komunikacija.CenaSpecialOffer.Length > 8)
		{
			ceneInapovaTXT[1].characterSize = 0.07f;
		}
		else
		{
			ceneInapovaTXT[1].characterSize = 0.09f;
		}
	}
	
	void Start()
	{
		aktivanBee7 = false;
		podesioEkrane = false;
		blokirajSlide = false;
		sliderHolder.position = Vector3.zero;
		PodesiDugmice();
	}


	void OnDisable()
	{
		// Resetting here makes the next opening start unscrolled; the poll is stopped because
		// OnEnable starts it again.
		sliderHolder.position = Vector3.zero;
		CancelInvoke("ProveravajVideoReklame");
	}

	void OnEnable()
	{
		dobitakVideoTXT.text = ("+" + Komunikacija.dobitakVideo);
		PodesiCoinSliku();

		sliderHolder.position = Vector3.zero;

		podesioEkrane = false;
		blokirajSlide = false;
		
		// GameObject.Find only finds active objects; if none is found, kom keeps whatever it held
		// before.
		if(GameObject.Find("Komunikacija") != null)
		{
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}
		if(kom != null)
		{
			// kom.ProveriCene runs first; PostaviCene then waits 0.2 s before copying
			// Komunikacija's price strings into the labels.
			kom.ProveriCene("aaa");
		}
		StartCoroutine("PostaviCene");
		// Polls every second starting now; OnDisable cancels it.
		InvokeRepeating("ProveravajVideoReklame", 0, 1);
		// On the first enable this runs before Start, so the layout is built twice.
		PodesiDugmice();
	}

	IEnumerator PostaviCene()
	{
		yield return new WaitForSeconds(0.2f);
		PodesiCenu();
	}

	/// <summary>
	/// Public entry for rebuilding the layout from outside.
	/// </summary>
	public void PodesiDugmicePosleProvere()
	{
		PodesiDugmice();
	}

	/// <summary>
	/// Relayouts only when video-ad availability disagrees with podesioEkrane. Example: after
	/// OnEnable podesioEkrane is false; with no ads the first poll sets it true and hides the video
	/// button, and when ads appear it goes back to false and the button returns.
	/// </summary>
	void ProveravajVideoReklame()
	{
		if(Komunikacija.imaVideoReklame && podesioEkrane)
		{
			podesioEkrane = false;
			PodesiDugmice();
		}
		else if(!Komunikacija.imaVideoReklame && !podesioEkrane)
		{
			podesioEkrane = true;
			PodesiDugmice();
		}

		if(kom != null)
		{
			// Also asks kom to re-check video ads on every poll.
			kom.ProveriVideoReklame("ostalo");
		}
	}

	/// <summary>
	/// Marks every app key as present and video ads as available; PodesiDugmice reads the Ima keys
	/// only with HasKey, so their value does not matter.
	/// </summary>
	public void PodesavamAkoImaInstalirane()
	{
		PlayerPrefs.SetString ("ImaFacebook", "sadsad");
		PlayerPrefs.SetString ("ImaTwitter", "sadsad");
		PlayerPrefs.SetString ("ImaVK", "sadsad");
		PlayerPrefs.SetString ("ImaYoutube", "sadsad");
		PlayerPrefs.SetString ("ImaInstagram", "sadsad");
		PlayerPrefs.SetString ("ImaTumblr", "sadsad");
		Komunikacija.imaVideoReklame = true;
	}


	/// <summary>
	/// Shows or hides each button and moves each visible one to the next free slot; br is the next
	/// slot and obrisana counts hidden buttons. The order of the checks below is the slot order, so
	/// reordering them changes the layout.
	/// </summary>
	void PodesiDugmice()
	{
		// Stops any drag in progress at the relayout.
		mozePomeranjeSlajdera = false;

		Debug.Log("prikaziSpecial " + Komunikacija.prikaziSpecial);

		int br = 0;
		int obrisana = 0;

		granicaGore = 6f;

		// The video button takes the first slot only while video ads are available.
		if(!Komunikacija.imaVideoReklame)
		{
			Dugmici[0].gameObject.SetActive(false);
			obrisana++;
		}
		else
		{
			Dugmici[0].gameObject.SetActive(true);
			Dugmici[0].position = PozicijeDugmica[br];
			br++;
		}

		// These three coin packs are always shown, in the next three slots.
		Dugmici[15].gameObject.SetActive(true);
		Dugmici[15].position = PozicijeDugmica[br];
		br++;

		Dugmici[16].gameObject.SetActive(true);
		Dugmici[16].position = PozicijeDugmica[br];
		br++;

		Dugmici[18].gameObject.SetActive(true);
		Dugmici[18].position = PozicijeDugmica[br];
		br++;

		// Double coins hides once its purchase key exists or when uManikiruJe is set.
		if(!PlayerPrefs.HasKey("DoubleCoins") && !uManikiruJe)
		{
			Dugmici[17].gameObject.SetActive(true);
			Dugmici[17].position = PozicijeDugmica[br];
			br++;
		}
		else
		{
			Dugmici[17].gameObject.SetActive(false);
			obrisana++;
		}
		
		// Buttons 12 and 11 need opposite values of prikaziSpecial, so at most one of them shows;
		// both hide when uManikiruJe is set or their key exists.
		if(!PlayerPrefs.HasKey("KupioIgruSpecial") && Komunikacija.prikaziSpecial && !uManikiruJe)
		{
			Dugmici[12].gameObject.SetActive(true);
			Dugmici[12].position = PozicijeDugmica[br];
			br++;
		}
		else
		{
			Dugmici[12].gameObject.SetActive(false);
			obrisana++;
		}
		
		
		if(!PlayerPrefs.HasKey("KupioIgru") && !Komunikacija.prikaziSpecial && !uManikiruJe)
		{
			Dugmici[11].gameObject.SetActive(true);
			Dugmici[11].position = PozicijeDugmica[br];
			br++;
		}
		else
		{
			Dugmici[11].gameObject.SetActive(false);
			obrisana++;
		}


		if(PlayerPrefs.HasKey("emailSubscribe") || uManikiruJe)
		{
			Dugmici[14].gameObject.SetActive(false);
			obrisana++;
		}
		else
		{
			Dugmici[14].gameObject.SetActive(true);
			Dugmici[14].position = PozicijeDugmica[br];
			br++;
		}
		
		// Each social button needs both its done key absent and the matching Ima key present, as
		// PodesavamAkoImaInstalirane sets them.
		if(PlayerPrefs.HasKey("vk") || !PlayerPrefs.HasKey("ImaVK"))
		{
			Dugmici[7].gameObject.SetActive(false);
			obrisana++;
		}
		else
		{
			Dugmici[7].gameObject.SetActive(true);
			Dugmici[7].position = PozicijeDugmica[br];
			br++;
		}
		
		if(PlayerPrefs.HasKey("youtube") || !PlayerPrefs.HasKey("ImaYoutube"))
		{
			Dugmici[8].gameObject.SetActive(false);
			obrisana++;
		}
		else
		{
			Dugmici[8].gameObject.SetActive(true);
			Dugmici[8].position = PozicijeDugmica[br];
			br++;
		}
		
		if(PlayerPrefs.HasKey("LikeCompany") || !PlayerPrefs.HasKey("ImaFacebook"))
		{
			Dugmici[2].gameObject.SetActive(false);
			obrisana++;
		}
		else
		{
			Dugmici[2].gameObject.SetActive(true);
			Dugmici[2].position = PozicijeDugmica[br];
			br++;
		}
		
		if(PlayerPrefs.HasKey("LikeGame") || !PlayerPrefs.HasKey("ImaFacebook"))
		{
			Dugmici[3].gameObject.SetActive(false);
			obrisana++;
		}
		else
		{
			Dugmici[3].gameObject.SetActive(true);
			Dugmici[3].position = PozicijeDugmica[br];
			br++;
		}
		
		// Invite and share depend only on their done key.
		if(PlayerPrefs.HasKey("GoogleInvite"))
		{
			Dugmici[1].gameObject.SetActive(false);
			obrisana++;
		}
		else
		{
			Dugmici[1].gameObject.SetActive(true);
			Dugmici[1].position = PozicijeDugmica[br];
			br++;
		}
		
		if(PlayerPrefs.HasKey("Share"))
		{
			Dugmici[6].gameObject.SetActive(false);
			obrisana++;
		}
		else
		{
			Dugmici[6].gameObject.SetActive(true);
			Dugmici[6].position = PozicijeDugmica[br];
			br++;
		}
		
		if(PlayerPrefs.HasKey("FollowOnTwitter") || !PlayerPrefs.HasKey("ImaTwitter"))
		{
			Dugmici[5].gameObject.SetActive(false);
			obrisana++;
		}
		else
		{
			Dugmici[5].gameObject.SetActive(true);
			Dugmici[5].position = PozicijeDugmica[br];
			br++;
		}

		if(PlayerPrefs.HasKey("Tweet") || !PlayerPrefs.HasKey("ImaTwitter"))
		{
			Dugmici[4].gameObject.SetActive(false);
			obrisana++;
		}
		else
		{
			Dugmici[4].position = PozicijeDugmica[br];
			Dugmici[4].gameObject.SetActive(true);
			br++;
		}
		
		// Button 9 is always hidden and is not counted in obrisana.
		Dugmici[9].gameObject.SetActive(false); // miniGames ceo
		
		// Each hidden button beyond two lowers the upper limit by 1.2; for example obrisana 5
		// gives 8.4 - 3 * 1.2 = 4.8, and obrisana 9 gives 0.
		float razlika = 8.4f - (obrisana -2) * 1.2f;
		Debug.Log("Broj ugasenih dugmica : " + obrisana + " razlika je " + razlika);
		granicaGore = razlika;
		// With more than 8 buttons hidden, dragging is turned off.
		if(obrisana > 8)
		{
			blokirajSlide = true;
		}
		else
		{
			blokirajSlide = false;
		}
	}

	void Update()
	{
		// Escape takes only the first matching branch: hide the overlay flagged by
		// Komunikacija.Chartboost, close the other-games view, go back via UpaliFrizider, close
		// the shop in uManikiruJe mode outside levels 3 and 23, go back via UpaliKlavirSobu, and
		// otherwise return to the previous room unless a dialog is open.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost)
			{
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else if(aktivanBee7)
			{
				aktivanBee7 = false;
				
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniBee7");
				}
			}				
			else if(Frizider7Potions.shopIzFrizidera)
			{
				Frizider7Potions.shopIzFrizidera = false;
				kontrolaProtoka.UpaliFrizider();
			}
			else if(uManikiruJe && Application.loadedLevel != 3 && Application.loadedLevel != 23)
			{
				if(uBojankeJe)
				{
					libraryScreen.SetActive(true);
				}
				gameObject.SetActive(false);
			}
			else if(SviranjeSoba.shopIzSobeSviranje)
			{
				SviranjeSoba.shopIzSobeSviranje = false;
				kontrolaProtoka.UpaliKlavirSobu();			
			}
			else if(KontrolaDijaloga.aktivanDijalog == false)
			{
				kontrolaProtoka.UpaliPrethodnuSobu();
			}
		}

		if(Input.GetMouseButtonDown(0))
		{
			// Press: records the hit name, the slider and pointer start and the time, and shows
			// the pressed animation.
			mozePomeranjeSlajdera = true;
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			pocetnaSlider = sliderHolder.localPosition;
			pocetnaMis = HudCamera.ScreenToWorldPoint(Input.mousePosition);
			vremeKlika = Time.time;
			AnimacijaDugmeta(rez2dKamera, 0);
		}
		else if(Input.GetMouseButton(0) && blokirajSlide == false && mozePomeranjeSlajdera)
		{
			// Hold: the slider y is its start y plus the pointer's world y offset, clamped to
			// [granicaDole, granicaGore]; for example a start of 1.0 moved up 0.5 gives 1.5 unless
			// granicaGore is lower.
			float pomeraj = (HudCamera.ScreenToWorldPoint(Input.mousePosition).y - pocetnaMis.y);
			float sledeca = Mathf.Clamp((pocetnaSlider.y+pomeraj), granicaDole, granicaGore );
			sliderHolder.localPosition = new Vector3 (sliderHolder.localPosition.x, sledeca, sliderHolder.localPosition.z);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			// Release: this counts as a click only if the same object is hit as at press and under
			// 0.14 s has passed, so a slow drag ending on its start button is not a click. When
			// nothing is hit both names are empty, and KlikNa2DObjekat still runs with an empty
			// name and only plays the click sound.
			if(mozePomeranjeSlajdera)
			{
				string rezult2Dkucice = RaycastFunct2DCamera(Input.mousePosition);
				if(rez2dKamera == rezult2Dkucice && (Time.time - vremeKlika) < 0.14f)
				{
					KlikNa2DObjekat(rezult2Dkucice);
				}
				AnimacijaDugmeta(rez2dKamera, 1);
			}
		}
	}

	/// <summary>
	/// Adds 100 coins to both the saved total and CoinsKontroler.brojKoina; KlikNa2DObjekat calls
	/// it directly when a video is requested without kom.
	/// </summary>
	public void OdgledaoVideoDress()
	{
		int provera = PlayerPrefs.GetInt("brojKoina");
		PlayerPrefs.SetInt("brojKoina", provera + 100);
		CoinsKontroler.brojKoina += 100;
	}
	
	/// <summary>
	/// Closes the shop, first reopening the library screen when uBojankeJe is set.
	/// </summary>
	public void OdgledaoVideoBojanke()
	{
		if(uBojankeJe)
		{
			libraryScreen.SetActive(true);
		}

		gameObject.SetActive(false);
	}

	/// <summary>
	/// Dispatches a click by the hit object's name, so names must match exactly; sound 0 plays for
	/// every click, including unmatched names.
	/// </summary>
	void KlikNa2DObjekat(string imeObjekta)
	{
		kojiZvuk.PustiZvuk(0);
		
		// Close follows the same chain as Escape, but without the overlay, other-games and dialog
		// checks.
		if(imeObjekta == "xDugme")
		{
			if(Frizider7Potions.shopIzFrizidera)
			{
				Frizider7Potions.shopIzFrizidera = false;
				kontrolaProtoka.UpaliFrizider();
			}
			else if(uManikiruJe && Application.loadedLevel != 3 && Application.loadedLevel != 23)
			{
				if(uBojankeJe)
				{
					libraryScreen.SetActive(true);
				}
				
				gameObject.SetActive(false);
			}
			else if(SviranjeSoba.shopIzSobeSviranje)
			{
				SviranjeSoba.shopIzSobeSviranje = false;
				kontrolaProtoka.UpaliKlavirSobu();			
			}
			else
			{
				kontrolaProtoka.UpaliPrethodnuSobu();
			}
		}
		else if(imeObjekta == "item0Video")
		{
			// With kom present the video is started through it; without kom the 100 coins are
			// granted at once.
			if(Komunikacija.imaVideoReklame)
			{
				Debug.Log(" VideoReklame ");
				if(kom != null)
				{
					kom.PustiVideoReklame("ostalo");
				}
				else
				{
					OdgledaoVideoDress();				
				}
			}
		}
		else if(imeObjekta == "item1InviteFriends")
		{
			// Invite stores no key and grants nothing here, so its button stays until a
			// "GoogleInvite" key exists.
			if(Komunikacija.ImaNet)
			{
				if(kom != null)
				{
					kom.RazneFunkcije("Invite");
				}
			}
			else
			{
				if(kom != null)
				{
					kom.RazneFunkcije("NemaNet");
				}
			}

		}
		else if(imeObjekta == "item2LikeCompany")
		{
			// Online only: marks the action done and adds 100 to the saved coin total at once, but
			// not to CoinsKontroler.brojKoina; the flag makes the resume coroutine play the reward
			// sound. Offline, kom gets "NemaNet". The like, Twitter-follow, share, VK and YouTube
			// branches below work the same way.
			if(Komunikacija.ImaNet)
			{
				if(kom != null)
				{
					kom.RazneFunkcije("LikeCompany");
				}
				companylike = true;
				PlayerPrefs.SetString ("LikeCompany", "ss");
				int provera = PlayerPrefs.GetInt("brojKoina");
				PlayerPrefs.SetInt("brojKoina", provera + 100);
			}
			else
			{
				if(kom != null)
				{
					kom.RazneFunkcije("NemaNet");
				}
			}
		}
		else if(imeObjekta == "item3LikeGame")
		{
			if(Komunikacija.ImaNet)
			{
				if(kom != null)
				{
					kom.RazneFunkcije("LikeGame");
				}
				facelike = true;
				PlayerPrefs.SetString ("LikeGame", "ss");
				int provera = PlayerPrefs.GetInt("brojKoina");
				PlayerPrefs.SetInt("brojKoina", provera + 100);
			}
			else
			{
				if(kom != null)
				{
					kom.RazneFunkcije("NemaNet");
				}
			}
		}
		else if(imeObjekta == "item5FollowTwitter")
		{
			if(Komunikacija.ImaNet)
			{
				if(kom != null)
				{
					kom.RazneFunkcije("FollowOnTwitter");
				}
				followTwitter = true;
				PlayerPrefs.SetString ("FollowOnTwitter", "ss");
				int provera = PlayerPrefs.GetInt("brojKoina");
				PlayerPrefs.SetInt("brojKoina", provera + 100);
			}
			else
			{
				if(kom != null)
				{
					kom.RazneFunkcije("NemaNet");
				}
			}
		}
		else if(imeObjekta == "item4Tweet")
		{
			// Tweet stores its key but grants no coins here; the resume coroutine or Tvitovao adds
			// them.
			if(Komunikacija.ImaNet)
			{
				if(kom != null)
				{
					kom.RazneFunkcije("Tweet");
				}

				twitshare = true;
				PlayerPrefs.SetString("Tweet", "ss");
			}
			else
			{
				if(kom != null)
				{
					kom.RazneFunkcije("NemaNet");
				}
			}
		}
		else if(imeObjekta == "item6Share")
		{
			if(Komunikacija.ImaNet)
			{
				if(kom != null)
				{
					kom.RazneFunkcije("Share");
				}

				share = true;
				PlayerPrefs.SetString ("Share", "ss");
				int provera = PlayerPrefs.GetInt("brojKoina");
				PlayerPrefs.SetInt("brojKoina", provera + 100);
			}
			else
			{
				if(kom != null)
				{
					kom.RazneFunkcije("NemaNet");
				}
			}
		}
		else if(imeObjekta == "item7FollowVK")
		{
			if(Komunikacija.ImaNet)
			{
				if(kom != null)
				{
					kom.RazneFunkcije("FollowOnVK");
				}

				followonvk = true;
				PlayerPrefs.SetString("vk", "ss");
				int provera = PlayerPrefs.GetInt("brojKoina");
				PlayerPrefs.SetInt("brojKoina", provera + 100);
			}
			else
			{
				if(kom != null)
				{
					kom.RazneFunkcije("NemaNet");
				}
			}
		}
		else if(imeObjekta == "item8YouTube")
		{
			if(Komunikacija.ImaNet)
			{
				if(kom != null)
				{
					kom.RazneFunkcije("YouTube");
				}

				youtube = true;
				PlayerPrefs.SetString("youtube", "ss");
				int provera = PlayerPrefs.GetInt("brojKoina");
				PlayerPrefs.SetInt("brojKoina", provera + 100);
			}
			else
			{
				if(kom != null)
				{
					kom.RazneFunkcije("NemaNet");
				}
			}
		}
		else if(imeObjekta == "item9PlayGames")
		{
			miniGamesIzShopa = true;
			kontrolaProtoka.UpaliMiniGames();
		}
		else if(imeObjekta == "item10PlayGames2")
		{
			// Lets Escape close the other-games view this opens.
			aktivanBee7 = true;
			if(kom != null)
			{
				kom.RazneFunkcije("TryAnotherGames");
			}
		}
		else if(imeObjekta == "item11InApp")
		{
			// With uBojankeJe the purchase starts directly, picking the special offer or the full
			// game by prikaziSpecial; otherwise the full-game screen opens with buyFullGameIzShopa
			// set. item12 below differs only in opening the special-offer screen.
			if(uBojankeJe)
			{
				if(Komunikacija.prikaziSpecial)
				{
					if(kom != null)
					{
						kom.InAppKupovina("InAppSpecialOffer");
					}
				}
				else
				{
					if(kom != null)
					{
						kom.InAppKupovina("InAppFullGame");
					}
				}
			}
			else
			{
				buyFullGameIzShopa = true;
				kontrolaProtoka.UpaliBuyFullGame();
			}
		}
		else if(imeObjekta == "item12SpecilaOffer")
		{
			if(uBojankeJe)
			{
				if(Komunikacija.prikaziSpecial)
				{
					if(kom != null)
					{
						kom.InAppKupovina("InAppSpecialOffer");
					}
				}
				else
				{
					if(kom != null)
					{
						kom.InAppKupovina("InAppFullGame");
					}
				}
			}
			else
			{
				buyFullGameIzShopa = true;
				kontrolaProtoka.UpaliSpecialOffer();
			}
		}
		else if(imeObjekta == "item13Restore")
		{
			if(kom != null)
			{
				kom.InAppKupovina("Restore");
			}
		}
		else if(imeObjekta == "item14Subscribe")
		{
			// Subscribe works only online; in uManikiruJe mode it shows the local subscribe screen
			// and hides the shop instead of going through kontrolaProtoka.
			if(Komunikacija.ImaNet)
			{
				if(kom != null)
				{
					kom.LogujFlurryDogadjaj ("SHOP: EmailSubscribe");
				}

				if(!uManikiruJe)
				{
					kontrolaProtoka.UpaliSubscribeEkran();
				}
				else
				{
					subscribeEkran.SetActive(true);
					gameObject.SetActive(false);
				}
			}
		}
		else if(imeObjekta == "item15Coins1")
		{
			// Coin and double-coin buttons only forward their product name to kom.
			if(kom != null)
			{
				kom.InAppKupovina("PileOfCoins");
			}
		}
		else if(imeObjekta == "item16Coins2")
		{
			if(kom != null)
			{
				kom.InAppKupovina("BagOfCoins");
			}
		}
		else if(imeObjekta == "item18Coins3")
		{
			if(kom != null)
			{
				kom.InAppKupovina("ChestOfCoins");
			}
		}

		else if(imeObjekta == "item17DoubleCoins")
		{
			if(kom != null)
			{
				kom.InAppKupovina("DoubleCoins");
			}
				
		}
	}


	/// <summary>
	/// Tweet success callback: grants 100 coins to both totals, plays sound 32, marks the tweet
	/// done, resets the scroll and relayouts so the tweet button disappears.
	/// </summary>
	public void Tvitovao(string arg)
	{
		int provera = PlayerPrefs.GetInt("brojKoina");
		PlayerPrefs.SetInt("brojKoina", provera + 100);
		CoinsKontroler.brojKoina += 100;
		kojiZvuk.PustiZvuk(32);
		PlayerPrefs.SetString("Tweet", "ss");
		sliderHolder.position = Vector3.zero;
		PodesiDugmice();
	}

	/// <summary>
	/// Share success callback that works like Tvitovao for the share key; it also clears the share
	/// flag.
	/// </summary>
	public void DefaulSherovao(string arg)
	{
		share = false;
		int provera = PlayerPrefs.GetInt("brojKoina");
		PlayerPrefs.SetInt("brojKoina", provera + 100);
		CoinsKontroler.brojKoina += 100;
		kojiZvuk.PustiZvuk(32);
		PlayerPrefs.SetString ("Share", "ss");
		sliderHolder.position = Vector3.zero;
		PodesiDugmice();
	}


	void OnApplicationPause(bool paused)
	{
		// Only resuming, not pausing, triggers the reward check.
		if(!paused)
		{
			StartCoroutine("PodesiDugmicePosleVracanjauIgru");
		}
	}

	/// <summary>
	/// Waits 0.5 s after resume, then handles only the first pending flag in the order below; any
	/// others stay set for a later resume. Only the tweet branch grants coins here, since the other
	/// actions added theirs on click. The layout is rebuilt in every case.
	/// </summary>
	IEnumerator PodesiDugmicePosleVracanjauIgru() 
	{
		mozePomeranjeSlajdera = false;
		sliderHolder.position = Vector3.zero;

		yield return new WaitForSeconds(0.5f);

		if(companylike)
		{
			companylike = false;
			kojiZvuk.PustiZvuk(32);
			PlayerPrefs.DeleteKey("PoceoCompanyLike");
		}
		else if(facelike)
		{
			facelike = false;
			kojiZvuk.PustiZvuk(32);
		}
		else if(followonvk)
		{
			followonvk = false;
			kojiZvuk.PustiZvuk(32);
		}
		else if(youtube)
		{
			youtube = false;
			kojiZvuk.PustiZvuk(32);
		}
		else if(twitshare)
		{
			twitshare = false;
			int pom = PlayerPrefs.GetInt("brojKoina");
			PlayerPrefs.SetInt("brojKoina", pom + 100);
			CoinsKontroler.brojKoina += 100;
			kojiZvuk.PustiZvuk(32);
		}
		else if(followTwitter)
		{
			followTwitter = false;
			kojiZvuk.PustiZvuk(32);
		}
		PodesiDugmice();
	}

	/// <summary>
	/// Moves both coin icons to a per-language offset read from the "jezik" key, which defaults to
	/// "Engleski". A language not listed keeps the previous pozX and pozY, and listed ones without
	/// a y keep the last pozY, which starts at -0.183.
	/// </summary>
	void PodesiCoinSliku()
	{
		string jezik = PlayerPrefs.GetString("jezik", "Engleski");
		
		if(jezik == "Arapski"){pozX = 0.259f; pozY = -0.173f;}
		else if(jezik == "Danski"){pozX = 0.342f;}
		else if(jezik == "Engleski"){pozX = 0.776f;}
		else if(jezik == "Francuski"){pozX = 0.650f; pozY = -0.105f;}
		else if(jezik == "Holandski"){pozX = 0.776f;}
		else if(jezik == "Hrvatski"){pozX = 0f;}
		else if(jezik == "Indonezanski"){pozX = 0.319f; pozY = -0.148f;}
		else if(jezik == "Italijanski"){pozX = 0.732f;}
		else if(jezik == "Malezijski"){pozX = 0.700f; pozY = -0.194f;}
		else if(jezik == "Nemacki"){pozX = 0.776f;}
		else if(jezik == "Poljski"){pozX = 0f; pozY = -0.134f;}
		else if(jezik == "Portugalski"){pozX = 0.230f; pozY = -0.117f;}
		else if(jezik == "Ruski"){pozX = 0.435f; pozY = -0.160f;}
		else if(jezik == "Spanski"){pozX = 0.152f; pozY = -0.137f;}
		else if(jezik == "Srpski"){pozX = 0f;}
		else if(jezik == "Tajlandski"){pozX = 0.041f; pozY = -0.182f;}
		else if(jezik == "Turski"){pozX = 0.540f; pozY= -0.129f;}
		else if(jezik == "Vijetnamski"){pozX = -0.220f; pozY = -0.075f;}
		else if(jezik == "Kineski"){pozX = -0.124f; pozY = -0.196f;}
		else if(jezik == "Norveski"){pozX = 0.295f; pozY = -0.149f;}

		coin.transform.localPosition = new Vector3(pozX, pozY, coin.transform.localPosition.z);
		// coin2 takes coin's z, not its own.
		coin2.transform.localPosition = new Vector3(pozX, pozY, coin.transform.localPosition.z);
	}

	/// <summary>
	/// Name of the last pressed object, kept so that the release clears the same one.
	/// </summary>
	string pom = string.Empty;
	/// <summary>
	/// on 0 sets the pressed flag on the named object's Animator, and any other value clears it on
	/// the object stored at press; objects are found by name among active ones, and those without
	/// an Animator are skipped.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			if((GameObject.Find(pom) != null) && (GameObject.Find(pom).GetComponent<Animator>() != null))
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else
		{
			if((GameObject.Find(pom) != null) && (GameObject.Find(pom).GetComponent<Animator>() != null))
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}
	
	/// <summary>
	/// Casts a 3D physics ray from HudCamera through the screen point and returns the name of the
	/// object hit within 30 units, or an empty string if nothing is hit, so buttons need 3D
	/// colliders.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit infoTP;
		Ray ray  = HudCamera.ScreenPointToRay ( tach + Vector3.forward*(4.71f));
		if (Physics.Raycast(ray, out infoTP, 30f)) 
		{
			return infoTP.transform.name;
		}
		else
		{
			return string.Empty;
		}
	}
}

/*
 * Builds and drives a scrolling shop screen. PodesiDugmice shows or hides each button from
 * PlayerPrefs keys and static Komunikacija flags, packs the visible ones into consecutive
 * PozicijeDugmica slots and derives the drag limit from how many were hidden. Update turns mouse
 * input into either drag scrolling of sliderHolder or, for a quick press and release on one
 * collider, a click dispatched by object name in KlikNa2DObjekat. Reward clicks credit coins and
 * set a flag; on app resume a coroutine plays a sound for the first set flag and rebuilds the
 * buttons. While enabled, a once-a-second poll rebuilds them when video ad availability changes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;

public class ShopZaCoinsEkranMIniGames : MonoBehaviour
{
	/// <summary>
	/// Slots filled in order by PodesiDugmice; it needs one entry for each button that can be
	/// visible at the same time.
	/// </summary>
	public Vector3[] PozicijeDugmica;
	public Transform[] Dugmici;
	public Transform sliderHolder;
	private Vector3 pocetnaSlider;
	private float granicaGore = 2.4f;
	private float granicaDole = 0f;
	private Vector3 pocetnaMis;
	/// <summary>
	/// Time of the last press; a release within 0.14 s of it counts as a tap rather than a drag.
	/// </summary>
	private float vremeKlika = 0f;
	public Camera HudCamera;
	private string rez2dKamera = "";
	/// <summary>
	/// Set when more than 8 buttons are hidden, which stops drag scrolling.
	/// </summary>
	private bool blokirajSlide = false;
	private bool facebookInvite = false;
	/// <summary>
	/// Found in OnEnable; stays null without an object named Komunikacija, and then every kom call
	/// is skipped.
	/// </summary>
	private Komunikacija kom;
	public TextMesh dobitakVideoTXT;
	public TextMesh[] ceneInapovaTXT;
	public SoundControl kojiZvuk;
	public ScreensControl screenControl;
	
	public void PodesiCenu()
	{
		ceneInapovaTXT[0].text = PlayerPrefs.GetString("CenaFullGame", "$5.99");
		ceneInapovaTXT[1].text = PlayerPrefs.GetString("CenaSpecialGame", "$3.99");
		ceneInapovaTXT[2].text = PlayerPrefs.GetString("CenaPileOFCoins", "$0.99");
		ceneInapovaTXT[3].text = PlayerPrefs.GetString("CenaChestOfCoins", "$1.99");
		ceneInapovaTXT[4].text = PlayerPrefs.GetString("CenaDoubleCoins", "$1.99");
		
		// Prices longer than 8 characters get the smaller size: the default $5.99 has 5, so it
		// uses 0.09.
		if(ceneInapovaTXT[0].text.Length > 8)
			ceneInapovaTXT[0].characterSize = 0.07f;
		else
			ceneInapovaTXT[0].characterSize = 0.09f;
		if(ceneInapovaTXT[1].text.Length > 8)
			ceneInapovaTXT[1].characterSize = 0.07f;
		else
			ceneInapovaTXT[1].characterSize = 0.09f;
		if(ceneInapovaTXT[2].text.Length > 8)
			ceneInapovaTXT[2].characterSize = 0.07f;
		else
			ceneInapovaTXT[2].characterSize = 0.09f;
		if(ceneInapovaTXT[3].text.Length > 8)
			ceneInapovaTXT[3].characterSize = 0.07f;
		else
			ceneInapovaTXT[3].characterSize = 0.09f;
		if(ceneInapovaTXT[4].text.Length > 8)
			ceneInapovaTXT[4].characterSize = 0.07f;
		else
			ceneInapovaTXT[4].characterSize = 0.09f;
	}
	
	void Start () 
	{
		podesioEkrane = false;
	}
	
	void Awake () 
	{
	}
	void OnDisable()
	{
		// Resets the scroll to zero, the lower clamp, and stops the poll OnEnable starts, so each
		// enable runs one poll.
		sliderHolder.position = Vector3.zero;
		CancelInvoke("ProveravajVideoReklame");
	}
	
	void OnEnable()
	{
		sliderHolder.position = Vector3.zero;
		PodesiDugmice();
		dobitakVideoTXT.text = "+"+Komunikacija.dobitakVideo.ToString();
		// Reset after the layout, so the poll's first tick rebuilds once more if no video ads are
		// available.
		podesioEkrane = false;
		if(GameObject.Find("Komunikacija") != null)
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		
		StartCoroutine("PostaviCene");
		
		InvokeRepeating("ProveravajVideoReklame",0f,1f);
	}
	
	IEnumerator PostaviCene()
	{
		yield return new WaitForSeconds(0.1f);
		PodesiCenu();
	}
	
	public void PodesiDugmicePosleProvere()
	{
		PodesiDugmice();
	}
	/// <summary>
	/// True when the buttons were last rebuilt for no video ads, false otherwise; each change of ad
	/// state triggers one rebuild.
	/// </summary>
	bool podesioEkrane = false;
	void ProveravajVideoReklame()
	{
		if(Komunikacija.imaVideoReklame && podesioEkrane==true)
		{
			podesioEkrane = false;
			PodesiDugmice();
		}
		else if(!Komunikacija.imaVideoReklame && podesioEkrane==false)
		{
			podesioEkrane = true;
			PodesiDugmice();
		}
		if(kom != null)
			kom.ProveriVideoReklame("ostalo");
	}
	/// <summary>
	/// PodesiDugmice tests these keys only with HasKey, so their value does not matter; the change
	/// shows on the next rebuild.
	/// </summary>
	public void PodesavamAkoImaInstalirane()
	{
		PlayerPrefs.SetString("ImaFacebook", "sadsad");
		PlayerPrefs.SetString("ImaTwitter", "sadsad");
		PlayerPrefs.SetString("ImaVK", "sadsad");
		PlayerPrefs.SetString("ImaYoutube", "sadsad");
		PlayerPrefs.SetString("ImaInstagram", "sadsad");
		PlayerPrefs.SetString("ImaTumblr", "sadsad");
		Komunikacija.imaVideoReklame = true;
	}
	private bool restore;
	private bool minigamesIcon = true;
	private bool facelike, companylike, share, followonvk, youtube, followTwitter, twitshare, aktivanInApp1 = true, aktivanInApp2 = true;
	/// <summary>
	/// Each of the 17 branches either places a button at PozicijeDugmica[cnt] and increments cnt,
	/// or hides it and increments cntneg; branch order is on-screen order.
	/// </summary>
	void PodesiDugmice()
	{
		Debug.Log("PodesiDugmice ");
		int cnt = 0, cntneg=0;
		granicaGore = 6f;
		// The special offer and the full game button depend on opposite values of prikaziSpecial,
		// so at least one of them is always hidden.
		if(!PlayerPrefs.HasKey("KupioIgruSpecial") && Komunikacija.prikaziSpecial)
		{
			Dugmici[12].gameObject.SetActive(true);
			Dugmici[12].position = PozicijeDugmica[cnt];
			cnt += 1;	
		}
		else
		{
			Dugmici[12].gameObject.SetActive(false);
			cntneg += 1;	
		}
		
		if(!PlayerPrefs.HasKey("KupioIgru") && !Komunikacija.prikaziSpecial)
		{
			Dugmici[11].gameObject.SetActive(true);
			Dugmici[11].position = PozicijeDugmica[cnt];
			cnt += 1;	
		}
		else
		{
			Dugmici[11].gameObject.SetActive(false);				
			cntneg += 1;	
		}
		
		if(aktivanInApp1)
		{
			Dugmici[15].gameObject.SetActive(true);
			Dugmici[15].position = PozicijeDugmica[cnt];
			cnt += 1;	
		}
		else
		{
			Dugmici[15].gameObject.SetActive(false);				
			cntneg += 1;	
		}
		if(aktivanInApp2)
		{
			Dugmici[16].gameObject.SetActive(true);
			Dugmici[16].position = PozicijeDugmica[cnt];
			cnt += 1;	
		}
		else
		{
			Dugmici[16].gameObject.SetActive(false);				
			cntneg += 1;	
		}
		
		if(!PlayerPrefs.HasKey("DoubleCoins"))
		{
			Dugmici[17].gameObject.SetActive(true);
			Dugmici[17].position = PozicijeDugmica[cnt];
			cnt += 1;	
		}
		else
		{
			Dugmici[17].gameObject.SetActive(false);				
			cntneg += 1;	
		}
		
		if(!Komunikacija.imaVideoReklame)
		{
			Dugmici[0].gameObject.SetActive(false);
			cntneg += 1;	
		}
		else
		{
			Dugmici[0].gameObject.SetActive(true);
			Dugmici[0].position = PozicijeDugmica[cnt];
			cnt += 1;
		}
		
		if(PlayerPrefs.HasKey("emailSubscribe"))
		{
			Dugmici[14].gameObject.SetActive(false);
			cntneg += 1;
		}
		else
		{
			Dugmici[14].gameObject.SetActive(true);
			Dugmici[14].position = PozicijeDugmica[cnt];
			cnt += 1;
		}
		
		// Social buttons need the Ima key written by PodesavamAkoImaInstalirane and must lack
		// their claimed key, which KlikNa2DObjekat writes.
		if(PlayerPrefs.HasKey("vk") || !PlayerPrefs.HasKey("ImaVK"))
		{
			Dugmici[7].gameObject.SetActive(false);
			cntneg += 1;
		}
		else
		{
			Dugmici[7].gameObject.SetActive(true);
			Dugmici[7].position = PozicijeDugmica[cnt];
			cnt += 1;
		}
		
		if(PlayerPrefs.HasKey("youtube") || !PlayerPrefs.HasKey("ImaYoutube"))
		{
			Dugmici[8].gameObject.SetActive(false);
			cntneg += 1;
		}
		else
		{
			Dugmici[8].gameObject.SetActive(true);
			Dugmici[8].position = PozicijeDugmica[cnt];
			cnt += 1;
		}
		if(PlayerPrefs.HasKey("LikeCompany") || !PlayerPrefs.HasKey("ImaFacebook"))
		{
			Dugmici[2].gameObject.SetActive(false);
			cntneg += 1;
		}
		else
		{
			Dugmici[2].gameObject.SetActive(true);
			Dugmici[2].position = PozicijeDugmica[cnt];
			cnt += 1;
		}
		if(PlayerPrefs.HasKey("LikeGame") || !PlayerPrefs.HasKey("ImaFacebook"))
		{
			Dugmici[3].gameObject.SetActive(false);
			cntneg += 1;
		}
		else
		{
			Dugmici[3].gameObject.SetActive(true);
			Dugmici[3].position = PozicijeDugmica[cnt];
			cnt += 1;
		}
		if(PlayerPrefs.HasKey("GoogleInvite"))
		{
			Dugmici[1].gameObject.SetActive(false);
			cntneg += 1;
		}
		else
		{
			Dugmici[1].gameObject.SetActive(true);
			Dugmici[1].position = PozicijeDugmica[cnt];
			cnt += 1;
		}
		if(PlayerPrefs.HasKey("Share"))
		{
			Dugmici[6].gameObject.SetActive(false);
			cntneg += 1;
		}
		else
		{
			Dugmici[6].gameObject.SetActive(true);
			Dugmici[6].position = PozicijeDugmica[cnt];
			cnt += 1;
		}
		if(PlayerPrefs.HasKey("FollowOnTwitter") || !PlayerPrefs.HasKey("ImaTwitter"))
		{
			Dugmici[5].gameObject.SetActive(false);
			cntneg += 1;
		}
		else
		{
			Dugmici[5].gameObject.SetActive(true);
			Dugmici[5].position = PozicijeDugmica[cnt];
			cnt += 1;
		}
		if(PlayerPrefs.HasKey("Tweet") || !PlayerPrefs.HasKey("ImaTwitter"))
		{
			Dugmici[4].gameObject.SetActive(false);
			cntneg += 1;
		}
		else
		{
			Dugmici[4].position = PozicijeDugmica[cnt];
			Dugmici[4].gameObject.SetActive(true);
			cnt += 1;
		}
		// With minigamesIcon at its initial true and restore at its initial false, buttons 9 and
		// 13 are both hidden.
		if(minigamesIcon)
		{
			Dugmici[9].gameObject.SetActive(false);
			cntneg += 1;
		}
		else
		{
			Dugmici[9].gameObject.SetActive(true);
			Dugmici[9].position = PozicijeDugmica[cnt];
			cnt += 1;
		}
		if(restore)
		{
			Dugmici[13].gameObject.SetActive(true);
			Dugmici[13].position = PozicijeDugmica[cnt];
			cnt += 1;
		}
		else
		{
			Dugmici[13].gameObject.SetActive(false);
			cntneg +=  1;
		}
		
		// Each hidden button shortens the scroll range by 1.2 units: with 5 hidden, 13 - 6 = 7.
		// With at least 3 hidden, the limit is at most 9.4.
		float razlika = 13 - cntneg * 1.2f;
		
		Debug.Log("Broj ugasenih dugmica : "+cntneg +" razlika je "+ razlika);
		granicaGore = razlika;
		
		// With 9 or more hidden, at most 8 buttons show, and dragging is blocked.
		if(cntneg > 8)
		{
			blokirajSlide = true;
		}
		else
		{
			blokirajSlide = false;
		}
	}
	
	void Update () 
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost)
			{
				if(GameObject.Find("Komunikacija") != null)
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
			else
			{
				screenControl.EnableScreen(0);
			}
		}
		if(Input.GetMouseButtonDown(0))
		{
			// On press, remember the hit object, slider and pointer positions and time; the
			// else-if chain keeps the press frame from also dragging.
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			pocetnaSlider = sliderHolder.localPosition;
			pocetnaMis = HudCamera.ScreenToWorldPoint(Input.mousePosition);
			vremeKlika = Time.time;
			AnimacijaDugmeta(rez2dKamera, 0);
		}
		else if(Input.GetMouseButton(0) && !blokirajSlide)
		{
			// Pomeranje slidera gore dole
			float razlika = HudCamera.ScreenToWorldPoint(Input.mousePosition).y - pocetnaMis.y;
			// The slider moves by the pointer's world y offset since the press: from 1.0 with a
			// 0.5 rise and granicaGore 7, posY is 1.5; values outside granicaDole to granicaGore
			// are clamped.
			float posY = Mathf.Clamp(pocetnaSlider.y + razlika, granicaDole, granicaGore);
			sliderHolder.localPosition = new Vector3(sliderHolder.localPosition.x, posY, sliderHolder.localPosition.z);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string kliknut = RaycastFunct2DCamera(Input.mousePosition);
			// A click needs the same name at press and release within 0.14 s; if both rays miss,
			// the empty names match and only the click sound plays.
			if(rez2dKamera == kliknut && (Time.time - vremeKlika) < 0.14f)
			{
				KlikNa2DObjekat(kliknut);
			}
			AnimacijaDugmeta(rez2dKamera, 1);
		}
	}
	void KlikNa2DObjekat(string imeObjekta)
	{
		// Every dispatch plays sound 0, then compares the name against each known button; unknown
		// names do nothing more.
		kojiZvuk.PustiZvuk(0);
		
		if(imeObjekta=="xDugme")
		{
			screenControl.EnableScreen(0);
		}
		
		if(imeObjekta=="item0Video")
		{
			if(Komunikacija.imaVideoReklame)
			{
				Debug.Log(" VideoReklame ");
				
				if(kom != null)
					kom.PustiVideoReklame("ostalo");
			}
		}
		
		if(imeObjekta == "item1InviteFriends")
		{
			if(kom != null)
				kom.RazneFunkcije("Invite");
		}
		
		if(imeObjekta == "item2LikeCompany")
		{
			if(kom != null)
				kom.RazneFunkcije("LikeCompany");
			companylike = true;
			// Coins go to both the stored total and the static CoinsKontroler count, even when kom
			// is null; the written key hides this button on the next PodesiDugmice run.
			PlayerPrefs.SetString("LikeCompany","ss");
			int ps = PlayerPrefs.GetInt("brojKoina");
			PlayerPrefs.SetInt("brojKoina", ps + 100);
			CoinsKontroler.brojKoina += 100;
		}
		
		if(imeObjekta == "item3LikeGame")
		{
			if(kom != null)
				kom.RazneFunkcije("LikeGame");
			facelike= true;
			PlayerPrefs.SetString("LikeGame","ss");
			int ps = PlayerPrefs.GetInt("brojKoina");
			PlayerPrefs.SetInt("brojKoina", ps + 100);
			CoinsKontroler.brojKoina += 100;
		}
		
		// Rewards: 100 for each like, 150 for Twitter, VK and YouTube, 200 for tweet and share.
		if(imeObjekta == "item5FollowTwitter")
		{
			if(kom != null)
				kom.RazneFunkcije("FollowOnTwitter");
			followTwitter = true;
			PlayerPrefs.SetString("FollowOnTwitter","ss");
			int ps = PlayerPrefs.GetInt("brojKoina");
			PlayerPrefs.SetInt("brojKoina", ps + 150);
			CoinsKontroler.brojKoina += 150;
		}
		if(imeObjekta == "item4Tweet")
		{
			if(kom != null)
				kom.RazneFunkcije("Tweet");
			twitshare = true;
			PlayerPrefs.SetString("Tweet","ss");
			int ps = PlayerPrefs.GetInt("brojKoina");
			PlayerPrefs.SetInt("brojKoina", ps + 200);
			CoinsKontroler.brojKoina += 200;
		}
		if(imeObjekta == "item6Share")
		{
			if(kom != null)
				kom.RazneFunkcije("Share");
			share = true;
			PlayerPrefs.SetString("Share","ss");
			int ps = PlayerPrefs.GetInt("brojKoina");
			PlayerPrefs.SetInt("brojKoina", ps + 200);
			CoinsKontroler.brojKoina += 200;
		}
		
		if(imeObjekta == "item7FollowVK")
		{
			if(kom != null)
				kom.RazneFunkcije("FollowOnVK");
			followonvk = true;
			// VK and YouTube store the lowercase keys vk and youtube, which PodesiDugmice checks.
			PlayerPrefs.SetString("vk","ss");
			int ps = PlayerPrefs.GetInt("brojKoina");
			PlayerPrefs.SetInt("brojKoina", ps + 150);
			CoinsKontroler.brojKoina += 150;
		}
		
		if(imeObjekta == "item8YouTube")
		{
			if(kom != null)
				kom.RazneFunkcije("YouTube");
			youtube = true;
			PlayerPrefs.SetString("youtube","ss");
			int ps = PlayerPrefs.GetInt("brojKoina");
			PlayerPrefs.SetInt("brojKoina", ps + 150);
			CoinsKontroler.brojKoina += 150;
		}

		if(imeObjekta == "item11InApp")
		{
			// Purchases are handed to kom with a product name; nothing is credited or recorded
			// here.
			if(kom != null)
				kom.InAppKupovina("InAppFullGame");
		}
		
		if(imeObjekta == "item12SpecilaOffer")
		{
			if(kom != null)
				kom.InAppKupovina("InAppSpecialOffer");
		}
		
		if(imeObjekta == "item13Restore")
		{
			if(kom != null)
				kom.InAppKupovina("Restore");
		}
		
		if(imeObjekta == "item14Subscribe")
		{
			if(kom != null)
				kom.LogujFlurryDogadjaj("SHOP: EmailSubscribe MiniGames");
			screenControl.EnableScreen(4);
		}
		if(imeObjekta == "pile_of_coins_dog2")
			if(kom != null)
				kom.InAppKupovina("PileOfCoins");
		if(imeObjekta == "chest_of_coins_dog2")
			if(kom != null)
				kom.InAppKupovina("ChestOfCoins");
		if(imeObjekta == "double_coins_dog2")
			if(kom != null)
				kom.InAppKupovina("DoubleCoins");
	}
	
	void OnApplicationPause(bool paused)
	{
		if(!paused)
		{
			StartCoroutine("PodesiDugmicePosleVracanjauIgru");
		}
	}
	
	IEnumerator PodesiDugmicePosleVracanjauIgru()
	{
		sliderHolder.position = Vector3.zero;
		yield return new WaitForSeconds(0.5f);
		// Only the first set flag in this order is cleared and sounded; with companylike and share
		// set, one resume clears companylike, the next clears share.
		if(companylike)
		{
			companylike = false;
			kojiZvuk.PustiZvuk(11);
		}
		else if(facelike)
		{
			facelike = false;
			kojiZvuk.PustiZvuk(11);
		}
		else if(share)
		{
			share = false;
			kojiZvuk.PustiZvuk(11);
		}	
		else if(followonvk)
		{
			followonvk = false;
			kojiZvuk.PustiZvuk(11);
		}
		else if(youtube)
		{
			youtube = false;
			kojiZvuk.PustiZvuk(11);
		}
		else if(twitshare)
		{
			twitshare = false;
			kojiZvuk.PustiZvuk(11);
		}
		else if(followTwitter)
		{
			followTwitter = false;
			kojiZvuk.PustiZvuk(11);
		}
		PodesiDugmice();
	}
	string pom = "";
	/// <summary>
	/// on 0 stores the name in pom and sets the pressed bool; any other value clears it on pom,
	/// ignoring arg.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else
		{
			if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}
	
	string RaycastFunct2DCamera(Vector3 tach)
	{
		// Casts at most 30 units; callers compare the returned name to scene object names, so
		// renaming objects changes which click fires.
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * (4.71f)); 
		RaycastHit hit;
		if (Physics.Raycast (ray, out hit , 30)) 
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}

using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SpavacaSoba : MonoBehaviour
{
	public static bool spavaAvatar = false;  

	public KontrolaAnimacija animacije;
	public Camera HudCamera;					//Kamera za HUD
	public Camera MainCamera;					//Kamera za 3d objekte

	public KontrolaEnergija energije;  			//Skripta koja upravlja sa energijama
	public KontrolaZvuka zvuci;  				//Skripta koja upravlja zvucima
	public KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;		//Skripta koja upravlja sa prikazom ekrana
	public ScreenShotKontroler slikaj;  		//Skripta koja sluzi za Screenshotovanje
	public EveryPlayKontrola everyPlay;
	private Komunikacija kom;					//Skripta za komunikaciju sa ostalim servisima i SDK-ovima
	public GameObject zvezdiceSpavanje;	        //Objekat za Particle efekat koji se aktivira kada se aktivira spavanje

	//------------------------------------------------------------------------------------
	private string rez2dKamera;					//Za proveru sta je hitovao raycast
	private string rez3dKamera;					//Za proveru sta je hitovao raycast
	private bool PoceoSwipePrazno; 				//Za proveru kad je pocetni tačac na prazno
	private bool OnemoguciKlik; 				  //Ako je OnemoguciKlik true,klik ne reagije
	private bool UgasenoSvetlo;
	//------------------------------------------------------------------------------------
	private Vector3 PozicijaMisPocetna;			//Vrednost za pocetnu poziciju misa
	private Vector3 PozicijaMisKrajnja;			//Vrednost za krajnju poziciju misa
	private Vector3 PozicijaKlika;				//Pozicija na kojoj se vrsi klik
	private float Sirina;						//Sirina ekrana u pixelima
	private bool drziPristisnuto;
	//------------------------------------------------------------------------------------
	public static bool FriziderIzSpavaceSobe = false;
	public TextMesh potionDugmeText;
	//------------------------------------------------------------------------------------
	public static bool DressUpIzSpavace = false;
	public GameObject[] lampeAnim;
	public DressBedRoom decorScript;
	public DressCharacter dressUpScript;
	private bool pratiGlavom;
	public GameObject potionSpavanjeEfekat;
	//------------------------------------------------------------------------------------
	private bool pauza = true;

	private string pom = string.Empty;

	int[] kolicinaNamirnicaPotions = new int[4];

	//Funkcija koja pokrece funkcije za podesavanje pande
	private void PodesiModelIKameru() {
		PodesiModel();  				//Funkcija koja podesava velicinu modela
		PodesiKameruZaSobu();  			//Funkcija koja podesava fov kamere za sobu
	}

	//Funkcija koja podesava panda model
	private void PodesiModel() {
		int velicinaPande = PlayerPrefs.GetInt("VelicinaPande", 1);	//Uzima velicinu pande koju je izabrao igrac,default na srednju
	}

	//Funkcija koja menja fovove
	private void PodesiKameruZaSobu() {
	}

	//Poziva se kada se skripta aktivira
	private void OnEnable() {
		zvuci.ZaustaviJedanZvuk(56);
		PodesiModelIKameru();   			//Pozivamo funkciju koja treba da resuje stvari vezane za fovove i velicine
		DressUpIzSpavace = false;			//Kada se vracamo na sobu i restartujemo skriptu ovo nam kaze da je prazno,kad god se iskljuci panda
		OnemoguciKlik = false;				//Pustamo klikove
		UgasenoSvetlo = false;
		dressUpScript.SetNewElementsBadgeMainInterface();
		decorScript.SetNewElementsBadgeMainInterface();
		ProveriSpavanje();
		kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions",0,4);
		PodesiBrojPotiona();

		if (!PlayerPrefs.HasKey("prviputspavaca") && KontrolaEnergija.umoranJe)
		{
			PlayerPrefs.SetString("prviputspavaca", "sss");
			for (int i = 0; i < lampeAnim.Length; i++)
			{
				if (lampeAnim[i] != null)
				{
					lampeAnim[i].SetActive(true);
				}
			}
		}
	}

	IEnumerator PodesiDugmice() {
		yield return new WaitForSeconds(0.05f);
	}

	//Poziva se kada se skripta deaktivira
	private void OnDisable() {
		zvuci.ZaustaviJedanZvuk(56);
		RenderSettings.ambientLight = Color.white;
		StopCoroutine("Zaspi");		//Zaustavljamo korutinu Zaspi ako je slucajno aktivna
		StopCoroutine("ZaspiSam");	//Zaustavljamo korutinu ZaspiSam ako je slucajno aktivna
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
		PlayerPrefs.Save();
	}

	void Awake() {
		//Proveravamo da li treba da spava ili ne
		if (PlayerPrefs.GetString("OstavljenDaSpava") == "da") {
			spavaAvatar = true;
		}
		else {
			spavaAvatar = false;
		}
		if (GameObject.Find("Komunikacija") != null)
			kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
	}

	//Funkcija koja se poziva na startu
	void Start() {
		//Uzimamo sirinu ekrana u pixelima
		Sirina = Screen.width;

		pauza = true;
	}


	//Funkcija koja proverava da li avatar spava
	private void ProveriSpavanje() {
		if (spavaAvatar) //Ako je postavljeno da spava
        {
			if (energije.VratiEnergijuSpavaca() >= 100)
			{
				RenderSettings.ambientLight = Color.gray;
				spavaAvatar = false;		//Postavljamo da ne spava
				PlayerPrefs.SetString("OstavljenDaSpava", "ne");
				UgasenoSvetlo = true;
				animacije.NaspavaoSe();	//Puštamo animaciju signalizirajući Animatoru da se probudio
			}
			else
			{
				RenderSettings.ambientLight = Color.gray;
				spavaAvatar = true;		//Postavljamo da spava
				UgasenoSvetlo = true;
				animacije.SpavaLoop();	//Puštamo animaciju signalizirajući Animatoru da nastavi spavanje
			}
			

            if (zvezdiceSpavanje != null)zvezdiceSpavanje.SetActive(spavaAvatar);
        }
		else
		{  //Ako je postavljeno da ne spava
			if (!LevelUpEkran.posleLevelUp)
			{
                if (zvezdiceSpavanje != null) zvezdiceSpavanje.SetActive(false);
                RenderSettings.ambientLight = Color.white;
				PustiAnimacijuAkojeEnergijaSobePuna();
			}
            else
            {
                LevelUpEkran.posleLevelUp = false;
                animacije.LevelUpAnim();
            }
		}
	}

	private void PustiAnimacijuAkojeEnergijaSobePuna() {
		if (energije.VratiEnergijuSpavaca() == 100) {	//Ako je energija za spavanje 100%
			animacije.PustiIdle("promenaSobe");		//Postavljamo stanje u Idle tako da nista ne radi
		} else {								//Ako nije 100 energije za spavanje
			animacije.PustiIdle("SpavacaSoba - Idle"); 		//Postavljamo stanje u Idle u slucaju da je u animatoru negde promenjeno
			if (KontrolaEnergija.pishkiMuSe) {
				kontrolaProtokaKrozEkrane.UpaliBubble(1);
			}
		}
		if (KontrolaAnimacija.BioUManikir) {
			ProveriManikirReward();
			KontrolaAnimacija.BioUManikir = false;
		}
	}

	private void ProveriManikirReward()
	{
		if (kom != null && kom.ProveriManikirReward())
        {
			kontrolaProtokaKrozEkrane.UpaliRewardDijalog("Manikir");
			animacije.PustiIdle("Dnevna");
		}
        else
        {
			animacije.RadujeSeZbogManikira();
		}
	}


	public void PodesiPosleVidea()
    {
		PodesiBrojPotiona();
	}


	void PodesiBrojPotiona()
	{
		kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions", 0, 4);
        potionDugmeText.text = kolicinaNamirnicaPotions[2].ToString();
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
	}


	//-------------------------------------------------------------------------------------------------------------------------------------------------------
	//Funkcije stavljene da se izvrsavaju update funkciji			OK
	//-------------------------------------------------------------------------------------------------------------------------------------------------------
	void Update() {
		//Provera za back dugme
		if (Input.GetKeyUp(KeyCode.Escape)) {
			if (Komunikacija.Chartboost) {
				if (GameObject.Find("Komunikacija") != null) GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
			else {
				if (!KontrolaDijaloga.aktivanDijalog) {
					Debug.Log("ugasi igricu iz Kuhinje");
					energije.ZapamtiNaIzlazuIzIgre();
				}
			}
		}
		//-------------------------------------------------------------------------------------------------------
		//Proveravamo touch za IOS i Android
		if (Input.GetMouseButtonDown(0)) {
			StopCoroutine("ZaspiSam");  //Stopujemo spavati sam ukoliko se igrac dotakne ekrana u medjuvremenu
			
				animacije.UgasiSlushanje();
			//-----------------------------------------------------------------------
			PozicijaMisPocetna = Input.mousePosition;  //Uzimamo vrednost pozicije misa
													   //-----------------------------------------------------------------------
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);	//Pozivamo funkciju da proveri da li je dugme u pitanju
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);	//Pozivamo funkciju da proveri da li je 3d objekat u pitanju
																		//-------------------------------------------------------------------------------
			if (rez2dKamera == string.Empty) {  //Ako nije dugme
				if (rez3dKamera == "GlavaKol" && OnemoguciKlik == false && KontrolaEnergija.bolestanJe == false) {  //Ako nije zabranjeno primanje klika
					StartCoroutine("ProveriSwipeGlave");  //Stratujemo funkciju za proveru za glavu
					drziPristisnuto = true;
				}
				else if (rez3dKamera == string.Empty && KontrolaEnergija.bolestanJe == false) {  //U slucaju da mogu swipe po ekranu i da nije hitovan 3d objekat
					drziPristisnuto = true;
				}
			}
			else {
				//------------------------------------------------------------------
				//Provera da li je neki od dugmica for fun pritisnuto.
				AnimacijaDugmeta(rez2dKamera, 0);
				//------------------------------------------------------------------
			}
		}
		else if (Input.GetMouseButtonUp(0)) {  //Proveravamo ako se digne klik
			PozicijaMisKrajnja = Input.mousePosition;   //Postavljamo koordinate misa za krajnju tacku swipe-a
														//-------------------------------------------------------------------------------
														//Raycast za 2D kameru
			string rez2dKameraKrajnjaKamera = RaycastFunct2DCamera(Input.mousePosition);
			string rez3dKameraKrajnjaKamera = RaycastFunct3DCamera(Input.mousePosition);

			drziPristisnuto = false;
			//------------------------------------------
			//Ako je rez=string.Empty i rez3dKamera nije string.Empty da nije npr na ekran hakovanje imena pa da otvara 3d objekte
			if (rez2dKamera == string.Empty && OnemoguciKlik == false) {  //Ako proveravamo sto se tice swipe-ova
				if (PoceoSwipePrazno) {  //Ako je postavljeno true zbog swipa po ekranu
					ZavrshiSwipePrazno();
				}
				else if (pratiGlavom && !KontrolaEnergija.bolestanJe) {
					pratiGlavom = false;
					animacije.PustiIdle("PratioGlavom");
				}
				else {  //Ako je u pitanju klik
					if (rez3dKamera == rez3dKameraKrajnjaKamera) {  //Ako je klik bio na istom collideru i dalje
																	//Funkcija za ostale klikove
						KlikNa3DObjekat(rez3dKameraKrajnjaKamera);
					}
				}
			}
			else {
				//------------------------------------------------------------------
				//Provera za klik na dugmice for fun
				if (rez2dKamera == rez2dKameraKrajnjaKamera) {
					KlikNa2DObjekat(rez2dKameraKrajnjaKamera);
				}
				AnimacijaDugmeta(rez2dKamera, 1);
				//------------------------------------------------------------------
			}
		}
	}
	//Funkcija za proveru swipe-a
	IEnumerator ProveriSwipePrazno() {
		yield return new WaitForSeconds(0.3f);  //Cekamo 0.3 sec u slucaju da je ili klik ili pravi swipe
	}
	//Funkcija za zavrsetak swipe-a
	private void ZavrshiSwipePrazno() {
		PoceoSwipePrazno = false;  //Postavljamo da je istek mogao da se pali swipe
		PozicijaMisKrajnja = Input.mousePosition;  //Uzimamo koordinate ekrana krajnjeg swipe-a
		
	}

	//Funkcija za proveravanje swipe-a nad glavom
	IEnumerator ProveriSwipeGlave() {
		yield return new WaitForSeconds(0.2f);  //Cekamo 0.2 sec u slucaju da je ili klik ili pravi swipe
		PozicijaMisKrajnja = Input.mousePosition;  //Uzimamo koordinate ekrana krajnjeg swipe-a
		if (IspitivanjeSvajpa() == true) {
			if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > (Sirina / 5)) {
					Debug.Log("Swipe SAMAR LEVO");
					
                if (spavaAvatar)
                {
					animacije.PrekidSpavanja();
					yield return new WaitForSeconds(2.22f);
					animacije.SpavaLoop();

				}
			}
			else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -(Sirina / 5)) {
					Debug.Log("Swipe SAMAR DESNO");
                if (spavaAvatar)
                {
					animacije.PrekidSpavanja();
					yield return new WaitForSeconds(2.22f);
					animacije.SpavaLoop();

				}

			}
		}else {   //Ukoliko se slucajno treba uzeti kao da gde je kliknuo i nije bilo swipa
			if (!drziPristisnuto)
			{
				if (spavaAvatar)
                {
					animacije.PrekidSpavanja();
					yield return new WaitForSeconds(2.22f);
					animacije.SpavaLoop();
				}
            }
		}
	}


	//Funkcija za klikove na 3D objekte
	private void KlikNa3DObjekat(string imeObjekta) {
		if (KontrolaAnimacija.zabranaKlika == false && KontrolaEnergija.bolestanJe == false) {
			if (imeObjekta == "UvoLevoKol" && spavaAvatar == false) {
				animacije.KlikNaLevoUvo();   //Pustamo animaciju za uvo

            }
			else if (imeObjekta == "UvoDesnoKol" && spavaAvatar == false) {
				animacije.KlikNaDesnoUvo();   //Pustamo animaciju za uvo

            }
			else if (imeObjekta == "Kapa_5_Propeler") {
				animacije.PropelerKapaAnimacija();
			}
            else if (imeObjekta == "LampaCol" && KontrolaAnimacija.zabranaKlika == false)
			{
				Debug.Log("Kliknuo na lampu");
				KlikNaLampu();
			}

		}
	}

	//Funkcija za tapovanje po 2D kameri
	private void KlikNa2DObjekat(string imeObjekta) {


		//DUGMIC za otvaranje kuhinje
		if (imeObjekta == "KuhinjaSobaDugme") {
			zvuci.PustiZvuk(0);
			//Rucno stavljanje da nije zaspao
			ProbudiPandu();
			kontrolaProtokaKrozEkrane.UpaliSobuKuhinju();
		} else if (imeObjekta == "KupatiloSobaDugme") {
			zvuci.PustiZvuk(0);
			//Rucno stavljanje da nije zaspao
			ProbudiPandu();
			kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
		} else if (imeObjekta == "DnevnaSobaDugme") {
			zvuci.PustiZvuk(0);
			//Rucno stavljanje da nije zaspao
			ProbudiPandu();
			kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();
		} else if (imeObjekta == "LevelDugme") {
			zvuci.PustiZvuk(0);
			kontrolaProtokaKrozEkrane.UpaliLevelInfo();
		} else if (imeObjekta == "ScreenshotDugme") {
			zvuci.PustiZvuk(29);
			TakeScreenshot();
		} else if (imeObjekta == "SlikajSeDugme") {
			zvuci.PustiZvuk(0);
			kontrolaProtokaKrozEkrane.UpaliSlikanjeKameromSobu();
		} else if (imeObjekta == "CoinsHolderDugme") {
			zvuci.PustiZvuk(0);
			kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
		} else if (imeObjekta == "SettingsDugme") {
			zvuci.PustiZvuk(0);
			kontrolaProtokaKrozEkrane.UpaliSettings();
		} else if (imeObjekta == "MiniGamesDugme") {
			zvuci.PustiZvuk(0);
			kontrolaProtokaKrozEkrane.UpaliMiniGames();
		} else if (imeObjekta == "DressUpDugme") {
			zvuci.PustiZvuk(0);
			ProbudiPandu();
			DressUpIzSpavace = true;
			kontrolaProtokaKrozEkrane.UpaliDressUpSobu();
		} else if (imeObjekta == "DecorDugme") {
			zvuci.PustiZvuk(0);
			kontrolaProtokaKrozEkrane.UpaliDecorSobuDnevnu();
		} else if (imeObjekta == "WatchVideosDugme") {
			zvuci.PustiZvuk(0);
			animacije.PustiIdle("everyPlayRecord");
			animacije.UgasiSlushanje();
		} else if (imeObjekta == "RecordVideosDugme") {
			zvuci.PustiZvuk(0);
			everyPlay.SnimanjeDugme();
		} else if (imeObjekta == "BuyShopDugme") {
			zvuci.PustiZvuk(0);
			kontrolaProtokaKrozEkrane.UpaliBuyFullGame();
		} else if (imeObjekta == "FreeShopDugme") {
			zvuci.PustiZvuk(0);
			kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
		} else if (imeObjekta == "DiscountDugme") {
			kontrolaProtokaKrozEkrane.UpaliSpecialOffer();
		} else if (imeObjekta == "PotionsDugme") {
			if (kolicinaNamirnicaPotions[2] > 0)
			{
				if (GameObject.Find("Komunikacija") != null)
					kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
				zvuci.PustiZvuk(31);
				Debug.Log("popij");
				kolicinaNamirnicaPotions[2]--;
				PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
				energije.PopioPotionEnergijaSpavanje();
				potionSpavanjeEfekat.SetActive(true);

				for (int i = 0; i < lampeAnim.Length; i++)
				{
					if (lampeAnim[i] != null)
					{
						lampeAnim[i].SetActive(false);
                    }
				}
			}
			else
			{
				zvuci.PustiZvuk(0);
				FriziderIzSpavaceSobe = true;
				kontrolaProtokaKrozEkrane.UpaliFrizider();
			}

			PodesiBrojPotiona();
		}
		else if (imeObjekta == "Animacija3Dugme") //Ulazak u manikir
        {
			if (KontrolaEnergija.bolestanJe == false && KontrolaEnergija.umoranJe == false)
			{
				if (kom != null)
				{
					//Ulazak u manikir salon iz spavace sobe
					kom.LogujFlurryDogadjaj("ulazak_u-nail_salon_iz_spavace");
				}
				animacije.UgasiSlushanje();
				animacije.ZaustaviCekanje(0);
				kontrolaProtokaKrozEkrane.ManikirSoba();
			}
			else if (KontrolaEnergija.bolestanJe == true)
			{
				kontrolaProtokaKrozEkrane.UpaliBolestanDijalog();
			}
			else
            {
				kontrolaProtokaKrozEkrane.UpaliToTiredDijalog();
			}
		}
		else if (imeObjekta == "Animacija4Dugme") //Ulazak u sminkanje
		{
			if (KontrolaEnergija.bolestanJe == false && KontrolaEnergija.umoranJe == false)
			{
				if (kom != null)
				{
					//Ulazak u sminkanje salon iz spavace sobe
					kom.LogujFlurryDogadjaj("ulazak_usminkanje_salon_iz_spavace");
				}
				animacije.UgasiSlushanje();
				animacije.ZaustaviCekanje(0);
				TexturePainter.usaoUSminkanjeIzDnevne = true;
				kontrolaProtokaKrozEkrane.SminkanjeSoba();
			}
			else if (KontrolaEnergija.bolestanJe == true)
			{
				kontrolaProtokaKrozEkrane.UpaliBolestanDijalog();
			}
			else
			{
				kontrolaProtokaKrozEkrane.UpaliToTiredDijalog();
			}
		}
	}

	void TakeScreenshot() {
		//Komunikacija sa Flurryjem
		if (GameObject.Find("Komunikacija") != null)
			GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "slikanje_screenshot");

		//Pozivamo skriptu samo za odradjivanje screenshot-a
		slikaj.Slikaj();
	}

	//Funkcija za sbudjivanje pande za direktan pristup
	private void ProbudiPandu() {
		spavaAvatar = false;
		PlayerPrefs.SetString("OstavljenDaSpava", "ne");
	}

	//Funkcija za sbudjivanje pande
	public void ProbudiAvataraKadaSeNaspava() {
		StopCoroutine("Zaspi");
		zvuci.ZaustaviJedanZvuk(56);
		spavaAvatar = false;
		UgasenoSvetlo = true;
		PlayerPrefs.SetString("OstavljenDaSpava", "ne");
		if (energije.VratiEnergijuSpavaca() < 10) {
			animacije.NijeSeNaspavao();
		}
		else {
			animacije.NaspavaoSe();
		}
	}

	private void KlikNaLampu() {
		if (UgasenoSvetlo == false) { //Ako nije ugasio svetlo, to znaci da cemo gasiti svetlo
			zvuci.PustiZvuk(55);
			if (energije.VratiEnergijuSpavaca() < 100 && KontrolaEnergija.pishkiMuSe == false) { //Ako energija spavanja nije popunjena i ne pishki mu se
				StartCoroutine("Zaspi");
				PozoviReklame();

			} else {  //U slucaju da nije umoran kliknuo je na lampu te treba svetlo da se ugasi
				RenderSettings.ambientLight = Color.gray;
				UgasenoSvetlo = true;
				if (KontrolaEnergija.pishkiMuSe) {
					if (KontrolaProtokaKrozEkrane.aktivanBubble == false) kontrolaProtokaKrozEkrane.UpaliBubble(1);
				}
			}

		} else {
			zvuci.ZaustaviJedanZvuk(56);
			zvuci.PustiZvuk(54);
			RenderSettings.ambientLight = Color.white;
			UgasenoSvetlo = false;
            if (zvezdiceSpavanje != null) zvezdiceSpavanje.SetActive(false);
			if (spavaAvatar) {
				StopCoroutine("Zaspi");
				spavaAvatar = false;
				if (energije.VratiEnergijuSpavaca() < 10) {
					animacije.NijeSeNaspavao();
				}
				else {
					animacije.NaspavaoSe();
				}

				PlayerPrefs.SetString("OstavljenDaSpava", "ne");
			}
		}

		if (PlayerPrefs.HasKey("prviputspavaca"))
		{
			for (int i = 0; i < lampeAnim.Length; i++)
			{
				if (lampeAnim[i] != null)
				{
					lampeAnim[i].SetActive(false);
				}
			}
		}
	}

	IEnumerator Zaspi() {
		RenderSettings.ambientLight = Color.gray;
        if (zvezdiceSpavanje != null) zvezdiceSpavanje.SetActive(true);
        UgasenoSvetlo = true;
		spavaAvatar = true;
		OnemoguciKlik = true;
		PlayerPrefs.SetString("OstavljenDaSpava", "da");  //Ovaj save bildujemo bilo u slucaju da je izasao iz sobe da bismo ga pustili da spava
		animacije.PripremaSpavanja();   //Puststo animaciju za gasenje lampe

		//Cekamo da se odradi animacija
		yield return new WaitForSeconds(1.66f);

		zvuci.PustiLoop(56);
		animacije.SpavaLoop();  //Pustamo animaciju za spavanje
		OnemoguciKlik = false;
	}

	IEnumerator ZaspiSam() {
		yield return new WaitForSeconds(2f);
		OnemoguciKlik = true;
		animacije.SamGasiSvetlo();
		yield return new WaitForSeconds(2f);   //Cekamo da se odradi animacija lampe
		StartCoroutine("Zaspi");

	}
	//Komunikacija sa Chartbostom tj pozivamo reklame za ovde
	private void PozoviReklame() {
		if (GameObject.Find("Komunikacija") != null)
			GameObject.Find("Komunikacija").SendMessage("Reklame", "Spavanje");
	}

	//OnApplicationPause
	void OnApplicationPause(bool arg) {
		if (pauza)
		{
			if (arg)
			{

			}

			if (!arg)
			{

			}
		}
	}

	//Funkcija dovlacenja notifikacija za dressup
	private void PodesiNotifikacijeNovihStvariDressUp() {
	}

	//Funkcija dovlacenja notifikacija za decoration
	private void PodesiNotifikacijeNovihStvariDecorSpavaca() {
	}

	//Funkcija za proveru da li je suvsene swipe
	bool IspitivanjeSvajpa() {
		if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > (Sirina / 5)) {
			return true;
		}
		else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -(Sirina / 5)) {
			return true;
		}
		else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y > (Sirina / 5)) {
			return true;
		}
		else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -(Sirina / 5)) {
			return true;
		}
		return false;
	}

	//Funkcija za animacije dugmica kad se pritisne i kada se odpusti
	void AnimacijaDugmeta(string arg, int on) {
		if (on == 0) {  //Ako je pritisnuto
			pom = arg;
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) {
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}
		else {
			if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) {
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}

	//Funkcija za hitovanje 2D kamere
	string RaycastFunct2DCamera(Vector3 tach) {
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hit, 30)) {
			return hit.transform.name;   //Ako hituje vraca naziv objekta koji je hitovan
		}
		return string.Empty;   //Ako ne hituje vraca prazan string
	}

	//Funkcija za hitovanje 3D kamere
	string RaycastFunct3DCamera(Vector3 tach) {
		RaycastHit hit;
		Ray ray = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out hit, 30)) {
			return hit.transform.name;   //Ako hituje vraca naziv objekta koji je hitovan
		}
		return string.Empty;   //Ako ne hituje vraca prazan string
	}
}

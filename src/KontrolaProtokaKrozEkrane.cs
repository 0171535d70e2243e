/*
 * Routes the player between rooms, full-screen panels, dialogs and other scenes. Start sets up the
 * scene: after a return from the mini games it opens the mini-games panel. Otherwise it shows room
 * 0 and, in the Dnevna room, at most one startup dialog chosen in priority order. Leaving the
 * scene means setting BeetweenScenesManager.sceneToLoad and activating mainLoader. In-scene panels
 * go through UgasiSobe followed by KontrolaFullScreenEkrana.UkljuciEkran, and dialogs through
 * KontrolaDijaloga.PrikaziDijalog. Static fields carry requests across scene loads, such as
 * otvoriDressUpNaPocetku and odakleReward.
 */
using UnityEngine;
using System.Collections;
using System;
public class KontrolaProtokaKrozEkrane : MonoBehaviour {
	public KontrolaEkrana3D ekrani3d;
	public KontrolaEkranaHUD hudEkrani;
	public KontrolaFullScreenEkrana fullscreenEkrani;
	public KontrolaDijaloga dijalozi;
	public KontrolaAnimacija animacije;
	public KontrolaZvuka kojiZvuk;
	public KontrolaBubbles kontrolaBubbles;
	public GameObject ZajednickoZaSobe;
	public GameObject miniGamesDugme;
	public GameObject mainLoader;
	/// <summary>
	/// Static, so it survives the scene load; Start clears it and opens the mini-games panel when
	/// it is set.
	/// </summary>
	public static bool izMiniIgrica=false;
	public static bool aktivanBubble=false;
	/// <summary>
	/// Room index UpaliPrethodnuSobu goes back to; only 0 also re-enables ZajednickoZaSobe.
	/// </summary>
	public static int kojaSoba;
	public static int prethodnaSoba;
	public static bool RasteSad=false;
	public static bool toTiredIzMiniGames=false;

	/// <summary>
	/// Set per scene; Start, PodesiRewardDijalog and the OtvoriDress methods branch on it.
	/// </summary>
	public TipSobe aktivnaSoba;
	/// <summary>
	/// Set by the OtvoriDress methods before loading another room scene; Start in that scene clears
	/// it and opens the decor view.
	/// </summary>
	public static bool otvoriDressUpNaPocetku=false;
	public static bool paliBojankeIzDekora=false;

	//na svakoj sceni

	public GameObject mainRoom;
	public TextMesh rewardText;
	public GameObject[] rewardObjekti;//0-coins 1-baby after drinking potion
	public SpavacaSoba spavacaScript;
	public LevelKontroler lvlKontroler;
	public static bool usaoPrviPutUDnevnu=true ;

	/// <summary>
	/// Source of the last reward dialog; KontrolaDijaloga.UgasiDijaloge checks it for "Manikir" and
	/// then resets it to "Video".
	/// </summary>
	public static string odakleReward="Video";
	// Use this for initialization
	void Awake () {

		// Stores the StaroVremeIzlaz timestamp only when the PrvuiPutPodesiVreme key is absent, so
		// the first Start finds a saved time.
		if(!PlayerPrefs.HasKey("PrvuiPutPodesiVreme"))
		{
			PlayerPrefs.SetString("PrvuiPutPodesiVreme","sss");
			PlayerPrefs.SetString("StaroVremeIzlaz",DateTime.Now.ToBinary().ToString());
		}
	}// Awake function

	void Start () {
		Komunikacija.mozeDisable=true;

		// Static flags keep their values from the previous scene, so they are reset here.
		RasteSad=false;
		aktivanBubble=false;
		toTiredIzMiniGames=false;
		Time.timeScale=1.0f;
		Screen.orientation = ScreenOrientation.Portrait;

		Komunikacija.moguNotifikacije=true;

		prethodnaSoba=0;

		LevelKontroler.level=PlayerPrefs.GetInt("TrenutniLevel",1);
		DateTime timeStart = DateTime.Now;
		// The time is stored as a DateTime.ToBinary value in string form; if missing, the default
		// is now, giving a zero-day difference.
		Int64 startBinary=Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz",DateTime.Now.ToBinary().ToString()));
		DateTime staroVremeIzlaza=DateTime.FromBinary(startBinary);
		TimeSpan difference = timeStart.Subtract(staroVremeIzlaza);
		// The cast truncates: an exit 2.7 days ago gives TotalDays 2.7 and diffDays 2.
		int diffDays=(int)difference.TotalDays;
		Debug.Log("_______________________Sesija je _______________________"+ PlayerPrefs.GetInt("Sesija"));
		Debug.Log("_______________________Da li treba volume ekran_______________________ "+Komunikacija.upaliVolumeEkran);

		Debug.Log("_______________________Razlika u danima je_______________________ "+diffDays);
		Debug.Log("_______________________Vracam se iz mini igrica_______________________ "+izMiniIgrica);

		if(izMiniIgrica)
		{
			// Unreferenced assets are unloaded before the mini-games panel is built.
			Resources.UnloadUnusedAssets();
			izMiniIgrica=false;
			UpaliMiniGames();
		}// if(izMiniIgrica)
		else
		{

			// Default entry: no full-screen panels, shared objects on, HUD and 3D room 0, main
			// room visible.
			fullscreenEkrani.UgasiSveEkrane();
			ZajednickoZaSobe.SetActive(true);
			hudEkrani.PromeniSobu(0);
			ekrani3d.PromeniSobu(0);
			mainRoom.SetActive(true);
			// Startup dialogs in Dnevna are tried in order: daily reward, volume, update, a
			// pending decor request, then the rate dialog when Sesija is 4. Each flag is cleared
			// when used, and no more than one appears per Start.
			if(aktivnaSoba==TipSobe.Dnevna)
			{
				int ses=PlayerPrefs.GetInt("Sesija",0);

				if(Komunikacija.prikaziDaily)
				{
					Komunikacija.prikaziDaily=false;

					UpaliDailyReward();

				}
				else
				{
					if(Komunikacija.upaliVolumeEkran)
					{


						UpaliVolumeDijalog();				


						Komunikacija.upaliVolumeEkran=false;
					}
					else
					{        
						if(Komunikacija.updateDostupan)
						{
							UpaliUpdateDijalog();
							Komunikacija.updateDostupan=false;

						}
						else
						{
							if(otvoriDressUpNaPocetku)
							{
								otvoriDressUpNaPocetku=false;
								UpaliDecorSobuDnevnu();
								
							}
							else
							{								
								if(ses==4)
								{
									// Saving 5 keeps this branch from firing on the next Start
									// unless Sesija is set back to 4.
									ses=5;
									PlayerPrefs.SetInt("Sesija",5);
									UpaliRate1Dijalog();

								}

							}
						}
				
					}//else
				}//else
			

			}
			else 
			{
				// Other rooms honour only the pending decor request.
				if(otvoriDressUpNaPocetku)
				{
					otvoriDressUpNaPocetku=false;
					UpaliDecorSobuDnevnu();
					
				}
			}
		}//else
	}//Start fuction

	//__________________________________________________________________________________________________________-
	//---------------------------UPALI ZAJEDNICKE------------------------------------------------------------------
	//this below for all
	public void PranjeZubaSoba(){
		// Scene switches stop listening and waiting animations before the loader runs. The loader
		// helper sets the target scene index and activates mainLoader.
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
		UpaliLoaderZaPranjeZuba();
	}


	void UpaliLoaderZaPranjeZuba(){
		BeetweenScenesManager.sceneToLoad =19 ;
		mainLoader.SetActive(true);
	}

	public void SminkanjeSoba(){
		// The current scene index is stored in TexturePainter before switching.
		TexturePainter.usaoUSminkanjeIzKojeScene=Application.loadedLevel;
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
		UpaliLoaderZaSminkanje();
		
	}

	void UpaliLoaderZaSminkanje(){
		BeetweenScenesManager.sceneToLoad =30 ;
		mainLoader.SetActive(true);
	}

	public void ManikirSoba(){
		MainMenuManikir.otverenManikirIzScene=Application.loadedLevel;
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
		UpaliLoaderZaManikir();
	}
	
	void UpaliLoaderZaManikir(){
		BeetweenScenesManager.sceneToLoad =21 ;
		mainLoader.SetActive(true);
	}

	public void KupanjeSoba(){
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
		UpaliLoaderZaKupanje();
		
	}
	
	void UpaliLoaderZaKupanje(){
		int prvaPandaVel=PlayerPrefs.GetInt("VelicinaPande",6);
		if(prvaPandaVel<4)
		{
			BeetweenScenesManager.sceneToLoad =18 ;
			mainLoader.SetActive(true);
		}
		else
		{
			BeetweenScenesManager.sceneToLoad =18 ;
			mainLoader.SetActive(true);
		}
	}

	public void UpaliBojanke(){
	
		BeetweenScenesManager.sceneToLoad =12 ;
		mainLoader.SetActive(true);
	}

	public void UpaliSobuDnevnu(){
		// The first call while the static flag is still true sends nothing; later calls send
		// "MenjanjeSobaDnevna" to the Reklame method on the Komunikacija object.
		if(usaoPrviPutUDnevnu)
		{
			usaoPrviPutUDnevnu=false;			
		}
		else
		{
			// Find runs twice, once to test and once to send. SendMessage by default logs an error
			// if no component has the named method.
			if(GameObject.Find("Komunikacija")!=null)
				GameObject.Find("Komunikacija").SendMessage("Reklame","MenjanjeSobaDnevna");
		}
	    // VelicinaPande defaults to 6 when absent, and values below 4 pick the other scene.
	    // Example: 3 loads scene 24, and a missing key loads scene 2; the other room loaders
	    // follow the same rule.
	    int prvaPandaVel=PlayerPrefs.GetInt("VelicinaPande",6);
		if(prvaPandaVel<4)
		{
			BeetweenScenesManager.sceneToLoad =24 ;
			mainLoader.SetActive(true);
		}
		else
		{
			BeetweenScenesManager.sceneToLoad =2 ;
			mainLoader.SetActive(true);
		}
	}


	public void UpaliSobuKuhinju(){
		
		if(GameObject.Find("Komunikacija")!=null)
			GameObject.Find("Komunikacija").SendMessage("Reklame","MenjanjeSobaKuhinja");

		int prvaPandaVel=PlayerPrefs.GetInt("VelicinaPande",6);
		if(prvaPandaVel<4)
		{
			BeetweenScenesManager.sceneToLoad =25 ;
			mainLoader.SetActive(true);
		}
		else
		{
			BeetweenScenesManager.sceneToLoad =15 ;
			mainLoader.SetActive(true);
		}

	}


	public void UpaliSobuKupatilo(){

		if(GameObject.Find("Komunikacija")!=null)
			GameObject.Find("Komunikacija").SendMessage("Reklame","MenjanjeSobaKupatilo");

		int prvaPandaVel=PlayerPrefs.GetInt("VelicinaPande",6);
		if(prvaPandaVel<4)
		{
			BeetweenScenesManager.sceneToLoad =26 ;
			mainLoader.SetActive(true);
		}
		else
		{
			BeetweenScenesManager.sceneToLoad =16 ;
			mainLoader.SetActive(true);
		}
	}


	public void UpaliSobuSpavacu(){

		if(GameObject.Find("Komunikacija")!=null)
			GameObject.Find("Komunikacija").SendMessage("Reklame","MenjanjeSobaSpavaca");


		int prvaPandaVel=PlayerPrefs.GetInt("VelicinaPande",6);
		if(prvaPandaVel<4)
		{
			BeetweenScenesManager.sceneToLoad =27 ;
			mainLoader.SetActive(true);
		}
		else
		{
			BeetweenScenesManager.sceneToLoad =17 ;
			mainLoader.SetActive(true);
		}
	}

	/// <summary>
	/// Stays in this scene: hides panels and shared objects, then selects HUD and 3D index 1, for
	/// which KontrolaEkrana3D hides sve3D.
	/// </summary>
	public void UpaliDecorSobuDnevnu(){
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(0);
		fullscreenEkrani.UgasiSveEkrane();
		ZajednickoZaSobe.SetActive(false);
		hudEkrani.PromeniSobu(1);
		ekrani3d.PromeniSobu(1);
	}
	
	public void UpaliDecorSobuKuhinju(){

	}


	public void UpaliDecorSobuKupatilo(){

	}

	public void UpaliDecorSobuSpavacu(){


	}



	public void UpaliDressUpSobu(){

		if(GameObject.Find("Komunikacija")!=null)
			GameObject.Find("Komunikacija").SendMessage("Reklame","MenjanjeSobaDressUp");
			
		// Records the scene the dress-up was opened from before the VelicinaPande choice.
		CharacterDressUpInterface.dressOtvorenIz=Application.loadedLevel;
		int prvaPandaVel=PlayerPrefs.GetInt("VelicinaPande",6);
		if(prvaPandaVel<4)
		{
			BeetweenScenesManager.sceneToLoad =23 ;
			mainLoader.SetActive(true);
		}
		else
		{
			BeetweenScenesManager.sceneToLoad =3 ;
			mainLoader.SetActive(true);
		}

	}

	public void UpaliKlavirSobu(){
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(0);
		BeetweenScenesManager.sceneToLoad =20 ;
		mainLoader.SetActive(true);
	}



	public void UpaliSlikanjeKameromSobu(){
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);
		fullscreenEkrani.UgasiSveEkrane();
		ZajednickoZaSobe.SetActive(false);
		// 3D index 2 maps to sobe3D[1] and keeps sve3D visible.
		ekrani3d.PromeniSobu(2);
		hudEkrani.PromeniSobu(2);

	}


	/// <summary>
	/// ZajednickoZaSobe is switched on only for room 0; for other rooms it keeps whatever state it
	/// had.
	/// </summary>
	public void UpaliPrethodnuSobu(){
		fullscreenEkrani.UgasiSveEkrane();
		if(kojaSoba==0){
			ZajednickoZaSobe.SetActive(true);
		}
		ekrani3d.PromeniSobu(kojaSoba);
		hudEkrani.PromeniSobu(kojaSoba);
	}


	/// <summary>
	/// Hides shared objects, the 3D rooms through UgasiSve together with sve3D, and the HUD panels.
	/// Each full-screen panel method calls this first so only its panel remains.
	/// </summary>
	void UgasiSobe() {
		ZajednickoZaSobe.SetActive(false);
		ekrani3d.UgasiSve();
		hudEkrani.UgasiSve();
	}
	public void UpaliSaveGameEkran(){
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(14);
	}
	public void UpaliLoadGameEkran(){
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(13);
	}
	public void UpaliSettings(){
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(0);
	}
	public void UpaliHowToPlay(){
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(0);
		BeetweenScenesManager.sceneToLoad =28 ;
		mainLoader.SetActive(true);
	}
	public void UpaliLeagalandSupport(){
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(5);
	}
	public void UpaliPrivacy(){
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(10);
	}
	public void UpaliCredits(){
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(11);
	}
	public void UpaliSavePandsEkran(){
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(16);
	}

	public void UpaliShare(){
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(7);
	}

	public void UpaliSubscribeEkran(){
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(19);
	}
	/// <summary>
	/// KORISCENI EKRANI ZA PRIKAZ ZADATKA
	/// </summary>
	public void UpaliLevelUp(){
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(2);
	}
	
	public void UpaliLevelUpRaste(){
		// RasteSad is set before the panel opens; Start resets it to false in the next scene.
		RasteSad=true;
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(17);
	}
	public void UpaliLevelUpNovi(){
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(12);
	}
	public void UpaliLevelInfo(){
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(3);
	}
	//dosadasnji ekrani

	public void UpaliMiniGames(){
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(4);
	}
	public void UpaliFrizider(){
		// Dialog 25 is the slot UgasiDijaloge tests: closing while it is open skips the follow-up
		// animation.
		dijalozi.PrikaziDijalog(25);
	}
	public void UpaliShopZaCoins(){
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(6);
	}
	public void UpaliBuyFullGame(){
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(15);
	}

	public void UpaliOdabirJezika(){
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(8);
	}

	public void UpaliSpecialOffer(){
		UgasiSobe();
		fullscreenEkrani.UkljuciEkran(18);
	}

	//_______________________________DIJALOZI____________________________________________
	public  void UpaliQuitDialog()
	{
		dijalozi.PrikaziDijalog(27);
	}


	public void NemaNistaUGaleriji(){
		dijalozi.PrikaziDijalog(26);
	}
	public void GreskaUSnimanjuNaClaud(){
		dijalozi.PrikaziDijalog(14);
	}
	public void ProveriNetIliClaud(){
		dijalozi.PrikaziDijalog(15);
	}
	public void UspesnoSnimljenoNaClaud(){
		dijalozi.PrikaziDijalog(16);
	}

	public void UpaliTryThese(){
		dijalozi.PrikaziDijalog(10);
	}

	public void UpaliRate1Dijalog(){
		dijalozi.PrikaziDijalog(0);
	}
	public void UpaliRate2Dijalog(){
		dijalozi.PrikaziDijalog(1);
	}
	public void UpaliToTiredDijalog(){
		dijalozi.PrikaziDijalog(2);
	}
	public void UpaliNotEnoughCoinsDijalog(){
		dijalozi.PrikaziDijalog(3);
	}
	public void UpaliLockedUntilLevelDijalog(){
		dijalozi.PrikaziDijalog(4);
	}
	public void UpaliWatchVideoDijalog(){
		dijalozi.PrikaziDijalog(5);
	}
	public void UpaliMikrofonEkranIOS(){
		dijalozi.PrikaziDijalog(9);
	}
	public void UpaliVolumeDijalog(){
		dijalozi.PrikaziDijalog(8);
	}
	public void UpaliRewardDijalog(string odakle){
		// odakleReward is set before the dialog opens so UgasiDijaloge can read the source on
		// close. Dialog 6 is the one index for which PrikaziDijalog keeps sounds running.
		odakleReward=odakle;

		PodesiRewardDijalog(odakle);
		dijalozi.PrikaziDijalog(6);
	}

	public void UpaliSubscribeDijalog(){
		dijalozi.PrikaziDijalog(22);
	}

	public void UpaliUpdateDijalog(){
		dijalozi.PrikaziDijalog(23);
	}

	public void UpaliDailyReward(){
		dijalozi.PrikaziDijalog(24);
	}

	/// <summary>
	/// Resets the label position, then per source shows the coin or the baby object and sets the
	/// text. Some sources also add coins both to PlayerPrefs brojKoina and to the static
	/// CoinsKontroler.brojKoina, so the stored and live counts move together. An unmatched source
	/// leaves objects and text unchanged. Example: "notif" with 200 stored coins saves 700 and
	/// shows "+500".
	/// </summary>
	void PodesiRewardDijalog(string odakle)
	{
		rewardText.transform.localPosition=new Vector3 (-0.483f,0.319f,0);
		if(odakle=="PotionVideo")
		{
			rewardObjekti[0].SetActive(false);
			rewardObjekti[1].SetActive(true);
			rewardText.text="+1";

			// Reads four ints defaulting to 0, increments the first and writes the array back.
			int[] kolicina=PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions",0,4);
			kolicina[0]++;
			PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions",kolicina);
			// Runs only in the Spavaca room and only when a SpavacaSoba is linked.
			if(aktivnaSoba ==TipSobe.Spavaca&&spavacaScript!=null)
			{
				spavacaScript.PodesiPosleVidea();
			}

		}
		else if(odakle=="Video")
		{
			rewardObjekti[0].SetActive(true);
			rewardObjekti[1].SetActive(false);
			// The amount comes from the static Komunikacija.dobitakVideo, so text and credit
			// always match.
			rewardText.text="+"+Komunikacija.dobitakVideo;
			int br=PlayerPrefs.GetInt("brojKoina");
			PlayerPrefs.SetInt("brojKoina",br+Komunikacija.dobitakVideo);
			CoinsKontroler.brojKoina+=Komunikacija.dobitakVideo;
		}
		else if(odakle=="Invite")
		{
			rewardObjekti[0].SetActive(true);
			rewardObjekti[1].SetActive(false);
			int brojDobijenihPoena=100;
			rewardText.text="+"+brojDobijenihPoena.ToString();
			int br=PlayerPrefs.GetInt("brojKoina");
			PlayerPrefs.SetInt("brojKoina",br+100);
			CoinsKontroler.brojKoina+=100;
		}
		else if(odakle=="notif")
		{
			rewardObjekti[0].SetActive(true);
			rewardObjekti[1].SetActive(false);
			int brojDobijenihPoena=500;
			rewardText.text="+"+brojDobijenihPoena.ToString();
			int br=PlayerPrefs.GetInt("brojKoina");
			PlayerPrefs.SetInt("brojKoina",br+500);
			CoinsKontroler.brojKoina+=500;
		}
		else if(odakle=="Manikir")
		{
			rewardObjekti[0].SetActive(true);
			rewardObjekti[1].SetActive(false);
			int brojDobijenihPoena=50;
			rewardText.text="+"+brojDobijenihPoena.ToString();
			int br=PlayerPrefs.GetInt("brojKoina");
			PlayerPrefs.SetInt("brojKoina",br+50);
			CoinsKontroler.brojKoina+=50;
		}
		else if(odakle=="PileOfCoins")
		{
			rewardObjekti[0].SetActive(true);
			rewardObjekti[1].SetActive(false);
			int brojDobijenihPoena=1000;
			// Longer amounts shift the label further left: -0.588 here and for BagOfCoins, -0.798
			// for ChestOfCoins, instead of -0.483.
			rewardText.transform.localPosition=new Vector3 (-0.588f,0.319f,0);
			rewardText.text="+"+brojDobijenihPoena.ToString();
		}
		else if(odakle=="BagOfCoins")
		{
			rewardObjekti[0].SetActive(true);
			rewardObjekti[1].SetActive(false);
			int brojDobijenihPoena=5000;
			rewardText.transform.localPosition=new Vector3 (-0.588f,0.319f,0);
			rewardText.text="+"+brojDobijenihPoena.ToString();
		}
		else if(odakle=="ChestOfCoins")
		{
			rewardObjekti[0].SetActive(true);
			rewardObjekti[1].SetActive(false);
			int brojDobijenihPoena=15000;
			rewardText.transform.localPosition=new Vector3 (-0.798f,0.319f,0);
			rewardText.text="+"+brojDobijenihPoena.ToString();
		}
	}
	public void UpaliRewardDijalogGames(string kolicina){
		dijalozi.PrikaziDijalog(11);
	}
	public void UpaliPermisujuNotifikacijeDijalog(){
		if(!PlayerPrefs.HasKey("NotifDijalogPrikazan"))
		StartCoroutine("UpaliDijalog");
	}
	IEnumerator UpaliDijalog() {
		yield return new WaitForSeconds(1);
		dijalozi.PrikaziDijalog(17);
	}

	public void UpaliBolestanDijalog(){
		dijalozi.PrikaziDijalog(18);
	}
	public void UpaliPosleKupovineDijalog(){
		dijalozi.PrikaziDijalog(21);
	}

	//_____________________________ BUBBLES


	public void  UgasiSveBubblove()
	{
		kontrolaBubbles.UgasiSveBubbles();
	}

	public void UpaliBubble(int arg)
	{

		kontrolaBubbles.UpaliBubble(arg);
	}

	public void UpaliZvukReward()
	{

		kojiZvuk.PustiZvuk(32);
	}


	/// <summary>
	/// After a purchase, returns to room 0 and asks the coins object to refresh its count. It then
	/// hides the special offer. Finally it shows the post-purchase dialog for "fullgame", or the
	/// reward dialog for any other arg.
	/// </summary>
	public void OsveziPosleKupovine(string arg)
	{
		fullscreenEkrani.UgasiSveEkrane();
		ZajednickoZaSobe.SetActive(true);
		 Debug.Log(" Prethodna SOBA JE  "+kojaSoba);
		ekrani3d.PromeniSobu(0);
		hudEkrani.PromeniSobu(0);

		// Two object names are tried; only the first one found receives OsveziBrojKoina.
		if(GameObject.Find("CoinsController")!=null)
			GameObject.Find("CoinsController").SendMessage("OsveziBrojKoina");
		else if(GameObject.Find("CoinsControler")!=null)
			GameObject.Find("CoinsControler").SendMessage("OsveziBrojKoina");

		lvlKontroler.UgasiSpecialOffer();
		if(arg=="fullgame")
		{
			UpaliPosleKupovineDijalog();
		}
		else
		{
			UpaliRewardDijalog(arg);
		}
	}

	/// <summary>
	/// In the matching room the decor view opens in place. Otherwise the flag is set and the room
	/// scene loads, and Start there opens the decor view.
	/// </summary>
	public void OtvoriDressDnevna(){
		if(aktivnaSoba==TipSobe.Dnevna)
		{
			UpaliDecorSobuDnevnu();
		}
		else 
		{
			otvoriDressUpNaPocetku=true;
			UpaliSobuDnevnu();
		}
     
	}
	public void OtvoriDressKuhinja(){
		if(aktivnaSoba==TipSobe.Kuhinja)
		{
			UpaliDecorSobuDnevnu();
		}
		else 
		{
			otvoriDressUpNaPocetku=true;
			UpaliSobuKuhinju();
		}
	}
	public void OtvoriDressKupatilo(){
		if(aktivnaSoba==TipSobe.Kupatilo)
		{
			UpaliDecorSobuDnevnu();
		}
		else 
		{
			otvoriDressUpNaPocetku=true;
			UpaliSobuKupatilo();
		}
	}
	public void OtvoriDressSpavaca(){
		if(aktivnaSoba==TipSobe.Spavaca)
		{
			UpaliDecorSobuDnevnu();
		}
		else 
		{
			otvoriDressUpNaPocetku=true;
			UpaliSobuSpavacu();
		}
	}
	public void OtvoriDressModela(){
		UpaliDressUpSobu();
	}
	public void OtvoriBojankice(){
		
	}



}// KontrolaProtokaKrozEkrane class

/*
 * Runs the kitchen room. It turns each press and release into a button press, food drag, head tap,
 * swipe or head-follow, and routes button taps to other screens. On press, two raycasts find what
 * lies under the pointer: one from the HUD camera and one from the main camera. The press state is
 * kept in fields until release, when it decides the action. A food drag moves the item with the
 * pointer and turns the pet's head toward it; on release near the mouth, the item is eaten, and
 * energies, sounds, size and achievements are updated. On enable, the pet's scale and mouth point
 * are set from the saved size, and an entry animation is chosen from static flags set by other
 * rooms.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;


/// <summary>
/// Reads pointer input every frame, so only one of these components should drive the kitchen at a
/// time.
/// </summary>
public class KuhinjaSoba : MonoBehaviour {

	public KontrolaAnimacija animacije;
	public Transform Panda3DModel;
	public Transform Velicina3DModela;
	public  Camera HudCamera;
	public  Camera MainCamera;
	public GameObject efekatHrana;
	public KontrolaEnergija energije;
	public KontrolaZvuka zvuci;
	public KontrolaHraneNova kontrolaHrane;
	public KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;
	public ScreenShotKontroler slikaj;
	public EveryPlayKontrola everyPlay;
	public DugmiciSredina pozDugmica;
	public Animator[] tanjiriAnim;
	
	/// <summary>
	/// Name of the HUD object pressed last; the release restores that same button's animation.
	/// </summary>
	private string pom = string.Empty;
	private float granica = 1f;
	/// <summary>
	/// Static flag that other code reads to know the dress-up room was opened from the kitchen; it
	/// is reset on each enable.
	/// </summary>
	public static bool DressUpIzKuhinje = false;

	private float Visina;
	private string rez2dKamera;
	/// <summary>
	/// Name from the main-camera raycast at press time; the release compares it with a fresh
	/// raycast to detect a tap.
	/// </summary>
	private string rez3dKamera;
	private bool PoceoSwipe;
	private bool PoceoSwipePrazno;
	private bool PoceoGlava;
	private Vector3 PozicijaMisPocetna;
	private Vector3 PozicijaMisKrajnja;
	private float Sirina;
	
	private bool poceoHrana ;//da li je poceo da vuce hranu 
	/// <summary>
	/// World position of the dragged item at pick-up; every path that ends a drag puts the item
	/// back here.
	/// </summary>
	private Vector3 pocetnaPozHrana;//pocetna pozicija hrane
	
	/// <summary>
	/// Distance in the x/y plane from the pointer to the mouth point, updated each frame while
	/// dragging and read on release.
	/// </summary>
	private float razdaljinaOdUsta ;//razdaljina od trenutne pozicije hrane na mouse poziciju i pozicije usta
	private Transform hranaJedna;//transform trenutne hrane

	public Transform pozicijaUsta;
	public Animator avatarAnim;

	/// <summary>
	/// Set once the pet has refused the current drag, so the refusal animation starts only once per
	/// drag; cleared when the drag ends.
	/// </summary>
	private bool neceDaJede = false;
	private bool prekoGranice = false;
	private float brzinaKretanja;
	public GameObject friziderDugme;
	public GameObject notifDresUp;
	public GameObject notifDecor;
	private Komunikacija kom;
	
	/// <summary>
	/// The scale array is indexed 0..2 from the saved size (see PodesiModel), so it needs at least
	/// three entries.
	/// </summary>
	public Vector3[] pozicijaModelaKuhinja;
	public Vector3[] scaleModelaKuhinja;
	
	public DressKitchen decorScript;
	public DressCharacter dressUpScript;
	private bool pratiGlavom;
	/// <summary>
	/// True while a press that began on empty 3D space is held; each frame it makes the head follow
	/// the pointer.
	/// </summary>
	private bool drziPristisnuto;
	private int brojacSpecijalkaRep;

	public PozicijePandePoSobama velicinaPande;

	private void PodesiModelIKameru(){
		
		PodesiModel ();
		
	}
	
	private void PodesiModel(){
		// The saved size runs from 1 to 6 and defaults to 6. Sizes 1–3 and 4–6 share scale entries
		// 0–2, so 5 maps to index 1, and 2 also maps to index 1. A value outside 1..6 would index
		// outside the array.
		int velicinaPande = PlayerPrefs.GetInt ("VelicinaPande",6);
		if (velicinaPande < 4) {
			Velicina3DModela.localScale = scaleModelaKuhinja[velicinaPande-1];
		} else {
			Velicina3DModela.localScale = scaleModelaKuhinja[velicinaPande-4];
		}
		// The mouth offset is set per size because the scaled model moves its mouth; the food
		// distance check measures from this point. For example, size 1 puts it at y -0.644 and
		// size 6 at 0.
		if (velicinaPande == 1) {
			pozicijaUsta.localPosition = new Vector3(0,-0.644f,0);
		} else if (velicinaPande == 2) {
			pozicijaUsta.localPosition = new Vector3(0,-0.3f,0);
		} else if (velicinaPande == 3) {
			pozicijaUsta.localPosition = new Vector3(0,0f,0);
		} else if (velicinaPande == 4) {
			pozicijaUsta.localPosition = new Vector3(0,-0.355f,0);
		} else if (velicinaPande == 5) {
			pozicijaUsta.localPosition = new Vector3(0,-0.188f,0);
		} else if (velicinaPande == 6) {
			pozicijaUsta.localPosition = new Vector3(0,0f,0);
		}
	}
	
	private void PodesiKameruZaSobu(){
		
		// Places the main camera at fixed kitchen values held as statics on PozicijePandePoSobama.
		Camera.main.transform.localPosition = PozicijePandePoSobama.PozKamereKuhinjaSobaMaliPas;
		Camera.main.fieldOfView = PozicijePandePoSobama.fieldOfViewKamereKuhinjaSobaMaliPas;
		Camera.main.transform.eulerAngles = PozicijePandePoSobama.RotacijaKamereKuhinjaSobaMaliPas;
		
	}
	
	private void OnEnable() {
		// Screen size is cached for the swipe thresholds, a fifth of the width and a tenth of the
		// height.
		Sirina = Screen.width ;
		Visina = Screen.height ;
		DressUpIzKuhinje = false;
		RenderSettings.ambientLight = Color.white;
		
		PodesiModelIKameru();
		dressUpScript.SetNewElementsBadgeMainInterface();
		decorScript.SetNewElementsBadgeMainInterface();
		
		// The level-up flag is consumed here, so the level-up animation replaces the usual entry
		// animation only once.
		if (!LevelUpEkran.posleLevelUp){
			PustiAnimacijuAkojeEnergijaSobePuna();
		}else{
			LevelUpEkran.posleLevelUp = false;
			animacije.LevelUpAnim();
		}
		
		
		// Only on the first kitchen visit, the fridge button starts blinking. The blinking stops
		// when PotionsDugme is tapped.
		if ( !PlayerPrefs.HasKey("prviputkuhinja")){
			PlayerPrefs.SetString("prviputkuhinja", "sss");
			friziderDugme.GetComponent<Animator>().SetBool("treperiDugme",true);
		}
		
		// The communication object is optional; every use of kom below checks it for null first.
		if (GameObject.Find ("Komunikacija") != null) {
			kom = GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ();
		}
		
	}
	
	private IEnumerator PodesiDugmice(){
		
		// Waits briefly before asking pozDugmica to lay out the buttons.
		yield return new WaitForSeconds(0.05f);
		pozDugmica.PodesiDugmice();
	}
	
	
	private void OnDisable() {
		
		PlayerPrefs.Save();
		
		// If the room closes mid-drag, the item goes back to its start so it is not left floating
		// over the scene.
		if (poceoHrana){
			poceoHrana = false;
			hranaJedna.position = pocetnaPozHrana;
		}
		// StopCoroutine with a string stops only coroutines that were started with that same
		// string.
		StopCoroutine("ZvukNaHranu");
		StopCoroutine("IspitajDaLiJeKlik");
	}
	
	void Start () {
		Sirina = Screen.width ;
		
	}
	
	
	
	
	private void ProveriManikirReward(){
		// If kom reports a manicure reward, the reward dialog opens and the pet idles. Otherwise,
		// or when kom is null, the pet plays the happy manicure animation.
		if ((kom != null) && (kom.ProveriManikirReward())){
			
			kontrolaProtokaKrozEkrane.UpaliRewardDijalog("Manikir");
			animacije.PustiIdle("Dnevna");
		}else{
			animacije.RadujeSeZbogManikira();
		}
		
	}
	
	private void PustiAnimacijuAkojeEnergijaSobePuna(){
		// Checks the entry flags in priority order: outfit change, decor change, manicure, full
		// kitchen energy, then the plain idle. Each flag is reset when used, so it fires once.
		if(KontrolaAnimacija.PromenioOutfit){
			KontrolaAnimacija.PromenioOutfit = false;
			animacije.PromenioOutfitAnim();
		}else if (KontrolaAnimacija.RadujeSeZbogPromeneDekora){
			KontrolaAnimacija.RadujeSeZbogPromeneDekora = false;
			animacije.RadujeSeZbogPromeneDekoraAnim();
		}else if(KontrolaAnimacija.BioUManikir){
			ProveriManikirReward();
			KontrolaAnimacija.BioUManikir = false;
		}else if (energije.VratiEnergijuKuhinja() == 100){
			animacije.PustiIdle("promenaSobe");
		}else{
			animacije.PustiIdle("KuhinjaSoba - Idle");
		}
	}
	

	private void Update() {
		
		
		
		// Back key: it first closes an open Chartboost view. Otherwise, when no dialog is active,
		// it saves the energies for quitting.
		if (Input.GetKeyUp(KeyCode.Escape)) { 
			
			if (Komunikacija.Chartboost){
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			} else if (!KontrolaDijaloga.aktivanDijalog){
						Debug.Log("ugasi igricu iz Kuhinje");
						energije.ZapamtiNaIzlazuIzIgre();
						
			}
			
		}
		
		
		
		if (Input.GetMouseButtonDown(0))
		{
			animacije.UgasiSlushanje ();
			PozicijaMisPocetna = Input.mousePosition;
			
			// The HUD raycast takes priority: the 3D result is used only when nothing on the HUD
			// was hit.
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
			
			
			
			// Pet interactions are ignored while the pet is sick. A press on empty 3D space starts
			// a delayed check that later decides between a swipe and head-following.
			if(rez2dKamera == string.Empty && !KontrolaEnergija.bolestanJe)
			{
				
				if (rez3dKamera == "GlavaKol"){
					PoceoGlava = true;
				}else if (rez3dKamera == "GlavaKol")
				{
					PoceoSwipe = true;
				}else if (rez3dKamera == string.Empty){	
					StartCoroutine("ProveriSwipePrazno");
					drziPristisnuto = true;
					
				}
			}
			else if (rez2dKamera.Contains("Hrana")){
				
				// HUD objects whose name contains "Hrana" are food items; pressing one starts a
				// drag from its current position.
				hranaJedna = GameObject.Find(rez2dKamera).transform;
				pocetnaPozHrana = hranaJedna.position;
				poceoHrana = true;
				PoceoJeHranu();
				
			}
			
			
			
		}
		
		if (poceoHrana){
			
			Vector3 posSad = hranaJedna.position;
			
			// The item is placed 10 units in front of the HUD camera under the pointer, so it
			// tracks the finger in HUD space.
			hranaJedna.position = HudCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,10f));
			
			// The mouth's world x/y is compared with HUD-camera world coordinates. The distance
			// check assumes both cameras share a usable x/y frame.
			Vector2 pozUsta = new Vector2(pozicijaUsta.position.x,pozicijaUsta.position.y);
			Vector3 mis = HudCamera.ScreenToWorldPoint(Input.mousePosition);
			Vector2 pozmisa = new Vector2(mis.x,mis.y);
			
			float deltax = pozmisa.x - pozUsta.x;
			float deltay;
			deltay = pozmisa.y - pozUsta.y;
			
			razdaljinaOdUsta = Vector2.Distance(pozUsta , pozmisa);
			
			// Refusal cases: a dirty pet (bathroom energy 5 or less) or a sick pet will not eat
			// ordinary food, while potions are always accepted. The refusal fires once per drag
			// because of neceDaJede.
			if ((energije.VratiEnergijuKupatilo() <= 5)&&(!neceDaJede)&&(!((hranaJedna).name.Contains("HranaPotions")))){
				//peske mu se prljavo mu 
				kontrolaProtokaKrozEkrane.UpaliBubble(2);
				neceDaJede = true;
				animacije.NeceViseDajede();
				
				
			}else 	if((KontrolaEnergija.bolestanJe)&&(!neceDaJede)&&(!((hranaJedna).name.Contains("HranaPotions")))){
				
				neceDaJede = true;
				animacije.NeceViseDajede();
			}else if((energije.VratiEnergijuKuhinja() < 100)||(((hranaJedna).name.Contains("HranaPotions")))){
				
				// The head parameters follow the pointer offset divided by 1.5, with x inverted.
				// For example, a pointer 0.75 right of and 0.3 above the mouth gives horizontal
				// -0.5 and vertical 0.2.
				avatarAnim.SetFloat("PozicijaGlaveVodoravno",deltax/-1.5f );
				avatarAnim.SetFloat("PozicijaGlaveUspravno",deltay/1.5f );
				
			}else{
				
				avatarAnim.SetFloat("PozicijaGlaveVodoravno",deltax/-1.5f );
				avatarAnim.SetFloat("PozicijaGlaveUspravno",deltay/1.5f );
				
			}
			
		}
		
		// Same head-follow math as during a drag, used while the press is held on empty space.
		if (drziPristisnuto){
			Vector2 pozUsta = new Vector2(pozicijaUsta.position.x,pozicijaUsta.position.y);
			Vector3 mis = HudCamera.ScreenToWorldPoint(Input.mousePosition);
			Vector2 pozmisa = new Vector2(mis.x,mis.y);
			
			float deltax = pozmisa.x - pozUsta.x;
			float deltay;
			deltay = pozmisa.y - pozUsta.y;
			
			
			avatarAnim.SetFloat("PozicijaGlaveVodoravno",deltax/-1.5f );
			avatarAnim.SetFloat("PozicijaGlaveUspravno",deltay/1.5f );
			
		}
		
		if (Input.GetMouseButtonUp(0))
		{
			PozicijaMisKrajnja = Input.mousePosition;
			
			string rez2dKameraUp = RaycastFunct2DCamera(Input.mousePosition);
			string rez3dKameraUp = RaycastFunct3DCamera(Input.mousePosition);
			// Releasing always ends head-following from a held press.
			drziPristisnuto = false;
			
			// The order matters: a drag ends first, then the swipe and head states; only after
			// those does a plain tap count.
			if(poceoHrana){
				ZavrshioJeHranu();
				
				poceoHrana = false;
			}else if(rez2dKamera == string.Empty && !KontrolaEnergija.bolestanJe)
			{	if (PoceoSwipe)
				{
					ZavrshiSwipe();
				}else if (PoceoSwipePrazno){
					ZavrshiSwipePrazno();
					pratiGlavom = false;
				}else if(pratiGlavom){
					pratiGlavom = false;
					animacije.PustiIdle("PratioGlavom");
				}else if (PoceoGlava){
					
					Glava();
					
					
				}
				else if (rez3dKamera == rez3dKameraUp)
				{
					KlikNa3DObjekat(rez3dKamera);
				}
			}
			else if (rez2dKamera == rez2dKameraUp)
			{
				KlikNa2DObjekat(rez2dKamera);
			}
			
			// Releases the pressed look of the button stored at press time.
			AnimacijaDugmeta(rez2dKamera, 1);
			
		}
		
	}
	
	
	
	private IEnumerator ProveriSwipePrazno()
	{
		
		// Waits 0.1 s so the pointer has moved, then compares the movement with the press point.
		yield return new WaitForSeconds(0.1f);
		
		PozicijaMisKrajnja = Input.mousePosition;
		float yDiffrence = PozicijaMisKrajnja.y - PozicijaMisPocetna.y;
		float yAbsDiffrence = Math.Abs(PozicijaMisKrajnja.y - PozicijaMisPocetna.y);
		float xDiffrence = Math.Abs(PozicijaMisKrajnja.x - PozicijaMisPocetna.x);
		
		// A horizontal swipe needs less than a tenth of the screen height vertically and more than
		// a fifth of the width horizontally. On a 1080×1920 screen, that means under 192 px of
		// vertical and over 216 px of horizontal movement. A swipe only logs its direction.
		if ((yAbsDiffrence < Visina/10) && (xDiffrence > Sirina/5)){
			animacije.ZaustaviCekanje(0);
			
			animacije.UgasiSlushanje ();
			
			float xDiffrence1 = PozicijaMisKrajnja.x - PozicijaMisPocetna.x;
			
			if (xDiffrence1 < 0){
				if (kom != null){
					kom.LogujFlurryDogadjaj("Animacije:emma_swipe_levo");
				}
				Debug.Log("brojacSpecijalkaRepLevo " + brojacSpecijalkaRep);
			}else{
				if (kom != null){
					kom.LogujFlurryDogadjaj("Animacije:emma_swipe_desno");
				}
				Debug.Log("brojacSpecijalkaRepDesno " + brojacSpecijalkaRep);
				
			}
		}else if(drziPristisnuto){
			animacije.ZaustaviCekanje(0);
			pratiGlavom = true;
			if(KontrolaEnergija.bolestanJe || KontrolaEnergija.smorenJe || KontrolaEnergija.gladanJe || KontrolaEnergija.umoranJe){
				avatarAnim.SetInteger("BrojAnimacije",11);
			}else{
				avatarAnim.SetInteger("BrojAnimacije",71);
			}
		}
		
		
	}
	
	
	
	
	
	
	
	private void ZavrshiSwipePrazno()
	{
		PoceoSwipePrazno = false;	
		PozicijaMisKrajnja = Input.mousePosition;
		
	}
	
	
	
	/// <summary>
	/// Energy is read first: with a full kitchen energy, ordinary food is refused at once, while
	/// potions are still accepted.
	/// </summary>
	private void PoceoJeHranu(){
		animacije.ZaustaviCekanje(0);
		
		
		
		hranaJedna = GameObject.Find(rez2dKamera).transform;
		if((energije.VratiEnergijuKuhinja() < 100)||(((hranaJedna).name.Contains("HranaPotions")))){
			avatarAnim.SetInteger("BrojAnimacije",37);
			Debug.Log("PoceoJeHranu " + (GameObject.Find(rez2dKamera).gameObject).name);
			pocetnaPozHrana = hranaJedna.position;
		}else{
			
			animacije.NeceViseDajede();
		}
		
	
	}
	
	
	private void ZavrshioJeHranu(){
		
		Debug.Log("razdaljina je: " + razdaljinaOdUsta);
		
		
		// Eating needs the pointer within 0.85 world units of the mouth on release; otherwise the
		// item just returns.
		if(razdaljinaOdUsta < 0.85f){
			
			
			// Potions skip the energy checks and cost no bathroom or teeth energy. The item is
			// hidden and kontrolaHrane is told, so it can supply another.
			if((hranaJedna).name.Contains("HranaPotions")){
				
				PojeoHranuSaImenom((hranaJedna).name);
				hranaJedna.position = pocetnaPozHrana;
				animacije.JedeKrace();
				Debug.Log("PojeoJeHranu generishi drugu ako ima");
				
				((hranaJedna).gameObject).SetActive(false);
				kontrolaHrane.PojeoHranu(((hranaJedna).name));
				
				
			}else
			
			if((energije.VratiEnergijuKuhinja() < 100) && (energije.VratiEnergijuKupatilo() > 5)&&(!KontrolaEnergija.bolestanJe)){
				PojeoHranuSaImenom((hranaJedna).name);
				hranaJedna.position = pocetnaPozHrana;
				animacije.JedeKrace();
				Debug.Log("PojeoJeHranu generishi drugu ako ima "+pocetnaPozHrana);
				
				
				efekatHrana.SetActive(true);
				efekatHrana.transform.position = pocetnaPozHrana;
				
				((hranaJedna).gameObject).SetActive(false);
				kontrolaHrane.PojeoHranu(((hranaJedna).name));
				
				energije.SmanjiEnergijuKupatilo(1);
				energije.SmanjiEnergijuCistoceZuba(2);
				
				
			}else if((energije.VratiEnergijuKupatilo() <= 5) && (!KontrolaEnergija.bolestanJe)){
				Debug.Log("NECE DA JEDE PISKI MU SE");
				kontrolaProtokaKrozEkrane.UgasiSveBubblove();
				animacije.PustiIdle("hrana");
				hranaJedna.position = pocetnaPozHrana;
			}else{
				Debug.Log("nije gladan");
				hranaJedna.position = pocetnaPozHrana;
				animacije.PustiIdle("hrana");
			}
		}else{
			animacije.PustiIdle("hrana");
			hranaJedna.position = pocetnaPozHrana;
			Debug.Log("NijePojeoHranu");
		}
		
		// Clearing the refusal flag lets the next drag refuse again.
		neceDaJede = false;
		
	}
	
	
	private void PojeoHranuSaImenom(string ime)
	{
		
		// Sound and energy are chosen by name. The food categories match by substring, but potions
		// match by exact name for their effects (for example, HranaPotions2 means the sleep
		// potion). Any ordinary food adds 10 kitchen energy.
		if ((ime.Contains("HranaDrinks") || ime.Contains("HranaFast") || ime.Contains("HranaFruits") || ime.Contains("HranaMeals") || ime.Contains("HranaSweet") || ime.Contains("HranaVeggies"))){
			zvuci.PustiZvuk(46);
		}
		else if(ime.Contains("HranaPotions0")){
			zvuci.PustiZvuk(30);
		}else if(ime.Contains("HranaPotions1")){
			zvuci.PustiZvuk(48);
		}else if(ime.Contains("HranaPotions2")){
			zvuci.PustiZvuk(31);
		}else if(ime.Contains("HranaPotions3")){
			zvuci.PustiZvuk(47);
		}
		Debug.Log("PojeoHranuSaImenom " + ime);
		
		if ((ime.Contains("HranaDrinks") || ime.Contains("HranaFast") || ime.Contains("HranaFruits") || ime.Contains("HranaMeals") || ime.Contains("HranaSweet") || ime.Contains("HranaVeggies"))){
			energije.DodajEnergijuKuhinja(10);
		}
		else if(ime == "HranaPotions2"){
			
			energije.PopioPotionEnergijaSpavanje();
		}else if(ime == "HranaPotions1"){
			
			energije.PopioPotionHungry();
		}else if(ime == "HranaPotions0"){
			
			energije.PopioPotionHealth();
		}else if(ime == "HranaPotions3"){
			
			// The size potion also resets the pet to the smallest size and reapplies the model.
			energije.PopioPotionSize();
			SmanjiPanduPotion();
		}
		
		
			// Achievement messages go out only when a network is available and a brojacAchivement
			// object exists. Each is tied to one exact food name.
			if (Komunikacija.ImaNet){
				if (ime == "HranaFast3"){
					if(Komunikacija.ImaNet && (GameObject.Find("brojacAchivement") != null)){
						GameObject.Find("brojacAchivement").SendMessage("HotDog");
					}
				}else if (ime == "HranaFast2"){
					if(Komunikacija.ImaNet && (GameObject.Find("brojacAchivement") != null)){
						GameObject.Find("brojacAchivement").SendMessage("FrenchFries");
					}
				}else if (ime == "HranaFruits1"){
					if(Komunikacija.ImaNet && (GameObject.Find("brojacAchivement") != null)){
						GameObject.Find("brojacAchivement").SendMessage("Bananas");
					}
					
				}else if (ime == "HranaSweet0"){
					if(Komunikacija.ImaNet && (GameObject.Find("brojacAchivement") != null)){
						GameObject.Find("brojacAchivement").SendMessage("IceCream");
					}
					
				}else if (ime == "HranaMeals1"){
					if(Komunikacija.ImaNet && (GameObject.Find("brojacAchivement") != null)){
						GameObject.Find("brojacAchivement").SendMessage("Chicken");
					}
				
				}else if (ime == "HranaMeals4"){
					if(Komunikacija.ImaNet && (GameObject.Find("brojacAchivement") != null)){
						GameObject.Find("brojacAchivement").SendMessage("Fishes");
					}
				}else if (ime == "HranaVeggies1"){
					if(Komunikacija.ImaNet && (GameObject.Find("brojacAchivement") != null)){
						GameObject.Find("brojacAchivement").SendMessage("Tomatos");
					}
					
				}else if (ime == "HranaDrinks1"){
					if(Komunikacija.ImaNet && (GameObject.Find("brojacAchivement") != null)){
						GameObject.Find("brojacAchivement").SendMessage("Juice");
					}
					
				}else if (ime == "HranaDrinks6"){
					if(Komunikacija.ImaNet && (GameObject.Find("brojacAchivement") != null)){
						GameObject.Find("brojacAchivement").SendMessage("ChocolateMilk");
					}
				}
			}
		
		
		
	}
	
	
	
	private void SmanjiPanduPotion(){
		
			// Size 1 gives scale index 0 and mouth y -0.644 in PodesiModel.
			PlayerPrefs.SetInt ("VelicinaPande", 1);
			
			// velicinaPande is called before PodesiModel; both read the saved size just set.
			velicinaPande.PodesiVelicinuPande ();
			PodesiModel ();
		
	}
	
	
	
	private void KlikNa3DObjekat(string imeObjekta){
		
		Debug.Log("Kuhinja Soba klika na : " + imeObjekta);
		
		
		// Stomach taps are ignored while the pet is sick; the fridge and chest of drawers only
		// log.
		if (imeObjekta == "Kapa_5_Propeler"){
			animacije.PropelerKapaAnimacija();
		}else if(imeObjekta == "StomakKol" && !KontrolaEnergija.bolestanJe){
			
			animacije.KlikNaStomak();
			
		}else if (imeObjekta == "UvoLevoKol"){
			animacije.KlikNaLevoUvo();
		}else if (imeObjekta == "UvoDesnoKol"){
			animacije.KlikNaDesnoUvo();
		}else if (imeObjekta.Contains("Frizider")){
			Debug.Log("Pusti neki zvuk za frizider");
		}else if (imeObjekta.Contains("Komoda")){
			Debug.Log("Pusti neki zvuk za komodicu");
		}
		
	}
	
	
	private void KlikNa2DObjekat(string imeObjekta){
		
		
		
		// Every button tap plays a sound first: sound 29 for the screenshot button and 0 for all
		// others.
		if (imeObjekta == "ScreenshotDugme") {
			zvuci.PustiZvuk (29);
		} else if (imeObjekta.Contains ("Strelica")) {
			zvuci.PustiZvuk (0);
		} else {
			zvuci.PustiZvuk (0);
		}
		
		
		if(imeObjekta == "DnevnaSobaDugme" ){
			kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();
		}else if(imeObjekta == "KupatiloSobaDugme" ){
			kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
		}else if(imeObjekta == "SpavacaSobaDugme" ){
			kontrolaProtokaKrozEkrane.UpaliSobuSpavacu();
		}else if(imeObjekta == "LevelDugme"){
			kontrolaProtokaKrozEkrane.UpaliLevelInfo();
			
		}else if(imeObjekta == "ScreenshotDugme"){
			
			TakeScreenshot();
			
		}else if(imeObjekta == "SlikajSeDugme"){
			kontrolaProtokaKrozEkrane.UpaliSlikanjeKameromSobu();
		}else if (imeObjekta == "CoinsHolderDugme"){
			kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
		}else if (imeObjekta == "SettingsDugme"){
			kontrolaProtokaKrozEkrane.UpaliSettings();
		}else if (imeObjekta == "DressUpDugme"){
			// Set before opening dress-up so that room can tell it came from the kitchen.
			KuhinjaSoba.DressUpIzKuhinje = true;
			kontrolaProtokaKrozEkrane.UpaliDressUpSobu();
		}else if (imeObjekta == "DecorDugme"){
			kontrolaProtokaKrozEkrane.UpaliDecorSobuDnevnu();
		}else if(imeObjekta == "WatchVideosDugme"){
			animacije.UgasiSlushanje();
		}else if(imeObjekta == "BuyShopDugme"){
			Debug.Log("klik na hud: BuyShopDugme ");
			kontrolaProtokaKrozEkrane.UpaliBuyFullGame ();
		}else if(imeObjekta == "FreeShopDugme"){
			Debug.Log("klik na hud: FreeShopDugme ");
			kontrolaProtokaKrozEkrane.UpaliShopZaCoins ();
		}else if(imeObjekta == "RecordVideosDugme"){
			animacije.UgasiSlushanje ();
			animacije.PustiIdle("everyPlayRecord");
			everyPlay.SnimanjeDugme();
		}else if(imeObjekta == "PotionsDugme"){
			// Opening the fridge stops the first-visit blinking.
			friziderDugme.GetComponent<Animator>().SetBool("treperiDugme",false);
			kontrolaProtokaKrozEkrane.UpaliFrizider();
		}else if(imeObjekta == "StrelicaLevoDugme"){
			PomeriLevo();
		}else if(imeObjekta == "StrelicaDesnoDugme"){
			PomeriDesno();
		}else if(imeObjekta == "DiscountDugme"){
			kontrolaProtokaKrozEkrane.UpaliSpecialOffer();
		}else if(imeObjekta == "Animacija3Dugme"){
			
			// Both salons open only when the pet is neither sick nor tired; otherwise the matching
			// dialog opens, with sickness checked first.
			if(!KontrolaEnergija.bolestanJe && !KontrolaEnergija.umoranJe ){
				if(kom != null){
					kom.LogujFlurryDogadjaj("ulazak_u-nail_salon_iz_kuhinje");
				}
				animacije.UgasiSlushanje();
				animacije.ZaustaviCekanje(0);
				kontrolaProtokaKrozEkrane.ManikirSoba();
				
			}else if(KontrolaEnergija.bolestanJe){
				kontrolaProtokaKrozEkrane.UpaliBolestanDijalog();
			}else if(KontrolaEnergija.umoranJe){			
				kontrolaProtokaKrozEkrane.UpaliToTiredDijalog();
			}
			
		}else if(imeObjekta == "Animacija4Dugme"){
			
			if(!KontrolaEnergija.bolestanJe && !KontrolaEnergija.umoranJe){
				if(kom != null){
					kom.LogujFlurryDogadjaj("ulazak_usminkanje_salon_iz_kuhinje");
				}
				animacije.UgasiSlushanje();
				animacije.ZaustaviCekanje(0);
				// Sets TexturePainter's static entry flag before switching to the makeup room.
				TexturePainter.usaoUSminkanjeIzDnevne = true;
				kontrolaProtokaKrozEkrane.SminkanjeSoba();
				
			}else if(KontrolaEnergija.bolestanJe){
				kontrolaProtokaKrozEkrane.UpaliBolestanDijalog();
			}else if(KontrolaEnergija.umoranJe){
				
				kontrolaProtokaKrozEkrane.UpaliToTiredDijalog();
			}
			
			
		}
		
	}
	
	
	/// <summary>
	/// Plate animations and the food controller shift together, so the visible plates match the
	/// food set.
	/// </summary>
	private void PomeriLevo() {
		Debug.Log("PomeriLevo");
		for(int i=0;i<tanjiriAnim.Length; i++){
			tanjiriAnim[i].SetTrigger("idiLevo");
		}
		kontrolaHrane.StrelicaLevo();
	}
	
	private void PomeriDesno() {
		Debug.Log("PomeriDesno");
		for(int i=0;i<tanjiriAnim.Length; i++){
			tanjiriAnim[i].SetTrigger("idiDesno");
		}
		kontrolaHrane.StrelicaDesno();
	}
	
	private void TakeScreenshot(){
		if(kom != null){
			kom.LogujFlurryDogadjaj("slikanje_screenshot");
		}
		slikaj.Slikaj();
		
	}
	
	
	public void Glava()
	{
		
		// A tap or a horizontal swipe on the head both play the head animation. A swipe that is
		// only vertical and past the threshold plays nothing.
		if (!IspitivanjeSvajpa()){
			animacije.KlikNaGlavu();
		}
		else
		{
			if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > (Sirina/5))
			{
				animacije.KlikNaGlavu();
			}
			else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -(Sirina/5))
			{
				animacije.KlikNaGlavu();
			}	
		}
		PoceoGlava=false;
	}
	
	
	
	public void ZavrshiSwipe()
	{
		PozicijaMisKrajnja = Input.mousePosition;
		PoceoSwipe = false;
		
		// Swipes are checked horizontally first, then vertically; both axes use a fifth of the
		// screen width. Only a horizontal swipe that started on the head animates; other swipes
		// only log.
		if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > (Sirina/5))
		{
			if (rez3dKamera == "GlavaKol")
			{
				animacije.KlikNaGlavu();
			}
			else
			{
				Debug.Log("Animacija:SwipeLevo");
			}	
		}
		else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -(Sirina/5))
		{
			if (rez3dKamera == "GlavaKol")
			{
				animacije.KlikNaGlavu();
			}
			else
			{
				Debug.Log("Animacija:SwipeDesno");
			}
			
		}
		else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y > (Sirina/5))
		{
			Debug.Log("SWIPE DOLE");
			
		}
		else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -(Sirina/5))
		{
			Debug.Log("SWIPE GORE");
			
		}
	}
	
	
	
	
	private void AnimacijaDugmeta(string arg, int on)
	{
		// on 0 marks the press and remembers the name; any other value clears the pressed flag on
		// that remembered object.
		if (on == 0)
		{
			pom = arg;
			// Only objects that have an Animator get the pressed look.
			if ( (GameObject.Find(pom) != null) && (GameObject.Find(pom).GetComponent<Animator>() !=null)){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
			
		}
		else if ((GameObject.Find(pom) != null) && (GameObject.Find(pom).GetComponent<Animator>() !=null))
		{
			
			GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
		}
		
	}
	
	
	
	
	private string RaycastFunct2DCamera (Vector3 tach)
	{
		RaycastHit hit;
		// Rays reach up to 30 units. The result is the hit object's name, or an empty string when
		// nothing is hit, and callers branch on that name.
		Ray ray = HudCamera.ScreenPointToRay( tach +( Vector3.forward*4.71f ));
		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;	
		}
		else
		{
			return string.Empty;	
		}	
		
	}
	
	
	private string RaycastFunct3DCamera (Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = MainCamera.ScreenPointToRay(tach + ( Vector3.forward*4.71f ));
		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;	
		}
		else
		{
			return string.Empty;	
		}	
	}
	
	/// <summary>
	/// True when the press-to-release movement passes a fifth of the screen width on either axis.
	/// For example, on a 1080-wide screen, a 300 px move up counts.
	/// </summary>
	private bool IspitivanjeSvajpa(){
		if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > (Sirina/5))
		{
			return true;
		}
		else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -(Sirina/5))
		{
			return true;	
		}
		else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y > (Sirina/5))
		{
			return true;
		}
		else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -(Sirina/5))
		{
			return true;	
		}		return false;
	}
	
	
	
}

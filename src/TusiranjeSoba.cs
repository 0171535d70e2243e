/*
 * Runs the pet bath. A dragged sponge spawns foam pieces under a holder while it is over the pet,
 * and a dragged shower then clears the pet once the holder is empty. OnEnable resets the flags,
 * sizes the model from the stored size, and sets the dirt tint and flies from the stored
 * cleanliness; OnDisable saves prefs, destroys the foam and puts the sponge and shower back.
 * Update reads each press and release through a HUD raycast and a scene raycast, choosing soap,
 * shower, head following or a tap reaction. Coroutines run the hint hands, the coin awards and the
 * screenshots, and a finished wash writes cleanliness, points and coins to PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class TusiranjeSoba : MonoBehaviour
{
	public GameObject LoaderZaSobuKupatilo;
	
	public KontrolaAnimacijaTusiranje animacije;
	public Transform Pozicija3DModel;
	public Transform Scale3DModela;
	public Transform Rotacija3DModela;
	public Camera HudCamera;
	
	public KontrolaZvuka zvuci;
	
	public GameObject SapunAnim;
	public Transform SapunCeoTransform;
	/// <summary>
	/// Foam parent chosen in PodesiModel, either the small or the large holder; its child count is
	/// the foam amount that every soap, shower and coin check reads.
	/// </summary>
	Transform drzacPene;
	public Transform drzacPeneVeliki;
	public Transform drzacPeneMali;
	public GameObject[] penaPrefab;
	public GameObject vodaTus;
	public Transform TusCeoTransform;
	public SkinnedMeshRenderer TusBlandShape;
	
	
	string rez2dKamera;
	string rez3dKamera;
	bool drziPristisnuto;
	bool OnemoguciKlik;
	
	bool PoceoSapun;
	bool PoceoTus;
	bool SundjerVan;
	
	Vector3 PozicijaMisPocetna;
	Vector3 PozicijaMisKrajnja;

	Vector3 PozicijaKlika;
	Vector3 pocetnaPozSapun;
	Vector3 pocetnaPozTus;
	
	/// <summary>
	/// Set once a soap pass leaves foam on the pet; a shower that empties the holder rewards the
	/// wash only if this was set.
	/// </summary>
	bool nasapunjan;


	float Sirina;
	Quaternion pocetRot;
	
	float brzinaKretanja;
	

	bool prekoGranice;
	
	public GameObject Hand1;
	public GameObject Hand2;
	
	private bool maliJe = true;
	private bool washed = false;

	private bool activateHand;
	
	/// <summary>
	/// Uniform model scale per stored size, indexed by size minus one, so sizes 1 to 6 map to these
	/// six entries.
	/// </summary>
	private float[] velicinaScale = new float[6] {38, 41, 44, 32, 35, 38};
	/// <summary>
	/// Top edge of the area where the sponge makes foam; PodesiModel lowers it for smaller sizes.
	/// </summary>
	private float granicaVisina = -1.5f;

	public GameObject muve;
	public Material strokaMat;
	
	private bool bioJePrljav = false;

	/// <summary>
	/// Delay before a hint hand shows again: 5 s for the first showing, 11 s after that.
	/// </summary>
	private float timeStep = 5f;


	private void PodesiModel()
	{
		// Sizes 1 to 3 use the small foam holder and mouth point, sizes 4 to 6 the large ones; a
		// missing key counts as 6.
		int vrednost = PlayerPrefs.GetInt("VelicinaPande", 6);

		if (vrednost < 4) 
		{
			drzacPene = drzacPeneMali;
			pozicijaUsta = pozicijaUstaMali;
		} 
		else 
		{
			drzacPene = drzacPeneVeliki;
			pozicijaUsta = pozicijaUstaVeliki;
		}


		Debug.Log ("velicina: " + vrednost);
		if(vrednost == 1) granicaVisina = -11.3f;
		else if(vrednost == 2) granicaVisina = -11;
		else if(vrednost == 3) granicaVisina = -10.5f;
		else if(vrednost == 4) granicaVisina = -8.5f;
		else if(vrednost == 5) granicaVisina = -7f;
		else if(vrednost == 6) granicaVisina = -5.3f;
		
		// For example, size 4 gives index 3 and a scale of 32 on every axis.
		Scale3DModela.localScale = new Vector3 (velicinaScale [vrednost - 1], velicinaScale [vrednost - 1], velicinaScale [vrednost - 1]);
	}

	private void ActivateHand()
	{
		// No hint is shown once the pet has been washed during this visit.
		if (!washed)
		{
			// Hand2 hints at the shower when the shower object is active and the pet is soaped;
			// otherwise Hand1 hints at the soap.
			if (TusCeoTransform.gameObject.activeInHierarchy && nasapunjan)
			{
				ActivateHand2();
			} 
			else
			{
				ActivateHand1();
			}
		}
	}

	private void DeactivateHands()
	{
		Hand1.SetActive(false);
		Hand2.SetActive(false);
	}

	private void ActivateHand1()
	{
		Hand1.SetActive(true);
	}

	private void ActivateHand2()
	{
		Hand2.SetActive(true);
	}

	/// <summary>
	/// Hint cycle: the first hint shows after 5 s, then repeats forever as 7 s shown, hidden, and
	/// shown again 11 s later, until it is stopped.
	/// </summary>
	IEnumerator ScheduleHandActivation()
	{
		timeStep = 5;
		yield return new WaitForSeconds(timeStep);
		timeStep = 11;
		ActivateHand();

		while (true)
		{
			yield return new WaitForSeconds(7);
			DeactivateHands();
			yield return new WaitForSeconds(timeStep);
			ActivateHand();
		}
	}

	private void DeactivateHandAndStopSchedule()
	{
		DeactivateHands();
		// Stopping by name works because every start of this coroutine also uses its string name.
		StopCoroutine("ScheduleHandActivation");
	}

	public bool VratiDaLiJensapunjan()
	{
		return nasapunjan;
	}
	
	void OnEnable()
	{
		// These flags are reset on every enable, so each coin award can be earned once per visit.
		washed = false;
		DeactivateHands();
		StartCoroutine("ScheduleHandActivation");
		
		dodatiNovcicZaTusiranje = false;
		dodajNovciceZaSapun = false;
		PoceoSapun = false;
		PoceoTus = false;
		vodaTus.SetActive(false);

		nasapunjan = false;

		SundjerVan = false;
		
		PodesiModel();
		
		pocetnaPozSapun = SapunCeoTransform.position;
		pocetRot = SapunCeoTransform.rotation;
		
		pocetnaPozTus = TusCeoTransform.position;
		
		TusBlandShape.SetBlendShapeWeight(0, 0f);

		animacije.PustiIdle("ulaz");
		// A missing key reads as 0, so the pet counts as dirty.
		int vrednost = PlayerPrefs.GetInt("trenutnaVrednostCistoce");

		Debug.Log ("Vrednost Cistoce u Kupatilo Sceni " + vrednost);

		Color boja = strokaMat.GetColor("_TintColor");

		// Below 5, flies appear and the dirt tint's alpha falls 0.02 per point, e.g. 3 gives 0.94;
		// otherwise the tint is fully clear.
		if (vrednost < 5)
		{
			muve.SetActive (true);
			strokaMat.SetColor ("_TintColor", new Color (boja.r, boja.g, boja.b, 1 - vrednost * 0.02f));
		}
		else
		{
			muve.SetActive(false);
			strokaMat.SetColor ("_TintColor", new Color (boja.r, boja.g, boja.b, 0));
		}
	}
	
	void OnDisable()
	{
		// Writes out the cleanliness, points and coins set during the visit.
		PlayerPrefs.Save();
		
		if(drzacPene != null)
		{
			if(drzacPene.childCount > 0)
			{
				// Destroy takes effect at the end of the frame, so childCount and the indices stay
				// stable while this loop runs.
				for(int i = 0; i < drzacPene.childCount; i++)
				{		
					if(drzacPene.GetChild(i) != null)
					{
						Destroy(drzacPene.GetChild(i).gameObject);
					}
				}
			}
		}
		else
		{
			nasapunjan = false;
		}
		
		if(SapunAnim != null)
		{
			SapunAnim.SetActive(false);
		}
		
		// Returns the sponge and shower to the poses captured in OnEnable.
		SapunCeoTransform.position = pocetnaPozSapun;		
		SapunCeoTransform.rotation = pocetRot;
		
		TusCeoTransform.position = pocetnaPozTus;
		TusBlandShape.SetBlendShapeWeight(0, 0f);
	}
	
	void Start()
	{
		Sirina = Screen.width;
		
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "usla_u_tusiranje");
		}
	}
	
	void Update()
	{
		if(PoceoSapun)
		{
			Vector3 sapunPoslePomeraja = SapunCeoTransform.position;
			// The mouse is projected at a fixed depth; the sponge follows it in x and y at its own
			// fixed z.
			Vector3 SapunkaKuda = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 84.20052f));
			
			float xPos = SapunkaKuda.x; 
			float yPos = SapunkaKuda.y;
			
			SapunCeoTransform.position = new Vector3(xPos, yPos, 66.29999f);
			
			Quaternion rotacijaKad1Prod = Quaternion.Euler(90, 45, 0);
			
			// The sponge turns toward one of three poses: away from the pet, left of x = 1, or
			// right of it. Lerping 10% per frame smooths the turn.
			if(SundjerVan)
			{
				Debug.Log("Van Lika SAm 1");
				rotacijaKad1Prod = Quaternion.Euler(348.6f, 191.2015f, 90.00001f);
			}
			else if(SapunCeoTransform.position.x < 1)
			{
				Debug.Log("Levo");
				rotacijaKad1Prod = Quaternion.Euler(349.7001f, 199.9f, 102.6f);
			}
			else
			{
				Debug.Log("Desno");
				rotacijaKad1Prod = Quaternion.Euler(341.4028f, 149.5203f, 98.85759f);
			}
			
			SapunCeoTransform.rotation = Quaternion.Lerp(SapunCeoTransform.rotation, rotacijaKad1Prod, 0.1f);

			// Speed comes from the distance moved this frame; it is zero when the mouse is still,
			// which blocks foam.
			brzinaKretanja = 0.05f * Vector3.Distance(SapunCeoTransform.position, sapunPoslePomeraja) / Time.deltaTime;
			
			// The foam area runs from -4 to 6 in x and from -27 to granicaVisina in y. Anywhere
			// else marks the sponge as out and stops the scrub loop sound.
			if(SapunCeoTransform.position.x > -4)
			{
				if(SapunCeoTransform.position.x < 6)
				{
					if(SapunCeoTransform.position.y > -27)
					{
						if(SapunCeoTransform.position.y < granicaVisina)
						{
							brojac++;

							// On every tenth frame inside the area, while the sponge moves and
							// there are fewer than 100 pieces, one of the first four foam prefabs
							// spawns at random.
							if(brojac % 10 == 0 && brzinaKretanja > 0 && drzacPene.childCount < 100)
							{
							SundjerVan = false;
							GameObject penaPr;
							int izabranaPena = Random.Range(0, 4);
							
							penaPr = Instantiate(
								penaPrefab[izabranaPena], 
								new Vector3(
									SapunCeoTransform.position.x, SapunCeoTransform.position.y,
									drzacPene.position.z),
								rotacijaKad1Prod) as GameObject;
							
							penaPr.transform.parent = drzacPene;
							// Foam height is stretched onto the pet and raised, e.g. a sponge y of
							// -10 gives -10 × 1.85 + 4 = -14.5, placed at the holder's z.
							penaPr.transform.position = new Vector3(penaPr.transform.position.x, penaPr.transform.position.y * (37f / 20) + 4, drzacPene.transform.position.z);

							float scaleFaktorPene = Random.Range(9.5f, 12);
							penaPr.transform.GetChild(0).localScale = new Vector3(scaleFaktorPene, scaleFaktorPene, scaleFaktorPene);
							zvuci.PustiLoop(1);
							}
								
						}
						else
						{
							SundjerVan = true;
							zvuci.ZaustaviJedanZvuk(1);
						}
					}
					else
					{
						SundjerVan = true;
						zvuci.ZaustaviJedanZvuk(1);						
					}
				}
				else
				{
					SundjerVan = true;
					zvuci.ZaustaviJedanZvuk(1);					
				}
			}
			else
			{
				SundjerVan = true;
				zvuci.ZaustaviJedanZvuk(1);
			}
		}
		else if(PoceoTus)
		{
			Vector3 msPoz = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 124.9336f));
			float xPos = msPoz.x;
			// Keeps the shower within -6 to 6 in x and -3 to 3 in y.
			xPos = Mathf.Clamp(xPos, -6f, 6f);
			float yPos = msPoz.y;
			yPos = Mathf.Clamp(yPos, -3, 3);
			
			// The blend weight follows height: y = -3 gives 100, 0 gives 50, and 3 gives 0.
			float blendPos = 100 - (3 + yPos) * (50f / 3);
			
			Debug.Log("Poz Misa " + xPos);
			
			TusCeoTransform.position = new Vector3(xPos, yPos, 108.3f);
			TusBlandShape.SetBlendShapeWeight(0, blendPos);

			Color boja = strokaMat.GetColor("_TintColor");
			// Each shower frame moves the tint alpha 2% toward zero, so the dirt fades gradually.
			strokaMat.SetColor ("_TintColor", Color.Lerp (strokaMat.GetColor("_TintColor"), new Color (boja.r, boja.g, boja.b, 0), 0.02f));
		}
		
		if (Input.GetKeyUp(KeyCode.Escape)) 
		{
			// Back key: if the static flag on Komunikacija is set, Komunikacija is told to close;
			// otherwise the scene leaves for the bathroom room unless a dialog is open.
			if(Komunikacija.Chartboost)
			{
				if(GameObject.Find("Komunikacija") != null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			else if(!KontrolaDijaloga.aktivanDijalog)
			{
				UpaliKupatiloSobu();
			}
		}
		
		if(Input.GetMouseButtonDown(0) && !OnemoguciKlik)
		{
			// A press hides the hints and stops their cycle; the release below starts it again.
			DeactivateHandAndStopSchedule();

			PozicijaMisPocetna = Input.mousePosition;
			
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
			
			Debug.Log("---->GetMouseButtonDown");
			
			// HUD hits take priority; scene objects react only when the press misses the HUD.
			if(rez2dKamera == string.Empty)
			{
				Debug.Log("---->rez2dKamera prazno");
				
				Debug.Log("---->rez3dKamera = " + rez3dKamera);
				
				if(rez3dKamera == "Sapunce")
				{
					zvuci.ZaustaviSveZvuke();
					SapunAnim.SetActive(false);
					
					PoceoSapun = true;
					PoceoSapunF();
				}
				else if(rez3dKamera == "TUSSS")
				{
					zvuci.ZaustaviSveZvuke();
					SapunAnim.SetActive(false);
					
					PoceoTus = true;
					PranjeKrece();
					
					vodaTus.SetActive(true);
					zvuci.PustiLoop(2);
				}
				else if(rez3dKamera == string.Empty && !nasapunjan && !KontrolaEnergija.bolestanJe)
				{
					
					// A press on empty space, for an unsoaped pet that isn't sick, arms head
					// following; it starts only if the press is still held after 0.3 s.
					StartCoroutine("CekajPaPokreniPratiGlavom");

					drziPristisnuto = true;
				}
			}
			else
			{
				AnimacijaDugmeta(rez2dKamera, 0);
			}
		}
		else if(Input.GetMouseButtonUp(0) && !OnemoguciKlik)
		{
			StartCoroutine("ScheduleHandActivation");
			PozicijaMisKrajnja = Input.mousePosition;
			
			string rez2dKameraKraj = RaycastFunct2DCamera(Input.mousePosition);
			string rez3dKameraKraj = RaycastFunct3DCamera(Input.mousePosition);
			
			Debug.Log("Mouse button up rez2dKamera2 = " + rez2dKameraKraj);
			Debug.Log("Mouse button up rez3dKamera2 = " + rez3dKameraKraj);
			
			drziPristisnuto = false;
			
			// The release acts on what the press hit, not on what is under the release point.
			if(rez2dKamera == string.Empty)
			{
				if(PoceoSapun)
				{
					PoceoSapun = false;
					
					SapunCeoTransform.position = pocetnaPozSapun;
					SapunCeoTransform.rotation = pocetRot;
					
					// Any foam left when the sponge is released marks the pet as soaped.
					if(drzacPene.childCount > 0)
					{
						nasapunjan = true;
						
						animacije.PustiIdle(string.Empty);
					}
					
					zvuci.ZaustaviJedanZvuk(1);
					CancelInvoke("ProveriSapunZa4Sek");
					
					animacije.PustiIdle("Zavrsio Sapun");
				}
				else if(PoceoTus)
				{
					PoceoTus = false;
					
					TusCeoTransform.position = pocetnaPozTus;
					TusBlandShape.SetBlendShapeWeight(0, 0f);
					
					vodaTus.SetActive(false);
					
					zvuci.ZaustaviJedanZvuk(2);
					
					// An empty holder ends the wash. nasapunjan is cleared first, and its earlier
					// value decides whether PranjeOpran rewards.
					if(drzacPene.childCount <= 0)
					{
						bool bioSapun = nasapunjan;
						nasapunjan = false;
						PranjeOpran(bioSapun);
					}
					else
					{
						PranjeStao();
						
						animacije.PustiIdle("PrekinuoTus");
					}
				}
				else if(pratiGlavom && !KontrolaEnergija.bolestanJe)
				{
					pratiGlavom = false;
					
					animacije.PustiIdle("PratioGlavom");
				}
				else if(rez3dKamera == rez3dKameraKraj)
				{
					Debug.Log("Poziva klik na 3d objekat");
					// A tap counts only when the press and release hit the same scene object.
					KlikNa3DObjekat(rez3dKameraKraj);
				}
			}
			else
			{
				// A button click needs the press and release on the same HUD object; the pressed
				// look is cleared either way.
				if(rez2dKamera == rez2dKameraKraj)
				{
					KlikNa2DObjekat(rez2dKameraKraj);
				}
				
				AnimacijaDugmeta(rez2dKamera, 1);
			}
		}
		
		if(drziPristisnuto)
		{
			// The head turns by the mouse offset from the mouth point, divided by 1.5, with x
			// inverted.
			Vector2 glavaPocetna = new Vector2(pozicijaUsta.position.x, pozicijaUsta.position.y);
			
			Vector3 posMisa = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 117.5f));
			Vector2 glavaKrajnja = new Vector2(posMisa.x, posMisa.y);
			
			float razlikaX = glavaKrajnja.x - glavaPocetna.x;
			float razlikaY = glavaKrajnja.y - glavaPocetna.y;
			
			animacije.StelujPracenjeGlavom(razlikaX / -1.5f, razlikaY / 1.5f);
		}
		else if(PoceoTus)
		{
			// Shower coins, once per visit: all foam is gone, the flies are visible and the pet
			// was soaped.
			if(drzacPene.childCount <= 0 && muve.activeInHierarchy && !dodatiNovcicZaTusiranje && nasapunjan)
			{
				dodatiNovcicZaTusiranje = true;
				DodajNovcice();
			}
		}
		else if(PoceoSapun && drzacPene.childCount > 20 && muve.activeInHierarchy && !dodajNovciceZaSapun)
		{
			// Soap coins, once per visit: more than 20 foam pieces while the flies are visible.
			dodajNovciceZaSapun = true;
			DodajNovcice();
		}
	}
	
	void KlikNa3DObjekat(string imeObjekta)
	{
		// Taps are ignored while clicks are blocked or the pet is sick; the belly and head react
		// only when there is no foam.
		if(!KontrolaAnimacija.zabranaKlika && !KontrolaEnergija.bolestanJe)
		{
			if(imeObjekta == "LevoUvoColider")
			{
				animacije.KlikNaLevoUvo();
			}
			else if(imeObjekta == "DesnoUvoColider")
			{
				animacije.KlikNaDesnoUvo();
			}
			else if(imeObjekta == "StomakKol" && drzacPene.childCount == 0)
			{
				animacije.KlikNaStomak();
			}
			else if(imeObjekta == "GlavaKol" && drzacPene.childCount == 0)
			{
				Debug.Log("Poziva KlikNaGlavu");
				animacije.KlikNaGlavu();
			}
		}
	}
	
	void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta == "CloseDuggme")
		{
			UpaliKupatiloSobu();
		}
		else if(imeObjekta == "ScreenShotDugme")
		{
			zvuci.PustiZvuk(11);
			Slikaj();			
		}
	}
	
	private bool mozeSlika = true;
	private string putanja = string.Empty;
	
	public GameObject slika;
	public Material SlikanaSlika1;
	public GameObject UgasiObjekat;
	public GameObject shareSlikeEkran;
	
	public void Slikaj()
	{
		if(mozeSlika)
		{
			// Blocks a second capture until this one finishes.
			mozeSlika = false;
			StartCoroutine("ScreenShot");
		}
	}
	
	IEnumerator ScreenShot()
	{
		// Waits until the frame has been rendered before capturing.
		yield return new WaitForEndOfFrame();
		
		int brojka;
		if(PlayerPrefs.HasKey("brojka"))
		{
			brojka = PlayerPrefs.GetInt("brojka");
		}
		else
		{
			brojka = 0;
		}
		brojka++;
		
		// Hidden so it doesn't appear in the shot.
		UgasiObjekat.SetActive(false);
		
		// Starting after the last stored number, skips numbers whose file already exists, so no
		// photo is overwritten.
		while(System.IO.File.Exists(Application.persistentDataPath + "/EmmaTheCat/Photo0"+brojka.ToString()+".png"))
	    {
			brojka++;
		}
		PlayerPrefs.SetInt("brojka", brojka);
		putanja = Application.persistentDataPath + "/EmmaTheCat/Photo0"+brojka.ToString()+".png";
		Debug.Log(putanja);
		yield return new WaitForFixedUpdate();
		Resources.UnloadUnusedAssets();
		if(Screen.width < 800)
		{
			Application.CaptureScreenshot("/EmmaTheCat/Photo0"+brojka.ToString()+".png", 1);
		}
		else
		{
			Application.CaptureScreenshot("/EmmaTheCat/Photo0"+brojka.ToString()+".png", 1);
		}
		
		// The capture is written asynchronously, so this polls every two frames until the file
		// appears, then waits 0.3 s before reading it.
		while(!System.IO.File.Exists(putanja))
		{
			yield return null;
			yield return null;
		}
		
		
		yield return new WaitForSeconds(0.3f);
		
		string put = string.Empty;
		
		put = Application.persistentDataPath + "/EmmaTheCat/Photo0" + brojka.ToString() + ".png";
		
		if(GameObject.Find("Komunikacija") != null)
		{
			GameObject.Find("Komunikacija").SendMessage("OsveziGaleriju", put);
		}
		
		UgasiObjekat.SetActive(true);

		Texture2D tex = null;
		
		if( System.IO.File.Exists(put))
		{
			byte[] fileData = System.IO.File.ReadAllBytes( put );
			// LoadImage replaces the 2×2 placeholder size with the image's own size.
			tex = new Texture2D( 2, 2, TextureFormat.RGB24, false );
			tex.LoadImage( fileData ); 
			
			int sirina = tex.width;
			int visina = tex.height;
			
			// The preview is 6 high with its width scaled by the aspect ratio, e.g. 1920×1080
			// gives 1.78 and a width of 10.67; the ratio is also given to ScreenShotKontroler.
			float odnos = (float)sirina / (float)visina;

			ScreenShotKontroler.odnosShareSlika = odnos;
			
			Debug.Log("odnos : " + odnos);
			slika.transform.localScale = new Vector3(6f * odnos, 6f, 0.1f);
			
			SlikanaSlika1.mainTexture = tex;
		}
		
		mozeSlika = true;
		
		shareSlikeEkran.SetActive(true);
		
		// Opens the share screen and disables this object, which runs OnDisable and resets the
		// bath.
		gameObject.SetActive(false);
	}
	
	private string pom = string.Empty;
	
	void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			// Saves the pressed name so the release un-presses the same button even if the pointer
			// has moved.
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
		RaycastHit hit;
		// The HUD ray reaches 30 units and the scene ray below has no limit; both return the hit
		// object's name, or empty on a miss.
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if(Physics.Raycast(ray, out hit,30f))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
	
	string RaycastFunct3DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if(Physics.Raycast(ray, out hit))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
	
	IEnumerator CekajPaPokreniPratiGlavom()
	{
		// The 0.3 s hold separates a held drag from a tap; releasing earlier clears
		// drziPristisnuto and cancels it.
		yield return new WaitForSeconds(0.3f);

		if(drziPristisnuto)
		{
			pratiGlavom = true;
			animacije.PokreniPracenjeGlavom();
			
			Debug.Log("Drzi Pritisnuto na Prazno");
		}
	}
	
	void PoceoSapunF()
	{
		animacije.SapunjaSe();
	}
	
	void PranjeKrece()
	{
		animacije.TusiraSe();
	}
	
	void PranjeStao()
	{
		animacije.PustiIdle(string.Empty);
	}
	
	void PranjeOpran(bool bioSapun)
	{
		// Marks the pet as washed, which stops the hint hands for the rest of the visit.
		washed = true;
		DeactivateHands();

		// Rewards only a soaped pet: cleanliness is set to 25, points rise by 25, the tint clears
		// and the flies go away. Otherwise only an idle animation plays.
		if(bioSapun)
		{
			if(GameObject.Find("Komunikacija") != null)
			{
				GameObject.Find("Komunikacija").SendMessage("SkiniSminkuSkroz", SendMessageOptions.DontRequireReceiver);
			}
			
			animacije.PustiAnimRadujeSeZbogPranja();
			
			PlayerPrefs.SetInt("trenutnaVrednostCistoce", 25);
			
			int koliko = PlayerPrefs.GetInt("TrenutniPoeni");
			
			PlayerPrefs.SetInt("TrenutniPoeni", koliko + 25);

			Color boja = strokaMat.GetColor("_TintColor");
			strokaMat.SetColor ("_TintColor", new Color (boja.r, boja.g, boja.b, 0));
			if(GameObject.Find("brojacAchivement"))
			{
				GameObject.Find("brojacAchivement").GetComponent<AchCounter>().Okupan();
			}
			muve.SetActive(false);
		}
		else
		{
			animacije.PustiIdle("tushh");
		}
	}
	
	private bool dodatiNovcicZaTusiranje;
	private bool pratiGlavom;
	
	int brojac;

	void DodajNovcice()
	{
		// Started by name with 0.2 s between coin pulses.
		StartCoroutine("DajNovcic",0.2f );
	}
	
	private bool dodajNovciceZaSapun;

	public GameObject novcic;
	public GameObject zvezdiceEfekat;
	public GameObject targetNovcic;

	IEnumerator DajNovcic(float time)
	{
		// Three coin pulses, each spawning a star effect at the coin child that flies to
		// targetNovcic. The child is then parked at x = 100 and the coin re-enabled, and the
		// pulses together add 5 coins.
		novcic.SetActive (true);
		yield return new WaitForSeconds (time);
		zvuci.SamoPustiZvuk (3);
		GameObject zvez  = Instantiate (zvezdiceEfekat) as GameObject;
		zvez.transform.position = novcic.transform.GetChild (0).position;
		zvez.transform.GetComponent<KretanjeZvezdica> ().target = targetNovcic.transform.position;

		novcic.SetActive (false);
		novcic.transform.GetChild (0).position = new Vector3 (100, 0, 0);
		novcic.SetActive (true);

		yield return new WaitForSeconds (time);
		zvuci.SamoPustiZvuk (3);
		GameObject zvez2  = Instantiate (zvezdiceEfekat) as GameObject;
		zvez2.transform.position = novcic.transform.GetChild (0).position;
		zvez2.transform.GetComponent<KretanjeZvezdica> ().target = targetNovcic.transform.position;
		
		novcic.SetActive (false);
		novcic.transform.GetChild (0).position = new Vector3 (100, 0, 0);
		novcic.SetActive (true);
		
		yield return new WaitForSeconds (time);
		zvuci.SamoPustiZvuk (3);
		GameObject zvez3  = Instantiate (zvezdiceEfekat) as GameObject;
		zvez3.transform.position = novcic.transform.GetChild (0).position;
		zvez3.transform.GetComponent<KretanjeZvezdica> ().target = targetNovcic.transform.position;
		
		novcic.SetActive (false);
		novcic.transform.GetChild (0).position = new Vector3 (100, 0, 0);

		int pom = PlayerPrefs.GetInt ("brojKoina");
		// Adds the coins to both the stored total and the live counter so the two agree.
		PlayerPrefs.SetInt ("brojKoina", pom + 5);
		CoinsKontroler.brojKoina += 5;
	}
	
	private Transform pozicijaUsta;
	
	public Transform pozicijaUstaMali;
	public Transform pozicijaUstaVeliki;
	
	
	void UpaliKupatiloSobu()
	{
		// Records in PlayerPrefs that the shower room was entered.
		PlayerPrefs.SetString("UsaoUSobuZaTusiranje", "ttttt");
		
		int vrednost = PlayerPrefs.GetInt("VelicinaPande", 6);
		// The same size threshold as PodesiModel picks which scene index the loader opens.
		if(vrednost < 4)
		{
			BeetweenScenesManager.sceneToLoad = 26;
		}
		else
		{
			BeetweenScenesManager.sceneToLoad = 16;
		}
		
		LoaderZaSobuKupatilo.SetActive(true);
	}
}

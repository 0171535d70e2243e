/*
 * Drives the bedroom step of a tutorial. On enable it resets the panda's pose, size and position,
 * and then each frame it tracks presses by raycasting from both the HUD camera and the main
 * camera. A press that misses the HUD and is released over the same collider goes to
 * KlikNa3DObjekat, where the lamp collider toggles sleep. HUD presses animate the pressed button
 * and, if released on the same object, go to KlikNa2DObjekat for skipping. Turning the lamp off
 * runs Zaspi, which dims the scene and plays the sleep animations while OnemoguciKlik blocks 3D
 * clicks. Turning it back on restores the light and starts NameYourPet.
 */
using UnityEngine;
using System.Collections;

public class SpavacaSobaTut : MonoBehaviour {
	public KontrolaAnimacijaTut animacije;
	
	public Transform Panda3DModel;
    public Transform Velicina3DModela;

    /// <summary>
    /// Fixed local position and uniform scale, reapplied on every enable so each visit starts from
    /// the same framing. pozicija goes to Velicina3DModela and skala goes to Panda3DModel.
    /// </summary>
    Vector3 pozicija = new Vector3(0.65f, -3.38f, 18.1f);
    Vector3 skala    = new Vector3(7.37f, 7.37f, 7.37f);
    
	public Camera HudCamera;
    public Camera MainCamera;
    
	public KontrolaEnergijaTut energije;
						
	public KontrolaZvuka zvuci;
    
    public KontrolaProtokaKrozEkraneTut kontrolaProtokaKrozEkrane;
    
    public GameObject AktivnoDugmeZaSobu;
    public GameObject zvezdiceSpavanje;
    public GameObject[]bubbles;
    
    public GameObject 				upaliNameYourPat;
	public GameObject loader;

	public GameObject[]UgasitiSenkeKadaSpava;

    private string            rez2dKamera;
	private string            rez3dKamera;
	
	private bool 			  OnemoguciKlik       = false;
	private bool 			  UgasenoSvetlo       = false;
	
	private float 			  Sirina;
    
    private string 			  pom = string.Empty;
    
    void PodesiVelicinuPande ()
    {
    }
    
    // Use this for initialization
    void OnEnable () 
    {
        // A stale UgasenoSvetlo or OnemoguciKlik left from an earlier visit would flip the lamp
        // logic or block clicks, so both are reset here.
        animacije.IdleSpavacaSoba();
        Panda3DModel.localScale = skala;
        Velicina3DModela.localPosition = pozicija;
        
        OnemoguciKlik = false;
        UgasenoSvetlo = false;
        
        PodesiVelicinuPande ();
        
        AktivnoDugmeZaSobu.SetActive(true);
    }
    
    /// <summary>
    /// Leaving mid-sleep stops Zaspi and restores white ambient light, so the dimmed lighting does
    /// not carry over to other screens. The room button is switched off to mirror OnEnable.
    /// </summary>
    void OnDisable () {
        RenderSettings.ambientLight = Color.white;
        StopCoroutine("Zaspi");
        
        if (AktivnoDugmeZaSobu != null)
        {
            if (AktivnoDugmeZaSobu.activeInHierarchy){
                AktivnoDugmeZaSobu.SetActive(false);
            }
        }
    
    }
	
	
	void Awake()
	{

	}
	// Use this for initialization
	void Start () {
        Sirina = Screen.width;
		
	}
	
	// Update is called once per frame
	void Update () 
	{
        
     // Escape first dismisses the overlay flagged by Komunikacija.Chartboost, by sending a message
     // to the object named Komunikacija. Only when that flag is off and no dialog is open does it
     // skip the rest of the tutorial.
     if(Input.GetKeyUp(KeyCode.Escape))
        {
            if(Komunikacija.Chartboost)
            {
                if(GameObject.Find("Komunikacija")!= null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
				if(!KontrolaDijaloga.aktivanDijalog)
                {
					Debug.Log("ugasi igricu iz Kuhinje");
					kontrolaProtokaKrozEkrane.PreskociTutorijal();
				}
            }
            
        }  
        
        // The press-time hits are kept in rez2dKamera and rez3dKamera so the release branch can
        // require the press and the release to land on the same object. An empty HUD hit means the
        // press targets the 3D scene, so no button animation starts.
        if(Input.GetMouseButtonDown(0))
		{

            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
			
			if(rez2dKamera == string.Empty)
			{
                return;
				
			}
            else
            {
				AnimacijaDugmeta(rez2dKamera, 0);
            }
		}
		
		else if(Input.GetMouseButtonUp(0))
		{
            string kasni2Dobj = RaycastFunct2DCamera(Input.mousePosition);
			string kasni3Dobj = RaycastFunct3DCamera(Input.mousePosition);
			
			// A press that missed the HUD counts as a 3D click only when it is released on the
			// same collider name, for example pressed and released on LampaCol. Otherwise, which
			// covers a HUD press or any press while OnemoguciKlik is set, the release reaches
			// KlikNa2DObjekat only on a matching object, and the last pressed button is always
			// visually released.
			if(rez2dKamera == string.Empty && !OnemoguciKlik)
			{
				if(rez3dKamera == kasni3Dobj)
				{
					KlikNa3DObjekat(kasni3Dobj);
				}

			}
            else
            {
                
				if(rez2dKamera == kasni2Dobj)
				{
					KlikNa2DObjekat(kasni2Dobj);
				}
				
				AnimacijaDugmeta(rez2dKamera, 1);
            }
		}
	}
	
		
	void KlikNa3DObjekat(string imeObjekta)
	{
		if(imeObjekta == "LampaCol" && !OnemoguciKlik && !KontrolaAnimacija.zabranaKlika){
            Debug.Log("Kliknuo na lampu");
			KlikNaLampu();
		}
	}
	
	void KlikNa2DObjekat(string imeObjekta)
	{
        if(imeObjekta == "SkipDugme"){
        zvuci.PustiZvuk(0);
        kontrolaProtokaKrozEkrane.PreskociTutorijal();    
		}
	}
    
    
    void KlikNaLampu()
    {
	    // Zaspi sets UgasenoSvetlo before its first wait, so the first lamp click turns the light
	    // off. The next accepted click, possible only after Zaspi clears OnemoguciKlik, stops loop
	    // sound 56, restores light and the shadow objects, and moves on to NameYourPet.
	    if(!UgasenoSvetlo)
	    {
	        zvuci.PustiZvuk(55);
	        zvuci.PustiLoop(56);
	        // Started by name so that the StopCoroutine("Zaspi") calls below and in OnDisable can
	        // stop it.
	        StartCoroutine("Zaspi");
	        
            bubbles[0].SetActive(false);
            bubbles[1].SetActive(false);
    	    
    	}
    	else
    	{
            zvuci.ZaustaviJedanZvuk(56);
            zvuci.PustiZvuk(54);
            animacije.IdleSpavacaSoba();
            RenderSettings.ambientLight = Color.white;
            UgasenoSvetlo = false;
            StopCoroutine("Zaspi");
            zvezdiceSpavanje.SetActive(false);
            for(int i=0;i<UgasitiSenkeKadaSpava.Length;i++){
                UgasitiSenkeKadaSpava[i].SetActive(true);
            }

            RenderSettings.ambientLight = Color.white;
            UgasenoSvetlo = false;
            
    	    bubbles[0].SetActive(false);
            bubbles[1].SetActive(false);
            
			StartCoroutine("NameYourPet");
    	}
    }
    

	IEnumerator NameYourPet () 
	{
        
		// ImenovaoPeta marks that the naming prompt was already shown. On a later pass, the panda
		// size saved as VelicinaPande (default 6) picks the next scene: below 4 gives scene 24,
		// otherwise scene 2, and then the loader is shown. On the first pass it waits one second,
		// stores the key and shows the prompt.
		if(PlayerPrefs.HasKey("ImenovaoPeta"))
		{
			int velicina = PlayerPrefs.GetInt("VelicinaPande", 6);
			if(velicina < 4)
			{
				BeetweenScenesManager.sceneToLoad = 24;	
			}
			else
			{
				BeetweenScenesManager.sceneToLoad = 2;
			}
			loader.SetActive(true);
			
		}
		else
		{
			yield return new WaitForSeconds(1f);
			
			PlayerPrefs.SetString("ImenovaoPeta","aaaa");
			
			if(upaliNameYourPat != null)
			{
				upaliNameYourPat.SetActive(true);
			}
		}
	}
	
    
    /// <summary>
    /// Timeline from the click: at once the ambient light goes gray, the stars show, the shadow
    /// objects hide and clicks are blocked. At 1.66 s the sleep loop and the energy update start.
    /// At 6.66 s the wake animation plays, the second bubble shows and clicks reopen. At 10.86 s
    /// the idle pose returns.
    /// </summary>
    IEnumerator Zaspi()
    {
        RenderSettings.ambientLight = Color.gray;
        zvezdiceSpavanje.SetActive(true);
        for(int i=0;i<UgasitiSenkeKadaSpava.Length;i++){
            UgasitiSenkeKadaSpava[i].SetActive(false);
        }
        UgasenoSvetlo = true;
        OnemoguciKlik = true;
        
        animacije.PripremaSpavanja();
        
        yield return new WaitForSeconds(1.66f);
        animacije.SpavaLoop();
        energije.SpavaTut();
        
        yield return new WaitForSeconds(5f);
        animacije.NaspavaoSe();
        bubbles[0].SetActive(false);
        bubbles[1].SetActive(true);
        OnemoguciKlik = false;
        
        yield return new WaitForSeconds(4.2f);
        animacije.IdleSpavacaSoba();
    }
    
    
	/// <summary>
	/// With on equal to 0 it stores the pressed object's name in pom and sets its Animator bool
	/// dugmePritisnuto. Any other value ignores arg and clears that bool on the object named in
	/// pom, so a release always undoes the last press.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			if(GameObject.Find(pom) != null)
			{
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}

		}
		else
		{
			if(GameObject.Find(pom) != null)
			{
				if(GameObject.Find(pom).GetComponent<Animator>() != null)
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}
	
	
	/// <summary>
	/// Returns the name of the first collider within 30 units along the HUD camera's ray, or an
	/// empty string, which Update treats as nothing hit.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit = new RaycastHit();
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);

        if (Physics.Raycast(ray, out hit, 30)) 
		{

			return hit.transform.name;
			
		}
		return string.Empty;
	}
    
	string RaycastFunct3DCamera(Vector3 tach)
	{
		RaycastHit hit = new RaycastHit();
		Ray ray = MainCamera.ScreenPointToRay(tach + Vector3.forward*4.71f);

        if (Physics.Raycast(ray, out hit, 30)) 
		{

			return hit.transform.name;
			
		}
		return string.Empty;
	}
	
}

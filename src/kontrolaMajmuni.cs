/*
 * Runs the core shooting loop: a sphere spins each physics step, and a tap not on the pause button
 * fires one projectile from pozNisana along the sphere's current z angle, after which speeds,
 * score and the next projectile kind are updated. Pucaj counts the shot and picks the prefab from
 * the aktivnaBomba and aktivnoSmanjivanje flags. ProveriKojiJeSledeciMetak, which is public and
 * not called within this class, clears blokirajPucanje and rolls those flags for the next shot, so
 * within this class a new shot waits for that call. Hit reports arrive through PogodjenMajmun,
 * SmanjiMajmuna, Promasen and PogodjenaGranicaBombom, which play monkey animations and add coins.
 * The public static flags are shared state: the monkey movement scripts read KretanjeMajmuna,
 * krajIgre, pauza, gamePlay, StartStopNivo, zastaniStartStop and animacijaZaKrajIgre, and write
 * prviUdario and zastaniStartStop.
 */
using UnityEngine;
using System.Collections;

public class kontrolaMajmuni : MonoBehaviour
{



	public Camera HudCamera;
	/// <summary>
	/// Name of the HUD object hit on the last mouse press, or empty; the release handler compares
	/// against it to decide whether the pause button was clicked.
	/// </summary>
	string rez2dKamera;

	public GameObject grafikaKuglaObicna;
	public GameObject grafikaKuglaBomba;
	public GameObject metakPrefab;
	public GameObject metakSmanjivanjePrefab;
	public GameObject bombaPrefab;
	public GameObject MajmunGore;
	public GameObject MajmunDole;
	private GameObject metak;
	public GameObject sfera;
	public GameObject MajmuniAnimacija;
	public GameObject efekatGore;
	public GameObject efekatDole;	
	public GameObject dimGoreEfekat;
	public GameObject dimDoleEfekat;
	
	public GameObject shakeCamera;
	
	public GameObject Hud;
	
	public Transform pozNisana;               //Pozicija odakle krece metak
	/// <summary>
	/// Sphere spin rate in degrees per second; it starts at 130, grows 12% every fifth shot, and
	/// decays to zero once krajIgre is set.
	/// </summary>
	private float brzinaOkretanja;
	private float brzinaOkretanjaSarene;
	private float ugao;

	/// <summary>
	/// Spin direction; -1 gives a negative z rotation on each step.
	/// </summary>
	private int smer = -1;

	
	public TextMesh brojMetkovatxt;
	public TextMesh HudScoreTXT;
	public TextMesh HudCoinsTXT;
	
	private bool testmod;
	private bool stani;

	public static bool tutorijal;
	public static bool krajIgre;
	public static bool pauza;
	public static bool restart;
	public static bool gamePlay;
	public static bool KretanjeMajmuna;
	public static bool aktivnaBomba;
	public static bool aktivnoSmanjivanje;
	public static bool blokirajPucanje;
	public static bool prviUdario;
	public static bool StartStopNivo;
	public static bool zastaniStartStop;

	public static bool animacijaZaKrajIgre;

	
   public kontrolerEkrana upaliEkran;

	/// <summary>
	/// Last roll of Random.Range(0,100) made in Pucaj; ProveriKojiJeSledeciMetak arms a bomb when
	/// it is below verovatnocaPojavljivaljaBombe.
	/// </summary>
	private int rand;
	/// <summary>
	/// The bomb and shrink chances are percentages, compared against rolls in the range 0 to 99.
	/// </summary>
	private int verovatnocaPojavljivaljaBombe=10;
	private int verovatnocaSmanjivanja=10;

	public static int KojiSvet=1;

	/// <summary>
	/// Shot counter; it also drives the speed-up schedule and allows shrink rolls only after 12
	/// shots.
	/// </summary>
	private int brojMetkova;
	private int brojPogodakaMajmunGore;
	private int brojPogodakaMajmunDole;
	
	public static int scoreBroj;
	public static int coinsBroj;
	
  public kontrolaZvukaMajmuni pustiZvuk;

	private bool smanjenMajmunGore;
	private bool smanjenMajmunDole;

	/// <summary>
	/// Name of the last pressed button, kept so that the release can unpress that same button.
	/// </summary>
	private string pom=string.Empty;
	
	/// <summary>
	/// gamePlay and HUD visibility follow whether this component is enabled.
	/// </summary>
	void OnEnable()
	{
		gamePlay=true;
		Hud.SetActive(true);
	}
	
	void OnDisable()
	{
		
		gamePlay=false;
		Hud.SetActive(false);
		
	}
	

	void Start()
	{

	    Application.targetFrameRate =300;

	    PodesiNaPocetku();
		// Seeding rand one above the bomb threshold (10 + 1 = 11) keeps the first
		// ProveriKojiJeSledeciMetak call from arming a bomb before any shot has rolled.
		rand=verovatnocaPojavljivaljaBombe +1;
	}

/// <summary>
/// Resets a round: score, coins and shot count go to zero along with their HUD text, spin to 130
/// and direction to -1, the normal ball graphic is shown, hit counters are cleared, both shared
/// monkey speeds go to 1, and the shrink and bomb chances to 15 and 10 percent.
/// </summary>
public void PodesiNaPocetku()
{

	

	sfera.SetActive(true);
	
    brzinaOkretanja=130;
		
	 brojMetkova=0;
    scoreBroj=brojMetkova;
    coinsBroj =brojMetkova;
    HudScoreTXT.text=scoreBroj.ToString();
    HudCoinsTXT.text=coinsBroj.ToString();
    brojMetkovatxt.text=brojMetkova.ToString();
	
	if(testmod && KojiSvet!=9)
	{
	   brojMetkova=2;
	}
	

	grafikaKuglaObicna.SetActive(true);
	grafikaKuglaBomba.SetActive(false);

	brojMetkovatxt.GetComponent<MeshRenderer>().enabled=true;

	smer=-1;
	
	brojPogodakaMajmunDole=0;
	brojPogodakaMajmunGore=0;

	kretanjeMajmunaDole.brzinaMajmunaDole=1;
	kretanjeMajmunaGore.brzinaMajmunaGore=1;
	
	verovatnocaSmanjivanja=15;
	verovatnocaPojavljivaljaBombe=10;
	
}

	void FixedUpdate ()
	{
		if(!stani && gamePlay && !pauza && !tutorijal)
		{	
		
			// Time.deltaTime inside FixedUpdate is the fixed step, so the sphere turns
			// brzinaOkretanja degrees per second; stani halts it for the short window after each
			// shot.
			sfera.transform.Rotate(0, 0, (float)brzinaOkretanja * Time.deltaTime * smer);
			
		}

	}
	void Update ()
	{				
		

		// After the game ends the spin loses deltaTime*5 of its current value each frame, e.g. 130
		// with a 0.02 s frame becomes 130 - 13 = 117, then 105.3; the clamp stops a frame longer
		// than 0.2 s from making it negative.
		if(krajIgre && brzinaOkretanja > 0)
		{
			if(brzinaOkretanja > 0)
			{
			brzinaOkretanja -= Time.deltaTime * brzinaOkretanja*5;

			if(brzinaOkretanja < 0)
			{
				brzinaOkretanja = 0;
			}
			}
			else
			{
			  brzinaOkretanja=0;
			}
		
			if(brzinaOkretanjaSarene > 0)
			{
			brzinaOkretanjaSarene -= Time.deltaTime * brzinaOkretanjaSarene*5;

			if(brzinaOkretanjaSarene < 0)
			{
				brzinaOkretanjaSarene = 0;
			}
			}
			else
			{				
			brzinaOkretanjaSarene=0;
			}
		
		}
		
		// A press records what is under the pointer. A shot fires only when the press is not on
		// the pause button, play is live, no PauzaEkran object exists and blokirajPucanje is
		// clear.
		if (Input.GetMouseButtonDown(0))
		{
			                rez2dKamera=RaycastFunct(Input.mousePosition);
							
			                if(rez2dKamera!="PauzaDugme")
							{
							    if(gamePlay && !pauza && !krajIgre && !tutorijal && !blokirajPucanje && GameObject.Find("PauzaEkran")==null)
							    {
							        // Set before Pucaj so repeated taps cannot fire again until
							        // ProveriKojiJeSledeciMetak clears it.
							        blokirajPucanje=true;
							        Pucaj();
							    }	
							}
							else
							{
							  AnimacijaDugmeta(rez2dKamera,0);
							}


		}	
		else
			if (Input.GetMouseButtonUp(0))
			{
				
			    // A press that began on the pause button counts as a click only if the release
			    // lands on the same object; otherwise the button is just shown unpressed.
			    string pom2=RaycastFunct(Input.mousePosition);
			    if(rez2dKamera=="PauzaDugme" && pom2!=rez2dKamera)
			    {
				   AnimacijaDugmeta(rez2dKamera,1);
			    }
			    if(rez2dKamera==pom2 && pom2=="PauzaDugme")
			    {
					
				   if(pustiZvuk!=null)
				   {
				       pustiZvuk.PustiZvuk(1);
				   }
				   UpaliPauzu();
				   AnimacijaDugmeta(rez2dKamera,1);
					
			    }
		  }
	  
		
		// When Komunikacija.Chartboost is set, Escape sends SkloniChartboost to the Komunikacija
		// object; only otherwise does it open the pause screen during live play.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost)
			{
				  if(GameObject.Find("Komunikacija")!=null)
				  {
					    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				  }	  
			}
			else
			{			
				if(gamePlay && !pauza && !krajIgre && !tutorijal && GameObject.Find("PauzaEkran")==null)
				{
					Debug.Log("Palim Pauzu iz gameplay");
					UpaliPauzu();
				}
			}
		}
		
	}
	/// <summary>
	/// Counts the shot toward both brojMetkova and the score, rolls rand for the next projectile
	/// kind, freezes the spin and spawns the prefab chosen by the flags, with the bomb taking
	/// precedence over shrinking. The projectile gets the sphere's z angle as its direction through
	/// KretanjeBanana.KreciSe.
	/// </summary>
	void Pucaj()
	{	
		brojMetkova++;
	
		scoreBroj++;
		HudScoreTXT.text=scoreBroj.ToString();

		if(brojMetkova>=0)
		{
		    brojMetkovatxt.text=brojMetkova.ToString();

		     rand = Random.Range(0,100);

		    // Freezing the sphere while launching keeps the read angle matched to the visible aim
		    // until Nastavi unfreezes it.
		    stani=true;


		    ugao= sfera.transform.eulerAngles.z;
		    if(aktivnaBomba)
		    {
				
			     metak = Instantiate(bombaPrefab) as GameObject;
			     metak.transform.position = pozNisana.position;
			    if(pustiZvuk!=null)
			    {
			       pustiZvuk.PustiZvuk(6);
			    }
			
			
		    }
		    else if(aktivnoSmanjivanje)
		    {
			
			     metak = Instantiate(metakSmanjivanjePrefab) as GameObject;
			     metak.transform.position = pozNisana.position;			
			   
		    }
		    else
		    { 
			     if(pustiZvuk!=null)
			     {
			         pustiZvuk.PustiZvuk(2);
			     }
			     metak = Instantiate(metakPrefab) as GameObject;
			     metak.transform.position = pozNisana.position;
		    }
		     metak.GetComponent<KretanjeBanana>().KreciSe(ugao);
		    sfera.GetComponent<Animation>().Play("pucanjeAnim");
			
		    if(brojMetkova>0)
			{
				StartCoroutine("Nastavi");
			}
		
		    // Uses the already incremented count, so the fifth shot is the first to speed up the
		    // sphere.
		    PovecajBrzinuOkretanjaSfereiMajmuna();
		}
	
	}

    /// <summary>
    /// Resumes the spin 0.03 s after a shot and turns off the camera shake that
    /// ProveriKojiJeSledeciMetak switches on for a bomb.
    /// </summary>
    IEnumerator Nastavi()
	{
        yield return new WaitForSeconds(0.03f);
		stani=false;


		if(shakeCamera.activeInHierarchy)
		{
			shakeCamera.SetActive(false);
		}
	}
	  /// <summary>
	  /// Decides the next projectile. The bomb uses the rand rolled in Pucaj (below 10, about a 10%
	  /// chance). After more than 12 shots, two fresh rolls against verovatnocaSmanjivanja (15) set
	  /// the shrink shot and StartStopNivo independently, so the bomb and shrink flags can both be
	  /// set; Pucaj then fires the bomb.
	  /// </summary>
	  public void ProveriKojiJeSledeciMetak()
	  {

		aktivnaBomba=false;
		aktivnoSmanjivanje=false;
		
		

		blokirajPucanje=false;

		
		if(pustiZvuk!=null)
		{
			// The bomb warning sound is stopped first, so it plays again only when a new bomb is
			// armed.
			pustiZvuk.ZaustaviZvuk(7);
		}
		if(rand<verovatnocaPojavljivaljaBombe)
		{
		    aktivnaBomba=true;
			aktivnoSmanjivanje=false;
			if(pustiZvuk!=null && !krajIgre)
			{
			   pustiZvuk.PustiZvuk(7);
			}
		}

		
		
		if(brojMetkova > 12)
		{
				int rand2= Random.Range(0,100);
				        if(rand2<verovatnocaSmanjivanja)
						{
						    aktivnoSmanjivanje=true;
						}
						else
						{
							aktivnoSmanjivanje=false;
							
						}

		}


		if(brojMetkova>12)
		{
        int rand2=Random.Range(0,100);
		      if(rand2<verovatnocaSmanjivanja)
			    {
			            	StartStopNivo=true;
			    }
				else
				{
					StartStopNivo=false;
				}

		}


		// With no shots yet, the ball graphics stay as PodesiNaPocetku left them.
		if(brojMetkova>0)
		{

		    if(aktivnaBomba)
		    {
         	   grafikaKuglaObicna.SetActive(false);
	           grafikaKuglaBomba.SetActive(true);

               if(!krajIgre)
               {
			      shakeCamera.SetActive(true);
			   }
			   
			   if(pustiZvuk!=null && !krajIgre)
			   {
			        pustiZvuk.PustiZvuk(7);
			   }			
		    }
		    else 
		    {
		    	
         	   grafikaKuglaObicna.SetActive(true);
	           grafikaKuglaBomba.SetActive(false);
			   	
		    }
		}

	  }

	

	
	/// <summary>
	/// Speed-up schedule keyed to the shot count: every 10th shot raises the pitch of sound 0 by
	/// 0.025, and every 5th multiplies the spin by 1.12 (130 to 145.6 at shot 5, about 163.1 at
	/// shot 10). Shot 10 starts monkey movement at speed 1.8, and after shot 20 every 5th shot
	/// multiplies both monkey speeds by 1.1 (1.8 to 1.98 at shot 25).
	/// </summary>
	void PovecajBrzinuOkretanjaSfereiMajmuna()
	{
		  
		  if(brojMetkova%10==0)
		  {
			   if(pustiZvuk!=null)
			   {
		           pustiZvuk.Zvuci[0].GetComponent<AudioSource>().pitch+=.025f;
			   }
		  } 
		  

		  if(brojMetkova%5==0)
		  {
		          brzinaOkretanja*=1.12f;
		  }

		  if(brojMetkova==10)
		  {
		     kretanjeMajmunaDole.brzinaMajmunaDole=1.8f;
		     kretanjeMajmunaGore.brzinaMajmunaGore=1.8f;
			 
			 KretanjeMajmuna=true;
			 KretanjeMajmunaAnim(KretanjeMajmuna);
		  }
		  if(brojMetkova>20)
		  {
		  	if(brojMetkova%5==0)
		  	{
		    kretanjeMajmunaDole.brzinaMajmunaDole*=1.1f;
		    kretanjeMajmunaGore.brzinaMajmunaGore*=1.1f;
			
		  	}
		  }

	}

    /// <summary>
    /// Invoked once a hit animation's length has passed, to return the monkey to idle.
    /// </summary>
    void PustiIdle()
	{
        MajmunGore.GetComponent<Animation>().Play("IdleNova");		
	}
    void PustiIdleDole()
	{
        MajmunDole.GetComponent<Animation>().Play("IdleNova");		
	}
   /// <summary>
   /// Handles a hit on the monkey named by arg. Any pending return to idle is cancelled and
   /// scheduled again for the length of the new clip. A bomb hit only plays the effect (the small
   /// variant if shrunk) and smoke, and gives no coins. A normal hit on a shrunk monkey restores
   /// its size, collider and speed for 2 coins; any other normal hit gives 1 coin.
   /// </summary>
   public void PogodjenMajmun(string arg)
   {
   	  
   	  if(arg=="MajmunGore")
   	  {

   		  CancelInvoke("PustiIdle");
   		  Animation anim = MajmunGore.GetComponent<Animation>();
   		  
		  if(aktivnaBomba)
		  {
			      
				  if(smanjenMajmunGore)
				  {
				     MajmunGore.GetComponent<Animation>().Play("MajmunEfekatMali");
				     float vremePaljenja=anim["MajmunEfekatMali"].length;
				     Invoke("PustiIdle",vremePaljenja);
				  }
				  else 
				  {
				     MajmunGore.GetComponent<Animation>().Play("MajmunEfekat");
				     float vremePaljenja=anim["MajmunEfekat"].length;
				     Invoke("PustiIdle",vremePaljenja);
	
				  }
				  
				  dimGoreEfekat.SetActive(true);
		  }
		  else
		  {
			  if(smanjenMajmunGore)
			  {
			      smanjenMajmunGore=false;
					
			      MajmunGore.GetComponent<Animation>().Play("MajmunPovecanje");
			      
				  
			      float vremePaljenja=anim["MajmunPovecanje"].length;
			      Invoke("PustiIdle",vremePaljenja);
			      MajmunGore.GetComponent<kretanjeMajmunaGore>().PodesiBrzinuGore("povecaj");

			      
			      if(pustiZvuk!=null)
			      {
			          pustiZvuk.PustiZvuk(8);
			      }
			      
	
			      coinsBroj+=2;
			      HudCoinsTXT.text=coinsBroj.ToString();
			  }
			  else
			  {
			      MajmunGore.GetComponent<Animation>().Play("MajmunEfekat");
					
			      float vremePaljenja=anim["MajmunEfekat"].length;				 
			      Invoke("PustiIdle",vremePaljenja);
			      
			      if(pustiZvuk!=null)
			      {
			          pustiZvuk.PustiZvuk(3);
			      }
			      
			      coinsBroj++;
			      HudCoinsTXT.text=coinsBroj.ToString();
			  }
			  
			  brojPogodakaMajmunGore++;
			  
			  
			  // The per-monkey hit counter wraps back to 0 on the tenth hit.
			  if(brojPogodakaMajmunGore==10)
			  {
			      brojPogodakaMajmunGore=0;
			  }     
			  
			  efekatGore.SetActive(true);      
			  
		  }    
   		  
      }
      else if(arg=="MajmunDole")
      {
   		  CancelInvoke("PustiIdleDole");
   		  Animation anim = MajmunDole.GetComponent<Animation>();
		  
		  
 		  
		  if(aktivnaBomba)
		  {
			      
				  if(smanjenMajmunDole)
				  {
				     MajmunDole.GetComponent<Animation>().Play("MajmunEfekatMali");
				     float vremePaljenja=anim["MajmunEfekatMali"].length;
				     Invoke("PustiIdleDole",vremePaljenja);
				  }
				  else
				  {
				     MajmunDole.GetComponent<Animation>().Play("MajmunEfekat");
				     float vremePaljenja=anim["MajmunEfekat"].length;
				     Invoke("PustiIdleDole",vremePaljenja);
				  }
			  
			  dimDoleEfekat.SetActive(true);
		  }
		  else
		  {

		     if(smanjenMajmunDole)
			 {
		         smanjenMajmunDole=false;
			  
			     MajmunDole.GetComponent<Animation>().Play("MajmunPovecanje");
			      
			  
			     float vremePaljenja=anim["MajmunPovecanje"].length;
			     Invoke("PustiIdleDole",vremePaljenja);
			          
			     MajmunDole.GetComponent<kretanjeMajmunaDole>().PodesiBrzinuDole("povecaj");

			     
			     if(pustiZvuk!=null)
			     {
			          pustiZvuk.PustiZvuk(8);
			     }
			     
		         coinsBroj+=2;
		         HudCoinsTXT.text=coinsBroj.ToString();
  		     }
			 else
			 {
			         MajmunDole.GetComponent<Animation>().Play("MajmunEfekat");
					
			         float vremePaljenja=anim["MajmunEfekat"].length;
			         Invoke("PustiIdleDole",vremePaljenja);
 
			         if(pustiZvuk!=null)  
			         {
			             pustiZvuk.PustiZvuk(3);
			         }

			  	     coinsBroj++;
			         HudCoinsTXT.text=coinsBroj.ToString();
			 }
			 
			      brojPogodakaMajmunDole++;

			      if(brojPogodakaMajmunDole==10)
			      {
				     brojPogodakaMajmunDole=0;
			      }	
			      
			      efekatDole.SetActive(true);	 			 
			
			      
		  }

      }
	      
   }
	
	/// <summary>
	/// A shrink shot always pays 1 coin. The first one shrinks the monkey and narrows its collider
	/// through the movement script, while a hit on a monkey that is already shrunk only plays the
	/// small effect.
	/// </summary>
	public void SmanjiMajmuna(string arg)
	{
		if(arg=="MajmunGore")
		{
   		  CancelInvoke("PustiIdle");
   		  Animation anim = MajmunGore.GetComponent<Animation>();
    
       		coinsBroj++;
			HudCoinsTXT.text=coinsBroj.ToString();
    
			if(!smanjenMajmunGore)
			{
			     MajmunGore.GetComponent<Animation>().Play("MajmunSmanjivanje");
				
			     float vremePaljenja=anim["MajmunSmanjivanje"].length;				 
			     Invoke("PustiIdle",vremePaljenja);

			     smanjenMajmunGore=true;
			     MajmunGore.GetComponent<kretanjeMajmunaGore>().PodesiBrzinuGore("smanji");

			     if(pustiZvuk!=null)
			     {
			         pustiZvuk.PustiZvuk(5);
			     }
			}
			else
			{
			     MajmunGore.GetComponent<Animation>().Play("MajmunEfekatMali");

			     float vremePaljenja=anim["MajmunEfekatMali"].length;				 
			     Invoke("PustiIdle",vremePaljenja);
			     if(pustiZvuk!=null)
			     {
			         pustiZvuk.PustiZvuk(3);
			     }
			}
			
		}
		else if(arg=="MajmunDole")
		{
   		  CancelInvoke("PustiIdleDole");
   		  Animation anim = MajmunDole.GetComponent<Animation>();

		  coinsBroj++;
		  HudCoinsTXT.text=coinsBroj.ToString();
		        
		  if(!smanjenMajmunDole)
		  {
			    MajmunDole.GetComponent<Animation>().Play("MajmunSmanjivanje");

			    float vremePaljenja=anim["MajmunSmanjivanje"].length;				 
			    Invoke("PustiIdleDole",vremePaljenja);
			    smanjenMajmunDole=true;
			     MajmunDole.GetComponent<kretanjeMajmunaDole>().PodesiBrzinuDole("smanji");				
				
			    if(pustiZvuk!=null)
			    {
			        pustiZvuk.PustiZvuk(5);
			    }

		  }
		  else
		  {
			     MajmunDole.GetComponent<Animation>().Play("MajmunEfekatMali");
				
			     float vremePaljenja=anim["MajmunEfekatMali"].length;				 
			     Invoke("PustiIdleDole",vremePaljenja);
			     if(pustiZvuk!=null)
			     {
			         pustiZvuk.PustiZvuk(3);
			     }
		  }

		}
	}
    
    public void Promasen()
    {
       MajmunDole.GetComponent<Animation>().Play("MajmunPromasen");
	   MajmunGore.GetComponent<Animation>().Play("MajmunPromasen");
    }
 	
	
	/// <summary>
	/// Turns the Animation component on MajmuniAnimacija on or off to match the kretanje argument.
	/// </summary>
	public void KretanjeMajmunaAnim(bool kretanje)
	{
		
		if(kretanje)
		{
		
		MajmuniAnimacija.GetComponent<Animation>().enabled=true;
		}
		else
		{
			
		MajmuniAnimacija.GetComponent<Animation>().enabled=false;
		}
		
	}

    public void PogodjenaGranicaBombom()
    {
		coinsBroj+=2;
		HudCoinsTXT.text=coinsBroj.ToString();
    
    }
    /// <summary>
    /// Stops the shake and disables both monkey colliders so no further hits register. After one
    /// second it sets animacijaZaKrajIgre, which makes the movement scripts run the monkeys off at
    /// a fixed 6 units per second.
    /// </summary>
    public void KrajIgreAnimacija()
    {
    		
		    shakeCamera.SetActive(false);
			
			         MajmunDole.GetComponent<BoxCollider2D>().enabled=false;
			         MajmunGore.GetComponent<BoxCollider2D>().enabled=false;	
			StartCoroutine(AnimKrajIgre());

	}
		IEnumerator AnimKrajIgre()
		{
				
 			       yield return new WaitForSeconds(1);		
			       
			       animacijaZaKrajIgre=true;
		}	
  
  private void UpaliPauzu()
  {
	  
	  
	  upaliEkran.UpaliEkran(2);
  
  }
  /// <summary>
  /// Opens the pause screen when the application is suspended during live play, but not after the
  /// game ends or in the tutorial.
  /// </summary>
  private void OnApplicationPause(bool pause)
  {
      if(pause == true)
      {
          if(gamePlay && !krajIgre && !tutorijal)
          {
			UpaliPauzu();
		  } 
      }
  
  }
	
	 /// <summary>
	 /// With on equal to 0, the name is stored in pom and that button's Animator flag
	 /// dugmePritisnuto is set; any other value clears the flag on the stored name and ignores arg.
	 /// </summary>
	 private void AnimacijaDugmeta(string arg, int on)
	{

						     if(on==0)
							 {
								 
						         pom=arg;					   
						         if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
						         {
						            GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);    
						         }
							 }
							 else   if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
						         {
						            GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);    
						         }
	}

	
	/// <summary>
	/// Casts a 3D physics ray from HudCamera through the screen point, up to 30 units, and returns
	/// the name of the first object hit or an empty string, so only objects with 3D colliders
	/// register.
	/// </summary>
	string RaycastFunct(Vector3 tach)
{
	
		RaycastHit hit;

		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		if (Physics.Raycast(ray, out hit,30))
		{
			return hit.transform.name;			
		}
		
	return string.Empty;
  
}


}

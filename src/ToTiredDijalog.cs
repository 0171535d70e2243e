/*
 * Runs the too-tired prompt. Opening it loads the four saved potion counts and shows the one at
 * index 2. Drinking a potion lowers that count in memory, refills energy, may restart a pending
 * mini game and closes all dialogs. Closing saves the counts back and plays a sound if a potion
 * was drunk. With no potion left, the potion button opens the fridge screen instead.
 */
using UnityEngine;

public class ToTiredDijalog : MonoBehaviour 
{
	public Camera HudCamera;
	private string rez2dKamera;

public static bool zaMiniGames=false;


	public static bool izHowToPlay=false;


	public TextMesh brojPotionaText;
	private bool popionPotion=false;

	public KontrolaZvuka kojiZvuk;
	public KontrolaEnergija energije;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaDijaloga kontrolaDijaloga;
	public MiniGamesEkran miniGamesEkran;

	private Komunikacija kom;
	/// <summary>
	/// Index 2 is the potion this dialog uses; the array is read in OnEnable and written in
	/// OnDisable.
	/// </summary>
	private int[] kolicinaNamirnicaPotions=new int[4];
	private string pom=string.Empty;
	// Use this for initialization
	void Start ()
	{

	}

	void OnEnable()
	{
		popionPotion=false;

		KontrolaDijaloga.aktivanDijalog=true;
		// Read afresh on every opening, so counts changed elsewhere while the dialog was closed
		// are picked up.
		kolicinaNamirnicaPotions=  PlayerPrefsX.GetIntArray("kolicinaNamirnicaPotions" , 0 ,4 );

		brojPotionaText.text=kolicinaNamirnicaPotions[2].ToString();
	
		
	}
	
	void OnDisable()
	{
		KontrolaDijaloga.aktivanDijalog=false;
		// The decrement from a drunk potion reaches storage only here, when the dialog closes.
		PlayerPrefsX.SetIntArray("kolicinaNamirnicaPotions" , kolicinaNamirnicaPotions);
		// The sound plays on close rather than on the tap, at most once per opening.
		if(popionPotion)
		kojiZvuk.PustiZvuk(31);

	}

	// Update is called once per frame
	void Update () 
	{
		
		//hendluj esc i back dugme	
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost)
			{
				if(GameObject.Find("Komunikacija")!=null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}else{
			kontrolaDijaloga.UgasiDijaloge();
			}
		}
		
		
		if (Input.GetMouseButtonDown(0))//OnMouseDown
		{
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}else 
		if (Input.GetMouseButtonUp(0))//OnMouseUp
		{
			string rez2dKamera2 =RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera ==rez2dKamera2)
			{
				KlikNa2DObjekat(rez2dKamera2);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}		
		
	}
	
	private void KlikNa2DObjekat(string imeObjekta)
	{
		if(imeObjekta =="xDugmeToTired")
		{
			kojiZvuk.PustiZvuk(0);
			kontrolaDijaloga.UgasiDijaloge();
		}else
		if(imeObjekta =="PotionDugme")
		{
		Debug.Log("popij potion");

			// The click sound plays only on the X button and on the no-potion branch.
			if(kolicinaNamirnicaPotions[2]>0)
			{
				popionPotion=true;
				
				//Flurry
			if(GameObject.Find("Komunikacija")!=null)
			{
				kom  = GameObject.Find("Komunikacija").GetComponent<Komunikacija>() ;
			}
			if(kom!=null)
			{
				kom.LogujFlurryDogadjaj("PopioPotionEnergyIzDijaloga");
			}

			Debug.Log("popij");
			kolicinaNamirnicaPotions[2]--;
			energije.PopioPotionEnergijaSpavanje();

			// When the prompt was raised from the mini games screen, clear that flag and start the
			// mini game through miniGamesEkran now that energy is restored.
			if(KontrolaProtokaKrozEkrane.toTiredIzMiniGames)
			{
				KontrolaProtokaKrozEkrane.toTiredIzMiniGames=false;
				miniGamesEkran.UpaliMiniIgruPoslePotion();
					
			}

			kontrolaDijaloga.UgasiDijaloge();

			}else
			{
				kojiZvuk.PustiZvuk(0);
				kontrolaProtoka.UpaliFrizider();
			}


		}
	}
	
	private void AnimacijaDugmeta(string arg, int on)
	{
		if(on==0)
		{
			pom=arg;
			if( GameObject.Find(pom) != null)
			if  ( GameObject.Find(pom).GetComponent<Animator>() !=null )
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}else
		{
			if( GameObject.Find(pom) != null)
			if  ( GameObject.Find(pom).GetComponent<Animator>() !=null )
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}
	
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit rh;
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f); 
		
		if (Physics.Raycast(ray, out rh,30.0f))
		{
			return rh.transform.name;
		}
		return string.Empty;
	}
}

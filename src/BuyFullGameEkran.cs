/*
 * Shows a full-game purchase screen whose character preview cycles through looks every 1.5 seconds
 * while the screen is enabled, and routes touches to a close button and a buy button. OnEnable
 * finds the Komunikacija object, starts the MenjajStajlinege repeating call and sets the buy
 * button flashing. OnDisable stops that call. Each MenjajStajlinege step hides the previous look
 * through the Upali methods and then shows the next one. Update turns a press and a release over
 * the same HUD object into a click, and handles Escape by dismissing a Chartboost ad or leaving
 * for the screen named by static flags on other classes.
 */
using UnityEngine;

public class BuyFullGameEkran : MonoBehaviour
{
	/// <summary>
	/// Paired with costumesHairs by index: every loop runs to costumesOut.Length and switches the
	/// same index in both arrays.
	/// </summary>
	public GameObject[] costumesOut;
	public GameObject[] costumesHairs;
	
	public GameObject[] OutFit;
	public GameObject[] Naocare;
	public GameObject[] Kape;
	
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	
	Komunikacija kom;
	
	string imePromenljiveAnimatora="BrojAnimacije";
	
	public KontrolaZvuka kojiZvuk;
	
	/// <summary>
	/// Name of the object under the pointer at press, compared with the name at release to decide
	/// whether a click happened.
	/// </summary>
	string rez2dKamera=string.Empty;
	
	/// <summary>
	/// Name of the button whose pressed animation was started, so the release resets that same
	/// button even if the pointer has moved off it.
	/// </summary>
	string pom=string.Empty;
	public Camera HudCamera;
	
	public GameObject BuyDugme;
	
	/// <summary>
	/// Preview step from 0 to 6. It is not reset on enable, so the cycle resumes where it stopped.
	/// </summary>
	int brojac;
	
	public GameObject efekat;
	
	void OnEnable()
	{
		efekat.SetActive(false);
		
		if(GameObject.Find("Komunikacija")!=null)
		{
			kom=GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}
		
		// First change after 0.5 s, then every 1.5 s; OnDisable cancels it, so each enable leaves
		// exactly one repeating call running.
		InvokeRepeating("MenjajStajlinege",0.5f,1.5f);
		
		if(BuyDugme.GetComponent<Animator>()!=null)
		{
			BuyDugme.GetComponent<Animator>().SetBool("treperiDugme",true);
		}
		
	}
	
	/// <summary>
	/// Hides every outfit, glasses and hat piece and every costume, then shows costume kostim with
	/// its matching hair; kostim must be a valid index, and -1 is not accepted here.
	/// </summary>
	void UpaliKostim(int kostim)
	{
		for(int i=0; i<OutFit.Length; i++)
		{
			OutFit[i].SetActive(false);
		}
		
		for(int i=0; i<Naocare.Length; i++)
		{
			Naocare[i].SetActive(false);
		}
		
		for(int i=0; i<Kape.Length; i++)
		{
			Kape[i].SetActive(false);
		}
		

		for(int i=0; i<costumesOut.Length; i++)
		{
			costumesOut[i].SetActive(false);
			costumesHairs[i].SetActive(false);
		}
		costumesOut[kostim].SetActive(true);
		costumesHairs[kostim].SetActive(true);
	}
	
	/// <summary>
	/// Hides all costumes and outfits and shows the given outfit, where -1 leaves none shown;
	/// glasses and hats are left alone, so one look is built from three calls.
	/// </summary>
	void UpaliOutfit(int outfit)
	{
		for(int i=0; i<costumesOut.Length; i++)
		{
			costumesOut[i].SetActive(false);
			costumesHairs[i].SetActive(false);
		}
		
		for(int i=0; i<OutFit.Length; i++)
		{
			OutFit[i].SetActive(false);
		}
		
		if(outfit!=-1)
		{
			OutFit[outfit].SetActive(true);
		}
	}
	
	void UpaliKapu(int kapa)
	{
		for(int i=0; i<costumesOut.Length; i++)
		{
			costumesOut[i].SetActive(false);
			costumesHairs[i].SetActive(false);
		}
		
		for(int i=0; i<Kape.Length; i++)
		{
			Kape[i].SetActive(false);
		}
		
		if(kapa!=-1)
		{
			Kape[kapa].SetActive(true);
		}
	}
	
	void UpaliNaocare(int naocare)
	{
		for(int i=0; i<costumesOut.Length; i++)
		{
			costumesOut[i].SetActive(false);
			costumesHairs[i].SetActive(false);
		}
		
		for(int i=0; i<Naocare.Length; i++)
		{
			Naocare[i].SetActive(false);
		}
		
		if(naocare!=-1)
		{
			Naocare[naocare].SetActive(true);
		}
	}
	
	
	/// <summary>
	/// Steps 0 to 2 show full costumes and steps 3 to 6 combine outfit, hat and glasses. Step 6
	/// sets brojac to -1 so the increment brings it to 0, and the next call shows costume 0. Step 6
	/// never touches the glasses, which stay hidden after step 5's -1. efekat is switched off
	/// before the change and on after it.
	/// </summary>
	void MenjajStajlinege()
	{
		efekat.SetActive(false);
		
		if(brojac==0)
		{
			UpaliKostim(0);
		}
		else if(brojac==1)
		{
			UpaliKostim(1);
		}
		else if(brojac==2)
		{
			UpaliKostim(2);
		}
		else if(brojac==3)
		{
			UpaliOutfit(0);
			UpaliKapu(1);
			UpaliNaocare(0);
		}
		else if(brojac==4)
		{
			UpaliOutfit(1);
			UpaliKapu(0);
			UpaliNaocare(1);
		}
		else if(brojac==5)
		{
			UpaliOutfit(2);
			UpaliKapu(-1);
			UpaliNaocare(-1);
		}
		else if(brojac==6)
		{
			UpaliOutfit(3);
			UpaliKapu(2);
			brojac=-1;
		}
		brojac++;
		efekat.SetActive(true);
	}
	
	void Update () 
	{
		// A flagged Chartboost ad takes priority; otherwise each flag is cleared before
		// navigating, so a later opening of this screen does not return to the same place.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Komunikacija.Chartboost)
			{
				if(GameObject.Find("Komunikacija")!=null)
				{
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}
			
			else if(ShopZaCoinsEkran.buyFullGameIzShopa)
			{
				ShopZaCoinsEkran.buyFullGameIzShopa=false;
				kontrolaProtoka.UpaliShopZaCoins();
			}
			else if(DecorDnevnaSoba.buyFullGameIzDecorDnevne)
			{
				DecorDnevnaSoba.buyFullGameIzDecorDnevne=false;
				Debug.Log("Upali DecorDnevna iz BuyFullGame");
				kontrolaProtoka.UpaliPrethodnuSobu();		
			}
			
			else
			{
				kontrolaProtoka.UpaliPrethodnuSobu();
			}
		}
	
		// The button animation is reset on every release, whether or not it counts as a click.
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera=RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string rez=RaycastFunct2DCamera(Input.mousePosition);
			
			if(rez2dKamera==rez)
			{
				KlikNa2DObjekat(rez);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}
	
	void KlikNa2DObjekat(string imeObjekta)
	{
		// The sound plays before any name check, so any matching press and release plays it,
		// including over empty space, where both names are the empty string.
		kojiZvuk.PustiZvuk(0);
		
		if(imeObjekta=="xDugmeBuyFullGame")
		{
			if(ShopZaCoinsEkran.buyFullGameIzShopa)
			{
				ShopZaCoinsEkran.buyFullGameIzShopa=false;
				kontrolaProtoka.UpaliShopZaCoins();
			}
			else if(DecorDnevnaSoba.buyFullGameIzDecorDnevne)
			{
				DecorDnevnaSoba.buyFullGameIzDecorDnevne=false;
				kontrolaProtoka.UpaliPrethodnuSobu();
			}
			else if(DressUpSoba.buyFullGameIzDressUp)
			{
				DressUpSoba.buyFullGameIzDressUp=false;
				kontrolaProtoka.UpaliPrethodnuSobu();
			}
			
			else
			{
				kontrolaProtoka.UpaliPrethodnuSobu();
			}
		}
		
		else if(imeObjekta=="BuyFullGameDugme")
		{
			// Komunikacija.prikaziSpecial picks which product id is passed. Nothing is bought if
			// OnEnable found no Komunikacija object.
			if(Komunikacija.prikaziSpecial)
			{
				if(kom!=null)
				{
					kom.InAppKupovina("InAppSpecialOffer");
				}
			}
			else
			{
				if(kom!=null)
				{
					kom.InAppKupovina("InAppFullGame");
				}
			}
		}
	}
	
	void UgasiSveOutFitove()
	{
		for(int i=0; i<OutFit.Length; i++)
		{
			OutFit[i].SetActive(false);
		}
		
		for(int i=0; i<Naocare.Length; i++)
		{
			Naocare[i].SetActive(false);
		}
		
		for(int i=0; i<Kape.Length; i++)
		{
			Kape[i].SetActive(false);
		}
	}
	
	void OnDisable()
	{
		CancelInvoke("MenjajStajlinege");
		efekat.SetActive(false);
	}
	
	/// <summary>
	/// on is 0 for a press and anything else for a release; for the buy button, "treperiDugme" is
	/// cleared while it is pressed and set again on release.
	/// </summary>
	void AnimacijaDugmeta(string arg,int on)
	{
		if(on==0)
		{
			pom=arg;
			
			if(pom=="BuyFullGameDugme")
			{
				if(GameObject.Find(pom)!=null)
				{
					if(GameObject.Find(pom).GetComponent<Animator>()!=null)
					{
						GameObject.Find(pom).GetComponent<Animator>().SetBool("treperiDugme",false);
					}
				}
			}
			
			if(GameObject.Find(pom)!=null)
			{
				if(GameObject.Find(pom).GetComponent<Animator>()!=null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
				}
			}
		}
		else
		{
			
			if(GameObject.Find(pom)!=null)
			{
				if(GameObject.Find(pom).GetComponent<Animator>()!=null)
				{
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
				}
			}
			
			if(pom=="BuyFullGameDugme")
			{
				if(GameObject.Find(pom)!=null)
				{
					if(GameObject.Find(pom).GetComponent<Animator>()!=null)
					{
						GameObject.Find(pom).GetComponent<Animator>().SetBool("treperiDugme",true);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Casts a ray from the HUD camera through the screen point, up to 30 units, and returns the
	/// name of the hit transform, or an empty string on a miss.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hitInfo;
		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		
		if (Physics.Raycast (ray, out hitInfo, 30))
		{
			return hitInfo.transform.name;
		}
		return string.Empty;
	}
}

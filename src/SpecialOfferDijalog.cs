/*
 * Runs the discounted full-game offer screen. Opening it asks the Komunikacija object to check
 * prices, caches its component and shows the static full and discounted prices twice, once at once
 * and again 0.2 s later. It also starts a repeating call that dresses the preview in the next
 * sample look. A click is a matching press and release through the HUD camera: the buy button
 * starts an in-app purchase through the cached component. The X button and Escape leave for the
 * shop or the previous room, depending on static flags set by the screen that opened the offer.
 */
using UnityEngine;
using System.Collections;

public class SpecialOfferDijalog : MonoBehaviour 
{
	public Camera HudCamera;
	private string rez2dKamera=string.Empty;

	public TextMesh cenaTrenutna;
	public TextMesh cenaSaPopustom;

	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;

	public GameObject BuyDugme;

	private Komunikacija kom;
	private string cenaSpec1="$4.99";
	private string cenaSpec2="$7.99";
	public GameObject efekat;
	/// <summary>
	/// Step of the look cycle, 0 to 6. It is not reset in OnEnable, so the cycle resumes where it
	/// stopped.
	/// </summary>
	private int brojac;
	public GameObject[] costumesOut;
	public GameObject[] costumesHairs;

	public GameObject[] OutFit;
	public GameObject[] Naocare;
	
	public GameObject[] Kape;



	void OnEnable()
	{
		efekat.SetActive(false);

		
		if(GameObject.Find("Komunikacija")!=null)
		{
			GameObject.Find("Komunikacija").SendMessage("ProveriCene","sss");
		}
		if(GameObject.Find("Komunikacija")!=null)
		{
			kom=GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
		}	

		// The first look comes after 0.5 s, then one every 1.5 s. OnDisable cancels it so
		// reopening does not stack a second repeat.
		InvokeRepeating("MenjajStajlinege",0.5f,1.5f);
		StartCoroutine("PostaviCene");


		cenaTrenutna.text=Komunikacija.CenaFullGame;
		cenaSaPopustom.text=Komunikacija.CenaSpecialOffer;

		if(	BuyDugme.GetComponent<Animator>()		!=null)
		BuyDugme.GetComponent<Animator>().SetBool("treperiDugme",true);

	}

	IEnumerator PostaviCene () 
	{

		// Re-reads the static prices after 0.2 s, picking up any change made since OnEnable, such
		// as by the price check.
		yield return new WaitForSeconds(0.2f);

		cenaTrenutna.text=Komunikacija.CenaFullGame;
		cenaSaPopustom.text=Komunikacija.CenaSpecialOffer;

	}
	
	/// <summary>
	/// Hides every outfit, pair of glasses, hat and costume, then shows the costume and hair at the
	/// same index; costumesHairs must be at least as long as costumesOut.
	/// </summary>
	private void UpaliKostim(int kostim)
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
	/// Hides all costumes and outfits and shows the given outfit, or none for -1. Hats and glasses
	/// stay as they are, so a look is built by combining this with UpaliKapu and UpaliNaocare.
	/// </summary>
	private void UpaliOutfit(int outfit)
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
		
		if(outfit!=(-1)) OutFit[outfit].SetActive(true);
	}
	
	private void UpaliKapu(int kapa)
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
		
		if(kapa!=(-1)) Kape[kapa].SetActive(true);
	}
	
	private void UpaliNaocare(int naocare)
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
		
		if(naocare!=(-1)) Naocare[naocare].SetActive(true);
	}
	
	private void MenjajStajlinege()
	{
		efekat.SetActive(false);
		
		// Steps 0 to 2 show whole costumes, and 3 to 6 combine outfit, hat and glasses. Step 6
		// sets no glasses, so the -1 from step 5 keeps them hidden. It sets brojac to -1 so the
		// increment below returns it to 0: seven looks, a full loop every 10.5 s.
		if(brojac==0)
		{
			UpaliKostim(0);
		}else
		if(brojac==1)
		{
			UpaliKostim(1);
		}else 
		if(brojac==2)
		{
			UpaliKostim(2);
		}else 
		if(brojac==3)
		{
			UpaliOutfit(0);
			UpaliKapu(1);
			UpaliNaocare(0);
		}else 
		if(brojac==4)
		{
			UpaliOutfit(1);
			UpaliKapu(0);
			UpaliNaocare(1);
		}else 
		if(brojac==5)
		{
			UpaliOutfit(2);
			UpaliKapu(-1);
			UpaliNaocare(-1);
		}else 
		if(brojac==6)
		{
			UpaliOutfit(3);
			UpaliKapu(2);
			brojac=-1;
		}
		
		brojac++;
		
		
		efekat.SetActive(true);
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

	// Update is called once per frame
	void Update () 
	{
		//hendluj esc i back dugme	
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			// When the offer was opened from the coin shop, clear that flag and return there;
			// otherwise go back to the previous room.
			if(ShopZaCoinsEkran.buyFullGameIzShopa)
			{
				ShopZaCoinsEkran.buyFullGameIzShopa=false;
				kontrolaProtoka.UpaliShopZaCoins();

			}else{
			kontrolaProtoka.UpaliPrethodnuSobu();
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
	if(imeObjekta=="xDugmeBuyFullGame") 
		{
		kojiZvuk.PustiZvuk(0);
		
			// Only the first source flag that is set gets cleared. The coin shop returns to the
			// shop, and any other source goes to the previous room.
			if(ShopZaCoinsEkran.buyFullGameIzShopa)
			{
				ShopZaCoinsEkran.buyFullGameIzShopa=false;
				kontrolaProtoka.UpaliShopZaCoins();
				
			}else 	
			if (DecorDnevnaSoba.buyFullGameIzDecorDnevne) 
			{
				DecorDnevnaSoba.buyFullGameIzDecorDnevne=false;
				kontrolaProtoka.UpaliPrethodnuSobu();

			}else

			if (DressUpSoba.buyFullGameIzDressUp) 
			{
				DressUpSoba.buyFullGameIzDressUp=false;
				kontrolaProtoka.UpaliPrethodnuSobu();
			}else
			{
			kontrolaProtoka.UpaliPrethodnuSobu();
			}
		}else 
		if (imeObjekta == "BuySpecialDugme")
		{
		kojiZvuk.PustiZvuk(0);
		
			// prikaziSpecial picks the discounted product over the full-price one. With no
			// Komunikacija object, kom stays null and the tap only plays the sound.
			if(Komunikacija.prikaziSpecial)
			{
				if(kom!=null)
				kom.InAppKupovina("InAppSpecialOffer");

			}else
			{
				if(kom!=null)
				kom.InAppKupovina("InAppFullGame");

			}

		}
	}
	
	private string pom=string.Empty;
	private void AnimacijaDugmeta(string arg, int onn)
	{
		Debug.Log("AnimacijaDugmeta "+arg+" je: "+onn);
		
		if(onn==0)
		{
			pom=arg;

			// The buy button stops blinking while held and blinks again after release.
			if(pom=="BuySpecialDugme")
			if( GameObject.Find(pom) != null)
			if  ( GameObject.Find(pom).GetComponent<Animator>() !=null )
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("treperiDugme", false);
				
			}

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

			if(pom=="BuySpecialDugme")
			if( GameObject.Find(pom) != null)
			if  ( GameObject.Find(pom).GetComponent<Animator>() !=null )
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("treperiDugme", true);
				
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

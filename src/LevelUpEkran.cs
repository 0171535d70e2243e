/*
 * Runs the level-up screen. On enable it prepares items according to which level-up screen object
 * this is, and the growing variant shows the new level as digits on a cake and plays a
 * candle-blowing sequence. Taps are ignored until OmoguciKlik sets mozeKlik, either 4 s after
 * enable or at the end of the cake sequence while LevelKontroler.RasteSad is set. A tap on an
 * unlocked element opens that element. Any other tap lets the level increase and returns to a
 * room, chosen by the current scene when switching to the large model.
 */
using UnityEngine;
using System.Collections;

public class LevelUpEkran : MonoBehaviour {
	public bool rasteEkran;
	public KontrolaAnimacija animacije;
	public LevelKontroler levelKontrola;
	public KontrolaZvuka kojiZvuk;

	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	/// <summary>
	/// Static, so the flag stays set after this screen is disabled.
	/// </summary>
	public static bool posleLevelUp = false;

	private bool mozeKlik;
	
	public Animator animatotLevelUpRasteKuce;
	
	
	public Camera HudCamera;
	private string rez2dKamera;
	
	public GameObject[] cakeNumbers;
	public GameObject[] cakeFires;

	/// <summary>
	/// Set when the panda is at size 4 during growth; it changes the tap action to switching rooms
	/// and suppresses the "LevelUp" ad message in OnDisable.
	/// </summary>
	private bool trebaDaPredjeNaVelikog=false; 

	public ItemsControllScript itemsControll;

	public ElementsToUnlockInterface[] dugmiciElementi;

	private string pom = string.Empty;

	public void SetCakeLevel(int level)
	{
		// Each digit place is passed as the digit minus one, so a 0 digit gives -1 and all of that
		// mesh's weights go to 0. Example: level 47 sets cakeNumbers[0] to 6 and cakeNumbers[1] to
		// 3, with layout 1. Levels of 1000 and above hide every digit.
		if( level < 10 )
		{
			SetNumber(0, level - 1);
			SetNumber(1, -1);
			SetNumber(2, -1);
			SetNumberPositions(0);
		}
		else if( level < 100)
		{
			SetNumber(0, (level%10) - 1);
			SetNumber(1, (level/10) - 1);
			SetNumber(2, -1);
			SetNumberPositions(1);
		}
		else if( level < 1000)
		{
			SetNumber(0, (level%10) - 1);
			SetNumber(1, ((level/10)%10) - 1);
			SetNumber(2, (level/100) - 1);
			SetNumberPositions(2);
		}
		else
		{
			SetNumberPositions(3);
		}
	}

	private void SetNumberPositions(int stanje)
	{
		if(stanje == 0)
		{
			cakeNumbers[0].transform.localPosition = new Vector3(-0.0029f,0.0f,0.1599f);
			cakeNumbers[0].SetActive(true);
			cakeNumbers[1].SetActive(false);
			cakeNumbers[2].SetActive(false);
		}
		else if(stanje == 1)
		{
			cakeNumbers[0].transform.localPosition = new Vector3(-0.0201f,0.0f,0.1599f);
			cakeNumbers[1].transform.localPosition = new Vector3(0.0146f,0.0f,0.1599f);
			cakeNumbers[0].SetActive(true);
			cakeNumbers[1].SetActive(true);
			cakeNumbers[2].SetActive(false);
		}
		else if(stanje == 2)
		{
			cakeNumbers[0].transform.localPosition = new Vector3(-0.0376f,0.0f,0.1599f);
			cakeNumbers[1].transform.localPosition = new Vector3(-0.0029f,0.0f,0.1599f);
			cakeNumbers[2].transform.localPosition = new Vector3(0.0289f,0.0f,0.1599f);
			cakeNumbers[0].SetActive(true);
			cakeNumbers[1].SetActive(true);
			cakeNumbers[2].SetActive(true);
		}
		else
		{
			cakeNumbers[0].SetActive(false);
			cakeNumbers[1].SetActive(false);
			cakeNumbers[2].SetActive(false);
		}
	}
	private void SetNumber(int idNum, int number)
	{			
		// Nine blend shapes: the one equal to number gets weight 100 and the rest get 0, so -1
		// clears them all.
		for(int i=0; i<9; i++)
		{
			if(i == number)
			{
				cakeNumbers[idNum].GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(i,100);
			}
			else
			{
				cakeNumbers[idNum].GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(i,0);
			}
		}
	}
	
	IEnumerator ProslavaRodjendana()
	{
		for(int i=0; i<cakeFires.Length; i++)
		{
			cakeFires[i].SetActive(true);
		}
		// Timeline: the candles burn for 6.1 s, the blow trigger fires, they go out in steps over
		// 3 s, and clicks open 0.4 s later, about 9.5 s in total.
		yield return new WaitForSeconds(6.1f);
		animatotLevelUpRasteKuce.SetTrigger("DuvajGa");
		yield return new WaitForSeconds(2.0f);
		cakeFires[1].SetActive(false);
		yield return new WaitForSeconds(0.25f);	
		cakeFires[0].SetActive(false);
		yield return new WaitForSeconds(0.5f);
		cakeFires[2].SetActive(false);
		yield return new WaitForSeconds(0.25f);
		cakeFires[3].SetActive(false);
		cakeFires[4].SetActive(false);
		cakeFires[5].SetActive(false);
		
		int velicina = PlayerPrefs.GetInt("VelicinaPande",6);
		Debug.Log("####### RASTE NA VELICINU: "+velicina+" #########");
		// Only size 4 while RasteSad is set marks the switch to the large model.
		if(velicina == 4 && LevelKontroler.RasteSad == true)
		{
			Debug.Log("######### PRELAZI NA VELIKOG");
			trebaDaPredjeNaVelikog = true;
		}
		
		Invoke("OmoguciKlik",0.4f);
	}
	
	// Use this for initialization
	void OnEnable ()
	{
		// The item setup is chosen by this object's name, so renaming the screen objects in the
		// scene changes which setup runs.
		if(transform.name == "2LevelUpEkran")
		{
			itemsControll.SetLevelUp();
		}
		else if(transform.name == "17LevelUpEkranRaste")
		{
			itemsControll.SetLevelUpRaste();
		}
		else
		{
			itemsControll.SetLevelUpMax();
		}
		if(rasteEkran)
		{
			SetCakeLevel (LevelKontroler.level);
			StartCoroutine("ProslavaRodjendana");
		}
		
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje(1);//zaustavlja cekanje
		
		mozeKlik = false;
			
		// When RasteSad is set, only the end of ProslavaRodjendana enables clicks.
		if(LevelKontroler.RasteSad)
		{
		}
		else
		{
			Invoke("OmoguciKlik",4.0f);
		}
		ProveriZaAchivement();
	}

	void OnDisable()
	{
		if(GameObject.Find("Komunikacija")!=null && !trebaDaPredjeNaVelikog)
		{
			GameObject.Find("Komunikacija").SendMessage("Reklame","LevelUp");
			
		}
	}
	
	IEnumerator PustiZvuk(bool drugiZvuk)//poslednja je koja ce da uzme zvuk iz animatora, mora inace nece dobro da svira, ovo je samo za level up da pusti zvezdice
	{
		// Plays sound 35 after 0.1 s and, when drugiZvuk is set, sound 36 five seconds later.
		yield return new WaitForSeconds(0.1f);
			kojiZvuk.PustiZvuk(35);
		if(drugiZvuk)
		{
			Debug.Log("ovde promeni cekanje za zvezdice");
			yield return new WaitForSeconds(5.0f);
			kojiZvuk.PustiZvuk(36);
		}
	}
	
	private void OmoguciKlik()
	{
		Debug.Log("sad moze");
		mozeKlik = true;
	}	
	
	void Update ()
	{
		if(Input.GetMouseButtonDown(0))
		{
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera,0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			string rez2dKameraNew = RaycastFunct2DCamera(Input.mousePosition);
			// A click counts only when the press and release land on the same object and mozeKlik
			// is already set.
			if(rez2dKamera == rez2dKameraNew && mozeKlik)
			{
				KlikNa2DObjekat(rez2dKamera);
			}
			AnimacijaDugmeta(rez2dKamera,1);
		}
	}
	
	private void ProbudiPandu()
	{
			SpavacaSoba.spavaAvatar = false;
			PlayerPrefs.SetString("OstavljenDaSpava","ne");
	}
	
	private void KlikNa2DObjekat(string imeObjekta)
	{
		// The click sound plays for every accepted release, including one where no object was hit
		// and the name is empty.
		kojiZvuk.PustiZvuk(0);
		if(imeObjekta.Contains("Unlocked")) //za otkljucan element
		{
			// "Unlocked" is eight characters long, so "Unlocked3" gives 3 and opens
			// dugmiciElementi[2].
			int kojiNum = int.Parse(imeObjekta.Substring(8)) - 1;//promenljivi deo broja 
			Debug.Log("kliknuto na: "+kojiNum);
			dugmiciElementi[kojiNum].KliknutoNaTebe();
		}
		else if(trebaDaPredjeNaVelikog)
		{
			BeetweenScenesManager.povecaoJeModel = true;
			posleLevelUp = true;
			levelKontrola.OmoguciPovecanjeLevela();
			
			// Scenes 24, 25 and 26 open UpaliSobuDnevnu, UpaliSobuKuhinju and UpaliSobuKupatilo;
			// any other scene opens UpaliSobuSpavacu.
			if(Application.loadedLevel == 24)
			{
				kontrolaProtoka.UpaliSobuDnevnu();
			}
			else if(Application.loadedLevel == 25)
			{
				kontrolaProtoka.UpaliSobuKuhinju();
			}
			else if(Application.loadedLevel == 26)
			{
				kontrolaProtoka.UpaliSobuKupatilo();
			}
			else
			{
				kontrolaProtoka.UpaliSobuSpavacu();
			}
			gameObject.SetActive(false);
		}
		else
		{			
			SredePosleLevelUp();
		}
	}

	private void SredePosleLevelUp()
	{
		posleLevelUp = true;
		kojiZvuk.PustiZvuk(0);
		levelKontrola.OmoguciPovecanjeLevela();
		kontrolaProtoka.UpaliPrethodnuSobu();
	}

	private void ProveriZaAchivement()
	{
		// Achievement messages go to brojacAchivement only at levels 23 and 51, and only when
		// Komunikacija.ImaNet is set.
		if(LevelKontroler.level == 23)
		{
			if(Komunikacija.ImaNet && GameObject.Find("brojacAchivement")!=null)
			{
				GameObject.Find("brojacAchivement").SendMessage("OtkljucajTrampolinu");
			}
		}
		else if(LevelKontroler.level == 51)
		{
			if(Komunikacija.ImaNet && GameObject.Find("brojacAchivement")!=null)
			{
				GameObject.Find("brojacAchivement").SendMessage("OtkljucajKosDnevna");
			}
		}
	}

	/// /////////////////////////////////////////animacija dugmeta
	private void AnimacijaDugmeta(string arg, int on)
	{
		if(on == 0)
		{
			pom = arg;
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
			}
		}
		else
		{
			if(GameObject.Find(pom)!=null && GameObject.Find(pom).GetComponent<Animator>()!=null)
			{
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
			}
		}
	}
	
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		
		if( Physics.Raycast( ray, out hit, 30.0f) )
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}

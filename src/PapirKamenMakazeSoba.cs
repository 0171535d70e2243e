/*
 * Runs a rock-paper-scissors round against the pet and pays 5 coins when the player wins. Taps on
 * the HUD are matched by the name of the object hit under the pointer, and that name picks an
 * action in KlikNa2DObjekat. A pick starts the Igra coroutine, which shows both icons, decides the
 * outcome, may start UgasiNovcic to pay coins, and then restores the choice buttons. OnDisable
 * stops both coroutines by name and resets the icons, so the screen always reopens ready for a new
 * round.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PapirKamenMakazeSoba : MonoBehaviour
{
    public Transform Panda3DModel;
    public Transform Velicina3DModela;
    public GameObject[] IgracIkonice;
    public GameObject[] KucheIkonice;
    public GameObject PKMDugmici;
    public KontrolaAnimacija animacije;
    public KontrolaZvuka kojiZvuk;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public GameObject novcic;
    public GameObject ZvezdiceNovcic;

    public Camera HudCamera;
    private string rez2dKamera;
    public GameObject pkmTutorijal;
    string pom = string.Empty;

    /// <summary>
    /// Set true only when the coin shop is opened from this screen; nothing in this class sets it
    /// back to false.
    /// </summary>
    public static bool shopIzPKM = false;

    void OnEnable()
    {
        animacije.ZaustaviCekanje(0);
        animacije.UgasiSlushanje();
        kojiZvuk.ZaustaviSveZvuke();
        PodesiVelicinuPande();
        animacije.PustiMiddleAnim();
    }

    void PodesiVelicinuPande()
    {

    }
    /// <summary>
    /// The coroutines were started by string name, so stopping them by the same name works here.
    /// The icons and buttons are reset because a round cut off midway would otherwise leave them
    /// half shown.
    /// </summary>
    void OnDisable()
    {
        StopCoroutine("UgasiNovcic");
        if (novcic != null)
        {
            novcic.SetActive(false);
        }

        StopCoroutine("Igra");

        for (int i = 0; i < 3; i++)
        {
            IgracIkonice[i].SetActive(false);
            KucheIkonice[i].SetActive(false);
        }

        PKMDugmici.SetActive(true);
    }

    public void Odabir(int izbor)
    {
        StartCoroutine("Igra", izbor);
    }

    /// <summary>
    /// odabir is 1 for paper, 2 for rock and 3 for scissors, matching the buttons in
    /// KlikNa2DObjekat. Icon arrays are indexed with odabir - 1. The choice buttons stay hidden for
    /// the whole round, so a second pick can't start until this one ends.
    /// </summary>
    IEnumerator Igra(int odabir)
    {
        PKMDugmici.SetActive(false);
        IgracIkonice[odabir - 1].SetActive(true);

        // The integer overload excludes the upper bound, so the pet's pick is 1, 2 or 3, using the
        // same numbering as the player's.
        int random = Random.Range(1, 4);
        if (random == 1)
        {
            KucheIkonice[0].SetActive(true);
            yield return new WaitForSeconds(1.5f);
        }
        else if (random == 2)
        {
            KucheIkonice[1].SetActive(true);
            yield return new WaitForSeconds(1.5f);
        }
        else
        {
            KucheIkonice[2].SetActive(true);
            yield return new WaitForSeconds(1.5f);
        }
        
        // The result comes 2 s after the pick. Paper beats rock, rock beats scissors and scissors
        // beat paper; a tie or a loss pays nothing. For example, player rock (2) against pet
        // scissors (3) skips the tie and paper branches and reaches PrikaziNovcic.
        yield return new WaitForSeconds(0.5f);

        //neresen
        if (odabir == random)
        {
        }
        else if (odabir == 1)
        {
            if (random == 2)
            {
                PrikaziNovcic();
            }
        }
        else if (odabir == 2)
        {
            if (random == 1)
            {

            }
            else
            {
                PrikaziNovcic();
            }
        }
        else if (odabir == 3 && random == 1)
        {
            PrikaziNovcic();
        }

        // The outcome stays on screen for 2 s before the buttons come back.
        yield return new WaitForSeconds(2f);
        animacije.PustiMiddleAnim();

        for (int i = 0; i < 3; i++)
        {
            IgracIkonice[i].SetActive(false);
            KucheIkonice[i].SetActive(false);
        }
        PKMDugmici.SetActive(true);
    }
   
    void Start()
    {
    }
    void PrikaziNovcic()
    {
       
        StartCoroutine("UgasiNovcic", 3f);
    }

    /// <summary>
    /// The time argument is never read. The coin shows for 0.7 s with sound 24, then a star effect
    /// is spawned and 5 coins are added to the saved total and to the shared static balance.
    /// </summary>
    IEnumerator UgasiNovcic(float time)
    {
        novcic.SetActive(true);
        kojiZvuk.PustiZvuk(24);
        yield return new WaitForSeconds(0.7f);
        GameObject zvez = Instantiate(ZvezdiceNovcic) as GameObject;
        novcic.SetActive(false);
        // Child 0 is moved away to x = 100 while the coin is hidden.
        novcic.transform.GetChild(0).position = new Vector3(100, 0, 0);
        int sacuvano = PlayerPrefs.GetInt("brojKoina");
        PlayerPrefs.SetInt("brojKoina", sacuvano + 5);
        CoinsKontroler.brojKoina = CoinsKontroler.brojKoina + 5;

       

    }
   
    void Update()
    {
        // Back first dismisses the overlay named by the Komunikacija flag, then an open tutorial,
        // and only after that leaves for the mini games menu.
        if (Input.GetKeyUp(KeyCode.Escape))
        { 
            if (Komunikacija.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                if (pkmTutorijal.activeInHierarchy)
                {
                    pkmTutorijal.SetActive(false);
                }
                else
                {
                    kontrolaProtoka.UpaliMiniGames();
                }
            }
       
        }
        // A click counts only when press and release hit the same object and its name contains
        // "Dugme". Dragging off a button cancels the click, but the button is still released.
        if (Input.GetMouseButtonDown(0))
        {

            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string odg = RaycastFunct2DCamera(Input.mousePosition);
            if (odg.Contains("Dugme"))
            {
                if (rez2dKamera == odg)
                {
                    KlikNa2DObjekat(odg);
                }
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }

    void KlikNa2DObjekat(string imeObjekta)
    {
        kojiZvuk.PustiZvuk(0);
        if (imeObjekta == "PapirDugme")
        {
            Odabir(1);
        }
        else if (imeObjekta == "KamenDugme")
        {
            Odabir(2);
        }
        else if (imeObjekta == "MakazeDugme")
        {
            Odabir(3);
        }
        else if (imeObjekta == "TutorialPKMDugme")
        {
            pkmTutorijal.SetActive(false);
        }
        else if (imeObjekta == "ClosePKMDugme")
        {
            kontrolaProtoka.UpaliMiniGames();
        }
		else if (imeObjekta == "CoinsHolderDugme")
		{
			shopIzPKM = true;
            kontrolaProtoka.UpaliShopZaCoins();
		}
    }


    /// <summary>
    /// on 0 presses the named button's animator and remembers the name in pom; any other value
    /// releases the button stored in pom, whatever arg is passed.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)//udje
        {
            pom = arg;
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }


            }

        }
        else
        {
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }


            }

        }

    }

    /// <summary>
    /// Casts from HudCamera through the pointer up to 30 units and returns the name of the first
    /// collider hit, or an empty string when nothing is hit.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        Vector3 depth = Vector3.forward * 4.71f;

        Ray ray = HudCamera.ScreenPointToRay(tach + depth);

        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 30))
        {
            return (hit.transform.name);
        }
        return string.Empty;



    }

}

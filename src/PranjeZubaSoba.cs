/*
 * Drives the bathroom menu: taps on HUD buttons switch rooms, open the shop, level info or
 * dress-up, take a screenshot or start recording. Badges show counts of new items. OnEnable hides
 * the DugmiciUgasiti objects, and every path that leaves for a room shows them again first. Press
 * and release raycasts work as in the other screens: a button fires only if the same "Dugme"
 * object is hit both times.
 */
using UnityEngine;


public class PranjeZubaSoba : MonoBehaviour
{
    public KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;
    public KontrolaZvuka kojiZvuk;
    public KontrolaAnimacija animacije;
    public EveryPlayKontrola everyPlay;
    public ScreenShotKontroler slikaj;
    public Camera HudCamera;
    public GameObject[] DugmiciUgasiti;
    private string rez2dKamera;
    /// <summary>
    /// Cleared whenever this menu is enabled and set only when dress-up is opened from here, so it
    /// is true only for that route.
    /// </summary>
    public static bool DressUpIzPranjaZuba = false;
    public PozicijePandePoSobama pozPandePoSobama;
    public GameObject notifDresUp;
    public GameObject notifDecor;
    string pom = string.Empty;



    /// <summary>
    /// Each opening recomputes both badges, so the counts reflect the state at the moment the menu
    /// appears.
    /// </summary>
    void OnEnable()
    {
        DressUpIzPranjaZuba = false;
        for (int i = 0; i < DugmiciUgasiti.Length; i++)
        {
            DugmiciUgasiti[i].SetActive(false);
        }
        PodesiNotifikacijeNovihStvariDressUp();
        PodesiNotifikacijeNovihStvariDecorKupatilo();
    }
    void OnDisable()
    {

    }
    
    void Update()
    {
       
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
                // Back restores the hidden objects before returning to the bathroom, just as the
                // room buttons do.
                for (int i = 0; i < DugmiciUgasiti.Length; i++)
                {
                    DugmiciUgasiti[i].SetActive(true);
                }
                kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
            }
            
        }
        // The press remembers the hit name, and the release fires only if the same "Dugme" object
        // is hit again.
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

    /// <summary>
    /// Every tap plays sound 0 first. Room and decor buttons restore DugmiciUgasiti before
    /// switching. Level, screenshot, coins, dress-up and recording leave them hidden. CloseDugme
    /// and KupatiloSobaDugme lead to the same bathroom room.
    /// </summary>
    void KlikNa2DObjekat(string imeObjekta)
    {
        kojiZvuk.PustiZvuk(0);
        if (imeObjekta == "CloseDugme")
        {
            for (int i = 0; i < DugmiciUgasiti.Length; i++)
            {
                DugmiciUgasiti[i].SetActive(true);
            }
            kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
        }
        else if (imeObjekta == "DnevnaSobaDugme")
        {
            for (int i = 0; i < DugmiciUgasiti.Length; i++)
            {
                DugmiciUgasiti[i].SetActive(true);
            }
            kontrolaProtokaKrozEkrane.UpaliSobuDnevnu();
        }
        else if (imeObjekta == "KuhinjaSobaDugme")
        {
            for (int i = 0; i < DugmiciUgasiti.Length; i++)
            {
                DugmiciUgasiti[i].SetActive(true);
            }
            kontrolaProtokaKrozEkrane.UpaliSobuKuhinju();
        }
        else if (imeObjekta == "KupatiloSobaDugme")
        {
            for (int i = 0; i < DugmiciUgasiti.Length; i++)
            {
                DugmiciUgasiti[i].SetActive(true);
            }
            kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
        }
        else if (imeObjekta == "SpavacaSobaDugme")
        {
            for (int i = 0; i < DugmiciUgasiti.Length; i++)
            {
                DugmiciUgasiti[i].SetActive(true);
            }
            kontrolaProtokaKrozEkrane.UpaliSobuSpavacu();
        }
        else if (imeObjekta == "DecorDugme")
        {
            for (int i = 0; i < DugmiciUgasiti.Length; i++)
            {
                DugmiciUgasiti[i].SetActive(true);
            }
            kontrolaProtokaKrozEkrane.UpaliDecorSobuKupatilo();
        }
        else if (imeObjekta == "LevelDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliLevelInfo();
        }
        else if (imeObjekta == "ScreenshotDugme")
        {
            TakeScreenshot();
        }
        else if (imeObjekta == "CoinsHolderDugme")
        {

            kontrolaProtokaKrozEkrane.UpaliShopZaCoins();
        }
        else if (imeObjekta == "DressUpDugme")
        {
            // Set before the switch, so the flag is already true when the dress-up room opens.
            DressUpIzPranjaZuba = true;
            kontrolaProtokaKrozEkrane.UpaliDressUpSobu();  
        }
        else if (imeObjekta == "RecordVideosDugme")
        {
            // Listening is stopped and a recording idle animation is played before recording
            // starts.
            animacije.UgasiSlushanje();
            animacije.PustiIdle("everyPlayRecord");
            everyPlay.SnimanjeDugme();
        }
    }

    void TakeScreenshot()
    {
        slikaj.Slikaj();
    }

    /// <summary>
    /// A positive count shows the badge with that number; zero or less hides it. The count is
    /// requested twice, once for the test and once for the text.
    /// </summary>
    void PodesiNotifikacijeNovihStvariDressUp()
    {
        if (pozPandePoSobama.VratiNoveStvariDressUp() > 0)
        {
            notifDresUp.SetActive(true);
            // Assumes the badge's second child holds a TextMesh.
            notifDresUp.transform.GetChild(1).GetComponent<TextMesh>().text = pozPandePoSobama.VratiNoveStvariDressUp().ToString();
        }
        else
        {
            notifDresUp.SetActive(false);
        }
    }

    void PodesiNotifikacijeNovihStvariDecorKupatilo()
    {
        if (pozPandePoSobama.VratiNoveStvariDecorKupatilo() > 0)
        {
            notifDecor.SetActive(true);
            notifDecor.transform.GetChild(1).GetComponent<TextMesh>().text = pozPandePoSobama.VratiNoveStvariDecorKupatilo().ToString();
        }
        else
        {
            notifDecor.SetActive(false);
        }
    }

    /// <summary>
    /// Releasing always targets the name stored at press time in pom, so the pressed button is let
    /// go even if the pointer moved away.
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
    /// A 30-unit ray from HudCamera through the pointer; an empty string means nothing was hit.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        Vector3 depth = Vector3.forward * 4.71f;

        Ray ray = HudCamera.ScreenPointToRay(tach + depth );

        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 30))
        {
            return (hit.transform.name);
        }
        return string.Empty;


    }
}

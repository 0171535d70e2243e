/*
 * Lets the player pick one of four potions priced in coins. OnEnable starts a two-sound coroutine,
 * raises KontrolaDijaloga.aktivanDijalog and shows or hides one child based on a saved size value.
 * Update handles Escape and press-and-release clicks found by HudCamera raycasts. KlikNa2DObjekat
 * maps each PotionDugme name to a price in CenePotiona and asks kontrolerNovcica whether the coins
 * suffice. On success it calls the matching KontrolaEnergija method and closes the dialogs;
 * otherwise it plays sound 28 and opens the not-enough-coins dialog.
 */
using UnityEngine;
using System.Collections;

public class PotionsDialog : MonoBehaviour {
    public AudioSource prviZvuk; //Potion-Sound
    public AudioSource drugiZvuk; //BellMagic-Potion-Sound
    public Camera HudCamera;
    private string rez2dKamera;
    private string pom = string.Empty;
    public KontrolaZvuka kojiZvuk;
    public KontrolaDijaloga kontrolaDijaloga;
    public CoinsKontroler kontrolerNovcica;
    public KontrolaProtokaKrozEkrane kontrolaProtokaKrozEkrane;
    public KontrolaEnergija energije;

    /// <summary>
    /// Prices are indexed by the digit at the end of the button name: PotionDugme0 to PotionDugme2
    /// cost 100 each and PotionDugme3 costs 3000.
    /// </summary>
    int[] CenePotiona = new int[] { 100, 100, 100, 3000 };

    private void Start() {
    }

    /// <summary>
    /// Plays prviZvuk 0.7 s after the dialog opens and drugiZvuk 0.75 s after that, 1.45 s in
    /// total. WaitForSeconds counts scaled time, so a time scale of 0 holds both back. A null
    /// source is skipped.
    /// </summary>
    IEnumerator PustiZvuke() {
        yield return new WaitForSeconds(0.7f);
        if(prviZvuk != null) {
            prviZvuk.Play();
        }
        yield return new WaitForSeconds(0.75f);
        if(drugiZvuk != null) {
            drugiZvuk.Play();
        }
    }

    private void OnEnable() {
        // The coroutine is started by its name, so renaming PustiZvuke breaks this call at run
        // time rather than at compile time.
        StartCoroutine("PustiZvuke");
        KontrolaDijaloga.aktivanDijalog = true;

        // When the key was never saved, the default of 6 applies and the child is hidden; only
        // stored values of 3 or less show it. The child is found by index, so reordering the
        // hierarchy changes which object is toggled.
        int velicina = PlayerPrefs.GetInt("VelicinaPande", 6);
        if(velicina > 3) {
            transform.GetChild(0).GetChild(5).GetChild(1).gameObject.SetActive(false);
        } else {
            transform.GetChild(0).GetChild(5).GetChild(1).gameObject.SetActive(true);
        }
    }

    private void OnDisable() {
        KontrolaDijaloga.aktivanDijalog = false;
    }

    private void Update() {
        if(Input.GetKeyUp(KeyCode.Escape)) {
            if(Komunikacija.Chartboost) {
                if(GameObject.Find("Komunikacija") != null)
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
            } else
                kontrolaDijaloga.UgasiDijaloge();
        }

        if(Input.GetMouseButtonDown(0)) {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        } else if(Input.GetMouseButtonUp(0)) {
            string rez2d = RaycastFunct2DCamera(Input.mousePosition);
            if(rez2dKamera == rez2d) {
                KlikNa2DObjekat(rez2d);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }

    private void KlikNa2DObjekat(string imeObjekta) {
        if(imeObjekta == "xDugmePotions")
        {
            kojiZvuk.PustiZvuk(0);  //Sound-Ok 
            kontrolaDijaloga.UgasiDijaloge();
        } else if(imeObjekta == "PotionDugme0")  //HEALTH
        {
            kojiZvuk.PustiZvuk(0);  //Sound-Ok 
            // The potion takes effect and the dialogs close only when the coin check returns true.
            // On failure, this dialog stays open while the not-enough-coins dialog is opened.
            if(kontrolerNovcica.ProveriDaLiImaDovoljnoKoina(CenePotiona[0])) {
                energije.PopioPotionHealth();
                kontrolaDijaloga.UgasiDijaloge();
            } else {
                kojiZvuk.PustiZvuk(28);
                Debug.Log("prikazi not enought coins");
                kontrolaProtokaKrozEkrane.UpaliNotEnoughCoinsDijalog();
            }
        } else if(imeObjekta == "PotionDugme1")  //ENERGY
        {
            kojiZvuk.PustiZvuk(0);  //Sound-Ok 
            if(kontrolerNovcica.ProveriDaLiImaDovoljnoKoina(CenePotiona[1]))
            {
                energije.PopioPotionEnergijaSpavanje();
                // GameObject.Find returns only active objects, so the message goes out only while
                // 4MiniGamesEkran is active. It is sent before the dialogs close.
                if(GameObject.Find("4MiniGamesEkran")) {
                    GameObject.Find("4MiniGamesEkran").SendMessage("UpaliMiniIgruPoslePotion");
                }
                kontrolaDijaloga.UgasiDijaloge();
            } else {
                kojiZvuk.PustiZvuk(28);
                Debug.Log("prikazi not enought coins");
                kontrolaProtokaKrozEkrane.UpaliNotEnoughCoinsDijalog();
            }
        } else if(imeObjekta == "PotionDugme2")  //FOOD
        {
            kojiZvuk.PustiZvuk(0);  //Sound-Ok 
            if(kontrolerNovcica.ProveriDaLiImaDovoljnoKoina(CenePotiona[2])) {
                energije.PopioPotionHungry();
                kontrolaDijaloga.UgasiDijaloge();
            } else {
                kojiZvuk.PustiZvuk(28);
                Debug.Log("prikazi not enought coins");
                kontrolaProtokaKrozEkrane.UpaliNotEnoughCoinsDijalog();
            }
        } else if(imeObjekta == "PotionDugme3")  //SMALLER
        {
            kojiZvuk.PustiZvuk(0);  //Sound-Ok 
            if(kontrolerNovcica.ProveriDaLiImaDovoljnoKoina(CenePotiona[3])) {
                energije.PopioPotionSize();
                kontrolaDijaloga.UgasiDijaloge();
            } else {
                kojiZvuk.PustiZvuk(28);
                Debug.Log("prikazi not enought coins");
                kontrolaProtokaKrozEkrane.UpaliNotEnoughCoinsDijalog();
            }
        }
    }

    private void AnimacijaDugmeta(string arg, int on) {
        if(on == 0) {
            pom = arg;
            if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
        } else if(on == 1) {
            if(GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
        }
    }

    private string RaycastFunct2DCamera(Vector3 tach) {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if(Physics.Raycast(ray, out hit, 30.0f)) {
            return hit.transform.name;
        } else {
            return string.Empty;
        }
    }
}

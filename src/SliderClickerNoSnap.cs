/*
 * Scrolls objekat_koji_se_pomera along its local y between levo_kraj (lower bound) and desno_kraj
 * (upper bound) by dragging, with clickable children under parent_od_dugmica. On press, a raycast
 * from HUDCamera starts tracking if it hits a child or pozadina_za_kliktanje. While the button is
 * held, moving more than granica_za_klik turns the press into a drag, and the content follows the
 * pointer. On release, a press that is still a click sends a message to transformSaSkriptom. A
 * drag instead sets a target and a speed, and later frames ease the content toward that target
 * until it settles inside the bounds.
 */
using UnityEngine;
using ArabicSupport;

public class SliderClickerNoSnap : MonoBehaviour
{
    public Transform objekat_koji_se_pomera;
    public Transform parent_od_dugmica; 
    public Transform pozadina_za_kliktanje;
    private bool pustena_animacija_dugmeta = false;
    private Transform transform_koji_se_animira;
    
    public Transform transformSaSkriptom;
    /// <summary>
    /// Turns the remaining drag lag per second into a fling distance added to the target on
    /// release.
    /// </summary>
    private float koeficijent_za_brzinu_kretanja_swipea = 0.25f;
    private float koeficijent_za_usporavanje_swipe_a = 0.1f;
    private float koeficijent_pracenja_prsta = 0.4f;
    private float koeficijent_smanjenja_brzine = 0.1f;
    private float granicna_vrednost_za_smanjenje_brzine = 2f;
    private float koeficijent_smanjenja_brzine_2 = 0.15f;
    private float granicna_brzina = 1f;
    /// <summary>
    /// Element count that adds no scroll range; each element above it extends desno_kraj by
    /// c_korak.
    /// </summary>
    private int c_osnovni_broj_elemenata = 9;
    private float c_korak = 1f;
 
    /// <summary>
    /// When false, neither dragging nor coasting moves the content, but clicks still fire.
    /// </summary>
    public bool dozvoljenSwipe = true;
    private bool prosao_kroz_petlju = false;
    private bool prethodno_isao_na_desno = true;
 
    private float korak;
    private float levo_kraj;
    private float desno_kraj;
    private float razlika_po_x;
    private float razlika_po_y;
    private float brzina_kretanja;
    /// <summary>
    /// Distance in world units, on either axis, beyond which a press stops being a click.
    /// </summary>
    private float granica_za_klik = 0.3f;
 
    /// <summary>
    /// bool_prst_dole is set while a press that began on the slider is held; bool_prst_gore is set
    /// while the content coasts after release.
    /// </summary>
    private bool bool_prst_dole;
    private bool bool_prst_gore;
    private bool potencijalni_klik = false;
 
    private Vector3 pocetna_pozicija_misa;
    private Vector3 trenutna_pozicija_misa;
    private Vector3 pocetna_pozicija_objekta_koji_se_pomera;
    private Vector3 trenutna_pozicija_objekta_koji_se_pomera;
    private Vector3 krajnja_pozicija_objekta_koji_se_pomera;
    private Vector3 temp_pozicija_misa;
    private Vector3 granica_pozicije;
 
    public Camera HUDCamera;
    public int brojElemenata = 13;
 
    private void Prst_Dole_Na_Dugme(int indeks)
    {
 
    }
    private void Prst_Gore_Dugme()
    {

    }
    public void Dugme_Selektovano(int indeks)
    {
 
    }
    public void Deselektuj_Sve_Dugmice()
    {
 
    }
    /// <summary>
    /// Stores the button whose Bounce3 animation is replayed on release while
    /// pustena_animacija_dugmeta is set.
    /// </summary>
    private void Klik_na_dole_na_dugme (Transform dugme) {
        transform_koji_se_animira = dugme;
    }
    private void Kliknuto_Dugme(int indeks_dugmeta)
    {
        // The receiver gets a 1-based index, so child 0 is sent as 1. SendMessage calls every
        // method of that name on the components of transformSaSkriptom's GameObject.
        transformSaSkriptom.SendMessage("ButtonClicked", indeks_dugmeta + 1);
    }
    private void PrstDole()
    {
        transformSaSkriptom.SendMessage("FingerDownMaydayMayday");
    }
    private void Kliknuto_OK()
    {
    }
    private void Kliknuto_Back()
    {
    }
 
    private void Start()
    {
        Setuj_Vrednosti(brojElemenata);
    }
 
    /// <summary>
    /// Sets the range directly and places the content at desno_kraj; note that the upper bound is
    /// the first argument. The three cached positions are reset so that a later coast does not jump
    /// back to an old target.
    /// </summary>
    public void Setuj_Granice (float _desno_kraj, float _levo_kraj) {
        korak = c_korak;
        levo_kraj = _levo_kraj;
        desno_kraj = _desno_kraj;
        objekat_koji_se_pomera.localPosition = new Vector3(objekat_koji_se_pomera.localPosition.x, desno_kraj, objekat_koji_se_pomera.localPosition.z);
        trenutna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
        pocetna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
        krajnja_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
    }
 
    private void Setuj_Vrednosti(int broj_elemenata)
    {
        int osnovni_broj_elemnata = c_osnovni_broj_elemenata;
        korak = c_korak;
        levo_kraj = 3f;
        // Example: brojElemenata 13 gives 3 + (13 - 9) * 1 = 7, so the range is 3 to 7. With 8
        // elements desno_kraj is 2, below levo_kraj.
        desno_kraj = levo_kraj + (broj_elemenata - osnovni_broj_elemnata)*korak;
        trenutna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
        pocetna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
        krajnja_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
    }

    private void Update()
    {
        if (Input.GetMouseButtonDown(0)) //PRITISAK NA MOUSE
        {
            Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit)) {

                //PORUKA AKO JE DODIRNUT SLIDER
                for (int i = 0; i < parent_od_dugmica.childCount + 1; i++)
                {
                    if (i < parent_od_dugmica.childCount)
                    {
                        if (hit.transform == parent_od_dugmica.GetChild(i))
                        {
                            potencijalni_klik = true;
                            Prst_Dole_Na_Dugme(i);
                            bool_prst_dole = true;
                            bool_prst_gore = false;
 
                            pocetna_pozicija_misa = HUDCamera.ScreenToWorldPoint(Input.mousePosition);
                            trenutna_pozicija_misa = pocetna_pozicija_misa;
                            trenutna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
                            pocetna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
                            krajnja_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
                            razlika_po_x = 0f;
                            razlika_po_y = 0f;
                        }
                    }
                    //DODIRNUTA POZADINA
                    else if (hit.transform == pozadina_za_kliktanje)
                    {
                        // A press on the background during a coast is not a click. It grabs the
                        // content, and the coast branch stops running because bool_prst_gore is
                        // cleared.
                        if (!bool_prst_gore) {
                            potencijalni_klik = true;
                        }
                        
                        bool_prst_dole = true;
                        bool_prst_gore = false;
 
                        pocetna_pozicija_misa = HUDCamera.ScreenToWorldPoint(Input.mousePosition);
                        trenutna_pozicija_misa = pocetna_pozicija_misa;
                        trenutna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
                        pocetna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
                        razlika_po_x = 0f;
                        razlika_po_y = 0f;
                    }
                }
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            Prst_Gore_Dugme();
            if (pustena_animacija_dugmeta) {
                // Rewinds to the start so the animation replays even if it is already playing.
                transform_koji_se_animira.GetComponent<Animation>()["Bounce3"].time = 0f;
                transform_koji_se_animira.GetComponent<Animation>().Play("Bounce3");
                pustena_animacija_dugmeta = false;
            }
 
            if (bool_prst_dole && potencijalni_klik)
            {
                bool_prst_dole = false;
                bool_prst_gore = true;
                Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit))
                {
                    for (int i = 0; i < parent_od_dugmica.childCount; i++)
                    {
                        if (i < parent_od_dugmica.childCount) 
                        {
                            if (hit.transform == parent_od_dugmica.GetChild(i))
                            {
                                // A click on a button cancels coasting. After a background click,
                                // bool_prst_gore stays true, so the coast branch resumes toward
                                // the existing target.
                                bool_prst_gore = false;
                                Kliknuto_Dugme(i);
                            }
                        }
                    }
                    if (hit.transform == pozadina_za_kliktanje)
                    {
                        PrstDole();
                    }
                }
            }
            else if (bool_prst_dole)
            {
                prosao_kroz_petlju = false;
                // The gap between where the pointer wants the content and where it is, divided by
                // the frame time, gives a speed. Example: a gap of 0.2 with deltaTime 0.02 gives
                // 0.25 * 0.2 / 0.02 = 2.5, so the target is 2.5 units past the current y.
                brzina_kretanja = koeficijent_za_brzinu_kretanja_swipea*(trenutna_pozicija_objekta_koji_se_pomera.y - objekat_koji_se_pomera.localPosition.y)/Time.deltaTime;
                bool_prst_dole = false;
                bool_prst_gore = true;
                // If released outside the range, the target becomes the nearest end and a small
                // speed, signed toward that end, keeps the coast running.
                if (objekat_koji_se_pomera.localPosition.y < levo_kraj)
                {
                    krajnja_pozicija_objekta_koji_se_pomera.y = levo_kraj;
                    brzina_kretanja = 0.1f;
                }
                else if (objekat_koji_se_pomera.localPosition.y > desno_kraj)
                {
                    krajnja_pozicija_objekta_koji_se_pomera.y = desno_kraj;
                    brzina_kretanja = -0.1f;
                }
                else
                {
                    krajnja_pozicija_objekta_koji_se_pomera.y = objekat_koji_se_pomera.localPosition.y + brzina_kretanja;
                }
 
                if (brzina_kretanja > 0f) {
                    prethodno_isao_na_desno = false;
                } else if (brzina_kretanja < 0f) {
                    prethodno_isao_na_desno = true;
                }
            }
        }
        else if (bool_prst_dole)
        {
            trenutna_pozicija_misa = HUDCamera.ScreenToWorldPoint(Input.mousePosition);
            razlika_po_x = trenutna_pozicija_misa.x - pocetna_pozicija_misa.x;
            razlika_po_y = trenutna_pozicija_misa.y - pocetna_pozicija_misa.y;
 
            if (potencijalni_klik) {
                // Once any axis passes the threshold, the press stays a drag until release.
                if (razlika_po_x > granica_za_klik || razlika_po_x < -granica_za_klik || razlika_po_y > granica_za_klik || razlika_po_y < -granica_za_klik) {
                    potencijalni_klik = false;
                    Prst_Gore_Dugme();
                }
            }
 
            if (!potencijalni_klik && dozvoljenSwipe)
            {
                trenutna_pozicija_objekta_koji_se_pomera.y = razlika_po_y + pocetna_pozicija_objekta_koji_se_pomera.y;
                // Overscroll is limited: with levo_kraj 3, a drag to 1.5 is past 1.75, so the
                // target is pinned to 2.
                if (trenutna_pozicija_objekta_koji_se_pomera.y < levo_kraj-1.25f)
                {
                    trenutna_pozicija_objekta_koji_se_pomera.y = levo_kraj-1f;
                }
                if (trenutna_pozicija_objekta_koji_se_pomera.y > desno_kraj+1.25f)
                {
                    trenutna_pozicija_objekta_koji_se_pomera.y = desno_kraj+1f;
                }
 
                // Each frame closes 40% of the gap to the pointer, so the content trails the
                // pointer. The remaining gap is what the release fling measures.
                objekat_koji_se_pomera.localPosition = Vector3.Lerp(objekat_koji_se_pomera.localPosition, trenutna_pozicija_objekta_koji_se_pomera, koeficijent_pracenja_prsta);
            }
        }
        else if (bool_prst_gore && dozvoljenSwipe)
        {
            if (brzina_kretanja > granicna_vrednost_za_smanjenje_brzine || brzina_kretanja < -granicna_vrednost_za_smanjenje_brzine)
            {
                // Speed shrinks by 10% per frame above 2 and by 15% below it. Speed does not move
                // the content; it only times when to check for settling. Example: from 2.5, it
                // takes 3 frames to reach about 1.82, then about 16 more frames to fall under
                // 0.15.
                brzina_kretanja = Mathf.Lerp(brzina_kretanja, 0f, koeficijent_smanjenja_brzine);
            }
            else
            {
                brzina_kretanja = Mathf.Lerp(brzina_kretanja, 0f, koeficijent_smanjenja_brzine_2);
            }
 
            // The position closes 10% of its gap to the target each frame.
            objekat_koji_se_pomera.localPosition = Vector3.Lerp(objekat_koji_se_pomera.localPosition, krajnja_pozicija_objekta_koji_se_pomera, koeficijent_za_usporavanje_swipe_a);
 
            if (Mathf.Abs(brzina_kretanja) < 0.15f)
            {
                if (objekat_koji_se_pomera.localPosition.y < levo_kraj + 0.01f)
                {
                    krajnja_pozicija_objekta_koji_se_pomera.y = levo_kraj;
                }
                else if (objekat_koji_se_pomera.localPosition.y > desno_kraj - 0.01f)
                {
                    krajnja_pozicija_objekta_koji_se_pomera.y = desno_kraj;
                }
                else if (Mathf.Abs(objekat_koji_se_pomera.localPosition.y - krajnja_pozicija_objekta_koji_se_pomera.y) > 0.1f)
                {
                  // Still more than 0.1 from the target, so the speed is reset to 0.15 and the
                  // settling check runs again on the following frames.
                  brzina_kretanja = 0.15f;
                }
                else
                {
                    brzina_kretanja = 0f;
                    bool_prst_gore = false;
                    if (objekat_koji_se_pomera.localPosition != krajnja_pozicija_objekta_koji_se_pomera)
                    {
                        // Snaps the last small distance and ends the coast.
                        objekat_koji_se_pomera.localPosition = krajnja_pozicija_objekta_koji_se_pomera;
                    }
                }
            }
 
            // Hard limit: content more than 2 units past either end is put back at that distance,
            // and the target is set to the end itself.
            if (objekat_koji_se_pomera.localPosition.y > desno_kraj + 2f)
            {
                trenutna_pozicija_objekta_koji_se_pomera.y = desno_kraj + 2f;
                objekat_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
                krajnja_pozicija_objekta_koji_se_pomera.y = desno_kraj;
            }
            else if (objekat_koji_se_pomera.localPosition.y < levo_kraj - 2f)
            {
                trenutna_pozicija_objekta_koji_se_pomera.y = levo_kraj - 2f;
                objekat_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
                krajnja_pozicija_objekta_koji_se_pomera.y = levo_kraj;
            }
        }
    }
}

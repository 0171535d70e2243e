/*
 * Plays pet animations through one integer Animator parameter. Each niz_animacija entry maps an
 * index to a parameter value, a length, an optional delayed sound and whether it returns to idle.
 * Public methods stop any pending return and start an entry. Replaying the current entry first
 * writes 0, so the Animator sees a change. Cekaj waits for the entry's length, then replays the
 * idle family stored in kojiIdle, whose counters rotate between idle variants. Coroutines are
 * started by name, so StopCoroutine with the same name cancels them.
 */
using System;
using System.Collections;
using UnityEngine;

public class KontrolaAnimacijaTut : MonoBehaviour
{
    /// <summary>
    /// brojka_animacije is the value written to BrojAnimacije. duzina_animacije is how many seconds
    /// pass before the idle returns. broj_zvuka plays after kashnjenje_zvuka seconds.
    /// istaAnimacijaVisePuta allows restarting the entry that is already playing.
    /// </summary>
    [Serializable]
    public class Animacija
    {
        public string ime_animacije;

        public int brojka_animacije;

        public float duzina_animacije;

        public bool ima_zvuk;

        public int broj_zvuka;

        public float kashnjenje_zvuka;

        public bool istaAnimacijaVisePuta = true;

        public bool blokirajKlik = true;

        public bool vraca_se_u_idle = true;
    }

    public Animacija[] niz_animacija;
    public Animator avatarAnimator;
    public KontrolaZvuka pustiZvuk;

    private string imePromenljiveAnimatora = "BrojAnimacije";

    private int brojIdleStandardan;
    private int brojIdlePiski;
    private int brojIdleGladan;
    private int brojIdleUmoran;
    /// <summary>
    /// Index of the last entry started. It starts at 0, so even the first idle request gets the
    /// reset to 0.
    /// </summary>
    private int trenutnaAnimacija;
    /// <summary>
    /// Idle family that Cekaj goes back to; "razno" falls into the standard branch of PustiIdle.
    /// </summary>
    private string kojiIdle = "razno";
    private int brojIdlePrljaviZubi;
    /// <summary>
    /// Delay handed to PustiZvukSaKashnjenjem through a field, since that coroutine takes only the
    /// sound number; it is reset to 0 after use.
    /// </summary>
    private float kashnjenje;

    public GameObject trideSve;
    
    /// <summary>
    /// While true, Cekaj finishes without returning to idle, so the bedroom idle stays on.
    /// </summary>
    private bool idleSpavacaSoba;

    void Start()
    {
        Debug.Log("***** Kontrola Animacije Start ******* ");
    }

    /// <summary>
    /// Stops Cekaj now and again 0.05 s later, which also catches a Cekaj started within that
    /// window.
    /// </summary>
    public void ZaustaviCekanja()
    {
        StopCoroutine("Cekaj");
        StartCoroutine("ZaustaviOpet");
    }

    IEnumerator ZaustaviOpet()
    {
        yield return new WaitForSeconds(0.05f);
        StopCoroutine("Cekaj");
    }

    public void PustiAnimacijuBre(int anim)
    {
        StartCoroutine("PustiAnimaciju", anim);
    }

    IEnumerator PustiAnimaciju(int anim)
    {
        // Writing 0 and waiting at least one frame lets the Animator register a change, so the
        // same state can play again.
        if (anim == trenutnaAnimacija && niz_animacija[trenutnaAnimacija].istaAnimacijaVisePuta)
        {
            avatarAnimator.SetInteger(imePromenljiveAnimatora, 0);
            yield return new WaitForSeconds(0.001f);
        }

        trenutnaAnimacija = anim;
        PustiPravuAnimaciju(anim);
    }

    /// <summary>
    /// Only entries that return to idle schedule Cekaj. A pending sound is always stopped first, so
    /// the previous entry's delayed sound cannot play over this one.
    /// </summary>
    void PustiPravuAnimaciju(int anim)
    {
        avatarAnimator.SetInteger(imePromenljiveAnimatora, niz_animacija[anim].brojka_animacije);

        if (niz_animacija[anim].vraca_se_u_idle)
        {
            StopCoroutine("Cekaj");
            StartCoroutine("Cekaj", niz_animacija[anim].duzina_animacije);
        }

        StopCoroutine("PustiZvukSaKashnjenjem");
        if (niz_animacija[anim].ima_zvuk)
        {
            kashnjenje = niz_animacija[anim].kashnjenje_zvuka;
            StartCoroutine("PustiZvukSaKashnjenjem", niz_animacija[anim].broj_zvuka);
        }
            
    }

    IEnumerator Cekaj(float duzina)
    {
        Debug.Log("*********** ceka ******  " + duzina);
        yield return new WaitForSeconds(duzina);
        if (!idleSpavacaSoba)
            PustiIdle(kojiIdle);
    }

    IEnumerator PustiZvukSaKashnjenjem(int zvuk)
    {
        yield return new WaitForSeconds(kashnjenje);
        kashnjenje = 0;
        // The sound plays only while trideSve is active in the hierarchy.
        if(trideSve.activeInHierarchy)
        pustiZvuk.PustiZvuk(zvuk);
    }

    /// <summary>
    /// Each family counts its calls to pick a variant. For GladanPanda the counter gives entries 5,
    /// 5, 6, 5, 7, then 5, 6, 5, 7 again, because the reset at 4 is followed by the increment.
    /// PiskiMuSe gives 9, 9, 11, 9, 11 and so on, and UmoranPanda gives 15, 15, 16, 15, 16.
    /// PrekinuoTus only resets the hungry counter and plays nothing.
    /// </summary>
    public void PustiIdle(string odakle)
    {

        if (odakle == "PrekinuoTus")
        {
            brojIdleGladan = 0;
        }
        else if (odakle == "PiskiMuSe")
        {
            kojiIdle = "PiskiMuSe"; 
            if (brojIdlePiski == 2)
            {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(11);
                brojIdlePiski = 0;
            }
            else
            {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(9);
            }
            brojIdlePiski++;
        }
        else if (odakle == "GladanPanda")
        {
            kojiIdle = "GladanPanda"; // idle  5/6/7
            // Hungry idle also stops the petting loop and its sound.
            ZavrshioGolicanje();
            if (brojIdleGladan == 2)
            {
                StopCoroutine("Cekaj");
                // GameObject.Find only finds active objects, so an active object with exactly this
                // name must be in the scene.
                GameObject.Find("13.GladnaExt(24 i 25)").SendMessage("Podesi","24");
                PustiAnimacijuBre(6);
            }
            else if (brojIdleGladan == 4)
            {
                brojIdleGladan = 0;
                StopCoroutine("Cekaj");
                GameObject.Find("13.GladnaExt(24 i 25)").SendMessage("Podesi", "25");
                PustiAnimacijuBre(7);
            }
            else
            {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(5);
            }
            brojIdleGladan++;
        }
        else if (odakle == "UmoranPanda")
        {
            kojiIdle = "UmoranPanda";
            if (brojIdleUmoran == 2)
            {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(16);
                brojIdleUmoran = 0;
            }
            else
            {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(15);
            }
            brojIdleUmoran++;
        }
        else
        {
            // standardni idle
            kojiIdle = "razno";
            StopCoroutine("Cekaj");
            PustiAnimacijuBre(0);
            brojIdleStandardan++;
        }
    }

    public void helloAnim()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(1);
        brojIdleStandardan = 0;
    }

    /// <summary>
    /// Plays entry 3. After 5 s, PustiMazenjeEx1 starts a loop: entry 4, then entry 2 two seconds
    /// later, then entry 4 again three seconds after that. The loop runs until ZavrshioGolicanje
    /// cancels both the Invoke and the coroutine.
    /// </summary>
    public void PoceoGolicanje() {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(3);
        Invoke("PustiMazenjeEx1",5);
    }

    void PustiMazenjeEx1()
    {
        CancelInvoke("PustiMazenjeEx1");
        PustiAnimacijuBre(4);
        StartCoroutine("MazenjeExtended1");
    }

    IEnumerator MazenjeExtended1()
    {
        yield return new WaitForSeconds(2.0f); 
        PustiAnimacijuBre(2);
        Invoke("PustiMazenjeEx1",3);
    }

    /// <summary>
    /// Starts no animation of its own; it stops the petting loop and sound 8.
    /// </summary>
    public void ZavrshioGolicanje() {
        CancelInvoke("PustiMazenjeEx1"); // tamo kad je mazenje extended pusta ovu funkciju ponovo 
        StopCoroutine("MazenjeExtended1");
        brojIdleStandardan = 0;
        pustiZvuk.ZaustaviJedanZvuk(8);
    }


    public void JedeKrace()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(8);
        brojIdleStandardan = 0;
    }

    public void Pisanje() {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(12);
        brojIdleStandardan = 0;
    }


    public void OlaksaoSe() {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(13);
        brojIdleStandardan = 0;
        brojIdlePrljaviZubi = 3;
    }

    /// <summary>
    /// Entry 20 plays and the flag makes Cekaj end without an idle. The other sleep methods clear
    /// the flag before starting their entry.
    /// </summary>
    public void IdleSpavacaSoba() {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(20);
        brojIdleStandardan = 0;
        idleSpavacaSoba = true;
    }

    public void NaspavaoSe() {
        idleSpavacaSoba = false;
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(19);
        brojIdleStandardan = 0;
    }

    public void SpavaLoop() {
        idleSpavacaSoba = false;
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(18);
        brojIdleStandardan = 0;
    }

    public void PripremaSpavanja() {
        idleSpavacaSoba = false;
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(17);
        brojIdleStandardan = 0;
    }
}

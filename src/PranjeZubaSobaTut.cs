/*
 * The tutorial's bathroom and tooth-brushing HUD, on the HUD rooms 2 and 4: the tutorial's PranjeZubaSoba. A tap is a
 * press and a release on the same object, the HUD first, then the 3D room, as in SpavacaSobaTut. The toilet
 * ("ToiletsColl" or its door "Vrata") fills the bathroom meter once; the sink ("UmivaoniciKolider") opens the
 * brushing only after it, since the pet comes in needing the toilet. CloseDugme, shown when the teeth are clean, goes
 * back to the bathroom and shows the bedroom button, which opens the bedroom. Escape or SkipDugme skips the tutorial.
 * PalimKupatiloPoslePranjaZuba: the tutorial clears it on start; nothing reads it.
 */
using UnityEngine;

public class PranjeZubaSobaTut : MonoBehaviour
{
    public static bool PalimKupatiloPoslePranjaZuba;
    public KontrolaProtokaKrozEkraneTut kontrolaProtokaKrozEkrane;
    public KontrolaEnergijaTut energije;
    public Camera HudCamera;
    public Camera MainCamera;
    private string rez2dKamera;
    private string rez3dKamera;
    private bool pishkio;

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
            else if (!KontrolaDijaloga.aktivanDijalog)
            {
                kontrolaProtokaKrozEkrane.PreskociTutorijal();
            }
        }
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = Raycast(HudCamera);
            rez3dKamera = Raycast(MainCamera);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (rez2dKamera != string.Empty)
            {
                if (rez2dKamera == Raycast(HudCamera))
                {
                    KlikNa2DObjekat(rez2dKamera);
                }
            }
            else if (rez3dKamera == Raycast(MainCamera))
            {
                KlikNa3DObjekat(rez3dKamera);
            }
        }
    }

    void KlikNa3DObjekat(string imeObjekta)
    {
        if ((imeObjekta == "ToiletsColl" || imeObjekta == "Vrata") && !pishkio)
        {
            pishkio = true;
            energije.Pishkio();
        }
        else if (imeObjekta == "UmivaoniciKolider" && pishkio)
        {
            kontrolaProtokaKrozEkrane.PranjeZubaSoba();
        }
    }

    void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta == "CloseDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliSobuKupatilo();
            kontrolaProtokaKrozEkrane.UpaliDugmeSpavaca();
        }
        else if (imeObjekta == "SpavacaSobaDugme")
        {
            kontrolaProtokaKrozEkrane.UpaliSobuSpavacu();
        }
        else if (imeObjekta == "SkipDugme")
        {
            kontrolaProtokaKrozEkrane.PreskociTutorijal();
        }
    }

    /// <summary>
    /// The name of what a 30-unit ray from the camera through the pointer hits, or an empty string.
    /// </summary>
    string Raycast(Camera kamera)
    {
        RaycastHit hit;
        if (Physics.Raycast(kamera.ScreenPointToRay(Input.mousePosition + Vector3.forward * 4.71f), out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}

/*
 * The makeup painter, on the object "TexturePainter". While a brush is held and the pointer is
 * down, a ray from the main camera through the pointer that hits the bunny's face colours the
 * texels around the hit's texture coordinate in Komunikacija's makeup texture with the held
 * brush's colour; the remover whitens the glitter texture too. On leaving, both textures are
 * written where Komunikacija loads them, and the loader takes the player back to the room the
 * makeup room was opened from.
 */
using System.IO;
using UnityEngine;

public class TexturePainter : MonoBehaviour
{
    /// <summary>
    /// Set while a brush is held.
    /// </summary>
    public static bool farbanjeAktivno;
    public static bool puderAktivan;
    public static bool tribalAktivno;

    /// <summary>
    /// Set by the rooms when they open the makeup room, and the scene it was opened from.
    /// </summary>
    public static bool usaoUSminkanjeIzDnevne;
    public static int usaoUSminkanjeIzKojeScene;

    /// <summary>
    /// The bunny's face; only hits on it paint.
    /// </summary>
    public Collider lice;
    /// <summary>
    /// Radius of a brush stroke, in texels.
    /// </summary>
    public int poluprecnik = 12;
    public GameObject Loader;
    public GameObject objekatZaSlushanje;

    Color bojaCetke = Color.white;
    bool skidanje;

    /// <summary>
    /// The remover paints white (no makeup); any other brush paints its own material's colour.
    /// </summary>
    public void UzetaCetka(string imeCetke)
    {
        skidanje = imeCetke == "CetkaSkidanje";
        bojaCetke = skidanje ? Color.white : GameObject.Find(imeCetke).GetComponent<Renderer>().material.color;
    }

    void Update()
    {
        if (!(farbanjeAktivno || puderAktivan || tribalAktivno) || !Input.GetMouseButton(0))
        {
            return;
        }
        RaycastHit hit;
        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit) && hit.collider == lice)
        {
            Komunikacija komunikacija = NadjiKomunikaciju();
            Oboji(komunikacija.tekturaZaSminku, hit.textureCoord);
            if (skidanje)
            {
                Oboji(komunikacija.tekturaZaSminkuGlitter, hit.textureCoord);
            }
        }
    }

    void Oboji(Texture2D tekstura, Vector2 uv)
    {
        int cx = (int)(uv.x * tekstura.width);
        int cy = (int)(uv.y * tekstura.height);
        for (int y = cy - poluprecnik; y <= cy + poluprecnik; y++)
        {
            for (int x = cx - poluprecnik; x <= cx + poluprecnik; x++)
            {
                if ((x - cx) * (x - cx) + (y - cy) * (y - cy) <= poluprecnik * poluprecnik)
                {
                    tekstura.SetPixel(x, y, bojaCetke);
                }
            }
        }
        tekstura.Apply();
    }

    /// <summary>
    /// Keeps the makeup (Komunikacija loads these files on the next start) and goes back.
    /// </summary>
    public void SacuvajNaKraju()
    {
        Komunikacija komunikacija = NadjiKomunikaciju();
        string folder = Application.persistentDataPath + "/EmmaPhotos/";
        File.WriteAllBytes(folder + "tempPhoto.png", komunikacija.tekturaZaSminku.EncodeToPNG());
        File.WriteAllBytes(folder + "tempPhotoGlitter.png", komunikacija.tekturaZaSminkuGlitter.EncodeToPNG());
        BeetweenScenesManager.sceneToLoad = usaoUSminkanjeIzKojeScene;
        Loader.SetActive(true);
    }

    /// <summary>
    /// Sent by the bunny's idle state (SkriptaZaStanjaSlushanjamakeUp).
    /// </summary>
    public void UkljuciSlusanje(string odakle)
    {
        objekatZaSlushanje.SetActive(true);
    }

    Komunikacija NadjiKomunikaciju()
    {
        return GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
    }
}

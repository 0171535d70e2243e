/*
 * Paints by stamping sprite decals while the pointer is held on the object named DeteKolajder. A
 * press that passes the tutorial checks starts loop sound 2. While the press lasts, each hit's
 * texture coordinate becomes a local position where two decals spawn, limited by a minimum
 * interval and a per-brush spacing. On release the parent is asked to save the image, and enabling
 * or disabling the component notifies the parent and toggles the collider child.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(LineRenderer))]

 
public class KontrolaLakiranja : MonoBehaviour
{
    public KontrolaZvuka sounds;
    public static int kojiPrst=1;
    /// <summary>
    /// Strips any 0x or # prefix, then reads the first eight hex digits as red, green, blue and
    /// alpha bytes, so "#80FF0040" gives (128, 255, 0, 64). Fewer than eight digits make Substring
    /// throw.
    /// </summary>
    public static Color hexToColor(string hex)
    {
        hex = hex.Replace("0x", "");//in case the string is formatted 0xFFFFFF
        hex = hex.Replace("#", "");//in case the string is formatted #FFFFFF
        byte a = byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
        byte b = byte.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
        byte c = byte.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
        byte d = byte.Parse(hex.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
        return new Color32(a, b, c, d);
    }


    
    private void PodesiMaskeZaNokte()
    {
        for (int i = 0; i < maskeIspredZaNokte.Length; i++)
            maskeIspredZaNokte[i].SetActive(false);
    }
    
    private LineRenderer lineRenderer;
    private List<Vector3> linePoints = new List<Vector3>();
    private Camera thisCamera;
    public float startWidth = 1.0f;
    public float endWidth = 1.0f;
    /// <summary>
    /// Minimum distance between consecutive stamps, in holderDecals local units; PodesiCetkicu
    /// overwrites it on every press.
    /// </summary>
    public float threshold = 0.001f;
    private int lineCount;
    /// <summary>
    /// Starts far from any real point so the first sample of a stroke always passes the distance
    /// check; it is reset on each press.
    /// </summary>
    private Vector3 lastPos = Vector3.one * float.MaxValue;
    private bool poceoLakiranje;
    
    public GameObject deteKolajder;

    public Camera MainCamera;

    public GameObject[] maskeIspredZaNokte;

    public Transform holderDecals;
    public Transform holderDecalsMask;
    private string rez3dKamera = string.Empty;

    /// <summary>
    /// Time of the last stamp; with a 0.05 s delta, at most one pair of decals spawns per 0.05 s.
    /// </summary>
    private float vremeInstanciranja;
    private float vremeDeltaInstanciranje = 0.05f;
    public GameObject brushDecal;

    private Color bojaDecal;

    private Vector3 scaleDecal=new Vector3(1.2f,1.2f,1.2f);
    /// <summary>
    /// Brush type read by PodesiCetkicu on each press, where values 0 to 3 select the decal scale
    /// and spacing.
    /// </summary>
    public static int tipCetkice=0;

    /// <summary>
    /// True only for strokes whose initial press hit a MeshCollider with UVs; stamping requires it.
    /// </summary>
    private bool crtaj = false;

    public Transform pomTrans;
    public MainMenuManikir menuManikir;

    void Awake()
    {
        thisCamera = canvasCam;
    }

    void OnEnable()
    {
        // Reads the saved colour and index from PlayerPrefs; if the keys are missing, the default
        // colour and index 0 are used.
        bojaDecal = hexToColor(PlayerPrefs.GetString("TrenutnoSelektovanaBojaLaka", "FF006EFF"));
        int index = PlayerPrefs.GetInt("TrenutnoSelektovanIndexLaka",0);
        // Glitter is on for even indexes and for any index above 23: 4 turns it on, 5 turns it off
        // and 25 turns it on.
        if(index>23 || index%2==0)
        {
            BojenjeNoktijuSve.glitterUkljucen = true;
        }
        else
        {
            BojenjeNoktijuSve.glitterUkljucen = false;
        }

        // Tells the parent painting has started, hides the masks, enables the collider child and
        // shows the first child for one second.
        transform.parent.SendMessage("UpalioLakiranje");
        PodesiMaskeZaNokte();
        deteKolajder.SetActive(true);
        transform.GetChild(0).gameObject.SetActive(true);
        Invoke("UgasiDete", 1.0f);
    }

    void UgasiDete()
    {
        transform.GetChild(0).gameObject.SetActive(false);
    }
    void OnDisable()
    {
        // Messages the parent only while one exists; DontRequireReceiver avoids an error when
        // nothing handles the message.
        if (transform.parent != null)
        {
            transform.parent.SendMessage("UgasioLakiranjeEkran", SendMessageOptions.DontRequireReceiver);
            deteKolajder.SetActive(false);
            transform.GetChild(0).gameObject.SetActive(false);
        }
    }
	// Use this for initialization
	void Start ()
    {
     
	}

    public void SacuvaoSliku()
    {
        UpdateLine();
    }


    void PodesiCetkicu()
    {
        // Types outside 0 to 3 keep the previous scale and threshold. Type 2 uses the smallest
        // decal with almost no spacing, while type 3 uses a medium decal spaced more than one unit
        // apart.
        vremeDeltaInstanciranje = 0.05f;
        if (tipCetkice == 0)
        {
            scaleDecal = new Vector3(1.2f, 1.2f, 1.2f);
            threshold = 0.001f;
        }
        else if (tipCetkice == 1)
        {
            scaleDecal = new Vector3(0.6f, 0.6f, 0.6f);
            threshold = 0.001f;
        }
        else if (tipCetkice == 2)
        {
            scaleDecal = new Vector3(0.3f, 0.3f, 0.3f);
            threshold =0.00001f;
        }
        else if (tipCetkice == 3)
        {
            scaleDecal = new Vector3(0.6f, 0.6f, 0.6f);
            threshold = 1.0f;
        }
    }

    void PustiZvuk()
    {
     
    }
	// Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
            if (rez3dKamera == "DeteKolajder")
            {
                // During an active tutorial a stroke may start only in states 3 and 6, and each of
                // those first reports to menuManikir through its own callback.
                if (!MainMenuManikir.tutorijalManikirAktivan || (MainMenuManikir.tutorijalManikirAktivan && (MainMenuManikir.stanjeTutorijalaManikir == 3 || MainMenuManikir.stanjeTutorijalaManikir == 6)))
                {
                    if (MainMenuManikir.tutorijalManikirAktivan && MainMenuManikir.stanjeTutorijalaManikir == 3)
                    {
                        menuManikir.BojioPrviPrstTutorijal();
                    }
                    if (MainMenuManikir.tutorijalManikirAktivan && MainMenuManikir.stanjeTutorijalaManikir == 6)
                    {
                        menuManikir.BojioDrugiPrstTutorijal();
                    }
                    // The loop sound and poceoLakiranje start even if the UV test fails; in that
                    // case crtaj stays false and the stroke spawns nothing.
                    poceoLakiranje = true;
                    sounds.PustiLoop(2);
                    Vector3 uvWorldPosition = Vector3.zero;
                    if (HitTestUVPosition(ref uvWorldPosition))
                    {
                        lastPos = Vector3.one * (float.MaxValue);
                        lineCount = 0;
                        PodesiCetkicu();
                        crtaj = true;
                    }
                }
            }
        }
        if (Input.GetKeyUp(KeyCode.G))
        {
            BojenjeNoktijuSve.glitterUkljucen =! BojenjeNoktijuSve.glitterUkljucen;
        }

        // A release ends only a stroke that actually started: it stops loop 2, clears the stroke
        // state and asks the parent to save through SamoSacuvajSlikuLak.
        if (Input.GetMouseButtonUp(0) && poceoLakiranje  )
        {
            sounds.ZaustaviJedanZvuk(2);
            crtaj = false;
            linePoints.Clear();
            poceoLakiranje = false;
            transform.parent.SendMessage("SamoSacuvajSlikuLak");
        }
        if (poceoLakiranje)
        {
            Vector3 uvWorldPosition = Vector3.zero;
            string rez3d = RaycastFunct3DCamera(Input.mousePosition);

            // A stamp needs the pointer still over DeteKolajder, a valid UV hit, an active stroke
            // and at least 0.05 s since the previous stamp.
            if (rez3d == "DeteKolajder" && HitTestUVPosition(ref uvWorldPosition) && crtaj && vremeInstanciranja + vremeDeltaInstanciranje < Time.time)
            {
                Vector3 tempWorldPos = uvWorldPosition;

                float distance = Vector3.Distance(lastPos, tempWorldPos);
                // make sure this new sample is far enough away
                // from the last recorded sample to be interesting
                if (distance <= threshold)
                {
                    // Returning here skips the rest of Update, which at this point holds only the
                    // stamping step.
                    return;
                }
                lastPos = tempWorldPos;

                vremeInstanciranja = Time.time;
                // Spawns two decals at the same position and scale: a coloured one under
                // holderDecals, and one under holderDecalsMask that is coloured when glitter is on
                // and white otherwise.
                GameObject p=Instantiate(brushDecal, Vector3.zero, Quaternion.identity) as GameObject;
                p.transform.parent = holderDecals;
                p.transform.localPosition = uvWorldPosition;
                p.transform.localScale = scaleDecal;
                p.GetComponent<SpriteRenderer>().color = bojaDecal;
                if(BojenjeNoktijuSve.glitterUkljucen)
                {
                    GameObject p1 = Instantiate(brushDecal, Vector3.zero, Quaternion.identity) as GameObject;
                    p1.transform.parent = holderDecalsMask;
                    p1.transform.localPosition = uvWorldPosition;
                    p1.transform.localScale = scaleDecal;
                    p1.GetComponent<SpriteRenderer>().color = bojaDecal;
                }
                else
                {
                    GameObject p1 = Instantiate(brushDecal, Vector3.zero, Quaternion.identity) as GameObject;
                    p1.transform.parent = holderDecalsMask;
                    p1.transform.localPosition = uvWorldPosition;
                    p1.transform.localScale = scaleDecal;
                    p1.GetComponent<SpriteRenderer>().color = Color.white;
                }
            }
        }
    }

    void UpdateLine()
    {

      

    }

    bool HitTestUVPosition(ref Vector3 uvWorldPosition)
    {
        RaycastHit hit;
        Vector3 cursorPos = MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));

        int layer_mask = 256;

        layer_mask = ~layer_mask;
        Vector3 pomVektor=Input.mousePosition;
        Ray cursorRay = MainCamera.ScreenPointToRay(pomVektor+Vector3.forward*4.71f);
        Debug.DrawRay(cursorRay.origin, cursorRay.direction, Color.red);
        // Casts with no distance limit and accepts only a MeshCollider that has a mesh, because
        // textureCoord needs one.
        if (Physics.Raycast(cursorRay.origin, cursorRay.direction, out hit))
        {
            MeshCollider meshCollider = hit.collider as MeshCollider;
            if (meshCollider == null || meshCollider.sharedMesh == null)
            {
                return false;
            }
            Vector2 pixelUV = new Vector2(hit.textureCoord.x, hit.textureCoord.y);
            Debug.Log(hit.textureCoord.x + " i " + hit.textureCoord.y);
            // Scales UV 0..1 by 10 and offsets it by orthographicSize, so with a size of 5 the UV
            // (0.5, 0.2) becomes (0, -3) and the full range spans -5 to 5.
            uvWorldPosition.x = pixelUV.x * 10-canvasCam.orthographicSize;
            uvWorldPosition.y = pixelUV.y*10-canvasCam.orthographicSize;
            uvWorldPosition.z = 0.0f;

            return true;
        }
        else
        {
            return false;
        }
    }

    string RaycastFunct3DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray cursorRay = MainCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        // Returns the name of the first object hit within 30 units, or an empty string if nothing
        // is hit.
        if (Physics.Raycast(cursorRay, out hit, 30f))
        {
            return hit.transform.name;
        }
        return string.Empty;

    }

    public Camera canvasCam;
}

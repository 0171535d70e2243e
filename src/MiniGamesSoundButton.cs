using UnityEngine;

/// <summary>
/// Klasa koja upravlja prikazivanjem/sakrivanjem dugmeta na ekranu koje omogucava iskljucivanje/ukljucivanje zvuka.
/// </summary>
public class MiniGamesSoundButton : MonoBehaviour
{
    public GameObject SoundOFFLabel;

    string rez2dKamera;

    public static GameObject soundButtonInstance = null;

    /// <summary>
    /// Metoda koja se poziva koja se poziava prilikom instanciranja objekta.
    /// </summary>
	void Start ()
    {
        soundButtonInstance = gameObject;
	}

    /// <summary>
    /// Metoda koja se poziva prilikom aktiviranja objekta.
    /// </summary>
    void OnEnable()
    {
        SetUpButtonLook();
    }

    /// <summary>
    /// Metoda koja se poziva prilikom svakog frejma.
    /// </summary>
    void Update()
    {

        if (Input.GetMouseButtonDown (0)) { //PRITISAK NA MOUSE
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
		} else if(Input.GetMouseButtonUp(0))
        {
			string trenutnaKamera = RaycastFunct2DCamera(Input.mousePosition);
			if (rez2dKamera == trenutnaKamera) {
				KlikNa2DObjekat(trenutnaKamera);
			}
		}
    }

    /// <summary>
    /// Metoda koja se poziva kada neko klikne na objekat kamere..
    /// </summary>
    void KlikNa2DObjekat(string imeObjekta)
    {
       
        if(imeObjekta == "SoundOnOffDugme")
        {
            SoundButtonClicked();
        }

    }

    /// <summary>
    /// Metoda koja namestava izgled dugmeta.
    /// </summary>
    void SetUpButtonLook()
    {

        if (PlayerPrefs.GetInt("MuzikaOn", 1) == 1)
        {
            SoundOFFLabel.SetActive(false);
        }
        else
        {
            SoundOFFLabel.SetActive(true);
        }

    }

    /// <summary>
    /// Metod koja se poziva prilikom pritiska na dugme ON/OFF music i omogucava ukljucivanje/iskljucivanje muzike.
    /// </summary>
    public void SoundButtonClicked()
    {
        if (PlayerPrefs.GetInt("MuzikaOn", 1) == 1){
            PlayerPrefs.SetInt("MuzikaOn", 2);
            AudioListener.volume = 0f;
            SettingsEkran.muzika = false;
        }else{
            PlayerPrefs.SetInt("MuzikaOn", 1);
            AudioListener.volume = 1f;
            SettingsEkran.muzika = true;
        }
        SetUpButtonLook();
    }

    private string RaycastFunct2DCamera(Vector3 tach)
    {
        Ray ray;
        RaycastHit hit;
        ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast (ray, out hit, 30)) {
			return hit.transform.name;
		} else {
			return "";
		}
    }
}

using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class SviranjeKlaviraSoba : MonoBehaviour
{
    public Transform Velicina3DModela;			//3D model pande
    public Transform Panda3DModel;				//3D model pande
    public KontrolaZvuka kojiZvuk;				//Skripta za kontrolu kojih zvukova
    public GameObject novcic;
    public GameObject zvezdiceEfekat;
    private Komunikacija kom;					//Skripta za komunikciju sa ostalim SDK-ovima i servisima
    private int brojPogodaka = 1;

    //Funkcija koja pokrece funkcije za podesavanje pande
    void PodesiModelIKameru()
    {
        PodesiModel();                  //Funkcija koja podesava velicinu modela
        PodesiKameruZaSobu();           //Funkcija koja podesava fov kamere za sobu
    }

    //Funkcija koja podesava panda model
    private void PodesiModel()
    {
        int velicinaPande = PlayerPrefs.GetInt("VelicinaPande", 1); //Uzima velicinu pande koju je izabrao igrac,default na srednju
    }

    //Funkcija koja menja fovove
    private void PodesiKameruZaSobu()
    {
    }

    //--------------------------------------------
    //Poziva se pri aktivaciji skripte
    void OnEnable()
    {
        StartCoroutine("upaliGitaru");
        if (GameObject.Find("Komunikacija") != null)
            kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        if (kom != null)
            kom.LogujFlurryDogadjaj("SviranjeKlaviraEkran");  //Logujemo flurry da je igrac usao u ovu sobu

        kojiZvuk.ZaustaviSveZvuke();   //Kada se ekran upali gasimo sve zvukove da bismo podesili za sobu

        PodesiModelIKameru();   //Pozivamo funkciju koja treba da resuje stvari vezane za fovove i velicine
        InvokeRepeating("DodajNovcice", 15f, 15f);
    }

    void OnDisable()
    {
        StopCoroutine("upaliGitaru");
        CancelInvoke("DodajNovcice");
        PlayerPrefs.SetInt("brojKoina", CoinsKontroler.brojKoina);
        if (novcic != null)
        {
            novcic.SetActive(false);
        }
    }

    public void DodajNovcice()
    {
        StartCoroutine("DajNovcic", 0.7f);
    }

    IEnumerator DajNovcic(float time)
    {
        novcic.SetActive(true);
        kojiZvuk.PustiZvuk(1);
        yield return new WaitForSeconds(time);
        GameObject zvez = GameObject.Instantiate(zvezdiceEfekat);
        novcic.SetActive(false);
        novcic.transform.GetChild(0).position = new Vector3(100f, 0f, 0f);
        CoinsKontroler.brojKoina += 2;
    }

    IEnumerator upaliGitaru()
    {
        yield return new WaitForSeconds(0.15f);
    }
}

using UnityEngine;

/// <summary>
/// Klasa koja menja vrednosti pozicija objekata odredjenih elemenata u zavinosti od toga da li je neko pobedio ili ne da bi se na toj poziciji iscrpala objava . ("Win", "X" ("O"))..
/// </summary>
public class PodesiPorukuIksOks : MonoBehaviour
{
    public GameObject singlePlayerManager;

    public Transform porukaX;
    public Transform porukaY;
    public Transform porukaWon;


	void OnEnable()
    {	
		if(singlePlayerManager.activeInHierarchy &&  porukaX.gameObject.activeInHierarchy)
        {
            porukaX.localPosition = new Vector3(-2.334f, 0.21f, 0);
            porukaY.localPosition = new Vector3(-2.334f, 0.21f, 0);
            porukaWon.localPosition = new Vector3(-0.29f, -1.51f, 0);
        }
        else
        {
            porukaX.localPosition = new Vector3(-2.334f, -0.63f, 0);
            porukaY.localPosition = new Vector3(-2.334f, -0.63f, 0);
            porukaWon.localPosition = new Vector3(-0.29f, -2.57F, 0);
        }
	}
}

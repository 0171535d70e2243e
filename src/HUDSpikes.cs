/*
 * When Escape is released and Komunikacija.Chartboost is not set, opens the pause screen and stops
 * time. Otherwise it asks the Komunikacija object to run SkloniChartboost.
 */
using UnityEngine;

public class HUDSpikes : MonoBehaviour {
	public GameObject HUD;
	public GameObject pauzaGame;


	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape))
		{
			if(!Komunikacija.Chartboost)
			{
				HUD.SetActive(false);
				pauzaGame.SetActive(true);
				Time.timeScale = 0f;
			}
			else if( GameObject.Find("Komunikacija"))
			{
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}
		}
	}
}

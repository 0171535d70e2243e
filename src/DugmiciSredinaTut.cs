/*
 * Spreads four buttons evenly across the HUD camera's width, inset 0.57 world units from each
 * edge; it runs once in Start and can be called again.
 */
using UnityEngine;

public class DugmiciSredinaTut : MonoBehaviour {

    public Camera HUDCamera;
    public Transform[] dugmiciEnergija;

    // Use this for initialization
    void Start () {
        PodesiDugmice();
    }

    /// <summary>
    /// The array needs at least four entries, and only x is changed. Example: screen edges at world
    /// x -5 and 5 give minX -4.43, maxX 4.43 and razmak 2.953. The buttons land at -4.43, -1.477,
    /// 1.477 and 4.43.
    /// </summary>
    public void PodesiDugmice() 
    {
        float maxX = HUDCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x - 0.57f;
        float minX = HUDCamera.ScreenToWorldPoint(new Vector3(0, 0, 0)).x + 0.57f;
        dugmiciEnergija[0].position = new Vector3(minX, dugmiciEnergija[0].position.y, dugmiciEnergija[0].position.z);
        float razmak = (maxX - minX) / 3f;
        dugmiciEnergija[1].position = new Vector3(minX + razmak, dugmiciEnergija[1].position.y, dugmiciEnergija[1].position.z);

        dugmiciEnergija[2].position = new Vector3(maxX - razmak, dugmiciEnergija[2].position.y, dugmiciEnergija[2].position.z);
        dugmiciEnergija[3].position = new Vector3(maxX, dugmiciEnergija[3].position.y, dugmiciEnergija[3].position.z);
    }
	

}

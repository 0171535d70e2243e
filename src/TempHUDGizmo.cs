/*
 * Draws a yellow editor wire box 10 high, 5.625 wide (10 ÷ 16/9) and 100 deep.
 */
using UnityEngine;

public class TempHUDGizmo : MonoBehaviour {
	void OnDrawGizmos(){
		Gizmos.color = Color.yellow;
		float aspect = 16f / 9f;
		// cube height =10, width=10/aspect, depth = 100;
		Gizmos.DrawWireCube(transform.position, new Vector3(10f / aspect, 10, 100f));
	}

}

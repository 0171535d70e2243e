/*
 * On Start, sets x to the screen's left edge in world space, keeping y and z.
 */
using UnityEngine;

public class zalepiLevoSmash : MonoBehaviour
{
		public Camera GlavnaKamera;
		void Start()
		{
		transform.position=new Vector3(GlavnaKamera.ScreenToWorldPoint(new Vector3(0,0)).x,transform.position.y,transform.position.z);
		}
}

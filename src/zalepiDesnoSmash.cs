/*
 * On Start, moves the object to the world x of the screen's right edge, keeping y and z.
 */
using UnityEngine;

public class zalepiDesnoSmash : MonoBehaviour
{
	public Camera GlavnaKameran;
	void Start()
	{
		transform.position=new Vector3(GlavnaKameran.ScreenToWorldPoint(new Vector3(Screen.width,0)).x  ,transform.position.y,transform.position.z);
	}
	}

/*
 * Each frame, places the object at one of four fixed finger anchors, chosen by kojiPrst (any value
 * above 2 uses the fourth), shifted by its grandparent's local position times multiplyCoef.
 */
using UnityEngine;

public class ProracunajSvojuPoziciju : MonoBehaviour 
{
	public int kojiPrst;
	public float multiplyCoef = 10.0f;
	
	void Start () 
	{
		
	}
	
	public void PodesiPrst(int koji)
	{
		kojiPrst = koji;
	}
	
	void Update () 
	{
		Vector3 offset = transform.parent.parent.localPosition;
		Vector3 vek;
		if(kojiPrst == 0)
		{
			vek = new Vector3(-102.5f,-2.8f,-9.3f);
		}
		else
		if(kojiPrst == 1)
		{
			vek = new Vector3(-97.5f,-2.8f,-9.3f);
		}
		else
		if(kojiPrst == 2)
		{
			vek = new Vector3(-102.5f,1.8f,-9.3f);
		}
		else
		{
			vek = new Vector3(-97.5f,1.8f,-9.3f);
		}
		
		transform.position = vek +  offset*multiplyCoef;
	}
}

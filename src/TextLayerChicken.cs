/*
 * Applies the inspector's sorting layer name and order to this object's Renderer at Start, and
 * again whenever RefreshText is called.
 */
using UnityEngine;

public class TextLayerChicken : MonoBehaviour {

	public int sortingOrder;
	public string NazivLayera= "Default";
	// Use this for initialization
	void Start () {

		GetComponent<Renderer>().sortingLayerName = NazivLayera;
		GetComponent<Renderer>().sortingOrder = sortingOrder;

	}

	public void RefreshText()
	{
		GetComponent<Renderer>().sortingLayerName = NazivLayera;
		GetComponent<Renderer>().sortingOrder = sortingOrder;
	}
}

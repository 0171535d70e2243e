/*
 * At Start, writes sortingID to the renderer's sorting layer name and sortingLayer to its sorting
 * order. RefreshText must be called after either field changes at runtime.
 */
using UnityEngine;

public class textLayers : MonoBehaviour
{

		public int sortingLayer;
		public string sortingID = "Default";

		void Start ()
		{ //text automatski se smesta na layer.
				GetComponent<Renderer> ().sortingLayerName = sortingID;
				GetComponent<Renderer> ().sortingOrder = sortingLayer;
		}

		public void RefreshText ()
		{
				GetComponent<Renderer> ().sortingLayerName = sortingID;
				GetComponent<Renderer> ().sortingOrder = sortingLayer;
		}
}

/*
 * At start rewrites two textures in place so that every pixel not exactly white becomes fully
 * transparent while keeping its colour, and then uploads them with Apply. GetPixels needs both
 * textures to be readable.
 */
using UnityEngine;

public class SrediTekstureSminkanje : MonoBehaviour
{
    public Texture2D tekstura;
    public Texture2D teksturaUsta;

	// Use this for initialization
	void Start () {
        Color[] boja = tekstura.GetPixels();
        
        for(int i=0; i<boja.Length; i++)
        {
            if(boja[i] != Color.white)
            {
    		    boja[i].a = 0f;
            }
        }
        tekstura.SetPixels(boja);
        tekstura.Apply();
        
        
        Color[] bojaUsta = teksturaUsta.GetPixels();
        
        for(int i=0; i<bojaUsta.Length; i++)
        {
            if(bojaUsta[i] != Color.white)
            {
    		    bojaUsta[i].a = 0f;
            }
        }
        teksturaUsta.SetPixels(bojaUsta);
        teksturaUsta.Apply();
        

	}
	
}

/*
 * Each time the object is enabled, sets both particle systems to emit 60 per second, and then
 * after 3 seconds winds emission down over 100 short steps.
 */
using UnityEngine;
using System.Collections;

public class UgasiEmisijuPartiklaKonfetiRaste : MonoBehaviour 
{
	public ParticleSystem par1;
	public ParticleSystem par2;
	
    void OnEnable()
    {
        par1.emissionRate = 60;
        par1.emissionRate = 60;
        par2.emissionRate = 60;
        par2.emissionRate = 60;
        
        StartCoroutine("Ugasi");
    }
    
    IEnumerator Ugasi()
    {
        yield return new WaitForSeconds(3f);
        
        // Each step subtracts 0.3 twice from each rate, so 100 steps remove 60 and bring both
        // rates to about zero.
        for(int i=0; i< 100; i++)
        {
            yield return new WaitForSeconds(0.01f);
            
            par1.emissionRate -= 0.3f;
            par1.emissionRate -= 0.3f;
            par2.emissionRate -= 0.3f;
            par2.emissionRate -= 0.3f;


        }
        
        
    }

}

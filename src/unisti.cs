/*
 * Removes the object vreme seconds after it starts: destroyed when UnistiUgasi is set, otherwise
 * deactivated.
 */
using UnityEngine;
using System.Collections;

public class unisti : MonoBehaviour {

public float vreme;

public bool UnistiUgasi;	

	void Start () {

	  	StartCoroutine("Unisti");
	}
	
	    /// <summary>
	    /// Deactivating an object stops its coroutines, so an object that is reused restarts its
	    /// timer here each time it is enabled again.
	    /// </summary>
	    void OnEnable()
		{
			if(!UnistiUgasi)
			{
  	         StartCoroutine("Unisti");
			}
		}

	
		IEnumerator Unisti()
		{
				 yield return new WaitForSeconds(vreme);
			    
				if(UnistiUgasi)
				{
  			         Destroy(this.gameObject);
				}
				else
				{
					 this.gameObject.SetActive(false);
				}
		}
	
}

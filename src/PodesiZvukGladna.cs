/*
 * Sets the attached AudioSource to anim24 for the string "24" and to anim25 for any other value,
 * including null.
 */
using UnityEngine;

public class PodesiZvukGladna : MonoBehaviour {

	public AudioClip anim24;
	public AudioClip anim25;

	public void Podesi(string pom){
		if (pom == "24") {
			GetComponent<AudioSource>().clip = anim24;
		} else {
			GetComponent<AudioSource>().clip = anim25;
		}
	}

}

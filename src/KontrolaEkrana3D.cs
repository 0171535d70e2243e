/*
 * Switches the 3D room. Every sobe3D entry is hidden, then the one numberOfRooms maps the index to
 * is shown: 0→0, 1→0, 2→1. sve3D is hidden only for index 1.
 */
using UnityEngine;



public class KontrolaEkrana3D : MonoBehaviour {

	public GameObject[] sobe3D;	
	int[] numberOfRooms={0,0,1};
	public GameObject sve3D;


	private void UkljuciSobu(int soba) {
		for(int i=0;i<sobe3D.Length;i++)
		{
			sobe3D[i].SetActive(false);
		}
		sobe3D[numberOfRooms[soba]].SetActive(true);


		if(soba==1)
			sve3D.SetActive(false);
		else
			sve3D.SetActive(true);
	}
	
	public void PromeniSobu(int soba) {
		UkljuciSobu(soba);
	}

	private void UgasiSveSobe() {
		sobe3D[0].SetActive(false);
		sobe3D[1].SetActive(false);
	}
	public void UgasiSve() {
		UgasiSveSobe();
		sve3D.SetActive(false);
	}


}//KontrolaEkrana3D class

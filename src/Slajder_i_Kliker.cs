/*
 * Scrolls a horizontal strip of buttons, which the user drags or steps with two arrow objects;
 * input comes from raycasts through HUDCamera. Update is a state machine over three flags. A press
 * arms a tap; moving past 0.2 turns the press into a drag; a release either passes the tapped
 * child's index to Kliknuto_Dugme or starts a coast. While coasting, the speed decays, the strip
 * eases toward a target, and the target snaps once to a 1-unit grid between levo_kraj and
 * desno_kraj. Zadnja_pozicija sets those ends from the number of buttons and places the strip.
 */
using UnityEngine;
using System.Collections;

public class Slajder_i_Kliker : MonoBehaviour {

	public Transform strelicaLevoKategorije, strelicaDesnoKategorije;
	
	public Transform objekat_koji_se_pomera;
	public Transform parent_od_dugmica;
	public Transform pozadina_za_kliktanje;

	private bool pustena_animacija_dugmeta = false;
    private Transform transform_koji_se_animira;


	public Camera HUDCamera;

	public Transform InterfejsSkripta;

    private Transform temp_transform;


	/// <summary>
	/// Once the coasting speed falls below this value, a grid snap target is chosen.
	/// </summary>
	private float granicna_brzina = 2f;
	/// <summary>
	/// Set when a snap target has been picked during a coast. It is cleared only on a drag release,
	/// so each drag coast snaps at most once.
	/// </summary>
	private bool prosao_kroz_petlju = false;
	/// <summary>
	/// Holds the sign of the last drag release speed: false after a positive speed, true after a
	/// negative one. It picks the snap side when the speed is exactly 0.
	/// </summary>
	private bool prethodno_isao_na_desno = true;
	private float korak;
	private float levo_kraj;
	private float desno_kraj;

	/// <summary>
	/// Pointer movement in world units, on either axis, beyond which a press stops counting as a
	/// tap.
	/// </summary>
	private float granica_za_klik = 0.2f;
	private float razlika_po_x;
	private float razlika_po_y;
	private float brzina_kretanja;

	/// <summary>
	/// bool_prst_dole means pressed on a button or the background and not yet released.
	/// bool_prst_gore means released and coasting. potencijalni_klik means the current press may
	/// still be a tap.
	/// </summary>
	private bool bool_prst_dole= false;
	private bool bool_prst_gore= false;
	private bool potencijalni_klik= false;

	private Vector3 pocetna_pozicija_misa;
	private Vector3 trenutna_pozicija_misa;

	private Vector3 pocetna_pozicija_objekta_koji_se_pomera;
	private Vector3 trenutna_pozicija_objekta_koji_se_pomera;
	private Vector3 krajnja_pozicija_objekta_koji_se_pomera;
	
	private Vector3 temp_pozicija_misa;
	private Vector3 granica_pozicije;

	/// <summary>
	/// Strip x applied by Setuj_Vrednosti. The default of 1.5 equals desno_kraj.
	/// </summary>
	private float zadnja_zabelezena_pozicija  = 1.5f;



	
	void Prst_Dole_Na_Dugme(int indeks){
		
	}
	
	void Prst_Gore_Dugme(){
		
    }
    public void Dugme_Selektovano(int indeks)
    {

    }

    public void Deselektuj_Sve_Dugmice()
    {


    }
	
	private void Klik_na_dole_na_dugme(Transform dugme){
		


        transform_koji_se_animira = dugme;

		temp_transform = dugme;


	}

	private void Kliknuto_Dugme(int indeks_dugmeta){
		


        Debug.Log("Kliknuto dugme sa indeksom : " + indeks_dugmeta);

		// deselektuj sve dugmice
		Deselektuj_Sve_Dugmice ();

	}


	private void Kliknuto_OK(){
		
		// deselektuj sve dugmice
		Deselektuj_Sve_Dugmice ();
	}


	private void Kliknuto_Back(){

		// deselektuj sve dugmice
		Deselektuj_Sve_Dugmice ();
		
	}

	private void Kliknuto_Unlock(){
		
		
	}

	private void Kliknuto_Get_It_Sivo(){

	
	}

	private void Kliknuto_Get_It_Zeleno(){
		
		
	}






	/// <summary>
	/// Arrow step: moves the target one unit left of the strip's current x and starts a coast. The
	/// speed of -1 makes any snap round toward desno_kraj minus whole steps.
	/// </summary>
	void KliknutoDesnoKategorije(){

		brzina_kretanja = -1.0f;
        krajnja_pozicija_objekta_koji_se_pomera.x = objekat_koji_se_pomera.localPosition.x + brzina_kretanja;
        
        bool_prst_gore = true;
        potencijalni_klik = false;

        StopCoroutine("CekajKlik");
        StartCoroutine("CekajKlik");

    }


	/// <summary>
	/// Mirror of the right step: target one unit to the right, with a positive speed.
	/// </summary>
	void KliknutoLevoKategorije(){

		brzina_kretanja = 1.0f;
        krajnja_pozicija_objekta_koji_se_pomera.x = objekat_koji_se_pomera.localPosition.x + brzina_kretanja;

        bool_prst_gore = true;
		potencijalni_klik = false;

        StopCoroutine("CekajKlik");
        StartCoroutine("CekajKlik");

    }

	IEnumerator CekajKlik() {
		yield return new WaitForSeconds(0.5f);
	}

	/// <summary>
	/// Sets the scroll range from the button count. For 10 buttons, levo_kraj = -10 + 5.5 = -4.5
	/// and desno_kraj = 1.5, giving seven 1-unit stops. With 4 buttons both ends are 1.5.
	/// </summary>
	void Setuj_Vrednosti(int broj_elemenata){

        korak = 1f;


		levo_kraj = -broj_elemenata + 5.5f;
        Debug.Log("br elemenata = " + broj_elemenata);
        Debug.Log("Levi kraj = "+ levo_kraj);
        



		desno_kraj = 1.5f;

		// Start, current and target all take the placed position, so the first drag or coast
		// begins at rest here.
		objekat_koji_se_pomera.localPosition = new Vector3 (zadnja_zabelezena_pozicija, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
        trenutna_pozicija_objekta_koji_se_pomera = new Vector3 (objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
		pocetna_pozicija_objekta_koji_se_pomera = new Vector3 (objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
		krajnja_pozicija_objekta_koji_se_pomera = new Vector3 (objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);

	}

	/// <summary>
	/// Setuj_Vrednosti is called only here in this class. Until this runs, both ends are 0.
	/// </summary>
	public void Zadnja_pozicija(float poz_x){

        zadnja_zabelezena_pozicija = poz_x;


        Setuj_Vrednosti(parent_od_dugmica.childCount);
       

    }



	void OnEnable(){
	}
	
	void Update () {

        
        

        // A press matters only if the ray hits a button child, the background or an arrow.
        if (Input.GetMouseButtonDown (0)) {

			Ray ray = HUDCamera.ScreenPointToRay (Input.mousePosition);
			
			RaycastHit hitInfo;
            
            if (Physics.Raycast (ray, out hitInfo)) {

                StopCoroutine("CekajKlik");

                // The extra pass, where i equals childCount, tests the background once after all
                // the buttons.
                for (int i = 0; i < parent_od_dugmica.childCount + 1; i++) {

					if (i < parent_od_dugmica.childCount) {
						if (hitInfo.transform == parent_od_dugmica.GetChild (i)) {
							
							// A press during a coast does not arm a tap. It only grabs the strip.
							if (!bool_prst_gore) {
								potencijalni_klik = true;
								Prst_Dole_Na_Dugme (i);
							}
							
							bool_prst_dole = true;
							bool_prst_gore = false;
							
							// Mouse and strip positions are recorded here. Dragging adds the
							// mouse's x offset to this start x.
							pocetna_pozicija_misa = HUDCamera.ScreenToWorldPoint (Input.mousePosition);
							trenutna_pozicija_misa = pocetna_pozicija_misa;
							
							trenutna_pozicija_objekta_koji_se_pomera = new Vector3 (objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
							pocetna_pozicija_objekta_koji_se_pomera = new Vector3 (objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
							
							razlika_po_x = 0f;
							razlika_po_y = 0f;
						}
					} else if (hitInfo.transform == pozadina_za_kliktanje) {
						
						if (!bool_prst_gore) {
							potencijalni_klik = true;
						}
						
						bool_prst_dole = true;
						bool_prst_gore = false;
						
						pocetna_pozicija_misa = HUDCamera.ScreenToWorldPoint (Input.mousePosition);
						trenutna_pozicija_misa = pocetna_pozicija_misa;
						
						trenutna_pozicija_objekta_koji_se_pomera = new Vector3 (objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
						pocetna_pozicija_objekta_koji_se_pomera = new Vector3 (objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
						
						razlika_po_x = 0f;
						razlika_po_y = 0f;
					}
				}
				
				if (hitInfo.transform == strelicaLevoKategorije) {

					// Arrow presses clear both strip flags so the held branch does not drag. The
					// arrow is remembered for the release check.
					bool_prst_dole = false;
					bool_prst_gore = false;
					
					
					potencijalni_klik = true;
					
					Klik_na_dole_na_dugme (strelicaLevoKategorije);
					
				} else if (hitInfo.transform == strelicaDesnoKategorije) {

					
					bool_prst_dole = false;
					bool_prst_gore = false;
					
					potencijalni_klik = true;
					
					Klik_na_dole_na_dugme (strelicaDesnoKategorije);
					
				}


			}
			
		} else if (Input.GetMouseButtonUp (0)) {

			
			Prst_Gore_Dugme ();
			
			if(pustena_animacija_dugmeta){
				transform_koji_se_animira.GetComponent<Animation>()["Bounce3"].time = 0f;
				transform_koji_se_animira.GetComponent<Animation>().Play("Bounce3");
				pustena_animacija_dugmeta = false;
			}

			// A release that is still a tap is resolved by a new raycast. A release after a drag
			// computes a fling speed.
			if(bool_prst_dole && potencijalni_klik) {



				bool_prst_dole = false;
				
				bool_prst_gore = true;

                Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);

                RaycastHit hitInfo;

                if (Physics.Raycast(ray, out hitInfo)) { 

                    for (int i = 0; i < parent_od_dugmica.childCount; i++)
                    {

                        if (i < parent_od_dugmica.childCount)
                        {
                            if (hitInfo.transform == parent_od_dugmica.GetChild(i))
                            {

                                Kliknuto_Dugme(i);


                            }
						}

					}

				}



			} else if(bool_prst_dole){
				
				prosao_kroz_petlju = false;

                // The speed is based on how far the strip still lags behind the pointer. A lag of
                // 0.3 at a deltaTime of 0.02 gives 0.05*0.3/0.02 = 0.75, so the target is 0.75
                // beyond the current x.
                brzina_kretanja = 0.05f * (trenutna_pozicija_objekta_koji_se_pomera.x - objekat_koji_se_pomera.localPosition.x) / Time.deltaTime;
                
                bool_prst_dole = false;
				
				bool_prst_gore = true;
				
				// Released past an end: the target is that end and a small speed points back
				// inside.
				if(objekat_koji_se_pomera.localPosition.x < levo_kraj){
					
					krajnja_pozicija_objekta_koji_se_pomera.x = levo_kraj;
                    brzina_kretanja = 0.1f;

                } else if(objekat_koji_se_pomera.localPosition.x > desno_kraj){
					
					krajnja_pozicija_objekta_koji_se_pomera.x = desno_kraj;
                    brzina_kretanja = -0.1f;

                } else {
					krajnja_pozicija_objekta_koji_se_pomera.x = objekat_koji_se_pomera.localPosition.x + brzina_kretanja;
				}
				
				if(brzina_kretanja > 0f){
					prethodno_isao_na_desno = false;
				} else if(brzina_kretanja < 0f){
					prethodno_isao_na_desno = true;
				}

            } else if (potencijalni_klik) {


				Ray ray = HUDCamera.ScreenPointToRay (Input.mousePosition);
				
				RaycastHit hitInfo;
				
				if (Physics.Raycast (ray, out hitInfo)) {

                    // The arrow step fires only if the release lands on the same arrow that was
                    // pressed.
                    if (hitInfo.transform == temp_transform) {


                        if (hitInfo.transform == strelicaLevoKategorije) {



                            KliknutoLevoKategorije();


                        } else if (hitInfo.transform == strelicaDesnoKategorije) {


                            KliknutoDesnoKategorije();

                        }
                    }
				}
			}
			
		} else if(bool_prst_dole){
			

			
			trenutna_pozicija_misa = HUDCamera.ScreenToWorldPoint (Input.mousePosition);
			
			razlika_po_x = trenutna_pozicija_misa.x - pocetna_pozicija_misa.x;
			razlika_po_y = trenutna_pozicija_misa.y - pocetna_pozicija_misa.y;
			
			
			if(potencijalni_klik) {
				
				// Past 0.2 the press becomes a drag and can no longer tap.
				if(razlika_po_x > granica_za_klik || razlika_po_x < -granica_za_klik || razlika_po_y > granica_za_klik || razlika_po_y < -granica_za_klik){
                    Debug.Log("a ovde a je li bre");
                    potencijalni_klik = false;
					Prst_Gore_Dugme();
				}
				
			}
			
			if(!potencijalni_klik) {
                Debug.Log("a ovde a je li bre 2");

                // Within 0.25 past an end the strip follows freely. Farther out, the target is
                // held 0.1 past the end: with levo_kraj -4.5, dragging to -4.9 gives -4.6.
                trenutna_pozicija_objekta_koji_se_pomera.x = razlika_po_x + pocetna_pozicija_objekta_koji_se_pomera.x;
				
				if(trenutna_pozicija_objekta_koji_se_pomera.x < levo_kraj - 0.25f){
					trenutna_pozicija_objekta_koji_se_pomera.x = levo_kraj - 0.1f;
				}
				
				if(trenutna_pozicija_objekta_koji_se_pomera.x > desno_kraj + 0.25f){
					trenutna_pozicija_objekta_koji_se_pomera.x = desno_kraj + 0.1f;
				}
				
				// Easing 10% per frame smooths the pointer jitter.
				objekat_koji_se_pomera.localPosition = Vector3.Lerp(objekat_koji_se_pomera.localPosition, trenutna_pozicija_objekta_koji_se_pomera, 0.1f);
				
			}
			
		} else if(bool_prst_gore) {
			
			
			// The speed loses 10% each frame while the strip moves 17% of the way to its target.
			brzina_kretanja = Mathf.Lerp(brzina_kretanja, 0f, 0.1f);




            objekat_koji_se_pomera.localPosition = Vector3.Lerp(objekat_koji_se_pomera.localPosition, krajnja_pozicija_objekta_koji_se_pomera, 0.17f);
			
			
			// The snap runs once, and only for a target strictly inside the range.
			if(Mathf.Abs(brzina_kretanja) < granicna_brzina && prosao_kroz_petlju == false && krajnja_pozicija_objekta_koji_se_pomera.x > levo_kraj && krajnja_pozicija_objekta_koji_se_pomera.x  < desno_kraj){
				
                

                if (Mathf.Abs(brzina_kretanja) > 0.2f)
                {
                    
                    if (brzina_kretanja > 0f)
                    {
                        int brojac = 0;
                        // This rounds up to the grid. With levo_kraj -4.5, a target of -2.3 stops
                        // at n = 3, giving -1.5.
                        for (; krajnja_pozicija_objekta_koji_se_pomera.x > (levo_kraj + brojac * korak); brojac++)
                        {

                        }
                        krajnja_pozicija_objekta_koji_se_pomera.x = brojac * korak + levo_kraj ;
                        Debug.Log("krajnja_pozicija_objekta_koji_se_pomera : " + krajnja_pozicija_objekta_koji_se_pomera.x.ToString());
                        prosao_kroz_petlju = true;
                    } else if (brzina_kretanja < 0f)
                    {
                        int brojac = 0;
                        // This rounds down from desno_kraj. With 1.5, a target of -2.3 stops at n
                        // = 4, giving -2.5.
                        for (; krajnja_pozicija_objekta_koji_se_pomera.x < (desno_kraj - brojac * korak); brojac++)
                        {

                        }
                        krajnja_pozicija_objekta_koji_se_pomera.x = desno_kraj - brojac * korak ;
                        Debug.Log("krajnja_pozicija_objekta_koji_se_pomera : " + krajnja_pozicija_objekta_koji_se_pomera.x.ToString());
                        prosao_kroz_petlju = true;
                    }
                }
                else
                {

                    int brojac = 0;

                    // Slow release: the side comes from the sign, or from the previous direction
                    // when the speed is 0.
                    if (brzina_kretanja > 0f || (brzina_kretanja == 0f && prethodno_isao_na_desno == false))
                    {
                        // Setting 1.5 keeps the coast going about 22 frames (1.5·0.9^22 ≈ 0.148).
                        // That gives the easing time to close the gap before the final stop.
                        brzina_kretanja = 1.5f;
                        for (; krajnja_pozicija_objekta_koji_se_pomera.x > (levo_kraj + brojac * korak); brojac++)
                        {

                        }
                        krajnja_pozicija_objekta_koji_se_pomera.x = brojac * korak + levo_kraj ;
                        Debug.Log("krajnja_pozicija_objekta_koji_se_pomera : " + krajnja_pozicija_objekta_koji_se_pomera.x.ToString());
                        prosao_kroz_petlju = true;
                    } else if (brzina_kretanja < 0f || (brzina_kretanja == 0f && prethodno_isao_na_desno == true))
                    {
                        brzina_kretanja = -1.5f;
                        for (; krajnja_pozicija_objekta_koji_se_pomera.x < (desno_kraj - brojac * korak); brojac++)
                        {

                        }
                        krajnja_pozicija_objekta_koji_se_pomera.x = desno_kraj - brojac * korak ;
                        Debug.Log("krajnja_pozicija_objekta_koji_se_pomera : " + krajnja_pozicija_objekta_koji_se_pomera.x.ToString());
                        prosao_kroz_petlju = true;
                    }
                }
				
			} else if(Mathf.Abs(brzina_kretanja) < 0.15f){

				
				// A strip that has settled past an end is sent back to that end before it may
				// stop.
				if(objekat_koji_se_pomera.localPosition.x < levo_kraj - 0.001f){
					
					krajnja_pozicija_objekta_koji_se_pomera.x = levo_kraj;
					
				} else if(objekat_koji_se_pomera.localPosition.x > desno_kraj + 0.001f){
					
					krajnja_pozicija_objekta_koji_se_pomera.x = desno_kraj;
					
				} else {
					
					// Stop: ending the coast and placing the strip exactly on the target removes
					// the easing remainder.
					brzina_kretanja = 0f;
					bool_prst_gore = false;
					
					if(objekat_koji_se_pomera.localPosition != krajnja_pozicija_objekta_koji_se_pomera){
						objekat_koji_se_pomera.localPosition = krajnja_pozicija_objekta_koji_se_pomera;
					}
					
				}
				
				
				
			}
			
			// Hard limit: the strip never rests more than 0.5 past either end, and it is then
			// aimed back at that end.
			if(objekat_koji_se_pomera.localPosition.x > (desno_kraj + 0.5f)){
				
				trenutna_pozicija_objekta_koji_se_pomera.x = desno_kraj + 0.5f;
				
				objekat_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
				krajnja_pozicija_objekta_koji_se_pomera.x = desno_kraj;
				
			} else if(objekat_koji_se_pomera.localPosition.x < (levo_kraj - 0.5f)){
				
				trenutna_pozicija_objekta_koji_se_pomera.x = levo_kraj - 0.5f;
				
				objekat_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
				krajnja_pozicija_objekta_koji_se_pomera.x = levo_kraj;
				
			}
			
		}

	}

	

}

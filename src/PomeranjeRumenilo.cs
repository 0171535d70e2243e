/*
 * Drags a blush brush, meaning any object whose name contains CetkaRumenilo. Press picks it up and
 * sets TexturePainter.farbanjeAktivno. While held, it follows the mouse, tilts, and feeds its x
 * into the bunny animator's pozicijaXRumenilo; release restores it. A press and release on the
 * same blush arrow scrolls the blush carousel instead.
 */
using UnityEngine;

public class PomeranjeRumenilo : MonoBehaviour {

	public Animator zechicaAnimator;

	Transform cetkaTransform;


	string rez3dKamera;


	Vector3 PozicijaMisPocetna;
	Vector3 PozicijaMisKrajnja;
	bool poceoCetka;



	Vector3 pocetnaPozCetka;


	Transform cetkaJedna;


	public TexturePainter painter;

	public PodesiCetke podesiCetke;



	bool prethodnoLevo=true;


	void Start () {
		

	}


	void Update () {



		if (Input.GetMouseButtonDown (0)) {


			PozicijaMisPocetna = Input.mousePosition;

			rez3dKamera = RaycastFunct3DCamera (Input.mousePosition);

			if (rez3dKamera.Contains ("CetkaRumenilo")) {
				painter.UzetaCetka (rez3dKamera);


				PoceoJeHranu ();
				poceoCetka = true;


				if (PozicijaMisPocetna.x < 0) {
					prethodnoLevo = false;
				} else {
					prethodnoLevo = true;
				}

			}
		}
			
		if (poceoCetka) {

			Vector3 pozMisa = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 2.41f));


			cetkaJedna.position = pozMisa;


			// The value is unclamped, 20 per unit around 0.5: x −0.025 gives 0, x 0.025 gives 1,
			// and larger offsets go beyond that range.
			zechicaAnimator.SetFloat ("pozicijaXRumenilo", pozMisa.x*20f+0.5f);


			float angle = Mathf.Clamp (pozMisa.x * 400f, -90f, 90f);
			cetkaJedna.transform.rotation = Quaternion.Euler (0, 0, angle);


			if (prethodnoLevo) {
				if (pozMisa.x < 0f) {

					prethodnoLevo = false;
				}
			} else {
				if (pozMisa.x >=0f) {
					prethodnoLevo = true;
				}
			}


		}




		if(Input.GetMouseButtonUp (0)){

			PozicijaMisKrajnja = Input.mousePosition;



			string rez1 = RaycastFunct3DCamera (Input.mousePosition);


			// A release after a drag is never treated as an arrow click.
			if (poceoCetka) {
				poceoCetka = false;
				ZavrshioJeHranu ();
			} else if (rez1 == rez3dKamera) {
				KlikNa3DObjekat (rez1);
			}

		}

	}


	void KlikNa3DObjekat (string imeObjekta) {

		if (imeObjekta == "StrelicaRumeniloDesno") {
			podesiCetke.PomeriSveDesno ();
		} else if (imeObjekta == "StrelicaRumeniloLevo") {
			podesiCetke.PomeriSveLevo ();
		}

	}

	void PoceoJeHranu(){

		Debug.Log ("PoceoJeHranu");

		// The brush is found again by the hit name, so blush brush names must be unique.
		cetkaJedna=GameObject.Find (rez3dKamera).transform;


		pocetnaPozCetka=cetkaJedna.position;



		// The collider is disabled so raycasts made while holding pass by the brush; it is
		// re-enabled on release.
		cetkaJedna.GetComponent<BoxCollider> ().enabled = false;



		TexturePainter.farbanjeAktivno = true;



	}


	void ZavrshioJeHranu(){

		TexturePainter.farbanjeAktivno = false;

		cetkaJedna.position = pocetnaPozCetka;
		cetkaJedna.transform.rotation = Quaternion.Euler (0, 0, 23.4f);


		cetkaJedna.GetComponent<BoxCollider> ().enabled = true;

		// 0.5 is what the formula above gives for x 0, the centred pose.
		zechicaAnimator.SetFloat ("pozicijaXRumenilo", 0.5f);


	}


	private string RaycastFunct3DCamera(Vector3 tach)
	{

		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(tach+ Vector3.forward*4.71f);

		// Zrak, ray, koji krece iz pozicije misa a ide u pravcu kamere.
		if (Physics.Raycast(ray, out hit, 30f))
		{
			return hit.transform.name;//za ime objekta u trodimenzionom prostoru

		}
		return string.Empty;
	}



}

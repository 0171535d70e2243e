/*
 * Drags an eyeshadow brush over the bunny's face. On press, a hit on an object whose name contains
 * CetkaSenka picks it up, tells the painter and raises a static painting flag. While held, the
 * brush follows the mouse at a fixed depth, tilts, and drives the bunny's animator floats; release
 * puts it back. A press and release on the same arrow scrolls the carousel through PodesiCetke
 * instead.
 */
using UnityEngine;

public class PomeranjeCetke : MonoBehaviour {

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

			if (rez3dKamera.Contains ("CetkaSenka")) {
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


			// Both floats are clamped to −1..1: x 0.004 gives 0.6, and y −0.15 gives −7.5 + 7.5 =
			// 0.
			float brojConX = Mathf.Clamp (pozMisa.x * 150f, -1f, 1f);
			float brojConY = Mathf.Clamp (pozMisa.y * 50f+7.5f, -1f, 1f);


			zechicaAnimator.SetFloat ("pozicijaXSenka", brojConX);

			zechicaAnimator.SetFloat ("pozicijaYSenka", brojConY);


			// Tilt is 400° per unit, capped at ±90°, so x 0.1 gives 40°.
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


			// Releasing after a drag never counts as an arrow click.
			if (poceoCetka) {
				poceoCetka = false;
				ZavrshioJeHranu ();
			} else if (rez1 == rez3dKamera) {
				KlikNa3DObjekat (rez1);
			}

		}

	}


	void KlikNa3DObjekat (string imeObjekta) {

		if (imeObjekta == "StrelicaSenkaDesno") {
			podesiCetke.PomeriSveDesno ();
		} else if (imeObjekta == "StrelicaSenkaLevo") {
			podesiCetke.PomeriSveLevo ();
		}

	}

	void PoceoJeHranu(){

		Debug.Log ("PoceoJeHranu");

		cetkaJedna=GameObject.Find (rez3dKamera).transform;


		pocetnaPozCetka=cetkaJedna.position;


		// The collider stays off while the brush is held, so raycasts go past it.
		cetkaJedna.GetComponent<BoxCollider> ().enabled = false;

		// The ten characters of CetkaSenka are skipped, so CetkaSenka7 gives 7, which is below 14
		// and selects farbanjeAktivno. A name without a numeric suffix makes int.Parse throw.
		int broj = int.Parse (rez3dKamera.Substring (10));


		if (broj < 14) {
			TexturePainter.farbanjeAktivno = true;
		} else {
			TexturePainter.tribalAktivno = true;
		}

			

	}


	void ZavrshioJeHranu(){

		TexturePainter.tribalAktivno = false;
		TexturePainter.farbanjeAktivno = false;

		cetkaJedna.position = pocetnaPozCetka;
		cetkaJedna.transform.rotation = Quaternion.Euler (0, 0, 23.4f);


		cetkaJedna.GetComponent<BoxCollider> ().enabled = true;

		zechicaAnimator.SetFloat ("pozicijaXSenka", 0f);
		zechicaAnimator.SetFloat ("pozicijaYSenka", -1f);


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

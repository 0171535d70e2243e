/*
 * Drags the powder brush, the object named exactly CetkaPuder. Press picks it up and sets
 * TexturePainter.puderAktivan. While held, it follows the mouse, tilts, and drives the same
 * animator floats as the eyeshadow brushes. Release clears the flag and returns the brush to its
 * stored position and resting rotation. There are no arrows here, so releases trigger no clicks.
 */
using UnityEngine;

public class PomeranjePuder : MonoBehaviour {

	public Animator zechicaAnimator;

	Transform cetkaTransform;


	string rez3dKamera;


	Vector3 PozicijaMisPocetna;
	Vector3 PozicijaMisKrajnja;
	bool poceoCetka;



	Vector3 pocetnaPozCetka;


	Transform cetkaJedna;


	public TexturePainter painter;



	bool prethodnoLevo=true;


	void Start () {


	}


	void Update () {



		if (Input.GetMouseButtonDown (0)) {


			PozicijaMisPocetna = Input.mousePosition;

			rez3dKamera = RaycastFunct3DCamera (Input.mousePosition);

			if (rez3dKamera == "CetkaPuder") {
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


			float brojConX = Mathf.Clamp (pozMisa.x * 150f, -1f, 1f);
			// Unlike the eyeshadow brushes, y may reach 1.2: y 0 gives 7.5, which is clamped to
			// 1.2.
			float brojConY = Mathf.Clamp (pozMisa.y * 50f+7.5f, -1f, 1.2f);


			zechicaAnimator.SetFloat ("pozicijaXSenka", brojConX);

			zechicaAnimator.SetFloat ("pozicijaYSenka", brojConY);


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


			if (poceoCetka) {
				poceoCetka = false;
				ZavrshioJeHranu ();
			}
		}

	}


	void PoceoJeHranu(){

		Debug.Log ("PoceoJePuder");

		// GameObject.Find looks up the name the ray hit, so the brush's name must be unique in the
		// scene.
		cetkaJedna=GameObject.Find (rez3dKamera).transform;


		pocetnaPozCetka=cetkaJedna.position;


		// The collider is disabled while held so rays pass by the brush.
		cetkaJedna.GetComponent<BoxCollider> ().enabled = false;



		TexturePainter.puderAktivan = true;



	}


	void ZavrshioJeHranu(){

		Debug.Log ("ZavrsioJePuder");
		TexturePainter.puderAktivan = false;

		cetkaJedna.position = pocetnaPozCetka;
		// This resting rotation differs from the flat 23.4° tilt used by the other brushes.
		cetkaJedna.transform.rotation = Quaternion.Euler (54.74f, 291.17f, 0);


		cetkaJedna.GetComponent<BoxCollider> ().enabled = true;

		// The animator floats return to 0 and −1 once the brush is put down.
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

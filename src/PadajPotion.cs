/*
 * Moves a spawned item along a quadratic Bezier arc from where it spawned to a landing point near
 * the floor, and leaves it there. Start picks the target and builds the curve once through
 * Setuj_Bezijera. Update then advances the curve parameter each frame while skace is true, and
 * snaps the item to the target at the end.
 */
using UnityEngine;

public class PadajPotion : MonoBehaviour
{
	
	private float BezierTime;
	private float ControllX;
	private float ControllY;
	private float CurveX;
	private float CurveY;
	private float StartX;
	private float StartY;
	private float EndX;
	private float EndY;
	
	private Vector3 Pocetna;
	private float zPozicija;
	private float zoffset;
	
	private bool skace;
	private Transform tTrans;
	
	private Vector3 krajnja_pozicija;
	private float normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1;
	
	// Use this for initialization
	void Start ()
	{		
		tTrans = transform;
		Pocetna = transform.position;
		// The target is fixed in code with small random offsets, so repeated items land slightly
		// apart.
		krajnja_pozicija = new Vector3 (100 + Random.Range (-1f, 1f), -4 + Random.Range (0.06f, 0.15f), 0);
		Debug.Log ("pocinje da skace na " + krajnja_pozicija);
		Setuj_Bezijera ();
	}
	
	private void Setuj_Bezijera ()
	{
		BezierTime = 0;
		StartX = tTrans.position.x;
		StartY = tTrans.position.y;
		EndX = krajnja_pozicija.x;
		EndY = krajnja_pozicija.y;
		// The divisor lies between -1.7 and -1.3, which moves the control point from the start
		// toward the end: StartX 0, EndX 100 and divisor -1.5 give ControllX 66.7. For StartY 2
		// and EndY -4, ControllY is 6, so the path rises before it falls.
		ControllX = StartX + ((StartX - EndX) / Random.Range (-1.3f, -1.7f));
		ControllY = StartY + ((StartY - EndY) / 1.5f);
		
		if (tTrans.name == "Hrana0(Clone)") {
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.4f;
		} else if (tTrans.name == "Hrana1(Clone)") {
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.5f;
		} else if (tTrans.name == "Hrana2(Clone)") {
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 1.7f;
		} else if (tTrans.name == "Hrana3(Clone)") {
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace = 2f;
		} 
		
		skace = true;
	}
	
	// Update is called once per frame
	void Update ()
	{	
		if (skace) {
			// The coefficient sets the flight time, since t reaches 1 after 1/k seconds: 2 lands
			// in 0.5 s, and the default 1 lands in 1 s.
			BezierTime += normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace * Time.deltaTime; //sec
	
			//  x in t:
			//	    x = (1-t)^2 * StartX + 2t(1-t) * ControllX + t^2 * EndX
			CurveX = (1 - BezierTime) * (1 - BezierTime) * StartX + 2 * BezierTime * (1 - BezierTime) * ControllX + BezierTime * BezierTime * EndX;
	
			//  y in t:
			//	    y = (1-t)^2 * StartY + 2t(1-t) * ControllY + t^2 * EndY
			CurveY = (1 - BezierTime) * (1 - BezierTime) * StartY + 2 * BezierTime * (1 - BezierTime) * ControllY + BezierTime * BezierTime * EndY;
	
			tTrans.position = new Vector3 (CurveX, CurveY, zPozicija);
			// The flight ends within 0.15 of the target on both axes, or once y drops below -4.02.
			// The snap then removes the remaining gap.
			if ((Mathf.Abs (tTrans.transform.position.x - krajnja_pozicija.x) < 0.15f && Mathf.Abs (tTrans.transform.position.y - krajnja_pozicija.y) < 0.15f) || tTrans.transform.position.y < -4.02) {
				Debug.Log ("zavrsio skok");
				skace = false;
				tTrans.transform.position = krajnja_pozicija;
			}
		}
	}
}

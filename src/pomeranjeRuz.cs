/*
 * Lets the player drag a lipstick brush picked by a press raycast: while held it follows the
 * pointer, tilts, drives pozicijaYRuz and sets TexturePainter's static painting flag; release puts
 * it back. A press and release on the same arrow without a drag shifts the brushes through
 * PodesiCetke.
 */
using UnityEngine;
using UnityEngine.UI;

public class PomeranjeRuz : MonoBehaviour {

	public Animator zechicaAnimator;
	private Transform cetkaTransform;
	private string rez3dKamera;
	private Vector3 PozicijaMisPocetna;
	private Vector3 PozicijaMisKrajnja;
	private bool poceoCetka = false;
	private Vector3 pocetnaPozCetka;
	private Transform cetkaJedna;
	public TexturePainter painter;
	private bool prethodnoLevo = true;
	private string aktivanKarmin = string.Empty;
	public PodesiCetke podesiCetke;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0))
		{
			PozicijaMisPocetna = Input.mousePosition;
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
			// Substring match, so any object whose name contains CetkaRuz counts as a brush.
			if (rez3dKamera.Contains("CetkaRuz"))
			{
				aktivanKarmin = rez3dKamera;
				painter.UzetaCetka(rez3dKamera);
				PoceoJeHranu();
				poceoCetka = true;
				if (PozicijaMisPocetna.x < 0)
				{
					prethodnoLevo = false;
				}else{
					prethodnoLevo = true;
				}

			}
		}
		if (poceoCetka)
		{
			// Depth 2.41 fixes the brush plane; y maps through y*8.1967+1.729 clamped to ±2, e.g.
			// y = -0.1 gives about 0.91.
			Vector3 worldPosition = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 2.41f));
			cetkaJedna.position = worldPosition;

			float clampanaVelicinaY   = Mathf.Clamp(worldPosition.y*8.1967f+1.729f, -2f, 2f);
			zechicaAnimator.SetFloat("pozicijaYRuz",clampanaVelicinaY);

			// Tilt is x*400 degrees capped at ±90, so x = 0.1 gives 40 and x = 0.3 gives 90.
			float clampanaVelicinaRot   = Mathf.Clamp(worldPosition.x*400.0f, -90f, 90f);
			cetkaJedna.transform.rotation = Quaternion.Euler(0, 0, clampanaVelicinaRot);

			if (prethodnoLevo)
			{
				if (worldPosition.x < 0 )
				{
					prethodnoLevo = false;
				}
			}else{
				if (worldPosition.x >= 0)
				{
					prethodnoLevo = true;
				}
			}
		}

		if (Input.GetMouseButtonUp(0))
		{
			PozicijaMisKrajnja = Input.mousePosition;

			string rez3dKameraKraj = RaycastFunct3DCamera(Input.mousePosition);

			if (poceoCetka)
			{
				poceoCetka = false;
				ZavrshioJeHranu();
			} else {
				// A click counts only when press and release hit the same object; two misses give
				// two empty names, which KlikNa3DObjekat ignores.
				if (rez3dKameraKraj == rez3dKamera)
				{
					KlikNa3DObjekat(rez3dKameraKraj);
				}
			} 
		}
	}
	
	void KlikNa3DObjekat(string imeObjekta)
	{
		if (imeObjekta == "StrelicaRuzDesno")
		{
			podesiCetke.PomeriSveDesno();
		}
		else if (imeObjekta == "StrelicaRuzLevo")
		{
			podesiCetke.PomeriSveLevo();
		}
	}

	void PoceoJeHranu()
	{
		Debug.Log("PoceoJeHranu");
		cetkaJedna = GameObject.Find(rez3dKamera).transform;
		pocetnaPozCetka = cetkaJedna.position;
		// The collider is off while carried so raycasts pass through the brush; ZavrshioJeHranu
		// turns it back on and restores position and rotation.
		cetkaJedna.GetComponent <BoxCollider>().enabled = false;
		TexturePainter.farbanjeAktivno = true;
	}
	void ZavrshioJeHranu()
	{
		TexturePainter.farbanjeAktivno = false;
		cetkaJedna.position = pocetnaPozCetka;
		cetkaJedna.transform.rotation = Quaternion.Euler(0, 0, 0);
		cetkaJedna.GetComponent <BoxCollider>().enabled = true;
		zechicaAnimator.SetFloat("pozicijaYRuz",0);
	}

	string RaycastFunct3DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay (tach+Vector3.forward*4.71f);

		if (Physics.Raycast (ray, out hit, 30)) {
			return hit.transform.name;
		}
		return string.Empty;
	}
}

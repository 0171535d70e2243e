/*
 * Same drag scheme for one brush named exactly CetkaSkidanje: while held it follows the pointer,
 * tilts, and drives pozicijaXSenka and pozicijaYSenka; release restores the brush and sets those
 * values to 0 and -1. There is no click handling.
 */
using UnityEngine;
using UnityEngine.UI;

public class PomeranjeSkidanje : MonoBehaviour {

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

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0))
		{
			PozicijaMisPocetna = Input.mousePosition;
			rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
			if (rez3dKamera == "CetkaSkidanje")
			{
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
			Vector3 worldPosition = Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 2.41f));
			cetkaJedna.position = worldPosition;

			// X maps through x*150 clamped to ±1, e.g. x = 0.005 gives 0.75; Y through y*50+4.9
			// clamped to -1..1.2, e.g. y = -0.08 gives 0.9.
			float clampanaVelicinaX   = Mathf.Clamp(worldPosition.x*150f, -1f, 1f);
			float clampanaVelicinaY   = Mathf.Clamp(worldPosition.y*50f+7.5f-2.6f, -1.0f, 1.2f);
			zechicaAnimator.SetFloat("pozicijaXSenka",clampanaVelicinaX);
			zechicaAnimator.SetFloat("pozicijaYSenka",clampanaVelicinaY);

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
			}
		}
	}
	void PoceoJeHranu()
	{
		Debug.Log("PoceoJeSkidanje");
		// Finds an active object with the hit name; its collider is then disabled so raycasts pass
		// through the carried brush.
		cetkaJedna = GameObject.Find(rez3dKamera).transform;
		pocetnaPozCetka = cetkaJedna.position;
		cetkaJedna.GetComponent <BoxCollider>().enabled = false;
		TexturePainter.farbanjeAktivno = true;
	}
	void ZavrshioJeHranu()
	{
		Debug.Log("KrajSkidanje");
		TexturePainter.farbanjeAktivno = false;
		cetkaJedna.position = pocetnaPozCetka;
		cetkaJedna.transform.rotation = Quaternion.Euler(0, 0, 0);
		cetkaJedna.GetComponent <BoxCollider>().enabled = true;
		zechicaAnimator.SetFloat("pozicijaXSenka",0);
		// -1 is the lower clamp bound of the Y value used during the drag.
		zechicaAnimator.SetFloat("pozicijaYSenka",-1);
	}
	
	string RaycastFunct3DCamera(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay (tach+Vector3.forward*4.71f);
		
		// Hits within 30 units return the hit transform's name; a miss returns an empty string,
		// which never matches CetkaSkidanje.
		if (Physics.Raycast (ray, out hit, 30)) {
			return hit.transform.name;
		}
		return string.Empty;
	}
}

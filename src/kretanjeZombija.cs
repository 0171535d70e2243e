using UnityEngine;
using System.Collections;

public class kretanjeZombija : MonoBehaviour
{
	public GameObject fleka1;
	public GameObject fleka2;
	public GameObject fleka3;
	public GameObject fleka4;
	public GameObject fleka5;
	public GameObject Zvezdice;
	bool promeniSmerLevo = false;
	bool promeniSmerDesno = false;
	public bool cikCakLeviodZida =false;
	public bool cikCakDesniodZida =false;
	public bool UbrazavaOdPola =false;
	public bool MenjajuPravac =false;
	public bool DuploJaci =false;
	public bool Propusti =false;
	public bool ObicniBrzi=false;
	public bool Novcic=false;
	
	float ugao;
	
	public float brzinaZombija;
	private float ubrzanje;
	
	private int brojacDuploJaci=0;
	bool flekaDuploJaci=false;
	
	bool jednomSkren1=true;
	bool jednomSkren2=true;
	bool jednomSkren3=true;

	bool flekaPropusti=true;

	float pocetnaBrzina;

	void Awake()
	{
		pocetnaBrzina=brzinaZombija;
	}

	void OnEnable()
	{
		jednomSkren1=true;
		jednomSkren2=true;
		jednomSkren3=true;
		
		if(PustajZombije.drugiKrug)
		{
			ubrzanje=1.25f;
		}
		else if(PustajZombije.treciKrug)
		{
			ubrzanje=1.5f;
		}
		else
		{
			ubrzanje=0;	
		}
		
		if(cikCakLeviodZida)
		{
			SkreniLevo();
		}
		else if(cikCakDesniodZida)
		{
			SkreniDesno();
		}
		else if(DuploJaci)
		{
			brojacDuploJaci=0;
			brzinaZombija=-3-ubrzanje;
		}
		else if(ObicniBrzi)
		{
			brzinaZombija=-3-ubrzanje;
		}
		else if(MenjajuPravac)
		{
			brzinaZombija=-3.5f-ubrzanje;
		}
		else if(UbrazavaOdPola)
		{
			brzinaZombija=pocetnaBrzina;
		}
	}

	void OnDisable()
	{
		PodesiNaPocetnoMesto();
	}

	void SkreniLevo()
	{
			promeniSmerLevo=true;
	}
	
	
	void SkreniDesno()
	{
			promeniSmerDesno=true;
	}
	
	void FixedUpdate()
	{			
		if(cikCakLeviodZida)
		{
		brzinaZombija=-3-ubrzanje;
			if(promeniSmerLevo)
			{
				promeniSmerLevo=false;
				ugao=-40;
				transform.eulerAngles = new Vector3(0, 0, ugao);
			}
			else if(promeniSmerDesno)
			{
				promeniSmerDesno=false;
				ugao=40;
				transform.eulerAngles = new Vector3(0, 0, ugao);
			}
		}
		else if(cikCakDesniodZida)
		{
		brzinaZombija=-3.5f-ubrzanje;
			if(promeniSmerLevo)
			{
				promeniSmerLevo=false;
				ugao=-40;
				transform.eulerAngles = new Vector3(0, 0, ugao);
			}
			else if(promeniSmerDesno)
			{
				promeniSmerDesno=false;
				ugao=40;
				transform.eulerAngles = new Vector3(0, 0, ugao);
			}
		}
		else if(UbrazavaOdPola)
		{
			if(transform.position.y < 0)
			{
				brzinaZombija=-5-ubrzanje;
			}
		}
		else if(Propusti)
		{
			brzinaZombija=-3-ubrzanje;
		}
		else if(MenjajuPravac)
		{
			if(transform.position.y < 4.65f && transform.position.y>2f)
			{
				if(jednomSkren1)
				{
					jednomSkren1=false;
					brzinaZombija=-3.5f-ubrzanje;
					SkreniLevo();
				}
			}
			else if(transform.position.y < 2f && transform.position.y > -2f)
			{
				if(jednomSkren2)
				{
					jednomSkren2=false;
					brzinaZombija=-5-ubrzanje;
					SkreniDesno();
				}
			}
			else if(transform.position.y < -2f)
			{
				if(jednomSkren3)
				{
					jednomSkren3=false;
					brzinaZombija=-3.5f-ubrzanje;
					SkreniLevo();
				}
			}
			
			if(promeniSmerLevo)
			{
				promeniSmerLevo=false;
				ugao=-40;
				transform.eulerAngles = new Vector3(0, 0, ugao);
			}
			else if(promeniSmerDesno)
			{
				promeniSmerDesno=false;
				ugao=40;
				transform.eulerAngles = new Vector3(0, 0, ugao);
			}
		}
		
		
		if(!glavnaKontrola.upaljenaPauza)
		{
			transform.Translate(0,brzinaZombija*Time.deltaTime,0);
		}
	}
	
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.name=="LevoKolajder")
		{
			SkreniDesno();
		}
		else if(col.gameObject.name=="DesnoKolajder")
		{
			SkreniLevo();
		}
		else if(col.gameObject.name=="BlokadaDole")
		{	
			if(!Propusti && !Novcic)
			{
				GameObject.Find("GlavnaKontrola").SendMessage("PodesiBrojPromasaja");
				#if UNITY_ANDROID || UNITY_IOS
				if(SystemInfo.supportsVibration)
				{
					Handheld.Vibrate();		
				}
				#endif
			}
			gameObject.SetActive(false);
		}
	}
	
	void PodesiNaPocetnoMesto()
	{
		gameObject.transform.position=new Vector3(0f,6f,-5f);
		gameObject.transform.rotation=Quaternion.Euler(0f,0f,0f);
	}
	
	public void KlikNaZombija(string arg)
	{
		if(DuploJaci)
		{
			if(brojacDuploJaci==1)
			{
				flekaDuploJaci=true;
				brojacDuploJaci=0;
				StartCoroutine("ZakasniMalo");
			}
			else
			{
			
				flekaDuploJaci=false;
				brzinaZombija=-1f;
				brojacDuploJaci++;
				StartCoroutine("PovecajBrzinu");
			}
		}
		else if(Propusti)
		{
			brzinaZombija=0;
			transform.GetChild(0).GetComponent<Animation>().enabled=false;
			transform.GetChild(0).gameObject.SetActive(false);
			transform.GetChild(1).gameObject.SetActive(false);
			#if UNITY_ANDROID || UNITY_IOS
			if(SystemInfo.supportsVibration)
			{
				Handheld.Vibrate();		
			}
			#endif
		}
		else
		{
			StartCoroutine("ZakasniMalo");
		}
		
		if(!Novcic)
		{
			if(arg.Contains("ZombiObican"))
			{
				GameObject fl=Instantiate(fleka1);
				fl.transform.position=new Vector3(transform.position.x,transform.position.y,transform.position.z);
			}
			else if(arg.Contains("ZombiCikCak"))
			{
				GameObject fl=Instantiate(fleka2);
				fl.transform.position=new Vector3(transform.position.x,transform.position.y,transform.position.z);
			}
			else if(arg.Contains("ZombiPropus"))
			{
				if(flekaPropusti)
				{
					flekaPropusti=false;
					GameObject fl=Instantiate(fleka3);
					fl.transform.position=new Vector3(transform.position.x,transform.position.y,transform.position.z);
				}
			}
			else if(arg.Contains("ZombiUbrzav"))
			{
				GameObject fl=Instantiate(fleka4);
				fl.transform.position=new Vector3(transform.position.x,transform.position.y,transform.position.z);
			}
			else if(arg.Contains("ZombiDuploJ"))
			{
				if(flekaDuploJaci)
				{
					GameObject fl=Instantiate(fleka5);
					fl.transform.position=new Vector3(transform.position.x,transform.position.y,transform.position.z);
				}
			}
		}
		else
		{
			GameObject fl=Instantiate(Zvezdice);
			fl.transform.position=new Vector3(transform.position.x,transform.position.y,transform.position.z);
		}
	}
	
	IEnumerator PovecajBrzinu()
	{
		yield return new WaitForSeconds(0.3f);
		brzinaZombija=-3-ubrzanje;
	}
	
	IEnumerator ZakasniMalo()
	{
		yield return new WaitForSeconds(0.05f);
		gameObject.SetActive(false);		
		PodesiNaPocetnoMesto();
	}

	
			
		
}

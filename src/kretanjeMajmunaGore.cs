/*
 * Moves the upper monkey the same way as the lower-monkey script, using brzinaMajmunaGore, with
 * two additions. It clears kontrolaMajmuni.prviUdario whenever this object's x is within 0.1 of
 * zero. When it touches the left boundary while StartStopNivo is set, it may briefly stop both
 * monkeys through the shared zastaniStartStop flag.
 */
using UnityEngine;
using System.Collections;

public class kretanjeMajmunaGore : MonoBehaviour
{
	
	public GameObject majmun;
	public bool levo;
	public bool desno=true;
	

  public bool DrugaVarijanta;


	public static float brzinaMajmunaGore = 1f;

	private bool bombaPogodak;
	private float alpha;
  private float korigovanjeBrzine=1f;

    private int smer=1;
	private float pozY;
	private bool stani;
	private bool smanjen;

	
	public BoxCollider2D kolMajmun;
	public SpriteRenderer  bomba;

	void Awake () 
	{
		pozY=transform.position.y;
	
	}
	void Start () 
	{

		bombaPogodak=false;
		alpha=0;
		bomba.color=new Color(bomba.color.r,bomba.color.g,bomba.color.b,0);
		
		if(levo && !desno)
		{
			smer=-1;
		}
		else if(!levo && desno)
		{
			smer=1;
		}
	}

	void FixedUpdate ()
	{


		transform.position= new Vector3 (transform.position.x, pozY, 0);

	 if(kontrolaMajmuni.KretanjeMajmuna && !kontrolaMajmuni.krajIgre  && !kontrolaMajmuni.pauza && kontrolaMajmuni.gamePlay && !stani 
        && !kontrolaMajmuni.zastaniStartStop)
	 {
		   majmun.transform.Translate(smer*Vector2.right * brzinaMajmunaGore * korigovanjeBrzine* Time.deltaTime); 
	 }
	 else 	 if(kontrolaMajmuni.krajIgre && kontrolaMajmuni.animacijaZaKrajIgre)
	 {
		 majmun.transform.Translate(smer*Vector2.right * 6 * Time.deltaTime); 
		 
	 }

     	 // Only the open range -0.1 < x < 0.1 counts as the centre.
     	 if(this.gameObject.transform.position.x>-.1f)
	 {
		 if(this.gameObject.transform.position.x< .1f)
	     {
	 		 kontrolaMajmuni.prviUdario=false;
		 }
	 }

	 
	 
	 if(bombaPogodak)
	 {
	      alpha+=Time.deltaTime;
		 
		 if(alpha>1f)
		 {
			 alpha=1f;
		 }
		 bomba.color =new Color(bomba.color.r,bomba.color.g,bomba.color.b,alpha);
         
	 }
	 

	}

	/// <summary>
	/// Does nothing when DrugaVarijanta is set. Otherwise "smanji" narrows the collider width from
	/// 1.6 to 0.9 and raises the correction, and any other argument restores both.
	/// </summary>
	public void PodesiBrzinuGore(string arg)
	{
		  if(!DrugaVarijanta)
		  {
		      if(arg=="smanji")
  		      {
					 kolMajmun.size=new Vector2(.9f,.35f);
					 
		  			 korigovanjeBrzine=1.1590909f;
					 smanjen=true;
  		      }
  		      else
			  {
  			      kolMajmun.size=new Vector2(1.6f,.35f);
				  
				  korigovanjeBrzine=1f;
				  smanjen=false;
  		      }
		  }

	}

	public void Stopiraj()
	{
		if(!DrugaVarijanta)
		{
		  stani=true;
		}
	}
	
		
	public void NastaviKretnju()
	{
		if(!DrugaVarijanta)
		{
		  stani=false;
		}
	}
	void OnTriggerEnter2D( Collider2D collider)
	{
		
		if(collider.gameObject.name.Contains("KolGranicaLevo"))
		{

			smer=1;
			if(smanjen)
			{
				 korigovanjeBrzine=1.1590909f;
				
			}
			

		  // Each touch of the left boundary with StartStopNivo set starts a delayed roll for a
		  // pause.
		  if(kontrolaMajmuni.StartStopNivo)
		  {
				StartCoroutine(Zaustavi());		  	      
		  }

			
		}
		else if(collider.gameObject.name.Contains("KolGranicaDesno"))
		{
			
			smer=-1;
			if(smanjen)
			{
				 korigovanjeBrzine=1.1590909f;
				
			}
			

		}
	}
   /// <summary>
   /// Waits a random 0.4 to 1 second before rolling, so any stop comes some time after the turn.
   /// </summary>
   IEnumerator Zaustavi()
   {
		float rand=Random.Range(.4f,1f);
		yield return new WaitForSeconds(rand);
		
		StartStopSistem();
   }
   /// <summary>
   /// A roll below 10 out of 0 to 99 (a 10% chance) sets zastaniStartStop, which halts movement in
   /// both monkey scripts, and schedules its release 1.5 s later; any other roll clears the flag.
   /// </summary>
   private void StartStopSistem()
   {

	    int rand2=Random.Range(0,100);
		if(rand2<10)
		{
		      kontrolaMajmuni.zastaniStartStop=true;
              StartCoroutine(NastaviKretanje());
		}
		else
		{
		    kontrolaMajmuni.zastaniStartStop=false;
		}
	   
   }
     IEnumerator NastaviKretanje()
   {
		 
		 yield return new WaitForSeconds(1.5f);
		 kontrolaMajmuni.zastaniStartStop=false;
		 
   }
}

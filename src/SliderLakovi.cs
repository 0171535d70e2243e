/*
 * Snaps a horizontal ScrollRect to one of three pages. While dragging, ValueOfScroolChanged
 * records the normalized x. On release, that value rounded to one decimal decides whether to move
 * to a neighbouring page, and the page dots are updated. Each frame, the content's x then eases
 * toward that page's position until it is within 0.01. The arrow buttons move one page and start
 * the same easing. Horizontal dragging is off while the tutorial is active.
 */
using UnityEngine;
using UnityEngine.UI;


public class SliderLakovi : MonoBehaviour 
{
	public ScrollRect		rectScroll;
	
	float					currPosition;
	float					tempPosition;
	
	int						stanje = 0;
	int 					stvarnoStanje;
	/// <summary>
	/// Content x for pages 0, 1 and 2, which a press pairs with normalized positions 0, 0.5 and 1.
	/// </summary>
	float[]					pozicijeStanje = new float[3]{-300,-975,-1650};
	bool					vratiScroll;
	public GameObject[]		tackiceStanja;
	float pozicijaX;

	void PodesiTackice(int kojaTacka)
	{
		for(int i=0; i < tackiceStanja.Length; i++)
		{
			if(i == kojaTacka)
			{
				tackiceStanja[i].SetActive(true);
			}
			else
			{
				tackiceStanja[i].SetActive(false);
			}
		}
	}

	void OnEnable()
	{
		if(MainMenuManikir.tutorijalManikirAktivan)
		{
			rectScroll.horizontal = false;
		}
		else
		{
			rectScroll.horizontal = true;
		}
	}

	void OnDisable()
	{
		// Puts the content straight onto the current page, so it reappears there without easing.
		rectScroll.content.GetComponent<RectTransform>().localPosition = new Vector3(pozicijeStanje[stanje],rectScroll.content.GetComponent<RectTransform>().localPosition.y,rectScroll.content.GetComponent<RectTransform>().localPosition.z);
	}

	void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			// A press resets the value to the current page's position, so a tap without a drag
			// keeps the page.
			if(stanje == 0)
			{
				pozicijaX = 0.0f;
			}
			else
			if(stanje == 1)
			{
				pozicijaX = .5f;
			}
			else
			{
				pozicijaX = 1.0f;
			}
			vratiScroll = false;
		}

		if(Input.GetMouseButtonUp(0))
		{
			Debug.Log("Stara vrednost " + pozicijaX);
			pozicijaX = Mathf.Round(pozicijaX*10.0f)/10.0f;
			Debug.Log("nova vrednost " + pozicijaX);
			
			
			// From page 1, a value of 0.4 or less goes back and 0.55 or more goes forward; e.g.
			// 0.47 rounds to 0.5 and stays on page 1.
			if(stvarnoStanje == 0)
			{
				if(pozicijaX >= .1f)
				{
					Debug.Log("prelazi iz 0 u 1");
					stanje = 1;
				}
			}
			else
			if(stvarnoStanje == 1)
			{
				if(pozicijaX <= 0.4f)
				{
					Debug.Log("prelazi iz 1 u 0");
					stanje = 0;
				}
				else if(pozicijaX >= 0.55f)
				{
					Debug.Log("prelazi iz 1 u 2");
					stanje = 2;
				}
				else
				{
					Debug.Log("ostaje u 1 " + pozicijaX);
				}
			}
			else
			if(stvarnoStanje == 2)
			{
				if(pozicijaX <= 0.9f)
				{
					Debug.Log("prelazi iz 2 u 1");
					stanje = 1;
				}
			}
			
			stvarnoStanje = stanje;
			
			PodesiTackice(stvarnoStanje);

			vratiScroll = true;
			Debug.Log ("GetMouseButtonUp");
		}
		
		if(vratiScroll)
		{	
			currPosition = rectScroll.content.GetComponent<RectTransform>().localPosition.x;
			Debug.Log("Pozicija BRE Scroll: " + currPosition + "a tezi ka: " + pozicijeStanje[stanje]);
			// Within 0.01 of the target, the content is set exactly onto it and easing stops.
			if(Mathf.Abs(currPosition - pozicijeStanje[stanje]) < .01f)
			{
				vratiScroll = false;
				float pomPozArr = pozicijeStanje[stanje];
				rectScroll.content.GetComponent<RectTransform>().localPosition = new Vector3(pomPozArr,rectScroll.content.GetComponent<RectTransform>().localPosition.y,rectScroll.content.GetComponent<RectTransform>().localPosition.z);
			}
			else
			{
				float newX;
				if(stanje == 1)
				{
					// Each frame moves 10 (or 7) times deltaTime of the remaining distance, e.g.
					// at 60 fps about 17% toward page 1.
					newX  = Mathf.Lerp(currPosition,pozicijeStanje[stanje], 10.0f* Time.deltaTime);
				}
				else
				{
					newX  = Mathf.Lerp(currPosition,pozicijeStanje[stanje], 7.0f* Time.deltaTime);
				}
				rectScroll.content.GetComponent<RectTransform>().localPosition = new Vector3(newX,rectScroll.content.GetComponent<RectTransform>().localPosition.y,rectScroll.content.GetComponent<RectTransform>().localPosition.z);
			}
		}
	}
	
	public void ValueOfScroolChanged(Vector2 vec)
	{
		Debug.Log("Pozicija Scroll: " + vec);
		// Ignored while easing, so the snap motion does not overwrite the value from the drag.
		if(vratiScroll)
		{
			return;
		}
		pozicijaX = vec.x;
	}
	
	public void KlikNaLevo()
	{
		// Pages are clamped to 0..2, but easing starts even at an edge.
		if(stanje > 0)
		{
			stanje--;
		}
		
		vratiScroll = true;
		
	}
	
	public void KlikNaDesno()
	{
		if(stanje < 2)
		{
			stanje++;
		}
		
		vratiScroll = true;
	}
}

/*
 * Acts as the scene's bridge to the Komunikacija component. Most public methods forward ads,
 * banners, sharing, gallery saving, toasts and analytics events to it, and do nothing when no
 * Komunikacija object was found at Start. Start also keeps the screen awake, sets up the screens
 * and logs an entry event. It then checks whether every drawing has a finished flag in PlayerPrefs
 * and, if so, reports an achievement. Other methods credit coins for a watched video and pick the
 * scene to load when leaving.
 */
using UnityEngine;
using UnityEngine.UI;


public class CommunicationColoringPages : MonoBehaviour {

    public static bool TestMode = false;
    public static bool Editor = false;
    public static bool smallScreen = true;
    public static int numOfImages = 20;//number of drawings that we have
    public static float verScrollPoz = 0; //position of panel when returned from drawing
    /// <summary>
    /// Sized from numOfImages at type initialization, so changing numOfImages later does not resize
    /// it.
    /// </summary>
    public static int[] imagesArrangeArray = new int[numOfImages];

    Komunikacija kom;

    /// <summary>
    /// Lists indices 0 to 19, matching the numOfImages of 20.
    /// </summary>
    public static int[] OriginalImagesArrangeArray = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 , 17, 18, 19 };

    public DialogsControl dialogControl;
    public ScreensControl scrControl;

    float vremeIzlaska;
    float vremeVracanja;

    public GameObject loader;

    bool pauza;

    public static bool RoomDecorIzBojanke = false;


    void Start()
    {
        if(GameObject.Find("Komunikacija") != null)
        {
           kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }

        RoomDecorIzBojanke = false;

        pauza = true;

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        scrControl.SetUPScreensStart();

		LogFlurryEvent ("MiniIgrice:Ulaz Bojanka");

		// Counts drawings whose finishedTex key exists for indices 0 to numOfImages-1. With 20
		// images, all 20 keys must exist before the achievement call is made.
		int brojZav = 0;
		for(int i=0;i < numOfImages;i++)
		{
			if(PlayerPrefs.HasKey("finishedTex" + i))
			{
				brojZav ++;
			}
		}
		
		if(brojZav == numOfImages)
		{
			if(GameObject.Find ("brojacAchivement") != null)
			{
				GameObject.Find("brojacAchivement").GetComponent<AchCounter>().ObojeneSveSlikeBojanke();
			}
		}

    }

    public void InterstitialAds(string arg)
    {
        if(kom != null)
        {
            {
                kom.Reklame("KrajMiniIgrice");
            }
        }
    }

    public void TurnOnBanner()
    {
        if (kom != null)
        {
            {
                kom.RazneFunkcije("TurnOnBanner");
            }
        }
    }

    public void TurnOffBanner()
    {
        if (kom != null)
        {
            {
                kom.RazneFunkcije("TurnOffBanner");
            }
        }
    }

    public void VideoWatchReaward(string arg)
    {
        {
            if (GameObject.Find("DialogsControl") != null)
            {
                GameObject.Find("DialogsControl").SendMessage("TurnOffAllDialogs");
            }

            // Adds Komunikacija.dobitakVideo both to the saved brojKoina value and to the
            // in-memory CoinsKontroler.brojKoina, then refreshes the coin display. For example,
            // 100 saved plus a reward of 50 stores 150.
            int brojKoinaa = PlayerPrefs.GetInt("brojKoina");

            PlayerPrefs.SetInt("brojKoina", brojKoinaa + Komunikacija.dobitakVideo);
            CoinsKontroler.brojKoina += Komunikacija.dobitakVideo;

            if (GameObject.Find("Screens") != null)
            {
                GameObject.Find("Screens").GetComponent<ScreensControl>().OsveziBrojCoina();
            }
            
            GameObject.Find("6ShopZaCoinsEkran").SendMessage("OdgledaoVideoBojanke");
        }
    }

    public void FaceImageShare(string arg)
    {
        {
            if (kom != null)
            {
                kom.FaceShareSlike(arg);
            }
        }
    }

    public void TwitterImageShare(string arg)
    {
        {
            if (kom != null)
            {
                kom.TwitterShareSlike(arg);
            }
        }
    }

    public void InstagramImageShare(string arg)
    {
        {
            if (kom != null)
            {
                kom.InstagramShareSlike(arg);
            }
        }
    }
    
    public void VKImageShare(string arg)
    {

    }

    public void SaveImage(string arg)
    {
        if(kom != null)
        {
            kom.OsveziGaleriju(arg); 
        }
    }

    public void DefaultImageShare(string arg)
    {
        if (kom != null)
        {
            kom.DefaultShareSlike(arg);
        }
    }

    public void Toastuj(string arg)
    {
        if(kom != null)
        {
            kom.Toastuj(arg);
        }
    }

    public void LogFlurryEvent(string arg)
    {
        if(kom != null)
        {
            kom.LogujFlurryDogadjaj(arg);
        }
    }

    

    public void QuitFromApp()
    {
        // Defaults to 6 when VelicinaPande is unset, so scene 2 is chosen; stored values below 4
        // choose scene 24 instead.
        int sizePande = PlayerPrefs.GetInt("VelicinaPande", 6);

        if (sizePande < 4)
        {
            BeetweenScenesManager.sceneToLoad = 24;
        }
        else
        {
            BeetweenScenesManager.sceneToLoad = 2;    
        }
       
        // sceneToLoad is set first, so it is already in place when loader becomes active.
        loader.SetActive(true);
        
        Debug.Log("Ucitaj Glavnu Scenu");
    }

    public void CheckAvailableMem()
    {
    }

    /// <summary>
    /// Calls the named method, with one string argument, on the current Android activity obtained
    /// through UnityPlayer.currentActivity. The using blocks dispose both Java references
    /// afterwards.
    /// </summary>
    void CallEclipse(string imeFunkcije, string parametar)
    {
        using (var pluginClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (var activityContext = pluginClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activityContext.Call(imeFunkcije, parametar);
            }
        }
    }

    void OnApplicationPause(bool pause)
    {
    }



}

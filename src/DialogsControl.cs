/*
 * Shows one dialog from the dialogs array at a time. The listed ScrollRects are disabled while a
 * dialog is open and re-enabled when all dialogs are closed. lastOpened lets EnableLastDialog
 * reopen the most recent dialog. Opening a dialog asks CommunicationColoringPages to hide the
 * banner when that object was found.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogsControl : MonoBehaviour {

    /// <summary>
    /// Set by the dialog scripts in their OnEnable and OnDisable, not by this class.
    /// </summary>
    public static bool dialogActive = false;

    public GameObject[] dialogs;
    public ScrollRect[] rectScrol;

    CommunicationColoringPages com;

    int lastOpened = 0;

    public void Start()
    {
        if (GameObject.Find("CommunicationColoringPages") != null)
        {
            com = GameObject.Find("CommunicationColoringPages").GetComponent<CommunicationColoringPages>();
        }
    }

    public void LowMemoryDialog(string arg)
    {
        // arg is not used; index 1 is opened.
        EnableDialog(1);
    }

    public void EnableDialog(int arg)
    {
        for (int i = 0; i < dialogs.Length; i++)
        {
            dialogs[i].SetActive(false);
        }

        for (int i = 0; i < rectScrol.Length; i++)
        {
            if (rectScrol[i] != null)
            {
                rectScrol[i].enabled = false;
            }
        }

        dialogs[arg].SetActive(true);
        lastOpened = arg;

        if(com != null)
        {
            com.TurnOffBanner();
        }
    }

    public void EnableLastDialog()
    {
        for (int i = 0; i < dialogs.Length; i++)
        {
            dialogs[i].SetActive(false);
        }

        // Unlike EnableDialog, this leaves the scroll views as they are.
        dialogs[lastOpened].SetActive(true);

        if (com != null)
        {
            com.TurnOffBanner();
        }
    }

    public void TurnOffAllDialogs()
    {
        for (int i = 0; i < dialogs.Length; i++)
        {
            dialogs[i].SetActive(false);
        }

        for (int i = 0; i < rectScrol.Length; i++)
        {
            if (rectScrol[i] != null)
            {
                rectScrol[i].enabled = true;
            }
        }
    }

}

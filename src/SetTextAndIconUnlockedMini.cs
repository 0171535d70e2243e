/*
 * SetElement hides every entry in icons, shows the one at iconIndex, sets the label and records
 * that index.
 */
using UnityEngine;

public class SetTextAndIconUnlockedMini : MonoBehaviour {

    public GameObject[] icons;
    public TextMesh textt;

    int trenutnoAktivan;
    public void SetElement(int iconIndex, string elementName)
    {
        for(int i = 0; i < icons.Length; i++)
        {
            icons[i].SetActive(false);
        }

        // An out-of-range index throws here, after every icon is already hidden.
        icons[iconIndex].SetActive(true);

        textt.text = elementName;
        trenutnoAktivan = iconIndex;
    }

    public void KliknutoNaTebe()
    {
    }
}

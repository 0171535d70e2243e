using UnityEngine;

/// <summary>
/// Klasa koja vraca objektu za proveru lika odgovaracajuci animator u zavisnosti od velicine lika.
/// </summary>
public class PodesiAnimator : MonoBehaviour
{

	public Animator animMali;
	public Animator animVeliki;

    void Start()
    {
        Animator trenutniAnimator;

        //velicina pande
        int velPande = PlayerPrefs.GetInt("VelicinaPande", 6);

        if (velPande < 4)
        {
            trenutniAnimator = animMali;
        }
        else
        {
            trenutniAnimator = animVeliki;
        }

        GetComponent<slusanjeIsmaranje>().AvatarAnimator = trenutniAnimator;
    }
}

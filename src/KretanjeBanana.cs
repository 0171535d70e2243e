/*
 * A shot of the Monkey game (banana, bomb or shrink shot). kontrolaMajmuni fires it with the
 * cannon's angle; it flies along that direction until its trigger meets a monkey or a border,
 * reports the hit or the miss, frees the next shot and destroys itself.
 */
using UnityEngine;

public class KretanjeBanana : MonoBehaviour
{
    public float brzina = 10f;

    private Vector3 smer;

    /// <summary>
    /// Sets the flight direction: Vector3.up turned by ugao degrees about z.
    /// </summary>
    public void KreciSe(float ugao)
    {
        smer = Quaternion.Euler(0, 0, ugao) * Vector3.up;
    }

    void Update()
    {
        transform.position += smer * brzina * Time.deltaTime;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        string ime = other.gameObject.name;
        kontrolaMajmuni kontrola = FindObjectOfType<kontrolaMajmuni>();
        if (ime == "MajmunGore" || ime == "MajmunDole")
        {
            if (kontrolaMajmuni.aktivnoSmanjivanje)
            {
                kontrola.SmanjiMajmuna(ime);
            }
            else
            {
                kontrola.PogodjenMajmun(ime);
            }
        }
        else if (ime.Contains("Granica"))
        {
            if (kontrolaMajmuni.aktivnaBomba)
            {
                kontrola.PogodjenaGranicaBombom();
            }
            else
            {
                kontrola.Promasen();
            }
        }
        else
        {
            return;
        }
        kontrola.ProveriKojiJeSledeciMetak();
        Destroy(gameObject);
    }
}

/*
 * Glides this object toward LevelDugme on enable, retargets to SpavacaSobaDugme after 0.4 s and
 * hides it on arrival. Its start position is restored when disabled.
 */
using UnityEngine;

public class SpavanjeEfekat : MonoBehaviour
{

    Transform target;
    public float speed = 20f;
    Vector3 pocetnaPoz;

	void OnEnable ()
    {

        pocetnaPoz = transform.position;
        target = GameObject.Find("LevelDugme").transform;
        CancelInvoke("NadjiDruguMetu");
        Invoke("NadjiDruguMetu", 0.4f);
    }

    void OnDisable()
    {
        transform.position = pocetnaPoz;
    }

    void NadjiDruguMetu()
    {
        target = GameObject.Find("SpavacaSobaDugme").transform;
    }
	

	void Update ()
    {
        if (target != null)
        {
            // Moves a fixed fraction of the remaining gap per frame, so it slows until inside the
            // 0.1 cutoff.
            transform.position = Vector3.Lerp(transform.position, target.position, Time.deltaTime * speed);
            if (Vector3.Distance(transform.position, target.position) < 0.1f)
            {
                gameObject.SetActive(false);
            }
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}

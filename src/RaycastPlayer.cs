/*
 * On each left click, casts a ray from the main camera through the cursor. The explosion sound
 * plays for any hit. Only objects tagged "Enemigo" are destroyed, each leaving an explosion effect
 * that lasts 4 seconds.
 */
using UnityEngine;

public class RaycastPlayer : MonoBehaviour
{

    public GameObject explosion;

    public AudioClip explosionSound;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                print(hit.transform.gameObject.tag);

                // The sound plays before the tag check, so clicking any collider makes the noise,
                // even when nothing is destroyed.
                GetComponent<AudioSource>().PlayOneShot(explosionSound);

                if (hit.transform.gameObject.tag == "Enemigo")
                {
                     GameObject t = Instantiate(explosion, hit.point, Quaternion.identity);
                     Destroy(t, 4);
                     // The hit object is destroyed at once, while the explosion stays at its last
                     // hit point.
                     Destroy(hit.transform.gameObject);
                }
            }

        }

    }
}

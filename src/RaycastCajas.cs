/*
 * On each left click, casts a ray from the main camera through the cursor. If the first thing hit
 * is named "Piso", plays a laser sound and spawns cajas at the hit point, removing it after 6
 * seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class RaycastCajas : MonoBehaviour {

    public GameObject cajas;
    public Button boton;

    public AudioClip sonidoLaser;


    // Update is called once per frame
    void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                // Clicks that hit anything else, or hit nothing, do nothing.
                if (hit.transform.gameObject.name == "Piso")
                {
                    GetComponent<AudioSource>().PlayOneShot(sonidoLaser);
                    GameObject t = Instantiate(cajas, hit.point , Quaternion.identity);
                    Destroy(t, 6);
                }
            }
        }
    }
    
}

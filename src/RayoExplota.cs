/*
 * Provides two attacks, bound to keys. X fires an instant laser from emisorLaser toward
 * targetLaser. It draws the beam and sparks at the first hit within 1000 units and destroys
 * "Enemigo" targets with an explosion. Z launches a pelota from emisorPelota toward targetPelota
 * as a physics projectile that disappears after 10 seconds. The laser line is hidden again by a
 * 0.1 s coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RayoExplota : MonoBehaviour {


    public GameObject explosion;
    public GameObject chispas;
    public GameObject targetLaser;
    public GameObject targetPelota;
    public GameObject emisorLaser;
    public GameObject emisorPelota;
    public GameObject pelota;

    public AudioClip sonidoLaser;
    public AudioClip sonidoDispara;
    public AudioClip sonidoExplota;

    private LineRenderer laser;
    private Vector3 direccion;
    private Transform posicion;

    // Use this for initialization
    void Start () {
        laser = GetComponent<LineRenderer>();
    }

    public void RayoRaycast()
    {

        // The aim comes from the two objects' positions, not from the camera or mouse. Moving
        // targetLaser is what aims the shot.
        direccion = targetLaser.transform.position - emisorLaser.transform.position;
        Ray ray = new Ray(emisorLaser.transform.position, direccion);
        RaycastHit hit;
        // When nothing is hit within 1000 units, nothing happens: no sound, line or sparks.
        if (Physics.Raycast(ray, out hit, 1000))
        {
            Debug.DrawLine(ray.origin, hit.point, Color.green);
            GameObject t = Instantiate(chispas, hit.point, Quaternion.identity);
            Destroy(t, 4);
            GetComponent<AudioSource>().PlayOneShot(sonidoLaser);
            laser.enabled = true;
            laser.SetPosition(0, emisorLaser.transform.position);
            laser.SetPosition(1, hit.point);
            
            if (hit.transform.gameObject.tag == "Enemigo")
            {
                // This plays on top of the laser sound, so a hit on an enemy plays both clips.
                GetComponent<AudioSource>().PlayOneShot(sonidoExplota);
                GameObject s = Instantiate(explosion, hit.point, Quaternion.identity);
                Destroy(s, 4);
                Destroy(hit.transform.gameObject);
            }
            // Only started when the ray hit something, which is also the only case where the line
            // is turned on.
            StartCoroutine(Retardo());
        }
    }

    IEnumerator Retardo()
    {
        yield return new WaitForSeconds(0.1f);
        laser.enabled = false;
    }


    public void DisparaPelota()
    {
        // The direction is not normalized, so the launch force grows with distance. For a target 2
        // units away the force has magnitude 400, and at 5 units it has 1000.
        direccion = targetPelota.transform.position - emisorPelota.transform.position;
		GetComponent<AudioSource>().PlayOneShot(sonidoDispara);
        GameObject t = Instantiate(pelota, emisorPelota.transform.position,Quaternion.identity);
        t.GetComponent<Rigidbody>().AddForce(direccion * 200);
        Destroy(t, 10);
    }

    // Update is called once per frame
    void Update () {
        // GetKeyDown fires once per press, so holding X gives a single shot.
        if (Input.GetKeyDown("x"))
        {
            RayoRaycast();
        }

        if (Input.GetKeyDown("z"))
        {
            DisparaPelota();
        }
    }
}

/*
 * When an object named "Heart" hits this wall, plays a hit sound and places a mark. The mark sits
 * 0.1 units toward positive z from the wall's position, at the Heart's x and y, turned 180 degrees
 * about y.
 */
using UnityEngine;

public class ColisionPared4 : MonoBehaviour {

    public GameObject textura;
    public AudioClip golpeSound;

    void Start()
    {

    }

    private void OnCollisionEnter(Collision colObj)
    {

        if (colObj.gameObject.name == "Heart")
        {
            GetComponent<AudioSource>().PlayOneShot(golpeSound);
            // Mirrors ColisionPared2's offset, for the wall facing it.
            Vector3 posActiva = new Vector3(colObj.transform.position.x, colObj.transform.position.y, transform.position.z + 0.1f);
            GameObject t = Instantiate(textura, posActiva, Quaternion.identity);
            t.transform.eulerAngles = new Vector3(0, 180, 0);
        }

    }
}

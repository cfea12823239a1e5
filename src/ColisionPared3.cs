/*
 * When an object named "Heart" hits this wall, plays a hit sound and places a mark. The mark sits
 * 0.1 units toward positive x from the wall's position, at the Heart's y and z, turned -90 degrees
 * about y.
 */
using UnityEngine;

public class ColisionPared3 : MonoBehaviour
{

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
            // The offset is the mirror of ColisionPared's, for the wall on the opposite side.
            Vector3 posActiva = new Vector3(transform.position.x + 0.1f, colObj.transform.position.y, colObj.transform.position.z);
            GameObject t = Instantiate(textura, posActiva, Quaternion.identity);
            t.transform.eulerAngles = new Vector3(0, -90, 0);
        }

    }
}

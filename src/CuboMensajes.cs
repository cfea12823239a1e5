/*
 * Reacts to being struck. It can be hit by touching an object named "Brain" or by a raycast passed
 * on through SendMessage. Either way it tells heartAnimacion to play "Salto", plays a sound,
 * pushes itself away from the striker, and tells brain to "ReiniciaGolpe". brain also gets that
 * message when contact with an object named "Rojo" ends.
 */
using UnityEngine;

public class CuboMensajes : MonoBehaviour {

    public AudioClip golpeSound;
    public GameObject brain;
    public GameObject heartAnimacion;
    
    // Use this for initialization
    void Start () {
        // Puts the animation into its idle "Parado" state before any hit occurs.
        heartAnimacion.SendMessage("Parado");
    }
    
    private void OnCollisionEnter(Collision colObj)
    {
        print(colObj.gameObject.name);
        if (colObj.gameObject.name == "Brain")
        {
            heartAnimacion.SendMessage("Salto");
            GetComponent<AudioSource>().PlayOneShot(golpeSound);
            Rigidbody rb = GetComponent<Transform>().GetComponent<Rigidbody>();
            Vector3 dir = GetComponent<Transform>().position - colObj.transform.position;
            float len = dir.magnitude;
            // t is 2000/len and dir has length len, so the push away from Brain always has
            // magnitude 2000. The extra (0,100,0) adds a small upward lift.
            float t = 10 / len * 200;
            rb.GetComponent<Rigidbody>().AddForce( t * dir + new Vector3(0,100,0));
            brain.SendMessage("ReiniciaGolpe");
            print("colision");
        }
    }

    /// <summary>
    /// Called by RaycastObjetos through SendMessage, with the shooting object as emisor. It pushes
    /// with the same 2000 magnitude away from emisor, but adds a much larger (0,1000,1000) kick.
    /// </summary>
    void GolpeRaycast (GameObject emisor)
    {
        print("raycast");
        heartAnimacion.SendMessage("Salto");
        GetComponent<AudioSource>().PlayOneShot(golpeSound);
        Rigidbody rb = GetComponent<Transform>().GetComponent<Rigidbody>();
        Vector3 dir = GetComponent<Transform>().position - emisor.transform.position;
        float len = dir.magnitude;
        float t = 10 / len * 200;
        rb.GetComponent<Rigidbody>().AddForce(t * dir + new Vector3(0, 1000, 1000));
        brain.SendMessage("ReiniciaGolpe");
    }



    void OnCollisionExit(Collision colObj)
    {
        if (colObj.gameObject.name == "Rojo")
        {
            brain.SendMessage("ReiniciaGolpe");
        }
    }

}

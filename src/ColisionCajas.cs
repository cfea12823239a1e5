/*
 * When this body collides with an object tagged "Brain", it gets pushed directly away from that
 * object. The push always has the same strength, however far apart the two centers are.
 */
using UnityEngine;

public class ColisionCajas : MonoBehaviour {
    
    private void OnCollisionEnter(Collision colObj)
    {
        print(colObj.gameObject.name);
        if (colObj.gameObject.tag == "Brain")
        {
            Rigidbody rb = GetComponent<Transform>().GetComponent<Rigidbody>();
            Vector3 dir = GetComponent<Transform>().position - colObj.transform.position;
            float len = dir.magnitude;
            // t is 1000/len and dir has length len, so the force always has magnitude 1000.
            float t = 10 / len * 100;
            rb.GetComponent<Rigidbody>().AddForce(t * dir);
        }

    }

}

/*
 * Spawns a copy of the cubo prefab at this object's position every 0.1 seconds. Each copy gets a
 * random material loaded from Resources and is destroyed 4 seconds later.
 */
using UnityEngine;

public class CascadaGenerador : MonoBehaviour {

    public GameObject cubo;
    float contador;
    
    // Update is called once per frame
    void Update () {
        contador = contador + Time.deltaTime;
        if (contador >= 0.1f)
        {
            contador = 0;
            // The upper bound is exclusive, so this picks one of the materials "m0" to "m8".
            int x = Random.Range(0,9);
            Material materialNuevo = Resources.Load("m" + x.ToString(), typeof(Material)) as Material;
            GameObject o = Instantiate(cubo, transform.position, Quaternion.identity);
            o.GetComponent<Renderer>().material = materialNuevo;
            // With one spawn every 0.1 s and a 4 s lifetime, about 40 copies exist at any moment.
            Destroy(o, 4f);
        }
        
    }
}

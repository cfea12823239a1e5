/*
 * Plays the hit clip whenever this object collides with an object named "Piso" or "Cajas". All
 * other collisions make no sound.
 */
using UnityEngine;

public class ColisionHeart : MonoBehaviour {
    
    public AudioClip golpeSound;

    private void OnCollisionEnter(Collision colObj)
    {

        if (colObj.gameObject.name == "Piso" || colObj.gameObject.name == "Cajas")
        {
            GetComponent<AudioSource>().PlayOneShot(golpeSound);
          
        }
    }

}

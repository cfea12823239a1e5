/*
 * Controls the AudioSource on this object. It is silenced on Start, can loop the neblinaSound
 * clip, and can stop playback again.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour
{
    public AudioClip neblinaSound;

    void PlayNeblinaSound()
    {
        // Loop is set before assigning and playing the clip, so the clip repeats until
        // DetieneMusica.
        GetComponent<AudioSource>().loop = true;
        GetComponent<AudioSource>().clip = neblinaSound;
        GetComponent<AudioSource>().Play();
    }

    void DetieneMusica()
    {
        GetComponent<AudioSource>().Stop();
    }

    // Use this for initialization
    void Start()
    {
        GetComponent<AudioSource>().Stop();
    }
}

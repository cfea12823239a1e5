/*
 * Reveals a fixed intro message two characters at a time, one step every 0.1 seconds, like typing.
 * A key-click clip replays while typing continues. Once the counter passes the message length, the
 * full text is shown and both the typing and the sound stop.
 */
using UnityEngine;
using UnityEngine.UI;

public class Historia : MonoBehaviour {
    float contador;
    public Text mensajeText;

    public AudioClip audioTecla;
    float retardoSonido;

    string mensaje;
    string mensajeCortado;
    int numLetras;

    /// <summary>
    /// Stays true until conteo has revealed the whole message. Update does nothing after that.
    /// </summary>
    bool tecleando;
    int contadorLetras;

    // Use this for initialization
    void Start()
    {
        tecleando = true;
        
        mensaje = "Hello!   I'm your Brain!   I'm here to help,  we need to stop your feelings,  our Heart is causing us a hard time,  we really need to concentrate, it's time to do something! ";
        numLetras = mensaje.Length;
    }

    // Update is called once per frame
    void Update()
    {
        if (tecleando == true)
        {

            // A new click starts only when nothing is playing and at least one clip length has
            // passed since the last one, so clicks never overlap.
            if (!GetComponent<AudioSource>().isPlaying)
            {
                if (Time.time >= retardoSonido)
                {
                    GetComponent<AudioSource>().PlayOneShot(audioTecla);
                    retardoSonido = Time.time + audioTecla.length;
                }
            }
            conteo();
        }
    }

    void conteo()
    {
        contador = contador + Time.deltaTime;
        if (contador >= 0.1f)
        {
            contador = 0;
            // Steps by 2. For a 21-character message, prefixes of 2, 4, ... 20 are shown, and at
            // 22 the check below shows the full text, which takes 11 steps.
            contadorLetras = contadorLetras + 2;

            // The check prevents Substring from running past the end of the string.
            if (contadorLetras <= numLetras)
            {
                mensajeCortado = mensaje.Substring(0, contadorLetras);
                mensajeText.text = mensajeCortado;

            }

            // This also covers odd lengths, where the counter jumps past numLetras without landing
            // on it.
            if (contadorLetras > numLetras)
            {
                tecleando = false;
                mensajeText.text = mensaje;
            }
        }
    }

}

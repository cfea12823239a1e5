/*
 * Plays "brain camina" on start and on Reinicia, and "brain golpea" on Ataca.
 */
using UnityEngine;

public class AnimacionMano : MonoBehaviour
{
    Animator animadorPersonaje;

    private void Start()
    {
        animadorPersonaje = GetComponent<Animator>();
        animadorPersonaje.Play("brain camina");
    }

    public void Ataca()
    {
        animadorPersonaje.Play("brain golpea");
    }

    /// <summary>
    /// Private, but a SendMessage call such as Agente's "Reinicia" can still invoke it.
    /// </summary>
    void Reinicia()
    {
        print("camina");
        animadorPersonaje.Play("brain camina");
    }
}

/*
 * Starts the Animator on the "brain camina" state and exposes methods that jump to the Parado,
 * Salto and Caido states by name.
 */
using UnityEngine;

public class AnimacionHeart : MonoBehaviour
{
    Animator animadorPersonaje;

    private void Start()
    {
        animadorPersonaje = GetComponent<Animator>();
        animadorPersonaje.Play("brain camina");
    }

    public void Parado()
    {
        animadorPersonaje.Play("Parado");
    }

    public void Salto()
    {
        animadorPersonaje.Play("Salto");
    }

    public void Caido()
    {
        animadorPersonaje.Play("Caido");
    }
}

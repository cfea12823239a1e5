/*
 * Loads the scene named "Flappy" when Iniciar is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class IniciarJuego : MonoBehaviour {

    public void Iniciar () {
        SceneManager.LoadScene("Flappy");
    }

  }

/*
 * Chases the target via NavMeshAgent. Each close approach with no hit pending counts one hit,
 * which messages the chat and animation objects and shrinks the heart bar. ReiniciaGolpe re-arms
 * the hit. Once damage exceeds 1, RetardoOver and then RetardoFinish play a sound, spawn sparks,
 * show the win sprite after 2 s and load Finish 3 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class Agente : MonoBehaviour
{
    public Transform target;
    private NavMeshAgent agent;
    private float damage;
    public Image barraHeart;
    public GameObject brainAnimacion;
    public GameObject spriteWin;
    public GameObject chat;
    public GameObject chispasWinner;
    public GameObject heart;
    
    private bool activar;
    private bool win;
    
    /// <summary>
    /// Set on a hit and cleared only by ReiniciaGolpe, so staying in range counts just one hit.
    /// </summary>
    private bool golpeLanzado;
    
    public AudioClip sonidoWin;

    private void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        activar = true;
        damage = 0;
        golpeLanzado = false;
        barraHeart.transform.localScale = new Vector3(1, 1, 1);
        win = false;
    }

    private void Update()
    {
        if (!win && activar)
        {
            agent.SetDestination(target.position);
        }
        // Runs even when deactivated or won; only the destination update is gated.
        var distance = Vector3.Distance(target.position,transform.position);
        
        if (distance <= 2 && !golpeLanzado)
        {
            chat.SendMessage("Mensaje");
            golpeLanzado = true;
            brainAnimacion.SendMessage("Ataca");
            damage += 0.02f;
            // Width is 1 - damage, floored at 0: after 10 hits damage is 0.2 and the width is 0.8.
            barraHeart.transform.localScale = new Vector3(Mathf.Max(0, 1-damage), 1, 1);

            // The win check keeps the end sequence from starting twice.
            if (damage > 1 && !win)
            {
                barraHeart.transform.localScale = new Vector3(0, 1, 1);
                StartCoroutine(RetardoOver());
            }
        }
    }

    IEnumerator RetardoOver()
    {
        win = true;
        GetComponent<AudioSource>().PlayOneShot(sonidoWin);
        var newChispasWinner = GameObject.Instantiate(chispasWinner, heart.transform.position, Quaternion.identity);
        Destroy(newChispasWinner, 4.0f);
        yield return new WaitForSeconds(2);
        spriteWin.gameObject.SetActive(true);
        StartCoroutine(RetardoFinish());
    }

    IEnumerator RetardoFinish()
    {
        yield return new WaitForSeconds(3);
        
        UnityEngine.SceneManagement.SceneManager.LoadScene("Finish");
    }
    public void ReiniciaGolpe()
    {
        golpeLanzado = false;
        brainAnimacion.SendMessage("Reinicia");
    }


    public void Activa()
    {
        activar = true;
    }

    public void Desactiva()
    {
        activar = false;
    }

    public void Ataca()
    {
    }
}

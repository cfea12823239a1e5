/*
 * Steers a NavMeshAgent toward the target each frame while activar is set, and plays golpeSound on
 * every collision.
 */
using UnityEngine;
using UnityEngine.AI;

public class AgenteLaser : MonoBehaviour
{
    public Transform target;
    private NavMeshAgent agent;

    private bool activar;

    private bool golpeLanzado;
    
    public AudioClip golpeSound;

    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        activar = true;
        golpeLanzado = false;
    }

    /// <summary>
    /// Plays on any collision, regardless of activar or what was hit.
    /// </summary>
    void OnCollisionEnter(Collision colObj)
    {
        GetComponent<AudioSource>().PlayOneShot(golpeSound);
    }

    void Update()
    {
        if (activar)
        {
            // Desactiva stops these updates, but the agent keeps its last destination.
            agent.SetDestination(target.position);
        }
    }

    public void ReiniciaGolpe()
    {
        golpeLanzado = false;
    }
    

    public void Activa()
    {
        activar = true;
    }

    public void Desactiva()
    {
        activar = false;
    }
}

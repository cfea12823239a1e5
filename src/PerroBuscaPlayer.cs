using UnityEngine;
using UnityEngine.AI;

public class PerroBuscaPlayer : MonoBehaviour {

    public Transform target;
    NavMeshAgent agent;
    // Use this for initialization
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {
        // Re-targets every frame, so the agent follows the target as it moves.
        agent.SetDestination(target.position);
    }
}

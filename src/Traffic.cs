/*
 * Drives a NavMeshAgent at speed 8 around the Targets waypoints in order, wrapping from the last
 * back to the first.
 */
using UnityEngine;

public class Traffic : MonoBehaviour {
    const float agentspeed = 8.0f;

    NavMeshAgent agent;

    public GameObject[] Targets;

    public GameObject temp;
    int counter;
	// Use this for initialization
	void Start () {

        agent = GetComponent<NavMeshAgent>();
        agent.speed = agentspeed;
        counter=0;
	}
	
	// Update is called once per frame
    void Update()
    {
        temp = Targets[counter];

        agent.SetDestination(temp.transform.position);

        // Targets needs at least one entry; within 2 units of the current waypoint, the counter
        // moves on to the next.
        if (Vector3.Distance(transform.position, temp.transform.position) < 2.0f)
        {
            if (counter == (Targets.Length - 1))
                counter = 0;
            else
                counter++;
        }

    }
}

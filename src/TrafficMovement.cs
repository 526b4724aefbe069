using UnityEngine;
using UnityEngine.AI;
public class TrafficMovement : MonoBehaviour
{
    public GameObject truckObj;
    public GameObject Source;
    private float distance;
    float newDistance;
    float distance2;
    NavMeshAgent agent;
    public Transform[] target;
    bool setDest;
    int j;
    // Start is called before the first frame update
    void Start()
    {
       
        agent = GetComponent<NavMeshAgent>();
        // Target must not be empty. Range excludes the upper bound, so j is always a valid index.
        j = UnityEngine.Random.Range(0, target.Length);
        truckObj = GameObject.FindGameObjectWithTag("Truck");
    }

    // Update is called once per frame
    void Update()
    {
        // Distance is measured from Source, not this object. Within 3 units a new random target is
        // drawn, which can be the same one.
        newDistance = Vector3.Distance(target[j].position, Source.transform.position);
        if(newDistance <= 3)
        {
            setDest = true;
            SetNewDestination();
        }
        else
        {
              agent.SetDestination(target[j].transform.position);
              agent.speed = 10f;
        }
        // Runs after the target check and overrides it: within 20 units of the truck the agent
        // stops, and it goes on once the truck is farther.
        distance2 = Vector3.Distance(transform.position, truckObj.transform.position);
        if (distance2 <= 20)
        {
            agent.Stop();
        }
        else
        {
            agent.Resume();
            agent.SetDestination(target[j].transform.position);
            agent.speed = 10f;
        }
    }

    private void SetNewDestination()
    {
        j = UnityEngine.Random.Range(0, target.Length);
    }
}

// Stand-in for Unity's NavMeshAgent (UnityEngine.AI): there is no navmesh, so the agent moves its
// object straight to its destination at its speed each frame until Stop().
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public Vector3 destination;
        bool going;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            going = true;
            return true;
        }

        public void Stop()
        {
            going = false;
        }

        internal void Move()
        {
            Vector3 way = destination - transform.position;
            float step = speed * Time.deltaTime;
            if (!going || way.magnitude == 0) return;
            transform.position = step >= way.magnitude ? destination : transform.position + way * (step / way.magnitude);
        }
    }
}

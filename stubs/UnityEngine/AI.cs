// Stand-in for Unity's NavMeshAgent (UnityEngine.AI): there is no navmesh, so the agent moves its
// object straight to its destination at its speed each frame. Stop() halts it until Resume(); a new
// destination does not resume it.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public Vector3 destination;
        bool going, stopped;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            going = true;
            return true;
        }

        public void Stop()
        {
            stopped = true;
        }

        public void Resume()
        {
            stopped = false;
        }

        internal void Move()
        {
            Vector3 way = destination - transform.position;
            float step = speed * Time.deltaTime;
            if (!going || stopped || way.magnitude == 0) return;
            transform.position = step >= way.magnitude ? destination : transform.position + way * (step / way.magnitude);
        }
    }
}

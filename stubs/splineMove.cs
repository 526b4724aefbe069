// Stand-in for the SWS waypoint mover splineMove: with no path data it moves its object along its
// forward direction at speed while not paused.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public float speed = 5;
        bool paused;
        float resumeAt;

        /// <summary>Pauses for seconds of scaled time; 0 pauses until Resume.</summary>
        public void Pause(float seconds)
        {
            paused = true;
            resumeAt = seconds > 0 ? Time.time + seconds : float.PositiveInfinity;
        }

        public void Resume()
        {
            paused = false;
        }

        void Update()
        {
            if (paused && Time.time >= resumeAt) paused = false;
            if (!paused) transform.position = transform.position + transform.TransformDirection(Vector3.forward) * (speed * Time.deltaTime);
        }
    }
}

// Stand-in for the standard-assets CarController: the example drives the car, so this only
// measures how fast its object moved over the last frame, in km/h (a unit is a metre).
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
    public class CarController : MonoBehaviour
    {
        public float CurrentSpeed;
        Vector3 last;

        void Start()
        {
            last = transform.position;
        }

        void Update()
        {
            CurrentSpeed = Time.deltaTime > 0 ? Vector3.Distance(transform.position, last) / Time.deltaTime * 3.6f : 0;
            last = transform.position;
        }
    }
}

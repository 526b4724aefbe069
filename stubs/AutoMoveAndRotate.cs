// Stand-in for the standard-assets script AutoMoveAndRotate: spins its object about its axle while
// enabled.
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class AutoMoveAndRotate : MonoBehaviour
    {
        public float degreesPerSecond = 360;

        void Update()
        {
            transform.eulerAngles = new Vector3((transform.eulerAngles.x + degreesPerSecond * Time.deltaTime) % 360, transform.eulerAngles.y, transform.eulerAngles.z);
        }
    }
}

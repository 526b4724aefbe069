/*
 * Pauses a spline-moving traffic vehicle and the spin of its four wheels when the Player-tagged
 * object is within 12 units, or when a 5-unit forward raycast hits something tagged RedSignal,
 * Stop or Player, and resumes both otherwise. Each frame the proximity check runs first and the
 * raycast check runs after it, so the raycast result can override it. The raycast branches resume
 * only when the player is also beyond 12 units, so they never undo a proximity pause. Pause or
 * Resume is issued on every frame, not only when the state changes.
 */
using UnityEngine;

public class StopOnRedSignalTraffic : MonoBehaviour
{

    Ray ray;
    RaycastHit hit;
    public GameObject Player;
    float Distance;
    int TotalNoOfChild;
    public GameObject[] Wheels;

    // Start is called before the first frame update
    void Start()
    {
        // Replaces any Player assigned in the Inspector with the first object tagged Player, so
        // Update relies on such an object existing when Start runs.
        Player = GameObject.FindGameObjectWithTag("Player");
    }


    // Update is called once per frame
    void Update()
    {
        // Kept in a field so the raycast branches below reuse this frame's distance instead of
        // measuring it again.
        Distance = Vector3.Distance(Player.transform.position, transform.position);
        if (Distance <= 12)
        {
            Debug.Log("Player");
            gameObject.GetComponent<SWS.splineMove>().Pause(0);
            // Disabling AutoMoveAndRotate stops the wheels spinning while the vehicle is paused;
            // Wheels must hold at least four entries, indexes 0 to 3.
            Wheels[0].GetComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>().enabled = false;
            Wheels[1].GetComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>().enabled = false;
            Wheels[2].GetComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>().enabled = false;
            Wheels[3].GetComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>().enabled = false;
        }
        else
        {
            Debug.Log("Player Gone");
            gameObject.GetComponent<SWS.splineMove>().Resume();
            Wheels[0].GetComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>().enabled = true;
            Wheels[1].GetComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>().enabled = true;
            Wheels[2].GetComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>().enabled = true;
            Wheels[3].GetComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>().enabled = true;
        }

        // Scaled to length 5 so the debug line matches the 5-unit raycast reach below.
        Vector3 fwd = transform.TransformDirection(Vector3.forward) * 5;
        Debug.DrawRay(transform.position, fwd, Color.red);
        if (Physics.Raycast(transform.position, fwd, out hit, 5))
        {
            // A hit on any of these three tags pauses the vehicle even when the player is far,
            // overriding a Resume from the proximity block earlier in the same frame.
            if (hit.collider.gameObject.tag == ("RedSignal") || hit.collider.gameObject.tag == ("Stop") || hit.collider.gameObject.tag == ("Player"))
            {
                gameObject.GetComponent<SWS.splineMove>().Pause(0);
                Wheels[0].GetComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>().enabled = false;
                Wheels[1].GetComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>().enabled = false;
                Wheels[2].GetComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>().enabled = false;
                Wheels[3].GetComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>().enabled = false;
            }
            else
            {
                // Any other tag ahead resumes the vehicle only when the player is beyond 12 units:
                // at a Distance of 10 the proximity pause stands, and at 15 the vehicle moves on.
                if (Distance > 12)
                {
                    Debug.Log("Red Signal Gone");
                    gameObject.GetComponent<SWS.splineMove>().Resume();
                    Wheels[0].GetComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>().enabled = true;
                    Wheels[1].GetComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>().enabled = true;
                    Wheels[2].GetComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>().enabled = true;
                    Wheels[3].GetComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>().enabled = true;
                }
            }
        }
        else
        {

            // With nothing ahead the same rule applies, so the vehicle restarts only once the
            // player is beyond 12 units.
            if (Distance > 12)
            {
                gameObject.GetComponent<SWS.splineMove>().Resume();
                Wheels[0].GetComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>().enabled = true;
                Wheels[1].GetComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>().enabled = true;
                Wheels[2].GetComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>().enabled = true;
                Wheels[3].GetComponent<UnityStandardAssets.Utility.AutoMoveAndRotate>().enabled = true;
            }
        }
    }
}

using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WheelHitCheck : MonoBehaviour
{
    public WheelCollider[] wheelsColliders;
    public bool hitTest;
    public float timer;
    public string tagForHit = string.Empty;

    public float parkingTime = 2;

    public GameObject timeBar;
    public GameObject timeBarParent;
    private bool OneShotCheck = true;
    // Start is called before the first frame update
    void Start()
    {
        timer = parkingTime;
        GetWheelCOllidersInHerericy();
    }

    // Update is called once per frame
    void Update()
    {
        // HitTest ends true only when every wheel touches a collider tagged tagForHit. The first
        // wheel that fails sets it false and ends the loop. With no wheels it keeps its previous
        // value.
        foreach (WheelCollider wc in wheelsColliders)
        {
            if (getWheelHit(wc).collider)
            {
                if (getWheelHit(wc).collider.tag == tagForHit)
                {
                    hitTest = true;
                    continue;
                }
            }
            hitTest = false;
            break;

        }
        if (hitTest)
        {
            if (timeBar)
            {
                timeBar.SetActive(true);
                // The bar shrinks from full to empty as the timer runs down. For example, 0.5 of 2
                // seconds gives 0.25 width.
                timeBar.transform.localScale = new Vector3(timer / parkingTime, 1, 1);
            }
            if (timer > 0)
            {
                timer -= Time.deltaTime;
            }
            // A new check starts on each frame that all wheels are on the zone. Each looks
            // parkingTime seconds later whether the timer has run out, that is, whether the wheels
            // stayed on the zone all that time.
            StartCoroutine(checkAfterDelay(parkingTime));
        }
        else
        {
            timer = parkingTime;
            if (timeBar)
            {
                timeBar.SetActive(false);
            }
        }
    }

    IEnumerator checkAfterDelay(float delay)
    {
        yield return new WaitForSeconds(delay);
        // OneShotCheck lets success and its points run once. A check that comes due while the
        // car is back on the zone, but not yet for parkingTime, leaves the new countdown running.
        if (hitTest && timer <= 0 && OneShotCheck)
        {
            Debug.Log("YAY SUCCESS");
            timeBarParent.SetActive(false);
            PointsPopUp.Instance.ParkingSuccessFulPoints();
            // The level completes 2 seconds after parking succeeds.
            StartCoroutine(WaitGE(2));
            hitTest = false;
            OneShotCheck = false;
        }
        else if (!hitTest)
        {
            timer = parkingTime;
            if (timeBar)
            {
                timeBar.SetActive(false);
            }
        }
    }
    /// <summary>
    /// When the wheel touches nothing, the returned hit has no collider, which Update tests before
    /// reading the tag.
    /// </summary>
    WheelHit getWheelHit(WheelCollider wc)
    {
        WheelHit hit;
        if (wc.GetGroundHit(out hit))
        {

        }

        return hit;

    }

    void GetWheelCOllidersInHerericy()
    {
        wheelsColliders = transform.GetComponentsInChildren<WheelCollider>();
    }
    IEnumerator WaitGE(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        CanvasScript.Instance.levelComplete();
    }
}

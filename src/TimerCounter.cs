/*
 * Counts mytime down each frame on a Text label shown as MM:SS, and calls level failure once when
 * it reaches 0.4 or lower.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerCounter : MonoBehaviour
{
    float TimerForMinutes = 0, TimerForSeconds = 0;
    public float mytime = 1000;
    Text TimerMinutesText;
    bool check = true;

    private void Start()
    {
        TimerMinutesText = gameObject.GetComponent<Text>();
    }

    private void Update()
    {

        if (mytime > 0.4)
        {
            mytime -= Time.deltaTime;
            TimerForMinutes = Mathf.Floor(mytime / 60);
            // For example, 125.7 seconds gives 2 and 5, which is shown as 02:05.
            TimerForSeconds = Mathf.Floor(mytime % 60);
            TimerMinutesText.text = TimerForMinutes.ToString("00") + ":" + TimerForSeconds.ToString("00");
        }
        else if (mytime <0.5 && check)
        {
            CanvasScript.Instance.levelFail();
            check = false;
        }
    }
}

/*
 * Each frame reads the speed of the Player-tagged object's CarController, shows it floored in a
 * Text, and turns a needle between the angle limits.
 */
using UnityEngine;
using UnityEngine.UI;

public class VehicleGUI : MonoBehaviour
{

    public RectTransform needle;
    private float needleRotation = 0f;
    public float minNeedleAngle = -20;
    public float maxNeedleAngle = 160;
    public float rotationMultiplier = 0.85f;
    public GameObject Car;
    public Text speedText;
    public int SpeedFloor;

    // Update is called once per frame
    void Update()
    {
        // The object is looked up again every frame, so the display follows whichever
        // Player-tagged object exists now.
        Car = GameObject.FindGameObjectWithTag("Player");
        SpeedFloor = Mathf.FloorToInt(Car.GetComponent<UnityStandardAssets.Vehicles.Car.CarController>().CurrentSpeed);
        speedText.text = SpeedFloor.ToString();
        // Speed is divided by maxNeedleAngle. For example, a speed of 80 gives 80/160 × 0.85 =
        // 0.425, Lerp(-20, 160, 0.425) = 56.5, and the needle's z angle becomes -56.5. Because
        // Lerp clamps its factor, the needle stays at 160 for any speed above about 188.
        var speedFactor = Car.GetComponent<UnityStandardAssets.Vehicles.Car.CarController>().CurrentSpeed / maxNeedleAngle;

        needleRotation = Mathf.Lerp(minNeedleAngle, maxNeedleAngle, speedFactor * rotationMultiplier);
        needle.transform.eulerAngles = new Vector3(needle.transform.eulerAngles.x, needle.transform.eulerAngles.y, -needleRotation);
    }

}

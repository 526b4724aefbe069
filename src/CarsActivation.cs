/*
 * Shows at most one of six car objects when the scene loads. All six are turned off, then the one
 * whose index equals ConstantClass.CarSelected is turned on if its PlayerPrefs key holds 1. If the
 * selected car's key holds any other value, no car is active. Every frame it also hides the banner
 * ad.
 */
using UnityEngine;

public class CarsActivation : MonoBehaviour {
    public GameObject Car0, Car1, Car2, Car3, Car4,Car5;
	// Use this for initialization
	void Awake () {
        Car0.SetActive(false);
        Car1.SetActive(false);
        Car2.SetActive(false);
        Car3.SetActive(false);
        Car4.SetActive(false);
        Car5.SetActive(false);
        // Each check needs both conditions, so CarSelected 2 with the Car2 key at 1 turns on only
        // Car2.
        if (PlayerPrefs.GetInt(ConstantClass.Car0PlayerPrefs) == 1 && ConstantClass.CarSelected == 0)
        {
            Car0.SetActive(true);
            Debug.Log("Car0");
        }
        if (PlayerPrefs.GetInt(ConstantClass.Car1PlayerPrefs) == 1 && ConstantClass.CarSelected == 1)
        {
            Car1.SetActive(true);
            Debug.Log("Car0");
        }
        if (PlayerPrefs.GetInt(ConstantClass.Car2PlayerPrefs) == 1 && ConstantClass.CarSelected == 2)
        {
            Car2.SetActive(true);
            Debug.Log("Car0");
        }
        if (PlayerPrefs.GetInt(ConstantClass.Car3PlayerPrefs) == 1 && ConstantClass.CarSelected == 3)
        {
            Car3.SetActive(true);
            Debug.Log("Car0");
        }
        if (PlayerPrefs.GetInt(ConstantClass.Car4PlayerPrefs) == 1 && ConstantClass.CarSelected == 4)
        {
            Car4.SetActive(true);
            Debug.Log("Car0");
        }
        if (PlayerPrefs.GetInt(ConstantClass.Car5PlayerPrefs) == 1 && ConstantClass.CarSelected == 5)
        {
            Car5.SetActive(true);
            Debug.Log("Car0");
        }
    }
    void Update()
    {
        ConsoliAds.Instance.HideBanner();
    }
}

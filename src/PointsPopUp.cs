using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scores the level: each reward adds and each penalty takes points, both from the level's points
/// and from the saved total that buys cars, and shows a pop-up that hides itself. The third penalty
/// fails the level.
/// </summary>
public class PointsPopUp : MonoBehaviour
{
    public static PointsPopUp Instance;
    /// <summary>
    /// Penalties taken in this level; Health shows 3 minus this.
    /// </summary>
    public static int LevelFailCounter = 0;
    public GameObject PointsGainedPopUp, PointsLostPopUp;
    public Text PointsGainedText, PointsLostText;

    void Awake()
    {
        Instance = this;
        LevelFailCounter = 0;
    }

    public void SeatBeltOnPoints()
    {
        Reward(100, "Seat belt fastened");
    }

    public void LIPoints()
    {
        Reward(100, "Left indicator");
    }

    public void RIPoints()
    {
        Reward(100, "Right indicator");
    }

    public void ParkingSuccessFulPoints()
    {
        Reward(500, "Parked");
    }

    public void SeatBeltPoints()
    {
        Penalty(50, "Seat belt not fastened");
    }

    public void NoLeftIndicatorPressedPoints()
    {
        Penalty(50, "No left indicator");
    }

    public void NoLeftTurnTaken()
    {
        Penalty(50, "Wrong left turn");
    }

    public void NoRightTurnTaken()
    {
        Penalty(50, "Wrong right turn");
    }

    void Reward(int amount, string reason)
    {
        AddPoints(amount);
        PointsGainedText.text = "+" + amount + " " + reason;
        // GenericCoroutine on the pop-up hides it 3 seconds after it turns on.
        PointsGainedPopUp.SetActive(true);
    }

    void Penalty(int amount, string reason)
    {
        AddPoints(-amount);
        PointsLostText.text = "-" + amount + " " + reason;
        PointsLostPopUp.SetActive(true);
        LevelFailCounter++;
        if (LevelFailCounter == 3)
        {
            CanvasScript.Instance.levelFail();
        }
    }

    void AddPoints(int amount)
    {
        ConstantClass.points += amount;
        // The saved total never goes below 0; it is saved at once like the other PlayerPrefs.
        PlayerPrefs.SetInt(ConstantClass.PointsPlayerPrefs, Mathf.Max(0, PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs) + amount));
        PlayerPrefs.Save();
    }
}

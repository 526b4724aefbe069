using UnityEngine;

/// <summary>
/// A car leaving this trigger with the right indicator on earns points and marks the right turn as
/// taken, which NoRightTurn reads later.
/// </summary>
public class RightTurn : MonoBehaviour
{
    void OnTriggerExit(Collider C)
    {
        if (C.gameObject.tag == "MyCar")
        {
            if (ConstantClass.RI)
            {
                PointsPopUp.Instance.RIPoints();
                gameObject.SetActive(false);
                ConstantClass.RightTurn = true;
            }
        }

    }
}

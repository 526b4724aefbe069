/*
 * When the object tagged MyCar leaves this trigger, reports NoRightTurnTaken and disables itself
 * unless both ConstantClass.RightTurn and RI are true.
 */
using UnityEngine;

public class NoRightTurn : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerExit(Collider C)
    {
        if (C.gameObject.tag == "MyCar")
        {
            // The three branches cover every other pair of flags. When both are true, nothing
            // happens and the trigger stays active.
            if (!ConstantClass.RightTurn && ConstantClass.RI)
            {
                PointsPopUp.Instance.NoRightTurnTaken();
                gameObject.SetActive(false);
            }
            else if (ConstantClass.RightTurn && !ConstantClass.RI)
            {
                PointsPopUp.Instance.NoRightTurnTaken();
                gameObject.SetActive(false);
            }
            else if (!ConstantClass.RightTurn && !ConstantClass.RI)
            {
                PointsPopUp.Instance.NoRightTurnTaken();
                gameObject.SetActive(false);
            }

        }

    }
}

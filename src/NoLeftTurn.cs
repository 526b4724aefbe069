/*
 * When the object tagged MyCar leaves this trigger, reports NoLeftTurnTaken and disables itself
 * unless both ConstantClass.LeftTurn and LI are true.
 */
using UnityEngine;

public class NoLeftTurn : MonoBehaviour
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
            if (!ConstantClass.LeftTurn && ConstantClass.LI)
            {
                PointsPopUp.Instance.NoLeftTurnTaken();
                gameObject.SetActive(false);
            }
            else if (ConstantClass.LeftTurn && !ConstantClass.LI)
            {
                PointsPopUp.Instance.NoLeftTurnTaken();
                gameObject.SetActive(false);
            }
            else if (!ConstantClass.LeftTurn && !ConstantClass.LI )
            {
                PointsPopUp.Instance.NoLeftTurnTaken();
                gameObject.SetActive(false);
            }

        }

    }
}

using UnityEngine;

/// <summary>
/// A car leaving this trigger with the left indicator on earns points and marks the left turn as
/// taken, which NoLeftTurn reads later.
/// </summary>
public class LeftTurn : MonoBehaviour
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
        
            if (ConstantClass.LI)
            {
                PointsPopUp.Instance.LIPoints();
                gameObject.SetActive(false);
                ConstantClass.LeftTurn = true;
            }
        }

    }
}

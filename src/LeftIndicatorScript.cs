using UnityEngine;

/// <summary>
/// Penalty trigger: a car leaving it without the left indicator on loses points. Afterwards the
/// trigger turns itself off, so it scores only once.
/// </summary>
public class LeftIndicatorScript : MonoBehaviour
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
            if (!ConstantClass.LI)
            {
                PointsPopUp.Instance.NoLeftIndicatorPressedPoints();
                gameObject.SetActive(false);
            }
        }

    }

}

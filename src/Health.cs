/*
 * Turns PointsPopUp.LevelFailCounter into a health count shown each frame: 0 gives 3, 1 gives 2, 2
 * gives 1, and 3 gives 0 and hides this object. Any other value keeps the previous count.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Timers;

public class Health : MonoBehaviour

{
    public Text HealthText;

    private bool isLevelFail = false;

    public int HealthPoints = 0;


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (PointsPopUp.LevelFailCounter == 0)
        {
            HealthPoints = 3;
        }
        if (PointsPopUp.LevelFailCounter == 1)
        {
            HealthPoints = 2;
        }
        if (PointsPopUp.LevelFailCounter == 2)
        {
            HealthPoints = 1;
        }
        if (PointsPopUp.LevelFailCounter == 3)
        {
            HealthPoints = 0;
            gameObject.SetActive(false);
        }



        // Still runs on the frame the object hides, so the text then reads 0.
        HealthText.text = HealthPoints.ToString();

    }

}

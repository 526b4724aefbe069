using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Timers;

/// <summary>
/// Holds the objectives for level 1. The Level1 and Level2 methods have no body.
/// </summary>
public class LevelObjectives : MonoBehaviour
{
    

    [SerializeField]
    public GameObject[] ObjectivesLevel1;





    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {


    }

    public void Level1()
    {


    }

    public void Level2()
    {

    }






}

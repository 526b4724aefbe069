using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Turns its own object off 3 seconds after each enable, so the object works as a popup that hides
/// itself.
/// </summary>
public class GenericCoroutine : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private IEnumerator Wait(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        gameObject.SetActive(false);
    }

    private void OnEnable()
    {
       StartCoroutine(Wait(3.0f));
    }
}

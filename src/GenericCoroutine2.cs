using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Same as GenericCoroutine: the object turns itself off 3 seconds after each enable.
/// </summary>
public class GenericCoroutine2 : MonoBehaviour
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

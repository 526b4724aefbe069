/*
 * On enable, switches on objectsToEnable and switches off objectsToDisable, either at once or
 * after delay seconds when EnableWithDelay is set. On disable, switches off
 * objectsToDisableOnDisable and switches objectsToDisableOnEnable back on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnableDisableOnEnableDisable : MonoBehaviour
{
    [SerializeField]
    public GameObject[] objectsToEnable;

    [SerializeField]
    public GameObject[] objectsToDisable;

    [SerializeField]
    public bool EnableWithDelay;

    [SerializeField]
    public GameObject[] objectsToDisableOnDisable;

    [SerializeField]
    public GameObject[] objectsToDisableOnEnable;

    [SerializeField]
    public float delay = 1f;

    private void OnDisable()
    {
        Debug.Log("oNDISABLE ");
        foreach (var Obj in objectsToDisableOnDisable)
        {
            if(Obj != null)
            Obj.SetActive(false);
        }

        // Despite its name, this list is used only here, where its objects are activated.
        foreach (var Obj in objectsToDisableOnEnable)
        {
            if (Obj != null)
                Obj.SetActive(true);
        }
    }

    public void SetActiveFalse(GameObject Obj)
    {
        Obj.SetActive(false);
    }

    public void SetActiveSelfFalse()
    {
        gameObject.SetActive(false);
    }

    public void SetActiveTrue(GameObject Obj)
    {
        Obj.SetActive(true);
    }

    /// <summary>
    /// Deactivating this GameObject stops its coroutines, so disabling it within delay seconds
    /// skips ActivateObjects for that enable.
    /// </summary>
    private IEnumerator CallAfterDelay(float delay)
    {
        yield return new WaitForSeconds(delay);

        ActivateObjects();
    }

    void OnEnable()
    {
        if (EnableWithDelay)
        {
            StartCoroutine(CallAfterDelay(delay));
        }
        else
        {
            ActivateObjects();
        }
    }

    /// <summary>
    /// Entries are not null-checked here, so an empty slot throws.
    /// </summary>
    private void ActivateObjects()
    {
        foreach (var Obj in objectsToEnable)
        {
            Obj.SetActive(true);
        }

        foreach (var Obj in objectsToDisable)
        {
            Obj.SetActive(false);
        }
    }
}

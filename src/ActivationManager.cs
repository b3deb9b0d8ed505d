/*
 * On Start, activates every object in enabledObjects, then deactivates every object in
 * disabledObjects, so an object listed in both ends inactive.
 */
using UnityEngine;

public class ActivationManager : MonoBehaviour
{
    public Transform[] enabledObjects;
    public Transform[] disabledObjects;

    void Start()
    {
        foreach (Transform objects in enabledObjects)
        {
            objects.gameObject.SetActive(true);
        }
        foreach (Transform objects in disabledObjects)
        {
            objects.gameObject.SetActive(false);
        }
    }
}

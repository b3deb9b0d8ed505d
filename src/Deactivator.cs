/*
 * Hides its own GameObject once a started timer exceeds deactivateAfter seconds, then stops
 * counting; Launch sets the flag and restarts the count from zero.
 */
using UnityEngine;

public class Deactivator : MonoBehaviour
{
    public bool isStarted;
    public float deactivateAfter;
    float timer;

    void Update()
    {
        if (isStarted == false) { return; }
        timer += Time.deltaTime;
        if (timer > deactivateAfter) { this.gameObject.SetActive(false); isStarted = false; }
    }

    public void Launch()
    {
        isStarted = true;
        Reset();
    }

    public void Reset()
    {
        timer = 0;
    }
}

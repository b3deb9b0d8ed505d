/*
 * Keeps the menu object that FlyerScene assigns and hides it when hideInterfaceMenue runs.
 */
using UnityEngine;

public class Drag_Stuff : MonoBehaviour
{
    public GameObject InterfaceMenue;

    public void hideInterfaceMenue()
    {
        InterfaceMenue.SetActive(false);
    }
}

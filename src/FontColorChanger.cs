using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class FontColorChanger : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

}

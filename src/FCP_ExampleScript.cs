/*
 * Copies the color picker's current color onto the material every frame.
 */
using UnityEngine;

public class FCP_ExampleScript : MonoBehaviour
{
    public FlexibleColorPicker fcp;
    public Material material;

    void Update()
    {
        material.color = fcp.color;
    }
}

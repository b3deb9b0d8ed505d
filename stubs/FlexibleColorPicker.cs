// Stand-in for the FlexibleColorPicker asset, which is not rebuilt here: it holds the picked
// colour, which the host sets.
using UnityEngine;

public class FlexibleColorPicker : MonoBehaviour
{
    public Color color;
}

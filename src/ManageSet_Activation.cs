using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The sets of objects UI_Suff shows and hides together.
/// </summary>
public class ManageSet_Activation : MonoBehaviour
{
    public GameObject[] Uploadimages;
    public GameObject[] Textobjekte;
    public List<GameObject> Bilder = new List<GameObject>();
    public List<GameObject> DefaultInputFields = new List<GameObject>();
    public List<Vector2> DefaultInputFieldsPositions = new List<Vector2>();

    /// <summary>
    /// Keeps each default field's start position, in the same order, for UI_Suff.ResetLayout.
    /// </summary>
    void Start()
    {
        foreach (GameObject g in DefaultInputFields)
        {
            DefaultInputFieldsPositions.Add(g.GetComponent<RectTransform>().anchoredPosition);
        }
    }
}

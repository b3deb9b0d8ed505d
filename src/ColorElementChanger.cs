/*
 * Recolors parts of a document layout using the normal color of the Button the EventSystem has
 * selected, so these methods must run from that button's click. A Type, stored or passed in, picks
 * one of three targets: tagged decoration images, input-field text, or the background's child
 * images. The element and background colors are also saved into the FileManager's document data.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ColorElementChanger : MonoBehaviour
{
    public Type type;
    public List<GameObject> NurdieTextObjekte = new List<GameObject>();

    /// <summary>
    /// The int is cast without a range check: 0, 1 and 2 give Elements, Texts and Background.
    /// </summary>
    public void SetColor(int _type)
    {
        type = (Type)_type;
    }
    public void ChangeColor()
    {
        ChangeColor(type);
    }
    /// <summary>
    /// Lets a UI event pass the target as an integer, e.g. 2 selects Background.
    /// </summary>
    public void ChangeColor(int type)
    {
        ChangeColor((Type)type);
    }
    public void ChangeColor(Type type)
    {
        // Values outside the three members fall through and change nothing.
        switch (type)
        {
            case Type.Background:
                ChangeColorBackground();
                break;
            case Type.Elements:
                ChangeColorElements();
                break;
            case Type.Texts:
                ChangeColorTexts();
                break;
        }
    }

    public void ChangeColorElements()
    {
        // FindGameObjectsWithTag returns only active objects, so hidden decorations keep their old
        // color.
        GameObject[] SchmuckElements = GameObject.FindGameObjectsWithTag("Schmuckelement");
        Color button_color = EventSystem.current.currentSelectedGameObject.gameObject.GetComponent<Button>().colors.normalColor;

        foreach (GameObject SchmuckElement in SchmuckElements)
        {
            SchmuckElement.GetComponent<Image>().color = button_color;
        }
        FileManager.Instance.layoutData.documentData.accentColor = button_color;
    }

    public void ChangeColorTexts()
    {
        foreach (TMP_InputField f in ReferenceManager.Instance.inputFieldBehaviour.InputFields)
        {
            // The text and placeholder children are found by path under "Text Area", and only
            // those tagged "Text" are collected.
            if (f.transform.Find("Text Area/Text").tag == "Text")
            {
                NurdieTextObjekte.Add(f.transform.Find("Text Area/Text").gameObject);
            }
            if (f.transform.Find("Text Area/Placeholder").tag == "Text")
            {
                NurdieTextObjekte.Add(f.transform.Find("Text Area/Placeholder").gameObject);
            }
            foreach (GameObject NurdieTextObjekt in NurdieTextObjekte)
            {
                var button = EventSystem.current.currentSelectedGameObject.gameObject;
                NurdieTextObjekt.GetComponent<TextMeshProUGUI>().color = button.GetComponent<Button>().colors.normalColor;
                NurdieTextObjekt.gameObject.GetComponent<TextMeshProUGUI>().color = button.GetComponent<Button>().colors.normalColor;
            }
        }

    }
    public void ChangeColorBackground()
    {
        Color button_color = EventSystem.current.currentSelectedGameObject.gameObject.GetComponent<Button>().colors.normalColor;
        GameObject Background = ReferenceManager.Instance.background;

        // Needs at least three children, each with an Image, at indexes 0 to 2.
        Background.transform.GetChild(0).GetComponent<Image>().color = button_color;
        Background.transform.GetChild(1).GetComponent<Image>().color = button_color;
        Background.transform.GetChild(2).GetComponent<Image>().color = button_color;
        FileManager.Instance.layoutData.documentData.docColor = button_color;
    }


    /// <summary>
    /// Declaration order fixes the integers that SetColor and ChangeColor(int) accept.
    /// </summary>
    public enum Type
    {
        Elements,
        Texts,
        Background
    }
}

/*
 * Serializable data classes describing a saved layout: document colours and toggles, texts with
 * their style, and images with their placement. TextData can push its stored values back onto the
 * input field its reference points to.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

[System.Serializable]
public class LayoutData {
    public DocumentData documentData;
    public TextData[] textData;
    public ImageData[] imageData;
}

[System.Serializable]
public class DocumentData {
    public Color docColor;
    public bool isGridActive;
    public bool isAccentActive;
    public Color accentColor;
}

[System.Serializable]
public class TextData {
    /// <summary>
    /// Identifies which headline or body text of pages one to six, or the title or subtitle, an
    /// entry restores.
    /// </summary>
    public enum Type {
        HeadlinePage1,
        HeadlinePage2,
        HeadlinePage3,
        HeadlinePage4,
        HeadlinePage5,
        HeadlinePage6,
        TextPage1,
        TextPage2,
        TextPage3,
        TextPage4,
        TextPage5,
        TextPage6,
        Title, Subtitle
        }
    public Type type;
    public string text;
    public Color color;
    public float fontSize;
    public Transform reference;

    /// <summary>
    /// Writes the text to the input field and its text component, then colour and size; a non-empty
    /// text hides the placeholder, while an empty one leaves it as it was.
    /// </summary>
    public void ApplyDataToUI() {
        if (reference == null) { Debug.Log("Reference not set. Aborting..."); return; }
        // Only the reference itself is checked for null; it is assumed to carry a TMP_InputField.
        TMP_InputField TMPro_Input = reference.GetComponent<TMP_InputField>();
        TMPro_Input.text = this.text;
        TextMeshProUGUI tmpro = TMPro_Input.textComponent.transform.GetComponent<TextMeshProUGUI>();
        if (tmpro == null) { Debug.Log("TMPro not found! Aborting"); return; }
        Debug.Log(text + " " + type + tmpro.gameObject.transform.parent.parent);
        tmpro.text = this.text;
        tmpro.color = this.color;
        tmpro.fontSize = this.fontSize;
        if (this.text != "") { reference.GetComponent<TMP_InputField>().placeholder.transform.GetComponent<TextMeshProUGUI>().enabled = false; }
    }
}

[System.Serializable]
public class ImageData {
    public enum PageType
    {
        None,
        FrontPage,
        BackPage
    }
    public PageType pageType;
    public int id;
    public UnityEngine.UI.Image image;
    public string path;
    public string fileName;
    public int layer;
    public float scale;
    public Vector3 position;
    public Transform reference;
}
